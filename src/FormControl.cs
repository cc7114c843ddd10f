/*
 * Edits one element of the label layout table csLabel.dt_Picture, the row at csLabel.pcNoDc, from
 * a topmost tool window whose controls are built in code and held in static fields. Load builds
 * the controls, writes localized texts from the LControl sheet into the labels and into column 1
 * of ZensaTo._VariableTxt, and fills the variable list and ten EAN boxes from that column. Picking
 * a variable loads its code, name, value, length and row into the _Var fields, and
 * FormControlVisible2 shows the controls that code needs, while textchange caps tb_pictureName at
 * MaxChrAded. The update, align and logo buttons write position, size, font and text columns into
 * the row, and the update and align buttons then call csLabel.Guncelle_Zoom. Static handlers reach
 * instance state through formControl, which Load reads, so it must refer to the open form before
 * Load runs.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using RenlaNex.Class.Tab;
using RenlaNex.Class;

namespace RenlaNex
{
    public partial class FormControl : Form
    {
        /// <summary>
        /// Static handlers have no "this", so each one that touches _Varkod, Sel, ChrAded or an
        /// instance method goes through this field.
        /// </summary>
        public static FormControl formControl;

        /// <summary>
        /// All controls below are created by FormControlTool and are static, so another
        /// FormControlTool call replaces these references and every handler then works on the
        /// newest set.
        /// </summary>
        public static ComboBox cb_Fonts;
        public static ComboBox cb_FontsKsX;
        public static ComboBox cb_FontsKsY;
        public static ComboBox cb_Rotat;
        public static ComboBox cb_Narro;
        public static ComboBox cb_Human;
        /// <summary>
        /// The ten entries are created in FormControlTool; the array length bounds every loop over
        /// the boxes and the number of '+' parts Ean128Control can load.
        /// </summary>
        public static ComboBox[] cb_Ean128Variable = new ComboBox[10];
        public static ComboBox cb_Variab;
        public static TextBox tb_pictureName;
        public static TextBox tb_PozX;
        public static TextBox tb_PozY;
        public static TextBox tb_BoxW;
        public static TextBox tb_BoxH;
        static Button bt_AligHor;
        static Button bt_AligVer;
        static Button bt_Updatee;
        static Button bt_Logo;
        static Label lb_Karekterler;
        static Label lb_Chr_Rem;
        static Label lb_Poz_xy;
        static Label lb_Description;
        static Label lb_Fonts;
        static Label lb_RotNarHum;
        static Label lb_IdElsato;

        /// <summary>
        /// Length of tb_pictureName's text, refreshed by textchange on every edit.
        /// </summary>
        int ChrAded = 0;
        /// <summary>
        /// Character limit for tb_pictureName. Each handler that sets it does so before writing the
        /// text box, so the new text is trimmed against the new limit.
        /// </summary>
        static int MaxChrAded = 0;

        /// <summary>
        /// Set after a variable is picked; the next textchange runs FormControlVisible2 once more
        /// and clears it.
        /// </summary>
        public bool Sel = false;
        /// <summary>
        /// Current variable from _VariableTxt: column 0 code, column 1 name, column 2 value, column
        /// 3 length, plus its row index. The defaults hold until the first pick.
        /// </summary>
        public string _Varkod = "@001";
        public string _VarAdi = "Var adi";
        public string _VarDegisken = "Var Değişken";
        public int _VarUzunluk = 0;
        public int _VarSirasi = 0;

        /// <summary>
        /// Offset used both where Text_Language starts filling column 1 (the first slot filled is
        /// basVar + 1 = 5) and in the blank-item positions of Cb_CalismaModuSec.
        /// </summary>
        static int basVar = 4;
        public static bool StartForm = true;

        /// <summary>
        /// Rows of the LControl sheet; every text is read by a fixed row number and column l.
        /// </summary>
        DataTable dt_Lang = new DataTable();

        /// <summary>
        /// Language column index in dt_Lang, taken from ZensaTo.language.
        /// </summary>
        int l = 0;

        public FormControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormControlTool must run first because Text_Language writes into the labels it creates.
        /// cb_Variab and the EAN lists are filled after Text_Language so they list the texts loaded
        /// from the sheet.
        /// </summary>
        void FormControl_Load(object sender, EventArgs e)
        {
            FormControlTool(this);

            // Stays disabled until FormControl_FormClosed; Text_Language reads its SelectedIndex
            // once to choose the texts for slots 14 and 25 to 28.
            ZensaTo.cb_DP_Mod.Enabled = false;
            Text_Language();

            // Start index 0 lists every _VariableTxt row; the "ean128" mode also drops the first
            // four items from each EAN box after the reordering.
            Cb_CalismaModuSec(cb_Variab, 0, "");//0=liste başlangıcı
            for (int i = 0; i < cb_Ean128Variable.Length; i++)
            {
                Cb_CalismaModuSec(cb_Ean128Variable[i], 0, "ean128");
            }

            // Replaces the title that Text_Language just set from sheet row 0 with the form's
            // Name.
            this.Text = formControl.Name;
        }

        /// <summary>
        /// Places each control with two cursors, x for the column and t for the top, which the
        /// compound assignments inside the Point constructors move as they go. Trace: lb_Chr_Rem
        /// lands at x 110, lb_Poz_xy at 140, tb_PozX at (195, 10), tb_PozY under it at (195, 35),
        /// and tb_pictureName restarts at x 5 with t 65. Moving or removing one line shifts every
        /// later control.
        /// </summary>
        public static void FormControlTool(Control ctrl)
        {
            int x = 5, t = 15;
            lb_Karekterler = new Label();
            lb_Karekterler.Location = new Point(x, t); lb_Karekterler.Size = new Size(150, 50);
            lb_Karekterler.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular);
            lb_Karekterler.Text = "Kalan Karekter :";
            ctrl.Controls.Add(lb_Karekterler);

            lb_Chr_Rem = new Label();
            lb_Chr_Rem.Location = new Point(x += 105, t); lb_Chr_Rem.Size = new Size(30, 50);
            lb_Chr_Rem.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            // Three lines: remaining, maximum and current character count, in the order textchange
            // writes them.
            lb_Chr_Rem.Text = "0\n0\n0";
            ctrl.Controls.Add(lb_Chr_Rem);
            lb_Chr_Rem.BringToFront();

            lb_Poz_xy = new Label();
            lb_Poz_xy.Location = new Point(x += 30, t); lb_Poz_xy.Size = new Size(60, 50);
            lb_Poz_xy.Font = new Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Regular);
            lb_Poz_xy.Text = "Konum X\nKonum Y";
            ctrl.Controls.Add(lb_Poz_xy);
            lb_Poz_xy.BringToFront();

            tb_PozX = new TextBox();
            // The align and update handlers divide this value by csLabel._dot before storing it as
            // pX.
            tb_PozX.Location = new Point(x += 55, t -= 5); tb_PozX.Size = new Size(50, 20); tb_PozX.Text = "0.0";
            ctrl.Controls.Add(tb_PozX);
            tb_PozX.BringToFront();

            tb_PozY = new TextBox();
            tb_PozY.Location = new Point(x, t += 25); tb_PozY.Size = new Size(50, 20); tb_PozY.Text = "0.0";
            ctrl.Controls.Add(tb_PozY);
            tb_PozY.BringToFront();

            tb_BoxW = new TextBox();
            tb_BoxW.Location = new Point(x += 55, t -= 25); tb_BoxW.Size = new Size(50, 20); tb_BoxW.Text = "0.0";
            ctrl.Controls.Add(tb_BoxW);

            tb_BoxH = new TextBox();
            tb_BoxH.Location = new Point(x, t += 25); tb_BoxH.Size = new Size(50, 20); tb_BoxH.Text = "0.0";
            ctrl.Controls.Add(tb_BoxH);

            bt_AligHor = new Button();
            bt_AligHor.Location = new Point(x += 50, t -= 25); bt_AligHor.Size = new Size(35, 20)
                ; bt_AligHor.BackColor = System.Drawing.Color.Green; bt_AligHor.Text = "<->";
            // The align buttons apply one typed coordinate to many rows; bt_Updatee writes the
            // whole current element.
            bt_AligHor.Click += new System.EventHandler(Bt_Align_Hor_Click);
            ctrl.Controls.Add(bt_AligHor);

            bt_AligVer = new Button();
            bt_AligVer.Location = new Point(x, t += 25); bt_AligVer.Size = new Size(35, 20)
                ; bt_AligVer.BackColor = System.Drawing.Color.SteelBlue; bt_AligVer.Text = "|-|";
            bt_AligVer.Click += new System.EventHandler(Bt_Align_Ver_Click);
            ctrl.Controls.Add(bt_AligVer);

            bt_Updatee = new Button();
            bt_Updatee.Location = new Point(x += 40, t -= 25); bt_Updatee.Size = new Size(70, 50)
                ; bt_Updatee.BackColor = System.Drawing.Color.LightGreen; bt_Updatee.Text = "|-|";
            bt_Updatee.Click += new System.EventHandler(bt_Update_Click);
            ctrl.Controls.Add(bt_Updatee);

            tb_pictureName = new TextBox();
            // x = 5 resets the column cursor, and t + 55 puts the text box below both rows of
            // position and size fields.
            tb_pictureName.Location = new Point(x = 5, t += 55); tb_pictureName.Size = new Size(400, 20);
            tb_pictureName.Text = "Elsato";
            ctrl.Controls.Add(tb_pictureName);
            // TextChanged drives the counter and the length limit; KeyPress filters keys only for
            // the date kind.
            tb_pictureName.TextChanged += new System.EventHandler(tb_PictureName_TextChanged);
            tb_pictureName.KeyPress += new KeyPressEventHandler(tb_PictureName_KeyPress);

            // The ten EAN boxes stack from y 95 in steps of 26, so the last one sits at y 329.
            t += 30;
            for (int i = 0; i < cb_Ean128Variable.Length; i++)
            {
                cb_Ean128Variable[i] = new ComboBox();
                cb_Ean128Variable[i].Location = new Point(x, (t + (i * 26))); cb_Ean128Variable[i].Size = new Size(160, 20);
                cb_Ean128Variable[i].Name = "cb_EAN128Var_" + i.ToString("00");
                // cb_EAN128_MouseClick reads TabIndex back as the array index, so it must stay
                // equal to i.
                cb_Ean128Variable[i].TabIndex = i;
                cb_Ean128Variable[i].Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold);
                cb_Ean128Variable[i].KeyDown += new KeyEventHandler(cobobox_KeyDown);
                cb_Ean128Variable[i].MouseClick += new MouseEventHandler(cb_EAN128_MouseClick);
                ctrl.Controls.Add(cb_Ean128Variable[i]);
            }

            lb_Fonts = new Label();
            lb_Fonts.Location = new Point(x += 160, t); lb_Fonts.Size = new Size(100, 80);
            lb_Fonts.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            lb_Fonts.Text = "Font X\n\nText Genişlik\n\nText Yükseklik";
            ctrl.Controls.Add(lb_Fonts);

            cb_Fonts = new ComboBox();
            // x += 85 from 165 gives 250; the three font boxes sit at y 90, 113 and 136 beside
            // lb_Fonts.
            cb_Fonts.Location = new Point(x += 85, t -= 5); cb_Fonts.Size = new Size(50, 20);
            cb_Fonts.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            cb_Fonts.Text = "Font ";
            ctrl.Controls.Add(cb_Fonts);
            cb_Fonts.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_Fonts.BringToFront();
            // These string items are replaced by int items in FormControlVisible2 once a variable
            // is picked.
            cb_Fonts.Items.AddRange(new object[] {"0","1","2","3","4","5" });

            cb_FontsKsX = new ComboBox();
            cb_FontsKsX.Location = new Point(x, t += 23); cb_FontsKsX.Size = new Size(50, 20);
            cb_FontsKsX.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            cb_FontsKsX.Text = "Font ksX";
            ctrl.Controls.Add(cb_FontsKsX);
            cb_FontsKsX.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_FontsKsX.BringToFront();
            cb_FontsKsX.Items.AddRange(new object[] {"1","2","3","4","5","6","7","8"});

            cb_FontsKsY = new ComboBox();
            cb_FontsKsY.Location = new Point(x, t += 23); cb_FontsKsY.Size = new Size(50, 20);
            cb_FontsKsY.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            cb_FontsKsY.Text = "Font ksY";
            ctrl.Controls.Add(cb_FontsKsY);
            cb_FontsKsY.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_FontsKsY.BringToFront();
            cb_FontsKsY.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });

            lb_RotNarHum = new Label();
            lb_RotNarHum.Location = new Point(x += 50, t -= 40); lb_RotNarHum.Size = new Size(100, 80);
            lb_RotNarHum.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            lb_RotNarHum.Text = "Rotate\n\nNarrow\n\nHuman";
            ctrl.Controls.Add(lb_RotNarHum);

            cb_Rotat = new ComboBox();
            cb_Rotat.Location = new Point(x += 55, t -= 5); cb_Rotat.Size = new Size(50, 20);
            cb_Rotat.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            ctrl.Controls.Add(cb_Rotat);
            cb_Rotat.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_Rotat.KeyDown += new KeyEventHandler(cobobox_KeyDown);
            cb_Rotat.BringToFront();
            // The chosen text is written unchanged into the Rotate column by bt_Update_Click.
            cb_Rotat.Items.AddRange(new object[] {"0","90","180","270"});

            cb_Narro = new ComboBox();
            cb_Narro.Location = new Point(x, t += 23); cb_Narro.Size = new Size(50, 20);
            cb_Narro.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            cb_Narro.Text = "Narrow";
            ctrl.Controls.Add(cb_Narro);
            cb_Narro.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_Narro.BringToFront();
            cb_Narro.Items.AddRange(new object[] { "1", "2", "3", "4", "5"});

            cb_Human = new ComboBox();
            cb_Human.Location = new Point(x, t += 23); cb_Human.Size = new Size(50, 20);
            cb_Human.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            cb_Human.Text = "Humman";
            ctrl.Controls.Add(cb_Human);
            cb_Human.KeyPress += new KeyPressEventHandler(Fonksiyon.NumerikKarekter);
            cb_Human.BringToFront();
            cb_Human.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5" });

            bt_Logo = new Button();
            // x - 50 does not move the cursor, so the button at (305, 112) covers the Narrow and
            // Human boxes; FormControlVisible2 shows it only for "@502", where those boxes and
            // cb_Rotat are hidden.
            bt_Logo.Location = new Point(x - 50, t -= 25); bt_Logo.Size = new Size(100, 45)
                ; bt_Logo.BackColor = System.Drawing.Color.CornflowerBlue; bt_Logo.Text = "LOGO";
            bt_Logo.Click += new System.EventHandler(bt_logo_Click);
            ctrl.Controls.Add(bt_Logo);
            bt_Logo.BringToFront();

            cb_Variab = new ComboBox();
            // x = 170 and t + 50 put the variable list at (170, 162), under the font and rotate
            // columns.
            cb_Variab.Location = new Point(x = 170, t += 50); cb_Variab.Size = new Size(240, 25);
            cb_Variab.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
            ctrl.Controls.Add(cb_Variab);
            // MouseClick fills the text box from the chosen entry, while SelectedIndexChanged
            // loads the entry into the _Var fields.
            cb_Variab.MouseClick += new MouseEventHandler(cb_Variable_MouseClick);
            cb_Variab.SelectedIndexChanged += new EventHandler(cb_Variable_SelectedIndexChanged);
            cb_Variab.BringToFront();

            lb_IdElsato = new Label();
            // Its text is state read by bt_Update_Click and cb_Varyant_Doldur; the initial
            // "Description" matches none of the ids they test, so nothing is stored for a variable
            // until a variable or box is clicked.
            lb_IdElsato.Location = new Point(x, t += 25); lb_IdElsato.Size = new Size(20, 20);
            lb_IdElsato.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Bold);
            lb_IdElsato.Text = "Description";
            ctrl.Controls.Add(lb_IdElsato);

            lb_Description = new Label();
            lb_Description.Location = new Point(x += 20, t); lb_Description.Size = new Size(300, 20);
            lb_Description.Text = "Description";
            ctrl.Controls.Add(lb_Description);
        }
        /// <summary>
        /// Writes localized texts by fixed sheet row numbers into the labels and into _VariableTxt
        /// columns 1 and 2. The row-to-slot pairs below are the whole mapping, so inserting a sheet
        /// row shifts every text after it.
        /// </summary>
        private void Text_Language()
        {
            l = Convert.ToInt16(ZensaTo.language);
            int vDtw = 0;
            try
            {
                // If the read throws, the exception is dropped and dt_Lang keeps the empty table
                // created with the form, so the row lookup on the next line throws out of Load.
                dt_Lang = dbApplication.DataTable_Read_Excel(ZensaTo.Dll_Klasor + "Language.xls", "Select * From [LControl$]", "LControl Bulunamadı");
            }
            catch (Exception) { }
            // Row 0 is the title; the ++vDtw chain then reads rows in order because C# evaluates
            // operands left to right: 1 update button, 2 logo, 4 to 6 lb_Karekterler, 7 to 9
            // lb_Fonts, 10 to 12 lb_RotNarHum, 13 and 14 lb_Poz_xy.
            this.Text = dt_Lang.Rows[vDtw][l].ToString();

            bt_Updatee.Text = dt_Lang.Rows[(++vDtw)][l].ToString();
            bt_Logo.Text = dt_Lang.Rows[(++vDtw)][l].ToString();
            vDtw++;// Şimdilik Kullanılmıyor
            lb_Karekterler.Text = dt_Lang.Rows[(++vDtw)][l].ToString() + "\n"
                + dt_Lang.Rows[(++vDtw)][l].ToString() + "\n" + dt_Lang.Rows[(++vDtw)][l].ToString();
            lb_Fonts.Text = dt_Lang.Rows[(++vDtw)][l].ToString() + "\n\n"
                + dt_Lang.Rows[(++vDtw)][l].ToString() + "\n\n" + dt_Lang.Rows[(++vDtw)][l].ToString();
            lb_RotNarHum.Text = dt_Lang.Rows[(++vDtw)][l].ToString() + "\n\n"
                + dt_Lang.Rows[(++vDtw)][l].ToString() + "\n\n" + dt_Lang.Rows[(++vDtw)][l].ToString();
            lb_Poz_xy.Text = dt_Lang.Rows[(++vDtw)][l].ToString() + "\n\n"
                + dt_Lang.Rows[(++vDtw)][l].ToString();
            int va = basVar;
            vDtw = 19;
            // va runs from 5 to 43 while vDtw runs from 20 to 58, so slot n takes sheet row n +
            // 15; slot 14 gets row 29 and slot 43 gets row 58.
            for (int i = 0; i < 39; i++)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(++vDtw)][l].ToString();
            }
            // Column 2, the stored value, of the first three slots.
            ZensaTo._VariableTxt[0, 2] = dt_Lang.Rows[(74)][l].ToString();// Barkod
            ZensaTo._VariableTxt[1, 2] = dt_Lang.Rows[(75)][l].ToString();
            ZensaTo._VariableTxt[2, 2] = dt_Lang.Rows[(83)][l].ToString();
            //Genel
            va = 39 + basVar;
            // With va at 43, slot 44 takes row 71; the two bare increments leave slots 45 and 46
            // untouched, and slots 47 to 54 take rows 77, 78 and 84 to 89.
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(71)][l].ToString();
            va++;
            va++;
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(77)][l].ToString();//"Text";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(78)][l].ToString();//"Serial No";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(84)][l].ToString();//"Sipariş No";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(85)][l].ToString();//"MKT No";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(86)][l].ToString();//"Item No";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(87)][l].ToString();//"GTIN (Uluslar arası Ticaret Tanımlama No)";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(88)][l].ToString();//"Lot No";
            ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(89)][l].ToString();//"Miad Tarih";
            // Slot 43 depends on csLabel.cb_CalismaModu: index 0 writes back row 58, the value the
            // loop already gave it, and indexes 1 to 4 use rows 61, 64, 70 and 67 and also skip
            // slot 44 and fill 45 and 46. Any other index leaves these slots as above.
            va = 38 + basVar;
            if (RenlaNex.Class.Tab.csLabel.cb_CalismaModu.SelectedIndex == 0)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(58)][l].ToString();//"Arşiv No";
            }
            else if (RenlaNex.Class.Tab.csLabel.cb_CalismaModu.SelectedIndex == 1)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(61)][l].ToString();//"Stok (12)";
                va++;
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(81)][l].ToString();//"Ürün Barkot";
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(82)][l].ToString();//"İç Barkot";
            }
            else if (RenlaNex.Class.Tab.csLabel.cb_CalismaModu.SelectedIndex == 2)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(64)][l].ToString();//"Stok (13)";
                va++;
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(79)][l].ToString();//"GS1 Barkot";
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(80)][l].ToString();//"Dış Barkot";
            }
            else if (RenlaNex.Class.Tab.csLabel.cb_CalismaModu.SelectedIndex == 3)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(70)][l].ToString();//"Stok (12,2)";
                va++;
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(81)][l].ToString();//"Ürün Barkot";
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(82)][l].ToString();//"İç Barkot";
            }
            else if (RenlaNex.Class.Tab.csLabel.cb_CalismaModu.SelectedIndex == 4)
            {
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(67)][l].ToString();
                va++;
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(79)][l].ToString();//"GS1 Barkot";
                ZensaTo._VariableTxt[++va, 1] = dt_Lang.Rows[(80)][l].ToString();//"Dış Barkot";
            }
            // Mode 0 of cb_DP_Mod rewrites slots 14 and 25 to 28 with rows 29 and 40 to 43, the
            // values the loop already gave them; any other mode shifts each one row on, and slot
            // 28 becomes row 43 with its last character replaced by "5", which throws if that cell
            // is empty.
            ZensaTo._VariableTxt[14, 1] = ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? dt_Lang.Rows[(29)][l].ToString() : dt_Lang.Rows[(40)][l].ToString();
            ZensaTo._VariableTxt[25, 1] = ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? dt_Lang.Rows[(40)][l].ToString() : dt_Lang.Rows[(41)][l].ToString();
            ZensaTo._VariableTxt[26, 1] = ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? dt_Lang.Rows[(41)][l].ToString() : dt_Lang.Rows[(42)][l].ToString();
            ZensaTo._VariableTxt[27, 1] = ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? dt_Lang.Rows[(42)][l].ToString() : dt_Lang.Rows[(43)][l].ToString();
            ZensaTo._VariableTxt[28, 1] = ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? dt_Lang.Rows[(43)][l].ToString() : dt_Lang.Rows[(43)][l].ToString().Substring(0, dt_Lang.Rows[(43)][l].ToString().Length - 1) + "5";
        }
        /// <summary>
        /// Copies column 1 of each _VariableTxt row from instart into the box, then moves items and
        /// inserts blank separators at fixed positions. Each position refers to the list as left by
        /// the step before, so the steps only hold in this order and for this row count;
        /// RemoveAt(61) needs at least 55 rows from instart. The items are strings taken now, so
        /// later changes to _VariableTxt do not reach the list.
        /// </summary>
        static void Cb_CalismaModuSec(ComboBox cobobox, int instart, string cbMod)
        {
            for (int i = instart; i < ZensaTo._VariableTxt.GetLength(0); i++)
            {
                cobobox.Items.Add(ZensaTo._VariableTxt[i, 1]);
            }
            // Trace for instart 0: the item at index 14, row 14's text, is removed and put back at
            // index 24, between the texts of rows 24 and 25.
            cobobox.Items.RemoveAt(14);
            cobobox.Items.Insert(24, ZensaTo._VariableTxt[14, 1]);
            // Blanks go in at indexes 4, 15, 26, 32, 45, 50 and 55 of the list as it grows. A
            // blank item gives an empty Text, which cb_Varyant_Doldur skips, and which
            // Ean128Doldur skips for every box after the first.
            cobobox.Items.Insert(basVar, "");
            cobobox.Items.Insert(11 + basVar, "");
            cobobox.Items.Insert(22 + basVar, "");
            cobobox.Items.Insert(28 + basVar, "");
            cobobox.Items.Insert(41 + basVar, "");
            cobobox.Items.Insert(46 + basVar, "");
            cobobox.Items.Insert(51 + basVar, "");
            cobobox.Items.RemoveAt(61);
            cobobox.Items.Insert(50, ZensaTo._VariableTxt[54, 1]);
            cobobox.Items.RemoveAt(14);
            cobobox.Items.Insert(26, ZensaTo._VariableTxt[13, 1]);
            cobobox.Items.RemoveAt(9);
            if (cbMod == "ean128")
            {
                // Item k of cb_Variab is item k - 4 in each EAN box, for k from 4 up.
                for (int i = 0; i < 4; i++)
                {
                    cobobox.Items.RemoveAt(0);//Remove 0,1,2,3
                }
            }
        }
        /// <summary>
        /// Vi is the _VariableTxt row csLabel._diziAra returns for the box's text. Only the box
        /// whose number st1 matches lb_IdElsato takes the text box value into column 2. Every
        /// non-empty box appends its column 2 value to stPicNAME, so box order is the order of the
        /// parts.
        /// </summary>
        void cb_Varyant_Doldur(ComboBox cb, string st1)
        {
            if (cb.Text != "")
            {
                int Vi = Convert.ToInt16(csLabel._diziAra(cb.Text, 6, 1));
                // The assignment inside += both stores the possibly updated value in column 2 and
                // yields it, so the appended text is the new value.
                ZensaTo.stPicNAME += (ZensaTo._VariableTxt[Vi, 2] = lb_IdElsato.Text == st1 ? tb_pictureName.Text : ZensaTo._VariableTxt[Vi, 2]);
            }
        }
        static void Bt_Align_Hor_Click(object sender, EventArgs e)
        {
            if (csLabel.sayilar.Count > 0)
            {
                for (int i = 0; i < csLabel.sayilar.Count; i++)
                {
                    csLabel.dt_Picture.Rows[csLabel.sayilar[i]]["pX"] = (int)(Convert.ToDouble(tb_PozX.Text) / csLabel._dot);
                }
            }
            csLabel.Guncelle_Zoom();
        }
        /// <summary>
        /// Same as the horizontal handler, but for pY from tb_PozY.
        /// </summary>
        static void Bt_Align_Ver_Click(object sender, EventArgs e)
        {
            if (csLabel.sayilar.Count > 0)
            {
                for (int i = 0; i < csLabel.sayilar.Count; i++)
                {
                    csLabel.dt_Picture.Rows[csLabel.sayilar[i]]["pY"] = (int)(Convert.ToDouble(tb_PozY.Text) / csLabel._dot);
                }
            }
            csLabel.Guncelle_Zoom();
        }
        /// <summary>
        /// The try block writes the kind code, position and size, then the switch on _Varkod
        /// overwrites or adds columns for each kind. An error in the try block only shows a message
        /// and the switch still runs, while errors inside the switch are not caught here.
        /// </summary>
        static void bt_Update_Click(object sender, EventArgs e)
        {
            try
            {
                csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Tur"] = formControl._Varkod;
                csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pX"] = (int)(Convert.ToDouble(tb_PozX.Text) / csLabel._dot);
                csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pY"] = (int)(Convert.ToDouble(tb_PozY.Text) / csLabel._dot);
                // "@503" passes font 0 to xy_multip, so pH depends only on text length; the switch
                // below then replaces pW and pH with the box fields, so of this branch only FsW
                // remains.
                if (formControl._Varkod == "@503")// QRCode Style 2 
                {
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pW"] = csLabel.xy_multip(0, Convert.ToInt32(cb_FontsKsX.Text), 0, tb_pictureName.Text.Length, null);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = csLabel.xy_multip(0, 0, 0, tb_pictureName.Text.Length, null);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsW"] = cb_FontsKsX.Text;
                }
                else
                {
                    // Width comes from the font, the horizontal scale and the text length, and
                    // height from the font and the vertical scale; the font columns store the box
                    // texts unchanged.
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pW"] = csLabel.xy_multip(Convert.ToInt32(cb_Fonts.Text), Convert.ToInt32(cb_FontsKsX.Text), 0, tb_pictureName.Text.Length, null);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = csLabel.xy_multip(Convert.ToInt32(cb_Fonts.Text), 0, Convert.ToInt32(cb_FontsKsY.Text), tb_pictureName.Text.Length, null);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Font"] = cb_Fonts.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsW"] = cb_FontsKsX.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsH"] = cb_FontsKsY.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Rotate"] = cb_Rotat.Text;
                }
            }
            catch (Exception ex) { MessageBox.Show("Hata nedeni : " + ex); }
            switch (formControl._Varkod)
            {
                case "@034":
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Text"] = tb_pictureName.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Human"] = cb_Human.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Narrow"] = cb_Narro.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
                    // Height is the vertical scale plus 12 when Human is not "0", times _dot and
                    // _px; with FsH 30 and Human "1" the factor is 42, and with Human "0" it is
                    // 30.
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = (Convert.ToInt32(cb_FontsKsY.Text) + (cb_Human.Text == "0" ? 0 : 12)) * csLabel._dot * csLabel._px;
                    break;
                case "@535":
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Human"] = cb_Human.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Narrow"] = cb_Narro.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = Convert.ToInt32(cb_FontsKsY.Text) * csLabel._dot * csLabel._px;
                    int A;
                    // Reloads _Varkod, _VarAdi and _VarUzunluk from the _VariableTxt row of
                    // cb_Variab's text.
                    A = Convert.ToInt16(csLabel._diziAra(cb_Variab.Text, 6, 1));
                    formControl._Varkod = ZensaTo._VariableTxt[A, 0];
                    formControl._VarAdi = ZensaTo._VariableTxt[A, 1];
                    formControl._VarUzunluk = Convert.ToInt16(ZensaTo._VariableTxt[A, 3]);
                    // Barkod is rebuilt from the EAN boxes before the texts are joined.
                    formControl.Ean128Doldur(null,null);
                    // stPicNAME restarts with the main variable's value, taken from the text box
                    // when lb_IdElsato is "1". Each EAN box then appends its own value, so Text
                    // holds the values joined in box order with no separator.
                    ZensaTo.stPicNAME = ZensaTo._VariableTxt[A, 2] = lb_IdElsato.Text == "1" ? tb_pictureName.Text : ZensaTo._VariableTxt[A, 2];
                    for (int i = 0; i < cb_Ean128Variable.Length; i++)
                    {
                        formControl.cb_Varyant_Doldur(cb_Ean128Variable[i], (i + 2).ToString());
                    }
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Text"] = ZensaTo.stPicNAME;
                    break;
                case "@506":
                    int P;
                    P = Convert.ToInt16(csLabel._diziAra(cb_Variab.Text, 6, 1));
                    // Text is taken from the text box only when the first EAN box is empty;
                    // otherwise Text keeps its old value and the parts are held in Barkod, rebuilt
                    // just above.
                    ZensaTo._VariableTxt[P, 2] = lb_IdElsato.Text == "1" ? tb_pictureName.Text : ZensaTo._VariableTxt[P, 2];
                    for (int i = 0; i < cb_Ean128Variable.Length; i++)
                    {
                        formControl.cb_Varyant_Doldur(cb_Ean128Variable[i], (i + 2).ToString());
                    }
                    formControl.Ean128Doldur(null,null);
                    if (cb_Ean128Variable[0].Text == "")
                    {
                        csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Text"] = tb_pictureName.Text;
                        csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
                    }
                    break;
                case "@502":
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = ""; csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Tur"] = formControl._Varkod;
                    // Box size uses the same units as position, divided by _dot; the font columns
                    // are zeroed, as for a logo.
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pW"] = (int)(Convert.ToDouble(tb_BoxW.Text) / csLabel._dot);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = (int)(Convert.ToDouble(tb_BoxH.Text) / csLabel._dot);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Font"] = 0;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsW"] = 0;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsH"] = 0;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Rotate"] = 0;
                    break;
                case "@503": case "@504": case "@505":
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
                    // These replace the pW and pH computed in the try block.
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pW"] = (int)(Convert.ToDouble(tb_BoxW.Text) / csLabel._dot);
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = (int)(Convert.ToDouble(tb_BoxH.Text) / csLabel._dot);
                    break;
                default:
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Text"] = tb_pictureName.Text;
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
                    break;
            }
            csLabel.Guncelle_Zoom();
        }
        static void bt_logo_Click(object sender, EventArgs e)
        {
            // The stored name is a random number from 0 to 999 put before the file name; format
            // "00" pads only one-digit numbers, so 7 gives "07logo.bmp" and 123 gives
            // "123logo.bmp".
            Random r = new Random();
            string BusinessLogo = "";
            OpenFileDialog openFile = new OpenFileDialog();
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                BusinessLogo = r.Next(1000).ToString("00") + openFile.SafeFileName;
                Bitmap bb = new Bitmap(openFile.FileName);
                
                try
                {
                    // Clone to Format1bppIndexed throws for some source formats, and the catch
                    // then passes a full-depth copy instead. Position and size go in as truncated
                    // typed values, not divided by _dot as the row columns below are; width and
                    // height are raised to at least 1, so "0.4" becomes 1.
                    using (Bitmap bmp = bb.Clone(new Rectangle(0, 0, bb.Width, bb.Height), System.Drawing.Imaging.PixelFormat.Format1bppIndexed))
                    {
                        csLabel.bmpCreate(bmp, BusinessLogo,
                            (int)Convert.ToDouble(tb_PozX.Text),
                            (int)Convert.ToDouble(tb_PozY.Text),
                            (int)Convert.ToDouble(tb_BoxW.Text) < 1 ? 1 : (int)Convert.ToDouble(tb_BoxW.Text),
                            (int)Convert.ToDouble(tb_BoxH.Text) < 1 ? 1 : (int)Convert.ToDouble(tb_BoxH.Text)
                            );
                    }
                }
                catch(Exception){
                    using (Bitmap bmp = new Bitmap(bb, bb.Width, bb.Height))
                    {
                        csLabel.bmpCreate(bmp, BusinessLogo,
                            (int)Convert.ToDouble(tb_PozX.Text),
                            (int)Convert.ToDouble(tb_PozY.Text),
                            (int)Convert.ToDouble(tb_BoxW.Text) < 1 ? 1 : (int)Convert.ToDouble(tb_BoxW.Text),
                            (int)Convert.ToDouble(tb_BoxH.Text) < 1 ? 1 : (int)Convert.ToDouble(tb_BoxH.Text)
                            );
                    }
                }
                // Disposing releases the source bitmap, which GDI+ keeps bound to the file while
                // it is open.
                bb.Dispose();
            }
            // A cancelled dialog leaves the element as it was.
            else return;
            // pX and pY stay as they were; Text stores the prefixed name given to bmpCreate, and
            // the size is the box fields divided by _dot.
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Text"] = BusinessLogo;
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Tur"] = formControl._Varkod;
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pW"] = (int)(Convert.ToDouble(tb_BoxW.Text) / csLabel._dot);
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["pH"] = (int)(Convert.ToDouble(tb_BoxH.Text) / csLabel._dot);
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Font"] = 0;
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsW"] = 0;
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["FsH"] = 0;
            csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Rotate"] = 0;

        }
        /// <summary>
        /// lb_IdElsato "0" means no EAN box is bound to the text box. The font lists are refilled
        /// with int items, unlike the string items added in FormControlTool.
        /// </summary>
        void FormControlVisible2()
        {
            lb_IdElsato.Text = "0";
            //Bilgiler Gizle1
            Fonksiyon.ItemVisible_True(this, true);
            cb_FontsKsX.Items.Clear();
            for (int i = 1; i < 9; i++)
            {
                cb_FontsKsX.Items.Add(i);
            }
            cb_FontsKsY.Items.Clear();
            for (int i = 1; i < 9; i++)
            {
                cb_FontsKsY.Items.Add(i);
            }
            cb_Fonts.Items.Clear();
            // Nine font numbers, 0 to 8, against six in FormControlTool.
            for (int i = 0; i < 9; i++)
            {
                cb_Fonts.Items.Add(i);
            }

            for (int i = 0; i < cb_Ean128Variable.Length; i++)
            {
                cb_Ean128Variable[i].Visible = false;
            }
            // Every kind starts with the barcode and box controls hidden and the font box enabled;
            // each case then shows what that kind uses.
            cb_Human.Visible = cb_Narro.Visible = tb_BoxW.Visible = tb_BoxH.Visible = bt_Logo.Visible = false;
            cb_Fonts.Enabled = true;
            switch (_Varkod)
            {
                case "@502":
                    bt_Logo.Visible = tb_BoxW.Visible = tb_BoxH.Visible = true;
                    cb_Fonts.Visible = cb_FontsKsX.Visible = cb_FontsKsY.Visible = lb_RotNarHum.Visible = cb_Rotat.Visible = lb_Fonts.Visible = false;
                    // Setting these texts does not run textchange, which listens only to
                    // tb_pictureName.
                    tb_BoxW.Text = tb_BoxH.Text= "10";
                    return;
                case "@034"://Barkod Code128
                case "@535":
                    cb_Human.Visible = cb_Narro.Visible = true;
                    cb_Human.Items.Clear();
                    for (int i = 0; i < 2; i++)
                    {
                        cb_Human.Items.Add(i);
                    }
                    // The items are ints, so cb_Human's Text becomes "1" and bt_Update_Click adds
                    // 12 to the barcode height by default.
                    cb_Human.SelectedIndex = 1;
                    cb_FontsKsX.Items.Remove(0);
                    cb_Narro.SelectedIndex = 0;
                    cb_FontsKsY.Items.Clear();
                    // Twenty heights from 5 to 100 in steps of 5; index 5 selects 30.
                    for (int i = 5; i < 105; i += 5)
                    {
                        cb_FontsKsY.Items.Add(i);
                    }
                    cb_FontsKsY.SelectedIndex = 5;
                    if ("@535" == _Varkod)
                    {
                        // Loads the stored Barkod parts into the EAN boxes before they are shown;
                        // box 0 falls back to item 2 when nothing was loaded into it.
                        Ean128Control();
                        for (int i = 0; i < cb_Ean128Variable.Length; i++)
                        {
                            cb_Ean128Variable[i].Visible = true;
                        }
                        if (cb_Ean128Variable[0].Text == "") cb_Ean128Variable[0].SelectedIndex = 2;
                    }
                    return;
                case "@506"://DataMatrix
                    cb_Fonts.Visible = lb_Fonts.Visible = cb_FontsKsX.Visible = cb_Rotat.Visible = lb_RotNarHum.Visible = true;
                    for (int i = 0; i < cb_Ean128Variable.Length; i++)
                    {
                        cb_Ean128Variable[i].Visible = true;
                    }
                    // The font box shows the value stored in the element row, not a list default.
                    cb_Fonts.Text = csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Font"].ToString();
                    lb_Fonts.Text = "Size\n\nErrQuality\n\nMOD";
                    Ean128Control();
                    break;
                case "@503": case "@504":
                case "@505":
                    tb_BoxW.Visible = tb_BoxH.Visible = true;
                    cb_Fonts.Visible = cb_FontsKsY.Visible = false;
                    cb_Narro.Visible = cb_Human.Visible = cb_Rotat.Visible = lb_RotNarHum.Visible = lb_Fonts.Visible = false;
                    // Only "@503" uses a horizontal scale, matching bt_Update_Click, which writes
                    // FsW for it.
                    cb_FontsKsX.Visible = "@503" == _Varkod;
                    break;
                default://Normal
                    break;
            }
        }
        static void cb_Variable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text is looked up to its _VariableTxt row, and columns 0 to 3 of that
            // row give the code, name, value and length.
            formControl._VarSirasi = Convert.ToInt32(csLabel._diziAra(cb_Variab.Text, 6, 1));
            formControl._Varkod = ZensaTo._VariableTxt[formControl._VarSirasi, 0];
            formControl._VarAdi = ZensaTo._VariableTxt[formControl._VarSirasi, 1];
            formControl._VarDegisken = ZensaTo._VariableTxt[formControl._VarSirasi, 2];
            formControl._VarUzunluk = Convert.ToInt32(ZensaTo._VariableTxt[formControl._VarSirasi, 3]);
            // Assigning Text raises TextChanged at once, so textchange runs here with the previous
            // Sel value and with the new variable's length limit, set just before.
            MaxChrAded = formControl._VarUzunluk;
            tb_pictureName.Text = formControl._VarAdi;
            lb_Description.Text = formControl._Varkod + " - " + formControl._VarAdi
                + " - " + formControl._VarDegisken + " - " + formControl._VarUzunluk + " - " + formControl._VarSirasi;
                // Shows this variable's controls now; setting Sel afterwards makes the first text
                // edit run FormControlVisible2 again and then clear the flag.
                formControl.FormControlVisible2();
            formControl.Sel = true;
        }
        static void tb_PictureName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // For the date kind each key goes through Fonksiyon.TarihKarekter; other kinds are not
            // filtered here.
            if (formControl._Varkod == "@047") //Tarih Formatı
            {
                Fonksiyon f = new Fonksiyon();
                f.TarihKarekter(sender, e);
            }
        }
        static void tb_PictureName_TextChanged(object sender, EventArgs e)
        {
            textchange();
        }
        static void textchange()
        {
            // With MaxChrAded 10 and 11 characters the label shows -1, 10 and 11, and the last
            // character is cut.
            formControl.ChrAded = tb_pictureName.Text.Length;
            lb_Chr_Rem.Text = (MaxChrAded - formControl.ChrAded).ToString();
            lb_Chr_Rem.Text += ("\n" + MaxChrAded.ToString());
            lb_Chr_Rem.Text += ("\n" + formControl.ChrAded.ToString());
            // Assigning Text raises TextChanged again, so textchange recurses and cuts one
            // character per call until the text fits; a paste three characters over the limit
            // loses its last three. With a limit of 0 every text ends empty.
            if (0 > MaxChrAded - formControl.ChrAded) tb_pictureName.Text = tb_pictureName.Text.Substring(0, tb_pictureName.Text.Length - 1);
            if (formControl.Sel) formControl.FormControlVisible2();
            if (formControl.Sel) formControl.Sel = false;
            // When the date kind's box holds exactly the list text, it is swapped for the
            // placeholder; that assignment runs textchange once more, where the texts no longer
            // match. A limit under 8 trims the placeholder.
            if (formControl._Varkod == "@047" && tb_pictureName.Text == cb_Variab.Text)
            {
                tb_pictureName.Text = "GGAAYYYY";
            }
        }
        /// <summary>
        /// For EAN-128 and DataMatrix the main text is taken from _VariableTxt row 40. Setting
        /// lb_IdElsato to "1" makes bt_Update_Click store the text box value for that variable.
        /// </summary>
        static void cb_Variable_MouseClick(object sender, MouseEventArgs e)
        {
            if (formControl._Varkod == "@535")
            {
                // For "@535" and "@506" the limit comes from row 40's length; the text is row 40's
                // value for "@535" and the _diziAra lookup of "@506" for "@506".
                MaxChrAded = Convert.ToInt32(ZensaTo._VariableTxt[40, 3]);
                tb_pictureName.Text = ZensaTo._VariableTxt[40, 2];
                lb_IdElsato.Text = "1";
            }
            else if (formControl._Varkod == "@506")
            {
                MaxChrAded = Convert.ToInt32(ZensaTo._VariableTxt[40, 3]);
                tb_pictureName.Text = csLabel._diziAra("@506", 2, 0); //sipariş no
                lb_IdElsato.Text = "1";
            }
            else tb_pictureName.Text = formControl._VarDegisken;
        }
        static void cobobox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // false is already the default, so keystrokes reach the box as usual.
            e.SuppressKeyPress = false;
        }
        /// <summary>
        /// TabIndex equals the box's index in cb_Ean128Variable, which is set in FormControlTool.
        /// lb_IdElsato becomes index + 2, leaving "0" for nothing selected and "1" for the main
        /// variable.
        /// </summary>
        static void cb_EAN128_MouseClick(object sender, MouseEventArgs e)
        {
            ComboBox c = (sender as ComboBox);
            // Shows the box's index, selected index, text and name.
            lb_Description.Text = c.TabIndex.ToString();
            lb_Description.Text += " - " + c.SelectedIndex.ToString();
            lb_Description.Text += " - " + c.Text;
            lb_Description.Text += " - " + c.Name;
            lb_IdElsato.Text = (c.TabIndex + 2).ToString();
            try
            {
                // The limit is the entry's length, raised to 1 when zero or negative; if the
                // lookup does not convert, the exception is dropped and the previous limit stays.
                MaxChrAded = Convert.ToInt32(csLabel._diziAra(cb_Ean128Variable[c.TabIndex].Text, 3, 1)) <= 0 ? 1
                    : Convert.ToInt32(csLabel._diziAra(cb_Ean128Variable[c.TabIndex].Text, 3, 1));
            }
            catch (Exception) { }
            // An empty box clears the text box, and when box 0 is empty too the whole barcode is
            // reset: Barkod is cleared and every box set to item 0.
            if (cb_Ean128Variable[c.TabIndex].Text == "")
            {
                tb_pictureName.Text = ""; if (cb_Ean128Variable[0].Text == "")
                {
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = "";
                    for (int i = 0; i < cb_Ean128Variable.Length; i++)
                    {
                        cb_Ean128Variable[i].SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Otherwise the text box shows the entry's value, trimmed by textchange to the
                // limit set just above.
                tb_pictureName.Text = csLabel._diziAra(cb_Ean128Variable[c.TabIndex].Text, 2, 1);
            }
            // Barkod is rebuilt from all boxes after every click.
            formControl.Ean128Doldur(null, null);
        }
        void Ean128Control()
        {
            try
            {
                // Splits Barkod on '+' and puts part j into box j by mapping it back to a list
                // text through _diziAra; a part with no exact match leaves the box at index -1,
                // with nothing selected. Boxes past the last part keep their selection, and an
                // eleventh part raises IndexOutOfRangeException, which the catch drops.
                if (csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"].ToString() != "")
                {
                    string[] s = csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"].ToString().Split('+');
                    for (int j = 0; j < s.Length; j++)
                    {
                        cb_Ean128Variable[j].SelectedIndex = 0;
                        if (s[j] != "") cb_Ean128Variable[j].SelectedIndex = cb_Ean128Variable[j].FindStringExact(csLabel._diziAra(s[j], 1, 0));
                    }
                }
            }
            catch (Exception) { }
        }
        void Ean128Doldur(ComboBox cbBas, ComboBox cbSon)// cbBas,cbSon yedek depolama
        {
            try
            {
                // Box 0's code always starts the string, and boxes 1 to 9 add "+" and their code
                // only when not empty. Boxes A, empty, C give A's and C's codes joined by '+',
                // which Ean128Control then loads back into boxes 0 and 1.
                csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] = csLabel._diziAra(cb_Ean128Variable[0].Text, 0, 1);
                for (int i = 0; i < cb_Ean128Variable.Length - 1; i++)
                {
                    csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] =
                        cb_Ean128Variable[i + 1].Text != "" ? csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] + "+" + csLabel._diziAra(cb_Ean128Variable[i + 1].Text, 0, 1) :
                        csLabel.dt_Picture.Rows[csLabel.pcNoDc]["Barkod"] + "";
                }
            }
            catch (Exception) { }
        }
        void FormControl_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the disable done in FormControl_Load.
            ZensaTo.cb_DP_Mod.Enabled = true;
        }
    }
}
