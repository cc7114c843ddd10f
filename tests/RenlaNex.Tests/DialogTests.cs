/*
 * Drives the PLU import screen, the operator settings dialog and the label element editor through
 * their own code. PluTab lists dt_PluIn, optionally with one added row, and presses toolbar button
 * 7 to reach the import screen (tabMod 21); Dispose leaves it with button 10 only if the test is
 * still there. The import tests fill the grid from a text file, either by the positions in
 * TextAyikla._Text_Location or by the fixed device layout Plu_Doldur writes. Other tests save and
 * reread the encoded operator password through a temporary ini file, and open the element editor
 * the way a canvas double-click does, to check its variable lists and a cancelled logo choice.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The shared Program collection keeps other classes off the program's static forms while these
    /// tests run.
    /// </summary>
    [Collection("Program")]
    public class DialogTests : IDisposable
    {
        // The PLU tab lists dt_PluIn (PLU_01's layout, as Plu_Read leaves it) as Load's PluSearch
        // does; then bt7 opens the import screen (tabMod 21).
        static void PluTab(params object[] row)
        {
            TheProgram.Tab(1);
            Plu.Plu_Read(0);
            // The row goes into dt_PluIn before PluSearch, so the grid lists it.
            if (row.Length > 0) ZensaTo.dt_PluIn.Rows.Add(row);
            Plu.PluSearch();
            ZensaTo.bt_Ust_[7].PerformClick();
        }

        // Leaves the import screen with its exit button, which lists the products again.
        public void Dispose()
        {
            // Nothing to do when a test has already left the import screen.
            if (ZensaTo.tabMod != 21) return;
            ZensaTo.bt_Ust_[10].PerformClick();
            TheProgram.Tab(0);
        }

        [ProgramFact]
        public void TextFileCutAtTheChosenPositionsFillsTheImportGrid()
        {
            PluTab();
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            File.WriteAllText(path, "0012;ELMA AMASYA ;002990;TR\n0345;ARMUT       ;000450;IT\n", Encoding.GetEncoding("windows-1254"));
            // _Text_Location is static and shared, so a clone is kept and reassigned in finally.
            var saved = (int[,])TextAyikla._Text_Location.Clone();
            try
            {
                // Every field first gets start 0 and length 0; [field, 0] is the start and [field,
                // 1] the length.
                for (int i = 0; i < 21; i++) TextAyikla._Text_Location[i, 0] = TextAyikla._Text_Location[i, 1] = 0;
                // Sıra No, Ürün Adı, Fiyatı, Menşei as the dialog sets them.
                TextAyikla._Text_Location[0, 0] = 0; TextAyikla._Text_Location[0, 1] = 4;
                // On the first line, start 5 with length 12 cuts "ELMA AMASYA " including its
                // trailing space; 18/6 gives "002990" and 25/2 gives "TR".
                TextAyikla._Text_Location[1, 0] = 5; TextAyikla._Text_Location[1, 1] = 12;
                TextAyikla._Text_Location[6, 0] = 18; TextAyikla._Text_Location[6, 1] = 6;
                TextAyikla._Text_Location[4, 0] = 25; TextAyikla._Text_Location[4, 1] = 2;

                TheProgram.MessageBoxes(() => Plu.DatagridAl(path, true));

                var g = Plu.dataGridView_Plu;
                // Row 0 is the header of field combos.
                Assert.IsType<DataGridViewComboBoxCell>(g.Rows[0].Cells[0]);
                // Numbers lose their leading zeros ("0012" → "12", "002990" → "2990"), text keeps
                // its trailing spaces, and unset fields stay empty.
                Assert.Equal(new object[] { "12", "ELMA AMASYA ", "", "", "TR", "", "2990" }, Row(g, 1));
                Assert.Equal(new object[] { "345", "ARMUT       ", "", "", "IT", "", "450" }, Row(g, 2));
                Assert.Equal("01SiraNo", g.Columns[0].Name);
                // Two products were read, and tb_PluLast holds 3.
                Assert.Equal("3", Plu.tb_PluLast.Text);
                Assert.Equal("1", Plu.tb_Urun_Text[0].Text);
            }
            finally
            {
                TextAyikla._Text_Location = saved;
                File.Delete(path);
            }
        }

        [ProgramFact]
        public void ImportWithTheLastPluFieldEmptyStaysOnTheImportScreen()
        {
            PluTab();
            // With the last-PLU field empty, button 7 doesn't leave the import screen.
            Plu.tb_PluLast.Text = "";
            ZensaTo.bt_Ust_[7].PerformClick();
            Assert.Equal(21, ZensaTo.tabMod);
        }

        static object[] Row(DataGridView g, int r)
        {
            var v = new object[7];
            for (int i = 0; i < 7; i++) v[i] = g.Rows[r].Cells[i].Value;
            return v;
        }

        [ProgramFact]
        public void DeviceLineWrittenByPluDoldurReadsBackThroughTheFixedLayout()
        {
            // 26 values in dt_PluIn's column order: Plu_Id, the 21 fields, PluSend, PluMode and
            // the two limits.
            object[] plu = { "7", "42", "KIYMA", "3", "869000000012", "TURKIYE", "5", "12990", "125", "2", "17", "1230",
                "A1", "A2", "A3", "A4", "A5", "A6", "A7", "A8", "A9", "ACIKLAMA ON", "True", "2", "25", "3000" };
            PluTab(plu);
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            // Grid row 0 rendered as a device line, saved in Windows-1254 for DatagridAl to read
            // with the fixed layout (false).
            File.WriteAllText(path, Plu.Plu_Doldur(0, Plu.dataGridView_Plu) + "\n", Encoding.GetEncoding("windows-1254"));
            try
            {
                TheProgram.MessageBoxes(() => Plu.DatagridAl(path, false));

                var g = Plu.dataGridView_Plu;
                // plu[i + 1] skips Plu_Id, and trimming removes the layout's padding.
                for (int i = 0; i < 21; i++)
                    Assert.Equal(plu[i + 1], g.Rows[1].Cells[i].Value.ToString().TrimEnd());
                Assert.Equal("2", g.Rows[1].Cells["PluMode"].Value);
                // The limits come back padded to ten digits: "25" → "0000000025".
                Assert.Equal("0000000025", g.Rows[1].Cells["AltLimit"].Value);
                Assert.Equal("0000003000", g.Rows[1].Cells["UstLimit"].Value);
            }
            finally { File.Delete(path); }
        }

        [ProgramFact]
        public void AutoClosingBoxClosedEarlyLeavesAnotherWindowOfItsTitleAlone()
        {
            // The user closes the box before its half second is up; then another window has its title.
            TheProgram.MessageBoxes(() => Mesajlar.AutoClosingMessageBox.Show("Kaydedildi", "Oto Mesaj", 500), "Oto Mesaj");
            var other = new Form { Text = "Oto Mesaj" };
            try
            {
                other.Show();
                var end = DateTime.Now.AddSeconds(1.5);
                // Waits 1.5 s, past the box's 500 ms, to see that its timer closes no other window
                // with the same title.
                TheProgram.Pump(() => other.IsDisposed || DateTime.Now > end);
                Assert.False(other.IsDisposed);
            }
            finally { other.Close(); }
        }

        [ProgramFact]
        public void OperatorSavesThePasswordEncodedAndReadsItBack()
        {
            // These statics are changed by Kaydet, so they are kept here and restored in finally.
            var ini = Fonksiyon.IniRead;
            var table = ZensaTo.tbl_Plu_sql;
            var company = ConnectRapor.CompanyName;
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "LoginSetting.ini");
            Fonksiyon.IniRead = new IniReadWrite(path);
            try
            {
                var frm = new Operator("Oparator");
                string[] values = { "localhost", "Tarti", "sa", "Gizli-42", "Tartimlar", "Firma A.Ş." };
                // Box 0 feeds Sql_Source, box 3 the password, box 4 the table name and box 5 the
                // company name, as the asserts below pair them.
                for (int i = 0; i < values.Length; i++) frm.tb_Operator[i].Text = values[i];
                frm.Kaydet();

                // Stored as Sifrele's output, not the plain text; Coz reverses it.
                Assert.Equal(Fonksiyon.Sifrele("Gizli-42"), Fonksiyon.IniRead.IniOku("Operator", "Password"));
                Assert.NotEqual("Gizli-42", Fonksiyon.IniRead.IniOku("Operator", "Password"));
                // As InitializeControlValues reads it at start, and as the dialog shows it again.
                Assert.Equal("Gizli-42", Fonksiyon.Coz(Fonksiyon.IniRead.IniOku("Operator", "Password")));
                // A new dialog decodes the stored value back into box 3.
                Assert.Equal("Gizli-42", new Operator("Oparator").tb_Operator[3].Text);
                Assert.Equal("Gizli-42", dbApplication.Sql_Psw);
                Assert.Equal("localhost", dbApplication.Sql_Source);
                Assert.Equal("Tartimlar", ZensaTo.tbl_Plu_sql);
                Assert.Equal("Firma A.Ş.", ConnectRapor.CompanyName);
                Assert.Equal("Tartimlar", Fonksiyon.IniRead.IniOku("Operator", "TableName"));
            }
            finally
            {
                Fonksiyon.IniRead = ini;
                ZensaTo.tbl_Plu_sql = table;
                ConnectRapor.CompanyName = company;
            }
        }

        // The element editor as a double-click on the canvas opens it, for the label's first element.
        static void Editor()
        {
            TheProgram.Tab(0);
            csLabel.ListViewSelect(0);
            // pcNo 0 picks the label's first element; the private handler is invoked by reflection
            // with a null sender.
            csLabel.pcNo = 0;
            typeof(csLabel).GetMethod("PicBackground_DoubleClick", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });
        }

        static void Choose(int variable)
        {
            // Selects the editor entry whose text equals column 1 of that _VariableTxt row.
            FormControl.cb_Variab.SelectedIndex = FormControl.cb_Variab.FindStringExact(ZensaTo._VariableTxt[variable, 1]);
        }

        [ProgramFact]
        public void EditorsEanListsHoldTheVariableTextsOfTheWorkingMode()
        {
            int mode = csLabel.cb_CalismaModu.SelectedIndex;
            // Switches to a working mode other than the current one (1, or 2 when it is already
            // 1), so the lists are built for a changed mode.
            csLabel.cb_CalismaModu.SelectedIndex = mode == 1 ? 2 : 1;
            try
            {
                Editor();
                // The first EAN-128 list equals the variable list without its first four entries.
                Assert.Equal(FormControl.cb_Variab.Items.Cast<object>().Skip(4), FormControl.cb_Ean128Variable[0].Items.Cast<object>());
            }
            finally
            {
                FormControl.formControl.Close();
                csLabel.cb_CalismaModu.SelectedIndex = mode;
            }
        }

        [ProgramFact]
        public void ChosenVariableKeepsItsNameUpToItsOwnLengthLimit()
        {
            Editor();
            try
            {
                Choose(11);   // @006, 3 characters
                Choose(10);   // @005, 48 characters
                // After the short variable, the long one's name must stay whole and not be cut to
                // the earlier limit.
                Assert.Equal(ZensaTo._VariableTxt[10, 1], FormControl.tb_pictureName.Text);
            }
            finally { FormControl.formControl.Close(); }
        }

        [ProgramFact]
        public void CancelledLogoChoiceLeavesTheElementAsItWas()
        {
            Editor();
            Choose(0);    // PUTBMP: the logo button shows
            // Every 200 ms the timer presses Cancel on any other open form on this thread, which
            // answers the logo dialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => !(f is ZensaTo) && !(f is FormControl) && !f.InvokeRequired).ToList())
                    f.CancelButton?.PerformClick();
            };
            try
            {
                object[] row = csLabel.dt_Picture.Rows[0].ItemArray;
                // bt_Logo is a private static field, reached by reflection, and its click must
                // leave the element's row as it was.
                timer.Start();
                ((Button)typeof(FormControl).GetField("bt_Logo", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).PerformClick();
                Assert.Equal(row, csLabel.dt_Picture.Rows[0].ItemArray);
            }
            finally
            {
                timer.Dispose();
                FormControl.formControl.Close();
            }
        }
    }
}
