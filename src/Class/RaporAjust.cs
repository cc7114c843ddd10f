using System.Windows.Forms;

namespace RenlaNex.Class
{
    public static class RaporAjust
    {
        public static CheckBox[] chkb_Rapor = new CheckBox[12];
        public static CheckBox[] chkb_RaporAvaraj = new CheckBox[10];
        public static TextBox[] tb_Rapor_Text = new TextBox[6];
        public static NumericUpDown[] nmUd_RaporAjus = new NumericUpDown[7];
        public static CheckBox chkb_RaporDate = new CheckBox();
        public static GroupBox grb_Rapor_PluText = new GroupBox();
        public static GroupBox grb_Rapor_PluChkb = new GroupBox();
        public static void PluAjustTool(Control parent) { }
        public static void toolInitilation(string sfx) { }
        public static void toolSave(string sfx) { }
    }
}
