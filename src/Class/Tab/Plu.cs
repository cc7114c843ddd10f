/*
 * Builds and runs a product (PLU) editing tab from static WinForms controls. PluTool creates the
 * layout, field boxes and grid once, and every other method then works on those shared controls
 * and on the shared table ZensaTo.dt_PluIn. Plu_Read loads that table from an Access file or an
 * SQL store, chosen by ZensaTo.Mdb_Sql. Selecting a grid row copies it into the boxes, and the
 * write, update and delete methods build statements from the boxes and then reload. PluRecordFile
 * writes fixed-width, tilde-separated lines that DatagridAl reads back by offset, and
 * DatagridAlExcel imports an URUNLER sheet.
 */
using ExcelDataReader;
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RenlaNex.Class.Tab
{
    /// <summary>
    /// Every member is static, so there is one set of these controls per process and all methods
    /// share it. The label and box arrays only hold controls after PluTool has run SetAyar on them,
    /// so PluTool must run before anything touches them.
    /// </summary>
    class Plu
    {
        #region ////Plu
        /// <summary>
        /// spcon_PLU fills the host control. spcon_Plu_Grdw sits in its top panel, with the two
        /// group boxes in its upper panel and the grid in its lower one.
        /// </summary>
        public static SplitContainer spcon_PLU;
        public static SplitContainer spcon_Plu_Grdw;

        //Panel 
        public static GroupBox grb_PluAcik = new GroupBox();
        /// <summary>
        /// grb_PluIn holds the product count, the mode combo and the 11 product fields. grb_PluAcik
        /// holds the search, limit and description fields.
        /// </summary>
        public static GroupBox grb_PluIn = new GroupBox();

        //ComboBox
        public static ComboBox cb_PluModeSelect = new ComboBox();
        /// <summary>
        /// PluSearch reads only the selected index of cb_PluArama. Indexes 1 to 6 choose a filter,
        /// and any other index applies a match-all name filter.
        /// </summary>
        public static ComboBox cb_PluArama = new ComboBox();

        //string ComboBox
        public static string[] _Cb_Find = new string[]{ "---","PluArama1", "PluArama2", "PluArama2", "PluArama4", "PluArama5", "PluArama6"};
        public static string[] _Cb_UpdateInsert = new string[] { "Ürünleri Ekleme", "Ürünleri Güncele", "Tümünü Güncelle" };

        //Label
        public static Label[] lb_Urun_Count = new Label[11];
        public static Label[] lb_Acik_Count = new Label[10];
        /// <summary>
        /// The label arrays run parallel to the box arrays, with 11 product entries and 10
        /// description entries. Entries 6 and 7 of lb_Urun_Text are relabelled by PluModeSelect.
        /// </summary>
        public static Label[] lb_Urun_Text = new Label[11];
        public static Label[] lb_Acik_Text = new Label[10];
        public static Label lb_Arama = new Label();
        public static Label lb_UrunAdedi = new Label();
        public static Label lb_UrunAdedi_Text = new Label();
        private static Label lb_AltLimit = new Label();
        private static Label lb_UstLimit = new Label();

        //Textbox
        public static TextBox tb_SearchPlu = new TextBox();
        /// <summary>
        /// tb_PluLast shows the row count after a file or sheet import. Editing it reruns
        /// PluSearch, as the search box does.
        /// </summary>
        public static TextBox tb_PluLast = new TextBox();
        public static TextBox tb_AltLimit = new TextBox();
        public static TextBox tb_UstLimit = new TextBox();
        /// <summary>
        /// When rows come from the store, box i of tb_Urun_Text is filled from grid cell i+1,
        /// because cell 0 is the hidden key. In PluRecort mode it is filled from cell i. Box i of
        /// tb_Acik_Text comes from cell i+12.
        /// </summary>
        public static TextBox[] tb_Urun_Text = new TextBox[11];
        public static TextBox[] tb_Acik_Text = new TextBox[10];

        //Datagrid
        public static DataGridView dataGridView_Plu = new DataGridView();

        //Numeric
        public static int pluSel = 0;

        //enum
        public enum en_Plu { Plu_Id, SiraNo, Adi, Group, Code, Origin, LotNo, Price, BirimAgirlik, BArForm, EtikForm, Life, Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5, Aciklama6, Aciklama7, Aciklama8, Aciklama9, Aciklama10, PluSend, PluMode, Altlimit, UstLimit};

        //Bool
        private static bool bool_Insert = false;
        /// <summary>
        /// StartMdb stays true until Plu_Read has run its schema changes on the Access file once
        /// without an exception.
        /// </summary>
        private static bool StartMdb = true;



        /// <summary>
        /// Adds everything to grb_cntr and wires the handlers. It is the only place the labels and
        /// boxes in the arrays are created.
        /// </summary>
        public static void PluTool(Control grb_cntr)
        {
            // Both split containers get the same settings, with a horizontal split and the
            // splitter set to 229 pixels. The inner one is docked into the outer one's Panel1.
            spcon_PLU = new SplitContainer();
            spcon_PLU.Size = new Size(400, 565);
            spcon_PLU.Dock = DockStyle.Fill;
            spcon_PLU.Orientation = Orientation.Horizontal;
            spcon_PLU.SplitterDistance = 229;
            spcon_PLU.SplitterIncrement = 1;
            spcon_PLU.SplitterWidth = 4;
            spcon_PLU.TabIndex = 0;
            spcon_PLU.Panel1MinSize = 25;
            spcon_PLU.Panel2MinSize = 0;
            spcon_PLU.Panel2.BackColor = Color.SlateGray;
            spcon_PLU.Panel1.BackColor = Color.SteelBlue;
            spcon_PLU.BorderStyle = BorderStyle.Fixed3D;
            spcon_PLU.ForeColor = Color.Black;
            grb_cntr.Controls.Add(spcon_PLU);
            //Plu bölümü
            spcon_Plu_Grdw = new SplitContainer();
            spcon_Plu_Grdw.Size = new Size(400, 565);
            spcon_Plu_Grdw.Dock = DockStyle.Fill;
            spcon_Plu_Grdw.Orientation = Orientation.Horizontal;
            spcon_Plu_Grdw.SplitterDistance = 229;
            spcon_Plu_Grdw.SplitterIncrement = 1;
            spcon_Plu_Grdw.SplitterWidth = 4;
            spcon_Plu_Grdw.TabIndex = 0;
            spcon_Plu_Grdw.Panel1MinSize = 25;
            spcon_Plu_Grdw.Panel2MinSize = 0;
            spcon_Plu_Grdw.Panel2.BackColor = Color.SlateGray;
            spcon_Plu_Grdw.Panel1.BackColor = Color.SteelBlue;
            spcon_Plu_Grdw.BorderStyle = BorderStyle.Fixed3D;
            spcon_Plu_Grdw.ForeColor = Color.Black;
            spcon_PLU.Panel1.Controls.Add(spcon_Plu_Grdw);

            grb_PluIn.Location = new Point(4, 1);
            grb_PluIn.Size = new Size(317, 280);
            grb_PluIn.Text = "PluIn";
            spcon_Plu_Grdw.Panel1.Controls.Add(grb_PluIn);

            lb_UrunAdedi_Text.Location = new Point(5, 15);
            lb_UrunAdedi_Text.Text = ("Ürün Sı");
            grb_PluIn.Controls.Add(lb_UrunAdedi_Text);
            lb_UrunAdedi_Text.BringToFront();

            lb_UrunAdedi.Location = new Point(100, 15);
            lb_UrunAdedi.Text = "1";
            grb_PluIn.Controls.Add(lb_UrunAdedi);
            lb_UrunAdedi.BringToFront();

            cb_PluModeSelect.Location = new Point(140, 10);
            cb_PluModeSelect.Width = 140;
            grb_PluIn.Controls.Add(cb_PluModeSelect);
            cb_PluModeSelect.BringToFront();
            // Changing the mode only relabels fields 6 and 7 through PluModeSelect. The selected
            // index reaches the store only when a write or update runs.
            cb_PluModeSelect.SelectedIndexChanged += new EventHandler(cb_PluModeSelect_SelectedIndexChanged);

            SetAyar.lb_Create(grb_PluIn, lb_Urun_Count, "1", 290, 40, 22, 11);
            SetAyar.lb_Create(grb_PluIn, lb_Urun_Text,"03", 5 , 40, 22, 11);
            SetAyar.tb_Create(grb_PluIn, tb_Urun_Text, "tb_PluIn", 130, 35, 22, 156);
            // Captions for the 11 product labels come from the first 11 entries of
            // ZensaTo._TextStr. They are set again at the end of PluTool, together with the
            // description captions.
            for (int i = 0; i < 11; i++) { lb_Urun_Text[i].Text = ZensaTo._TextStr[i]; }
            //Plu Ayar
            grb_PluAcik.Location = new Point(350, 1);
            grb_PluAcik.Size = new Size(550, 280);
            spcon_Plu_Grdw.Panel1.Controls.Add(grb_PluAcik);

            lb_Arama.Location = new Point(30, 15);
            lb_Arama.Text = ("Arama");
            grb_PluAcik.Controls.Add(lb_Arama);
            lb_Arama.BringToFront();

            tb_SearchPlu.Location = new Point(100, 10);
            tb_SearchPlu.Size = new System.Drawing.Size(175, 20);
            tb_SearchPlu.Text = "";
            // Typing in the search box refilters the grid at once through
            // Tb_SearchPlu_TextChanged, except in PluRecort mode.
            tb_SearchPlu.TextChanged += new EventHandler(Tb_SearchPlu_TextChanged);

            lb_AltLimit.Location = new Point(30, 35);
            lb_AltLimit.Size = new Size(80, 25);
            lb_AltLimit.Text = ZensaTo._TextStr[30];
            grb_PluAcik.Controls.Add(lb_AltLimit);
            lb_AltLimit.BringToFront();

            tb_AltLimit.Location = new Point(100, 33);
            tb_AltLimit.Size = new Size(80, 20);
            tb_AltLimit.Text = "0";
            tb_AltLimit.TextAlign = HorizontalAlignment.Right;
            // Both limit boxes and product box 10 share Plu_TextChanged. That handler always
            // checks box 10, whichever box raised the event.
            tb_AltLimit.TextChanged += new EventHandler(Plu_TextChanged);
            grb_PluAcik.Controls.Add(tb_AltLimit);
            tb_AltLimit.BringToFront();

            lb_UstLimit.Location = new Point(200, 35);
            lb_UstLimit.Size = new Size(80, 25);
            lb_UstLimit.Text = ZensaTo._TextStr[31];
            grb_PluAcik.Controls.Add(lb_UstLimit);

            tb_UstLimit.Location = new Point(270, 33);
            tb_UstLimit.Size = new Size(80, 20);
            tb_UstLimit.Text = "0";
            tb_UstLimit.TextAlign = HorizontalAlignment.Right;
            tb_UstLimit.TextChanged += new EventHandler(Plu_TextChanged);
            grb_PluAcik.Controls.Add(tb_UstLimit);
            tb_UstLimit.BringToFront();
 
            tb_PluLast.Location = new Point(3, 10);
            tb_PluLast.Size = new System.Drawing.Size(90, 20);
            tb_PluLast.Text = "1";
            tb_PluLast.TextAlign = HorizontalAlignment.Right;
            tb_PluLast.TextChanged += new EventHandler(Tb_SearchPlu_TextChanged);
            grb_PluAcik.Controls.Add(tb_PluLast);
            tb_PluLast.BringToFront();

            cb_PluArama.Width = 200;
            // Choosing another search kind reapplies the filter with the current search text.
            cb_PluArama.SelectedIndexChanged += new EventHandler(Tb_SearchPlu_TextChanged);


            SetAyar.lb_Create(grb_PluAcik, lb_Acik_Count, "2", 515, 60, 22, 10);
            SetAyar.lb_Create(grb_PluAcik, lb_Acik_Text, "04", 5, 60, 22, 10);
            SetAyar.tb_Create(grb_PluAcik, tb_Acik_Text, "tb_PluAcik", 100, 55, 22, 410);

            // These are the length caps for each product box. Box 10 accepts 6 characters, and the
            // insert and the Access update remove its colons, so 12:30 is stored as 1230.
            tb_Urun_Text[0].MaxLength = 6;
            tb_Urun_Text[1].MaxLength = 16;
            tb_Urun_Text[2].MaxLength = 3;
            tb_Urun_Text[3].MaxLength = 12;
            tb_Urun_Text[4].MaxLength = 10;
            tb_Urun_Text[5].MaxLength = 5;
            tb_Urun_Text[6].MaxLength = 8;
            tb_Urun_Text[7].MaxLength = 8;
            tb_Urun_Text[8].MaxLength = 2;
            tb_Urun_Text[9].MaxLength = 2;
            tb_Urun_Text[10].MaxLength = 6;
            // Box 10 is the only product field that runs the Plu_TextChanged check.
            tb_Urun_Text[10].TextChanged += new EventHandler(Plu_TextChanged);

            dataGridView_Plu.ForeColor = Color.Black;
            dataGridView_Plu.DefaultCellStyle.Font = new Font("Consolas", 11);
            dataGridView_Plu.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Plu.ScrollBars = ScrollBars.Both;
            dataGridView_Plu.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The four grid events form the edit cycle. CellEnter highlights the cell and
            // re-enables row copying, SelectionChanged copies the row into the boxes, Return in
            // the last row appends a row, and CellEndEdit saves the edit.
            dataGridView_Plu.CellEndEdit += new DataGridViewCellEventHandler(DataGridView_Plu_CellEndEdit);
            dataGridView_Plu.CellEnter += new DataGridViewCellEventHandler(DataGridView_Plu_CellEnter);
            dataGridView_Plu.KeyDown += new KeyEventHandler(DataGridView_Plu_KeyDown);
            dataGridView_Plu.SelectionChanged += new EventHandler(DataGridView_Plu_SelectionChanged);
            spcon_Plu_Grdw.Panel2.Controls.Add(dataGridView_Plu);

            // Description captions come from _TextStr entries 11 to 20, right after the 11 product
            // captions.
            for (int i = 0; i < 11; i++) { lb_Urun_Text[i].Text = ZensaTo._TextStr[i]; }
            for (int i = 0; i < 10; i++) { lb_Acik_Text[i].Text = ZensaTo._TextStr[i + 11]; }
        }

        /// <summary>
        /// Inserts a new product built from all 21 boxes and the mode combo. It then reloads the
        /// grid and moves to the row at the old row count, which is where the new row lands if it
        /// sorts last.
        /// </summary>
        public static void buttonPluWrite()
        {
            // The count is captured before the insert, so after the reload the new row is looked
            // for at this index. For example, 7 rows beforehand means index 7.
            int rowCount = dataGridView_Plu.RowCount;
            try
            {
                // Set before the reload, so the SelectionChanged events raised by rebinding do not
                // overwrite the boxes. CellEnter clears it again.
                ZensaTo.bool_PluUpdate = true;
                string sql = "";
                // The two stores name their columns differently, with Access using numbered names
                // such as 01SiraNo. Values are appended in the order the names are listed, so a
                // column's place in this list decides which box feeds it.
                if (ZensaTo.Mdb_Sql) { sql = "insert into " + ZensaTo.tbl_Plu_db + "(01SiraNo,02Adi,04Group,05Code,06Origin,07Life,08Price,12BirimAgirlik,03BArForm,11EtikForm,10LotNo,13Aciklama1,14Aciklama2,15Aciklama3,16Aciklama4,17Aciklama5,18Aciklama6,19Aciklama7,20Aciklama8,21Aciklama9,22Aciklama10,PluMode) VALUES ('"; }
                else { sql = "insert into " + ZensaTo.DbFileName + "(SiraNo,Adi,BArForm,Group4,Code,Origin,Life,Price,LotNo,EtikForm,BirimAgirlik,Aciklama1,Aciklama2,Aciklama3,Aciklama4,Aciklama5,Aciklama6,Aciklama7,Aciklama8,Aciklama9,Aciklama10,PluMode) VALUES ('"; }

                // Each product box adds a quoted value followed by ','. Box 10 also loses its
                // colons, and SqlText doubles quotes, so it's becomes it''s.
                for (int i = 0; i < 11; i++) {
                    sql += (tb_Urun_Text[i] == tb_Urun_Text[10]) ? SqlText(tb_Urun_Text[i].Text.Replace(":", "")) + "','" : SqlText(tb_Urun_Text[i].Text) + "','";
                }
                // Descriptions do not go through SqlText here. Instead each apostrophe becomes a
                // backtick, so it's is stored as it`s.
                for (int i = 0; i < 10; i++) { sql += tb_Acik_Text[i].Text.Replace("'", "`") + "','"; }

                // Drops the trailing quote left by the last "','" so PluMode can be appended. Both
                // stores close with ")" and store the mode as a bare number, for example ...,'x',2).
                sql = sql.Substring(0, sql.Length - 1);
                sql += cb_PluModeSelect.SelectedIndex.ToString();

                // Access statements run against the file named by DbFileName. In the SQL branch,
                // DbFileName is the table named inside the statement, and Sql_Command receives no
                // file.
                if (ZensaTo.Mdb_Sql) dbApplication.Db_Command(ZensaTo.DbFileName, sql + ")", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());
                else dbApplication.Sql_Command(sql + ")", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());

                // Plu_Read with no argument first selects row 0, and the next lines then move to
                // the new row. If that index is out of range, the catch shows the duplicate
                // message only when the grid is empty, and otherwise shows nothing.
                Plu_Read();
                dataGridView_Plu.ClearSelection();
                // ClearSelection runs before CurrentCell is set so that a single row is selected,
                // which datagridview_txt_slc requires before it fills the boxes. It is called
                // directly because bool_PluUpdate blocks the SelectionChanged path.
                dataGridView_Plu.CurrentCell = dataGridView_Plu.Rows[rowCount].Cells[1];
                datagridview_txt_slc(rowCount.ToString());
            }
            catch (Exception)
            { if (dataGridView_Plu.RowCount < 1) Mesajlar.Msg_Mükerrer(ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString()); }
        }

        /// <summary>
        /// Writes every box, the mode and both limits over the current row, matched by the key in
        /// its hidden cell 0. It resets PluSend so the row falls under the not-sent search. Any
        /// error is shown with its full exception text.
        /// </summary>
        public static void buttonPluUpdate()
        {
            ZensaTo.bool_PluUpdate = true;
            try
            {
                // Cell 0 holds the store key, which is Plu_Id for Access and Id for SQL, the names
                // used in the where clauses below.
                int id01 = Convert.ToInt32(dataGridView_Plu.CurrentRow.Cells[0].Value);
                int tx01 = dataGridView_Plu.CurrentRow.Index;
                int i = 0;
                // Both branches read the product boxes in order through i++, then reset i to 0 for
                // the descriptions. The two stores list their columns in different orders, so the
                // same box index maps to a differently named column in each branch.
                if (ZensaTo.Mdb_Sql)
                {

                    // The Access descriptions escape quotes inline with the same doubling SqlText
                    // uses. PluSend is written as false here and as 0 in the SQL branch.
                    dbApplication.Db_Command(ZensaTo.DbFileName, "update " + ZensaTo.tbl_Plu_db + 
                        " set 01SiraNo='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',02Adi='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',04Group='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',05Code='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',06Origin='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',07Life='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',08Price='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',12BirimAgirlik='" + SqlText(tb_Urun_Text[i++].Text)+
                        "',03BArForm='" + SqlText(tb_Urun_Text[i++].Text)+
                        "',11EtikForm='" + SqlText(tb_Urun_Text[i++].Text)+
                        "',10LotNo='" + SqlText(tb_Urun_Text[i++].Text.Replace(":", "")) +
                        "',13Aciklama1='" + tb_Acik_Text[i = 0].Text.Replace("'", "''") +
                        "',14Aciklama2='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',15Aciklama3='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',16Aciklama4='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',17Aciklama5='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',18Aciklama6='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',19Aciklama7='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',20Aciklama8='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',21Aciklama9='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") +
                        "',22Aciklama10='" + tb_Acik_Text[i = (i + 1)].Text.Replace("'", "''") + "', PluSend= false , PluMode=" + cb_PluModeSelect.SelectedIndex.ToString() +", AltLimit='"+ SqlText(tb_AltLimit.Text)+ "', UstLimit='" + SqlText(tb_UstLimit.Text)+
                        "' where Plu_Id=" + id01.ToString (), "");
                }
                else
                { 
                    // The SQL branch writes PluMode and the limits too, as the Access one does.
                    dbApplication.Sql_Command("update " + ZensaTo.DbFileName + 
                        " set SiraNo='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Adi='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',BArForm='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Group4='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Code='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Origin='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Life='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',Price='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',LotNo='" + SqlText(tb_Urun_Text[i++].Text) +
                        "',EtikForm='" + SqlText(tb_Urun_Text[i++].Text)+
                        "',BirimAgirlik='" + SqlText(tb_Urun_Text[i++].Text)+
                        "',Aciklama1='" + SqlText(tb_Acik_Text[i = 0].Text) +
                        "',Aciklama2='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama3='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama4='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama5='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama6='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama7='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama8='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama9='" + SqlText(tb_Acik_Text[++i].Text) +
                        "',Aciklama10='" + SqlText(tb_Acik_Text[++i].Text) + "',PluSend= 0, PluMode=" + cb_PluModeSelect.SelectedIndex.ToString() + ", AltLimit='" + SqlText(tb_AltLimit.Text) + "', UstLimit='" + SqlText(tb_UstLimit.Text) + "' where Id=" + id01.ToString()
                        , "");
                }

                // The reload target comes from the sequence number in cell 1, not from the row
                // index. Sequence 5 selects index 4, which is the same row when the sorted numbers
                // run 1, 2, 3 without gaps. Values above 32767 throw and end in the error message.
                tx01 = Convert.ToInt16(dataGridView_Plu.SelectedRows[0].Cells[1].Value);
                Plu_Read(tx01 - 1);
            }
            catch (Exception ex)
            { MessageBox.Show("Hata Var : " + ex); }
        }

        /// <summary>
        /// Deletes only after a Yes to the confirmation. The statement is passed as a prefix ending
        /// in the key comparison, together with the grid and the progress bar, to the dbApplication
        /// helper for the active store. The grid is then reloaded.
        /// </summary>
        public static void buttonPluDelete()
        {
            dbApplication dbA = new dbApplication();
            DialogResult dialog = Mesajlar.Msg_Sorgu(DialogResult.Yes, ZensaTo.dt_Msg.Rows[10][ZensaTo.language].ToString());
            if (dialog == DialogResult.Yes)
            {
                if (ZensaTo.Mdb_Sql) dbA.select_dgv_Delete_Question(dataGridView_Plu, "delete from " + ZensaTo.tbl_Plu_db + " where Plu_Id=", ZensaTo.prgbar);
                else dbA.select_dgv_Delete_Question_sql(dataGridView_Plu, "delete from " + ZensaTo.DbFileName + " where Id=", ZensaTo.prgbar);
                Plu_Read();
            }
        }

        /// <summary>
        /// The search box, tb_PluLast and the search combo all share this handler. Nothing is
        /// filtered in PluRecort mode.
        /// </summary>
        private static void Tb_SearchPlu_TextChanged(object sender, EventArgs e)
        { if (ZensaTo.tabMod != (int)ZensaTo.en_TabMod.PluRecort) PluSearch(); }

        private static void Plu_TextChanged(object sender, EventArgs e)
        { Fonksiyon.Time24_59Kontrol(tb_Urun_Text[10]); }


        /// <summary>
        /// Sets a RowFilter on the default view of dt_PluIn, rebinds and reformats the grid,
        /// restores the row at pluSel and renames headers 7 and 8. Each of the three steps has its
        /// own try, so a failing filter or selection does not stop the rest.
        /// </summary>
        public static void PluSearch()
        {
            try
            {
                // Filters use the Access column names. A search by number converts the text first,
                // so 007 matches sequence 7, while non-numeric text throws and leaves the previous
                // filter and binding in place. Empty text under search 3 falls through to the
                // match-all filter.
                if (cb_PluArama.SelectedIndex == 1) ZensaTo.dt_PluIn.DefaultView.RowFilter = "[02Adi] like '" + tb_SearchPlu.Text + "%'";
                else if (cb_PluArama.SelectedIndex == 2) ZensaTo.dt_PluIn.DefaultView.RowFilter = "[05Code] like '" + tb_SearchPlu.Text + "%'";
                else if (cb_PluArama.SelectedIndex == 3 && tb_SearchPlu.Text != "") ZensaTo.dt_PluIn.DefaultView.RowFilter = "[01SiraNo] = '" + Convert.ToInt32(tb_SearchPlu.Text).ToString() + "'";
                else if (cb_PluArama.SelectedIndex == 4) ZensaTo.dt_PluIn.DefaultView.RowFilter = "[11EtikForm] like '" + tb_SearchPlu.Text + "%'";
                else if (cb_PluArama.SelectedIndex == 5) ZensaTo.dt_PluIn.DefaultView.RowFilter = "[PluSend] = 1";
                else if (cb_PluArama.SelectedIndex == 6) ZensaTo.dt_PluIn.DefaultView.RowFilter = "[PluSend] = 0";
                else ZensaTo.dt_PluIn.DefaultView.RowFilter = "[02Adi] like '%%'";

                // Binding the table rather than the view still shows the filtered rows, because
                // the grid binds through the table's default view.
                dataGridView_Plu.DataSource = ZensaTo.dt_PluIn;
                datagridview_PluVisible(dataGridView_Plu, ZensaTo._TextStr, lb_UrunAdedi);
            }
            catch (Exception) { }
            try
            {
                // pluSel can point past the end once the filter shrinks the rows. The exception is
                // ignored, and the grid keeps whatever the rebind selected.
                dataGridView_Plu.CurrentCell = dataGridView_Plu.Rows[pluSel].Cells[1];
                dataGridView_Plu.Rows[pluSel].Selected = true;
            }
            catch (Exception) { }
            try
            {
                // These lines run after datagridview_PluVisible, so these headers replace the ones
                // PluModeSelect set, whatever the device mode.
                dataGridView_Plu.Columns[7].HeaderText = ZensaTo._StrRapor[8];
                dataGridView_Plu.Columns[8].HeaderText = ZensaTo._TextStr[6] + " / " + ZensaTo._TextStr[7];
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Lays out a grid whose table holds the key, 11 product columns and 10 descriptions,
        /// followed by columns named AltLimit and UstLimit. The first missing column throws, and
        /// the rest of the layout, the count, the sort and the mode labels are skipped.
        /// </summary>
        private static void datagridview_PluVisible(DataGridView dgv, string[] _TextStr, Label lbl)
        {
            try
            {
                int i = 0;
                dgv.RowHeadersWidth = 30;
                dgv.ColumnHeadersHeight = 35;
                // Column 0, the store key, is hidden but kept, because buttonPluUpdate reads it
                // from cell 0.
                dgv.Columns[i].Visible = false; dgv.Columns[i++].HeaderText = "ID";
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 50; dgv.Columns[i++].HeaderText = _TextStr[0];
                dgv.Columns[i].Width = 140; dgv.Columns[i++].HeaderText = _TextStr[1];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 50; dgv.Columns[i++].HeaderText = _TextStr[2];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 100; dgv.Columns[i++].HeaderText = _TextStr[3];
                dgv.Columns[i].Width = 90; dgv.Columns[i++].HeaderText = _TextStr[4];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 60; dgv.Columns[i++].HeaderText = _TextStr[5];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 90; dgv.Columns[i++].HeaderText = _TextStr[6];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 90; dgv.Columns[i++].HeaderText = _TextStr[7];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 50; dgv.Columns[i++].HeaderText = _TextStr[8];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 50; dgv.Columns[i++].HeaderText = _TextStr[9];
                dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns[i].Width = 70; dgv.Columns[i++].HeaderText = _TextStr[10];

                // After the product columns i is 12, so the descriptions take columns 12 to 21
                // with captions _TextStr[11] to [20].
                for (int v = 0; v < 10; v++) dgv.Columns[i++].HeaderText = _TextStr[v + 11];
                // The limit columns are found by name, and the same captions are also copied onto
                // the limit labels in grb_PluAcik.
                dgv.Columns["AltLimit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns["AltLimit"].Width = 70; dgv.Columns["AltLimit"].HeaderText = lb_AltLimit.Text = _TextStr[30];
                dgv.Columns["UstLimit"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; dgv.Columns["UstLimit"].Width = 70; dgv.Columns["UstLimit"].HeaderText = lb_UstLimit.Text = _TextStr[31];

                lbl.Text = dgv.RowCount.ToString();
                // Sorting by column 1 gives sequence order, and on a bound grid the sort goes
                // through the bound view.
                dgv.Sort(dgv.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
                dgv.AllowUserToAddRows = false;
                PluModeSelect();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Copies one grid row into the boxes and the mode and limit fields, and records its index
        /// in pluSel. sel is a row index as text, and null means the current row. Boxes are filled
        /// only when exactly one row is selected. Any failure sets the mode combo to 0 and leaves
        /// the boxes as far as they got.
        /// </summary>
        public static void datagridview_txt_slc(string sel)
        {
            int selIndex = 0;
            try
            {
                // A null argument comes from CellEndEdit. It then uses the current row, the one
                // being edited.
                if (sel == null && dataGridView_Plu.CurrentRow != null) selIndex = pluSel = dataGridView_Plu.CurrentRow.Index;
                else selIndex = pluSel = Convert.ToInt32(sel);

                if (dataGridView_Plu.SelectedRows.Count == 1)
                {
                    for (int i = 0; i < 11; i++)
                    {
                        // In PluRecort mode the product fields start at cell 0. Otherwise cell 0
                        // is the hidden key and they start at cell 1.
                        int index = ZensaTo.tabMod==(int)ZensaTo.en_TabMod.PluRecort ? i: i + 1;
                        int sa = selIndex;
                        if (sa == 0 && dataGridView_Plu.RowCount > 1) sa = 0;
                        object value = dataGridView_Plu.Rows[sa].Cells[index].Value;
                        string PluValue = Convert.ToString(value) ?? string.Empty;
                        // Values are cut to at most 48 characters and trimmed. For example, a
                        // 60-character name keeps its first 48, and a null cell gives an empty
                        // box.
                        PluValue = (PluValue + new string(' ', 48)).Substring(0, 48).Trim();
                        tb_Urun_Text[i].Text = PluValue;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        // Descriptions start at cell 12 in either mode.
                        object value = dataGridView_Plu.Rows[selIndex].Cells[i + 12].Value;
                        tb_Acik_Text[i].Text = Convert.ToString(value)?.PadRight(48)?.Substring(0, 48).Trim() ?? string.Empty;
                    }

                    // PluMode, AltLimit and UstLimit are looked up by column name, so their
                    // position does not matter. A mode outside the combo's range throws, and the
                    // catch sets the combo to 0.
                    cb_PluModeSelect.SelectedIndex = Convert.ToInt16(dataGridView_Plu.Rows[selIndex].Cells["PluMode"].Value);
                    tb_AltLimit.Text = Convert.ToString((dataGridView_Plu.Rows[selIndex].Cells["AltLimit"].Value)) ?? "0";
                    tb_UstLimit.Text = Convert.ToString((dataGridView_Plu.Rows[selIndex].Cells["UstLimit"].Value)) ?? "0";
                }
            }
            catch (Exception) { cb_PluModeSelect.SelectedIndex = 0; }

            // The count is refreshed even when nothing was selected or the copy failed.
            lb_UrunAdedi.Text = dataGridView_Plu.RowCount.ToString();
            // The product name of the grid row at pluSel is shown on the report indicator, in the
            // grid's sort order.
            try { ConnectRapor.lb_Gosterge_PluName.Text = dataGridView_Plu.Rows[pluSel].Cells[2].Value.ToString(); } catch (Exception) { }
        }

        /// <summary>
        /// Uses the first selected row, or row 0 when none is selected. While
        /// ZensaTo.bool_PluUpdate is set, a reload's selection changes leave the boxes alone.
        /// </summary>
        private static void DataGridView_Plu_SelectionChanged(object sender, EventArgs e)
        {
            string rowIndex = "0";
            try { rowIndex = dataGridView_Plu.SelectedRows[0].Index.ToString(); } catch (Exception) { }
            try { if (!ZensaTo.bool_PluUpdate) datagridview_txt_slc(rowIndex); }
            catch (Exception) { }
        }

        /// <summary>
        /// Return on the last row appends a table row with 1 in the first column and the next
        /// sequence number in the second, for example 6 when 5 rows show. It also sets bool_Insert,
        /// so the following CellEndEdit inserts instead of updating. Without a current cell, a
        /// self-closing message is shown.
        /// </summary>
        private static void DataGridView_Plu_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int rwcnt = dataGridView_Plu.RowCount;
                int rw = dataGridView_Plu.CurrentCell.RowIndex;
                if (e.KeyCode == Keys.Return && rwcnt == (rw + 1)) { ZensaTo.dt_PluIn.Rows.Add(new object[] { 1, (rwcnt + 1) }); dataGridView_Plu.DataSource = ZensaTo.dt_PluIn; bool_Insert = true; }
            }
            catch (Exception) { Mesajlar.AutoClosingMessageBox.Show(ZensaTo.MesajBaslik, "Datagrid Not Select", ZensaTo.beklemeSuresi); }
        }

        /// <summary>
        /// Colours the entered cell red and the rest of its row grey as selection colours. It
        /// clears ZensaTo.bool_PluUpdate so that later selection changes copy rows into the boxes
        /// again.
        /// </summary>
        private static void DataGridView_Plu_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView_Plu.CurrentCell.Selected = true;
            for (int i = 0; i < dataGridView_Plu.ColumnCount; i++) { dataGridView_Plu.CurrentCell.OwningRow.Cells[i].Style.SelectionBackColor = Color.Gray; }
            dataGridView_Plu.CurrentCell.Style.SelectionBackColor = Color.Red;
            ZensaTo.bool_PluUpdate = false;
        }

        /// <summary>
        /// Outside PluRecort mode, the edited row is first copied into the boxes, so the boxes
        /// carry the grid edit to the store. Then either PluInsert runs, after a Return-added row,
        /// or buttonPluUpdate writes the whole row. The update path returns early, but bool_Insert
        /// is already false there.
        /// </summary>
        private static void DataGridView_Plu_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try { if ((int)ZensaTo.en_TabMod.PluRecort != ZensaTo.tabMod) { datagridview_txt_slc(null); if (bool_Insert) PluInsert(); else { buttonPluUpdate(); return; } } }
            catch (Exception) { }
            bool_Insert = false;
        }

        /// <summary>
        /// Stores only the sequence and name of the newest row. The sequence is the row count and
        /// the name is cell 2 of the last row, so with 6 rows it inserts SiraNo 6. Only the Access
        /// store is written here.
        /// </summary>
        public static void PluInsert()
        {
            int rowCount = dataGridView_Plu.RowCount;
            try { if (ZensaTo.Mdb_Sql) dbApplication.Db_Command(ZensaTo.DbFileName, "insert into " + ZensaTo.tbl_Plu_db + "(01SiraNo,02Adi) VALUES ('" + rowCount.ToString() + "','" + SqlText(dataGridView_Plu.Rows[rowCount - 1].Cells[2].Value.ToString()) + "')", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString()); }
            catch (Exception) { System.Windows.Forms.MessageBox.Show("Kayıtta hata var girilen değerleri kontrol ediniz: "); }
        }

        /// <summary>
        /// Doubles each apostrophe so the value can sit inside quotes in a statement, for example
        /// it's becomes it''s. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }


        /// <summary>
        /// Reloads dt_PluIn from the active store and binds it. It then selects, focuses and
        /// scrolls to hedefSatirIndex when that is a valid row index. A negative or too large index
        /// leaves the selection to the binding.
        /// </summary>
        public static void Plu_Read(int hedefSatirIndex = 0)
        {
            try
            {
                // On the first Access read of the run, adds the PluSend, PluMode and limit columns
                // and drops PluKgAdet. All five commands share one try, so StartMdb is cleared
                // only if none of them throws, and otherwise the next read tries again.
                if (ZensaTo.Mdb_Sql && StartMdb)
                {
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD PluSend YesNo ", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD PluMode integer", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 DROP PluKgAdet YesNo", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD AltLimit varchar(10)", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD UstLimit varchar(10)", "");
                    StartMdb = false;
                }

            }
            catch (Exception) { }




            // Rows come back ordered by sequence number for both stores; the SQL table names it
            // SiraNo.
            string sql = "Select * from " + (ZensaTo.Mdb_Sql ? ZensaTo.tbl_Plu_db + " order by [01SiraNo]" : ZensaTo.DbFileName + " order by SiraNo") + " asc";
            // The Access connection string is built from the folder, file and password held in
            // ZensaTo. The SQL reader is passed null instead of a connection string.
            if (ZensaTo.Mdb_Sql)
            {
                string Mdb_File_Cnn = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ZensaTo.Dll_Klasor + ZensaTo.DbFileName + ";Jet OLEDB:Database Password=" + ZensaTo.DbPass + "";
                ZensaTo.dt_PluIn = dbApplication.DataTable_Read(Mdb_File_Cnn, sql);
            }
            else
            {
                ZensaTo.dt_PluIn = dbApplication.DataTable_Read_Sql(null, sql);
            }
            try { dataGridView_Plu.DataSource = ZensaTo.dt_PluIn; } catch (Exception) { }

            // FirstDisplayedScrollingRowIndex brings the chosen row to the top of the visible
            // rows.
            if (hedefSatirIndex >= 0 && hedefSatirIndex < dataGridView_Plu.Rows.Count)
            {
                dataGridView_Plu.ClearSelection();
                dataGridView_Plu.Rows[hedefSatirIndex].Selected = true;
                dataGridView_Plu.CurrentCell = dataGridView_Plu.Rows[hedefSatirIndex].Cells[1];
                dataGridView_Plu.FirstDisplayedScrollingRowIndex = hedefSatirIndex;
            }
        }

        /// <summary>
        /// Turns a numeric cell into 8 digits without its decimal point. With a dot as the
        /// separator, 12.5 becomes 125 and then 00000125. An empty cell counts as 0, and anything
        /// unparsable gives 00000000. Parsing and ToString use the current culture, and only a dot
        /// is removed. Longer results are not cut here.
        /// </summary>
        private static string Str_BirimConvert(DataGridView dgw, int rw, int cl)
        {
            string returnValue = "";
            try { returnValue = Convert.ToDouble(dgw.Rows[rw].Cells[cl].Value.ToString() == "" ? "0" : dataGridView_Plu.Rows[rw].Cells[cl].Value).ToString().Replace(".", "").PadLeft(8, '0'); }
            catch (Exception) { returnValue = "00000000"; }
            return returnValue;
        }

        /// <summary>
        /// Writes every grid row, sorted by sequence, to FileNameRc as one line each, replacing any
        /// existing file, and then reapplies the column layout. The Turkish ISO-8859-9 code page is
        /// used here, while DatagridAl reads with windows-1254.
        /// </summary>
        public static void PluRecordFile(string FileNameRc)
        {
            try { dataGridView_Plu.Sort(dataGridView_Plu.Columns[1], System.ComponentModel.ListSortDirection.Ascending); } catch (Exception) { }
            FileStream prw = new FileStream(FileNameRc, FileMode.Create, FileAccess.Write);
            Encoding enc = Encoding.GetEncoding("iso-8859-9");
            StreamWriter sw = new StreamWriter(prw, enc);

            try
            {
                // An exception from Plu_Doldur ends the loop. The file keeps the lines written so
                // far, and the exception reaches the caller, skipping the layout call.
                for (int i = 0; i < dataGridView_Plu.Rows.Count; i++)
                {
                    sw.WriteLine(Plu_Doldur(i, dataGridView_Plu));
                }
                sw.Flush();
            }
            // A row that cannot be written still lets go of the file.
            finally { sw.Close(); }
            datagridview_PluVisible(dataGridView_Plu, ZensaTo._TextStr, lb_UrunAdedi);
        }

        /// <summary>
        /// Builds one record from row rs using cell 1 onward, with each field padded to a fixed
        /// width and followed by ~. Padding never cuts, so a longer value pushes every later field
        /// along. When all fields fit, the mode flag sits at offset 576, AltLimit at 578 and
        /// UstLimit at 589. Thirty-nine u characters fill offsets 600 to 638, and the last value
        /// sits at 639, which are the offsets DatagridAl reads.
        /// </summary>
        public static string Plu_Doldur(int rs, DataGridView dgv)
        {
            // Starting at 1 skips the store key in cell 0.
            int i = 1;
            // Numeric fields are zero-padded on the left, so 7 becomes 00007, and text fields are
            // space-padded on the right.
            string Plus = dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(5, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(16, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(3, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(12, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(10, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(5, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(8, '0') + "~";
            // Cell 8 goes through Str_BirimConvert and is cut to its first 8 characters.
            Plus += Str_BirimConvert(dgv, rs, i++).PadLeft(8, '0').Substring(0, 8) + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(2, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(2, '0') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadLeft(4, '0') + "~";
            // The ten description fields are 48 characters each, the same width
            // datagridview_txt_slc cuts the boxes to.
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            Plus += dgv.Rows[rs].Cells[i++].Value.ToString().PadRight(48, ' ') + "~";
            // This flag is 1 when the mode is 3 and 0 otherwise.
            Plus += (dataGridView_Plu.Rows[rs].Cells["PluMode"].Value.ToString() == "3" ? "1" : "0") +"~";
            Plus += dataGridView_Plu.Rows[rs].Cells["AltLimit"].Value.ToString().PadLeft(10, '0') + "~";
            Plus += dataGridView_Plu.Rows[rs].Cells["UstLimit"].Value.ToString().PadLeft(10, '0') + "~";
            // A filler of 39 u characters. DatagridAl treats a u at the first position of a field
            // as empty.
            Plus += "u".PadRight(39, 'u');
            // After the fields i is 22, so the closing value is cell 23, which is PluMode in
            // en_Plu's numbering. An empty PluMode writes 0 instead.
            Plus += (dataGridView_Plu.Rows[rs].Cells["PluMode"].Value.ToString() == "" ? "0" : dataGridView_Plu.Rows[rs].Cells[i + 1].Value.ToString()) + "~";
            return Plus;
        }

        public static void cb_PluModeSelect_SelectedIndexChanged(object sender, EventArgs e)
        { PluModeSelect(); }


        /// <summary>
        /// Relabels field labels 6 and 7 and grid headers 7 and 8 from the device mode in
        /// ZensaTo.cb_DP_Mod and the product mode. Texts from dt_lng are cut to 18 characters, or
        /// 15 for mode 4, and trimmed.
        /// </summary>
        private static void PluModeSelect()
        {
            try
            {
                if (ZensaTo.cb_DP_Mod.SelectedIndex == 0) //eğer Scale sec
                {
                    // With device mode 0, the labels and headers take language rows 53 and 54
                    // whatever the product mode.
                    dataGridView_Plu.Columns[7].HeaderText = lb_Urun_Text[6].Text = ZensaTo.dt_lng.Rows[53][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    dataGridView_Plu.Columns[8].HeaderText = lb_Urun_Text[7].Text = ZensaTo.dt_lng.Rows[54][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                }
                else
                {
                    dataGridView_Plu.Columns[7].HeaderText = ZensaTo._StrRapor[8];
                    dataGridView_Plu.Columns[8].HeaderText = ZensaTo._TextStr[6] + " / " + ZensaTo._TextStr[7];
                    // Modes 1 and 3 show _TextStr[6] on label 7, and modes 0 and 2 show
                    // _TextStr[7]. Mode 4 changes only label 7, and any other index leaves both
                    // labels as they were.
                    switch (cb_PluModeSelect.SelectedIndex)
                    {
                        case 1: //netOnly
                        case 3: //TareNetOnly
                            lb_Urun_Text[6].Text = ZensaTo._StrRapor[8];
                            lb_Urun_Text[7].Text = ZensaTo._TextStr[6];
                            break;
                        case 0:
                        case 2:
                            lb_Urun_Text[6].Text = ZensaTo._StrRapor[8];
                            lb_Urun_Text[7].Text = ZensaTo._TextStr[7]; //Gross=option
                            break;
                        case 4:
                            lb_Urun_Text[7].Text = ZensaTo.dt_lng.Rows[166][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim(); //Birim Adet
                            break;
                    }
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Asks for an .xls or .xlsx file and fills the grid, unbound, from its URUNLER sheet. The
        /// grid gets 21 data columns plus PluMode, AltLimit and UstLimit, with a row 0 of header
        /// combos inserted on top.
        /// </summary>
        public static void DatagridAlExcel()
        {
            using (OpenFileDialog openFileDialog1 = new OpenFileDialog { Filter = "Exel 97-2003 Workbook|*.xls|Excel workbook|*.xlsx" })
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // FileShare.ReadWrite lets the file be read while another program has it open
                    // for writing.
                    using (var stream = File.Open(openFileDialog1.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        // ZensaTo.excel_wps selects ExcelDataReader, which takes column names from
                        // the sheet's first row. Otherwise the dbApplication reader queries
                        // [URUNLER$].
                        if (ZensaTo.excel_wps)
                        {
                            using (var reader = ExcelDataReader.ExcelReaderFactory.CreateReader(stream))
                            {
                                var result = reader.AsDataSet(new ExcelDataReader.ExcelDataSetConfiguration()
                                {
                                    ConfigureDataTable = _ => new ExcelDataReader.ExcelDataTableConfiguration()
                                    { UseHeaderRow = true }
                                });

                                ZensaTo.dt_PluIn = result.Tables["URUNLER"];
                                // No such sheet: an empty table and the message, as the other reader gives.
                                if (ZensaTo.dt_PluIn == null) { ZensaTo.dt_PluIn = new System.Data.DataTable(); Mesajlar.Msg_Mükerrer("URUNLER Tablosu bulunamadı."); }
                            }
                        }
                        else
                        {
                            ZensaTo.dt_PluIn = dbApplication.DataTable_Read_Excel(openFileDialog1.FileName, "Select * From [URUNLER$]", "URUNLER Tablosu bulunamadı.");

                        }
                        // The binding is dropped first because a bound grid does not allow
                        // Rows.Clear or a ColumnCount change.
                        dataGridView_Plu.DataSource = null; dataGridView_Plu.Rows.Clear(); dataGridView_Plu.ColumnCount = 24;
                        // Column names come from the sheet while it has columns, and from _TextStr
                        // for any of the first 21 it lacks.
                        for (int i = 0; i < 21; i++)
                        { if (i < ZensaTo.dt_PluIn.Columns.Count) dataGridView_Plu.Columns[i].Name = ZensaTo.dt_PluIn.Columns[i].ToString(); else dataGridView_Plu.Columns[i].Name = ZensaTo._TextStr[i]; }
                        dataGridView_Plu.Columns[21].Name = "PluMode"; dataGridView_Plu.Columns[22].Name = "AltLimit"; dataGridView_Plu.Columns[23].Name = "UstLimit";
                        // Each row copies sheet columns 0 to 20 into cells 0 to 20. A sheet with
                        // fewer columns throws out of the method.
                        for (int i = 0; i < ZensaTo.dt_PluIn.Rows.Count; i++)
                        {
                            dataGridView_Plu.Rows.Add();
                            for (int j = 0; j < 21; j++) { dataGridView_Plu.Rows[i].Cells[j].Value = ZensaTo.dt_PluIn.Rows[i][j]; }
                            try
                            {
                                // Mode and limits come from sheet columns 22 to 24, so sheet
                                // column 21 is not copied. A sheet without them throws here, and
                                // the catch sets all three to 0.
                                dataGridView_Plu.Rows[i].Cells["PluMode"].Value = ZensaTo.dt_PluIn.Rows[i][22].ToString() == null ? "0" : ZensaTo.dt_PluIn.Rows[i][22];
                                dataGridView_Plu.Rows[i].Cells["AltLimit"].Value = ZensaTo.dt_PluIn.Rows[i][23].ToString() == null ? "0" : ZensaTo.dt_PluIn.Rows[i][23];
                                dataGridView_Plu.Rows[i].Cells["UstLimit"].Value = ZensaTo.dt_PluIn.Rows[i][24].ToString() == null ? "0" : ZensaTo.dt_PluIn.Rows[i][24];
                            }
                            catch (Exception)
                            {
                                dataGridView_Plu.Rows[i].Cells["PluMode"].Value = 0;
                                dataGridView_Plu.Rows[i].Cells["AltLimit"].Value = 0;
                                dataGridView_Plu.Rows[i].Cells["UstLimit"].Value = 0;
                            }
                        }
                        // Row 0 is inserted after the data and turned into header combos, so data
                        // rows start at index 1.
                        try { dataGridView_Plu.Rows.Insert(0, 1); AddHeaders(dataGridView_Plu, dataGridView_Plu.ColumnCount); }
                        catch (Exception) { }
                        // tb_PluLast gets the row count including the header row, so 50 data rows
                        // show 51.
                        try { tb_PluLast.Text = dataGridView_Plu.RowCount.ToString(); tb_Urun_Text[0].Text = "0"; }
                        catch (Exception) { tb_PluLast.Text = "1000"; }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid, unbound, with the store's column names minus the key. Unless FileName
        /// is the literal Dosya Adi, it then fills the grid from a fixed-width text file with one
        /// product per line. blAyikla chooses which start and length pair of
        /// TextAyikla._Text_Location is used. dt_PluIn must already hold the store's columns,
        /// including PluMode, AltLimit and UstLimit.
        /// </summary>
        public static void DatagridAl(string FileName, bool blAyikla)
        {
            int sayisi = 21;
            dataGridView_Plu.DataSource = null; dataGridView_Plu.Rows.Clear(); dataGridView_Plu.ColumnCount = 24;
            for (int i = 0; i < sayisi; i++) { dataGridView_Plu.Columns[i].Name = ZensaTo.dt_PluIn.Columns[i + 1].ToString(); }
            dataGridView_Plu.Columns[21].Name = ZensaTo.dt_PluIn.Columns["PluMode"].ToString();
            dataGridView_Plu.Columns[22].Name = ZensaTo.dt_PluIn.Columns["AltLimit"].ToString();
            dataGridView_Plu.Columns[23].Name = ZensaTo.dt_PluIn.Columns["UstLimit"].ToString();
            // Row 0 is added empty now and becomes the header combos at the end, so the first line
            // read goes to row 1.
            dataGridView_Plu.Rows.Add();

            if (FileName != "Dosya Adi")
            {
                try
                {
                    int Okunan = 0;
                    using (StreamReader reader = new StreamReader(FileName, Encoding.GetEncoding("windows-1254")))
                    {
                        string readLine = string.Empty;
                        while ((readLine = reader.ReadLine()) != null)
                        {
                            Okunan++;
                            dataGridView_Plu.Rows.Add();
                            for (int i = 0; i < sayisi; i++)
                            {
                                // Each field is cut by start and length, and its leading zeros are
                                // removed, so 00007 becomes 7 and 00000 becomes empty. A line too
                                // short for a field throws to the outer catch, which stops reading
                                // and shows a message, but the rows read so far stay.
                                dataGridView_Plu.Rows[Okunan].Cells[i].Value = readLine.Substring(TextAyikla._Text_Location[i, blAyikla ? 0 : 2], TextAyikla._Text_Location[i, blAyikla ? 1 : 3]).TrimStart('0');
                            }
                            try
                            {
                                // These offsets match Plu_Doldur's layout: the mode at 639 and the
                                // limits at 578 and 589, each 10 wide. A u at the first position
                                // means empty and gives 0. A line too short for the mode leaves
                                // the limits empty and takes the mode from cb_PluModeSelect.
                                dataGridView_Plu.Rows[Okunan].Cells["PluMode"].Value = readLine.Substring(639, 1) == "u" ? "0" : readLine.Substring(639, 1);
                                dataGridView_Plu.Rows[Okunan].Cells["AltLimit"].Value = readLine.Substring(578, 1) == "u" ? "0" : readLine.Substring(578, 10);
                                dataGridView_Plu.Rows[Okunan].Cells["UstLimit"].Value = readLine.Substring(589, 1) == "u" ? "0" : readLine.Substring(589, 10);
                            }
                            catch (Exception)
                            {
                                dataGridView_Plu.Rows[Okunan].Cells["PluMode"].Value = cb_PluModeSelect.SelectedIndex.ToString();
                            }
                        }
                        reader.Close();
                    }
                    Mesajlar.Msg_Mükerrer("ürünler alındı");
                }
                catch (Exception) { Mesajlar.Msg_Mükerrer(ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString()); }
            }
            // AddHeaders runs even when no file was read, turning the lone row 0 into header
            // combos.
            AddHeaders(dataGridView_Plu, dataGridView_Plu.ColumnCount);
            try { tb_PluLast.Text = dataGridView_Plu.RowCount.ToString(); tb_Urun_Text[0].Text = "1"; }
            catch (Exception) { tb_PluLast.Text = "1000"; }

        }

        /// <summary>
        /// Turns row 0 into a header row. Each column gets a combo cell listing every caption,
        /// preset to its own, so column 5 shows _TextStr[5] and columns 21 to 23 show PluMode and
        /// the two limit captions. colCount must be at least 24, and _TextStr must hold at least
        /// colCount-1 entries.
        /// </summary>
        public static void AddHeaders(DataGridView dataGridView, int colCount)
        {
            int ix = 0;
            for (int colIndex = 0; colIndex < colCount; colIndex++)
            {
                DataGridViewComboBoxCell comboCell = new DataGridViewComboBoxCell();

                // The caption list is rebuilt with the same contents for each column, and each
                // combo cell gets its own copy in its items.
                string[] val = new string[colCount];
                for (int ih = 0; ih < colCount - 1; ih++)
                {
                    val[ih] = ZensaTo._TextStr[ih];
                }
                val[21] = "PluMode";
                val[22] = ZensaTo._TextStr[30];
                val[23] = ZensaTo._TextStr[31];


                comboCell.Items.AddRange(val);
                dataGridView[colIndex, 0] = comboCell;

                // ix counts up with the columns, so column k gets val[k]. At the last column ix is
                // set to colCount-1, which gives that column the last entry.
                comboCell.Value = val[ix < colCount - 1 ? ix++ : ix = colCount - 1];
            }
        }
        #endregion


    }
}
