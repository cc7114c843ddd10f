using System.Drawing;

namespace RenlaNex.Class
{
    public class QRCode
    {
        public Image KareKodOlustur(string data, int cellWidth, int ecc) { return null; }
    }
}
