using System.IO.Ports;
using System.Windows.Forms;

namespace RenlaNex.Class.Comm
{
    public static class SeriComPort
    {
        public static SerialPort comport = new SerialPort();
        public static bool SeriPortOpenClose;
        public static SplitContainer spcon_Rp_Connect_LR, spcon_Rp_Connect_LT_LR, spcon_Rp_Connect_LB_LR, spcon_Rp_Connect_L_TB;
        public static CheckBox chkb_ComportDataYonlendir, chkb_TerminalGoster;
        public static RichTextBox rtb_Ekran;
        public static Panel pn_ActivePasive, pn_PortOpenControl;
        public static ComboBox cb_Comport, cb_Baudrade, cb_PrinterSelect, cb_Language;
        public static TextBox tb_DirectoryWorking;
        public static Label lb_Language, lb_Comport, lb_Baudrade;
        public static void SeriPort_Tool(Control parent) { }
        public static void Com_SendStr(string s, bool log = false, bool b2 = false) { }
        public static void Com_SendByte(byte[] buf, int offset, int count, bool log = false) { }
        public static void EnableControls(SerialPort port) { }
    }
}
