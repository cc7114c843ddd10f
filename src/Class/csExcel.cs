/*
 * Exports one or two DataGridViews to an .xlsx workbook with the Open XML SDK and then opens the
 * saved file with the shell. excelWrite starts a splash thread, builds up to three info lines per
 * sheet and passes both grids to DataGridViewToExcelWithHeader_OpenXml. That method creates the
 * package, attaches the stylesheet from GenerateStylesheet, and for each grid adds a worksheet
 * whose widths come from GenerateColumnWidthsFromDataGridView, then writes the info rows followed
 * by the header and data rows. The StyleIndex numbers used by the writers (4, 5, 6) are positions
 * in the CellFormats list built by GenerateStylesheet, so the two must be changed together.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Office2010.ExcelAc;
namespace RenlaNex.Class
{
    /// <summary>
    /// Static helpers only; no state is kept between calls apart from the splash thread stored on
    /// ZensaTo.
    /// </summary>
    class csExcel
    {
        /// <summary>
        /// Writes the report grid to the first sheet and the statistics grid to the second, framing
        /// the export with a splash screen; errors are reported by the called method, not thrown
        /// here.
        /// </summary>
        public static void excelWrite(System.Windows.Forms.DataGridView rapor, System.Windows.Forms.DataGridView istatislik, string FileName, string SheetName1, string SheetName2, string date1, string date2)
        {
            ZensaTo.t_SplashScreen = new Thread(new ThreadStart(ZensaTo.startForm));  //Ekranda splash scrren açılıyor. 
            ZensaTo.t_SplashScreen.Start();

            // Entry order matters: WriteGeneralInfo_OpenXml writes the first three items as rows 1
            // to 3 of the sheet, in this order.
            string[] GeneralDetailRapor = { Tab.ConnectRapor.CompanyName, ZensaTo._StrRapor[2] + " : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), "Döküman : " + SheetName1 };
            string[] generalDetailIstatislik = { Tab.ConnectRapor.CompanyName, ZensaTo._StrRapor[2] + " : " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), "İstatislik : " + SheetName2 };
            DataGridViewToExcelWithHeader_OpenXml(rapor, SheetName1, GeneralDetailRapor, istatislik, SheetName2, generalDetailIstatislik, FileName);
            // Runs after the export and after the file has been launched; because the export
            // method catches its own exceptions, this line is reached on failure too.
            ZensaTo.t_SplashScreen.Abort();
            
        }
        /// <summary>
        /// Returns true once the file is saved and launched, false after any exception, which is
        /// shown to the user instead of being rethrown.
        /// </summary>
        public static bool DataGridViewToExcelWithHeader_OpenXml(DataGridView dgv1, string sheetName1, string[] generalInfo1, DataGridView dgv2 = null, string sheetName2 = "Sheet2", string[] generalInfo2 = null, string excelFileName = "")
        {
            try
            {
                // If the target file is held open by another program, creation throws and control
                // goes to the catch block with its message.
                using (SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(excelFileName, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
                {
                    WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();
                    // A worksheet part appears in the workbook only after a Sheet entry carrying
                    // its relationship id is appended here.
                    Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());


                    // Sayfa 1
                    WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
                    // Cells below refer to formats by index into this stylesheet, so it must match
                    // the StyleIndex values used in the writers.
                    stylesPart.Stylesheet = GenerateStylesheet();
                    WorksheetPart worksheetPart1 = workbookPart.AddNewPart<WorksheetPart>();
                    SheetData sheetData1 = new SheetData();

                    Columns columns1 = GenerateColumnWidthsFromDataGridView(dgv1); // DataGridView'e göre sütun genişliklerini ayarla
                    Worksheet worksheet1 = new Worksheet();
                    // Columns is appended before SheetData because the worksheet schema requires
                    // that order; reversing it gives a file Excel reports as damaged.
                    worksheet1.Append(columns1);
                    worksheet1.Append(sheetData1);
                    worksheetPart1.Worksheet = worksheet1;

                    // Id ties the entry to worksheetPart1 through the workbook relationship, and
                    // Name is the tab caption.
                    sheets.Append(new DocumentFormat.OpenXml.Spreadsheet.Sheet()
                    {
                        Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart1),
                        SheetId = 1,
                        Name = sheetName1
                    });
                    // Sayfa 1 Bilgi notları
                    WriteGeneralInfo_OpenXml(sheetData1, generalInfo1);
                    // Rows carry no RowIndex, so append order decides row numbers: with three info
                    // lines the header lands in row 4 and the first data row in row 5.
                    WriteDataGridViewToSheet_OpenXml(sheetData1, dgv1);




                    // Sayfa 2

                    if (dgv2 != null)
                    {
                        // The second sheet is built only when a second grid is passed; a null
                        // generalInfo2 writes no info rows, so its header starts at row 1.
                        WorksheetPart worksheetPart2 = workbookPart.AddNewPart<WorksheetPart>();
                        SheetData sheetData2 = new SheetData();

                        Columns columns2 = GenerateColumnWidthsFromDataGridView(dgv2); // DataGridView'e göre sütun genişliklerini ayarla
                        Worksheet worksheet2 = new Worksheet();
                        worksheet2.Append(columns2);
                        worksheet2.Append(sheetData2);
                        worksheetPart2.Worksheet = worksheet2;

                        sheets.Append(new DocumentFormat.OpenXml.Spreadsheet.Sheet()
                        {
                            Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart2),
                            SheetId = 2,
                            Name = sheetName2
                        });
                        // Sayfa 2 Bilgi notları
                        WriteGeneralInfo_OpenXml(sheetData2, generalInfo2);
                        WriteDataGridViewToSheet_OpenXml(sheetData2, dgv2);
                    }

                    // Save writes the workbook XML; leaving the using block then closes the
                    // package so the file is complete on disk before it is launched.
                    workbookPart.Workbook.Save();
                }

                // Opens the file with the application associated with its extension; a failure
                // here is also caught below.
                Process.Start(excelFileName);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, not only a locked file, ends up in this message.
                MessageBox.Show("Hata: Açık Olan Excel dosyasını Kapatın \n" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Writes one header row and one row per visible grid row; hidden columns are skipped in
        /// both loops, so headers and values stay in the same columns. Cells have no CellReference
        /// and are placed left to right in append order.
        /// </summary>
        public static void WriteDataGridViewToSheet_OpenXml(SheetData sheetData, DataGridView dgv)
        {
            // Header cells use format 5: bold font 1, fill 5 and thin border 1.
            Row headerRow = new Row();
            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (!column.Visible) continue;
                Cell cell = new Cell()
                {
                    DataType = CellValues.String,
                    CellValue = new CellValue(column.HeaderText),
                    StyleIndex = 5
                };
                headerRow.Append(cell);
            }
            sheetData.Append(headerRow);

            foreach (DataGridViewRow dgvRow in dgv.Rows)
            {
                // Hidden rows are left out, so a filtered grid exports only what the user sees.
                if (!dgvRow.Visible) continue;
                Row row = new Row();
                foreach (DataGridViewColumn column in dgv.Columns)
                {
                    if (!column.Visible) continue;
                    // Null values become empty text; this string is used by the integer and text
                    // branches.
                    string cellValue = dgvRow.Cells[column.Index].Value?.ToString() ?? "";

                    Cell cellOut = new Cell();
                    Type colType = column.ValueType;
                    // The branch is picked from the column's ValueType, not from each cell's
                    // value; an empty integer cell still gets the Number type with an empty value.
                    if (colType == typeof(int) || colType == typeof(long))
                    {
                        cellOut.DataType = CellValues.Number;
                        cellOut.CellValue = new CellValue(cellValue);
                    }
                    else if (colType == typeof(decimal) || colType == typeof(double) || colType == typeof(float))
                    {
                        cellOut.DataType = CellValues.Number;
                        // Invariant culture makes the decimal separator a dot, so a value shown as
                        // 1234,5 under a comma-decimal culture is stored as 1234.5 and, via format
                        // 6 (code 165), displays as 1,234.500.
                        cellOut.CellValue = new CellValue(Convert.ToString(dgvRow.Cells[column.Index].Value, CultureInfo.InvariantCulture) ?? "");
                        cellOut.StyleIndex = 6;
                    }
                    else if (colType == typeof(DateTime))
                    {
                        // A null or database-null date leaves the cell with no type and no value. The
                        // cell is still appended so later columns stay aligned.
                        if (dgvRow.Cells[column.Index].Value != null && !(dgvRow.Cells[column.Index].Value is DBNull))
                        {
                            cellOut.DataType = CellValues.String;
                            // Dates are stored as text, not as Excel date serials, so Excel will
                            // not sort or compute on them as dates.
                            cellOut.CellValue = new CellValue(Convert.ToDateTime(dgvRow.Cells[column.Index].Value).ToString("dd.MM.yyyy HH:mm:ss"));
                        }
                    }
                    else
                    {
                        // Every other type, such as bool or string, is written as its ToString
                        // text.
                        cellOut.DataType = CellValues.String;
                        cellOut.CellValue = new CellValue(cellValue);
                    }
                    // Exactly one cell per visible column is appended, even when it is empty.
                    row.Append(cellOut);
                }
                sheetData.Append(row);
            }
        }
        /// <summary>
        /// Writes at most the first three entries, one per row; a longer array is cut off, e.g.
        /// five entries give three rows. Each text sits in column B behind an empty cell, using
        /// format 4 (font 4, size 16 bold, fill 4, border 1).
        /// </summary>
        static void WriteGeneralInfo_OpenXml(SheetData sheetData, string[] generalInfo)
        {
            if (generalInfo == null) return;
            UInt32 styleIndex = 4;
            for (int i = 0; i < Math.Min(3, generalInfo.Length); i++)
            {
                Row row = new Row();
                Cell cell = new Cell()
                {
                    CellValue = new CellValue(generalInfo[i]),
                    DataType = CellValues.String,
                    StyleIndex = styleIndex
                };
                row.Append(new Cell()); // Her notun başına boş cell
                row.Append(cell);
                sheetData.Append(row);
            }
        }
        /// <summary>
        /// Widths depend on position among visible columns, not on which grid column it is: the 1st
        /// gets 5, the 2nd, 3rd, 6th and 10th get 20, the 5th gets 10, all others 13. Hiding a
        /// column shifts every later width.
        /// </summary>
        public static Columns GenerateColumnWidthsFromDataGridView(DataGridView dgv)
        {
            var columns = new Columns();
            uint colIndex = 1;

            foreach (DataGridViewColumn column in dgv.Columns)
            {
                if (!column.Visible) continue;

                double width;
                switch (colIndex)
                {
                    case 1: width = 5; break;
                    case 2:
                    case 3:
                    case 6:
                    case 10:
                        width = 20;
                        break;
                    case 5:
                        width = 10; break;
                    default:
                        width = 13;
                        break;
                }

                // Min and Max are equal, so each entry sizes exactly one column; CustomWidth makes
                // Excel keep the value.
                columns.Append(new Column()
                {
                    Min = colIndex,
                    Max = colIndex,
                    Width = width,
                    CustomWidth = true
                });

                colIndex++;
            }

            return columns;
        }
        /// <summary>
        /// Builds the shared stylesheet; each collection's order defines the ids used in
        /// CellFormats, and CellFormats order defines the StyleIndex values used elsewhere.
        /// </summary>
        static Stylesheet GenerateStylesheet()
        {
            #region Fonts

            Font font0 = new Font(
                new FontSize() { Val = 11 },                 // Font boyutu
                new Color() { Rgb = "000000" },     // Font siyah
                new FontName() { Val = "Calibri" }           // Font ailesi
            );

            Font font1 = new Font(
                new FontSize() { Val = 12 },                 // Font boyutu
                new Color() { Rgb = "800000" },     // Font kahverengi
                new FontName() { Val = "Calibri" },          // Font ailesi
                new Bold()                                   // 🔵 Kalın yaz
            );

            Font font2 = new Font(
                new FontSize() { Val = 14 },                 // Font boyutu
                new Color() { Rgb = "00FF00" },     // Font yeşil
                new FontName() { Val = "Calibri" },          // Font ailesi
                new Bold()                                   // 🔵 Kalın yaz
            );

             

            Font font3 = new Font(
                new FontSize() { Val = 11 },                 // Font boyutu
                new Color() { Rgb = "0000FF" },     // Font mavi
                new FontName() { Val = "Calibri" }           // Font ailesi
            );

            Font font4 = new Font(
                new FontSize() { Val = 16 },                 // Font boyutu
                new Color() { Rgb = "5F9EA0" },     // Font lacivert
                new FontName() { Val = "Calibri" },          // Font ailesi
                new Bold()                                   // 🔵 Kalın yaz
            );

            // FontId 0 to 4 follow this order.
            Fonts fonts = new Fonts(font0, font1, font2, font3, font4);

            #endregion

            #region Fills

            // Açık mavi Fill
            Fill fill0 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "00AFFF" } });

            // Mor Fill
            Fill fill1 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "FF00FF" } });

            // Kırmızı Fill
            Fill fill2 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "FF0000" } });

            // Bej Fill (kapalı hücreleri arka plan için)
            Fill fill3 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "F5F5DC" } });

            // Beyaz Fill (sayfa arka planı)
            Fill fill4 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "FFFFFF" } });

            // Açık mavi Fill (Header arka plan)
            Fill fill5 = new Fill(new PatternFill() { PatternType = PatternValues.Solid, ForegroundColor = new ForegroundColor { Rgb = "B0E0E6" } });

            // FillId 0 to 5 follow this order.
            Fills fills = new Fills(fill0, fill1, fill2, fill3, fill4, fill5);


            #endregion

            #region Borders

            // Border 0 has no lines; border 1 draws thin lines on all four sides and is the one
            // used by formats 0 to 5.
            Border border0 = new Border();

            Border border1 = new Border(
                new LeftBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                new RightBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                new TopBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                new BottomBorder(new Color() { Auto = true }) { Style = BorderStyleValues.Thin },
                new DiagonalBorder()
            );

            Borders borders = new Borders(border0, border1);

            #endregion

            #region Number Formats

            // Custom number formats use ids from 164 up, since lower ids are Excel's built-in
            // formats; 165 is referenced by format 6.
            NumberingFormats numberingFormats = new NumberingFormats(
                new NumberingFormat()
                {
                    NumberFormatId = 165,
                    FormatCode = "#,##0.000"
                }
            );

            #endregion

            #region CellFormats

            // Cells with no StyleIndex, such as plain text and integer cells, use format 0 and so
            // get font 0, fill 0 and border 1. Format 6 sets only the number format, so it keeps
            // the default font, fill and border.
            CellFormats cellFormats = new CellFormats(
                new CellFormat { FontId = 0, FillId = 0, BorderId = 1, ApplyFill = true }, // index 0: NO (A sütun)
                new CellFormat { FontId = 1, FillId = 1, BorderId = 1, ApplyFill = true }, // index 1: mor arka plan
                new CellFormat { FontId = 2, FillId = 2, BorderId = 1,ApplyFill = true }, // index 2: kırmızı bold
                new CellFormat { FontId = 3, FillId = 3, BorderId = 1, ApplyFill = true }, // index 3: bej
                new CellFormat { FontId = 4, FillId = 4, BorderId = 1, ApplyFill = true }, // index 4: Beyaz
                new CellFormat { FontId = 1, FillId = 5, BorderId = 1, ApplyFill = true }, // index 5: Header açık mavi

                new CellFormat { NumberFormatId = 165,  ApplyNumberFormat = true } // index 6: virgüllü sayı formatı
            );

            #endregion

            // Child order follows the stylesheet schema (number formats, fonts, fills, borders,
            // cell formats); a different order makes the file invalid.
            return new Stylesheet(
                numberingFormats,  // 1. Number Formats
                fonts,             // 2. Fonts
                fills,             // 3. Fills
                borders,           // 4. Borders
                cellFormats        // 5. CellFormats
            );
        }


    }
}
