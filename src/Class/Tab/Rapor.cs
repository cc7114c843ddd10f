/*
 * Builds a report tab in Windows Forms and refreshes it when any of its inputs change. RaporTool
 * creates all the controls: an input box, a summary grid and the main report grid. It then wires
 * their events so each input change calls raporla. raporla passes the input values to
 * RaporSorgulama, which filters the shared source table through dtAra, binds the result, and
 * builds a per-group summary with GroupBy and OranBul. ConvertToDataTable turns a comma-separated
 * file into a typed table. It sets tabloColonSyisi, which dtAra later uses as the number of
 * columns to copy. RaporTool must run first, because every other method reads the static control
 * fields it assigns.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RenlaNex.Class.Tab
{
    class Rapor
    {
        #region /* Rapor Components Alanı*/
        // Verilerin Tutulduğu Data Tabloları
        public static DataTable dt_Rapor = new DataTable();
        // Ana alanlar
        public static SplitContainer spcon_Rapor1;
        public static SplitContainer spcon_RaporYazdirma;
        public static DataGridView dataGridView_Rapor;
        public static DataGridView dataGridView_Sum;
        public static GroupBox gb_RaporGirdileri;
        public static GroupBox gb_RaporCiktilari;
        public static Label lb_RaporTipi;
        public static Label lb_RaporTarihIlk;
        public static Label lb_RaporTarihSon;
        public static Label lb_YaziciModu;
        public static TextBox tb_AramaKriteri;
        public static ComboBox cb_RaporTipi;
        public static ComboBox cb_YaziciModu;
        public static CheckBox chkb_TarihArama;
        public static DateTimePicker dateTimePicker_Ilk;
        public static DateTimePicker dateTimePicker_Son;
        public static DateTimePicker TimePicker_Ilk;
        public static DateTimePicker TimePicker_Son;
        /// <summary>
        /// Number of columns dtAra copies from each matching row. It starts at 16, and
        /// ConvertToDataTable resets it to the field count of the file's first line.
        /// </summary>
        public static int tabloColonSyisi = 16;
        #endregion
        #region /* Raporla Sekmesini Oluşturan Component Alanları */
        /// <summary>
        /// Creates every control and stores it in the static fields. Layout: ctrl holds
        /// spcon_RaporYazdirma; its Panel1 holds spcon_Rapor1; spcon_Rapor1's Panel1 holds both
        /// group boxes, and its Panel2 holds the report grid. Calling this again builds new
        /// controls and repoints the fields at them.
        /// </summary>
        public static void RaporTool(Control ctrl)
        {
            #region /* Rapor Ana Ayıraç Yapısı tanımlama */
            //************************ Ayıraç tanımları--split container1.1 ***** ******************
            spcon_RaporYazdirma = new SplitContainer();
            spcon_RaporYazdirma.Location = new Point(3, 3);
            spcon_RaporYazdirma.Size = new Size(400, 565);
            spcon_RaporYazdirma.Dock = DockStyle.Fill;
            spcon_RaporYazdirma.Orientation = Orientation.Horizontal;
            spcon_RaporYazdirma.SplitterDistance = 229;
            spcon_RaporYazdirma.SplitterIncrement = 1;
            spcon_RaporYazdirma.SplitterWidth = 4;
            spcon_RaporYazdirma.TabIndex = 0;
            spcon_RaporYazdirma.Panel1MinSize = 25;
            spcon_RaporYazdirma.Panel2MinSize = 0;
            spcon_RaporYazdirma.Panel2.BackColor = System.Drawing.Color.SlateGray;
            spcon_RaporYazdirma.Panel1.BackColor = System.Drawing.Color.SteelBlue;
            spcon_RaporYazdirma.BorderStyle = BorderStyle.Fixed3D;
            spcon_RaporYazdirma.ForeColor = System.Drawing.Color.Brown;
            // The outer splitter goes straight into the caller's control. Nothing in this class
            // places anything in its Panel2.
            ctrl.Controls.Add(spcon_RaporYazdirma);
            //*********************************************************
            spcon_Rapor1 = new SplitContainer();
            spcon_Rapor1.Name = "spcon_Rapor1";
            spcon_Rapor1.Location = new Point(0, 0);
            spcon_Rapor1.Size = new Size(400, 400);
            spcon_Rapor1.Orientation = Orientation.Horizontal;
            spcon_Rapor1.Dock = DockStyle.Fill;
            spcon_Rapor1.Panel1MinSize = 130;
            spcon_Rapor1.Panel2MinSize = 40;
            spcon_Rapor1.SplitterDistance = 60;
            spcon_Rapor1.SplitterIncrement = 100;
            spcon_Rapor1.SplitterWidth = 4;
            spcon_Rapor1.TabIndex = 0;
            spcon_Rapor1.Panel1.AutoScroll = true;
            spcon_Rapor1.BorderStyle = BorderStyle.Fixed3D;
            spcon_Rapor1.BackColor = System.Drawing.Color.SteelBlue;
            // The inner splitter fills the outer top panel. Its top half carries the input and
            // output group boxes, its bottom half the report grid.
            spcon_RaporYazdirma.Panel1.Controls.Add(spcon_Rapor1);
            #endregion
            #region /* GroupBox ve İçlerindeki dataGridView_Sum Alanını oluşturma konfigurasyonu*/
            //************************ grupbox2 ******************
            gb_RaporCiktilari = new GroupBox();
            gb_RaporCiktilari.Text = "Rapor Çiktilari";
            gb_RaporCiktilari.Location = new Point(350, 0);
            gb_RaporCiktilari.Size = new Size(540, 120);
            gb_RaporCiktilari.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular);
            gb_RaporCiktilari.Anchor =
                (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                 | AnchorStyles.Right;
            // The output box starts at x 350, just past the 340-wide input box at x 0, so the two
            // sit side by side.
            spcon_Rapor1.Panel1.Controls.Add(gb_RaporCiktilari);
            #endregion
            #region /* GroupBox ve İçlerindeki dataGridView_Sum Alanını oluşturma konfigurasyonu*/
            // dataGridView_Sum ****************
            dataGridView_Sum = new DataGridView();
            dataGridView_Sum.Text = "ETİKET ADI";
            dataGridView_Sum.Location = new Point(5, 5 + 10);
            dataGridView_Sum.Size = new Size(530, 100);
            dataGridView_Sum.Font = new System.Drawing.Font("Verdana", 8F, FontStyle.Bold);
            dataGridView_Sum.ForeColor = System.Drawing.Color.Black;
            dataGridView_Sum.Anchor =
                (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                 | AnchorStyles.Right;
            dataGridView_Sum.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView_Sum.ReadOnly = true;
            // Without a new-row placeholder, the grid's last row is the empty totals row that
            // GroupBy appends. OranBul and datagrid_rapor_visble_sum address that row as RowCount
            // - 1.
            dataGridView_Sum.AllowUserToAddRows = false;
            // Clicking the summary grid simply runs the whole report again.
            dataGridView_Sum.Click += new EventHandler(DataGridView_Sum_Click);
            gb_RaporCiktilari.Controls.Add(dataGridView_Sum);
            //*******************************************************
            #endregion
            #region /* Rapor Girdileri GroupBox Alanını oluşturma konfigurasyonu*/
            //***********************GroupBox******************
            gb_RaporGirdileri = new GroupBox();
            gb_RaporGirdileri.Text = "Rapor Girdileri";
            gb_RaporGirdileri.Location = new Point(0, 3);
            gb_RaporGirdileri.Size = new Size(340, 170 + 3);
            gb_RaporGirdileri.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            gb_RaporGirdileri.Anchor =
                                (AnchorStyles.Top | AnchorStyles.Left);
            spcon_Rapor1.Panel1.Controls.Add(gb_RaporGirdileri);
            #endregion
            #region /* Label informations */
            //************************ 
            lb_RaporTipi = new Label();
            lb_RaporTipi.Text = "RaporTipi";
            lb_RaporTipi.Location = new Point(5, 22);
            lb_RaporTipi.AutoSize = true;
            lb_RaporTipi.ForeColor = Color.Black;
            lb_RaporTipi.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            gb_RaporGirdileri.Controls.Add(lb_RaporTipi);
            //************************************************
            cb_RaporTipi = new ComboBox();
            // cb_RaporTipi Ayarları
            cb_RaporTipi.Location = new Point(100, 15);
            cb_RaporTipi.Size = new Size(235, 25);
            cb_RaporTipi.Anchor =
                         (AnchorStyles.Top | AnchorStyles.Right);
            cb_RaporTipi.BringToFront();
            gb_RaporGirdileri.Controls.Add(cb_RaporTipi);
            //**********************************************
            tb_AramaKriteri = new TextBox();
            tb_AramaKriteri.Text = "";
            tb_AramaKriteri.Location = new Point(5, 45);
            tb_AramaKriteri.Size = new Size(330, 30);
            tb_AramaKriteri.ForeColor = Color.Black;
            tb_AramaKriteri.Anchor =
                         (AnchorStyles.Top | AnchorStyles.Left);
            tb_AramaKriteri.BringToFront();
            gb_RaporGirdileri.Controls.Add(tb_AramaKriteri);
            // The same handler serves Click and TextChanged, so both clicking the box and typing
            // in it rebuild the report.
            tb_AramaKriteri.Click += new EventHandler(Tb_AramaKriteri_TextChanged);
            tb_AramaKriteri.TextChanged += new EventHandler(Tb_AramaKriteri_TextChanged);
            //**********************************************
            chkb_TarihArama = new CheckBox();
            chkb_TarihArama.Text = "Tipe Gore";
            chkb_TarihArama.Location = new Point(5, 70);
            chkb_TarihArama.Size = new Size(330, 20);
            chkb_TarihArama.ForeColor = Color.Black;
            chkb_TarihArama.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            chkb_TarihArama.BringToFront();
            gb_RaporGirdileri.Controls.Add(chkb_TarihArama);
            // The checkbox switches the date pickers on or off and reruns the report. See
            // Chkb_TarihArama_CheckedChanged.
            chkb_TarihArama.CheckedChanged += new EventHandler(Chkb_TarihArama_CheckedChanged);
            //*******************
            lb_RaporTarihIlk = new Label();
            lb_RaporTarihIlk.Text = "Ilk Tarih";
            lb_RaporTarihIlk.Location = new Point(5, 100);
            lb_RaporTarihIlk.AutoSize = true;
            lb_RaporTarihIlk.ForeColor = Color.Black;
            lb_RaporTarihIlk.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            gb_RaporGirdileri.Controls.Add(lb_RaporTarihIlk);
            //*******************************************
            dateTimePicker_Ilk = new DateTimePicker();
            dateTimePicker_Ilk.Location = new Point(105, 90);
            dateTimePicker_Ilk.Size = new Size(130, 25);
            dateTimePicker_Ilk.ForeColor = Color.Black;
            dateTimePicker_Ilk.Format = DateTimePickerFormat.Short;
            dateTimePicker_Ilk.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            // Each of the four date and time pickers reruns the report whenever its value changes.
            dateTimePicker_Ilk.ValueChanged += new EventHandler(Tb_AramaKriteri_TextChanged);
            gb_RaporGirdileri.Controls.Add(dateTimePicker_Ilk);
            //*****************
            TimePicker_Ilk = new DateTimePicker();
            TimePicker_Ilk.Location = new Point(240, 90);
            TimePicker_Ilk.Size = new Size(95, 24);
            TimePicker_Ilk.ForeColor = Color.Black;
            TimePicker_Ilk.Format = DateTimePickerFormat.Short;
            TimePicker_Ilk.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            // Format is set twice; this later Time value is the one in effect. ShowUpDown turns
            // the control into a spinner, so only the clock part is edited.
            TimePicker_Ilk.Format = DateTimePickerFormat.Time;
            TimePicker_Ilk.ShowUpDown = true;
            TimePicker_Ilk.ValueChanged += new EventHandler(Tb_AramaKriteri_TextChanged);
            gb_RaporGirdileri.Controls.Add(TimePicker_Ilk);
            //*******************
            lb_RaporTarihSon = new Label();
            lb_RaporTarihSon.Text = "Son Tarih";
            lb_RaporTarihSon.Location = new Point(5, 100 + 23);
            lb_RaporTarihSon.AutoSize = true;
            lb_RaporTarihSon.ForeColor = Color.Black;
            lb_RaporTarihSon.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            gb_RaporGirdileri.Controls.Add(lb_RaporTarihSon);
            //****************
            dateTimePicker_Son = new DateTimePicker();
            dateTimePicker_Son.Location = new Point(105, 117);
            dateTimePicker_Son.Size = new Size(130, 24);
            dateTimePicker_Son.ForeColor = Color.Black;
            dateTimePicker_Son.Format = DateTimePickerFormat.Short;
            dateTimePicker_Son.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            dateTimePicker_Son.ValueChanged += new EventHandler(Tb_AramaKriteri_TextChanged);

            gb_RaporGirdileri.Controls.Add(dateTimePicker_Son);
            //*****************
            TimePicker_Son = new DateTimePicker();
            TimePicker_Son.Location = new Point(240, 117);
            TimePicker_Son.Size = new Size(95, 24);
            TimePicker_Son.ForeColor = Color.Black;
            TimePicker_Son.Format = DateTimePickerFormat.Short;
            TimePicker_Son.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            TimePicker_Son.Format = DateTimePickerFormat.Time;
            TimePicker_Son.ShowUpDown = true;
            TimePicker_Son.ValueChanged += new EventHandler(Tb_AramaKriteri_TextChanged);
            gb_RaporGirdileri.Controls.Add(TimePicker_Son);
            //*******************
            lb_YaziciModu = new Label();
            lb_YaziciModu.Text = "Yazici Modu";
            lb_YaziciModu.Location = new Point(5, 145);
            lb_YaziciModu.AutoSize = true;
            lb_YaziciModu.ForeColor = Color.Black;
            lb_YaziciModu.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            gb_RaporGirdileri.Controls.Add(lb_YaziciModu);
            //***************************
            cb_YaziciModu = new ComboBox();
            // cb_YaziciModu Ayarları
            cb_YaziciModu.Location = new Point(150, 143);
            cb_YaziciModu.Size = new Size(185, 25);
            cb_YaziciModu.Anchor =
                         (AnchorStyles.Top | AnchorStyles.Right);
            cb_YaziciModu.BringToFront();
            gb_RaporGirdileri.Controls.Add(cb_YaziciModu);
            // Changing the printer mode updates ZensaTo.yazicimoduIndex, which RaporSorgulama
            // receives as the working mode.
            cb_YaziciModu.SelectedIndexChanged += new EventHandler(Cb_YaziciModu_SelectedIndexChanged);
            #endregion
            #region /* Datagrid Rapor*/
            // dataGridView_Rapor ****************
            dataGridView_Rapor = new DataGridView();
            dataGridView_Rapor.Text = "ETİKET ADI";
            dataGridView_Rapor.Location = new Point(50, 0);
            dataGridView_Rapor.Size = new Size(370, 83);
            dataGridView_Rapor.Font = new System.Drawing.Font("Verdana", 8F, FontStyle.Bold);
            dataGridView_Rapor.ForeColor = System.Drawing.Color.Black;
            dataGridView_Rapor.Anchor =
                (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left)
                 | AnchorStyles.Right;
            //Tamamenn renklendiriyor
             dataGridView_Rapor.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //*******************************************************
            dataGridView_Rapor.Dock = DockStyle.Fill; //tüm alanı doldur
            // Docking fills the panel, so the Location and Size set above are replaced by the
            // panel's bounds.
            spcon_Rapor1.Panel2.Controls.Add(dataGridView_Rapor);
            #endregion
        }
        #endregion
        #region * Event Raporla butonlu tarafı
        //-------------------------->
        private static void DataGridView_Sum_Click(object sender, EventArgs e)
        {
            // Reruns the report with the current inputs and does nothing else.
            raporla();

        }
        #endregion
        #region * Event Raporla butonsuz tarafı
        //-------------------------->       
        private static void Cb_YaziciModu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // combo modu seçildiğinde diğer fonksiyonu çağırır
            // ve comboindex 4 den küçük ise indexi sabitler
            // büyük ise 2 artırır

            ZensaTo.yazicimoduIndex = cb_YaziciModu.SelectedIndex < 4 ? cb_YaziciModu.SelectedIndex : cb_YaziciModu.SelectedIndex + 2;
            // With the mapping above, combo indices 0 to 3 are stored unchanged, index 4 becomes 6
            // and index 5 becomes 7. Stored modes 4 and 5 therefore never come from this combo.
            // With nothing selected the index is -1, which falls into RaporSorgulama's mode of 0
            // or below.
            raporla();
        }
        /// <summary>
        /// Only the two date pickers are enabled or disabled here. The two time pickers stay
        /// enabled either way.
        /// </summary>
        private static void Chkb_TarihArama_CheckedChanged(object sender, EventArgs e)
        {
            if (chkb_TarihArama.Checked)
            {
                // The label comes from the language table, row 158 when checked and 159 when not,
                // in the column for the current language. PadRight followed by Substring(0, 18)
                // cuts it to at most 18 characters without throwing on shorter text, and Trim then
                // removes the padding.
                chkb_TarihArama.Text = ZensaTo.dt_lng.Rows[158][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                dateTimePicker_Ilk.Enabled = true;
                dateTimePicker_Son.Enabled = true;
            }
            else
            {
                chkb_TarihArama.Text = ZensaTo.dt_lng.Rows[159][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                dateTimePicker_Ilk.Enabled = false;
                dateTimePicker_Son.Enabled = false;
            }
            // Runs after the pickers change state, so the new checkbox state decides how
            // RaporSorgulama picks its sort column and date check.
            raporla();

        }
        /// <summary>
        /// Shared handler for the search box and all four pickers. Each event just reruns the
        /// report.
        /// </summary>
        private static void Tb_AramaKriteri_TextChanged(object sender, EventArgs e)
        {
            raporla();
        }
        #endregion
        #region * Raporla

        /// <summary>
        /// Rebuilds both grids from the current inputs, then applies the column visibility stored
        /// in the ini settings. Called from every input event of the tab.
        /// </summary>
        public static void raporla()
        {

            // Makes every column visible first, so columns hidden by an earlier run do not stay
            // hidden before the settings below are applied again.
            for (int i = 0; i < dataGridView_Rapor.Columns.Count; i++)
            {
                dataGridView_Rapor.Columns[i].Visible = true;

            }
            // Each range bound joins the day of a date picker with the clock time of its time
            // picker. The first pair gives the start and the second pair the end.
            Rapor.RaporSorgulama(dataGridView_Rapor, dataGridView_Sum,
                        chkb_TarihArama,
                        dateTimePicker_Ilk.Value.Date + TimePicker_Ilk.Value.TimeOfDay,
                        dateTimePicker_Son.Value.Date + TimePicker_Son.Value.TimeOfDay,
                        dt_Rapor,
                        cb_RaporTipi.Text,
                        ZensaTo.yazicimoduIndex,
                        tb_AramaKriteri.Text,
                        ZensaTo._StrRapor,
                        ZensaTo._StrRaporCikti);
            // Any non-null array here lets datagrid_rapor_visble get past its null check and set
            // the report grid headers. RaporSorgulama passes null instead, so its own call ends at
            // once.
            int[] _dgRpVis = new int[17] { 50, 70, 80, 150, 105, 40, 140, 80, 80, 80, 85, 20, 20, 20, 20, 20, 100 };
            // Both settings are comma-separated 0/1 flags. Each is passed through NonBlankValueOf
            // together with a list of thirteen 1s.
            string _chkb_Rapor = Fonksiyon.IniRead.IniOku("WriteInfo_Rapor", "chkb_Rapor");
            string _chkb_Avaraj_Rapor = Fonksiyon.IniRead.IniOku("WriteInfo_Rapor", "chkb_Avaraj_Rapor");
            _chkb_Rapor = Fonksiyon.NonBlankValueOf(_chkb_Rapor, "1,1,1,1,1,1,1,1,1,1,1,1,1");
            _chkb_Avaraj_Rapor = Fonksiyon.NonBlankValueOf(_chkb_Avaraj_Rapor, "1,1,1,1,1,1,1,1,1,1,1,1,1");
            // Copies the first 12 flags into RaporAjust.chkb_Rapor and the first 10 into
            // chkb_RaporAvaraj. Only the text "1" checks a box. A flag list with fewer entries
            // throws here, and no try block surrounds this loop.
            for (int i = 0; i < 12; i++)
            {
                RaporAjust.chkb_Rapor[i].Checked = (_chkb_Rapor.Split(',')[i] == "1" ? true : false);
                if (i < 10)
                    RaporAjust.chkb_RaporAvaraj[i].Checked = (_chkb_Avaraj_Rapor.Split(',')[i] == "1" ? true : false);
            }
            // Runs after RaporSorgulama has bound the grid, so the header changes apply to the new
            // columns.
            Rapor.datagrid_rapor_visble(dataGridView_Rapor, _dgRpVis, ZensaTo.yazicimoduIndex, ZensaTo._StrRapor);
            try
            {
                // One failing index stops this block. Columns set before the failure keep their
                // new visibility, and later ones keep the state set at the start of raporla.
                dataGridView_Rapor.AllowUserToAddRows = false;
                dataGridView_Rapor.Columns[0].Visible = (RaporAjust.chkb_Rapor[0].Checked ? true : false);
                dataGridView_Rapor.Columns[1].Visible = (RaporAjust.chkb_Rapor[1].Checked ? true : false);
                dataGridView_Rapor.Columns[2].Visible = (RaporAjust.chkb_Rapor[2].Checked ? true : false);
                dataGridView_Rapor.Columns[3].Visible = (RaporAjust.chkb_Rapor[3].Checked ? true : false);
                dataGridView_Rapor.Columns[4].Visible = (RaporAjust.chkb_Rapor[4].Checked ? true : false);
                dataGridView_Rapor.Columns[5].Visible = (RaporAjust.chkb_Rapor[5].Checked ? true : false);
                // The mapping is not one-to-one. Grid columns 0 to 5 follow boxes 0 to 5, column 6
                // follows box 11, and columns 7 to 11 follow boxes 6 to 10.
                dataGridView_Rapor.Columns[6].Visible = (RaporAjust.chkb_Rapor[11].Checked ? true : false);
                dataGridView_Rapor.Columns[7].Visible = (RaporAjust.chkb_Rapor[6].Checked ? true : false);
                dataGridView_Rapor.Columns[8].Visible = (RaporAjust.chkb_Rapor[7].Checked ? true : false);
                dataGridView_Rapor.Columns[9].Visible = (RaporAjust.chkb_Rapor[8].Checked ? true : false);
                dataGridView_Rapor.Columns[10].Visible = (RaporAjust.chkb_Rapor[9].Checked ? true : false);
                dataGridView_Rapor.Columns[11].Visible = (RaporAjust.chkb_Rapor[10].Checked ? true : false);

            }
            catch (Exception)
            {
            }
            // Columns 12 to 15 are hidden on every run. A separate try keeps this from being
            // skipped when the block above fails.
            try
            {
                #region * Gizli Kolonlar *
                dataGridView_Rapor.Columns[12].Visible = false;
                dataGridView_Rapor.Columns[13].Visible = false;
                dataGridView_Rapor.Columns[14].Visible = false;
                dataGridView_Rapor.Columns[15].Visible = false;
                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a row filter from the mode, report type and search text, runs it through dtAra,
        /// binds the result, and fills the summary grid. Any exception ends the run silently,
        /// leaving the grids as far as they were filled.
        /// </summary>
        public static void RaporSorgulama(DataGridView dgrv_Rapor, DataGridView dgrv_Sum,
            CheckBox DateArama, DateTime _ilk, DateTime _son, DataTable dt_Rapor,
            string str_Tip, int CalismaModu, string str_AramaKriteri, string[] _StrRapor, string[] _StrRaporCikti)
        {
            try
            {
                // A null search counts as empty, which matches every row through like '%%'. Single
                // quotes are doubled so the text stays inside the quoted literal; for example a'b
                // becomes a''b.
                string aranan = (str_AramaKriteri ?? "").Replace("'", "''");
                // This default is used only by the final else branch. Mode 1, for example, gives
                // "[2] = 0 and [type] like '%text%'".
                string filtre = (CalismaModu - 1).ToString();
                #region * Filtre *
                // Mode 2 keeps rows whose column 2 is 1 or 3. Because and binds tighter than or,
                // the like test is repeated in both halves. Mode 3 keeps rows whose column 2 is 2
                // or 4.
                if (CalismaModu == 2)
                    filtre = "[2] = 1 and [" + str_Tip + "] like '%" + aranan + "%' or [2] = 3 and [" + str_Tip + "] like '%" + aranan + "%'";
                else if (CalismaModu == 3)
                    filtre = "[" + str_Tip + "] like '%" + aranan + "%'  and ([2] = 2 or [2] = 4 ) ";
                else
                    filtre = "[2] = " + filtre + " and [" + str_Tip + "] like '%" + aranan + "%'";
                #endregion
                DataTable dttable = new DataTable();
                dttable.CaseSensitive = true;
                // Modes of 0 or below skip the column 2 test and match on the search text alone.
                // That covers combo index 0 and no selection at all.
                if (CalismaModu <= 0)
                {
                    // With the date box unchecked, rows are sorted by the report type column, and
                    // dtAra checks dates only when that type is _StrRapor[2]. With it checked,
                    // both the sort and the type passed in are _StrRapor[2], so every row is also
                    // checked against the date range.
                    if (!DateArama.Checked)
                        dttable = dtAra("[" + str_Tip + "] like '%" + aranan + "%'", "[" + str_Tip + "] DESC", tabloColonSyisi, dt_Rapor, _ilk, _son, str_Tip, _StrRapor);
                    else dttable = dtAra("[" + str_Tip + "] like '%" + aranan + "%'",
                    "[" + _StrRapor[2] + "] DESC",
                     tabloColonSyisi,
                     dt_Rapor,
                     _ilk,
                     _son,
                     _StrRapor[2],
                     _StrRapor);
                }
                else
                {
                    if (!DateArama.Checked)
                        dttable = dtAra(filtre, "[" + str_Tip + "] DESC", tabloColonSyisi, dt_Rapor, _ilk, _son, str_Tip, _StrRapor);
                    else dttable = dtAra(filtre,
                    "[" + _StrRapor[2] + "] DESC",
                     tabloColonSyisi,
                     dt_Rapor,
                     _ilk,
                     _son,
                     _StrRapor[2],
                     _StrRapor);
                }
                // The report grid shows the filtered table. The summary grid gets a separate table
                // with one row per distinct _StrRapor[3] value plus the totals row.
                dgrv_Rapor.DataSource = dttable;
                dgrv_Sum.DataSource = GroupBy(_StrRapor[3], dttable, _StrRapor);
                // The order matters here. OranBul writes into the rows of the summary grid just
                // bound, and the width and colour settings that follow need its columns and last
                // row to exist.
                OranBul(dttable, dgrv_Sum, _StrRapor, CalismaModu);
                datagrid_rapor_visble_sum(dgrv_Sum, CalismaModu, _StrRapor);
                // With a null width array this call returns before doing anything. The report grid
                // headers are set by raporla's own call.
                datagrid_rapor_visble(dgrv_Rapor, null, CalismaModu, _StrRapor);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Fills the summary grid. Row i holds one group, and the last row, the empty row GroupBy
        /// adds, receives the totals. On an empty table the aggregates return DBNull, which counts
        /// as 0.
        /// </summary>
        public static void OranBul(DataTable dtable, DataGridView dgrv, string[] _StrRapor, int CalismaModu)
        {
            // Whole-table figures for column _StrRapor[9] go into _istatislik slots 0, 2, 3 and 4.
            // Slot 1 is not written here.
            ZensaTo._istatislik[0] = (dtable.Compute("SUM(" + _StrRapor[9] + ")", "") as decimal? ?? 0).ToString("#.##0");
            ZensaTo._istatislik[2] = (dtable.Compute("AVG(" + _StrRapor[9] + ")", "") as decimal? ?? 0).ToString("#.##0");
            ZensaTo._istatislik[3] = (dtable.Compute("Min(" + _StrRapor[9] + ")", "") as decimal? ?? 0).ToString("#.##0");
            ZensaTo._istatislik[4] = (dtable.Compute("Max(" + _StrRapor[9] + ")", "") as decimal? ?? 0).ToString("#.##0");
            // Stops one row early, because the last grid row is the totals row added by GroupBy.
            // Each group is selected by quoting the value in cell 0 inside the filter.
            for (int i = 0; i < dgrv.RowCount - 1; i++)
            {
                int rcnt = Convert.ToInt32(dtable.Compute("COUNT(" + _StrRapor[8] + ")", "[" + _StrRapor[3] + "] = '" + dgrv[0, i].Value.ToString() + "'")) ;
                // Column 2 receives the group's sum of _StrRapor[7]. Column 4 receives the sum of
                // _StrRapor[9], written without a format. Column 5, whose header is _StrRapor[15],
                // receives the average of _StrRapor[9].
                dgrv[2, i].Value = Convert.ToDecimal(dtable.Compute("SUM(" + _StrRapor[7] + ")", "[" + _StrRapor[3] + "] = '" + dgrv[0, i].Value + "'")).ToString("0.##0");
                // Column 3, the sum of _StrRapor[8], is filled only for modes below 2 or above 4.
                // For modes 2 to 4 it stays empty.
                if (CalismaModu < 2 || CalismaModu > 4)
                    dgrv[3, i].Value = Convert.ToDecimal(dtable.Compute("SUM(" + _StrRapor[8] + ")", "[" + _StrRapor[3] + "] = '" + dgrv[0, i].Value + "'")).ToString("0.##0");
                // Convert.ToDecimal throws on DBNull, as when a group's cells are all empty. The
                // exception ends RaporSorgulama's run, leaving later groups and the totals row
                // unfilled.
                dgrv[4, i].Value = Convert.ToDecimal(dtable.Compute("SUM(" + _StrRapor[9] + ")", "[" + _StrRapor[3] + "] = '" + dgrv[0, i].Value + "'")).ToString();
                dgrv[5, i].Value = Convert.ToDecimal(dtable.Compute("Avg(" + _StrRapor[9] + ")", "[" + _StrRapor[3] + "] = '" + dgrv[0, i].Value + "'")).ToString("0.##0");
            }

            // The totals row gets the label _StrRapor[18] and a count of the non-empty
            // _StrRapor[7] cells. It also gets the same sums as the group rows, but no column 5
            // value.
            dgrv[0, dgrv.RowCount - 1].Value = _StrRapor[18]; // Total
            dgrv[1, dgrv.RowCount - 1].Value = Convert.ToInt32(dtable.Compute("COUNT(" + _StrRapor[7] + ")", "")).ToString("#,###,##0");
            dgrv[2, dgrv.RowCount - 1].Value = (dtable.Compute("SUM(" + _StrRapor[7] + ")", "") as decimal? ?? 0).ToString("0.#00");
            if (CalismaModu < 2 || CalismaModu > 4)
                dgrv[3, dgrv.RowCount - 1].Value = (dtable.Compute("SUM(" + _StrRapor[8] + ")", "") as decimal? ?? 0).ToString("0.##0");
            dgrv[4, dgrv.RowCount - 1].Value = (dtable.Compute("SUM(" + _StrRapor[9] + ")", "") as decimal? ?? 0).ToString();
        }
        /// <summary>
        /// Reads a comma-separated file into a new table whose column names come from baslik, not
        /// from the file. Fields 7 to 9 are typed decimal. Before reading, it resets the report
        /// type and search inputs, so RaporTool must have run and the type combo must hold at least
        /// one item.
        /// </summary>
        public static DataTable ConvertToDataTable(string filePath, int numberOfColumns,string[] baslik)
        {
            cb_RaporTipi.SelectedIndex = 0;
            tb_AramaKriteri.Text = "";
            DataTable tbl = new DataTable();
            // The whole file is read at once in the Windows-1254 code page. A missing file throws
            // out of this method, since no try surrounds the read.
            var allLines = File.ReadAllLines(filePath, Encoding.GetEncoding("windows-1254"));


            // The first line only fixes the column count, and tabloColonSyisi is set from it. The
            // names come from baslik, which needs an entry for each index read below.
            var bslk = allLines[0].Split(',');
            tabloColonSyisi = bslk.Length;

            // The column at index 15 takes its name from baslik[22], so a file with 16 or more
            // fields needs at least 23 names.
            for (int i = 0; i < bslk.Length; i++)
            {
                //decimal eklemenin
                if ((i < 10) && (i > 6))
                    tbl.Columns.Add(new DataColumn(baslik[i], typeof(decimal)));
                else if (i == 15)
                {
                    tbl.Columns.Add(new DataColumn(baslik[22]));
                }
                    //Kayıt görünüş indexi
                else
                    tbl.Columns.Add(new DataColumn(baslik[i]));
            }
            try
            {
                // The first line goes through this loop too. When its fields 7 to 9 are not
                // numbers, the decimal columns reject them, and that line is skipped like any
                // other bad line.
                foreach (var line in allLines)
                {
                    var split = line.Split(',');
                    DataRow row = tbl.NewRow();
                    // A line with fewer fields, or with text in a decimal column, is skipped.
                    try
                    {
                        for (int i = 0; i < bslk.Length; i++)
                        {
                            // Single quotes become backticks, so stored values cannot break the
                            // quoted literals in the filter strings that RaporSorgulama, GroupBy
                            // and OranBul build.
                            row[i] = split[i].Replace("'", "`");
                        }
                    }
                    catch (Exception) { continue; }
                    // Field 10 gives the number of decimals, and a point is put in at position 10
                    // minus that number. For example, "0000012345" with 2 becomes "00000123.45",
                    // which is 123.45. On any failure, the value copied above stays.
                    try { row[7] = split[7].Insert(10 - Convert.ToInt32(split[10]), "."); }
                    catch (Exception) { }
                    try
                    {

                        // Field 11 decides which field sets the decimals. "0" uses field 10 for
                        // fields 8 and 9. "1" or "3" uses field 12 for both, and "2" or "4" uses
                        // field 12 for field 8 only. Any other value leaves both as read.
                        if (split[11] == "0")
                        {
                            row[8] = split[8].Insert(10 - Convert.ToInt32(split[10]), ".");
                            row[9] = split[9].Insert(10 - Convert.ToInt32(split[10]), ".");
                        }
                        // For example, field 12 = 3 turns "0000001500" into "0000001.500", which
                        // is 1.5. A failure partway keeps the assignments already made.
                        if ((split[11] == "1") || (split[11] == "3"))
                        {
                            row[8] = split[8].Insert(10 - Convert.ToInt32(split[12]), ".");
                            row[9] = split[9].Insert(10 - Convert.ToInt32(split[12]), ".");
                        }
                        if ((split[11] == "2") || (split[11] == "4"))
                        {
                            row[8] = split[8].Insert(10 - Convert.ToInt32(split[12]), ".");
                        }

                    }
                    catch (Exception)
                    { }

                    tbl.Rows.Add(row);

                }
                // Moves the column at index 15 to position 6, which shifts the former columns 6 to
                // 14 one place right. With fewer than 16 columns this throws, and the rows are
                // returned without the move.
                tbl.Columns[15].SetOrdinal(6);

            }
            catch (Exception) { }
            return tbl;
        }
        /// <summary>
        /// Returns one row per distinct value of _StrRapor[3], with its count in column
        /// _StrRapor[14], then an empty row for the totals. The other added columns stay empty here
        /// and are written into grid cells by OranBul.
        /// </summary>
        public static DataTable GroupBy(string GroupName, DataTable i_dSourceTable, string[] _StrRapor)
        {
            // The distinct values come from a view of the source table, so the group list follows
            // the rows of the table passed in.
            DataView dv = new DataView(i_dSourceTable);
            DataTable t2 = i_dSourceTable;
            // t2 still refers to the source table at this point, so the source itself becomes
            // case-sensitive. The Count filters below and OranBul's Compute filters then match
            // group values with exact case.
            t2.CaseSensitive = true;
            t2 = dv.ToTable(true, new string[] { _StrRapor[3] });
            // Five decimal columns are added after the group column. Only _StrRapor[14] is filled
            // here; the other four stay empty in the table.
            t2.Columns.Add(_StrRapor[14], typeof(decimal));
            t2.Columns.Add(_StrRapor[7], typeof(decimal));
            t2.Columns.Add(_StrRapor[8], typeof(decimal));
            t2.Columns.Add(_StrRapor[9], typeof(decimal));
            t2.Columns.Add(_StrRapor[15], typeof(decimal));
            foreach (DataRow dr in t2.Rows)
            {
                try
                {
                    // RaporSorgulama passes _StrRapor[3] as GroupName, so the filter column is the
                    // same one the distinct list came from. A failing row shows a message box and
                    // the loop moves on to the next row.
                    dr[_StrRapor[14]] = i_dSourceTable.Compute("Count([" + GroupName + "])",
                                                    "[" + GroupName + "] = '" + dr[GroupName] + "'");


                }
                catch (Exception ex)
                { MessageBox.Show("hata : " + ex); }


            }
            // This empty row receives the totals. OranBul and datagrid_rapor_visble_sum both
            // depend on it being the last row.
            t2.Rows.Add();
            return t2;
        }
        /// <summary>
        /// Sets widths, alignment, header texts and the red totals row of the summary grid. Mode 5
        /// is treated like 3, and modes 2 to 5 hide column 3.
        /// </summary>
        public static void datagrid_rapor_visble_sum(DataGridView dgrv, int CalismaModu, string[] _StrRapor)
        {
            int cnt = 0;
            dgrv.RowHeadersWidth = 20;
            dgrv.ColumnHeadersHeight = 120;

            // The counter walks the columns in step. Column 0 is set to 20 and then 145, which is
            // the width that stays. Columns 1 to 5 are right-aligned as the counter moves on.
            dgrv.Columns[cnt].Width = 20;
            dgrv.Columns[cnt++].Width = 145;                   //0
            dgrv.Columns[cnt].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrv.Columns[cnt++].Width = 55;                   //1
            dgrv.Columns[cnt].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrv.Columns[cnt++].Width = 90;                   //2
            dgrv.Columns[cnt].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Column 3 gets zero width for modes 2 to 5, and its header is blanked for the same
            // modes below.
            if (CalismaModu >= 2 && CalismaModu <= 5) { dgrv.Columns[cnt++].Width = 0; }
            else { dgrv.Columns[cnt++].Width = 90; }           //3
            dgrv.Columns[cnt].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            dgrv.Columns[cnt++].Width = 90;                   //4
            dgrv.Columns[cnt].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Colours all six cells of the last row. This needs GroupBy's appended row and its six
            // columns.
            dgrv[0, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv[1, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv[2, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv[3, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv[4, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv[5, dgrv.RowCount - 1].Style.BackColor = System.Drawing.Color.Red;
            dgrv.Columns[1].HeaderText = _StrRapor[14];
            // Column 1's header is _StrRapor[14] except for modes 3 and 5, which use
            // _StrRapor[20]. Columns 2 and 4 follow the mode as set below.
            if (CalismaModu == 2 || CalismaModu == 4)
            {
                dgrv.Columns[2].HeaderText = _StrRapor[9];
                dgrv.Columns[3].HeaderText = "";
                dgrv.Columns[4].HeaderText = _StrRapor[18] + " " + _StrRapor[16];
            }
            else if (CalismaModu == 3 || CalismaModu == 5)
            {
                dgrv.Columns[1].HeaderText = _StrRapor[20];
                dgrv.Columns[2].HeaderText = _StrRapor[9];
                dgrv.Columns[3].HeaderText = "";
                dgrv.Columns[4].HeaderText = _StrRapor[18] + " " + _StrRapor[14];
            }
            else
            {
                dgrv.Columns[2].HeaderText = _StrRapor[7];
                dgrv.Columns[3].HeaderText = _StrRapor[8];
                dgrv.Columns[4].HeaderText = _StrRapor[9];
            }
        }
        /// <summary>
        /// Sets right alignment for report columns 8 to 10 and picks their headers by mode. A null
        /// width array returns at once. Any error, such as a grid with fewer than 11 columns, is
        /// swallowed.
        /// </summary>
        public static void datagrid_rapor_visble(DataGridView dgrv, Int32[] _dgRpVis, int CalismaModu, string[] _StrRapor)
        {
            try
            {
                if (_dgRpVis == null) return;
                dgrv.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrv.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrv.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Column 7's header, and the mode 1 headers, come from ZensaTo._StrRapor, not from
                // the array passed in.
                dgrv.Columns[7].HeaderText = ZensaTo._StrRapor[6];
                
                // Stored modes 0, -1, 6 and 7 match no case, so the headers of columns 8 to 10
                // keep their earlier text.
                switch (CalismaModu-1)
                {
                    case 0:
                        dgrv.Columns[8].HeaderText = ZensaTo._StrRapor[7];
                        dgrv.Columns[9].HeaderText = ZensaTo._StrRapor[8];
                        dgrv.Columns[10].HeaderText = ZensaTo._StrRapor[9];
                        
                        break;
                    case 1:
                    case 3:
                        dgrv.Columns[8].HeaderText = _StrRapor[19];
                        dgrv.Columns[9].HeaderText = ZensaTo._TextStr[6];
                        dgrv.Columns[10].HeaderText = _StrRapor[16];
                        break;

                    case 2:
                    case 4:
                        dgrv.Columns[8].HeaderText = _StrRapor[19];
                        dgrv.Columns[9].HeaderText = ZensaTo._TextStr[7];
                        dgrv.Columns[10].HeaderText = _StrRapor[14];
                        break;

                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns 1 when the date and time strings fall inside the range, bounds included, and 0
        /// otherwise.
        /// </summary>
        public static int DateTimeControl(string tarih, string saat, DateTime dt_ilk, DateTime dt_son)
        {
            int result = 0;
            DateTime _dt = DateTime.Now;
            try
            {
                // Fields are read by position. In tarih, the day is at 0 to 1, the month at 3 to 4
                // and the year at 6 to 9. In saat, the hour is at 0 to 1, minutes at 3 to 4 and
                // seconds at 6 to 7. The separator characters are not checked.
                _dt = new DateTime(Convert.ToInt32(tarih.Substring(6, 4)), Convert.ToInt32(tarih.Substring(3, 2)), Convert.ToInt32(tarih.Substring(0, 2)), Convert.ToInt32(saat.Substring(0, 2)), Convert.ToInt32(saat.Substring(3, 2)), Convert.ToInt32(saat.Substring(6, 2)));
            }
            catch (Exception)
            {

            }
            // DateTime.CompareTo returns -1, 0 or 1, so the two tests mean at or after dt_ilk and
            // at or before dt_son. If parsing failed, _dt still holds the current time.
            if ((_dt.CompareTo(dt_ilk) != -1) && (_dt.CompareTo(dt_son) != 1)) { result = 1; }
            return result;
        }
        /// <summary>
        /// Returns a table with the source's columns that holds the rows matching Filtre, in
        /// desc_asc order. When str_Tip equals _StrRapor[2], only rows whose column 2 date and
        /// column 1 time lie in the range are kept.
        /// </summary>
        public static DataTable dtAra(string Filtre, string desc_asc, int clonNo, DataTable KaynakVeriKumesi,
            DateTime _ilk, DateTime _son, string str_Tip, string[] _StrRapor)
        {
            DataTable dTable = new DataTable();
            // Copy followed by Clear keeps the columns and their types but drops every row, so the
            // result always has the source's layout, even when empty.
            dTable = KaynakVeriKumesi.Copy();
            dTable.Clear();
            try
            {
                // A bad filter or sort throws here, and the catch returns the empty, column-only
                // table.
                DataRow[] dRow = KaynakVeriKumesi.Select(Filtre, desc_asc, DataViewRowState.CurrentRows);
                dRow = KaynakVeriKumesi.Select(Filtre, desc_asc);

                foreach (DataRow drow in dRow)
                {
                    DataRow nrow = dTable.NewRow();
                    // Only the first clonNo columns are copied. A clonNo larger than the column
                    // count throws, and the rows added before that point are returned.
                    for (int i = 0; i < clonNo; i++)
                        nrow[i] = drow[i];
                    // The date check treats column 2 as the date and column 1 as the time, and
                    // passes each as text to DateTimeControl.
                    if (str_Tip == _StrRapor[2])
                    {
                        if (Rapor.DateTimeControl(nrow[2].ToString(), nrow[1].ToString(), _ilk, _son) != 0)
                            dTable.Rows.Add(nrow);
                    }
                    else dTable.Rows.Add(nrow);

                }
            }
            catch (Exception)
            {

            }
            return dTable;
        }

        #endregion

    }
}
