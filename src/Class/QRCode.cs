using QRCoder;
using System;
using System.Drawing;
using System.IO;

namespace RenlaNex.Class
{
    /// <summary>
    /// QR code image of a label's QRCODE element, drawn with QRCoder the way the printer prints
    /// it: one module is cellWidth printer dots, with no quiet zone around it. QRCoder's own
    /// pixel writer (PngByteQRCode) is used, since GDI+ rectangle fills are a dot wider under Mono.
    /// </summary>
    public class QRCode
    {
        /// <summary>
        /// ecc is the element's FsW: 0-3 for L/M/Q/H (ZensaTo.en_ECorr); anything higher is
        /// written as H by Fonksiyon.DataVerileri, so it is H here too. A cell width below 1 dot
        /// is drawn as 1.
        /// </summary>
        public Image KareKodOlustur(string data, int cellWidth, int ecc)
        {
            ZensaTo.en_ECorr seviye = ecc >= 0 && ecc <= 3 ? (ZensaTo.en_ECorr)ecc : ZensaTo.en_ECorr.H;
            QRCodeGenerator.ECCLevel eccLevel = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), seviye.ToString());
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData qrData = generator.CreateQrCode(data, eccLevel))
            using (MemoryStream png = new MemoryStream(new PngByteQRCode(qrData).GetGraphic(Math.Max(1, cellWidth), false)))
            using (Bitmap bmp = new Bitmap(png))
            {
                return new Bitmap(bmp);
            }
        }
    }
}
