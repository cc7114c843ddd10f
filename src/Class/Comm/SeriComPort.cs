using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace RenlaNex.Class.Comm
{
    //BAĞLANTI AYARLARI - SERİ PORT

    public static class SeriComPort
    {
        /// <summary>
        /// The scale's serial port. It exists from start-up so IsOpen can be read before any port is
        /// chosen; ZensaTo sets its name and baud rate, opens it and attaches its own
        /// DataReceivedHandler, so no reader is attached here.
        /// </summary>
        public static SerialPort comport = new SerialPort();
        /// <summary>
        /// True while the port is meant to be open; saved, and the port is reopened at Load.
        /// </summary>
        public static bool SeriPortOpenClose;

        public static SplitContainer spcon_Rp_Connect_LR, spcon_Rp_Connect_LT_LR, spcon_Rp_Connect_LB_LR, spcon_Rp_Connect_L_TB;
        public static CheckBox chkb_ComportDataYonlendir, chkb_TerminalGoster;
        public static RichTextBox rtb_Ekran;
        public static Panel pn_ActivePasive, pn_PortOpenControl;
        public static ComboBox cb_Comport, cb_Baudrade, cb_PrinterSelect, cb_Language;
        public static TextBox tb_DirectoryWorking;
        public static Label lb_Language, lb_Comport, lb_Baudrade;
        static Label lb_PrinterSelect, lb_DirectoryWorking;
        /// <summary>
        /// The USB printer list; choosing a device sets UsbPrinterSuppurtFinder.SharedDevicePath,
        /// where the USB label print sends.
        /// </summary>
        public static UsbPrinterSuppurtFinder usbPrinterFinder;

        /// <summary>
        /// Builds the connection tab inside ctrl. LR splits it left/right: the left part is split
        /// top/bottom by L_TB, whose top holds LT_LR (net and limit indicators) above the reading
        /// grid, and whose bottom holds LB_LR (terminal, totals grid). The right part holds the
        /// scale and report controls that ConnectRapor adds, the TCP group moved there at Load, and
        /// the port settings below. The left part starts 310 wide so the reading grid ConnectRapor
        /// anchors there keeps its margins; Splitdistance then sets the saved distances.
        /// </summary>
        public static void SeriPort_Tool(Control ctrl)
        {
            spcon_Rp_Connect_LR = new SplitContainer();
            spcon_Rp_Connect_LR.Size = new Size(912, 565);
            spcon_Rp_Connect_LR.Location = new Point(0, 0);
            spcon_Rp_Connect_LR.Dock = DockStyle.Fill;
            spcon_Rp_Connect_LR.Name = "spcon_Rp_Connect_LR";
            spcon_Rp_Connect_LR.Panel1MinSize = 25;
            spcon_Rp_Connect_LR.Panel2MinSize = 25;
            spcon_Rp_Connect_LR.SplitterWidth = 4;
            spcon_Rp_Connect_LR.SplitterIncrement = 1;
            spcon_Rp_Connect_LR.BorderStyle = BorderStyle.Fixed3D;
            spcon_Rp_Connect_LR.Panel1.BackColor = Color.DimGray;
            spcon_Rp_Connect_LR.Panel2.BackColor = Color.SlateGray;
            spcon_Rp_Connect_LR.Panel2.ForeColor = Color.Black;
            spcon_Rp_Connect_LR.Panel2.AutoScroll = true;
            ctrl.Controls.Add(spcon_Rp_Connect_LR);
            spcon_Rp_Connect_LR.SplitterDistance = 310;

            #region Sol panel, üst/alt
            spcon_Rp_Connect_L_TB = new SplitContainer();
            spcon_Rp_Connect_L_TB.Dock = DockStyle.Fill;
            spcon_Rp_Connect_L_TB.Name = "spcon_Rp_Connect_L_TB";
            spcon_Rp_Connect_L_TB.Orientation = Orientation.Horizontal;
            spcon_Rp_Connect_L_TB.Panel1MinSize = 25;
            spcon_Rp_Connect_L_TB.Panel2MinSize = 25;
            spcon_Rp_Connect_L_TB.SplitterWidth = 4;
            spcon_Rp_Connect_L_TB.SplitterIncrement = 1;
            spcon_Rp_Connect_LR.Panel1.Controls.Add(spcon_Rp_Connect_L_TB);
            spcon_Rp_Connect_L_TB.SplitterDistance = 403;

            // Left-top: the indicators take the top 150 px, ConnectRapor puts its grid below.
            spcon_Rp_Connect_LT_LR = new SplitContainer();
            spcon_Rp_Connect_LT_LR.Height = 150;
            spcon_Rp_Connect_LT_LR.Dock = DockStyle.Top;
            spcon_Rp_Connect_LT_LR.Name = "spcon_Rp_Connect_LT_LR";
            spcon_Rp_Connect_LT_LR.Panel1MinSize = 25;
            spcon_Rp_Connect_LT_LR.Panel2MinSize = 25;
            spcon_Rp_Connect_LT_LR.SplitterWidth = 4;
            spcon_Rp_Connect_LT_LR.SplitterIncrement = 1;
            spcon_Rp_Connect_LT_LR.BorderStyle = BorderStyle.FixedSingle;
            spcon_Rp_Connect_LT_LR.Panel1.BackColor = Color.WhiteSmoke;
            spcon_Rp_Connect_LT_LR.Panel2.BackColor = Color.Gainsboro;
            spcon_Rp_Connect_L_TB.Panel1.Controls.Add(spcon_Rp_Connect_LT_LR);
            spcon_Rp_Connect_LT_LR.SplitterDistance = 150;

            // Left-bottom: the terminal on the left, the totals grid on the right.
            spcon_Rp_Connect_LB_LR = new SplitContainer();
            spcon_Rp_Connect_LB_LR.Dock = DockStyle.Fill;
            spcon_Rp_Connect_LB_LR.Name = "spcon_Rp_Connect_LB_LR";
            spcon_Rp_Connect_LB_LR.Panel1MinSize = 25;
            spcon_Rp_Connect_LB_LR.Panel2MinSize = 25;
            spcon_Rp_Connect_LB_LR.SplitterWidth = 4;
            spcon_Rp_Connect_LB_LR.SplitterIncrement = 1;
            spcon_Rp_Connect_LB_LR.BorderStyle = BorderStyle.FixedSingle;
            spcon_Rp_Connect_L_TB.Panel2.Controls.Add(spcon_Rp_Connect_LB_LR);
            spcon_Rp_Connect_LB_LR.SplitterDistance = 150;

            rtb_Ekran = new RichTextBox();
            rtb_Ekran.Dock = DockStyle.Fill;
            rtb_Ekran.Font = new Font("Consolas", 9f, FontStyle.Regular);
            rtb_Ekran.BackColor = Color.White;
            rtb_Ekran.ReadOnly = true;
            rtb_Ekran.DoubleClick += (s, e) => rtb_Ekran.Clear();
            spcon_Rp_Connect_LB_LR.Panel1.Controls.Add(rtb_Ekran);
            #endregion

            #region Sağ panel, port ayarları
            // ConnectRapor fills y 5..192 of the right panel and the TCP group follows at 195, so
            // the port settings start at 350.
            int xp = 5;
            int yp = 350;

            lb_Comport = new Label();
            lb_Comport.Text = "Com Port";
            lb_Comport.Location = new Point(xp, yp + 3);
            lb_Comport.Size = new Size(100, 15);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_Comport);

            cb_Comport = new ComboBox();
            cb_Comport.Location = new Point(xp + 105, yp);
            cb_Comport.Size = new Size(110, 21);
            cb_Comport.Items.AddRange(SerialPort.GetPortNames());
            // The list is read again on each opening, so a port plugged in later shows up.
            cb_Comport.DropDown += (s, e) =>
            {
                cb_Comport.Items.Clear();
                cb_Comport.Items.AddRange(SerialPort.GetPortNames());
            };
            spcon_Rp_Connect_LR.Panel2.Controls.Add(cb_Comport);

            chkb_ComportDataYonlendir = new CheckBox();
            chkb_ComportDataYonlendir.Location = new Point(xp + 220, yp);
            chkb_ComportDataYonlendir.Size = new Size(135, 20);
            chkb_ComportDataYonlendir.Text = "Göstergeye Yönlendir";
            // The caption follows the state: row 186 when checked, 187 when not.
            chkb_ComportDataYonlendir.CheckedChanged += (s, e) =>
            {
                try
                {
                    chkb_ComportDataYonlendir.Text = ZensaTo.dt_lng.Rows[chkb_ComportDataYonlendir.Checked ? 186 : 187][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                }
                catch (Exception) { }
            };
            spcon_Rp_Connect_LR.Panel2.Controls.Add(chkb_ComportDataYonlendir);

            lb_Baudrade = new Label();
            lb_Baudrade.Text = "Baud Rate";
            lb_Baudrade.Location = new Point(xp, (yp += 25) + 3);
            lb_Baudrade.Size = new Size(100, 15);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_Baudrade);

            cb_Baudrade = new ComboBox();
            cb_Baudrade.Location = new Point(xp + 105, yp);
            cb_Baudrade.Size = new Size(110, 21);
            cb_Baudrade.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            cb_Baudrade.Text = "9600";
            spcon_Rp_Connect_LR.Panel2.Controls.Add(cb_Baudrade);

            chkb_TerminalGoster = new CheckBox();
            chkb_TerminalGoster.Location = new Point(xp + 220, yp);
            chkb_TerminalGoster.Size = new Size(135, 20);
            chkb_TerminalGoster.Text = "Terminal Göster";
            spcon_Rp_Connect_LR.Panel2.Controls.Add(chkb_TerminalGoster);

            lb_Language = new Label();
            lb_Language.Text = "Dil";
            lb_Language.Location = new Point(xp, (yp += 25) + 3);
            lb_Language.Size = new Size(100, 15);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_Language);

            cb_Language = new ComboBox();
            cb_Language.Location = new Point(xp + 105, yp);
            cb_Language.Size = new Size(110, 21);
            cb_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            spcon_Rp_Connect_LR.Panel2.Controls.Add(cb_Language);

            lb_PrinterSelect = new Label();
            lb_PrinterSelect.Text = "Yazıcı";
            lb_PrinterSelect.Location = new Point(xp, (yp += 25) + 3);
            lb_PrinterSelect.Size = new Size(100, 15);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_PrinterSelect);

            cb_PrinterSelect = new ComboBox();
            cb_PrinterSelect.Location = new Point(xp + 105, yp);
            cb_PrinterSelect.Size = new Size(245, 21);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(cb_PrinterSelect);

            lb_DirectoryWorking = new Label();
            lb_DirectoryWorking.Text = "Etiket Klasörü";
            lb_DirectoryWorking.Location = new Point(xp, (yp += 25) + 3);
            lb_DirectoryWorking.Size = new Size(100, 15);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(lb_DirectoryWorking);

            tb_DirectoryWorking = new TextBox();
            tb_DirectoryWorking.Location = new Point(xp + 105, yp);
            tb_DirectoryWorking.Size = new Size(245, 20);
            spcon_Rp_Connect_LR.Panel2.Controls.Add(tb_DirectoryWorking);

            // The USB label printer list (ZensaTo's hidden USB print sends to the chosen one).
            usbPrinterFinder = new UsbPrinterSuppurtFinder();
            usbPrinterFinder.CreateUI(spcon_Rp_Connect_LR.Panel2, xp, yp += 27);
            #endregion

            // Activity and port-state lamps; ZensaTo_Load moves them onto the form, beside the tab
            // headers.
            pn_ActivePasive = new Panel();
            pn_ActivePasive.Location = new Point(888, 84);
            pn_ActivePasive.Size = new Size(14, 14);
            pn_ActivePasive.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pn_ActivePasive.BorderStyle = BorderStyle.FixedSingle;
            pn_ActivePasive.BackColor = Color.Red;

            pn_PortOpenControl = new Panel();
            pn_PortOpenControl.Location = new Point(906, 84);
            pn_PortOpenControl.Size = new Size(14, 14);
            pn_PortOpenControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pn_PortOpenControl.BorderStyle = BorderStyle.FixedSingle;
            pn_PortOpenControl.BackColor = Color.Red;

            EnableControls(comport);
        }

        /// <summary>
        /// Writes s to the port and returns once it is written; callers wait and read the reply
        /// themselves. A closed port sends nothing. log shows the text in the terminal; satirSonu
        /// ends it with the port's NewLine.
        /// </summary>
        public static void Com_SendStr(string s, bool log = false, bool satirSonu = false)
        {
            if (!comport.IsOpen)
            {
                if (log) ZensaTo.Log(ZensaTo.en_LogMsgType.Error, "Port kapalı: " + s + "\n");
                return;
            }
            if (satirSonu) comport.WriteLine(s);
            else comport.Write(s);
            if (log) ZensaTo.Log(ZensaTo.en_LogMsgType.Outgoing, s.EndsWith("\n") ? s : s + "\n");
        }

        public static void Com_SendByte(byte[] buf, int offset, int count, bool log = false)
        {
            if (!comport.IsOpen) return;
            comport.Write(buf, offset, count);
            if (log) ZensaTo.Log(ZensaTo.en_LogMsgType.Outgoing, comport.Encoding.GetString(buf, offset, count) + "\n");
        }

        /// <summary>
        /// Port name and baud rate can be changed only while the port is closed; the port lamp is
        /// green while it is open, and the connect button tells what a click will do.
        /// </summary>
        public static void EnableControls(SerialPort port)
        {
            if (cb_Comport == null) return;
            cb_Comport.Enabled = cb_Baudrade.Enabled = !port.IsOpen;
            pn_PortOpenControl.BackColor = port.IsOpen ? Color.Green : Color.Red;
            try
            {
                if (ZensaTo.tabMod == (int)ZensaTo.en_TabMod.Connect_Ekran)
                    ZensaTo.bt_Ust_[0].Text = ZensaTo.dt_lng.Rows[port.IsOpen ? 97 : 96][ZensaTo.language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            }
            catch (Exception) { }
        }
    }
}
