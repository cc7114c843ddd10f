/*
 * Exercises the report tab's layout settings and its page drawing. The settings are the chkb_Rapor
 * and chkb_RaporAvaraj boxes, the tb_Rapor_Text texts and the nmUd_RaporAjus numbers. toolSave
 * writes them to an INI section named after the report, and toolInitilation reads them back. The
 * tests check that raporla and the form's private PrintPage handler follow that layout. Sayfa
 * renders page 1 into an A4-sized bitmap, and Var finds a cell's text there by matching its
 * rendered pixels. Each test gets its own empty settings file and the report tab, and afterwards
 * gets the program's reader and tab 0 back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using RenlaNex.Class;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    [Collection("Program")]
    public class RaporAjustTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor replaces Fonksiyon.IniRead, so this
        /// keeps the program's own reader for Dispose.
        /// </summary>
        private readonly IniReadWrite programIni = Fonksiyon.IniRead;

        // On the report tab, with a settings file of the test's own.
        public RaporAjustTests()
        {
            // xUnit builds a new instance for each test, so every test starts with an empty
            // settings file. Saved layouts cannot pass between tests or reach the program's own
            // file.
            Fonksiyon.IniRead = new IniReadWrite(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "LoginSetting.ini"));
            TheProgram.Tab(3);
        }

        public void Dispose()
        {
            Fonksiyon.IniRead = programIni;
            TheProgram.Tab(0);
        }

        [ProgramFact]
        public void SavedLayoutComesBackThroughTheIniForItsOwnReportAndRaporlaReadsIt()
        {
            RaporAjust.toolInitilation("_Rapor");
            // Turns off column box 3 and average box 6, sets texts 0 and 5 and adjustment 6, then
            // writes all of it to section _Rapor.
            RaporAjust.chkb_Rapor[3].Checked = false;
            RaporAjust.chkb_RaporAvaraj[6].Checked = false;
            RaporAjust.tb_Rapor_Text[0].Text = "Elsato Gıda, Konya";
            RaporAjust.tb_Rapor_Text[5].Text = "Dipnot";
            RaporAjust.nmUd_RaporAjus[6].Value = 120;
            RaporAjust.toolSave("_Rapor");

            foreach (var c in RaporAjust.chkb_Rapor) c.Checked = true;
            foreach (var c in RaporAjust.chkb_RaporAvaraj) c.Checked = true;
            // Every box is ticked first, so seeing box 3 and average box 6 off again while box 4
            // stays on shows that raporla reloads the saved layout.
            Rapor.raporla();
            Assert.False(RaporAjust.chkb_Rapor[3].Checked);
            Assert.True(RaporAjust.chkb_Rapor[4].Checked);
            Assert.False(RaporAjust.chkb_RaporAvaraj[6].Checked);

            // Blanking the controls before reloading proves the restored values come from the INI
            // and not from what was left in the controls.
            foreach (var t in RaporAjust.tb_Rapor_Text) t.Text = "";
            RaporAjust.nmUd_RaporAjus[6].Value = 0;
            RaporAjust.toolInitilation("_Rapor");
            Assert.Equal("Elsato Gıda, Konya", RaporAjust.tb_Rapor_Text[0].Text);
            Assert.Equal("Dipnot", RaporAjust.tb_Rapor_Text[5].Text);
            Assert.Equal(120, RaporAjust.nmUd_RaporAjus[6].Value);
            Assert.False(RaporAjust.chkb_Rapor[3].Checked);

            // Another report keeps its own section: never saved, so all ticked and blank.
            RaporAjust.toolInitilation("_Plu");
            Assert.True(RaporAjust.chkb_Rapor[3].Checked);
            Assert.Equal("", RaporAjust.tb_Rapor_Text[0].Text);
            Assert.Equal(50, RaporAjust.nmUd_RaporAjus[6].Value);
            Assert.Equal(ZensaTo._TextStr[3], RaporAjust.chkb_Rapor[3].Text);
        }

        [ProgramFact]
        public void PluListPageLeavesOutAColumnTurnedOff()
        {
            // The PLU grid is shared with the other test classes: it is given back as it was.
            var grid = Plu.dataGridView_Plu;
            var yeniSatir = grid.AllowUserToAddRows;
            // Detaching the data source before clearing the columns lets the test add its own
            // unbound columns and row.
            grid.DataSource = null;
            grid.Columns.Clear();
            try
            {
                // With no empty new-row line the grid holds only the one test row, so the page
                // shows nothing else.
                grid.AllowUserToAddRows = false;
                for (var c = 0; c < 13; c++) grid.Columns.Add("c" + c, "c" + c);
                grid.Rows.Add("1", "7", "ELMA AMASYA", "G12", "KOD4711", "TR", "10", "1450", "1.000", "01", "02", "L99", "");
                RaporAjust.toolInitilation("_Plu");

                var hepsi = Sayfa(13);
                Assert.True(Var(hepsi, "ELMA AMASYA"));
                Assert.True(Var(hepsi, "KOD4711"));

                // In this 13-cell row, box 1 removes the third cell ("ELMA AMASYA") and box 6 the
                // eighth ("1450"), while the fifth cell ("KOD4711") is still printed.
                RaporAjust.chkb_Rapor[1].Checked = false;
                RaporAjust.chkb_Rapor[6].Checked = false;
                var eksik = Sayfa(13);
                Assert.False(Var(eksik, "ELMA AMASYA"));
                Assert.False(Var(eksik, "1450"));
                Assert.True(Var(eksik, "KOD4711"));
            }
            finally
            {
                grid.Columns.Clear();
                grid.AllowUserToAddRows = yeniSatir;
                // Plu_Read(0) refills the shared grid for the other test classes.
                Plu.Plu_Read(0);
            }
        }

        [ProgramFact]
        public void WeighingReportPageFollowsTheSavedColumnsAndTheCustomerColumnsPlaceAndItsSumsEndInTheTotals()
        {
            // A device report of 16 fields: the customer (field 15) moves to grid column 6.
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Weights are written in thousandths: 0000012500 is read as 12.5.
            File.WriteAllLines(file, new[] {
                "1,10:15:00,05/03/2024,ELMA,KOD4711,L01,AHMET,0000012500,0000000500,0000012000,3,0,3,0,0,MIGROS",
                "2,10:16:00,05/03/2024,ARMUT,KOD4712,L01,AHMET,0000010500,0000000500,0000010000,3,0,3,0,0,MIGROS",
                "3,10:17:00,05/03/2024,ELMA,KOD4711,L01,AHMET,0000008250,0000000250,0000008000,3,0,3,0,0,MIGROS" },
                System.Text.Encoding.GetEncoding("windows-1254"));
            Rapor.dt_Rapor = Rapor.ConvertToDataTable(file, 14, ZensaTo._StrRapor);

            RaporAjust.toolInitilation("_Rapor");
            // All average boxes and column box 11 are turned off and saved, so raporla applies
            // this layout before the page for tabMod 11 is drawn.
            foreach (var c in RaporAjust.chkb_RaporAvaraj) c.Checked = false;
            RaporAjust.chkb_Rapor[11].Checked = false;
            RaporAjust.toolSave("_Rapor");
            Rapor.raporla();

            var page = Sayfa(11);
            Assert.True(Var(page, " - ELMA"));
            Assert.True(Var(page, " - ARMUT"));
            Assert.True(Var(page, " - AHMET"));
            // In this layout the customer value is missing from the page, while the product and
            // other text values are drawn with a " - " prefix.
            Assert.False(Var(page, " - MIGROS"));

            // The sum grid: a row per product, sorted by the search column descending, then the totals
            // (count, gross, tare, net); a search filters both.
            var sum = Rapor.dataGridView_Sum;
            // Worked numbers: the ELMA gross is 12.5 + 8.25 = 20.75. The totals row, index 2 after
            // the two product rows, counts 3 lines with gross 12.5 + 10.5 + 8.25 = 31.25, tare 0.5
            // + 0.5 + 0.25 = 1.25 and net 12 + 10 + 8 = 30. ELMA comes before ARMUT because the
            // sort is descending.
            Assert.Equal(new object[] { 3, "ELMA", 20.75m, ZensaTo._StrRapor[18], 3m, 31.25m, 1.25m, 30m },
                new[] { sum.RowCount, sum[0, 0].Value, sum[2, 0].Value, sum[0, 2].Value, sum[1, 2].Value, sum[2, 2].Value, sum[3, 2].Value, sum[4, 2].Value });
            Rapor.tb_AramaKriteri.Text = "ARMUT";
            // The search keeps the ARMUT row and a totals row worked out from that row alone:
            // count 1 and net 10.
            Assert.Equal(new object[] { 2, "ARMUT", 1m, 10m }, new[] { sum.RowCount, sum[0, 0].Value, sum[1, 1].Value, sum[4, 1].Value });
            // Clearing the search gives the shared grid back unfiltered.
            Rapor.tb_AramaKriteri.Text = "";
        }

        [ProgramFact]
        public void ReportLineWithFieldsMissingOrTextInAWeightIsSkippedAndTheRestLoads()
        {
            var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllLines(file, new[] {
                "1,10:15:00,05/03/2024,ELMA,KOD4711,L01,AHMET,0000012500,0000000500,0000012000,3,0,3,0,0,MIGROS",
                "2,10:16:00,05/03/2024,ARMUT",
                "3,10:17:00,05/03/2024,ERIK,KOD4713,L01,AHMET,00000X8250,0000000250,0000008000,3,0,3,0,0,MIGROS",
                "4,10:18:00,05/03/2024,KIRAZ,KOD4714,L01,AHMET,0000008250,0000000250,0000008000,3,0,3,0,0,BIM" });
            var dt = Rapor.ConvertToDataTable(file, 14, ZensaTo._StrRapor);
            Assert.Equal(new object[] { 2, "KIRAZ", "BIM", 8.25m }, new[] { dt.Rows.Count, dt.Rows[1][3], dt.Rows[1][6], dt.Rows[1][8] });
        }

        /// <summary>Draws page 1 of report tabMod through the program's own PrintPage handler.</summary>
        private static Bitmap Sayfa(int tabMod)
        {
            var form = TheProgram.Form;
            // pageNum and rowNum are private form fields. Setting them to 1 and 0 makes the
            // handler draw page 1 from the first row, whatever an earlier print left behind.
            typeof(ZensaTo).GetField("pageNum", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 1);
            typeof(ZensaTo).GetField("rowNum", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 0);
            int eski = ZensaTo.tabMod;
            ZensaTo.tabMod = tabMod;
            // 827 x 1169 pixels is A4 at 100 pixels per inch.
            var page = new Bitmap(827, 1169, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // Mono leaves PrintableArea empty; the test gives the page an A4 height.
                var settings = new PageSettings();
                typeof(PageSettings).GetField("printableArea", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(settings, new RectangleF(0, 0, 827, 1169));
                // The margin rectangle leaves 100 pixels on every side: 827 - 200 = 627 and 1169 -
                // 200 = 969.
                var e = new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), settings);
                // The handler is called directly with a null sender and these event arguments, so
                // no printer or print dialog is involved.
                typeof(ZensaTo).GetMethod("printDocument_Rapor_PrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e });
            }
            ZensaTo.tabMod = eski;
            // When RAPOR_PNG is set, each drawn page is saved as a PNG for viewing, named with
            // tabMod and a tick count so pages do not overwrite each other.
            if (Environment.GetEnvironmentVariable("RAPOR_PNG") != null) page.Save("/tmp/page_" + tabMod + "_" + DateTime.Now.Ticks + ".png");
            return page;
        }

        /// <summary>
        /// True when text, drawn as the report draws a cell (Tahoma 8, black), stands somewhere on the
        /// page pixel for pixel: the drawing puts strings at whole-pixel places, where a glyph renders
        /// the same as in a sample drawn at (0, 0).
        /// </summary>
        private static bool Var(Bitmap page, string text)
        {
            int[] p = Pikseller(page);
            using (var sample = new Bitmap(400, 40, PixelFormat.Format32bppArgb))
            {
                using (var g = Graphics.FromImage(sample))
                {
                    g.Clear(Color.White);
                    g.DrawString(text, new Font("Tahoma", 8, FontStyle.Regular), Brushes.Black, 0, 0);
                }
                int[] s = Pikseller(sample);
                int beyaz = Color.White.ToArgb();
                // The box starts inverted, so the first non-white pixel sets all four bounds and
                // the box ends tight around the sample's ink.
                int x0 = sample.Width, y0 = sample.Height, x1 = -1, y1 = -1;
                for (int y = 0; y < sample.Height; y++)
                    for (int x = 0; x < sample.Width; x++)
                        if (s[y * sample.Width + x] != beyaz)
                        {
                            x0 = Math.Min(x0, x); x1 = Math.Max(x1, x);
                            y0 = Math.Min(y0, y); y1 = Math.Max(y1, y);
                        }
                // The loop bounds keep the whole ink box inside the page at every offset tried.
                for (int oy = 0; oy + y1 - y0 < page.Height; oy++)
                    for (int ox = 0; ox + x1 - x0 < page.Width; ox++)
                    {
                        bool ayni = true;
                        for (int y = y0; y <= y1 && ayni; y++)
                            for (int x = x0; x <= x1 && ayni; x++)
                                ayni = (p[(oy + y - y0) * page.Width + ox + x - x0] & 0xFF) <= (s[y * sample.Width + x] & 0xFF);
                        if (ayni) return true;
                    }
                return false;
            }
        }

        private static int[] Pikseller(Bitmap b)
        {
            // At 32bpp each row is Width * 4 bytes with no padding, so the copied ints are in
            // row-major order with pixel (x, y) at y * Width + x.
            var data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var p = new int[b.Width * b.Height];
            Marshal.Copy(data.Scan0, p, 0, p.Length);
            b.UnlockBits(data);
            return p;
        }
    }
}
