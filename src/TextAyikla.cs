using System.Windows.Forms;

namespace RenlaNex
{
    public class TextAyikla : Form
    {
        public static string DosyaAdi = "Dosya Adi";
        public static int[,] _Text_Location = new int[21, 4];
    }
}
