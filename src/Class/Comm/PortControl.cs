using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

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
        public static TcpClient client;
        public static bool TCP_portOpen;
        public class Clinet_Fonk { public static void client_Read(TcpClient c) { } }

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
        }
        public static void IP_Add(Action<TcpClient> read) { }
        public static void chd_Checked() { }
        public static void PortSlot_Click() { }
        public static void PortSendTcp(string s, bool log = false) { }
        public static void PortSendTcp(byte[] data) { }
        public static byte[] bayt_Combine(byte[] a, byte[] b) { return null; }
        public static void TCP_Read(string file) { }
        public static void TCP_Send(string file) { }
    }
}
