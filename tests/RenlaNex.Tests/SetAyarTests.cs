/*
 * Tests the Set Ayarları tab by driving its buttons and boxes on the running program and reading
 * the system.txt it writes in the windows-1254 code page. The constructor points the label folder
 * at a new temporary folder and opens the tab. Dispose empties the filled boxes and address list,
 * returns the DP mode to the DP301 layout and restores the folder, so the next test sees an empty
 * screen. File dialogs are answered through TheProgram.Accept: the file-name box, found by the
 * recursive Controls walk, is given a full path before the dialog's accept button is pressed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using RenlaNex.Class.Tab;
using Control = System.Windows.Forms.Control;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>The Set Ayarları tab: the device's settings file system.txt and its layouts for DP301 and DP401.</summary>
    [Collection("Program")]
    public class SetAyarTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder, so each test's system.txt and spreadsheet start
        /// from nothing; Dispose deletes it with its contents.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// The program's own label folder, put back in Dispose.
        /// </summary>
        readonly string klasor = ZensaTo.Klasor_Label;

        // On the Set Ayarları tab, with the label folder pointed at a new one.
        public SetAyarTests()
        {
            // The assignment yields dir, so the folder is created and the label folder set to it
            // in one step; saving then writes dir/system.txt.
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir);
            TheProgram.Tab(2);
        }

        // The screen is given back empty, as the program starts without a settings file.
        public void Dispose()
        {
            // Clears the operator and the first and fifth text-group boxes that these tests fill.
            foreach (var box in SetAyar.tb_Set_Oprtr.Concat(SetAyar.tb_Set_Text1).Concat(SetAyar.tb_Set_Text5)) box.Text = "";
            SetAyar.lv_Set_Adress.Items.Clear();
            // Index 0 is the DP301 layout, as the last test shows by its fewer visible boxes.
            ZensaTo.cb_DP_Mod.SelectedIndex = 0;
            ZensaTo.Klasor_Label = klasor;
            TheProgram.Tab(0);
            Directory.Delete(dir, true);
        }

        [ProgramFact]
        public void SaveWritesTheScreenToSystemTxtAndOpenReadsTheFileBackIntoIt()
        {
            SetAyar.tb_Set_Oprtr[0].Text = "Ayşe Kaya";
            SetAyar.tb_Set_Text1[4].Text = "Kalite 5";
            SetAyar.tb_Set_Text5[3].Text = "Son satır";
            SetAyar.lv_Set_Adress.Items.Add("7").SubItems.AddRange(new[] { "Merkez", "Konya" });

            ZensaTo.bt_Ust_[1].PerformClick();

            // DP301 layout: 20 operators, 5 quality names, 4 text groups of 4, two address lines.
            string[] lines = File.ReadAllLines(dir + "/system.txt", Encoding.GetEncoding("windows-1254"));
            // The file is read in the code page it is written in, so ş and ı compare as typed;
            // every line is padded to 67 characters.
            Assert.Equal(48, lines.Length);
            Assert.Equal("OPERATOR NAME1   : Ayşe Kaya".PadRight(67), lines[2]);
            Assert.Equal("QALiTOR  NAME1.5 : Kalite 5".PadRight(67), lines[27]);
            Assert.Equal("TEXT ALANI 4.4   : Son satır".PadRight(67), lines[44]);
            // The address number 7 is written zero-padded to six digits, then .1 and .2 for its
            // two lines.
            Assert.Equal("MUSTER_@_000007.1: Merkez".PadRight(67), lines[46]);
            Assert.Equal("MUSTER_@_000007.2: Konya".PadRight(67), lines[47]);

            // Blanked so the asserts after opening prove the values came back from the file.
            SetAyar.tb_Set_Oprtr[0].Text = SetAyar.tb_Set_Text1[4].Text = SetAyar.tb_Set_Text5[3].Text = "";
            // The open dialog is given the saved file's full name.
            TheProgram.Accept(() => ZensaTo.bt_Ust_[2].PerformClick(), dialog =>
            {
                // The dialog's name box still holds "system.txt"; replacing it with the full path
                // makes the accept button open the saved file.
                foreach (var name in Controls(dialog).OfType<ComboBox>().Where(c => c.Text == "system.txt")) name.Text = dir + "/system.txt";
            });

            Assert.Equal("Ayşe Kaya", SetAyar.tb_Set_Oprtr[0].Text);
            Assert.Equal("Kalite 5", SetAyar.tb_Set_Text1[4].Text);
            Assert.Equal("Son satır", SetAyar.tb_Set_Text5[3].Text);
            var address = SetAyar.lv_Set_Adress.Items.Cast<ListViewItem>().Single();
            // Read back, the number keeps its six digits and the DP401-only third line is empty.
            Assert.Equal(new[] { "000007", "Merkez", "Konya", "" }, address.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));

            // Adres Güncelle on an address read back in the two-line layout saves its new line.
            address.Selected = true;
            SetAyar.tb_Set_Adres[0].Text = "000007"; SetAyar.tb_Set_Adres[1].Text = "Merkez"; SetAyar.tb_Set_Adres[2].Text = "Ankara Cad 77";
            // Adres Güncelle also rewrites the file, since it is read again below with no further
            // save click.
            ZensaTo.bt_Ust_[7].PerformClick();
            Assert.Equal("Ankara Cad 77", SetAyar.lv_Set_Adress.Items[0].SubItems[2].Text);
            Assert.Equal("MUSTER_@_000007.2: Ankara Cad 77".PadRight(67), File.ReadAllLines(dir + "/system.txt", Encoding.GetEncoding("windows-1254"))[47]);
        }

        [ProgramFact]
        public void AddressesAddedInDp301AreAllSavedAfterSwitchingToDp401()
        {
            // Each address is typed in and added with Adres Ekle while in the DP301 layout.
            foreach (var address in new[] { new[] { "7", "Merkez", "Konya" }, new[] { "12", "Depo", "Bursa" } })
            {
                for (int c = 0; c < 3; c++) SetAyar.tb_Set_Adres[c].Text = address[c];
                ZensaTo.bt_Ust_[6].PerformClick();
            }
            // Index 1 is the DP401 layout, which has a third address line.
            ZensaTo.cb_DP_Mod.SelectedIndex = 1;
            // Left in the third box so the assert below can show that selecting a two-line address
            // clears it.
            SetAyar.tb_Set_Adres[3].Text = "Eski";
            SetAyar.lv_Set_Adress.Items[1].Selected = true;
            // An address read in the two-line layout has an empty third line.
            Assert.Equal("", SetAyar.tb_Set_Adres[3].Text);

            ZensaTo.bt_Ust_[1].PerformClick();
            string[] lines = File.ReadAllLines(dir + "/system.txt", Encoding.GetEncoding("windows-1254"));
            // Two addresses with three lines each in the DP401 layout; the last line is the second
            // address's empty third line.
            Assert.Equal(6, lines.Count(l => l.StartsWith("MUSTER_@_")));
            Assert.Equal("MUSTER_@_000012.3: ".PadRight(67), lines.Last());
        }

        [ProgramFact]
        public void AddressSheetWithThreeColumnsIsImported()
        {
            string file = dir + "/Adres.xlsx";
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart book = doc.AddWorkbookPart();
                book.Workbook = new Workbook(new Sheets());
                // One sheet with a header row and one address row, built with the helper from
                // DbApplicationTests.
                DbApplicationTests.AddSheet(book, 1, "Adresler", new[] { "No", "Adres 1", "Adres 2" }, new[] { "21", "Depo", "Bursa" });
            }

            TheProgram.Accept(() => SetAyar.bt_Set_ExelAdress.PerformClick(), dialog =>
            {
                // The import dialog's name box starts as "Plu.xls" and is given the spreadsheet's
                // path.
                foreach (var name in Controls(dialog).OfType<ComboBox>().Where(c => c.Text == "Plu.xls")) name.Text = file;
            });
            var row = SetAyar.lv_Set_Adress.Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "000021", "Depo", "Bursa", "" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(i => i.Text));
        }

        /// <summary>
        /// Lists each control before its own descendants, so a box nested at any depth in a dialog
        /// is found.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        [ProgramFact]
        public void Dp401ShowsTenLinesATextGroupAndAThirdAddressLineDp301Fewer()
        {
            ZensaTo.cb_DP_Mod.SelectedIndex = 1;
            // DP401 shows ten boxes in each text group and the third address box.
            Assert.True(SetAyar.tb_Set_Text1[9].Visible);
            Assert.True(SetAyar.tb_Set_Text5[9].Visible);
            Assert.True(SetAyar.tb_Set_Adres[3].Visible);
            Assert.Equal("Text Alanı 1.1", SetAyar.lb_Set_Text1_Name[0].Text);
            Assert.Equal("Text Alanı 5.10", SetAyar.lb_Set_Text5_Name[9].Text);

            // Back in DP301, group 1 has five boxes and the Kontrolcü caption, group 2 has four,
            // and the third address box is hidden.
            ZensaTo.cb_DP_Mod.SelectedIndex = 0;
            Assert.True(SetAyar.tb_Set_Text1[4].Visible);
            Assert.False(SetAyar.tb_Set_Text1[5].Visible);
            Assert.True(SetAyar.tb_Set_Text2[3].Visible);
            Assert.False(SetAyar.tb_Set_Text2[4].Visible);
            Assert.False(SetAyar.tb_Set_Adres[3].Visible);
            Assert.Equal("Kontrolcü 1.1", SetAyar.lb_Set_Text1_Name[0].Text);
            Assert.Equal("Text Alanı 1.1", SetAyar.lb_Set_Text2_Name[0].Text);
        }
    }
}
