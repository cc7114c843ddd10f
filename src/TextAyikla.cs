using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RenlaNex
{
    /// <summary>
    /// Text import field picker. The user picks a text file and, for each of the 21 PLU fields,
    /// the start and length of its characters in a line; Plu.DatagridAl then cuts every line of
    /// the file the same way. One instance lives in ZensaTo.frmTextAyikla and is created during ZensaTo's
    /// static initialisation, so the constructor touches no ZensaTo or Fonksiyon statics: the
    /// captions are read each time the dialog is shown.
    /// </summary>
    public class TextAyikla : Form
    {
        /// <summary>
        /// The chosen text file. "Dosya Adi" means no file, and DatagridAl then builds only the
        /// header row.
        /// </summary>
        public static string DosyaAdi = "Dosya Adi";

        /// <summary>
        /// One row per PLU field, in the order of the PLU_01 columns after Plu_Id. Columns 0 and 1
        /// are the start and length the user sets here. Columns 2 and 3 are the fixed layout of
        /// the device's Plu.txt as Plu.Plu_Doldur writes it (a '~' after every field), used
        /// without this dialog.
        /// </summary>
        public static int[,] _Text_Location = new int[21, 4] {
            { 0, 0, 0, 5 },    { 0, 0, 6, 16 },   { 0, 0, 23, 3 },   { 0, 0, 27, 12 },  { 0, 0, 40, 10 },
            { 0, 0, 51, 5 },   { 0, 0, 57, 8 },   { 0, 0, 66, 8 },   { 0, 0, 75, 2 },   { 0, 0, 78, 2 },
            { 0, 0, 81, 4 },   { 0, 0, 86, 48 },  { 0, 0, 135, 48 }, { 0, 0, 184, 48 }, { 0, 0, 233, 48 },
            { 0, 0, 282, 48 }, { 0, 0, 331, 48 }, { 0, 0, 380, 48 }, { 0, 0, 429, 48 }, { 0, 0, 478, 48 },
            { 0, 0, 527, 48 } };

        private Label[] lb_Text = new Label[6];
        private TextBox tb_DosyaAdi = new TextBox();
        private TextBox tb_Satir = new TextBox();
        private Label lb_ToplamKarekter = new Label();
        private ComboBox cb_Alan = new ComboBox();
        private NumericUpDown nmUd_Baslangic = new NumericUpDown();
        private NumericUpDown nmUd_Adet = new NumericUpDown();
        private ListBox lst_Alanlar = new ListBox();
        private Button bt_Dosya = new Button();
        private Button bt_Onayla = new Button();
        // Set while the boxes are filled from the table, so their change events do not write back.
        private bool bool_Doldur = false;

        public TextAyikla()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 420);
            BackColor = Color.SteelBlue;

            // Dosya Adı, Satır Girişi, Toplam Karekter, ALAN SECİMİ, İşaret Başlangıcı, Karekter Adedi.
            for (int i = 0; i < lb_Text.Length; i++)
            {
                lb_Text[i] = new Label();
                lb_Text[i].Location = new Point(10, 15 + i * 30);
                lb_Text[i].Size = new Size(130, 20);
                Controls.Add(lb_Text[i]);
            }

            tb_DosyaAdi.Location = new Point(145, 12);
            tb_DosyaAdi.Width = 440;
            tb_DosyaAdi.ReadOnly = true;
            Controls.Add(tb_DosyaAdi);

            bt_Dosya.Location = new Point(590, 10);
            bt_Dosya.Size = new Size(40, 24);
            bt_Dosya.Text = "...";
            bt_Dosya.Click += new EventHandler(bt_Dosya_Click);
            Controls.Add(bt_Dosya);

            // A line of the file; marking characters in it with the mouse sets the start and count.
            tb_Satir.Location = new Point(145, 42);
            tb_Satir.Width = 485;
            tb_Satir.Font = new Font("Consolas", 10);
            tb_Satir.HideSelection = false;
            tb_Satir.TextChanged += new EventHandler(tb_Satir_TextChanged);
            tb_Satir.MouseUp += new MouseEventHandler(tb_Satir_Isaret);
            tb_Satir.KeyUp += new KeyEventHandler(tb_Satir_Isaret);
            Controls.Add(tb_Satir);

            lb_ToplamKarekter.Location = new Point(145, 75);
            lb_ToplamKarekter.Text = "0";
            Controls.Add(lb_ToplamKarekter);

            cb_Alan.Location = new Point(145, 102);
            cb_Alan.Width = 200;
            cb_Alan.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_Alan.SelectedIndexChanged += new EventHandler(cb_Alan_SelectedIndexChanged);
            Controls.Add(cb_Alan);

            nmUd_Baslangic.Location = new Point(145, 132);
            nmUd_Baslangic.Maximum = 10000;
            nmUd_Baslangic.ValueChanged += new EventHandler(nmUd_ValueChanged);
            Controls.Add(nmUd_Baslangic);

            nmUd_Adet.Location = new Point(145, 162);
            nmUd_Adet.Maximum = 10000;
            nmUd_Adet.ValueChanged += new EventHandler(nmUd_ValueChanged);
            Controls.Add(nmUd_Adet);

            lst_Alanlar.Location = new Point(10, 195);
            lst_Alanlar.Size = new Size(620, 180);
            lst_Alanlar.Font = new Font("Consolas", 9);
            lst_Alanlar.SelectedIndexChanged += new EventHandler(lst_Alanlar_SelectedIndexChanged);
            Controls.Add(lst_Alanlar);

            bt_Onayla.Location = new Point(510, 385);
            bt_Onayla.Size = new Size(120, 28);
            bt_Onayla.Click += new EventHandler(bt_Onayla_Click);
            Controls.Add(bt_Onayla);
            AcceptButton = bt_Onayla;

            VisibleChanged += new EventHandler(TextAyikla_VisibleChanged);
            FormClosing += new FormClosingEventHandler(TextAyikla_FormClosing);
        }

        private void TextAyikla_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;
            // The captions follow the language chosen in the program: _TextStr[21..28].
            Text = ZensaTo._TextStr[28];
            lb_Text[0].Text = ZensaTo._TextStr[21];
            lb_Text[1].Text = ZensaTo._TextStr[27];
            lb_Text[2].Text = ZensaTo._TextStr[22];
            lb_Text[3].Text = ZensaTo._TextStr[25];
            lb_Text[4].Text = ZensaTo._TextStr[23];
            lb_Text[5].Text = ZensaTo._TextStr[24];
            bt_Onayla.Text = ZensaTo._TextStr[26];

            int secili = cb_Alan.SelectedIndex < 0 ? 0 : cb_Alan.SelectedIndex;
            cb_Alan.Items.Clear();
            lst_Alanlar.Items.Clear();
            for (int i = 0; i < 21; i++)
            {
                cb_Alan.Items.Add(ZensaTo._TextStr[i]);
                lst_Alanlar.Items.Add("");
                Alan_Yaz(i);
            }
            cb_Alan.SelectedIndex = secili;
        }

        private void bt_Dosya_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog opf = new OpenFileDialog { Filter = "Text (*.txt)|*.txt|Tüm Dosyalar (*.*)|*.*" })
            {
                if (opf.ShowDialog() != DialogResult.OK)
                    return;
                DosyaAdi = tb_DosyaAdi.Text = opf.FileName;
                // The first line, read as DatagridAl reads the file, is the sample to mark.
                try
                {
                    using (StreamReader reader = new StreamReader(opf.FileName, Encoding.GetEncoding("windows-1254")))
                        tb_Satir.Text = reader.ReadLine() ?? "";
                }
                catch (Exception es) { Mesajlar.Msg_Mükerrer(es.Message); }
            }
        }

        private void tb_Satir_TextChanged(object sender, EventArgs e)
        {
            lb_ToplamKarekter.Text = tb_Satir.Text.Length.ToString();
            for (int i = 0; i < lst_Alanlar.Items.Count; i++)
                Alan_Yaz(i);
        }

        private void tb_Satir_Isaret(object sender, EventArgs e)
        {
            if (tb_Satir.SelectionLength == 0)
                return;
            int adet = tb_Satir.SelectionLength;
            nmUd_Baslangic.Value = tb_Satir.SelectionStart;
            nmUd_Adet.Value = adet;
        }

        private void cb_Alan_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = cb_Alan.SelectedIndex;
            if (i < 0)
                return;
            bool_Doldur = true;
            nmUd_Baslangic.Value = _Text_Location[i, 0];
            nmUd_Adet.Value = _Text_Location[i, 1];
            bool_Doldur = false;
            lst_Alanlar.SelectedIndex = i;
            Isaretle();
        }

        private void lst_Alanlar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lst_Alanlar.SelectedIndex >= 0)
                cb_Alan.SelectedIndex = lst_Alanlar.SelectedIndex;
        }

        private void nmUd_ValueChanged(object sender, EventArgs e)
        {
            int i = cb_Alan.SelectedIndex;
            if (bool_Doldur || i < 0)
                return;
            _Text_Location[i, 0] = (int)nmUd_Baslangic.Value;
            _Text_Location[i, 1] = (int)nmUd_Adet.Value;
            Alan_Yaz(i);
            Isaretle();
        }

        /// <summary>
        /// Shows the field's start, count and the characters they take from the sample line.
        /// </summary>
        private void Alan_Yaz(int i)
        {
            string deger = "";
            if (_Text_Location[i, 0] + _Text_Location[i, 1] <= tb_Satir.Text.Length)
                deger = tb_Satir.Text.Substring(_Text_Location[i, 0], _Text_Location[i, 1]);
            lst_Alanlar.Items[i] = ZensaTo._TextStr[i].PadRight(22, ' ') + _Text_Location[i, 0].ToString().PadLeft(5, ' ') + _Text_Location[i, 1].ToString().PadLeft(5, ' ') + "  " + deger;
        }

        // Marks the selected field's characters in the sample line.
        private void Isaretle()
        {
            int bas = Math.Min((int)nmUd_Baslangic.Value, tb_Satir.Text.Length);
            tb_Satir.Select(bas, Math.Min((int)nmUd_Adet.Value, tb_Satir.Text.Length - bas));
        }

        private void bt_Onayla_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        // Closing without ONAYLA imports nothing.
        private void TextAyikla_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                DosyaAdi = "Dosya Adi";
        }
    }
}
