/*
 * Drives the label tab's toolbar buttons against a temporary copy of the sample label folder and
 * checks which file number each save picks. With a label selected, the save takes the next number
 * after the list's last entry. With none selected, it takes the typed number. Save As with no
 * selection does nothing. Each test points ZensaTo.Klasor_Label at its own folder and afterwards
 * restores it, deletes the folder and reselects entry 0. This is needed because the program's
 * static state is shared by every class in the Program collection, which xUnit runs one test at a
 * time.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// "Yeni Etiket" on a label whose file exists saves it, once the user says Yes, under the
    /// number after the last one in the list, and opens the new file.
    /// </summary>
    [Collection("Program")]
    public class LabelNumberTests
    {
        [ProgramFact]
        public void EachNewLabelTakesTheNextNumberAndIsOpened()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.Copy("Label/RP80VI_001.bin", Path.Combine(dir, "RP80VI_001.bin"));
            string klasor = ZensaTo.Klasor_Label;
            ZensaTo.Klasor_Label = dir;
            try
            {
                TheProgram.Tab(0);
                csLabel.ListViewSelect(0);
                // Starting from label 1, each pass adds one element and saves. For n = 2 the list
                // gains RP80VI_002.bin holding two elements, and that opened file is what the next
                // pass builds on.
                for (int n = 2; n <= 4; n++)
                {
                    ZensaTo.bt_Ust_[9].PerformClick();   // Yeni Öğe: label n has n elements
                    // Yeni Etiket; Yes to "file exists, make a new one?"
                    TheProgram.Accept(ZensaTo.bt_Ust_[0].PerformClick);
                    Assert.Equal("RP80VI_00" + n + ".bin", csLabel.lV_Label.SelectedItems[0].Text);
                    Assert.Equal(n.ToString(), csLabel.tb_Sirano.Text);
                    Assert.Equal(n, csLabel.dt_Picture.Rows.Count);
                }
                var names = csLabel.lV_Label.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "RP80VI_001.bin", "RP80VI_002.bin", "RP80VI_003.bin", "RP80VI_004.bin" }, names);
                // The source file's bytes are unchanged, so creating the new labels did not
                // overwrite label 1.
                Assert.Equal(File.ReadAllBytes("Label/RP80VI_001.bin"), File.ReadAllBytes(Path.Combine(dir, "RP80VI_001.bin")));
            }
            finally
            {
                ZensaTo.Klasor_Label = klasor;
                Directory.Delete(dir, true);
                csLabel.ListViewSelect(0);
            }
        }

        [ProgramFact]
        public void WriteWithNoFileSelectedSavesUnderTheTypedNumber()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.Copy("Label/RP80VI_001.bin", Path.Combine(dir, "RP80VI_001.bin"));
            string klasor = ZensaTo.Klasor_Label;
            ZensaTo.Klasor_Label = dir;
            try
            {
                TheProgram.Tab(0);
                csLabel.ListViewSelect(0);
                // With no selection the save takes its number from tb_Sirano, and "5" becomes the
                // three-digit name RP80VI_005.bin.
                csLabel.lV_Label.SelectedItems.Clear();
                csLabel.tb_Sirano.Text = "5";
                ZensaTo.bt_Ust_[0].PerformClick();   // Yeni Etiket
                Assert.True(File.Exists(Path.Combine(dir, "RP80VI_005.bin")));
            }
            finally
            {
                ZensaTo.Klasor_Label = klasor;
                Directory.Delete(dir, true);
                csLabel.ListViewSelect(0);
            }
        }

        [ProgramFact]
        public void SaveAsWithNoLabelChosenDoesNothing()
        {
            TheProgram.Tab(0);
            csLabel.ListViewSelect(0);
            csLabel.lV_Label.SelectedItems.Clear();
            // The count of message boxes showing message row 11 in the current language must be 0,
            // so with no label chosen the button neither saves nor asks.
            try { Assert.Equal(0, TheProgram.MessageBoxes(ZensaTo.bt_Ust_[3].PerformClick, ZensaTo.dt_Msg.Rows[11][ZensaTo.language].ToString())); }
            finally { csLabel.ListViewSelect(0); }
        }
    }
}
