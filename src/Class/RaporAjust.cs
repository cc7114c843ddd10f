using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenlaNex.Class
{
    /// <summary>
    /// Print layout of the three reports: the PLU list ("_Plu"), the settings ("_System") and the
    /// weighing report ("_Rapor"). One set of controls serves all three; UstButonVisible moves the two
    /// group boxes into the panel of the current report and toolInitilation captions them for it.
    /// grb_Rapor_PluText holds the header lines (tb_Rapor_Text) and their x positions
    /// (nmUd_RaporAjus, [6] is the table's left edge); grb_Rapor_PluChkb holds the column boxes
    /// (chkb_Rapor) and the weighing report's summary boxes (chkb_RaporAvaraj). The settings live in
    /// INI section "WriteInfo" + suffix. Every control exists from class load, since Text_Language
    /// captions the groups before PluAjustTool lays them out.
    /// </summary>
    public static class RaporAjust
    {
        #region /* RaporAjust Components Alanı */
        public static CheckBox[] chkb_Rapor = Olustur<CheckBox>(12);
        public static CheckBox[] chkb_RaporAvaraj = Olustur<CheckBox>(10);
        public static TextBox[] tb_Rapor_Text = Olustur<TextBox>(6);
        public static NumericUpDown[] nmUd_RaporAjus = Olustur<NumericUpDown>(7);
        public static CheckBox chkb_RaporDate = new CheckBox();
        public static GroupBox grb_Rapor_PluText = new GroupBox();
        public static GroupBox grb_Rapor_PluChkb = new GroupBox();
        private static Label lb_RaporX = new Label();
        private static Label lb_RaporTablo = new Label();
        #endregion

        private static T[] Olustur<T>(int adet) where T : new()
        {
            T[] dizi = new T[adet];
            for (int i = 0; i < adet; i++)
                dizi[i] = new T();
            return dizi;
        }

        #region /* RaporAjust Alanını oluşturan Component Alanları */
        /// <summary>
        /// Lays the controls out in the two groups and, when parent is given, puts the groups in it.
        /// Load calls it with null and may call it again after a database change, so it only sets
        /// places and sizes: adding a control to the group it is already in changes nothing.
        /// </summary>
        public static void PluAjustTool(Control parent)
        {
            //************************ Rapor Başlık Yazıları ******************
            grb_Rapor_PluText.Location = new Point(5, 5);
            grb_Rapor_PluText.Size = new Size(430, 265);
            grb_Rapor_PluText.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            grb_Rapor_PluText.ForeColor = Color.Black;
            if (grb_Rapor_PluText.Text == "") grb_Rapor_PluText.Text = "Rapor";

            lb_RaporX.Text = "X";
            lb_RaporX.Location = new Point(345, 18);
            lb_RaporX.AutoSize = true;
            grb_Rapor_PluText.Controls.Add(lb_RaporX);

            for (int i = 0; i < tb_Rapor_Text.Length; i++)
            {
                tb_Rapor_Text[i].Width = 330;
                tb_Rapor_Text[i].MaxLength = 80;
                tb_Rapor_Text[i].Font = new Font("Consolas", 11);
                grb_Rapor_PluText.Controls.Add(tb_Rapor_Text[i]);
            }
            for (int i = 0; i < nmUd_RaporAjus.Length; i++)
            {
                nmUd_RaporAjus[i].Minimum = 0;
                nmUd_RaporAjus[i].Maximum = 1000;
                nmUd_RaporAjus[i].Width = 70;
                nmUd_RaporAjus[i].Left = 345;
                grb_Rapor_PluText.Controls.Add(nmUd_RaporAjus[i]);
            }
            chkb_RaporDate.Width = 330;
            grb_Rapor_PluText.Controls.Add(chkb_RaporDate);
            lb_RaporTablo.AutoSize = true;
            grb_Rapor_PluText.Controls.Add(lb_RaporTablo);
            Yerlestir("_Plu");

            //************************ Rapor Kolonları ve Özetleri ******************
            grb_Rapor_PluChkb.Location = new Point(440, 5);
            grb_Rapor_PluChkb.Size = new Size(430, 300);
            grb_Rapor_PluChkb.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            grb_Rapor_PluChkb.ForeColor = Color.Black;
            if (grb_Rapor_PluChkb.Text == "") grb_Rapor_PluChkb.Text = "Rapor";
            for (int i = 0; i < chkb_Rapor.Length; i++)
            {
                chkb_Rapor[i].Location = new Point(10, 22 + i * 23);
                chkb_Rapor[i].Width = 200;
                grb_Rapor_PluChkb.Controls.Add(chkb_Rapor[i]);
            }
            for (int i = 0; i < chkb_RaporAvaraj.Length; i++)
            {
                chkb_RaporAvaraj[i].Location = new Point(220, 22 + i * 23);
                chkb_RaporAvaraj[i].Width = 200;
                grb_Rapor_PluChkb.Controls.Add(chkb_RaporAvaraj[i]);
            }

            if (parent != null)
            {
                parent.Controls.Add(grb_Rapor_PluText);
                parent.Controls.Add(grb_Rapor_PluChkb);
            }
        }

        /// <summary>
        /// Rows of the text group for one report. All three take header lines 0-3 at x 0-3 and the
        /// table at x 6. The PLU list adds the date at x 4 and line 4 at x 5; the settings put line 4
        /// at x 4; the weighing report has the footnote, line 5, printed at a fixed x.
        /// </summary>
        private static void Yerlestir(string sfx)
        {
            int satir = 0;
            for (int i = 0; i < 4; i++, satir++)
                Satir(tb_Rapor_Text[i], nmUd_RaporAjus[i], satir);

            chkb_RaporDate.Visible = nmUd_RaporAjus[5].Visible = sfx == "_Plu";
            tb_Rapor_Text[4].Visible = sfx != "_Rapor";
            nmUd_RaporAjus[4].Visible = sfx != "_Rapor";
            tb_Rapor_Text[5].Visible = sfx == "_Rapor";
            if (sfx == "_Plu")
            {
                Satir(chkb_RaporDate, nmUd_RaporAjus[4], satir++);
                Satir(tb_Rapor_Text[4], nmUd_RaporAjus[5], satir++);
            }
            else if (sfx == "_System")
                Satir(tb_Rapor_Text[4], nmUd_RaporAjus[4], satir++);
            else
                Satir(tb_Rapor_Text[5], null, satir++);

            Satir(lb_RaporTablo, nmUd_RaporAjus[6], satir);
        }

        private static void Satir(Control sol, NumericUpDown x, int satir)
        {
            sol.Location = new Point(10, 40 + satir * 30);
            if (x != null) x.Top = 40 + satir * 30;
        }
        #endregion

        #region * Rapor ayarlarını okuma ve kaydetme
        /// <summary>
        /// Captions the controls for one report and loads its saved settings. A setting never saved
        /// gives ticked boxes, empty texts and x = 50.
        /// </summary>
        public static void toolInitilation(string sfx)
        {
            string bolum = "WriteInfo" + sfx;

            for (int i = 0; i < chkb_Rapor.Length; i++)
            {
                chkb_Rapor[i].Text = KolonAdi(sfx, i);
                chkb_Rapor[i].Visible = chkb_Rapor[i].Text != "";
            }
            for (int i = 0; i < chkb_RaporAvaraj.Length; i++)
            {
                chkb_RaporAvaraj[i].Text = ZensaTo._StrRaporCikti[i];
                chkb_RaporAvaraj[i].Visible = sfx == "_Rapor";
            }
            chkb_RaporDate.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            lb_RaporTablo.Text = (sfx == "_Plu") ? "Ürün Listesi" : (sfx == "_System") ? ZensaTo._SetAyar[7] : ZensaTo._StrRapor[15];
            Yerlestir(sfx);

            string[] kolon = Fonksiyon.NonBlankValueOf(Fonksiyon.IniRead.IniOku(bolum, "chkb_Rapor"), "1,1,1,1,1,1,1,1,1,1,1,1").Split(',');
            for (int i = 0; i < chkb_Rapor.Length && i < kolon.Length; i++)
                chkb_Rapor[i].Checked = kolon[i] == "1";
            string[] avaraj = Fonksiyon.NonBlankValueOf(Fonksiyon.IniRead.IniOku(bolum, "chkb_Avaraj_Rapor"), "1,1,1,1,1,1,1,1,1,1").Split(',');
            for (int i = 0; i < chkb_RaporAvaraj.Length && i < avaraj.Length; i++)
                chkb_RaporAvaraj[i].Checked = avaraj[i] == "1";

            for (int i = 0; i < tb_Rapor_Text.Length; i++)
                tb_Rapor_Text[i].Text = Fonksiyon.IniRead.IniOku(bolum, "tb_Rapor_Text" + i);

            string[] x = Fonksiyon.NonBlankValueOf(Fonksiyon.IniRead.IniOku(bolum, "nmUd_RaporAjus"), "50,50,50,50,50,50,50").Split(',');
            for (int i = 0; i < nmUd_RaporAjus.Length && i < x.Length; i++)
            {
                try { nmUd_RaporAjus[i].Value = Convert.ToDecimal(x[i]); }
                catch (Exception) { }
            }
            chkb_RaporDate.Checked = Fonksiyon.IniRead.IniOku(bolum, "chkb_RaporDate") != "0";
        }

        /// <summary>
        /// Writes the report's settings: the boxes as comma lists of 1/0 (Rapor.raporla reads the
        /// "_Rapor" ones on every refresh), the texts one key each, the x positions as a list.
        /// </summary>
        public static void toolSave(string sfx)
        {
            string bolum = "WriteInfo" + sfx;
            string kolon = "", avaraj = "", x = "";

            for (int i = 0; i < chkb_Rapor.Length; i++)
                kolon += (i > 0 ? "," : "") + (chkb_Rapor[i].Checked ? "1" : "0");
            for (int i = 0; i < chkb_RaporAvaraj.Length; i++)
                avaraj += (i > 0 ? "," : "") + (chkb_RaporAvaraj[i].Checked ? "1" : "0");
            for (int i = 0; i < nmUd_RaporAjus.Length; i++)
                x += (i > 0 ? "," : "") + Convert.ToInt32(nmUd_RaporAjus[i].Value);

            Fonksiyon.IniRead.IniYaz(bolum, "chkb_Rapor", kolon);
            Fonksiyon.IniRead.IniYaz(bolum, "chkb_Avaraj_Rapor", avaraj);
            for (int i = 0; i < tb_Rapor_Text.Length; i++)
                Fonksiyon.IniRead.IniYaz(bolum, "tb_Rapor_Text" + i, tb_Rapor_Text[i].Text);
            Fonksiyon.IniRead.IniYaz(bolum, "nmUd_RaporAjus", x);
            Fonksiyon.IniRead.IniYaz(bolum, "chkb_RaporDate", chkb_RaporDate.Checked ? "1" : "0");
        }

        /// <summary>
        /// Caption of column box i, as the report's drawing uses it (ZensaTo.PrintLists.cs, ZensaTo.PrintReport.cs); "" for a box the
        /// report does not use. The weighing report's weight captions follow the printer mode, like
        /// its page headings; box 10 shows grid column 11 (Rapor.raporla) and box 11 the customer.
        /// </summary>
        private static string KolonAdi(string sfx, int i)
        {
            if (sfx == "_Plu")
                return ZensaTo._TextStr[i];
            if (sfx == "_System")
                return (i == 0) ? ZensaTo._SetAyar[0] : (i <= 5) ? ZensaTo._SetAyar[2] + " " + i : (i == 6) ? ZensaTo._SetAyar[7] : "";

            int mod = Tab.Rapor.cb_YaziciModu.SelectedIndex;
            bool agirlik = mod >= 2 && mod <= 5;
            switch (i)
            {
                case 0: return "T.No";
                case 7: return agirlik ? ZensaTo._StrRapor[9] : ZensaTo._StrRapor[7];
                case 8: return agirlik ? ZensaTo._StrRapor[17] + " " + ((mod == 3 || mod == 5) ? ZensaTo._StrRapor[19] : ZensaTo._StrRapor[16]) : ZensaTo._StrRapor[8];
                case 9: return agirlik ? ZensaTo._StrRapor[18] + " " + ((mod == 3 || mod == 5) ? ZensaTo._StrRapor[14] : ZensaTo._StrRapor[16]) : ZensaTo._StrRapor[9];
                case 10: return (Tab.Rapor.dataGridView_Rapor.Columns.Count > 11) ? Tab.Rapor.dataGridView_Rapor.Columns[11].HeaderText : ZensaTo._StrRapor[10];
                case 11: return ZensaTo._StrRapor[22];
                default: return ZensaTo._StrRapor[i];
            }
        }
        #endregion
    }
}
