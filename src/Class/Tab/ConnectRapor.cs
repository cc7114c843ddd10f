/*
 * Builds and drives a report tab for a weighing indicator in Windows Forms, with every control and
 * all state held in static fields. Rapor_Visible places the connection controls, the filter box
 * and two grids on SeriComPort's split panels, and ScaleTool creates the indicator labels on two
 * panels that newPointTool_Connect later sizes and attaches. ToplamTablo reads the whole record
 * table from SQL or a Jet file into dt_serial. AvarajHesapla then filters it into
 * dataGridView_Deger, while GroupBy and OranBul build per-name counts, sums and averages in
 * dataGridView_Toplam. While SorguPause is true, TextUpdate copies the selected row into the
 * indicator. The double-click handlers send short ";<id><letter>" commands over serial or TCP and
 * can store the reading.
 */
using RenlaNex.Class.Comm;
using RenlaNex.Class.Scale;
using RenlaNex.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing.Printing;

namespace RenlaNex.Class.Tab
{
    /// <summary>
    /// Every control and flag is a static field, so there is one report tab per process and each
    /// method reaches the controls directly. The fields stay null until Rapor_Visible and ScaleTool
    /// assign them.
    /// </summary>
    class ConnectRapor
    {
        /// <summary>
        /// Holds the full table last read by ToplamTablo, or extended by ConvertToDataTable. Its
        /// DefaultView carries the active row filter, and after AvarajHesapla runs, both grids are
        /// bound to copies of that view rather than to this table.
        /// </summary>
        public static DataTable dt_serial = new DataTable();
        public static string CompanyName = "Firma Adı";
        public static decimal Deger = 0;
        /// <summary>
        /// Chooses the source in ToplamTablo. True reads through the SQL path and also sets
        /// ScaleControl.daraAgirlik; false reads the Jet OLEDB file.
        /// </summary>
        public static bool bool_Sql_Local = true;
        public static PictureBox pictureBox_DP401;
        public static Label lb_AramaTipi;
        public static Label lb_DateFirst;
        public static Label lb_DateLast;
        public static Label lb_IdTare;
        /// <summary>
        /// ScaleTool replaces these indicator labels and both panels each time it runs, so any
        /// reference taken to them earlier points at disposed or detached controls.
        /// </summary>
        public static Label lb_Gosterge_PluName;
        public static Label lb_Gosterge_Net_St;
        public static Label lb_Gosterge_Net;
        public static Label lb_Gosterge_Net_Birim;
        public static Label lb_Gosterge_PluCode;
        public static Label lb_Gosterge_BrutTare_St;
        public static Label lb_Gosterge_BrutTare_Decimal;

        public static Label lb_Gosterge_BrutTare_Birim;
        public static Label lb_CihazAdi;

        public static Label lb_Gosterge_Limit_St;
        public static Label lb_Gosterge_Limit_Dec;
        public static Label lb_Gosterge_Limit_Birim;

        public static Label lb_Gosterge_Adet_AltUst_Str;
        public static Label lb_Gosterge_Adet_AltUst_Dec;
        public static Label lb_Gosterge_Limit_PluName;
      public static ComboBox cb_AramaTipi;
        public static ComboBox cb_ScaleModel;        
        public static CheckBox chkb_Limit;
        public static CheckBox chkb_TableRecord;
        public static DateTimePicker dt_DateFirst;
        public static DateTimePicker dt_DateLast;
        public static DateTimePicker dt_TimeFirst;
        public static DateTimePicker dt_TimeLast;
        public static TextBox tb_Arama;
        public static TextBox tb_kgBirim;
        public static TextBox tb_KiloDegeri;
        public static TextBox tb_IdNo;
        public static TextBox tb_TareIn;
        public static GroupBox gb_rapor;
        public static Panel pn_Net;
        public static Panel pn_Limit;



        public static DataGridView dataGridView_Deger;
        public static DataGridView dataGridView_Toplam;
      /// <summary>
      /// While true, TextUpdate copies the selected grid row into the indicator labels. A click on
      /// the scale model combo flips it, and the MobileScaleTwin record dialog sets it false only
      /// while the dialog is open.
      /// </summary>
      public static bool SorguPause = true;

        public static void Rapor_Visible(Control ctrl)
        {
           
            // xp and yp act as a layout cursor that is advanced inside the Point arguments. "xp +=
            // 65" steps right past the 60-pixel picture box plus a 5-pixel gap, and "xp = 70"
            // starts a new row. Traced: the combo lands at (70,5), the unit box at (295,5), the Id
            // box at (70,55), the tare box at (110,55), and both check boxes at y 77.
            int xp = 5;
            int yp = 5;

            //----První tool-------------
            pictureBox_DP401 = new PictureBox();
            pictureBox_DP401.Location = new Point(xp, yp);
            pictureBox_DP401.Size = new Size(60, 60);
            pictureBox_DP401.Click += PictureBox_DP401_Click;
            pictureBox_DP401.Name = "Picture";
            // The top controls all go into Panel2 of SeriComPort.spcon_Rp_Connect_LR, so that
            // split container must already exist when this method runs.
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(pictureBox_DP401);



          cb_ScaleModel = new ComboBox();
            cb_ScaleModel.Location = new Point(xp += 65, yp);
            cb_ScaleModel.Size = new System.Drawing.Size(220, 40);
            cb_ScaleModel.Font = new Font("Vardana", 14f, FontStyle.Bold);
            cb_ScaleModel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(cb_ScaleModel);
            // Adds one item per en_IndicatorName name, with underscores shown as spaces, in value
            // order 0..n-1. Both this loop and the SelectedIndex cast below assume the enum values
            // run from 0 without gaps, because Enum.GetName returns null for a value with no name.
            for (int i = 0; i < Enum.GetNames(typeof(ScaleControl.en_IndicatorName)).Length; i++)
            cb_ScaleModel.Items.Add(Enum.GetName(typeof(ScaleControl.en_IndicatorName), i).Replace("_", " "));
            // The initial selection is made before SelectedIndexChanged is hooked, so
            // Cb_ScaleModel_SelectedIndexChanged does not run now. That handler touches tb_TareIn,
            // which is only created further down.
            cb_ScaleModel.SelectedIndex = (int)ScaleControl.en_IndicatorName.DP401;
            // Click delivers a plain EventArgs, so it is forwarded with null in place of the
            // MouseEventArgs that the toggle handler declares; the handler never reads it.
            cb_ScaleModel.Click += (s, e) => Cb_ScaleModel_MouseClick(s, null);
            cb_ScaleModel.SelectedIndexChanged += Cb_ScaleModel_SelectedIndexChanged;



         

            tb_kgBirim  = new TextBox();
            tb_kgBirim.Location = new System.Drawing.Point(xp += 225, yp);
            tb_kgBirim.Size = new Size(40, 15);
            tb_kgBirim.Font = new Font("Vardana", 14f, FontStyle.Bold);
            tb_kgBirim.Text = "kg";
            tb_kgBirim.BringToFront();
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(tb_kgBirim);

            lb_IdTare = new Label();
            // Returns the cursor to x 70 and moves down 35 pixels. This label's text is filled in
            // later by TextUpdate.
            lb_IdTare.Location = new Point(xp = 70, yp += 35);
            lb_IdTare.Size = new System.Drawing.Size(200, 15);
            lb_IdTare.BringToFront();
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_IdTare);

            tb_IdNo  = new TextBox();
            tb_IdNo.Text = "001";
            tb_IdNo.Location = new Point(xp, yp += 15);
            tb_IdNo.Size = new System.Drawing.Size(35, 20);
            tb_IdNo.Font = new Font("Vardana", 10f, FontStyle.Bold);
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(tb_IdNo);

            // Holds the tare value for the "Tare" command; only the exact text "0" selects the
            // plain tare command. Once the scale model changes, this box stays visible only for
            // MobileScaleTwin.
            tb_TareIn = new TextBox();
            tb_TareIn.Text = "0";
            tb_TareIn.Location = new Point(xp += 40, yp);
            tb_TareIn.Size = new System.Drawing.Size(60, 20);
            tb_TareIn.Font = new Font("Vardana", 10f, FontStyle.Bold);
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(tb_TareIn);

            tb_KiloDegeri = new TextBox();
            tb_KiloDegeri.Location = new Point(xp += 65, yp);
            tb_KiloDegeri.Size = new System.Drawing.Size(170, 30);
            tb_KiloDegeri.Font = new Font("Vardana", 10f, FontStyle.Bold);
            // On double-click, whatever this box holds is sent unchanged through
            // PictureBox_DP401_Click, without an added line ending.
            tb_KiloDegeri.Text = "SH AH  1234.55kg";
            tb_KiloDegeri.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_KiloDegeri.DoubleClick += PictureBox_DP401_Click;
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(tb_KiloDegeri);


            chkb_TableRecord = new CheckBox();
            chkb_TableRecord.Location = new Point(xp = 10, yp += 22);
            chkb_TableRecord.Size = new Size(150, 25);
            chkb_TableRecord.Text = "Kayıt Yapma";
            chkb_TableRecord.Font = new Font("Vardana", 14f, FontStyle.Bold);
            chkb_TableRecord.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_TableRecord.ForeColor = Color.Red;
            chkb_TableRecord.CheckedChanged += (s, e) =>
            {
                // Only the caption and colour follow the check state here: checked shows "Kayıt
                // Yap" in green, unchecked "Kayıt Yapma" in red.
                chkb_TableRecord.Text = chkb_TableRecord.Checked ? "Kayıt Yap" : "Kayıt Yapma";
                chkb_TableRecord.ForeColor = chkb_TableRecord.Checked ? Color.Green : Color.Red;
            };
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(chkb_TableRecord);



            chkb_Limit = new CheckBox();
            chkb_Limit.Location = new Point(xp = 170, yp);
            chkb_Limit.Text = "Limitsiz";
            chkb_Limit.Font = new Font("Vardana", 14f, FontStyle.Bold);
            chkb_Limit.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_Limit.CheckedChanged += (s, e) =>
            {
                chkb_Limit.Text = chkb_Limit.Checked ? "Limitli" : "Limitsiz";
                chkb_Limit.ForeColor = chkb_Limit.Checked ? Color.Green : Color.Black;
            };
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(chkb_Limit);
            



            //----Ikinci tool-------------------------

            gb_rapor = new GroupBox();
            // The group box sits at (2,92). The controls below are positioned inside it, so yp
            // restarts at small values measured from the box's top.
            gb_rapor.Location = new Point(xp = 2, yp += 15);
            gb_rapor.Size = new Size(350, 100);
            gb_rapor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            gb_rapor.Font = new Font("Vardana", 9f, FontStyle.Bold);
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(gb_rapor);


            lb_AramaTipi = new Label();
            lb_AramaTipi.Text = "Rapor Tipi";
            lb_AramaTipi.Location = new Point(xp = 5, yp = 15);
            lb_AramaTipi.Size = new System.Drawing.Size(80, 15);
            gb_rapor.Controls.Add(lb_AramaTipi);

            lb_DateFirst = new Label();
            lb_DateFirst.Text = "İlk Tarih";
            lb_DateFirst.Location = new Point(xp, yp += 35);
            lb_DateFirst.Size = new System.Drawing.Size(100, 15);
            gb_rapor.Controls.Add(lb_DateFirst);

            lb_DateLast = new Label();
            lb_DateLast.Text = "Son Tarih";
            lb_DateLast.Location = new Point(xp, yp += 25);
            lb_DateLast.Size = new System.Drawing.Size(100, 15);
            gb_rapor.Controls.Add(lb_DateLast);


            // No items are added here. With SelectedIndex at -1, the switch in AvarajHesapla takes
            // its default branch and leaves the row filter as it is.
            cb_AramaTipi = new ComboBox();
            cb_AramaTipi.Text = "Ürün Adı";
            cb_AramaTipi.Location = new Point(xp += 80, yp = 10);
            cb_AramaTipi.Size = new System.Drawing.Size(150, 15);
            cb_AramaTipi.BringToFront();
            gb_rapor.Controls.Add(cb_AramaTipi);
            cb_AramaTipi.SelectedIndexChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);

            tb_Arama = new TextBox();
            tb_Arama.Text = "";
            tb_Arama.Location = new Point(xp, yp += 20);
            tb_Arama.Size = new System.Drawing.Size(150, 15);
            tb_Arama.BringToFront();
            gb_rapor.Controls.Add(tb_Arama);
            // The search text, both dates and both times share this handler. Each keystroke or
            // date change therefore runs ToplamTablo, which reloads the whole table and rebuilds
            // both grids and the indicator.
            tb_Arama.TextChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);


            dt_DateFirst = new DateTimePicker();
            dt_DateFirst.Location = new Point(xp, yp += 20);
            dt_DateFirst.Size = new System.Drawing.Size(150, 15);
            gb_rapor.Controls.Add(dt_DateFirst);
            dt_DateFirst.ValueChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);
            // Shows the date part only; the matching time picker at x 245 edits the time with spin
            // buttons.
            dt_DateFirst.Format = DateTimePickerFormat.Short;
            dt_DateFirst.BringToFront();


            dt_DateLast = new DateTimePicker();
            dt_DateLast.Location = new Point(xp, yp += 20);
            dt_DateLast.Size = new System.Drawing.Size(150, 15);
            gb_rapor.Controls.Add(dt_DateLast);
            dt_DateLast.ValueChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);
            dt_DateLast.Format = DateTimePickerFormat.Short;
            dt_DateLast.BringToFront();


            dt_TimeFirst = new DateTimePicker();
            dt_TimeFirst.Location = new Point(xp += 160, yp = 50);
            dt_TimeFirst.Size = new System.Drawing.Size(100, 15);
            gb_rapor.Controls.Add(dt_TimeFirst);
            dt_TimeFirst.ValueChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);
            dt_TimeFirst.Format = DateTimePickerFormat.Time;
            dt_TimeFirst.BringToFront();
            dt_TimeFirst.ShowUpDown = true;

            dt_TimeLast = new DateTimePicker();
            dt_TimeLast.Location = new Point(xp, yp += 20);
            dt_TimeLast.Size = new System.Drawing.Size(100, 15);
            gb_rapor.Controls.Add(dt_TimeLast);
            dt_TimeLast.ValueChanged += new EventHandler(cb_AramaTipi_SelectedIndexChanged);
            dt_TimeLast.Format = DateTimePickerFormat.Time;
            dt_TimeLast.ShowUpDown = true;
            dt_TimeLast.BringToFront();





            // Lists the records, anchored on all four sides at (2,153) in
            // spcon_Rp_Connect_L_TB.Panel1 so it grows with the panel. Whole-row selection makes
            // CurrentRow the row that TextUpdate shows.
            dataGridView_Deger = new DataGridView();
            dataGridView_Deger.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Deger.ScrollBars = ScrollBars.Both;
            dataGridView_Deger.Location = new Point(2, 153);
            dataGridView_Deger.Size = new Size(305, 248);
            dataGridView_Deger.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            SeriComPort.spcon_Rp_Connect_L_TB.Panel1.Controls.Add(dataGridView_Deger);
            dataGridView_Deger.DoubleClick += new EventHandler(DataGridView_Deger_DoubleClick);


            // Holds the per-name summary built by GroupBy and OranBul. With no add-row line, its
            // last row is the totals row that GroupBy appends. Double-clicking it reloads
            // everything.
            dataGridView_Toplam = new DataGridView();
            SeriComPort.spcon_Rp_Connect_LB_LR.Panel2.Controls.Add(dataGridView_Toplam);
            dataGridView_Toplam.DoubleClick += cb_AramaTipi_SelectedIndexChanged;
            dataGridView_Toplam.Dock = DockStyle.Fill;
            dataGridView_Toplam.AllowUserToAddRows = false;


            // Creates the indicator panels and labels; newPointTool_Connect lays them out and
            // attaches them later.
            ScaleTool();
        }
        /// <summary>
        /// Builds fresh pn_Net and pn_Limit panels with their labels and stores them in the static
        /// fields. It adds neither panel to a parent and sets no positions or sizes:
        /// BrutTareNet_Size and Limit_Size supply the geometry, and newPointTool_Connect attaches
        /// the panels. DataGridView_Deger_DoubleClick disposes the previous panels before calling
        /// it again.
        /// </summary>
        static void ScaleTool()
        {

            //------Gösterge---------
            pn_Net = new Panel();
            pn_Net.Location = new Point(0, 0);
            pn_Net.Dock = DockStyle.Fill;
            pn_Net.BackColor = Color.Transparent;

            lb_Gosterge_PluName = new Label();
            lb_Gosterge_PluName.Text = "URUN ADI";
            lb_Gosterge_PluName.Click += Lb_GostergePluName_Click;
            pn_Net.Controls.Add(lb_Gosterge_PluName);

            lb_Gosterge_Net_St = new Label();
            lb_Gosterge_Net_St.TextAlign = ContentAlignment.BottomRight;
            // Double-clicking the net caption sends the record command through
            // Lb_GostergeNet1_DoubleClick.
            lb_Gosterge_Net_St.DoubleClick += Lb_GostergeNet1_DoubleClick;
            pn_Net.Controls.Add(lb_Gosterge_Net_St);

            lb_Gosterge_Net = new Label();
            lb_Gosterge_Net.Text = "0.0";
            pn_Net.Controls.Add(lb_Gosterge_Net);

            lb_Gosterge_Net_Birim = new Label();
            lb_Gosterge_Net_Birim.TextAlign = ContentAlignment.BottomLeft;
            pn_Net.Controls.Add(lb_Gosterge_Net_Birim);

            lb_Gosterge_BrutTare_St = new Label();
            lb_Gosterge_BrutTare_St.TextAlign = ContentAlignment.BottomRight;
            // This handler receives the Label itself as sender. Its ToString text is neither
            // "Tare" nor "Record", so a double-click here takes the zero-command branch.
            lb_Gosterge_BrutTare_St.DoubleClick += Lb_GostergeTara_DoubleClick;
            pn_Net.Controls.Add(lb_Gosterge_BrutTare_St);

            lb_Gosterge_BrutTare_Decimal = new Label();
            lb_Gosterge_BrutTare_Decimal.Text = "0.0\n0.0";
            lb_Gosterge_BrutTare_Decimal.TextAlign = ContentAlignment.TopRight;
            pn_Net.Controls.Add(lb_Gosterge_BrutTare_Decimal);

            lb_Gosterge_BrutTare_Birim = new Label();
            lb_Gosterge_BrutTare_Birim.Text = "kg\n\nkg";
            lb_Gosterge_BrutTare_Birim.TextAlign = ContentAlignment.BottomLeft;
            pn_Net.Controls.Add(lb_Gosterge_BrutTare_Birim);

            lb_Gosterge_PluCode = new Label();
            lb_Gosterge_PluCode.Text = "12345";
            lb_Gosterge_PluCode.TextAlign = ContentAlignment.BottomLeft;
            pn_Net.Controls.Add(lb_Gosterge_PluCode);

            //------Limit---------
            pn_Limit = new Panel();
            pn_Limit.Location = new Point(0, 0);
            pn_Limit.Dock = DockStyle.Fill;
            pn_Limit.BackColor =Color.Transparent;

            lb_Gosterge_Limit_PluName = new Label();
            lb_Gosterge_Limit_PluName.Text = "URUN ADI";
            lb_Gosterge_Limit_PluName.TextAlign = ContentAlignment.TopLeft;
            pn_Limit.Controls.Add(lb_Gosterge_Limit_PluName);

            lb_Gosterge_Limit_St = new Label();
            lb_Gosterge_Limit_St.Text = "Ağırlık Ust:\n\nAğırlık Alt:";
            lb_Gosterge_Limit_St.TextAlign = ContentAlignment.BottomRight;
            pn_Limit.Controls.Add(lb_Gosterge_Limit_St);

            lb_Gosterge_Limit_Dec = new Label();
            lb_Gosterge_Limit_Dec.Text = "0.0\n0.0";
            lb_Gosterge_Limit_Dec.TextAlign = ContentAlignment.TopRight;
            pn_Limit.Controls.Add(lb_Gosterge_Limit_Dec);

            lb_Gosterge_Limit_Birim = new Label();
            lb_Gosterge_Limit_Birim.Text = "kg\n\nkg";
            lb_Gosterge_Limit_Birim.TextAlign = ContentAlignment.BottomLeft;
            pn_Limit.Controls.Add(lb_Gosterge_Limit_Birim);

            //---------------------

            lb_Gosterge_Adet_AltUst_Str = new Label();
            lb_Gosterge_Adet_AltUst_Str.Text = "Adet Ust:\n\nAdet Alt:";
            lb_Gosterge_Adet_AltUst_Str.TextAlign = ContentAlignment.BottomRight;
            pn_Limit.Controls.Add(lb_Gosterge_Adet_AltUst_Str);

            lb_Gosterge_Adet_AltUst_Dec = new Label();
            lb_Gosterge_Adet_AltUst_Dec.Text = "0.0\n0.0";
            lb_Gosterge_Adet_AltUst_Dec.TextAlign = ContentAlignment.TopRight;
            pn_Limit.Controls.Add(lb_Gosterge_Adet_AltUst_Dec);
            //-------------------------------

            lb_CihazAdi = new Label();
            lb_CihazAdi.Text = "Cihaz Adı";
            lb_CihazAdi.Font = new Font("Consolas", 18, FontStyle.Bold);
            pn_Limit.Controls.Add(lb_CihazAdi);
            lb_CihazAdi.BringToFront();
            // Created hidden and kept in front on the limit panel; Limit_Size only places it below
            // the limit rows.
            lb_CihazAdi.Visible = false;


        }



        //-- Eventlar---------
        static void DataGridView_Deger_DoubleClick(object sender, EventArgs e)
        {
            // Rebuilding the indicator creates new labels that are not yet placed on a panel: the
            // old panels go, and a zero width makes ToplamTablo lay out and add the new ones.
            pn_Net.Dispose();
            pn_Limit.Dispose();
            // ScaleTool reassigns every indicator label field, so later TextUpdate and layout
            // calls work on the new labels.
            ScaleTool();
            pn2Size = 0;
            ToplamTablo();
        }

        static void Cb_ScaleModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries 2 and 3 of ZensaTo.bt_Ust_ are hidden together with tb_TareIn for every
            // model, then shown again only for MobileScaleTwin. MobileScale and every other model
            // leave all three hidden.
            Button bt_TareE = ZensaTo.bt_Ust_[2];
            Button bt_Tamam = ZensaTo.bt_Ust_[3];

            tb_TareIn.Visible = bt_Tamam.Visible = bt_TareE.Visible = false;


            if (cb_ScaleModel.SelectedIndex == (int)ScaleControl.en_IndicatorName.MobileScaleTwin)
            {
                Button bt_TareE2 = ZensaTo.bt_Ust_[2];
                Button bt_Tamam2 = ZensaTo.bt_Ust_[3];
                tb_TareIn.Visible = bt_Tamam2.Visible = bt_TareE2.Visible = true;
            }


            else if (cb_ScaleModel.SelectedIndex == (int)ScaleControl.en_IndicatorName.MobileScale)
            {
            }






        }

        /// <summary>
        /// Each click flips SorguPause and colours the combo: green while paused, which means
        /// TextUpdate shows grid rows; red otherwise. Opening the drop-down also counts as a click.
        /// </summary>
        static void Cb_ScaleModel_MouseClick(object sender, MouseEventArgs e)
        {
            SorguPause = !SorguPause ? true : false;
            cb_ScaleModel.BackColor = SorguPause? Color.Green:Color.Red ;

        }

        /// <summary>
        /// Only Limit_Size sets this to a real panel width, and DataGridView_Deger_DoubleClick
        /// resets it to 0.
        /// </summary>
        static int pn2Size = 0;


        /// <summary>
        /// Passes the string "Record" as sender. Lb_GostergeTara_DoubleClick branches on
        /// sender.ToString(), so this selects its record branch.
        /// </summary>
        public static void Lb_GostergeNet1_DoubleClick(object sender, EventArgs e)
        {
           
            Lb_GostergeTara_DoubleClick("Record", e);
           

        }

        /// <summary>
        /// Builds a command of the form ";" + three-digit Id + letter + CR LF, sends it, then asks
        /// whether to store the current reading. The branch comes from sender.ToString(): "Record"
        /// gives R, "Tare" gives T or TW plus the tare text, and anything else gives Z. With Id 7
        /// this yields ";007R", ";007T", ";007TW2.5" for tare text 2.5, or ";007Z". An Id beyond
        /// the Int32 range makes Convert.ToInt32 throw.
        /// </summary>
        public static void  Lb_GostergeTara_DoubleClick(object sender, EventArgs e)
        {

            string _sender = sender.ToString();

            // OnlyNumber strips non-digits and the Id is padded to three digits, so "7" gives
            // "007". Text with no digits gives 0, so "000".
            int uid = Convert.ToInt32(Fonksiyon.OnlyNumber(tb_IdNo.Text));
            string str_Id = (uid).ToString("000");
            if (_sender == "Record")
            {
                // A record request goes ahead only when bool_Stable is true; otherwise the
                // method returns and nothing is sent.
                if (!ScaleControl.bool_Stable) return;
                // For the twin model the reading is confirmed before anything is sent. Yes writes
                // ScaleControl.parcala through SqlWrite and returns without sending a command; No
                // falls through and sends R. SorguPause is false only while the dialog is open and
                // is true again on both exits.
                SorguPause = true;
                if (cb_ScaleModel.SelectedIndex == (int)ScaleControl.en_IndicatorName.MobileScaleTwin)
                {
                     SorguPause = false;
                    DialogResult dr = Mesajlar.Msg_Sorgu(DialogResult.Yes, lb_Gosterge_Net.Text + tb_kgBirim.Text + "\n Değeri kaydedileçek! \n");
                    if (dr == DialogResult.Yes)
                    {
                        ScaleControl.SqlWrite(ScaleControl.parcala, true);
                        SorguPause = true ;
                        return;
                    }
                    SorguPause = true;
                }


                str_Id = (";" + str_Id + "R" + "\r\n");
            }
            else if (_sender == "Tare")
            {
                // Any text other than exactly "0", including empty text or "0.0", is appended
                // after TW as it stands. For example, "12" with Id 1 gives ";001TW12\r\n".
                if (tb_TareIn.Text == "0")
                    str_Id = (";" + str_Id + "T" + "\r\n");
                else
                    str_Id = (";" + str_Id + "TW" + tb_TareIn.Text + "\r\n");
            }
            else
                str_Id = (";" + str_Id + "Z" + "\r\n");



            // The check box picks the channel: checked sends through SeriComPort.Com_SendStr,
            // unchecked through PortControl.PortSendTcp.
            if (PortControl.chb_Seri_TCP_Haberlesme.Checked)
                SeriComPort.Com_SendStr(str_Id, true, false);
            else
                PortControl.PortSendTcp(str_Id, true);


            // Every path that reaches this point, tare and zero included, ends with this Yes/No
            // prompt showing the product name and the net text with its unit. Yes stores
            // ScaleControl.parcala.
            DialogResult dlg = MessageBox.Show("Kayıt : " + lb_Gosterge_PluName.Text + "\n" + lb_Gosterge_Net.Text + tb_kgBirim.Text, "Yeni Kayıt", MessageBoxButtons.YesNo);
            if (dlg == DialogResult.Yes)
            {
                ScaleControl.SqlWrite(ScaleControl.parcala, true);
            }
        }
       
        static void Lb_GostergePluName_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shared by every filter input and by the summary grid's double-click; any of them reloads
        /// from the database and rebuilds both grids and the indicator.
        /// </summary>
        static void cb_AramaTipi_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToplamTablo();
        }
       
        /// <summary>
        /// Sends a reading line to the connected port. A click on the picture box sends a random
        /// reading such as "SH AH  457.03kg\r\n": a value from 100 to 998 padded to five
        /// characters, then a value from 0 to 98 as two digits. Other senders, such as the text box
        /// double-click, send tb_KiloDegeri's text unchanged.
        /// </summary>
        static void PictureBox_DP401_Click(object sender, EventArgs e)
        {
            Random rnd = new Random();
            string dn = tb_KiloDegeri.Text;

            // Compares full type names, so only a sender of exactly type PictureBox gets the
            // random line; a control derived from PictureBox does not.
            if (sender.GetType()?.ToString() == typeof(PictureBox).ToString()) dn = "SH AH" + rnd.Next(100, 999).ToString().PadLeft(5, ' ') + "." + rnd.Next(0, 99).ToString("00") + "kg\r\n";

            // Nothing is sent while no COM port name is chosen, even when the TCP path would be
            // used.
            if (SeriComPort.cb_Comport.Text != "")
            {
                if (PortControl.chb_Seri_TCP_Haberlesme.Checked)
                    SeriComPort.Com_SendStr(dn, true, false);
                else
                    PortControl.PortSendTcp(dn, true);
            }
        }
     
        /// <summary>
        /// Lays out and attaches the indicator panels and refreshes their texts. On a relayout the
        /// order is: BrutTareNet_Size sizes the net panel from Panel1's width, TextUpdate fills the
        /// texts, and Limit_Size sizes the limit panel and records Panel2's width. Then both panels
        /// are added and the device picture is loaded.
        /// </summary>
        public static void newPointTool_Connect()
        {
            
            // The relayout runs only when panel 2's width differs from the last one laid out, so
            // resize-driven calls are cheap. Panel 1's width is not checked. A paused indicator
            // still shows the selected row.
            if (pn2Size == SeriComPort.spcon_Rp_Connect_LT_LR.Panel2.Size.Width)
            {
                if (SorguPause) TextUpdate(0);
                return;
            }



            //Rakam boyutu
            //Panel -1 de Şimdilik
            BrutTareNet_Size(0, 5, 180, 90);
            //Textler günceleniyor.
            TextUpdate(0);
            //Panel -2 de
            Limit_Size(0, 5, 180, 90);



            // Adding the panels here is what puts them on screen, since ScaleTool leaves them
            // without a parent.
            SeriComPort.spcon_Rp_Connect_LT_LR.Panel1.Controls.Add(pn_Net);
            pn_Limit.Location = new Point(300, 150);
            SeriComPort.spcon_Rp_Connect_LT_LR.Panel2.Controls.Add(pn_Limit);
            pn_Net.ForeColor = Color.Black;







            pictureBox_DP401.SizeMode = PictureBoxSizeMode.Zoom;
            try
            {
                // The path is relative to the process's current directory. A missing or unreadable
                // file throws inside the try, and the picture keeps whatever image it had.
                pictureBox_DP401.Image = Image.FromFile("dlls\\Device.jpg");
            }
            catch (Exception) { }
            pictureBox_DP401.BringToFront();
        }
      
     
        /// <summary>
        /// Positions the net-panel labels in one row, scaled to Panel1's width. The sW and sH
        /// arguments are overwritten with 75 and 90, so only xp and yp take effect. WidthRatio is
        /// width/650, forced to 1 above 670, so widths from 651 to 670 scale slightly above 1 (660
        /// gives about 1.015).
        /// </summary>
        static void BrutTareNet_Size(int xp = 0, int yp = 5, int sW = 180, int sH = 90)
        {

            int tablewidth = SeriComPort.spcon_Rp_Connect_LT_LR.Panel1.Size.Width;
            double WidthRatio = tablewidth / 650.0;
            if (tablewidth > 670) WidthRatio = 1;

            sW=75;
            sH=90;

            double widthFactor = 1.9;
 
            // Worked at width 650 (ratio 1): xx is (int)(75*1*1.9) = 142 and yy is 90. The
            // captions go at (0,35), the values at (142,35), and the units at (284,35), 40 wide.
            // The code label goes at (0,70), 284 wide. The net caption goes at (359,35), 142x45,
            // the net value at (324,80), 270x72, and its unit at (594,80).
            int digit = 15;

            //-----------Yize gore dizayn deger hesaplanıyor
            int xx = (int)((sW * WidthRatio * widthFactor));
            int yy = (int)(sH * WidthRatio );
            //------------Pan1-Gösterge Net Ağırlık-----------
            lb_Gosterge_PluName.Location = new System.Drawing.Point(xp, yp );
            lb_Gosterge_PluName.Font = new Font("Consolas", 22, FontStyle.Bold);
            lb_Gosterge_PluName.Size = new Size(2400, 30);
            //---"Birüt Ağırlık     Tara Ağırlık" Yazısı---
            lb_Gosterge_BrutTare_St.Location = new Point(xp, yp = yp + lb_Gosterge_PluName.Size.Height);
            lb_Gosterge_BrutTare_St.Size = new Size(xx, yy);
            // Font sizes are truncated to whole points. A Panel1 narrower than 44 px makes
            // (int)(15*ratio) zero, and the Font constructor rejects a size of zero, so the panel
            // must be at least that wide.
            lb_Gosterge_BrutTare_St.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Bold);

            //---Birüt Ağırlık     Tara Ağırlık değer---
            lb_Gosterge_BrutTare_Decimal.Location = new Point(xp = xp + lb_Gosterge_BrutTare_St.Size.Width, yp);
            lb_Gosterge_BrutTare_Decimal.Size = new Size(xx, yy);
            lb_Gosterge_BrutTare_Decimal.Font = Picture.GetCustomFont(Resources._7segment, (int)(35 * WidthRatio), FontStyle.Regular);
            //--- kg       Tara Ağırlık Birim---
            lb_Gosterge_BrutTare_Birim.Location = new Point(xp = xp + lb_Gosterge_BrutTare_Decimal.Size.Width, yp);
            lb_Gosterge_BrutTare_Birim.Size = new Size((int)(40 * WidthRatio), yy);
            lb_Gosterge_BrutTare_Birim.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Bold);

            // The new y is the current y plus the units label's own y. With yp at 35, the code
            // label lands at 70, spanning from x 0 to the start of the units column.
            lb_Gosterge_PluCode.Location = new Point(0, yp = yp + lb_Gosterge_BrutTare_Birim.Location.Y);
            lb_Gosterge_PluCode.Size = new Size(lb_Gosterge_BrutTare_Birim.Location.X, yy);
            lb_Gosterge_PluCode.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Regular);

            // The net caption starts one sW*ratio step to the right of the units column and shares
            // the value row's top. yp is reset to that top so the net value goes directly below
            // the caption.
            lb_Gosterge_Net_St.Location = new Point(xp + (int)(sW * WidthRatio), yp = lb_Gosterge_BrutTare_Decimal.Location.Y);
            lb_Gosterge_Net_St.Size = new Size((int)((sW * WidthRatio * widthFactor)), (int)(sH * WidthRatio) / 2);
            lb_Gosterge_Net_St.Font = new Font("Consolas", (int)(31 * WidthRatio), FontStyle.Bold);
            lb_Gosterge_Net_St.TextAlign = ContentAlignment.TopCenter;

            //------------Pan1-Gösterge Net Ağırlık-----------

            lb_Gosterge_Net.Location = new Point(xp = xp + lb_Gosterge_BrutTare_Birim.Size.Width
                , yp = yp + lb_Gosterge_Net_St.Size.Height);
            lb_Gosterge_Net.Font = Picture.GetCustomFont(Resources._7segment, (int)(54 * WidthRatio), FontStyle.Regular);
            // The net value is 75*1.9*ratio*1.9 wide, about 270 at ratio 1, and its height is 80%
            // of 90*ratio.
            lb_Gosterge_Net.Size = new Size((int)((sW * 1.9 * WidthRatio * widthFactor)), (int)(sH * WidthRatio * 0.8));

            lb_Gosterge_Net.TextAlign = ContentAlignment.TopRight;

            // AutoSize lets the unit text that TextUpdate sets (₺, the unit box text, or empty)
            // size itself, just right of the net value.
            lb_Gosterge_Net_Birim.AutoSize = true;
            lb_Gosterge_Net_Birim.Location = new Point(xp = xp + lb_Gosterge_Net.Width, yp);
            lb_Gosterge_Net_Birim.Font = new Font("Consolas", (int)(30 * WidthRatio), FontStyle.Bold);

        }
        /// <summary>
        /// Uses the same layout scheme as BrutTareNet_Size for the limit panel, scaled to Panel2:
        /// the ratio is width/680, forced to 1 above 720, with widthFactor 2. The width is stored
        /// in pn2Size first, and that value is what newPointTool_Connect compares against.
        /// </summary>
        static void Limit_Size(int xp = 0, int yp = 5, int sW = 180, int sH = 90)
        {


            pn2Size = SeriComPort.spcon_Rp_Connect_LT_LR.Panel2.Size.Width;
            double WidthRatio = pn2Size / 680.0;
            if (pn2Size > 720) WidthRatio = 1;

            sW = 75;
            sH = 90;

            double widthFactor = 2;

            int digit = 15;

            //-----------Yize gore dizayn deger hesaplanıyor
            int xx = (int)((sW * WidthRatio * widthFactor));
            // Worked at width 680 (ratio 1): xx is 150 and yy is 90. The weight captions go at
            // (0,35), their values at (150,35), and the units at (300,35), 55 wide. The count
            // captions go at (355,35), the count values at (505,35), and the device name at
            // (0,130).
            int yy = (int)(sH * WidthRatio);
            //------------Pan1-Gösterge Net Ağırlık-----------
            lb_Gosterge_Limit_PluName.Location = new System.Drawing.Point(xp, yp);
            lb_Gosterge_Limit_PluName.Font = new Font("Consolas", 22, FontStyle.Bold);
            lb_Gosterge_Limit_PluName.Size = new Size(2400, 30);
            //---Yazısı---
            lb_Gosterge_Limit_St.Location = new Point(xp, yp = yp + lb_Gosterge_Limit_PluName.Size.Height);
            lb_Gosterge_Limit_St.Size = new Size(xx, yy);
            lb_Gosterge_Limit_St.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Bold);

            //--- alt.   üst---değer---
            lb_Gosterge_Limit_Dec.Location = new Point(xp = xp + lb_Gosterge_Limit_St.Size.Width, yp);
            lb_Gosterge_Limit_Dec.Size = new Size(xx, yy);
            lb_Gosterge_Limit_Dec.Font = Picture.GetCustomFont(Resources._7segment, (int)(35 * WidthRatio), FontStyle.Regular);
            //--- kg       üst,Alt Ağırlık Birim---
            lb_Gosterge_Limit_Birim.Location = new Point(xp = xp + lb_Gosterge_Limit_Dec.Size.Width, yp);
            lb_Gosterge_Limit_Birim.Size = new Size((int)(55 * WidthRatio), yy);
            lb_Gosterge_Limit_Birim.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Bold);
            //----------Alt üst----------
            lb_Gosterge_Adet_AltUst_Str.Location = new Point(xp = xp + lb_Gosterge_Limit_Birim.Size.Width, yp);
            lb_Gosterge_Adet_AltUst_Str.Size = new Size(xx, yy);
            lb_Gosterge_Adet_AltUst_Str.Font = new Font("Consolas", (int)(digit * WidthRatio), FontStyle.Bold);

            //--- alt.   üst---değer---
            lb_Gosterge_Adet_AltUst_Dec.Location = new Point(xp = xp + lb_Gosterge_Limit_St.Size.Width, yp);
            lb_Gosterge_Adet_AltUst_Dec.Size = new Size(xx, yy);
            lb_Gosterge_Adet_AltUst_Dec.Font = Picture.GetCustomFont(Resources._7segment, (int)(35 * WidthRatio), FontStyle.Regular);




            lb_CihazAdi.Location = new Point(0, yp = yp + (lb_Gosterge_Limit_Birim.Size.Height + 5));
            lb_CihazAdi.Size = new Size(530, 30);

        }
        /// <summary>
        /// Colours a column by the character at index 8 of each cell's text: P orange, L yellow, H
        /// red, T indian red, B green-yellow; any other character leaves the cell unchanged. The
        /// last grid row is skipped, which on dataGridView_Deger is the empty new-row line. A null
        /// or shorter value throws inside the try, and only that row is skipped.
        /// </summary>
        static void datagridview_RowColor(DataGridView dgw, int cell)
        {

            for (int row = 0; row < dgw.RowCount - 1; row++)
            {
                
                

                    try
                    {
                        switch (dgw.Rows[row].Cells[cell].Value.ToString().Substring(8, 1))
                        {
                            case "P": dgw[cell, row].Style.BackColor = Color.Orange;
                                break;
                            case "L": dgw[cell, row].Style.BackColor = Color.Yellow;
                                break;
                            case "H": dgw[cell, row].Style.BackColor = Color.Red;
                                break;
                            case "T": dgw[cell, row].Style.BackColor = Color.IndianRed;
                                break;
                            case "B": dgw[cell, row].Style.BackColor = Color.GreenYellow;
                                break;
                        }
                    }

                    catch (Exception) { }
                
            }

        }
        /// <summary>
        /// Sets the display formats of the three value columns by mode. Modes 1 to 4 show column 6
        /// with ScaleControl.pointer and columns 7 and 8 as whole numbers, so "0" shows 12.6 as 13.
        /// Mode 0 and any other value use ScaleControl.pointer for all three. Format strings affect
        /// only numeric cell values.
        /// </summary>
        static void datagrid_BrutTareNetFormat(int Workmod)
        {
            switch (Workmod)
            {
                case 1:
                case 3:
                    dataGridView_Deger.Columns[6].DefaultCellStyle.Format = ScaleControl.pointer;
                    dataGridView_Deger.Columns[7].DefaultCellStyle.Format = "0";
                    dataGridView_Deger.Columns[8].DefaultCellStyle.Format = "0";
                    break;
                case 2:
                case 4:
                    dataGridView_Deger.Columns[6].DefaultCellStyle.Format = ScaleControl.pointer;
                    dataGridView_Deger.Columns[7].DefaultCellStyle.Format = "0";
                    dataGridView_Deger.Columns[8].DefaultCellStyle.Format = "0";
                    break;
                case 0:
                default:
                    dataGridView_Deger.Columns[6].DefaultCellStyle.Format = ScaleControl.pointer;
                    dataGridView_Deger.Columns[7].DefaultCellStyle.Format = ScaleControl.pointer;
                    dataGridView_Deger.Columns[8].DefaultCellStyle.Format = ScaleControl.pointer;
                    break;


            }
        }

		/// <summary>
		/// Binds dt_serial to the value grid, then sets headers, alignment and formats by fixed
		/// column index. The header texts come from ZensaTo.dt_lng rows 122 to 126, 200 and 177, in
		/// column ZensaTo.language. The grid needs at least 13 columns; a missing index throws, and
		/// everything after it in the try is skipped.
		/// </summary>
		public static void datagridview_apprance()
		{
			try
			{
				dataGridView_Deger.DataSource = dt_serial;

				dataGridView_Deger.RowHeadersWidth = 30;
				dataGridView_Deger.ColumnHeadersHeight = 35;
				
				dataGridView_Deger.Columns[0].Width = 40;

				dataGridView_Deger.Columns[1].HeaderText = ZensaTo.dt_lng.Rows[122][ZensaTo.language].ToString();// "Tarih";
				dataGridView_Deger.Columns[2].HeaderText = ZensaTo.dt_lng.Rows[123][ZensaTo.language].ToString();//"Ürün Adı";
				dataGridView_Deger.Columns[3].HeaderText = ZensaTo.dt_lng.Rows[124][ZensaTo.language].ToString();//"Tartım Modu";
				dataGridView_Deger.Columns[4].HeaderText = ZensaTo.dt_lng.Rows[125][ZensaTo.language].ToString();
				dataGridView_Deger.Columns[5].HeaderText = ZensaTo.dt_lng.Rows[126][ZensaTo.language].ToString();//"Miktar";
				dataGridView_Deger.Columns[9].HeaderText = ZensaTo.dt_lng.Rows[200][ZensaTo.language].ToString();//"Üretici";
				dataGridView_Deger.Columns[10].HeaderText = ZensaTo.dt_lng.Rows[177][ZensaTo.language].ToString();//"Şube";

				dataGridView_Deger.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridView_Deger.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView_Deger.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // The "/" in this pattern is the current culture's date separator, so some
                // cultures show dots or dashes instead.
                dataGridView_Deger.Columns[1].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
				dataGridView_Deger.Columns[11].DefaultCellStyle.Format = ScaleControl.pointer;
                dataGridView_Deger.Columns[12].DefaultCellStyle.Format = ScaleControl.pointer;
                // Starts with the mode-0 formats; TextUpdate then switches them to the selected
                // row's mode.
                datagrid_BrutTareNetFormat(0);

                // These lines come last so that, while dataGridView_Toplam has no columns yet
                // (before its first binding in AvarajHesapla), the resulting throw skips only
                // these two widths.
                dataGridView_Toplam.Columns[0].Width = 100;
				dataGridView_Toplam.Columns[1].Width = 60;
			}
			catch (Exception) { }
		}
        /// <summary>
        /// Fills the indicator labels from row curIndex of the value grid. Column 13's text carries
        /// codes by position: its first character goes to ScaleControl.PointerKoy, and TextUpdate
        /// reads the mode from its third. Cells 6, 7 and 8 feed the two-line value label and the
        /// net value, cells 12 and 11 the two weight limit lines, and cells 0, 2 and 3 the name and
        /// code lines.
        /// </summary>
        static void query_without_serial_port(int mod,int curIndex)
        {






            // The count limit values are reset for each row shown, before
            // ScaleControl.Question_Control_BotTopLimit is called with this row's Id further down.
            lb_Gosterge_Adet_AltUst_Dec.Text = "0\n0";

            // PointerKoy runs before any value below is formatted with ScaleControl.pointer. A
            // non-digit first character makes Convert.ToInt16 throw, which ends this call.
            ScaleControl.PointerKoy(Convert.ToInt16(dataGridView_Deger.Rows[curIndex].Cells[13].Value.ToString().Substring(0, 1)));

            int Id= Convert.ToInt32(dataGridView_Deger.Rows[curIndex].Cells[3].Value);
            switch (mod)
            {
                case 1:
                case 3:
                    // Modes 1 and 3 show the net value and cell 7 with two decimals, so 12.5
                    // appears as 12.50, while cell 6 keeps the pointer format.
                    lb_Gosterge_Net.Text = Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[8].Value).ToString("0.00");
                    lb_Gosterge_BrutTare_Decimal.Text =
                        Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[7].Value).ToString("0.00")
                        + "\n" + Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[6].Value).ToString(ScaleControl.pointer);
                    break;
                case 2:
                case 4:
                    // Modes 2 and 4 show the net cell's text as stored, and pass cell 7 through
                    // ScaleControl.textConvert with "4".
                    lb_Gosterge_Net.Text = dataGridView_Deger.Rows[curIndex].Cells[8].Value.ToString();
                    lb_Gosterge_BrutTare_Decimal.Text =
                        ScaleControl.textConvert(dataGridView_Deger.Rows[curIndex].Cells[7].Value.ToString(), "4")
                        + "\n" + Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[6].Value).ToString(ScaleControl.pointer);
                    break;
                case 0:
                default:
                    lb_Gosterge_Net.Text = Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[8].Value).ToString(ScaleControl.pointer);
                    lb_Gosterge_BrutTare_Decimal.Text =
                        Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[7].Value).ToString(ScaleControl.pointer)
                        + "\n" + Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[6].Value).ToString(ScaleControl.pointer);
                    break;


            }
            // Cell 12 goes on the first line and cell 11 on the second, following the line order
            // of lb_Gosterge_Limit_St.
            lb_Gosterge_Limit_Dec.Text = Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[12].Value).ToString(ScaleControl.pointer)
                      + "\n" + Convert.ToDecimal(dataGridView_Deger.Rows[curIndex].Cells[11].Value).ToString(ScaleControl.pointer);

            ScaleControl.Question_Control_BotTopLimit(Id.ToString());

            lb_Gosterge_PluName.Text = dataGridView_Deger.Rows[curIndex].Cells[0].Value.ToString() + " :" + dataGridView_Deger.Rows[curIndex].Cells[2].Value.ToString();
            // For a mode with no en_Mode name, Enum.GetName returns null, which concatenates as
            // empty, giving for example " : 1023" for Id 1023.
            lb_Gosterge_PluCode.Text = Enum.GetName(typeof(ZensaTo.en_Mode), mod) + " : " + dataGridView_Deger.Rows[curIndex].Cells[3].Value.ToString();
        }


        /// <summary>
        /// Refreshes the indicator texts and the value columns' formats and headers for one mode.
        /// While SorguPause is true, the argument is replaced by the third character of the current
        /// row's column 13 (text "0 1..." gives mode 1), and that row is copied into the indicator
        /// first. Modes 1 and 3 use ₺ and hide the count limit labels, 2 and 4 use g and keep them,
        /// and 0 uses the unit box text and hides them. Other modes leave headers and unit labels
        /// unchanged.
        /// </summary>
        public static void TextUpdate(int mod)
        {
           
            try
            {
                // Rows.Count includes the grid's new-row line, so a count of 1 or less means there
                // are no data rows and nothing changes.
                if (!(dataGridView_Deger.Rows.Count > 1))
                {
                    return;
                }
                // These labels are shown by default; the switch below hides them again for modes
                // 0, 1 and 3.
                lb_Gosterge_Adet_AltUst_Dec.Visible = lb_Gosterge_Adet_AltUst_Str.Visible = true;

                int curIndex;
                if(SorguPause)
                {
                    // CurrentRow is null when no row is current. The resulting exception lands in
                    // the catch, and the whole update is skipped.
                    curIndex = dataGridView_Deger.CurrentRow.Index;
                    mod = Convert.ToInt16(dataGridView_Deger.Rows[curIndex].Cells[13].Value.ToString().Substring(2, 1));
                    query_without_serial_port(mod, curIndex);
                }



                datagrid_BrutTareNetFormat(mod);
                switch (mod)
                {
                    case 1:
                    case 3:
                        dataGridView_Deger.Columns[6].HeaderText = ZensaTo.dt_lng.Rows[119][ZensaTo.language].ToString();//Birim Fiyat
                        dataGridView_Deger.Columns[7].HeaderText = ZensaTo.dt_lng.Rows[53][ZensaTo.language].ToString(); // Tutar (₺)";
                        dataGridView_Deger.Columns[8].HeaderText = ZensaTo.dt_lng.Rows[116][ZensaTo.language].ToString(); // "Genel Tutar (₺)";

                        lb_Gosterge_Adet_AltUst_Dec.Visible = lb_Gosterge_Adet_AltUst_Str.Visible = false;
                        lb_Gosterge_Net_St.Text = dataGridView_Deger.Columns[8].HeaderText; //Genel Tutar yada Fiyat Hesabı Net olarak tanımladır.
                        lb_Gosterge_BrutTare_St.Text = dataGridView_Deger.Columns[7].HeaderText + " :" +
                            "\n" + "\n" + dataGridView_Deger.Columns[6].HeaderText + " :";
                        lb_Gosterge_Net_Birim.Text = "₺";
                        lb_Gosterge_BrutTare_Birim.Text = "₺" + "\n" + "\n" + tb_kgBirim.Text;
                        lb_Gosterge_Limit_Birim.Text = tb_kgBirim.Text + "\n" + "\n" + tb_kgBirim.Text;
                        
                        
                        break;
                    case 2:
                    case 4:
                        dataGridView_Deger.Columns[6].HeaderText = ZensaTo.dt_lng.Rows[119][ZensaTo.language].ToString();//Birim Fiyat
                        dataGridView_Deger.Columns[7].HeaderText =ZensaTo.dt_lng.Rows[54][ZensaTo.language].ToString(); //"Miktar (g)";
                        dataGridView_Deger.Columns[8].HeaderText = ZensaTo.dt_lng.Rows[130][ZensaTo.language].ToString(); //"Genel Miktar (g)";

                        lb_Gosterge_Net_St.Text = dataGridView_Deger.Columns[8].HeaderText; //Genel Tutar yada Fiyat Hesabı Net olarak tanımladır.
                        lb_Gosterge_BrutTare_St.Text = dataGridView_Deger.Columns[7].HeaderText + " :" +
                            "\n" + "\n" + dataGridView_Deger.Columns[6].HeaderText + " :";
                        lb_Gosterge_Net_Birim.Text = "";
                        lb_Gosterge_BrutTare_Birim.Text = "g" + "\n" + "\n" + tb_kgBirim.Text;
                        lb_Gosterge_Limit_Birim.Text = tb_kgBirim.Text + "\n" + "\n" + tb_kgBirim.Text;

                        break;
                    case 0:
                        lb_Gosterge_Adet_AltUst_Dec.Visible = lb_Gosterge_Adet_AltUst_Str.Visible = false;
                        dataGridView_Deger.Columns[6].HeaderText = ZensaTo.dt_lng.Rows[127][ZensaTo.language].ToString();//Tara Ağırlık
                        dataGridView_Deger.Columns[7].HeaderText =  ZensaTo.dt_lng.Rows[128][ZensaTo.language].ToString();//Brüt Ağırlık
                        dataGridView_Deger.Columns[8].HeaderText = ZensaTo.dt_lng.Rows[129][ZensaTo.language].ToString();//Net Ağırlık

                        lb_Gosterge_Net_St.Text = dataGridView_Deger.Columns[8].HeaderText; //Genel Tutar yada Fiyat Hesabı Net olarak tanımladır.
                        lb_Gosterge_BrutTare_St.Text = dataGridView_Deger.Columns[7].HeaderText + " :" +
                            "\n" + "\n" + dataGridView_Deger.Columns[6].HeaderText + " :";
                        lb_Gosterge_Net_Birim.Text = tb_kgBirim.Text;
                        // Mode 0 gives the weight unit label and the limit unit label the same
                        // text, with the unit on lines one and three.
                        lb_Gosterge_Limit_Birim.Text = lb_Gosterge_BrutTare_Birim.Text = tb_kgBirim.Text + "\n" + "\n" + tb_kgBirim.Text;

                        break;

                }

                // Set for every mode, including modes with no case above; the caption is dt_lng
                // row 128.
                lb_IdTare.Text = " ID               " + ZensaTo.dt_lng.Rows[128][ZensaTo.language].ToString();//Brüt Ağırlık;
            }
            catch (Exception) { }
           
        }
        //---------------------->
        public static void ConvertToDataTable(string filePath)
        {
            // Appends rows from a comma-separated file to dt_serial, which must already have at
            // least 10 columns. Each line needs 11 fields. Field 0 is parsed as a long, fields 2
            // and 1 are joined by a space in that order, and fields 3 to 5 are copied. Fields 6 to
            // 10 lose their leading zeros, so "00012" becomes "12" and "000" becomes empty.
            string[] lines = File.ReadAllLines(filePath);

            foreach (var line in lines)
            {
                var data = line.Split(',');
                var dr = dt_serial.NewRow();
                dr[0] = Convert.ToInt64(data[0]); //Sıra no
                dr[1] = data[2] + " " + data[1]; //Tarih saat
                dr[2] = data[3];
                dr[3] = data[4];
                dr[4] = data[5];
                dr[5] = data[6].TrimStart('0');
                dr[6] = data[7].TrimStart('0');
                dr[7] = data[8].TrimStart('0');
                dr[8] = data[9].TrimStart('0');
                dr[9] = data[10].TrimStart('0');

                // The test uses the untrimmed field 6, which must equal "YENI URUN " exactly,
                // trailing space included, for the line to be dropped. A short line or a
                // non-numeric field 0 throws out of the method, keeping the rows already added.
                if (data[6] != "YENI URUN ") dt_serial.Rows.Add(dr);

            }
            // Reapplies the current filter and rebinds both grids; the indicator layout and row
            // colouring that ToplamTablo does are not run from here.
            AvarajHesapla();
        }

        /// <summary>
        /// Reloads the records and rebuilds everything that depends on them, in this order: read
        /// into dt_serial, bind and label the value grid, filter and summarise, lay out the
        /// indicator, then colour the status column. Colouring runs last because each rebinding
        /// brings new rows without cell styles.
        /// </summary>
        public static void ToplamTablo()
        {
            try
            {
                if (bool_Sql_Local)

                {

                    // When the table is missing, a message is shown and the method returns from
                    // inside the try, so none of the refresh steps below run.
                    bool Sql_exitTable = dbApplication.CheckTableExists(ZensaTo.tbl_Plu_sql);
                    if (Sql_exitTable)
                    { }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Tablo yok : " + ZensaTo.tbl_Plu_sql + " tablosu mevcut değil", "Başlik", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Rows arrive newest first (Id descending). The second query reads Dara from
                    // the same newest row into ScaleControl.daraAgirlik.
                    dt_serial = dbApplication.DataTable_Read_Sql(null, "Select * from " + ZensaTo.tbl_Plu_sql + "  order by Id desc");
                    ScaleControl.daraAgirlik = Convert.ToDouble(dbApplication.Sql_str("SELECT TOP 1 Dara FROM " + ZensaTo.tbl_Plu_sql + " ORDER BY Id DESC"));
                }
                else
                {
                    try
                    { 
                        // The Jet path builds its connection string from ZensaTo.Dll_Klasor plus
                        // ZensaTo.DbFileName, with ZensaTo.DbPass as the password. A failure
                        // leaves dt_serial unchanged, and the grids are rebuilt from that earlier
                        // table.
                        dt_serial = dbApplication.DataTable_Read("Provider=Microsoft.Jet.OLEDB.4.0;" +
                            "Data Source=" + ZensaTo.Dll_Klasor + ZensaTo.DbFileName + ";Jet OLEDB:Database Password=" + ZensaTo.DbPass, "Select * from " + ZensaTo.tbl_Plu_sql + "  order by Id desc");
                    }
                    catch (Exception) 
                    {
                    }
                }
            }
            catch (Exception E) { MessageBox.Show("Hata nedeni :" + E); }


            // These steps also run after a failed read (except after the missing-table return),
            // working on whatever dt_serial holds.
            datagridview_apprance();
            AvarajHesapla();
            newPointTool_Connect();
            datagridview_RowColor(dataGridView_Deger, 13);
        }

        /// <summary>
        /// Sets dt_serial's DefaultView.RowFilter from the search type and text, then binds a copy
        /// of the filtered rows to the value grid and builds the per-UrunAdi summary. Single quotes
        /// in the search text are doubled so they stay inside the LIKE literal; a'b becomes a''b.
        /// </summary>
        static void AvarajHesapla()
        {

            try
            {
                string arama = tb_Arama.Text.Replace("'", "''");
                switch (cb_AramaTipi.SelectedIndex)
                {
                    // Index 0 ignores the search text and matches any UrunAdi value.
                    case 0: dt_serial.DefaultView.RowFilter = "[UrunAdi] like '%%'"; break;
                    case 1: dt_serial.DefaultView.RowFilter = "[SubeKodu] like '%" + arama + "%'"; break;
                    case 2: dt_serial.DefaultView.RowFilter = "[Oparator] like '%" + arama + "%'"; break;//oparator
                    case 3: dt_serial.DefaultView.RowFilter = "[UrunAdi] like '%" + arama + "%'"; break;
                    // Index 4 puts the raw text into a numeric comparison, such as "[Net] > 5" for
                    // text 5. Empty or non-numeric text makes an invalid expression, the RowFilter
                    // setter throws, and the previous filter stays in place.
                    case 4: dt_serial.DefaultView.RowFilter = "[Net] > " + tb_Arama.Text + ""; break;
                    // Indexes 6 to 10 ignore the text and pick rows by a letter inside Opt; index
                    // 10 accepts T or B. Index 5 and any other value fall to the default branch
                    // and keep the filter already on this view, which on a freshly read table is
                    // none.
                    case 6: dt_serial.DefaultView.RowFilter = "[Opt] like '%N%' "; break;
                    case 7: dt_serial.DefaultView.RowFilter = "[Opt] like '%P%' "; break;
                    case 8: dt_serial.DefaultView.RowFilter = "[Opt] like '%H%' "; break;
                    case 9: dt_serial.DefaultView.RowFilter = "[Opt] like '%L%' "; break;
                    case 10: dt_serial.DefaultView.RowFilter = "[Opt] like '%T%' or [Opt] like '%B%'"; break;
                    default: break;
                }
            }
            catch (Exception) { }


            

            try
            {
             
                string column = "UrunAdi";
                // Each ToTable() call copies the filtered rows, so the value grid, the grouping
                // and the totals work on separate tables, and edits in the grid do not reach
                // dt_serial.
                dataGridView_Deger.DataSource = dt_serial.DefaultView.ToTable();
                dataGridView_Toplam.DataSource = GroupBy(column, dt_serial.DefaultView.ToTable(), "say");
                OranBul(dt_serial.DefaultView.ToTable(), dataGridView_Toplam, column, "Net");
            }
            catch (Exception) { }

            
        }
        /// <summary>
        /// Returns one row per distinct GroupName value with a count column (or the sum of Adet
        /// when topla_say is not "say"). Two more decimal columns are left for OranBul, and one
        /// empty row is added at the end. If the distinct step fails, the source table itself is
        /// returned unchanged.
        /// </summary>
        public static DataTable GroupBy(string GroupName, DataTable i_dSourceTable, string topla_say)
        {
            DataView dv = new DataView(i_dSourceTable);
            DataTable dtGroup = i_dSourceTable; //if need a fresh copy of the source table's structure

            try
            {
                dtGroup = dv.ToTable(true, new string[] { GroupName });

                // Column names come from dt_lng rows 140, 164 and 131, cut to at most 15
                // characters and trimmed. PadRight(18) keeps Substring(0,15) from running past the
                // end, so "Tekrar" stays "Tekrar" while a 20-character text loses its last 5.
                string tekrar = ZensaTo.dt_lng.Rows[140][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();//Tekrar
                dtGroup.Columns.Add(tekrar, typeof(decimal));
                dtGroup.Columns.Add(ZensaTo.dt_lng.Rows[164][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim(), typeof(decimal));//Oran
                dtGroup.Columns.Add(ZensaTo.dt_lng.Rows[131][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim(), typeof(decimal));//Genel Miktar

                foreach (DataRow drGroup in dtGroup.Rows)
                {
                    // Each group's filter quotes the value as a string literal, for example
                    // [UrunAdi] = 'ELMA'. A value containing a single quote breaks the expression;
                    // the catch then returns the table as built so far, without the trailing empty
                    // row.
                    if (topla_say == "say")
                        drGroup[tekrar] = i_dSourceTable.Compute("Count([" + GroupName + "])", "[" + GroupName + "] = '" + drGroup[GroupName] + "'");
                    else
                        drGroup[tekrar] = i_dSourceTable.Compute("Sum([Adet])", "[" + GroupName + "] = '" + drGroup[GroupName] + "'");

                }
                // An empty last row, which OranBul fills with the totals.
                dtGroup.Rows.Add();
            }
            catch (Exception) { }
            return dtGroup;
        }

        /// <summary>
        /// Fills columns 2 and 3 of the summary grid with each group's SUM and Avg of
        /// ToplanacakDeger. It then writes the totals into the last row: the caption from dt_lng
        /// row 118, then COUNT, SUM and Avg over the whole table. The format "0.#00" shows three
        /// decimals, so 12.5 appears as "12.500" and 3.14159 as "3.142". The grid must be bound to
        /// GroupBy's result so that columns 0 to 3 exist and the last row is the empty one.
        /// </summary>
        public static void OranBul(DataTable dtable, DataGridView dgrv, string arama, string ToplanacakDeger)
        {


            try
            {
                // Walks every row but the last: the final grid row is the empty row GroupBy adds,
                // and it is filled below with the overall totals. An empty grid has RowCount 0 and
                // the index -1 throws, which the catch swallows.
                for (int i = 0; i < dgrv.RowCount - 1; i++)
                {
                    dgrv[2, i].Value = Convert.ToDecimal(dtable.Compute("SUM(" + ToplanacakDeger + ")", "[" + arama + "] = '" + dgrv[0, i].Value + "'")).ToString("0.#00");
                    dgrv[3, i].Value = Convert.ToDecimal(dtable.Compute("Avg(" + ToplanacakDeger + ")", "[" + arama + "] = '" + dgrv[0, i].Value + "'")).ToString("0.#00");
                    
               
                }
                dgrv[0, dgrv.RowCount - 1].Value = ZensaTo.dt_lng.Rows[118][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim(); // "Toplam";
                // COUNT skips rows whose value is null, so this total can be lower than the number
                // of rows in the value grid.
                dgrv[1, dgrv.RowCount - 1].Value = Convert.ToInt32(dtable.Compute("COUNT(" + ToplanacakDeger + ")", "")).ToString("0.###");
                // On an empty table, SUM and Avg return DBNull, Convert.ToDecimal throws, and the
                // formatting lines after it are skipped.
                dgrv[2, dgrv.RowCount - 1].Value = Convert.ToDecimal(dtable.Compute("SUM(" + ToplanacakDeger + ")", "")).ToString("0.#00");
                dgrv[3, dgrv.RowCount - 1].Value = Convert.ToDecimal(dtable.Compute("Avg(" + ToplanacakDeger + ")", "")).ToString("0.#00");
                dgrv.RowHeadersWidth = 20;
                dgrv.ColumnHeadersHeight = 40;
                dgrv.Columns[0].DefaultCellStyle.Format = "0.#00";
                dgrv.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrv.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgrv.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Only columns 0 to 2 of the totals row are coloured red.
                dgrv[0, dgrv.RowCount - 1].Style.BackColor = Color.Red;
                dgrv[1, dgrv.RowCount - 1].Style.BackColor = Color.Red;
                dgrv[2, dgrv.RowCount - 1].Style.BackColor = Color.Red;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Writes the value grid as tab-separated text in ISO-8859-9 (Turkish Latin-5): one header
        /// line, then one line per grid row, with every field followed by a tab, the last one
        /// included. FileMode.Create replaces any existing file. Null cells write nothing; other
        /// cells use their default text, except column 1.
        /// </summary>
        public static void TxtWrite(string fdlg)
        {
            FileStream fs = new FileStream(fdlg, FileMode.Create, FileAccess.Write);

            Encoding enc = Encoding.GetEncoding("iso-8859-9");
            StreamWriter m_streamWriter = new StreamWriter(fs, enc);
            // First we will write the headers.
            for (int i = 0; i < dataGridView_Deger.Columns.Count; i++)
            {
                m_streamWriter.Write(dataGridView_Deger.Columns[i].HeaderText);
                m_streamWriter.Write("\t");
            }
            m_streamWriter.WriteLine();
            // Now write all the rows.
            for (int i = 0; i < dataGridView_Deger.Rows.Count; i++)
            {
                for (int j = 0; j < dataGridView_Deger.Columns.Count; j++)
                {
                    // Column 1 is converted with Convert.ToDateTime and written with the
                    // "dd/MM/yyyy HH:mm:ss" pattern. A string the current culture cannot parse as
                    // a date throws here.
                    if (j == 1)
                        m_streamWriter.Write(Convert.ToDateTime(dataGridView_Deger.Rows[i].Cells[j].Value).ToString("dd/MM/yyyy HH:mm:ss"));
                    else
                        m_streamWriter.Write(dataGridView_Deger.Rows[i].Cells[j].Value);
                    m_streamWriter.Write("\t");
                }
                m_streamWriter.WriteLine();
            }
            m_streamWriter.Flush();
            m_streamWriter.Close();
        }

    }
}
