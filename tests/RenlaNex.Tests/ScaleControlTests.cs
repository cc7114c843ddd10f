using System;
using System.Data;
using System.Drawing;
using System.IO;
using RenlaNex.Class;
using RenlaNex.Class.Scale;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    [Collection("Program")]
    public class ScaleControlTests : IDisposable
    {
        readonly DataTable urunler = ZensaTo.dt_PluIn;
        readonly int model = ConnectRapor.cb_ScaleModel.SelectedIndex;
        readonly bool pause = ConnectRapor.SorguPause;

        // The connection tab's indicator with live readings, one product listed, no limit check and
        // no automatic records; the program's own settings come back after.
        public ScaleControlTests()
        {
            TheProgram.Tab(4);
            ConnectRapor.SorguPause = false;
            ConnectRapor.chkb_Limit.Checked = false;
            ConnectRapor.chkb_TableRecord.Checked = false;
            ConnectRapor.tb_TareIn.Text = "0";
            ZensaTo.dt_PluIn = Urunler();
            Plu.pluSel = 0;
        }

        public void Dispose()
        {
            ZensaTo.dt_PluIn = urunler;
            ConnectRapor.cb_ScaleModel.SelectedIndex = model;
            ConnectRapor.SorguPause = pause;
            ConnectRapor.chkb_Limit.Checked = ConnectRapor.chkb_TableRecord.Checked = false;
            ConnectRapor.tb_TareIn.Text = "0";
            TheProgram.Tab(0);
        }

        static DataTable Urunler()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Plu_Id", typeof(int));
            dt.Columns.Add("01SiraNo", typeof(int));
            dt.Columns.Add("02Adi");
            dt.Columns.Add("AltLimit");
            dt.Columns.Add("UstLimit");
            dt.Rows.Add(1, 7, "ELMA", "10", "20");
            return dt;
        }

        static string[] Oku(ScaleControl.en_IndicatorName model, string frame)
        {
            ConnectRapor.cb_ScaleModel.SelectedIndex = (int)model;
            ScaleControl.gosterge(frame);
            return ScaleControl.parcala;
        }

        static string Alan(string[] p, ZensaTo.en_recData f) { return p[(int)f]; }

        // How many pixel rows the dark text takes in the label's own drawing (0 when none is drawn).
        static int Drawn(System.Windows.Forms.Label l)
        {
            int first = -1, last = -1;
            using (var b = new Bitmap(l.Width, l.Height))
            {
                l.DrawToBitmap(b, new Rectangle(Point.Empty, l.Size));
                for (int y = 0; y < b.Height; y++)
                    for (int x = 0; x < b.Width; x++)
                        if (b.GetPixel(x, y).GetBrightness() < 0.3f) { if (first < 0) first = y; last = y; }
            }
            return first < 0 ? 0 : last - first + 1;
        }

        [ProgramFact]
        public void FramesOfEachModelGiveNetTareAndStability()
        {
            string[] p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+    123.5,T=   12.0,kg\r\n");
            Assert.Equal("123.5", Alan(p, ZensaTo.en_recData.brut));
            Assert.Equal("12.0", Alan(p, ZensaTo.en_recData.tara));
            Assert.Equal("111.5", Alan(p, ZensaTo.en_recData.net1));
            Assert.True(ScaleControl.bool_Stable);
            Assert.Equal("0.0", ScaleControl.pointer);
            Assert.Equal("111.5", ConnectRapor.lb_Gosterge_Net.Text);
            Assert.Equal("12.0\n123.5", ConnectRapor.lb_Gosterge_BrutTare_Decimal.Text);
            Assert.Equal("001 :ELMA", ConnectRapor.lb_Gosterge_PluName.Text);
            // The net line is drawn in the 7-segment font, whose digits fill the line as a sans
            // font's do not; the product name line, a little taller than its label, is drawn too.
            Assert.True(Drawn(ConnectRapor.lb_Gosterge_Net) > ConnectRapor.lb_Gosterge_Net.Height * 9 / 10);
            Assert.True(Drawn(ConnectRapor.lb_Gosterge_PluName) > 0);

            // A net frame while the weight moves; the reading may not be recorded.
            p = Oku(ScaleControl.en_IndicatorName.DP401, "US,NT,-      5.25,T=    1.00,kg\r\n");
            Assert.Equal("-5.25", Alan(p, ZensaTo.en_recData.net1));
            Assert.Equal("-4.25", Alan(p, ZensaTo.en_recData.brut));
            Assert.False(ScaleControl.bool_Stable);

            // The test weight of the picture click.
            p = Oku(ScaleControl.en_IndicatorName.SH_AH, "SH AH  1234.55kg\r\n");
            Assert.Equal("1234.55", Alan(p, ZensaTo.en_recData.net1));
            Assert.Equal("0.00", Alan(p, ZensaTo.en_recData.tara));
            Assert.True(ScaleControl.bool_Stable);
            Assert.Equal("0.00", ScaleControl.pointer);

            // The twin scale's frames are net of the preset tare.
            ConnectRapor.tb_TareIn.Text = "2.5";
            p = Oku(ScaleControl.en_IndicatorName.MobileScaleTwin, "SH AH   100.00kg");
            Assert.Equal("100.00", Alan(p, ZensaTo.en_recData.net1));
            Assert.Equal("2.50", Alan(p, ZensaTo.en_recData.tara));
            Assert.Equal("102.50", Alan(p, ZensaTo.en_recData.brut));

            // A DP record line: digits without the point, decimals in poi1.
            p = Oku(ScaleControl.en_IndicatorName.DP301, "12,10:15:30,13.12.2025,ARMUT,9,L01,Ali,0000012345,0000000345,0000012000,3,0,2,0,H,Firma,0000010.000,0000011.000,S1\r\n");
            Assert.Equal("0000012.345", Alan(p, ZensaTo.en_recData.brut));
            Assert.Equal("0000000.345", Alan(p, ZensaTo.en_recData.tara));
            Assert.Equal("0000012.000", Alan(p, ZensaTo.en_recData.net1));
            Assert.Equal("ARMUT", Alan(p, ZensaTo.en_recData.plu1));
            Assert.True(ScaleControl.bool_Stable);
            Assert.Equal("0.000", ScaleControl.pointer);
            Assert.Equal(Color.Red, ConnectRapor.lb_Gosterge_Net.BackColor);

            // A frame of another layout than the model's is not taken, and a paused indicator keeps its text.
            ConnectRapor.SorguPause = true;
            p = Oku(ScaleControl.en_IndicatorName.ST_GS, "SH AH     1.00kg");
            Assert.Equal("ARMUT", Alan(p, ZensaTo.en_recData.plu1));
            p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+      1.0,T=    0.0,kg");
            Assert.Equal("1.0", Alan(p, ZensaTo.en_recData.net1));
            Assert.Equal("12.000", ConnectRapor.lb_Gosterge_Net.Text);
        }

        [ProgramFact]
        public void AReadingOutsideTheProductsLimitsIsFlagged()
        {
            ConnectRapor.chkb_Limit.Checked = true;
            string[] p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+     25.0,T=    0.0,kg");
            Assert.Equal("H", Alan(p, ZensaTo.en_recData.opt1));
            Assert.Equal(Color.Red, ConnectRapor.lb_Gosterge_Net.BackColor);
            Assert.Equal("20.0\n10.0", ConnectRapor.lb_Gosterge_Limit_Dec.Text);

            p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+      9.5,T=    0.0,kg");
            Assert.Equal("L", Alan(p, ZensaTo.en_recData.opt1));
            Assert.Equal(Color.Yellow, ConnectRapor.lb_Gosterge_Net.BackColor);

            p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+     15.0,T=    0.0,kg");
            Assert.Equal("N", Alan(p, ZensaTo.en_recData.opt1));

            // "Limitsiz": no limit check.
            ConnectRapor.chkb_Limit.Checked = false;
            p = Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+     25.0,T=    0.0,kg");
            Assert.Equal("N", Alan(p, ZensaTo.en_recData.opt1));

            // A grid row shown on the indicator is checked against the product of its PLU number.
            ConnectRapor.chkb_Limit.Checked = true;
            ConnectRapor.lb_Gosterge_Net.Text = "21.0";
            ScaleControl.Question_Control_BotTopLimit("7");
            Assert.Equal(Color.Red, ConnectRapor.lb_Gosterge_Net.BackColor);
            Assert.Equal("ELMA", ConnectRapor.lb_Gosterge_Limit_PluName.Text);
        }

        [ProgramFact]
        public void ARecordedReadingAppearsInTheRecordTable()
        {
            // Into the program's record table, emptied again after.
            string katalogEski = dbApplication.Sql_Catalog;
            bool sqlEski = ConnectRapor.bool_Sql_Local;
            try
            {
                ConnectRapor.chkb_Limit.Checked = true;
                Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,GS,+     25.0,T=    1.5,kg");
                ScaleControl.SqlWrite(ScaleControl.parcala, true);

                // With records in the grid the display takes its captions from the record table's
                // headers: each value beside its own caption.
                ConnectRapor.TextUpdate(0);
                Assert.Equal("DARA :\n\nBRÜT :", ConnectRapor.lb_Gosterge_BrutTare_St.Text);
                Assert.Equal("1.5\n25.0", ConnectRapor.lb_Gosterge_BrutTare_Decimal.Text);

                // A DP record line goes into the table by itself with "Kayıt Yap".
                ConnectRapor.chkb_TableRecord.Checked = true;
                Oku(ScaleControl.en_IndicatorName.DP401, "12,10:15:30,13.12.2025,ARMUT,9,L01,Ali,0000012345,0000000345,0000012000,3,0,2,0,L,Firma,0000010.000,0000011.000,S1");

                DataTable dt = ConnectRapor.dt_serial;
                Assert.Equal(2, dt.Rows.Count);
                DataRow r = dt.Rows[1];
                Assert.Equal("ELMA", r["UrunAdi"]);
                Assert.Equal(7, Convert.ToInt32(r["PluNo"]));
                Assert.Equal(23.5, Convert.ToDouble(r["Net"]));
                Assert.Equal(1.5, Convert.ToDouble(r["Dara"]));
                Assert.Equal("1,0,0,0,H", r["Opt"]);
                r = dt.Rows[0];
                Assert.Equal("ARMUT", r["UrunAdi"]);
                Assert.Equal("Ali", r["Oparator"]);
                Assert.Equal(12.0, Convert.ToDouble(r["Net"]));
                Assert.Equal(new DateTime(2025, 12, 13, 10, 15, 30), Convert.ToDateTime(r["Tarih"]));
                Assert.Equal("3,0,2,0,L", r["Opt"]);

                // The same on SQL Server (its stand-in keeps the catalog as dlls/<catalog>.db).
                ConnectRapor.bool_Sql_Local = true;
                dbApplication.Sql_Catalog = "Kantar";
                File.Copy("dlls/" + ZensaTo.DbFileName, "dlls/Kantar.db");
                Oku(ScaleControl.en_IndicatorName.ST_GS, "ST,NT,+     14.0,T=    2.0,kg");
                ScaleControl.SqlWrite(ScaleControl.parcala, true);
                Assert.Equal(3, ConnectRapor.dt_serial.Rows.Count);
                Assert.Equal(16.0, Convert.ToDouble(ConnectRapor.dt_serial.Rows[0]["Brut"]));
                Assert.Equal(2.0, ScaleControl.daraAgirlik);
            }
            finally
            {
                ConnectRapor.bool_Sql_Local = sqlEski;
                dbApplication.Sql_Catalog = katalogEski;
                dbApplication.Db_Command(ZensaTo.DbFileName, "delete from " + ZensaTo.tbl_Plu_sql, "");
                File.Delete("dlls/Kantar.db");
            }
        }
    }
}
