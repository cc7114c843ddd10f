using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// dlls\LoginSetting.ini: written when the main form closes, read back when it starts. The
    /// settings file is given back after each test.
    /// </summary>
    [Collection("Program")]
    public class SettingsTests : IDisposable
    {
        readonly string ini = File.ReadAllText("dlls/LoginSetting.ini");

        public void Dispose() { File.WriteAllText("dlls/LoginSetting.ini", ini); }

        // Raises the main form's FormClosing event, as a close does, without closing it.
        static void Closing()
        {
            typeof(Form).GetMethod("OnFormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(TheProgram.Form, new object[] { new FormClosingEventArgs(CloseReason.UserClosing, false) });
        }

        [ProgramFact]
        public void SettingsSavedOnCloseAreReadBackAtStart()
        {
            int language = ZensaTo.language, mode = ZensaTo.cb_DP_Mod.SelectedIndex, zoom = csLabel.trb_Zoom.Value;
            try
            {
                TheProgram.Tab(1);
                csLabel.trb_Zoom.Value = 3;
                ZensaTo.language = 2;
                ZensaTo.cb_DP_Mod.SelectedIndex = 1;
                Closing();

                TheProgram.Tab(0);
                csLabel.trb_Zoom.Value = 1;
                ZensaTo.language = 1;
                // What the constructor reads from the settings file at start.
                typeof(ZensaTo).GetMethod("InitializeControlValues", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(TheProgram.Form, null);
                Assert.Equal(1, TheProgram.Form.tabControl1.SelectedIndex);
                Assert.Equal(3, csLabel.trb_Zoom.Value);
                Assert.Equal("X-3", csLabel.lb_Zoom.Text);
                Assert.Equal(2, ZensaTo.language);
                // The DP mode box is filled and set from this key when the main form is built.
                Assert.Equal("1", Fonksiyon.IniRead.IniOku("Database", "DP_Mod"));
            }
            finally
            {
                ZensaTo.language = language;
                ZensaTo.cb_DP_Mod.SelectedIndex = mode;
                csLabel.trb_Zoom.Value = zoom;
                csLabel._zoom = zoom;
                TheProgram.Tab(0);
            }
        }

        [ProgramFact]
        public void SavedSplitterLayoutIsRestoredWholeAndSavedAgain()
        {
            SplitContainer[] splitters = { SeriComPort.spcon_Rp_Connect_LR, SeriComPort.spcon_Rp_Connect_LT_LR, SeriComPort.spcon_Rp_Connect_LB_LR,
                csLabel.spcon_Label1, csLabel.spcon_Label2, csLabel.spcon_Label3 };
            var before = splitters.Select(s => s.SplitterDistance).ToArray();
            // Each splitter 30 px off where it is; the last one down, as it already stands at its least.
            var layout = before.Select((d, i) => (d + (i < 5 ? -30 : 30)).ToString()).ToArray();
            var restore = typeof(ZensaTo).GetMethod("Splitdistance", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                // As the Load handler restores the saved list, with the size handlers attached.
                ZensaTo.strsplCon = string.Join(",", layout) + "," + TheProgram.Form.Width + "," + TheProgram.Form.Height + ",0";
                restore.Invoke(TheProgram.Form, null);
                Assert.Equal(layout, splitters.Select(s => s.SplitterDistance.ToString()));
                Closing();
                Assert.Equal(layout, Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "Split_Connect").Split(',').Take(6));
            }
            finally
            {
                ZensaTo.strsplCon = string.Join(",", before) + "," + TheProgram.Form.Width + "," + TheProgram.Form.Height + ",0";
                restore.Invoke(TheProgram.Form, null);
            }
        }

        [ProgramFact]
        public void MainFormSizeIsSavedWhateverFormIsActive()
        {
            var form = TheProgram.Form;
            var size = form.Size;
            // Another form open, as the element editor is; with no window manager, none may be active.
            var other = new Form { Size = new Size(300, 200) };
            try
            {
                other.Show();
                other.Activate();
                form.Size = new Size(size.Width - 40, size.Height - 30);
                Closing();
                var saved = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "Split_Connect").Split(',');
                Assert.Equal(new[] { form.Width.ToString(), form.Height.ToString() }, saved.Skip(6).Take(2));
            }
            finally
            {
                other.Close();
                form.Size = size;
            }
        }
    }
}
