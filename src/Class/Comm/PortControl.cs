using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenlaNex.Class.Tab;

namespace RenlaNex.Class.Comm
{
    //BAĞLANTI AYARLARI - TCP/IP

    public static class PortControl
    {
        public static CheckBox chb_Seri_TCP_Haberlesme, chb_ServerClient;
        public static TextBox tb_IpName, tb_PortName, tb_wiffiSpeed;
        public static Label lb_PortName, lb_IpName;
        static Label lb_wiffiSpeed;
        public static GroupBox gb_Server_Client;
        public static ListView lstV_Clients;
        public static int selPort;
        /// <summary>
        /// The connection in use: in client mode the one to the scale, in server mode the newest or
        /// the selected row's. Closed on exit.
        /// </summary>
        public static TcpClient client;
        /// <summary>
        /// True while at least one connection is up.
        /// </summary>
        public static bool TCP_portOpen;

        static TcpListener listener;
        static Action<TcpClient> okuma = Clinet_Fonk.client_Read;
        static SynchronizationContext uiContext;
        static readonly Dictionary<TcpClient, ListViewItem> satirlar = new Dictionary<TcpClient, ListViewItem>();
        /// <summary>
        /// Set while TCP_Send reads the replies itself; the readers leave the sockets alone then.
        /// </summary>
        static volatile bool okumaBekle;
        static volatile bool dosyaSonu;

        public class Clinet_Fonk
        {
            /// <summary>
            /// Reads one connection on its own thread until it closes, and hands the text on as
            /// ZensaTo's serial DataReceivedHandler does, by PortMod: 1 collects a file read into
            /// mmrStr, 2 keeps the reply in Serial_data for a send, otherwise weight frames go to the
            /// indicator (chunks joined until 50 ms of quiet) when the redirect box is checked, and
            /// to the terminal, which is written on the UI thread without waiting for it, as a send may
            /// sleep there until its reply is read. Each text is also kept as the row's last text received.
            /// </summary>
            public static void client_Read(TcpClient c)
            {
                StringBuilder gosterge = new StringBuilder();
                DateTime sonParca = DateTime.Now;
                byte[] buf = new byte[4096];
                try
                {
                    NetworkStream ns = c.GetStream();
                    while (true)
                    {
                        if (okumaBekle) { Thread.Sleep(10); continue; }
                        if (c.Available == 0)
                        {
                            if (gosterge.Length > 0 && (DateTime.Now - sonParca).TotalMilliseconds >= 50)
                            {
                                string completeData = gosterge.ToString();
                                gosterge.Length = 0;
                                UiPost(() =>
                                {
                                    ConnectRapor.lb_CihazAdi.Text = "";
                                    Class.Scale.ScaleControl.gosterge(completeData);
                                    ZensaTo.Log2(ZensaTo.en_LogMsgType.Incoming, completeData);
                                });
                            }
                            // Poll is true with nothing to read only once the peer has closed.
                            if (c.Client.Poll(10000, SelectMode.SelectRead) && c.Available == 0 && !okumaBekle) break;
                            continue;
                        }
                        int n = ns.Read(buf, 0, Math.Min(buf.Length, c.Available));
                        if (n == 0) break;
                        string text = Encoding.ASCII.GetString(buf, 0, n);
                        SonGelen(c, text);

                        if (ZensaTo.PortMod == 1)
                            DosyaParcasi(buf, n, text);
                        else if (ZensaTo.PortMod == 2)
                        {
                            ZensaTo.Serial_data = text;
                            UiPost(() => ZensaTo.Log2(ZensaTo.en_LogMsgType.Incoming, text));
                        }
                        else if (SeriComPort.chkb_ComportDataYonlendir.Checked)
                        {
                            gosterge.Append(text);
                            sonParca = DateTime.Now;
                        }
                        else
                            UiPost(() => ZensaTo.Log2(ZensaTo.en_LogMsgType.Incoming, text));
                    }
                }
                catch (Exception) { }
                UiPost(() => Kapandi(c));
            }
        }

        /// <summary>
        /// Builds the TCP settings group. It is created on ctrl and ZensaTo_Load moves it into the
        /// right panel of the connection tab, under the report controls, so its location is given
        /// in that panel.
        /// </summary>
        public static void PortTool(Control ctrl)
        {
            gb_Server_Client = new GroupBox();
            gb_Server_Client.Location = new Point(2, 195);
            gb_Server_Client.Size = new Size(350, 150);
            gb_Server_Client.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            gb_Server_Client.Font = new Font("Vardana", 9f, FontStyle.Bold);
            gb_Server_Client.Text = "Server - Client";
            ctrl.Controls.Add(gb_Server_Client);

            int xp = 5;
            int yp = 18;

            chb_Seri_TCP_Haberlesme = new CheckBox();
            chb_Seri_TCP_Haberlesme.Location = new Point(xp, yp);
            chb_Seri_TCP_Haberlesme.Size = new Size(150, 20);
            chb_Seri_TCP_Haberlesme.Text = "Seri Port";
            chb_Seri_TCP_Haberlesme.Checked = true;
            gb_Server_Client.Controls.Add(chb_Seri_TCP_Haberlesme);

            chb_ServerClient = new CheckBox();
            chb_ServerClient.Location = new Point(xp + 170, yp);
            chb_ServerClient.Size = new Size(150, 20);
            chb_ServerClient.Text = "Client";
            gb_Server_Client.Controls.Add(chb_ServerClient);

            lb_IpName = new Label();
            lb_IpName.Text = "IP";
            lb_IpName.Location = new Point(xp, (yp += 25) + 3);
            lb_IpName.Size = new Size(80, 15);
            gb_Server_Client.Controls.Add(lb_IpName);

            tb_IpName = new TextBox();
            tb_IpName.Location = new Point(xp + 85, yp);
            tb_IpName.Size = new Size(120, 20);
            gb_Server_Client.Controls.Add(tb_IpName);

            lb_PortName = new Label();
            lb_PortName.Text = "Port";
            lb_PortName.Location = new Point(xp, (yp += 23) + 3);
            lb_PortName.Size = new Size(80, 15);
            gb_Server_Client.Controls.Add(lb_PortName);

            tb_PortName = new TextBox();
            tb_PortName.Location = new Point(xp + 85, yp);
            tb_PortName.Size = new Size(60, 20);
            gb_Server_Client.Controls.Add(tb_PortName);

            lb_wiffiSpeed = new Label();
            lb_wiffiSpeed.Text = "Hız";
            lb_wiffiSpeed.Location = new Point(xp + 170, yp + 3);
            lb_wiffiSpeed.Size = new Size(40, 15);
            gb_Server_Client.Controls.Add(lb_wiffiSpeed);

            tb_wiffiSpeed = new TextBox();
            tb_wiffiSpeed.Location = new Point(xp + 215, yp);
            tb_wiffiSpeed.Size = new Size(70, 20);
            gb_Server_Client.Controls.Add(tb_wiffiSpeed);

            // One row per connection: address, state, and the last text received from it.
            lstV_Clients = new ListView();
            lstV_Clients.Location = new Point(xp, yp += 25);
            lstV_Clients.Size = new Size(338, 55);
            lstV_Clients.View = View.Details;
            lstV_Clients.FullRowSelect = true;
            lstV_Clients.GridLines = true;
            lstV_Clients.HideSelection = false;
            lstV_Clients.MultiSelect = false;
            lstV_Clients.Font = new Font("Consolas", 8f, FontStyle.Regular);
            lstV_Clients.Columns.Add("IP : Port", 120, HorizontalAlignment.Left);
            lstV_Clients.Columns.Add("Durum", 70, HorizontalAlignment.Left);
            lstV_Clients.Columns.Add("Gelen", 140, HorizontalAlignment.Left);
            gb_Server_Client.Controls.Add(lstV_Clients);
            lstV_Clients.SelectedIndexChanged += (s, e) =>
            {
                if (lstV_Clients.SelectedItems.Count == 0) return;
                selPort = lstV_Clients.SelectedItems[0].Index;
                client = (TcpClient)lstV_Clients.SelectedItems[0].Tag;
            };

            chb_Seri_TCP_Haberlesme.CheckedChanged += (s, e) => chd_Checked();
            chb_ServerClient.CheckedChanged += (s, e) => chd_Checked();
            uiContext = SynchronizationContext.Current;
        }
        /// <summary>
        /// Sets the reader each new connection runs on its own thread (ZensaTo passes
        /// Clinet_Fonk.client_Read), and takes the UI thread that the readers report to.
        /// </summary>
        public static void IP_Add(Action<TcpClient> read)
        {
            okuma = read;
            if (SynchronizationContext.Current != null) uiContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Applies the two check boxes: checked Seri/TCP means serial, unchecked TCP/IP; checked
        /// Server/Client means the program listens for the scale, unchecked it connects to it.
        /// The address fields can be changed only while nothing is connected or listening.
        /// </summary>
        public static void chd_Checked()
        {
            bool tcp = !chb_Seri_TCP_Haberlesme.Checked;
            chb_Seri_TCP_Haberlesme.Text = tcp ? "TCP/IP" : "Seri Port";
            chb_ServerClient.Text = chb_ServerClient.Checked ? "Server" : "Client";
            try
            {
                chb_ServerClient.Text = ZensaTo.dt_lng.Rows[chb_ServerClient.Checked ? 193 : 194][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            }
            catch (Exception) { }
            chb_ServerClient.Enabled = tb_IpName.Enabled = tb_PortName.Enabled = tb_wiffiSpeed.Enabled = tcp && !TCP_portOpen && listener == null;
        }

        /// <summary>
        /// The connection tab's connect button in TCP mode: in client mode connects to or
        /// disconnects from tb_IpName:tb_PortName, in server mode starts or stops listening there.
        /// </summary>
        public static void PortSlot_Click()
        {
            try
            {
                if (chb_ServerClient.Checked)
                {
                    if (listener == null) Dinle();
                    else Durdur();
                }
                else
                {
                    if (client != null && TCP_portOpen) Kapandi(client);
                    else Baglan();
                }
            }
            catch (Exception ex)
            {
                ZensaTo.Log2(ZensaTo.en_LogMsgType.Error, ex.Message + "\n");
                Mesaj(14);
            }
            Durum();
        }

        public static void PortSendTcp(string s, bool log = false)
        {
            if (s == "") return;
            if (client == null || !client.Connected)
            {
                if (log) ZensaTo.Log(ZensaTo.en_LogMsgType.Error, "TCP kapalı: " + s + "\n");
                return;
            }
            PortSendTcp(Encoding.GetEncoding(1254).GetBytes(s));
            if (log) ZensaTo.Log(ZensaTo.en_LogMsgType.Outgoing, s.EndsWith("\n") ? s : s + "\n");
        }

        public static void PortSendTcp(byte[] data)
        {
            TcpClient c = client;
            if (c == null) return;
            try
            {
                lock (c) c.GetStream().Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                ZensaTo.Log(ZensaTo.en_LogMsgType.Error, ex.Message + "\n");
            }
        }

        public static byte[] bayt_Combine(byte[] a, byte[] b)
        {
            byte[] c = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, c, 0, a.Length);
            Buffer.BlockCopy(b, 0, c, a.Length, b.Length);
            return c;
        }

        /// <summary>
        /// Reads a file from the device, as ZensaTo.buttonFileRead does over serial: "m", the
        /// folder, "f_openR  name". The reader collects the reply into mmrStr and, once "f_close"
        /// has come, hands it to ZensaTo.DP301_FileRead, which writes Buffer.txt and parses it for
        /// the current tab.
        /// </summary>
        public static void TCP_Read(string dosyaAdi)
        {
            string Klasor = "";
            if (client == null || !TCP_portOpen) { Mesaj(14); return; }

            ZensaTo.prgbar.Value = 0; ZensaTo.prgbar.Maximum = 1000;
            ZensaTo.mmrStr = new MemoryStream();
            dosyaSonu = false;
            ZensaTo.PortMod = 1;

            ZensaTo.Log2(ZensaTo.en_LogMsgType.Mesaj, "****** Dosya Okuma Başlangıc ******" + "\n");
            PortSendTcp("m" + ZensaTo.SonChr); Thread.Sleep(50);
            PortSendTcp(Klasor); Thread.Sleep(500);
            PortSendTcp("f_openR  " + dosyaAdi + ZensaTo.SonChr);
        }

        /// <summary>
        /// Sends a file from the label folder to the device, as ZensaTo does over serial
        /// (Dp301FileCreate, SendToDp301File): "m", the folder, "f_openW  name" (if the device
        /// answers "dosya_var" the user may overwrite with "f_openWA"), then chunks of BufByte bytes
        /// each followed by SonChr, every next chunk after the device's "ok\n", and "f_close  ",
        /// answered "close ok". tb_wiffiSpeed paces the polls as the baud rate does over serial.
        /// </summary>
        public static void TCP_Send(string dosyaAdi)
        {
            string Klasor = "";
            if (client == null || !TCP_portOpen) { Mesaj(14); return; }

            bool kayitOk = false;
            okumaBekle = true;
            ZensaTo.PortMod = 2;
            SeriComPort.pn_ActivePasive.BackColor = Color.Yellow;
            try
            {
                TcpOku(0);
                PortSendTcp("m" + ZensaTo.SonChr); Thread.Sleep(50);
                PortSendTcp(Klasor); Thread.Sleep(100);
                PortSendTcp("f_openW  " + dosyaAdi + ZensaTo.SonChr);
                string st = TcpOku(500);
                if (st.IndexOf("dosya_var") != -1)
                {
                    DialogResult dialogResult = DialogResult.Yes;
                    try { dialogResult = Mesajlar.Msg_Sorgu(DialogResult.Yes, ZensaTo.dt_Msg.Rows[12][ZensaTo.language].ToString()); }
                    catch (Exception) { }
                    PortSendTcp("f_close  " + ZensaTo.SonChr);
                    if (dialogResult != DialogResult.Yes) return;
                    TcpOku(200);
                    PortSendTcp("m" + ZensaTo.SonChr); Thread.Sleep(50);
                    PortSendTcp("f_openWA " + dosyaAdi + ZensaTo.SonChr);
                    TcpOku(500);
                }

                byte[] bf_Print;
                if (Klasor == "") bf_Print = File.ReadAllBytes(ZensaTo.Klasor_Label + "\\" + dosyaAdi);
                else bf_Print = File.ReadAllBytes(Klasor + "\\" + dosyaAdi);
                try { ModifyProgressBarColor.SetState(ZensaTo.prgbar, 1); } catch (Exception) { }
                ZensaTo.prgbar.Value = 0;
                ZensaTo.prgbar.Maximum = Math.Max(bf_Print.Length, 1);

                int hiz;
                if (!int.TryParse(tb_wiffiSpeed.Text, out hiz) || hiz < 100) hiz = 115200;
                int sal = 16000 / (hiz / 100);

                int timOut = 0;
                string gelen = "";
                for (int i = 0; i <= bf_Print.Length;)
                {
                    // After the last chunk the loop waits for its "ok\n" too.
                    if (i > 0)
                    {
                        Thread.Sleep(sal);
                        gelen += TcpOku(0);
                        if (gelen.IndexOf("ok\n") == -1)
                        {
                            if (++timOut >= 100 || !client.Connected) break;
                            continue;
                        }
                    }
                    timOut = 0; gelen = "";
                    if (i == bf_Print.Length) { kayitOk = true; break; }

                    int adet = Math.Min(ZensaTo.BufByte, bf_Print.Length - i);
                    byte[] parca = new byte[adet];
                    Array.Copy(bf_Print, i, parca, 0, adet);
                    PortSendTcp(bayt_Combine(parca, Encoding.ASCII.GetBytes(ZensaTo.SonChr)));
                    if (SeriComPort.chkb_TerminalGoster.Checked) ZensaTo.Log(ZensaTo.en_LogMsgType.Outgoing, Encoding.GetEncoding(1254).GetString(parca) + ZensaTo.SonChr + "\n");
                    ZensaTo.prgbar.Value = i += adet;
                }

                PortSendTcp("f_close  " + ZensaTo.SonChr);
                st = TcpOku(500);
                kayitOk = kayitOk && st.IndexOf("close ok") != -1;
                if (!kayitOk) try { ModifyProgressBarColor.SetState(ZensaTo.prgbar, 2); } catch (Exception) { }
            }
            catch (Exception ex)
            {
                kayitOk = false;
                ZensaTo.Log2(ZensaTo.en_LogMsgType.Error, ex.Message + "\n");
            }
            finally
            {
                okumaBekle = false;
                ZensaTo.PortMod = 0;
                SeriComPort.pn_ActivePasive.BackColor = Color.Red;
            }
            Mesaj(kayitOk ? 16 : 17);
        }

        /// <summary>
        /// Reads what the connection has, as SerialPort.ReadExisting does; waits up to bekle ms for
        /// the first bytes and then until 30 ms pass with nothing new.
        /// </summary>
        static string TcpOku(int bekle)
        {
            TcpClient c = client;
            StringBuilder sb = new StringBuilder();
            if (c == null) return "";
            try
            {
                DateTime son = DateTime.Now.AddMilliseconds(bekle);
                while (c.Available == 0 && DateTime.Now < son) Thread.Sleep(10);
                byte[] buf = new byte[4096];
                while (c.Available > 0)
                {
                    int n = c.GetStream().Read(buf, 0, Math.Min(buf.Length, c.Available));
                    string text = Encoding.ASCII.GetString(buf, 0, n);
                    sb.Append(text);
                    SonGelen(c, text);
                    ZensaTo.Log(ZensaTo.en_LogMsgType.Incoming, text);
                    Thread.Sleep(30);
                }
            }
            catch (Exception) { }
            return sb.ToString();
        }

        static void DosyaParcasi(byte[] buf, int n, string text)
        {
            try { ZensaTo.mmrStr.Write(buf, 0, n); }
            catch (Exception) { }
            UiPost(() => ZensaTo.Log2(ZensaTo.en_LogMsgType.Incoming, text));
            UiPost(() =>
            {
                if (ZensaTo.prgbar.Value <= 950) ZensaTo.prgbar.Value += Math.Min(n, ZensaTo.prgbar.Maximum - ZensaTo.prgbar.Value);
                else ZensaTo.prgbar.Value = 0;
            });
            // The marker is looked for in all that has come, so it may arrive split over reads.
            if (!dosyaSonu && Encoding.ASCII.GetString(ZensaTo.mmrStr.ToArray()).IndexOf("f_close") != -1)
            {
                dosyaSonu = true;
                UiPost(() => ZensaTo.DP301_FileRead("f_close"));
            }
        }

        /// <summary>
        /// Keeps text as the connection's last text received (sub-item 2 of its row). Set from the
        /// reading thread, so a sender waiting on the UI thread sees the reply there.
        /// </summary>
        static void SonGelen(TcpClient c, string text)
        {
            ListViewItem satir;
            lock (satirlar) satirlar.TryGetValue(c, out satir);
            if (satir == null) return;
            try { satir.SubItems[2].Text = text; }
            catch (Exception) { }
        }

        static void Baglan()
        {
            int port = Convert.ToInt32(tb_PortName.Text);
            TcpClient c = new TcpClient();
            IAsyncResult ar = c.BeginConnect(tb_IpName.Text.Trim(), port, null, null);
            if (!ar.AsyncWaitHandle.WaitOne(3000))
            {
                c.Close();
                throw new TimeoutException(tb_IpName.Text + ":" + tb_PortName.Text);
            }
            c.EndConnect(ar);
            BaglantiEkle(c);
        }

        static void Dinle()
        {
            TcpListener l = new TcpListener(IPAddress.Parse(tb_IpName.Text.Trim()), Convert.ToInt32(tb_PortName.Text));
            l.Start();
            listener = l;
            ZensaTo.Log2(ZensaTo.en_LogMsgType.Connect, "Dinleniyor: " + l.LocalEndpoint + "\n");
            Thread t = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = l.AcceptTcpClient();
                        UiPost(() => BaglantiEkle(c));
                    }
                }
                catch (Exception) { }
            });
            t.IsBackground = true;
            t.Start();
        }

        static void Durdur()
        {
            listener.Stop();
            listener = null;
            List<TcpClient> hepsi;
            lock (satirlar) hepsi = new List<TcpClient>(satirlar.Keys);
            foreach (TcpClient c in hepsi) Kapandi(c);
        }

        static void BaglantiEkle(TcpClient c)
        {
            c.NoDelay = true;
            ListViewItem satir = new ListViewItem(new[] { c.Client.RemoteEndPoint.ToString(), "Bağlı", "" });
            satir.Tag = c;
            lock (satirlar) satirlar[c] = satir;
            lstV_Clients.Items.Add(satir);
            client = c;
            selPort = satir.Index;
            TCP_portOpen = true;
            ZensaTo.Log2(ZensaTo.en_LogMsgType.Connect, "Bağlandı: " + satir.Text + "\n");
            Action<TcpClient> oku = okuma;
            Thread t = new Thread(() => oku(c));
            t.IsBackground = true;
            t.Start();
            Durum();
        }

        /// <summary>
        /// Closes a connection and takes its row away; the reader thread ends on its own.
        /// </summary>
        static void Kapandi(TcpClient c)
        {
            ListViewItem satir;
            lock (satirlar)
            {
                satirlar.TryGetValue(c, out satir);
                satirlar.Remove(c);
                TCP_portOpen = satirlar.Count > 0;
            }
            try { c.Close(); }
            catch (Exception) { }
            if (satir == null) return;
            lstV_Clients.Items.Remove(satir);
            ZensaTo.Log2(ZensaTo.en_LogMsgType.Connect, "Bağlantı kapandı: " + satir.Text + "\n");
            if (client == c) client = null;
            if (client == null && lstV_Clients.Items.Count > 0) client = (TcpClient)lstV_Clients.Items[0].Tag;
            selPort = 0;
            if (client != null) lock (satirlar) if (satirlar.ContainsKey(client)) selPort = satirlar[client].Index;
            Durum();
        }

        /// <summary>
        /// Port lamp: green while connected, yellow while only listening; the connect button
        /// tells what a click will do.
        /// </summary>
        static void Durum()
        {
            chd_Checked();
            if (chb_Seri_TCP_Haberlesme.Checked) return;
            SeriComPort.pn_PortOpenControl.BackColor = TCP_portOpen ? Color.Green : listener != null ? Color.Yellow : Color.Red;
            try
            {
                if (ZensaTo.tabMod == (int)ZensaTo.en_TabMod.Connect_Ekran)
                    ZensaTo.bt_Ust_[0].Text = ZensaTo.dt_lng.Rows[TCP_portOpen || listener != null ? 97 : 96][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs a on the UI thread, later; with no UI thread known it runs here.
        /// </summary>
        static void UiPost(Action a)
        {
            SendOrPostCallback cb = o =>
            {
                try { a(); }
                catch (Exception) { }
            };
            SynchronizationContext ctx = uiContext;
            if (ctx != null) ctx.Post(cb, null);
            else cb(null);
        }

        static void Mesaj(int row)
        {
            try
            {
                if (row == 14) MessageBox.Show(ZensaTo.dt_Msg.Rows[row][ZensaTo.language].ToString(), ZensaTo.MesajBaslik);
                else Mesajlar.AutoClosingMessageBox.Show(ZensaTo.dt_Msg.Rows[row][ZensaTo.language].ToString(), ZensaTo.MesajBaslik, ZensaTo.beklemeSuresi);
            }
            catch (Exception) { }
        }
    }
}
