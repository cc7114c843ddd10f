/*
 * Exercises the PLU tab's database code from end to end on a new Jet (.mdb) database in a
 * temporary folder, along with the Excel import and export helpers and the weighing-record report.
 * The constructor points ZensaTo's static database folder and file name at that folder and
 * switches to the PLU tab. Dispose puts those statics, the SQL flag and the catalog back, deletes
 * the SQL store file, re-reads the PLU list and returns to the first tab. Tests drive the
 * program's static controls (Plu's text boxes, grid and combos) and read the results back through
 * ZensaTo.dt_PluIn, which Plu_Read refills. Being in the Program collection, these tests run one
 * at a time alongside the other classes that share the running program.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>dbApplication through the PLU tab's code, on a database made in a temporary folder.</summary>
    [Collection("Program")]
    public class DbApplicationTests : IDisposable
    {
        /// <summary>
        /// A unique temporary folder with a trailing separator, because paths are built as folder
        /// plus file name, as CreateDatabase does.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
        /// <summary>
        /// The program's own folder, file name and SQL catalog, captured when the instance is built
        /// so that Dispose can restore them.
        /// </summary>
        readonly string dlls = ZensaTo.Dll_Klasor, db = ZensaTo.DbFileName, catalog = dbApplication.Sql_Catalog;

        // On the PLU tab, with the database folder pointed at a new one; the program's own is
        // listed again after.
        public DbApplicationTests()
        {
            Directory.CreateDirectory(folder);
            // Dll_Klasor and DbFileName are static and shared by every test in the collection, so
            // Dispose must reset them.
            ZensaTo.Dll_Klasor = folder;
            ZensaTo.DbFileName = "PLU.mdb";
            TheProgram.Tab(1);
        }

        public void Dispose()
        {
            ZensaTo.Dll_Klasor = dlls;
            ZensaTo.DbFileName = db;
            // Mdb_Sql is set to true here rather than to a saved value, so every test ends on the
            // .mdb path even after the SQL-store test switched it off.
            ZensaTo.Mdb_Sql = true; dbApplication.Sql_Catalog = catalog;
            // The store made by PluTabWritesAndUpdatesProductsOnTheSqlStore, relative to the
            // working directory; File.Delete does nothing when the file is absent.
            File.Delete("dlls/PluSql.db");
            // Re-reading after the folder is restored refills dt_PluIn from the program's own
            // database, so later tests don't see this test's products.
            Plu.Plu_Read(0);
            TheProgram.Tab(0);
            // Deleted last, after the program has been pointed away from the database inside it.
            Directory.Delete(folder, true);
        }

        void CreateDatabase()
        {
            // dbCreat makes the empty database file in the temporary folder. TableCreate, given
            // "ilk" and the bare file name, then adds the tables the tests read and insert into,
            // Tartim among them.
            dbApplication.dbCreat(folder + ZensaTo.DbFileName);
            dbApplication.TableCreate("ilk", ZensaTo.DbFileName);
        }

        /// <summary>
        /// Clears all 11 product boxes and 10 description boxes first, so nothing from an earlier
        /// call leaks into this product. It then fills Sıra No (box 0), name (box 1), price (box 6)
        /// and the first description, which contains an apostrophe, and presses the tab's write
        /// button.
        /// </summary>
        static void WritePlu(string siraNo, string adi, string price)
        {
            for (int i = 0; i < 11; i++) Plu.tb_Urun_Text[i].Text = "";
            for (int i = 0; i < 10; i++) Plu.tb_Acik_Text[i].Text = "";
            Plu.tb_Urun_Text[0].Text = siraNo; Plu.tb_Urun_Text[1].Text = adi; Plu.tb_Urun_Text[6].Text = price;
            Plu.tb_Acik_Text[0].Text = "O'Brien " + siraNo;
            Plu.buttonPluWrite();
        }

        /// <summary>
        /// One dt_PluIn column as strings in the row order Plu_Read left; DBNull.ToString() gives
        /// "", which is why empty limits compare as "".
        /// </summary>
        static string[] Column(string name)
        {
            string[] values = new string[ZensaTo.dt_PluIn.Rows.Count];
            for (int i = 0; i < values.Length; i++) values[i] = ZensaTo.dt_PluIn.Rows[i][name].ToString();
            return values;
        }

        [ProgramFact]
        public void PluTabWritesUpdatesFindsAndDeletesProductsOnANewDatabase()
        {
            CreateDatabase();
            // As the form's Load does.
            Plu.Plu_Read(0);
            Plu.PluSearch();
            // Written out of order (2, 1, 3), so the read-back below shows the rows are ordered by
            // Sıra No and not by insertion.
            WritePlu("2", "ARMUT", "150");
            WritePlu("1", "ELMA", "120");
            WritePlu("3", "KIRAZ", "450");
            // A second product with the same number is refused with the duplicate message.
            Assert.Equal(1, TheProgram.MessageBoxes(() => WritePlu("2", "DUP", "1")));

            // Read back in the grid's order: by Sıra No, with the columns the grid lays out by position.
            string[] columns = { "Plu_Id", "01SiraNo", "02Adi", "04Group", "05Code", "06Origin", "07Life", "08Price", "12BirimAgirlik", "03BArForm", "11EtikForm", "10LotNo" };
            // The first twelve columns in the grid's positional layout; after 12BirimAgirlik come
            // 03BArForm, 11EtikForm and 10LotNo, so the order is not the numeric prefixes.
            for (int i = 0; i < columns.Length; i++) Assert.Equal(columns[i], ZensaTo.dt_PluIn.Columns[i].ColumnName);
            // Column 21 holds the tenth description, and the four status columns follow at
            // positions 22 to 25.
            Assert.Equal("22Aciklama10", ZensaTo.dt_PluIn.Columns[21].ColumnName);
            Assert.Equal(new[] { "PluSend", "PluMode", "AltLimit", "UstLimit" },
                new[] { ZensaTo.dt_PluIn.Columns[22].ColumnName, ZensaTo.dt_PluIn.Columns[23].ColumnName, ZensaTo.dt_PluIn.Columns[24].ColumnName, ZensaTo.dt_PluIn.Columns[25].ColumnName });
            Assert.Equal(new[] { "1", "2", "3" }, Column("01SiraNo"));
            Assert.Equal(new[] { "ELMA", "ARMUT", "KIRAZ" }, Column("02Adi"));
            // The apostrophe typed into the description reads back as a backtick, so the stored
            // text differs from the typed one.
            Assert.Equal("O`Brien 1", ZensaTo.dt_PluIn.Rows[0]["13Aciklama1"]);

            // Update the selected product from the edit boxes.
            Plu.Plu_Read(1);
            // With "1" the edit boxes are filled from the second row, ARMUT, since the rows are
            // ordered by Sıra No; the assertions below show the update landing there.
            Plu.datagridview_txt_slc("1");
            Plu.tb_Urun_Text[1].Text = "ARMUT SANTA"; Plu.tb_AltLimit.Text = "0000000025";
            Plu.buttonPluUpdate();
            Assert.Equal(new[] { "ELMA", "ARMUT SANTA", "KIRAZ" }, Column("02Adi"));
            // The lower limit is kept as the ten-digit text typed, while the rows not updated keep
            // empty limits.
            Assert.Equal(new[] { "", "0000000025", "" }, Column("AltLimit"));

            // Selecting the first row shows its own descriptions, and an update keeps them.
            Plu.dataGridView_Plu.CurrentCell = Plu.dataGridView_Plu.Rows[0].Cells[1];
            // Setting CurrentCell runs the grid's selection handling, which refills the
            // description boxes from row 0 and not from the row updated before.
            Assert.Equal("O`Brien 1", Plu.tb_Acik_Text[0].Text);
            Plu.tb_Urun_Text[6].Text = "130";
            // Only the price changed, yet the description round-trips unchanged, backtick
            // included.
            Plu.buttonPluUpdate();
            Assert.Equal(new[] { "130", "O`Brien 1" }, new[] { Column("08Price")[0], Column("13Aciklama1")[0] });

            // A name edited in the grid is saved for the edited row.
            foreach (int row in new[] { 0, 1 })
            {
                // Each name goes through BeginEdit, the editing control and EndEdit as typing
                // would, so the grid's own end-of-edit handling is what saves the cell.
                Plu.dataGridView_Plu.CurrentCell = Plu.dataGridView_Plu.Rows[row].Cells[2];
                Plu.dataGridView_Plu.BeginEdit(true);
                Plu.dataGridView_Plu.EditingControl.Text = "YENI " + row;
                Plu.dataGridView_Plu.EndEdit();
            }
            // Re-read from the database, so the asserts check what was saved and not only what the
            // grid shows.
            Plu.Plu_Read(0);
            Assert.Equal(new[] { "YENI 0", "YENI 1", "KIRAZ" }, Column("02Adi"));
            // The name edits leave the Sıra No values untouched.
            Assert.Equal(new[] { "1", "2", "3" }, Column("01SiraNo"));

            // Search: by name prefix, and the products not yet sent to the scale.
            Plu.tb_SearchPlu.Text = "KIR"; Plu.cb_PluArama.SelectedIndex = 1;
            // With search index 1 and "KIR", dt_PluIn's DefaultView keeps only KIRAZ.
            Assert.Equal(1, ZensaTo.dt_PluIn.DefaultView.Count);
            // Index 6 lists products not yet sent; nothing has been sent, so all three show.
            Plu.cb_PluArama.SelectedIndex = 6;
            Assert.Equal(3, ZensaTo.dt_PluIn.DefaultView.Count);
            // The filter is cleared so the sort and the selection below see every row.
            ZensaTo.dt_PluIn.DefaultView.RowFilter = "";

            // Sorted by name, the selected row's own name goes to the weight display.
            Plu.dataGridView_Plu.Sort(Plu.dataGridView_Plu.Columns[2], System.ComponentModel.ListSortDirection.Ascending);
            // Sorted by name, row 0 is KIRAZ, because "YENI 0" and "YENI 1" sort after it. The
            // indicator must show that row's own name, not the name at the same position in
            // dt_PluIn, which is "YENI 0".
            Plu.dataGridView_Plu.CurrentCell = Plu.dataGridView_Plu.Rows[0].Cells[1];
            Assert.Equal("KIRAZ", ConnectRapor.lb_Gosterge_PluName.Text);

            // Delete the selected row, as the PLU tab's delete button does after its question.
            Plu.Plu_Read(0);
            // The statement ends in "Plu_Id=", so the selected row's id is appended to it. After
            // Plu_Read(0) product 1 is the one removed, leaving 2 and 3.
            new dbApplication().select_dgv_Delete_Question(Plu.dataGridView_Plu, "delete from " + ZensaTo.tbl_Plu_db + " where Plu_Id=", ZensaTo.prgbar);
            Plu.Plu_Read(0);
            Assert.Equal(new[] { "2", "3" }, Column("01SiraNo"));
        }

        [ProgramFact]
        public void PluTabWritesAndUpdatesProductsOnTheSqlStore()
        {
            // The SQL Server store (dlls/<Catalog>.db here), its table named as the database, in
            // the column order of the tab's SQL insert.
            ZensaTo.Mdb_Sql = false; ZensaTo.DbFileName = "PLU"; dbApplication.Sql_Catalog = "PluSql";
            // dbCreat makes the file for the catalog "PluSql", and Dispose deletes it.
            dbApplication.dbCreat("dlls/PluSql.db");
            // The table is named PLU after DbFileName, has plain column names without numeric
            // prefixes, and uses Id as an autonumber key.
            string sql = "CREATE TABLE PLU (Id COUNTER PRIMARY KEY, SiraNo LONG";
            // Ten text columns from Adi to BirimAgirlik, followed by the ten description columns.
            foreach (string name in "Adi BArForm Group4 Code Origin Life Price LotNo EtikForm BirimAgirlik".Split(' ')) sql += ", " + name + " TEXT(255)";
            for (int i = 1; i <= 10; i++) sql += ", Aciklama" + i + " TEXT(255)";
            // PluSend is a yes/no flag, PluMode an integer, and the limits are text of up to ten
            // characters.
            dbApplication.Sql_Command(sql + ", PluSend YESNO, PluMode INTEGER, AltLimit VARCHAR(10), UstLimit VARCHAR(10))", "");

            Plu.Plu_Read(0);
            // Mode index 1 is chosen before writing, and both rows read back with PluMode 1.
            Plu.cb_PluModeSelect.SelectedIndex = 1;
            // No message box appears during the two writes, so neither was refused.
            Assert.Equal(0, TheProgram.MessageBoxes(() => { WritePlu("2", "ARMUT", "150"); WritePlu("1", "ELMA", "120"); }));
            // Ordered by SiraNo although 2 was written first.
            Assert.Equal(new[] { "1", "2" }, Column("SiraNo"));
            Assert.Equal(new[] { "1", "1" }, Column("PluMode"));

            // An update writes the mode and the limits too.
            Plu.Plu_Read(1);
            Plu.datagridview_txt_slc("1");
            Plu.cb_PluModeSelect.SelectedIndex = 2; Plu.tb_AltLimit.Text = "25";
            // Mode index 2 and the limit reach ARMUT only: PluMode becomes 2 for row 1 while ELMA
            // keeps 1.
            Plu.buttonPluUpdate();
            Assert.Equal(new[] { "ELMA", "ARMUT" }, Column("Adi"));
            Assert.Equal(new[] { "1", "2" }, Column("PluMode"));
            // "25" is stored exactly as typed on this store.
            Assert.Equal("25", Column("AltLimit")[1]);
        }

        /// <summary>An import grid as DatagridAl/DatagridAlExcel leave it: a header row of field combos, then products.</summary>
        static DataGridView ImportGrid(params object[][] rows)
        {
            // Columns 0 to 20 take the field names from _TextStr and 21 to 23 are the mode and
            // limits. Each product row fills only Sıra No, name, PluMode and AltLimit from its
            // four values, which may be doubles or strings.
            DataGridView dgv = new DataGridView { ColumnCount = 24 };
            for (int i = 0; i < 21; i++) dgv.Columns[i].Name = ZensaTo._TextStr[i];
            dgv.Columns[21].Name = "PluMode"; dgv.Columns[22].Name = "AltLimit"; dgv.Columns[23].Name = "UstLimit";
            // Row 0 is left empty for AddHeaders to turn into the row of field combos.
            dgv.Rows.Add();
            foreach (object[] row in rows)
            {
                int r = dgv.Rows.Add();
                dgv.Rows[r].Cells[0].Value = row[0]; dgv.Rows[r].Cells[1].Value = row[1];
                dgv.Rows[r].Cells[21].Value = row[2]; dgv.Rows[r].Cells[22].Value = row[3];
            }
            Plu.AddHeaders(dgv, dgv.ColumnCount);
            return dgv;
        }

        [ProgramFact]
        public void PluImportInsertsThenUpdatesBySiraNoWithinTheRange()
        {
            CreateDatabase();
            DataGridView dgv = ImportGrid(new object[] { 1.0, "ELMA", "2", 25.0 }, new object[] { "3", "KIRAZ", "0", "" }, new object[] { "", "", "", "" });
            // Mode 0 with rows 0 up to RowCount inserts the product rows. The header row and the
            // all-empty product are skipped, as the asserts show.
            dbApplication.DB_Plu_Insert(dgv, ZensaTo.prgbar, 0, 0, dgv.RowCount, ZensaTo._TextStr);
            Plu.Plu_Read(0);
            // The empty row is skipped; PluMode is a number, the limit text, and nothing is sent yet.
            Assert.Equal(new[] { "1", "3" }, Column("01SiraNo"));
            // The mode text "2" is stored as the number 2, and the double 25.0 comes back as the
            // limit text "25".
            Assert.Equal(new[] { "2", "0" }, Column("PluMode"));
            Assert.Equal(new[] { "25", "" }, Column("AltLimit"));
            Assert.Equal(new[] { "False", "False" }, Column("PluSend"));

            // Update mode changes the products with the same Sıra No, only in rows min..max-1, and adds none.
            dgv = ImportGrid(new object[] { "1", "ELMA2", "1", "" }, new object[] { "3", "KIRAZ2", "1", "" }, new object[] { "4", "ERIK", "1", "" });
            // Mode 1 with rows 2 to 3: row 2 (Sıra No 3) renames KIRAZ. Row 3 (Sıra No 4) matches
            // nothing and adds nothing, and row 1 lies outside the range, so ELMA keeps its name.
            dbApplication.DB_Plu_Insert(dgv, ZensaTo.prgbar, 1, 2, 4, ZensaTo._TextStr);
            Plu.Plu_Read(0);
            Assert.Equal(new[] { "ELMA", "KIRAZ2" }, Column("02Adi"));
        }

        [ProgramFact]
        public void ExcelSheetIsReadByNameWithItsFirstRowAsColumnNames()
        {
            string file = folder + "Plu.xlsx";
            // The product sheet is the second of two, so the reader must find it by the name in
            // the query, not by position.
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart book = doc.AddWorkbookPart();
                book.Workbook = new Workbook(new Sheets());
                AddSheet(book, 1, "Adresler", new[] { "No", "Ad" }, new[] { "7", "Merkez" });
                AddSheet(book, 2, "URUNLER", new[] { "Sıra No", "Ürün Adı" }, new[] { "1", "ELMA" }, new[] { "2", "ARMUT" });
            }

            // The first sheet row becomes the column names, so two data rows remain and the
            // Turkish header keeps its letters.
            DataTable dt = dbApplication.DataTable_Read_Excel(file, "Select * From [URUNLER$]", "");
            Assert.Equal("Ürün Adı", dt.Columns[1].ColumnName);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("ARMUT", dt.Rows[1][1].ToString());

            // A missing sheet or file gives an empty table and, with a message, shows it.
            Assert.Equal(0, dbApplication.DataTable_Read_Excel(file, "Select * From [Language$]", "").Columns.Count);
            // A missing file, given a message text, shows exactly one box.
            Assert.Equal(1, TheProgram.MessageBoxes(() => dbApplication.DataTable_Read_Excel(folder + "yok.xls", "Select * From [Mesaj$]", "Mesajlar Tablosu bulunmadı.")));

            // The import's workbook reader, given a workbook without URUNLER: an empty import grid.
            bool wps = ZensaTo.excel_wps;
            // excel_wps is switched on for this read and put back right after.
            ZensaTo.excel_wps = true;
            // The callback fills every editable combo box in the dialog, nested ones included,
            // with the full path of dlls/Language.xls, a workbook without an URUNLER sheet.
            TheProgram.Accept(Plu.DatagridAlExcel, dialog =>
            {
                foreach (ComboBox name in Controls(dialog).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown)) name.Text = Path.GetFullPath("dlls/Language.xls");
            });
            ZensaTo.excel_wps = wps;
            // No products reach dt_PluIn, and the grid is left with a single row.
            Assert.Equal(new[] { 0, 1 }, new[] { ZensaTo.dt_PluIn.Rows.Count, Plu.dataGridView_Plu.RowCount });
            // The import leaves its columns on the shared grid, so they are cleared before later
            // tests use it.
            Plu.dataGridView_Plu.Columns.Clear();
        }

        static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent)
        {
            // Depth first, each control before its children, so controls nested inside panels are
            // found too.
            return parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        [ProgramFact]
        public void ExcelSheetKeepsTheGridsTextAndLeavesAnEmptyDateBlank()
        {
            var dt = new DataTable();
            dt.Columns.Add("Tarih", typeof(DateTime));
            dt.Columns.Add("Ürün <&> Adı");
            dt.Rows.Add(DBNull.Value, "K&K <1>");
            // A BindingContext lets the grid bind to dt without being on a form; without it the
            // grid would have no rows to write.
            using (var grid = new DataGridView { BindingContext = new BindingContext(), DataSource = dt })
            {
                var sheet = new SheetData();
                // The header row comes first, then one row per grid row; the text keeps <, & and >
                // as written, and the null date gives a cell with no CellValue.
                csExcel.WriteDataGridViewToSheet_OpenXml(sheet, grid);
                Row[] rows = sheet.Elements<Row>().ToArray();
                Assert.Equal("Ürün <&> Adı", rows[0].Elements<Cell>().ElementAt(1).CellValue.Text);
                Assert.Null(rows[1].Elements<Cell>().First().CellValue);
                Assert.Equal("K&K <1>", rows[1].Elements<Cell>().ElementAt(1).CellValue.Text);
            }
        }

        internal static void AddSheet(WorkbookPart book, uint id, string name, params string[][] rows)
        {
            WorksheetPart part = book.AddNewPart<WorksheetPart>();
            SheetData data = new SheetData();
            foreach (string[] cells in rows)
            {
                Row row = new Row();
                // Inline strings avoid a shared-string table.
                foreach (string text in cells) row.Append(new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) });
                data.Append(row);
            }
            part.Worksheet = new Worksheet(data);
            // Sheets are registered in call order, with the given id and name.
            book.Workbook.Sheets.Append(new Sheet { Id = book.GetIdOfPart(part), SheetId = id, Name = name });
        }

        [ProgramFact]
        public void MissingDatabaseIsReportedAndNotCreated()
        {
            ZensaTo.DbFileName = "yok.mdb";
            // With a message text the failure is shown in one box; with an empty text it is not,
            // as the next line shows.
            Assert.Equal(1, TheProgram.MessageBoxes(() => dbApplication.Db_Command(ZensaTo.DbFileName, "delete from PLU_01", "Silme işlemi hatalı")));
            Assert.Equal(0, TheProgram.MessageBoxes(() => dbApplication.Db_Command(ZensaTo.DbFileName, "ALTER TABLE PLU_01 ADD PluMode integer", "")));
            // A direct Jet read of the missing file returns an empty table rather than throwing.
            DataTable dt = dbApplication.DataTable_Read("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + folder + "yok.mdb;Jet OLEDB:Database Password=" + ZensaTo.DbPass, "Select * from PLU_01");
            Assert.Equal(0, dt.Rows.Count);
            // Neither the commands nor the read create the file.
            Assert.False(File.Exists(folder + "yok.mdb"));
        }

        [ProgramFact]
        public void RecordTableOfANewDatabaseIsListedNewestFirst()
        {
            CreateDatabase();
            // Two records with the same product, a minute apart, inserted oldest first.
            for (int i = 1; i <= 2; i++)
                dbApplication.Db_Command(ZensaTo.DbFileName, "insert into Tartim (Tarih, UrunAdi, PluNo, LotNo, Oparator, Brut, Dara, Net, Musteri, SubeKodu, AltLimit, UstLimit, Opt) " +
                    "values ('2026-12-13 10:0" + i + ":00', 'ELMA', 1, '0042', 'Ali', 1.5, 0.5, 1, 'M', '01', 0, 0, '2-0-0000N')", "");
            // ToplamTablo reloads dt_serial and the totals grid from Tartim.
            ConnectRapor.ToplamTablo();
            Assert.Equal(2, ConnectRapor.dt_serial.Rows.Count);
            Assert.Equal(14, ConnectRapor.dt_serial.Columns.Count);
            // Row 0 holds the second insert's 10:02 time, so the newest record comes first.
            Assert.Equal(new DateTime(2026, 12, 13, 10, 2, 0), ConnectRapor.dt_serial.Rows[0][1]);
            Assert.Equal(1.0, ConnectRapor.dt_serial.Rows[0]["Net"]);
            // The totals grid: ELMA's row, then the Toplam row (count, net sum) over the whole table.
            var toplam = ConnectRapor.dataGridView_Toplam;
            // ELMA's row, then Toplam: two records counted and their nets summed, 1 + 1 = 2, both
            // as decimals.
            Assert.Equal(new object[] { 2, "Toplam", 2m, 2m }, new[] { toplam.RowCount, toplam[0, 1].Value, toplam[1, 1].Value, toplam[2, 1].Value });
        }

        [ProgramFact]
        public void PausedIndicatorShowsTheNewestRecordOnEachReloadAndADoubleClickRebuildsItInPlace()
        {
            CreateDatabase();
            // Tab 4 holds the report view with the indicator.
            TheProgram.Tab(4);
            bool pause = ConnectRapor.SorguPause;
            // The pause flag is forced on for the test and restored in finally.
            ConnectRapor.SorguPause = true;
            try
            {
                foreach (string net in new[] { "1", "5" })
                {
                    // Nets 1 then 5, each insert followed by a reload, so the indicator ends on
                    // the last record.
                    dbApplication.Db_Command(ZensaTo.DbFileName, "insert into Tartim (Tarih, UrunAdi, PluNo, LotNo, Oparator, Brut, Dara, Net, Musteri, SubeKodu, AltLimit, UstLimit, Opt) " +
                        "values ('2026-12-13 10:00:00', 'ELMA', 1, '0042', 'Ali', " + net + ", 0, " + net + ", 'M', '01', 0, 0, '2,0,0,0,N')", "");
                    ConnectRapor.ToplamTablo();
                }
                // Shown with two decimals: 5 gives "5.00".
                Assert.Equal("5.00", ConnectRapor.lb_Gosterge_Net.Text);

                // The old indicator panel and the split container's Panel1, kept to check the
                // rebuild.
                Panel old = ConnectRapor.pn_Net, panel1 = SeriComPort.spcon_Rp_Connect_LT_LR.Panel1;
                // The private handler is found by reflection and invoked with a null sender.
                typeof(ConnectRapor).GetMethod("DataGridView_Deger_DoubleClick", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { null, EventArgs.Empty });
                // The rebuilt label sits two levels under Panel1, the old panel is gone from it,
                // and the value survives.
                Assert.Same(panel1, ConnectRapor.lb_Gosterge_Net.Parent.Parent);
                Assert.False(panel1.Controls.Contains(old));
                Assert.Equal("5.00", ConnectRapor.lb_Gosterge_Net.Text);
            }
            finally { ConnectRapor.SorguPause = pause; }
        }
    }
}
