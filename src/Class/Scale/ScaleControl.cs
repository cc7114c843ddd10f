using RenlaNex.Class.Tab;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RenlaNex.Class.Scale
{
    /// <summary>
    /// Reads the indicator's frames for the model chosen in ConnectRapor.cb_ScaleModel, shows the
    /// reading on the connection tab and writes weighing records into ZensaTo.tbl_Plu_sql.
    /// </summary>
    public static class ScaleControl
    {
        /// <summary>
        /// The models listed in cb_ScaleModel, by position ('_' shows as a space); ZensaTo.en_ScaleModels
        /// names MobileScaleTwin from here. DP301/DP401 also send record lines (fields in the order of
        /// ZensaTo.en_recData); the name part after the device tells the layout of its weight frames:
        /// none = "ST,GS,+    123.5,T=   12.0,kg", SH_AH = "SH AH  1234.55kg". The mobile scales send
        /// SH AH frames; MobileScaleTwin takes its preset tare from tb_TareIn.
        /// </summary>
        public enum en_IndicatorName : int
        {
            DP301 = 0,
            DP401 = 1,
            DP301_SH_AH = 2,
            DP401_SH_AH = 3,
            ST_GS = 4,
            SH_AH = 5,
            MobileScaleTwin = 6,
            MobileScale = 7
        }

        /// <summary>
        /// The last reading, one field per ZensaTo.en_recData member. Empty until a frame arrives.
        /// </summary>
        public static string[] parcala = new string[19];
        /// <summary>
        /// True when the last reading may be recorded: a record line, or a weight frame whose
        /// status is not "US" (unstable).
        /// </summary>
        public static bool bool_Stable;
        public static string pointer = "0.00";
        public static double daraAgirlik;

        //---"ST,GS,+    123.5,T=   12.0,kg": durum, tür (GS brüt / NT net), ağırlık, dara, birim
        static Regex rx_ST_GS = new Regex(@"(?<st>[A-Z]{2}),(?<tp>[A-Z]{2}),(?<w>[-+ ]*[0-9.]+)(,T=(?<t>[-+ ]*[0-9.]+))?,(?<u>[a-zA-Z]+)");
        //---"SH AH  1234.55kg": durum, tür, ağırlık, birim
        static Regex rx_SH_AH = new Regex(@"(?<st>[A-Z]{2}) (?<tp>[A-Z]{2})(?<w>[-+ ]*[0-9.]+)(?<u>[a-zA-Z]+)");
        static int sonMod = -1;

        /// <summary>
        /// Gets each complete frame from the port. The last line the model understands becomes
        /// parcala; while ConnectRapor.SorguPause is false it is shown on the indicator.
        /// </summary>
        public static void gosterge(string frame)
        {
            try
            {
                int model = ConnectRapor.cb_ScaleModel.SelectedIndex;
                string[] okunan = null;
                string durum = "";
                bool kayit = false;
                foreach (string satir in frame.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] alan = satir.Split(',');
                    if (model <= (int)en_IndicatorName.DP401_SH_AH && alan.Length > (int)ZensaTo.en_recData.opt1)
                    {
                        okunan = KayitSatiri(alan);
                        durum = Enum.GetName(typeof(ZensaTo.en_Mode), (int)Sayi(okunan[(int)ZensaTo.en_recData.poi2]));
                        kayit = true;
                        continue;
                    }
                    bool shah = model == (int)en_IndicatorName.DP301_SH_AH || model == (int)en_IndicatorName.DP401_SH_AH || model >= (int)en_IndicatorName.SH_AH;
                    MatchCollection mc = (shah ? rx_SH_AH : rx_ST_GS).Matches(satir);
                    if (mc.Count == 0) continue;
                    Match m = mc[mc.Count - 1];
                    okunan = AgirlikSatiri(m, model == (int)en_IndicatorName.MobileScaleTwin);
                    durum = m.Groups["st"].Value + " " + m.Groups["tp"].Value;
                    kayit = false;
                }
                if (okunan == null) return;

                parcala = okunan;
                bool_Stable = kayit || !durum.StartsWith("US");
                ConnectRapor.Deger = Sayi(parcala[(int)ZensaTo.en_recData.net1]);

                if (!ConnectRapor.SorguPause) Goster(durum);

                // A record line is the device's own record: with "Kayıt Yap" it goes into the table.
                if (kayit && ConnectRapor.chkb_TableRecord.Checked) SqlWrite(parcala, true);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// A record line: brüt, dara and net come as digits with the point left out; poi1 holds the
        /// weight decimals, poi2 the work mode and poi3 the decimals of money (as Rapor reads g_rapor.txt).
        /// </summary>
        static string[] KayitSatiri(string[] alan)
        {
            string[] p = new string[19];
            for (int i = 0; i < p.Length; i++) p[i] = i < alan.Length ? alan[i].Trim() : "";

            string poi1 = p[(int)ZensaTo.en_recData.poi1], poi3 = p[(int)ZensaTo.en_recData.poi3];
            string mod = p[(int)ZensaTo.en_recData.poi2];
            p[(int)ZensaTo.en_recData.brut] = Nokta(p[(int)ZensaTo.en_recData.brut], poi1);
            if (mod == "0")
            {
                p[(int)ZensaTo.en_recData.tara] = Nokta(p[(int)ZensaTo.en_recData.tara], poi1);
                p[(int)ZensaTo.en_recData.net1] = Nokta(p[(int)ZensaTo.en_recData.net1], poi1);
            }
            if (mod == "1" || mod == "3")
            {
                p[(int)ZensaTo.en_recData.tara] = Nokta(p[(int)ZensaTo.en_recData.tara], poi3);
                p[(int)ZensaTo.en_recData.net1] = Nokta(p[(int)ZensaTo.en_recData.net1], poi3);
            }
            if (mod == "2" || mod == "4")
                p[(int)ZensaTo.en_recData.tara] = Nokta(p[(int)ZensaTo.en_recData.tara], poi3);

            PointerKoy((int)Sayi(poi1));
            return p;
        }

        /// <summary>
        /// A weight frame, for the product selected on the PLU tab. GS carries the gross weight and
        /// NT the net; the twin model's frames carry the net of the preset tare typed in tb_TareIn.
        /// </summary>
        static string[] AgirlikSatiri(Match m, bool twin)
        {
            string w = m.Groups["w"].Value.Replace(" ", "");
            PointerKoy(w.IndexOf('.') < 0 ? 0 : w.Length - w.IndexOf('.') - 1);

            bool daraVar = m.Groups["t"].Success;
            decimal dara = daraVar ? Sayi(m.Groups["t"].Value.Replace(" ", "")) : twin ? Sayi(ConnectRapor.tb_TareIn.Text) : 0;
            decimal brut = m.Groups["tp"].Value == "NT" || (twin && !daraVar) ? Sayi(w) + dara : Sayi(w);
            decimal net = brut - dara;

            string[] p = new string[19];
            for (int i = 0; i < p.Length; i++) p[i] = "";
            p[(int)ZensaTo.en_recData.idNo] = ConnectRapor.tb_IdNo.Text;
            p[(int)ZensaTo.en_recData.time] = DateTime.Now.ToString("HH:mm:ss");
            p[(int)ZensaTo.en_recData.date] = DateTime.Now.ToString("dd.MM.yyyy");
            p[(int)ZensaTo.en_recData.brut] = brut.ToString(pointer, CultureInfo.InvariantCulture);
            p[(int)ZensaTo.en_recData.tara] = dara.ToString(pointer, CultureInfo.InvariantCulture);
            p[(int)ZensaTo.en_recData.net1] = net.ToString(pointer, CultureInfo.InvariantCulture);
            p[(int)ZensaTo.en_recData.poi1] = pointer.Length < 3 ? "0" : (pointer.Length - 2).ToString();
            p[(int)ZensaTo.en_recData.poi2] = ((int)ZensaTo.en_Mode.Agirlikli).ToString();
            p[(int)ZensaTo.en_recData.poi3] = p[(int)ZensaTo.en_recData.poi4] = "0";

            decimal alt = 0, ust = 0;
            try
            {
                DataRow urun = ZensaTo.dt_PluIn.Rows[Plu.pluSel];
                p[(int)ZensaTo.en_recData.plu1] = urun["02Adi"].ToString();
                p[(int)ZensaTo.en_recData.Pcod] = urun["01SiraNo"].ToString();
                alt = Sayi(urun["AltLimit"].ToString());
                ust = Sayi(urun["UstLimit"].ToString());
            }
            catch (Exception) { }
            p[(int)ZensaTo.en_recData.BLim] = alt.ToString(pointer, CultureInfo.InvariantCulture);
            p[(int)ZensaTo.en_recData.TLim] = ust.ToString(pointer, CultureInfo.InvariantCulture);
            p[(int)ZensaTo.en_recData.opt1] = LimitKodu(net, alt, ust);
            return p;
        }

        static void Goster(string durum)
        {
            int mod = (int)Sayi(parcala[(int)ZensaTo.en_recData.poi2]);
            string m = mod.ToString();
            if (mod != sonMod)
            {
                sonMod = mod;
                ConnectRapor.TextUpdate(mod);
            }
            ConnectRapor.lb_Gosterge_Net.Text = textConvert(parcala[(int)ZensaTo.en_recData.net1], m);
            ConnectRapor.lb_Gosterge_Net.BackColor = LimitRengi(parcala[(int)ZensaTo.en_recData.opt1]);
            ConnectRapor.lb_Gosterge_BrutTare_Decimal.Text = Sayi(parcala[(int)ZensaTo.en_recData.tara]).ToString(pointer)
                + "\n" + textConvert(parcala[(int)ZensaTo.en_recData.brut], m);
            ConnectRapor.lb_Gosterge_Net_St.Text = durum;
            ConnectRapor.lb_Gosterge_PluName.Text = parcala[(int)ZensaTo.en_recData.idNo] + " :" + parcala[(int)ZensaTo.en_recData.plu1];
            ConnectRapor.lb_Gosterge_PluCode.Text = Enum.GetName(typeof(ZensaTo.en_Mode), mod) + " : " + parcala[(int)ZensaTo.en_recData.Pcod];
            ConnectRapor.lb_Gosterge_Limit_PluName.Text = parcala[(int)ZensaTo.en_recData.plu1];
            ConnectRapor.lb_Gosterge_Limit_Dec.Text = Sayi(parcala[(int)ZensaTo.en_recData.TLim]).ToString(pointer)
                + "\n" + Sayi(parcala[(int)ZensaTo.en_recData.BLim]).ToString(pointer);
            // In the counting modes the limits are piece counts.
            ConnectRapor.lb_Gosterge_Adet_AltUst_Dec.Text = mod == 2 || mod == 4
                ? textConvert(parcala[(int)ZensaTo.en_recData.TLim], m) + "\n" + textConvert(parcala[(int)ZensaTo.en_recData.BLim], m) : "0\n0";
            ConnectRapor.lb_CihazAdi.Text = ConnectRapor.cb_ScaleModel.Text;
        }

        /// <summary>
        /// Inserts a reading (fields in the order of ZensaTo.en_recData) into the record table:
        /// SQL Server when ConnectRapor.bool_Sql_Local, else the .mdb. Opt keeps poi1..poi4 and the
        /// limit code as "d,m,x,y,F". With tabloYenile the grids are reloaded afterwards.
        /// </summary>
        public static void SqlWrite(string[] data, bool tabloYenile)
        {
            // Nothing has been read yet.
            if (data == null || string.IsNullOrEmpty(data[(int)ZensaTo.en_recData.net1])) return;

            DateTime tarih;
            if (!DateTime.TryParseExact(data[(int)ZensaTo.en_recData.date] + " " + data[(int)ZensaTo.en_recData.time], "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out tarih)
                && !DateTime.TryParse(data[(int)ZensaTo.en_recData.date] + " " + data[(int)ZensaTo.en_recData.time], out tarih))
                tarih = DateTime.Now;

            tarih = tarih.AddTicks(-(tarih.Ticks % TimeSpan.TicksPerSecond));

            object[] deger =
            {
                tarih,
                data[(int)ZensaTo.en_recData.plu1] ?? "",
                Fonksiyon.OnlyNumber(data[(int)ZensaTo.en_recData.Pcod] ?? ""),
                data[(int)ZensaTo.en_recData.dend] ?? "",
                data[(int)ZensaTo.en_recData.oprt] ?? "",
                (double)Sayi(data[(int)ZensaTo.en_recData.brut]),
                (double)Sayi(data[(int)ZensaTo.en_recData.tara]),
                (double)Sayi(data[(int)ZensaTo.en_recData.net1]),
                data[(int)ZensaTo.en_recData.must] ?? "",
                data[(int)ZensaTo.en_recData.Ccod] ?? "",
                (double)Sayi(data[(int)ZensaTo.en_recData.BLim]),
                (double)Sayi(data[(int)ZensaTo.en_recData.TLim]),
                string.Join(",", data, (int)ZensaTo.en_recData.poi1, 5)
            };
            // The record table's columns in the order of en_recData (and of ConnectRapor's grid).
            string sql = "insert into " + ZensaTo.tbl_Plu_sql + " (Tarih, UrunAdi, PluNo, LotNo, Oparator, Brut, Dara, Net, Musteri, SubeKodu, AltLimit, UstLimit, Opt) values ";
            if (ConnectRapor.bool_Sql_Local)
                dbApplication.Sql_Command(sql + "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)", "Kayıt hatalı", deger);
            else
                dbApplication.Db_Command(ZensaTo.DbFileName, sql + "(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", "Kayıt hatalı", deger);

            if (tabloYenile) ConnectRapor.ToplamTablo();
        }

        /// <summary>
        /// Sets pointer from the decimals digit: 2 gives "0.00", 0 gives "0".
        /// </summary>
        public static void PointerKoy(int decimals)
        {
            pointer = decimals > 0 ? "0." + new string('0', decimals) : "0";
        }

        /// <summary>
        /// Formats a value for work mode mode: money modes (1, 3) with two decimals, counting modes
        /// (2, 4) as whole numbers, weight with pointer. Text that is no number comes back as it is.
        /// </summary>
        public static string textConvert(string value, string mode)
        {
            decimal d;
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                && !decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return value;
            switch (mode)
            {
                case "1":
                case "3": return d.ToString("0.00");
                case "2":
                case "4": return d.ToString("0");
                default: return d.ToString(pointer);
            }
        }

        /// <summary>
        /// Shows the lower and upper limit of the product with this PLU number (AltLimit/UstLimit of
        /// PLU_01) in the limit panel, and colours the net display by the limit code of its value.
        /// </summary>
        public static void Question_Control_BotTopLimit(string id)
        {
            try
            {
                foreach (DataRow urun in ZensaTo.dt_PluIn.Rows)
                {
                    if (Sayi(urun["01SiraNo"].ToString()) != Sayi(id)) continue;
                    decimal alt = Sayi(urun["AltLimit"].ToString()), ust = Sayi(urun["UstLimit"].ToString());
                    ConnectRapor.lb_Gosterge_Limit_PluName.Text = urun["02Adi"].ToString();
                    ConnectRapor.lb_Gosterge_Limit_Dec.Text = ust.ToString(pointer) + "\n" + alt.ToString(pointer);
                    ConnectRapor.lb_Gosterge_Net.BackColor = LimitRengi(LimitKodu(Sayi(ConnectRapor.lb_Gosterge_Net.Text), alt, ust));
                    return;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The Opt flag of a reading: with "Limitli" checked, L below a lower limit and H above an
        /// upper limit (a limit of 0 is none); N otherwise.
        /// </summary>
        static string LimitKodu(decimal net, decimal alt, decimal ust)
        {
            if (!ConnectRapor.chkb_Limit.Checked) return "N";
            if (alt > 0 && net < alt) return "L";
            if (ust > 0 && net > ust) return "H";
            return "N";
        }

        //---Kayıt tablosundaki renkler (ConnectRapor.datagridview_RowColor)
        static Color LimitRengi(string kod)
        {
            switch (kod)
            {
                case "P": return Color.Orange;
                case "L": return Color.Yellow;
                case "H": return Color.Red;
                case "T": return Color.IndianRed;
                case "B": return Color.GreenYellow;
                default: return Color.Transparent;
            }
        }

        //---Noktasız rakamlara ondalık nokta koyar: "0000012345" ve "3" -> "0000012.345"
        static string Nokta(string rakam, string ondalik)
        {
            try
            {
                int n = Convert.ToInt32(ondalik);
                if (rakam.IndexOf('.') >= 0 || n <= 0) return rakam;
                return rakam.PadLeft(n + 1, '0').Insert(rakam.PadLeft(n + 1, '0').Length - n, ".");
            }
            catch (Exception) { return rakam; }
        }

        static decimal Sayi(string s)
        {
            decimal d;
            if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)
                || decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return 0;
        }
    }
}
