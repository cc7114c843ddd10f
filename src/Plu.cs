/*
 * Builds and runs a WinForms screen for editing PLU records held in the shared DataTable
 * ZensaTo.dt_PluIn, stored either in a Jet MDB file or on an SQL server depending on
 * ZensaTo.Mdb_Sql. PluTool must run first: it places the split container, the two group boxes, the
 * label and textbox arrays and the grid into a caller's control and hooks the grid and search
 * events. Plu_Read loads and binds the table, PluSearch filters its DefaultView, and picking a
 * grid row copies its cells into the 21 textboxes, which the write, update and delete actions turn
 * into SQL before reloading. PluRecordFile exports rows as fixed-width '~'-separated lines built
 * by Plu_Doldur, and DatagridAl reads such lines back into an unbound grid. All state lives in
 * static fields, and the flags bool_PluUpdate and bool_Insert coordinate the grid event handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.OleDb;
using RenlaNex.Class;

namespace RenlaNex
{
    /// <summary>
    /// Plu Store Class
    /// </summary>
    class Plu
    {
        /// <summary>
        /// PLU grubu içersindeki nesnelerin oluşturulduğu bölümü
        /// </summary>
        /// <param name="grb_cntr"></param>
        public static void PluTool(System.Windows.Forms.Control grb_cntr)
        {

            ///
            /// Plu sayfasını grupları için Sündürme nesnesi 20131130
            /// 
            splitContainer_PLU.Size = new System.Drawing.Size(400, 565);
            // Fill docking makes the container take the parent's size once it is added to grb_cntr
            // below, so the Size above only applies until then.
            splitContainer_PLU.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer_PLU.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // With horizontal orientation this is the height of Panel1, which holds both group
            // boxes and the grid; Panel2 may shrink to nothing because Panel2MinSize is 0.
            splitContainer_PLU.SplitterDistance = 229;
            splitContainer_PLU.SplitterIncrement = 1;
            splitContainer_PLU.SplitterWidth = 4;
            splitContainer_PLU.TabIndex = 0;
            splitContainer_PLU.Panel1MinSize = 25;
            splitContainer_PLU.Panel2MinSize = 0;
            splitContainer_PLU.Panel2.BackColor = Color.SlateGray;
            splitContainer_PLU.Panel1.BackColor = Color.SteelBlue;
            splitContainer_PLU.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer_PLU.ForeColor = System.Drawing.Color.Black;
            grb_cntr.Controls.Add(splitContainer_PLU);

            //
            // grb_UrunIn
            // 
            grb_PluIn.Location = new System.Drawing.Point(4, 1);
            grb_PluIn.Size = new System.Drawing.Size(317, 280);
            grb_PluIn.Text = "PluIn";
            splitContainer_PLU.Panel1.Controls.Add(grb_PluIn);

            //
            // lb_Urun_Count 
            // 
            lb_UrunAdedi_Text.Location = new System.Drawing.Point(5, 15);
            lb_UrunAdedi_Text.Text = "Ürün Sı";
            grb_PluIn.Controls.Add(lb_UrunAdedi_Text); lb_UrunAdedi_Text.BringToFront();
            // The initial "1" is a placeholder; datagridview_PluVisible and datagridview_txt_slc
            // overwrite it with the grid's RowCount.
            lb_UrunAdedi.Location = new System.Drawing.Point(100, 15);
            lb_UrunAdedi.Text = "1";
            grb_PluIn.Controls.Add(lb_UrunAdedi); lb_UrunAdedi.BringToFront();

            //
            // cb_Birim Tipi combo box
            // 20131130 cBox
            cb_PluModeSelect.Location = new System.Drawing.Point(140, 10);
            cb_PluModeSelect.Width = 140;
            grb_PluIn.Controls.Add(cb_PluModeSelect); cb_PluModeSelect.BringToFront();
            // Changing the PLU mode relabels lb_Urun_Text 6 and 7, and grid headers 7 and 8,
            // through PluModeSelect.
            cb_PluModeSelect.SelectedIndexChanged += new EventHandler(cb_PluModeSelect_SelectedIndexChanged);


            //Birim tipi textbox
            // Plu 10
            RenlaNex.Class.SetAyar.lb_Create(grb_PluIn, lb_Urun_Count, "1", 290, 40, 22, 11);
            RenlaNex.Class.SetAyar.lb_Create(grb_PluIn, lb_Urun_Text, "03", 5, 40, 22, 11);
            RenlaNex.Class.SetAyar.tb_Create(grb_PluIn, tb_Urun_Text, "tb_PluIn", 130, 35, 22, 156);
            // Label i takes _TextStr[i]; datagridview_PluVisible uses the same slots 0–10 as
            // headers for grid columns 1–11, so form labels and grid headers stay aligned.
            for (int ix = 0; ix < 11; ix++) { lb_Urun_Text[ix].Text = ZensaTo._TextStr[ix]; }

            ///
            /// Plu listesi
            /// 
            grb_PluAcik.Location = new System.Drawing.Point(350, 1);
            grb_PluAcik.Size = new System.Drawing.Size(550, 280);
            splitContainer_PLU.Panel1.Controls.Add(grb_PluAcik);

            //Arama nesnesi Label
            lb_Arama.Location = new System.Drawing.Point(30, 15);
            lb_Arama.Text = "Arama";
            grb_PluAcik.Controls.Add(lb_Arama); lb_Arama.BringToFront();
            //Arama nesnesi TextBox
            tb_SearchPlu.Location = new System.Drawing.Point(100, 10);
            tb_SearchPlu.Size = new System.Drawing.Size(175, 20);
            tb_SearchPlu.Text = "";
            // The search box, tb_PluLast and the filter combo share one handler, so a change in
            // any of them reruns PluSearch.
            tb_SearchPlu.TextChanged += new EventHandler(Tb_SearchPlu_TextChanged);
            //Max PluCreate Line Count 
            tb_PluLast.Location = new System.Drawing.Point(3, 10);
            tb_PluLast.Size = new System.Drawing.Size(90, 20);
            tb_PluLast.Text = "1";
            tb_PluLast.TextAlign = HorizontalAlignment.Right;
            tb_PluLast.TextChanged += new EventHandler(Tb_SearchPlu_TextChanged);   //2017.01.08
            grb_PluAcik.Controls.Add(tb_PluLast); tb_PluLast.BringToFront();
            //Filtreleme Combobox 

            cb_PluArama.Width = 200;
            // PluSearch reads SelectedIndex 1–6 of this combo as filters; any other index shows
            // all rows.
            cb_PluArama.SelectedIndexChanged += new EventHandler(Tb_SearchPlu_TextChanged);

            //PLU  sıra numarası
            RenlaNex.Class.SetAyar.lb_Create(grb_PluAcik, lb_Acik_Count, "2", 515, 60, 22, 10);
            //PLU  açıklama textbox
            RenlaNex.Class.SetAyar.lb_Create(grb_PluAcik, lb_Acik_Text, "04", 5, 60, 22, 10);
            // One 410 px box per description line; their labels take _TextStr[11..20].
            RenlaNex.Class.SetAyar.tb_Create(grb_PluAcik, tb_Acik_Text, "tb_PluAcik", 100, 55, 22, 410);
            for (int ix = 0; ix < 10; ix++) { lb_Acik_Text[ix].Text = ZensaTo._TextStr[ix + 11]; }

            // Most limits equal the widths Plu_Doldur pads each field to on export (16, 3, 12, 10,
            // 5, 8, 8, 2, 2); box 10 accepts 6 characters and loses its ':' characters when
            // buttonPluWrite saves it.
            tb_Urun_Text[0].MaxLength = 6; tb_Urun_Text[1].MaxLength = 16; tb_Urun_Text[2].MaxLength = 3; tb_Urun_Text[3].MaxLength = 12; tb_Urun_Text[4].MaxLength = 10; tb_Urun_Text[5].MaxLength = 5;
            tb_Urun_Text[6].MaxLength = 8; tb_Urun_Text[7].MaxLength = 8; tb_Urun_Text[8].MaxLength = 2; tb_Urun_Text[9].MaxLength = 2; tb_Urun_Text[10].MaxLength = 6;
            // Only box 10 is checked by Fonksiyon.Time24_59Kontrol, on every edit.
            tb_Urun_Text[10].TextChanged += new EventHandler(Plu_TextChanged);

            ///
            /// datagridview_Plu
            /// 
            dataGridView_Plu.Location = new System.Drawing.Point(2, 283);
            dataGridView_Plu.Size = new System.Drawing.Size(907, 280);
            dataGridView_Plu.ForeColor = System.Drawing.Color.Black;
            dataGridView_Plu.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Plu.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            // Bottom docking overrides the Location above and keeps the grid under the two group
            // boxes in Panel1.
            dataGridView_Plu.Dock = System.Windows.Forms.DockStyle.Bottom;
            // CellEndEdit writes edits back to the database, CellEnter re-enables row copying,
            // KeyDown appends rows on Enter and SelectionChanged fills the boxes from the chosen
            // row.
            dataGridView_Plu.CellEndEdit += new DataGridViewCellEventHandler(DataGridView_Plu_CellEndEdit);
            dataGridView_Plu.CellEnter += new DataGridViewCellEventHandler(DataGridView_Plu_CellEnter);
            dataGridView_Plu.KeyDown += new KeyEventHandler(DataGridView_Plu_KeyDown);
            dataGridView_Plu.SelectionChanged += new EventHandler(DataGridView_Plu_SelectionChanged);
            splitContainer_PLU.Panel1.Controls.Add(dataGridView_Plu);


            // Plu tab dil desteği
            for (int ix = 0; ix < 11; ix++) { lb_Urun_Text[ix].Text = ZensaTo._TextStr[ix]; }
            for (int ix = 0; ix < 10; ix++) { lb_Acik_Text[ix].Text = ZensaTo._TextStr[ix + 11]; }
        }

        /// <summary>
        /// PLU kaydet butonu programlama alanı    
        /// </summary>
        public static void buttonPluWrite()
        {
            // The row count before inserting serves as the new row's index after reload; for
            // example, with 5 rows the new record is selected at index 5.
            int sel = dataGridView_Plu.RowCount;
            try
            {
                // This flag stops DataGridView_Plu_SelectionChanged from copying rows into the
                // boxes while Plu_Read rebinds; DataGridView_Plu_CellEnter clears it again.
                ZensaTo.bool_PluUpdate = true;
                string str = "";
                // Values are positional: box i goes to the i-th listed column, so these lists, the
                // textbox order and the statements in buttonPluUpdate have to change together. The
                // MDB table uses number-prefixed column names and the SQL table plain names.
                if (ZensaTo.Mdb_Sql) str = "insert into " + ZensaTo.tbl_Plu_db + "(01SiraNo,02Adi,04Group,05Code,06Origin,07Life,08Price,12BirimAgirlik,03BArForm,11EtikForm,10LotNo,13Aciklama1,14Aciklama2,15Aciklama3,16Aciklama4,17Aciklama5,18Aciklama6,19Aciklama7,20Aciklama8,21Aciklama9,22Aciklama10,PluMode) VALUES ('";
                else str = "insert into " + ZensaTo.DbFileName + "(SiraNo,Adi,BArForm,Group4,Code,Origin,Life,Price,LotNo,EtikForm,BirimAgirlik,Aciklama1,Aciklama2,Aciklama3,Aciklama4,Aciklama5,Aciklama6,Aciklama7,Aciklama8,Aciklama9,Aciklama10,PluMode) VALUES ('";


                for (int ix = 0; ix < 11; ix++)
                {
                    // The reference comparison is true only for box 10, whose ':' characters are
                    // dropped ("12:30" becomes "1230"); single quotes are doubled so they stay
                    // inside the SQL literal.
                    str += (tb_Urun_Text[ix] == tb_Urun_Text[10] ? tb_Urun_Text[ix].Text.Replace(":", "") : tb_Urun_Text[ix].Text).Replace("'", "''") + "','";
                }
                for (int ix = 0; ix < 10; ix++)
                {
                    // In descriptions a single quote becomes a backtick instead of being doubled.
                    str += tb_Acik_Text[ix].Text.Replace("'", "`") + "','";
                }
                // Each value leaves "','" behind, and cutting the last character leaves "...',".
                // The PluMode index is then appended unquoted as an integer, and the call below
                // adds ")", so mode 2 ends as "...'desc',2)".
                str = str.Substring(0, str.Length - 1);
                str += cb_PluModeSelect.SelectedIndex.ToString();

                // The dt_Msg row 3 text in the current language goes to the command helper
                // together with the statement.
                if (ZensaTo.Mdb_Sql) dbApplication.Db_Command(ZensaTo.DbFileName, str + ")", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());
                else dbApplication.Sql_Command(str + ")", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());
                Plu_Read();

                dataGridView_Plu.ClearSelection();
                // If the row count did not grow, Rows[sel] is out of range and control goes to the
                // catch, which shows a message only when the grid is empty.
                dataGridView_Plu.CurrentCell = dataGridView_Plu.Rows[sel].Cells[1];
                // Passing the index as text makes datagridview_txt_slc use it instead of
                // CurrentRow and store it in pluSel.
                datagridview_txt_slc(sel.ToString());
            }
            catch (Exception) { if (dataGridView_Plu.RowCount < 1) Mesajlar.Msg_Mükerrer(ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString()); }
        }

        /// <summary>
        /// PLU güncelle butonu programlama alanı
        /// </summary>
        public static void buttonPluUpdate()
        {
            // As in buttonPluWrite, this blocks SelectionChanged from refilling the boxes during
            // the reload.
            ZensaTo.bool_PluUpdate = true;
            try
            {
                // Column 0 holds the record id, which is hidden in the grid; a missing current row
                // or a non-numeric id throws and ends in the message box below.
                int id = Convert.ToInt32(dataGridView_Plu.CurrentRow.Cells[0].Value);
                int i = 0;
                // i walks tb_Urun_Text 0–10 through post-increments evaluated left to right, then
                // is reset with i = 0 for the description boxes. PluSend is cleared, so the row
                // shows under PluSearch's "PluSend = 0" filter; in this branch box 10 also loses
                // its ':' as in the insert.
                if (ZensaTo.Mdb_Sql)
                    dbApplication.Db_Command(ZensaTo.DbFileName, "update " + ZensaTo.tbl_Plu_db + " set 01SiraNo='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',02Adi='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',04Group='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',05Code='" + tb_Urun_Text[i++].Text.Replace("'", "''")
                       + "',06Origin='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',07Life='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',08Price='" + tb_Urun_Text[i++].Text.Replace("'", "''")
                       + "',12BirimAgirlik='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',03BArForm='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',11EtikForm='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',10LotNo='" + tb_Urun_Text[i++].Text.Replace(":", "").Replace("'", "''") + "',13Aciklama1='" + tb_Acik_Text[i = 0].Text.Replace("'", "''")
                       + "',14Aciklama2='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',15Aciklama3='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',16Aciklama4='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',17Aciklama5='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''")
                       + "',18Aciklama6='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',19Aciklama7='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',20Aciklama8='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "',21Aciklama9='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''")
                       + "',22Aciklama10='" + tb_Acik_Text[i = i + 1].Text.Replace("'", "''") + "', PluSend= false , PluMode=" + cb_PluModeSelect.SelectedIndex.ToString() + " where Plu_Id=" + id.ToString(), "");
                else
                    dbApplication.Sql_Command("update " + ZensaTo.DbFileName + " set SiraNo='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Adi='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',BArForm='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Group4='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Code='" + tb_Urun_Text[i++].Text.Replace("'", "''")
                        + "',Origin='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Life='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Price='" + tb_Urun_Text[i++].Text.Replace("'", "''")
                        + "',LotNo='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',EtikForm='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',BirimAgirlik='" + tb_Urun_Text[i++].Text.Replace("'", "''") + "',Aciklama1='" + tb_Acik_Text[i = 0].Text.Replace("'", "''") + "',Aciklama2='" + tb_Acik_Text[++i].Text.Replace("'", "''")
                        + "',Aciklama3='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama4='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama5='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama6='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama7='" + tb_Acik_Text[++i].Text.Replace("'", "''")
                        + "',Aciklama8='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama9='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',Aciklama10='" + tb_Acik_Text[++i].Text.Replace("'", "''") + "',PluSend= 0, PluMode=" + cb_PluModeSelect.SelectedIndex.ToString() + " where Id=" + id.ToString(), "");
                // Reloading makes the grid and dt_PluIn reflect the updated row.
                Plu_Read();
            }
            catch (System.Exception ee) { MessageBox.Show("Hata Var : " + ee); }
        }

        /// <summary>
        /// PLU sil butonu programlama alanı   
        /// </summary>
        public static void buttonPluDelete()
        {
            // The confirmation text comes from dt_Msg row 10, and only a Yes answer deletes.
            dbApplication dbapp = new dbApplication();
            if (Mesajlar.Msg_Sorgu(DialogResult.Yes, ZensaTo.dt_Msg.Rows[10][ZensaTo.language].ToString()) == DialogResult.Yes)
            {
                // The helpers receive the grid, a statement ending at the id comparison and the
                // shared progress bar; they take the id values from the grid.
                if (ZensaTo.Mdb_Sql) dbapp.select_dgv_Delete_Question(dataGridView_Plu, "delete from " + ZensaTo.tbl_Plu_db + " where Plu_Id=", ZensaTo.prgbar);
                else dbapp.select_dgv_Delete_Question_sql(dataGridView_Plu, "delete from " + ZensaTo.DbFileName + " where Id=", ZensaTo.prgbar);
                // Reloading removes the deleted rows from the grid.
                Plu_Read();
            }
        }
        /// <summary>
        /// Ignored while ZensaTo.tabMod is 21, the same test DataGridView_Plu_CellEndEdit uses;
        /// otherwise every text or index change refilters the grid.
        /// </summary>
        private static void Tb_SearchPlu_TextChanged(object sender, EventArgs e)
        {
            if (ZensaTo.tabMod != 21)
                PluSearch();
        }

        /// <summary>
        /// Checks box 10 on every edit; the same box has its ':' removed when saved.
        /// </summary>
        private static void Plu_TextChanged(object sender, EventArgs e)
        {
            Fonksiyon.Time24_59Kontrol(tb_Urun_Text[10]);
        }
        /// <summary>
        /// PLU search metodunun basladığı alan  
        /// </summary>   
        public static void PluSearch()
        {
            // Filtering works on the DefaultView of dt_PluIn, so the DataTable itself is
            // unchanged, and a Plu_Read reload replaces the table and the filter with it.
            try
            {
                // Text filters match by prefix: "ap" becomes "[02Adi] like 'ap%'", with quotes
                // doubled. Index 0 and unhandled indexes use the '%%' pattern, which matches any
                // name.
                if (cb_PluArama.SelectedIndex == 1)    /* Adı   */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[02Adi] like '" + tb_SearchPlu.Text.Replace("'", "''") + "%'";
                else if (cb_PluArama.SelectedIndex == 2)    /* Code   */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[05Code] like '" + tb_SearchPlu.Text.Replace("'", "''") + "%'";
                else if (cb_PluArama.SelectedIndex == 3 && tb_SearchPlu.Text != "")   /* PluId   */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[01SiraNo] = '" + Convert.ToInt32(tb_SearchPlu.Text).ToString() + "'";
                else if (cb_PluArama.SelectedIndex == 4)   /* Etiket Form   */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[11EtikForm] like '" + tb_SearchPlu.Text.Replace("'", "''") + "%'";
                else if (cb_PluArama.SelectedIndex == 5)    /* Gonderildi  */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[PluSend] = 1";
                else if (cb_PluArama.SelectedIndex == 6)    /* Bekliyor   */
                    ZensaTo.dt_PluIn.DefaultView.RowFilter = "[PluSend] = 0";
                else ZensaTo.dt_PluIn.DefaultView.RowFilter = "[02Adi] like '%%'";

                // Rebinding and then calling datagridview_PluVisible reapplies headers, widths,
                // sort order and the row count.
                dataGridView_Plu.DataSource = ZensaTo.dt_PluIn;
                datagridview_PluVisible(dataGridView_Plu, ZensaTo._TextStr, lb_UrunAdedi);
            }
            catch (Exception) { }

            try
            {
                // pluSel is the row last copied by datagridview_txt_slc; after filtering it may be
                // out of range, and then the selection is left as it is.
                dataGridView_Plu.CurrentCell = dataGridView_Plu.Rows[pluSel].Cells[1];
                dataGridView_Plu.Rows[pluSel].Selected = true;
            }
            catch (Exception) { }
            try
            {
                // Columns 7 and 8 get generic headers here; PluModeSelect may replace them
                // depending on ZensaTo.cb_DP_Mod.
                dataGridView_Plu.Columns[7].HeaderText = ZensaTo._StrRapor[8];
                dataGridView_Plu.Columns[8].HeaderText = ZensaTo._TextStr[6] + " / " + ZensaTo._TextStr[7];

            }
            catch (Exception) { }
        }

        /// <summary>
        /// PLU datagridview generate alanı   
        /// </summary>    
        /// <param name="dgv"></param>    
        /// <param name="_TextStr"></param>
        /// <param name="lbl"></param>    
        private static void datagridview_PluVisible(DataGridView dgv, string[] _TextStr, Label lbl)
        {
            try
            {
                // Assumes the bound layout of column 0 as id, 1–11 as product fields and 12–21 as
                // descriptions, the same indexes datagridview_txt_slc reads. Any exception, for
                // example from fewer columns, stops the formatting at that point and is swallowed.
                int ix = 0;
                dgv.RowHeadersWidth = 30; dgv.ColumnHeadersHeight = 35;
                // Each post-increment of ix moves to the next column, so each statement pair
                // formats one column.
                dgv.Columns[ix].Visible = false;  dgv.Columns[ix++].HeaderText = "ID";
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 50; dgv.Columns[ix++].HeaderText = _TextStr[0];
                dgv.Columns[ix].Width = 140; dgv.Columns[ix++].HeaderText = _TextStr[1];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 50; dgv.Columns[ix++].HeaderText = _TextStr[2];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 100; dgv.Columns[ix++].HeaderText = _TextStr[3];
                dgv.Columns[ix].Width = 90; dgv.Columns[ix++].HeaderText = _TextStr[4];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 60; dgv.Columns[ix++].HeaderText = _TextStr[5];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 90; dgv.Columns[ix++].HeaderText = _TextStr[6];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 90; dgv.Columns[ix++].HeaderText = _TextStr[7];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 50; dgv.Columns[ix++].HeaderText = _TextStr[8];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 50; dgv.Columns[ix++].HeaderText = _TextStr[9];
                dgv.Columns[ix].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgv.Columns[ix].Width = 70; dgv.Columns[ix++].HeaderText = _TextStr[10];
                // Description columns take headers _TextStr[11..20], like their form labels.
                for (int iy = 0; iy < 10; iy++) { dgv.Columns[ix++].HeaderText = _TextStr[iy + 11]; }
                lbl.Text = dgv.RowCount.ToString();
                // Sorting by column 1, the sequence, fixes the row order regardless of the
                // DataTable's order.
                dgv.Sort(dgv.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
                // Users cannot add rows directly; DataGridView_Plu_KeyDown adds them to the
                // DataTable instead.
                dgv.AllowUserToAddRows = false;
                // Mode-specific headers come last so they override the generic ones set above.
                PluModeSelect();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// PLU Grid görüntüsüne göre datayı küçültüp panellere aktarıyoruz fonksiyonun basladığı alan  
        /// </summary>
        public static void datagridview_txt_slc(string sel)
        {
            int rw = 0;
            try
            {
                // With sel null the current row is used; otherwise sel is parsed as the row index.
                // Either way pluSel is updated so PluSearch can restore the selection.
                if (sel == null && dataGridView_Plu.CurrentRow != null) rw = pluSel = dataGridView_Plu.CurrentRow.Index; else rw = pluSel = Convert.ToInt32(sel);
                // Copying happens only when exactly one row is selected.
                if (dataGridView_Plu.SelectedRows.Count == 1)
                {                 
                        // Grid column ix+1 feeds box ix. Padding to 48 and cutting to 48 caps each
                        // value at 48 characters, and Trim removes the padding, so "Apple" stays
                        // "Apple"; DBNull cells give empty text.
                        for (int ix = 0; ix < 11; ix++) tb_Urun_Text[ix].Text = dataGridView_Plu.Rows[rw].Cells[ix + 1].Value.ToString().PadRight(48).Substring(0, 48).Trim(' ');
                        // Descriptions come from grid columns 12–21.
                        for (int ix = 0; ix < 10; ix++) tb_Acik_Text[ix].Text = dataGridView_Plu.Rows[rw].Cells[ix + 12].Value.ToString().PadRight(48).Substring(0, 48).Trim(' ');

                        // A DBNull or non-numeric PluMode throws, and the catch sets mode 0,
                        // leaving the boxes already copied filled.
                        if (dataGridView_Plu.CurrentRow != null) cb_PluModeSelect.SelectedIndex = Convert.ToInt32(dataGridView_Plu.Rows[rw].Cells["PluMode"].Value);
                    }
            }
            catch (Exception) { cb_PluModeSelect.SelectedIndex = 0; } //2015-04-14 cb_Birim Tipi hata giderildi
            // The count is refreshed even when copying failed.
            lb_UrunAdedi.Text = dataGridView_Plu.RowCount.ToString();
        }

        /// <summary>
        /// PLU item değiştiğinde  datagrid satır seçimi fonk. çağiriliyor  
        /// </summary>    
        private static void DataGridView_Plu_SelectionChanged(object sender, EventArgs e)
        {
            // With nothing selected, the default "0" makes datagridview_txt_slc read row 0.
            String sel = "0";
            try { sel = dataGridView_Plu.SelectedRows[0].Index.ToString(); }
            catch (Exception) { }
            // Skipped while bool_PluUpdate is set by a write or update, so reloads do not
            // overwrite the boxes.
            try { if (!ZensaTo.bool_PluUpdate) datagridview_txt_slc(sel); }
            catch (Exception) { }
        }

        private static void DataGridView_Plu_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter on the last row appends a DataTable row whose first two columns are 1 and
                // the next sequence number: with 5 rows, Enter on index 4 adds sequence 6.
                int lastCnt = dataGridView_Plu.RowCount;
                int sel = dataGridView_Plu.CurrentCell.RowIndex;
                if (e.KeyCode == Keys.Return && lastCnt == sel + 1)
                {
                    // add Grid empty Row 
                    ZensaTo.dt_PluIn.Rows.Add(1, lastCnt + 1);
                    dataGridView_Plu.DataSource = ZensaTo.dt_PluIn;
                    // The next CellEndEdit inserts instead of updating.
                    bool_Insert = true;
                }
            }
            catch (Exception) { Mesajlar.AutoClosingMessageBox.Show(ZensaTo.MesajBaslik, "Datagrid Not Select", ZensaTo.beklemeSuresi); }
        }

        /// <summary>
        /// Datagrid cell enter event 
        /// </summary>
        private static void DataGridView_Plu_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Colours the selected row gray and the current cell red. Clearing bool_PluUpdate lets
            // the next selection change copy its row into the boxes again.
            dataGridView_Plu.CurrentCell.Selected = true;
            for (int ix = 0; ix < dataGridView_Plu.ColumnCount; ix++) dataGridView_Plu.SelectedRows[0].Cells[ix].Style.SelectionBackColor = Color.Gray;
            dataGridView_Plu.CurrentCell.Style.SelectionBackColor = Color.Red;
            ZensaTo.bool_PluUpdate = false;
        }

        /// <summary>
        /// PLU updete datagridview_cellendedit fonksiyonu
        /// </summary>    
        private static void DataGridView_Plu_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // With tabMod 21 no write-back happens, as in the search handler.
                if (21 != ZensaTo.tabMod)
                {
                    int row1 = dataGridView_Plu.CurrentCell.RowIndex;
                    int col1 = dataGridView_Plu.CurrentCell.ColumnIndex;
                    // The edited row goes into the boxes first because buttonPluUpdate takes its
                    // values from them.
                    datagridview_txt_slc(null);

                    // bool_Insert is reset after this block in every case, so only the first edit
                    // after a KeyDown append goes through PluInsert.
                    if (bool_Insert) // insert mode
                        PluInsert();
                    else//update record
                        buttonPluUpdate();
                }
            }
            catch (Exception) { }
            bool_Insert = false;    // datagrid insert mode
        }
        /// <summary>
        /// Writes only when Mdb_Sql is set: the row count becomes the sequence number and column 2
        /// of the last grid row the name. With 6 rows it inserts SiraNo '6' with the name from row
        /// index 5.
        /// </summary>
        public static void PluInsert()
        {
            int sel = dataGridView_Plu.RowCount;
            try
            {
                if (ZensaTo.Mdb_Sql) dbApplication.Db_Command(ZensaTo.DbFileName, "insert into " + ZensaTo.tbl_Plu_db +
                    "(01SiraNo,02Adi) VALUES ('" + sel.ToString() + "','" + dataGridView_Plu.Rows[sel - 1].Cells[2].Value.ToString().Replace("'", "''") + "')", ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());
            }
            catch (Exception)
            {
                MessageBox.Show("Kayıtta hata var girilen değerleri kontrol ediniz: ");
            }
        }
        /// <summary>
        /// On the first MDB read PLU_01 gains PluSend and PluMode and drops PluKgAdet. StartMdb is
        /// cleared only after all three commands return, so if one throws they are all tried again
        /// on the next read.
        /// </summary>
        public static void Plu_Read()
        {
            try
            {
                if (ZensaTo.Mdb_Sql && StartMdb)
                {
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD PluSend YesNo ", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD PluMode integer", "");
                    dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 DROP PluKgAdet YesNo", "");
                    StartMdb = false;
                }
            }
            catch (Exception) { }
            // Sorting by the sequence number ([01SiraNo], SiraNo on the server) on read makes the
            // grid's row index match the sequence order right after loading.
            string sql = "Select * from " + (ZensaTo.Mdb_Sql ? ZensaTo.tbl_Plu_db + " order by [01SiraNo]" : ZensaTo.DbFileName + " order by SiraNo") + " asc";
            // MDB files open through the Jet OLE DB provider from Dll_Klasor + DbFileName with the
            // DbPass password; the SQL path passes null as the first argument to
            // DataTable_Read_Sql.
            if (ZensaTo.Mdb_Sql)
                ZensaTo.dt_PluIn = dbApplication.DataTable_Read("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ZensaTo.Dll_Klasor + ZensaTo.DbFileName + ";Jet OLEDB:Database Password=" + ZensaTo.DbPass, sql);
            else
                ZensaTo.dt_PluIn = dbApplication.DataTable_Read_Sql(null, sql);

            // The new table replaces dt_PluIn, so earlier DefaultView filters are gone until
            // PluSearch runs again.
            try { dataGridView_Plu.DataSource = ZensaTo.dt_PluIn; } catch (Exception) { }
        }
        /// <summary>
        /// Empty cells count as 0; the number is converted, its '.' removed and it is zero-padded
        /// to 8. With '.' as the decimal separator, 12.5 gives "125" and then "00000125", and any
        /// failure gives "00000000".
        /// </summary>
        private static string Str_BirimConvert(DataGridView dgw, int rw, int cl)
        {
            string stBirimFiyat = "";
            try { stBirimFiyat = Convert.ToDouble(dgw.Rows[rw].Cells[cl].Value.ToString() == "" ? "0" : dataGridView_Plu.Rows[rw].Cells[cl].Value).ToString().Replace(".", "").PadLeft(8, '0'); }
            catch (Exception) { stBirimFiyat = "00000000"; }
            return stBirimFiyat;
        }
        /// <summary>
        /// Sorts by sequence first so file lines follow that order, then writes one Plu_Doldur line
        /// per grid row.
        /// </summary>
        public static void PluRecordFile(string FileNameRc)
        {
            try { dataGridView_Plu.Sort(dataGridView_Plu.Columns[1], System.ComponentModel.ListSortDirection.Ascending); }
            catch (Exception) { }

            // FileMode.Create empties an existing file, and the text is written in ISO-8859-9.
            FileStream fileStream = new FileStream(FileNameRc, FileMode.Create, FileAccess.Write);
            Encoding uniEncoding = Encoding.GetEncoding("iso-8859-9");
            StreamWriter sw = new StreamWriter(fileStream, uniEncoding);

            try
            {
                for (int i = 0; i < dataGridView_Plu.Rows.Count; i++)
                {
                    sw.WriteLine(Plu_Doldur(i, dataGridView_Plu));
                }
                sw.Flush();
            }
            // A row that cannot be written still lets go of the file.
            finally { sw.Close(); }
            // Headers and widths are reapplied after the sort.
            datagridview_PluVisible(dataGridView_Plu, ZensaTo._TextStr, lb_UrunAdedi);

        }
        /// <summary>
        /// Builds one record of 22 '~'-terminated segments from columns 1–21 of row rs: numbers are
        /// zero-padded on the left and text is space-padded on the right. Padding never shortens a
        /// value, so the offsets below hold only while each value fits its width.
        /// </summary>
        public static string Plu_Doldur(int rs, DataGridView dgv)
        {
            int j = 1;
            // Example: sequence "7" gives "00007~", and a name "Apple" gives "Apple", 11 spaces,
            // then "~".
            string str = dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(5, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(16, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(3, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(12, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(10, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(5, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(8, '0') + "~";
            // Column 8 goes through Str_BirimConvert and is cut to exactly 8 digits.
            str += Str_BirimConvert(dgv, rs, j++).PadLeft(8, '0').Substring(0, 8) + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(2, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(2, '0') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadLeft(4, '0') + "~";
            // Each of the ten descriptions takes 48 characters plus '~'; with the first eleven
            // fields taking 86, the descriptions end at offset 576.
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            str += dgv.Rows[rs].Cells[j++].Value.ToString().PadRight(48, ' ') + "~";
            // j is 22 here. The tail is '1' when PluMode is "3" and '0' otherwise (offset 576),
            // then 62 'u' characters (577–638). At offset 639 comes '0' for an empty PluMode or
            // else column 23 (j + 1), which en_Plu names PluMode; DatagridAl reads that offset
            // back.
            str += (dataGridView_Plu.Rows[rs].Cells["PluMode"].Value.ToString() == "3" ? "1" : "0") + "u".PadRight(62, 'u') +
                (dataGridView_Plu.Rows[rs].Cells["PluMode"].Value.ToString() == "" ? "0" : dataGridView_Plu.Rows[rs].Cells[j + 1].Value.ToString()) + "~"; 
            return str;
        }

        public static void cb_PluModeSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            PluModeSelect();
        }
        /// <summary>
        /// With ZensaTo.cb_DP_Mod at index 0, headers 7/8 and labels 6/7 come from dt_lng rows 53
        /// and 54, cut to 18 characters; otherwise headers are generic and the labels follow the
        /// PLU mode. Mode 3 sets label 7 to _TextStr[6] and mode 2 to _TextStr[7]; mode 4 changes
        /// only label 7, cut to 15 characters, and no selection (-1) leaves both labels as they
        /// are.
        /// </summary>
        private static void PluModeSelect()
        {
            //  0 = Adet / Toplam Ağırlık 
            //  1 = Kg/ Adet
            //  2 = Adet / Birim Ağırlık
            //  3 = Adet / Kg      
            //  4 = Adet Etiket Create 
            try
            {
                if (ZensaTo.cb_DP_Mod.SelectedIndex == 0)
                {
                    // The chained assignment puts the same text in the grid header and the form
                    // label.
                    dataGridView_Plu.Columns[7].HeaderText = lb_Urun_Text[6].Text = ZensaTo.dt_lng.Rows[53][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    dataGridView_Plu.Columns[8].HeaderText = lb_Urun_Text[7].Text = ZensaTo.dt_lng.Rows[54][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                }
                else
                {
                    dataGridView_Plu.Columns[7].HeaderText = ZensaTo._StrRapor[8];
                    dataGridView_Plu.Columns[8].HeaderText = ZensaTo._TextStr[6] + " / " + ZensaTo._TextStr[7]; 
                    switch (cb_PluModeSelect.SelectedIndex)
                    {
                        case 1:
                        case 3:
                            lb_Urun_Text[6].Text = ZensaTo._StrRapor[8];
                            lb_Urun_Text[7].Text = ZensaTo._TextStr[6];
                            break;
                        case 0:
                        case 2:
                            lb_Urun_Text[6].Text = ZensaTo._StrRapor[8];
                            lb_Urun_Text[7].Text = ZensaTo._TextStr[7];
                            break;
                        case 4:
                            lb_Urun_Text[7].Text = ZensaTo.dt_lng.Rows[166][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
                            break;
                        default:                         
                            break;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// usb den dosya okuyup datagridview 'e ekliyoruz rapor alma
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="blAyikla"></param>
        public static void DatagridAl(string FileName, bool blAyikla)
        {
            // Unbinds the grid and builds 22 unbound columns named after dt_PluIn columns 1–21
            // plus PluMode, so dt_PluIn must already be loaded. Row 0 holds the header combo cells
            // from AddHeaders, and file lines start at row 1.
            int Mx = 21;
            dataGridView_Plu.DataSource = null;
            dataGridView_Plu.Rows.Clear();
            dataGridView_Plu.ColumnCount = Mx + 1;
            for (int ix = 0; ix < Mx; ix++) dataGridView_Plu.Columns[ix].Name = ZensaTo.dt_PluIn.Columns[ix + 1].ToString();
            dataGridView_Plu.Columns[Mx].Name = ZensaTo.dt_PluIn.Columns["PluMode"].ToString();
            dataGridView_Plu.Rows.Add();
            // The literal "Dosya Adi" means no file is read; only the header row is built.
            if (FileName != "Dosya Adi")
            {
                try
                {
                    int i = 0;

                    // The file is read as Windows-1254 text, one grid row per line.
                    using (StreamReader file = new StreamReader(FileName, Encoding.GetEncoding("windows-1254")))

                    // read the content of file till the End of File
                    // and assign it to a string variable which will be the sum of data in the file
                    {
                        string contentOfTheFile = string.Empty;

                        while ((contentOfTheFile = file.ReadLine()) != null)
                        {
                            // l counts lines from 1, which is also the row index because row 0
                            // holds the headers.
                            int l = ++i;
                            dataGridView_Plu.Rows.Add();
                            for (int ix = 0; ix < Mx; ix++)
                            {
                                // TextAyikla._Text_Location gives each field's start and length,
                                // taken from columns 0/1 when blAyikla is true and 2/3 otherwise.
                                // Leading zeros are trimmed, so "00007" becomes "7" and an
                                // all-zero field becomes empty.
                                dataGridView_Plu.Rows[l].Cells[ix].Value =
                                    contentOfTheFile.Substring(TextAyikla._Text_Location[ix, blAyikla ? 0 : 2], TextAyikla._Text_Location[ix, blAyikla ? 1 : 3]).TrimStart(new char[] { '0' });
                            }
                            ///
                            /// PLU Tri Mode 
                            /// 
                            try
                            {
                                // Offset 639 is where Plu_Doldur writes the mode. A 'u' there
                                // gives an empty mode, and a line shorter than 640 characters
                                // throws and takes the combo's current index instead.
                                dataGridView_Plu.Rows[l].Cells["PluMode"].Value =
                                    contentOfTheFile.Substring(639, 1) == "u" ? "" : contentOfTheFile.Substring(639, 1);
                            }
                            catch (Exception) { dataGridView_Plu.Rows[l].Cells["PluMode"].Value = cb_PluModeSelect.SelectedIndex.ToString(); }
                        }
                        /// / reading operation completed
                        /// / close the file

                        file.Close();
                    }
                }
                catch (Exception)
                { Mesajlar.Msg_Mükerrer(ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString()); }
            }
            // Header combos go into row 0 after the data rows are in place.
            AddHeaders(dataGridView_Plu, dataGridView_Plu.ColumnCount);

            try
            {
                // RowCount includes the header row. Assigning tb_PluLast raises its TextChanged
                // handler, which runs PluSearch and rebinds the grid to dt_PluIn unless
                // ZensaTo.tabMod is 21.
                tb_PluLast.Text = dataGridView_Plu.RowCount.ToString();
                tb_Urun_Text[0].Text = "1";
            }
            catch (Exception) { tb_PluLast.Text = "1000"; }
        }

        /// <summary>
        /// Puts a combo cell in row 0 of each column, listing _TextStr[0..rwcnt-2] plus "PluMode",
        /// and each column gets its own list. Column j starts on item j and the last column on
        /// "PluMode", so with rwcnt 22 columns 0–20 show _TextStr[0..20] and column 21 shows
        /// "PluMode".
        /// </summary>
        public static void AddHeaders(DataGridView dataGridView, int rwcnt)
        {
            int i = 0;
            for (int j = 0; j < rwcnt; j++)
            {
                DataGridViewComboBoxCell dataGridViewCbc = new DataGridViewComboBoxCell();
                string[] colArray = new string[rwcnt];
                for (int c = 0; c < rwcnt - 1; c++) colArray[c] = ZensaTo._TextStr[c];
                colArray[rwcnt - 1] = "PluMode";
                dataGridViewCbc.DataSource = colArray;
                dataGridView[j, 0] = dataGridViewCbc;
                // i rises with j up to rwcnt - 1, where the ternary holds it on the last item.
                dataGridViewCbc.Value = dataGridViewCbc.Items[i < rwcnt - 1 ? i++ : i = rwcnt - 1];
            }
        }

        //组件定义区  
        public static SplitContainer splitContainer_PLU = new SplitContainer();

        /* #region Panel GroupBox  */
        public static GroupBox grb_PluAcik = new GroupBox(); //PLU watch list 
        /// <summary>
        /// grb_PluIn holds the product fields; grb_PluAcik holds the descriptions and the search
        /// controls.
        /// </summary>
        public static GroupBox grb_PluIn = new GroupBox();   //PLU watch list 

        /* #region  Find and UpdateInsert Combobox */
        public static ComboBox cb_PluModeSelect = new ComboBox();
        /// <summary>
        /// Selects the filter PluSearch applies.
        /// </summary>
        public static ComboBox cb_PluArama = new ComboBox();
        /// <summary>
        /// Names column positions by ordinal, from Plu_Id at 0 and PluSend at 22 to PluMode at 23.
        /// </summary>
        public enum en_Plu { Plu_Id, SiraNo, Adi, Group, Code, Origin, LotNo, Price, BirimAgirlik, BArForm, EtikForm, Life, Aciklama1, Aciklama2, Aciklama3, Aciklama4, Aciklama5, Aciklama6, Aciklama7, Aciklama8, Aciklama9, Aciklama10, PluSend, PluMode }
        /// <summary>
        /// Seven entries, one for each index 0–6 that PluSearch tests.
        /// </summary>
        public static string[] _Cb_Find = { "---", "PluArama1", "PluArama2", "PluArama2", "PluArama4", "PluArama5", "PluArama6" };
        public static string[] _Cb_UpdateInsert = { "Ürünleri Ekleme", "Ürünleri Güncele", "Tümünü Güncelle" };

        /* #endregion  */
        /* #region  PluInput sturct array */
        public static Label[] lb_Urun_Count = new Label[11];
        /// <summary>
        /// Ten description lines, shown in grid columns 12–21.
        /// </summary>
        public static Label[] lb_Acik_Count = new Label[10];
        /// <summary>
        /// Eleven product field labels, matching grid columns 1–11 and _TextStr slots 0–10.
        /// </summary>
        public static Label[] lb_Urun_Text = new Label[11];
        public static Label[] lb_Acik_Text = new Label[10];
        public static Label lb_Arama = new Label();
        public static Label lb_UrunAdedi = new Label();
        public static Label lb_UrunAdedi_Text = new Label();
        public static TextBox tb_SearchPlu = new TextBox();
        /// <summary>
        /// Holds a row count; DatagridAl sets it after reading a file.
        /// </summary>
        public static TextBox tb_PluLast = new TextBox();
        public static TextBox[] tb_Urun_Text = new TextBox[11];
        public static TextBox[] tb_Acik_Text = new TextBox[10];

        //Datagridview

        public static DataGridView dataGridView_Plu = new DataGridView();
        /// <summary>
        /// Row index last copied by datagridview_txt_slc; PluSearch uses it to restore the
        /// selection.
        /// </summary>
        public static int pluSel = 0;
        /// <summary>
        /// Set by Enter on the last row in DataGridView_Plu_KeyDown; DataGridView_Plu_CellEndEdit
        /// uses it and clears it.
        /// </summary>
        static bool bool_Insert = false;
        /// <summary>
        /// Stays true until Plu_Read's one-time MDB column changes have all run without an
        /// exception.
        /// </summary>
        private static bool StartMdb = true;
        /* #endregion */
    }
}
