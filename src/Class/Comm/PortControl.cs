using System.Net.Sockets;
using System.Windows.Forms;

namespace RenlaNex.Class.Comm
{
    public static class PortControl
    {
        public static CheckBox chb_Seri_TCP_Haberlesme, chb_ServerClient;
        public static TextBox tb_IpName, tb_PortName, tb_wiffiSpeed;
        public static Label lb_PortName, lb_IpName;
        public static GroupBox gb_Server_Client;
        public static ListView lstV_Clients;
        public static int selPort;
        public static TcpClient client;
        public static bool TCP_portOpen;
        public class Clinet_Fonk { public static void client_Read() { } }
        public static void PortTool(Control parent) { }
        public static void IP_Add(System.Action read) { }
        public static void chd_Checked() { }
        public static void PortSlot_Click() { }
        public static void PortSendTcp(string s, bool log = false) { }
        public static void PortSendTcp(byte[] data) { }
        public static byte[] bayt_Combine(byte[] a, byte[] b) { return null; }
        public static void TCP_Read(string file) { }
        public static void TCP_Send(string file) { }
    }
}
