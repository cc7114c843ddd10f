/*
 * Covers the label designer's graphics: reading and re-saving label files that carry QR, box and
 * bitmap commands, element flags and positions, canvas redraw and mouse handling, the QR generator
 * and the seven-segment font. Tests write label bodies into fresh temporary folders, point
 * ZensaTo.Klasor_Label at them through Open and give the program's folder back through Restore,
 * because csLabel's state is static and shared across the Program collection. Saved files are
 * searched as windows-1254 bytes with IndexOf. The embedded logo bitmap is cut out using its
 * DOWNLOAD byte count and compared with Logo pixel by pixel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    [Collection("Program")]
    public class PictureTests
    {
        /// <summary>
        /// Label files are written and read in this code page, so byte searches must encode their
        /// text the same way.
        /// </summary>
        static readonly Encoding Tr = Encoding.GetEncoding("windows-1254");

        /// <summary>
        /// Returns the first offset at or after from where the encoded text occurs byte for byte,
        /// or -1 if it does not occur.
        /// </summary>
        static int IndexOf(byte[] data, string text, int from = 0)
        {
            byte[] key = Tr.GetBytes(text);
            // The upper bound stops where fewer bytes than the key remain, so a match can never
            // run past the end of data.
            for (int i = from; i <= data.Length - key.Length; i++)
                if (data.Skip(i).Take(key.Length).SequenceEqual(key)) return i;
            return -1;
        }

        // A 16 x 8 logo: the left half black, the right half white, one white dot in the black half.
        static Bitmap Logo()
        {
            var bmp = new Bitmap(16, 8, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 8; y++)
                for (int x = 0; x < 16; x++)
                    bmp.SetPixel(x, y, x < 8 && !(x == 3 && y == 2) ? Color.Black : Color.White);
            return bmp;
        }

        [ProgramFact]
        public void LabelWithQrBoxAndLogoSavedByTheDesignerCarriesTheirTsplCommands()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string klasor = ZensaTo.Klasor_Label;
            ZensaTo.Klasor_Label = dir;

            // A label file as the designer writes it: the QR code holds variable @001, then a box
            // and a logo with its DOWNLOAD bitmap.
            byte[] logo;
            // The logo is saved as a 24-bit BMP, the format Logo creates, and its byte length is
            // put into the DOWNLOAD line ahead of the raw bytes and a closing CRLF, which is the
            // layout CheckSaved parses.
            using (var ms = new MemoryStream()) { Logo().Save(ms, ImageFormat.Bmp); logo = ms.ToArray(); }
            var file = new MemoryStream();
            var head = Tr.GetBytes("<ESC>@\r\nCODEPAGE 00\r\nSIZE 60mm, 40mm\r\nGAP 3mm,0mm\r\nDENSITY 8\r\nDIRECTION 0,0\r\n" +
                "REFERENCE 0.0\r\nOFFSET 0mm\r\nSET TEAR OFF\r\nSET PEEL OFF\r\nCLS\r\nREM DA-QRBOX\r\nREM 1S_CM00_B00_M0---\r\n" +
                "@001=\"123456789012\"\r\nREM 1E--------------\r\nQRCODE 50,60,M,4,A,0,@001\r\nBOX 200,20,400,120,4\r\n" +
                "PUTBMP 20,200,\"LOGO.BMP\"\r\nDOWNLOAD \"LOGO.BMP\"," + logo.Length + ",");
            file.Write(head, 0, head.Length);
            file.Write(logo, 0, logo.Length);
            file.Write(new byte[] { 13, 10 }, 0, 2);
            File.WriteAllBytes(Path.Combine(dir, "RP80VI_001.bin"), file.ToArray());

            // Select the file in the list (it loads into the designer), then save it as number 2.
            csLabel.ListViewSelect(0);
            // Loading puts the QR element in row 0, with the value assigned to @001 as its text.
            Assert.Equal("123456789012", csLabel.dt_Picture.Rows[0]["Text"]);
            Assert.Equal(21 * 4, csLabel.dt_Picture.Rows[0]["pW"]);   // version 1 QR, 4 dots a module
            csLabel.tb_Sirano.Text = "2";
            // buttonLabelWrite saves under the number in tb_Sirano, giving RP80VI_002.bin in the
            // temporary folder.
            csLabel.buttonLabelWrite();

            byte[] saved = File.ReadAllBytes(Path.Combine(dir, "RP80VI_002.bin"));
            CheckSaved(saved);

            // Opened again and saved as number 3, the 1-bit logo comes back unchanged.
            csLabel.ListViewSelect(csLabel.lV_Label.FindItemWithText("RP80VI_002.bin").Index);
            csLabel.tb_Sirano.Text = "3";
            csLabel.buttonLabelWrite();
            CheckSaved(File.ReadAllBytes(Path.Combine(dir, "RP80VI_003.bin")));
            ZensaTo.Klasor_Label = klasor;
        }

        /// <summary>
        /// Asserts that each command line survives the save and that the DOWNLOAD block holds a
        /// 1-bit, 16 x 8 BMP with the same black and white pixels as Logo.
        /// </summary>
        static void CheckSaved(byte[] saved)
        {
            Assert.True(IndexOf(saved, "@001=\"123456789012\"\r\n") > 0);
            Assert.True(IndexOf(saved, "QRCODE 50,60,M,4,A,0,@001\r\n") > 0);
            Assert.True(IndexOf(saved, "BOX 200,20,400,120,4\r\n") > 0);
            Assert.True(IndexOf(saved, "PUTBMP 20,200,\"LOGO.BMP\"\r\n") > 0);
            string download = "DOWNLOAD \"LOGO.BMP\",";
            int at = IndexOf(saved, download);
            Assert.True(at > 0);
            // The bitmap bytes start after this comma, and the size digits contain no comma, so
            // the first comma after the prefix ends the number.
            int comma = Array.IndexOf(saved, (byte)',', at + download.Length);
            // Example: if the prefix ends at offset 500 and the comma is at 503, the three
            // characters at 500 to 502 are parsed as the size.
            int size = int.Parse(Tr.GetString(saved, at + download.Length, comma - at - download.Length));
            // A CRLF exactly size bytes after the comma proves the stated length matches the
            // bitmap bytes that were written.
            Assert.Equal("\r\n", Tr.GetString(saved, comma + 1 + size, 2));
            using (var bw = new Bitmap(new MemoryStream(saved, comma + 1, size)))
            {
                // Byte 28 of a BMP file is the bits-per-pixel field: 14 bytes of file header plus
                // 14 bytes into the info header.
                Assert.Equal(1, BitConverter.ToInt16(saved, comma + 1 + 28));   // 1 bit per pixel
                Assert.Equal(new Size(16, 8), bw.Size);
                using (var orig = Logo())
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 16; x++)
                            Assert.Equal(orig.GetPixel(x, y).R, bw.GetPixel(x, y).R);
            }
        }

        /// <summary>
        /// Read once, relative to the test's working folder. Tests derive variants from it with
        /// Replace, such as removing its only TEXT line or adding ",0" after its name.
        /// </summary>
        static readonly string Label1 = File.ReadAllText("Label/RP80VI_001.bin", Tr);
        /// <summary>
        /// OnMouseMove is protected, so it is reached by reflection to run a control's mouse-move
        /// handling with a made-up MouseEventArgs.
        /// </summary>
        static readonly MethodInfo MouseMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);

        // Writes body as the only label file of a new folder and selects it in the list, as a
        // click does. The caller gives the folder back with Restore.
        static string Open(string body)
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "RP80VI_001.bin"), body, Tr);
            TheProgram.Tab(0);
            // The folder is switched before ListViewSelect(0), which then loads the file just
            // written, as the designer tests below rely on.
            ZensaTo.Klasor_Label = dir;
            csLabel.ListViewSelect(0);
            return dir;
        }

        static void Restore(string klasor)
        {
            ZensaTo.Klasor_Label = klasor;
            csLabel.ListViewSelect(0);
        }

        [ProgramFact]
        public void ElementNumbersAfterTheLabelNameMarkTheirElementsReversed()
        {
            string klasor = ZensaTo.Klasor_Label;
            try
            {
                // Counts message boxes bearing the program's title, and expects none while the
                // label with the added ",0" loads.
                int errors = TheProgram.MessageBoxes(() => Open(Label1.Replace("REM DA-Etiket 1", "REM DA-Etiket 1,0")), "GalbeTor Tartı Sistemleri");
                Assert.Equal(0, errors);
                Assert.Equal("Etiket 1", csLabel.tb_EtiketName.Text);
                // The 0 after the name marks element 0, so row 0 is flagged Reverse, while the
                // name field keeps only "Etiket 1".
                Assert.Equal(1, csLabel.dt_Picture.Rows[0]["Reverse"]);
            }
            finally { Restore(klasor); }
        }

        [ProgramFact]
        public void FourDigitWaitAndNoWorkingModeComeBackFromTheSavedFile()
        {
            string klasor = ZensaTo.Klasor_Label;
            int mode = csLabel.cb_CalismaModu.SelectedIndex;
            try
            {
                Open(Label1);
                // Index -1 means no working mode is chosen; after the save reopens the file, -1
                // must come back rather than a default.
                csLabel.cb_CalismaModu.SelectedIndex = -1;
                csLabel.tb_BeklemeSuresi.Text = "1234";
                csLabel.tb_Sirano.Text = "2";
                csLabel.buttonLabelWrite();   // saves RP80VI_002.bin and opens it
                Assert.Equal("RP80VI_002.bin", csLabel.lV_Label.SelectedItems[0].Text);
                Assert.Equal("1234", csLabel.tb_BeklemeSuresi.Text);
                Assert.Equal(-1, csLabel.cb_CalismaModu.SelectedIndex);
            }
            finally
            {
                csLabel.cb_CalismaModu.SelectedIndex = mode;
                Restore(klasor);
            }
        }

        [ProgramFact]
        public void FirstElementOfAnEmptyLabelIsStoredInDotsWhereItIsDrawn()
        {
            string klasor = ZensaTo.Klasor_Label;
            try
            {
                Open(Label1.Replace("TEXT 40,40,\"3\",0,1,1,\"RenlaNex\"\r\n", ""));
                Assert.Equal(0, csLabel.dt_Picture.Rows.Count);
                ZensaTo.bt_Ust_[9].PerformClick();   // Yeni Öğe, drawn at 100, 100 screen pixels
                // The cast truncates, so with _zoom 1 this gives (int)212.8 = 212 dots on both
                // axes.
                int dots = (int)(100 * 0.266 * 8 / csLabel._zoom);
                Assert.Equal(dots, csLabel.dt_Picture.Rows[0]["pX"]);
                Assert.Equal(dots, csLabel.dt_Picture.Rows[0]["pY"]);
            }
            finally { Restore(klasor); }
        }

        [ProgramFact]
        public void TurningTheCanvasKeepsTheSizeTypedIntoTheBoxes()
        {
            string klasor = ZensaTo.Klasor_Label;
            int rotate = csLabel.dmUd_Label_Rotate.SelectedIndex;
            try
            {
                Open(Label1);   // 60 x 40 mm
                csLabel.tb_Etiket_Genisligi.Text = "50";
                csLabel.tb_Etiket_Boyu.Text = "30";
                // Chooses a rotation different from the current one (2 if it is 1, otherwise 1),
                // so the selected index really changes.
                csLabel.dmUd_Label_Rotate.SelectedIndex = rotate == 1 ? 2 : 1;
                Assert.Equal("50", csLabel.tb_Etiket_Genisligi.Text);
                Assert.Equal("30", csLabel.tb_Etiket_Boyu.Text);
            }
            finally
            {
                csLabel.dmUd_Label_Rotate.SelectedIndex = rotate;
                Restore(klasor);
            }
        }

        [ProgramFact]
        public void PointerOverTheBottomCutHandleWithTheLengthBoxEmptyIsNoError()
        {
            string text = csLabel.tb_Etiket_Boyu.Text;
            csLabel.tb_Etiket_Boyu.Text = "";
            // There is no assert: the test passes as long as the handler throws nothing, since
            // Invoke would surface an exception as TargetInvocationException and fail the test.
            try { MouseMove.Invoke(csLabel.pictureBox_Bottom_Cursor, new object[] { new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0) }); }
            finally { csLabel.tb_Etiket_Boyu.Text = text; }
        }

        [ProgramFact]
        public void HoveringOverAnElementAgainAddsNoSecondClickHandler()
        {
            string klasor = ZensaTo.Klasor_Label;
            try
            {
                Open(Label1);
                // Entry 0 of the private static _rectangleDizi is the first element's rectangle,
                // and the pointer is moved to its centre three times.
                var rect = ((Rectangle[])typeof(csLabel).GetField("_rectangleDizi", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))[0];
                for (int i = 0; i < 3; i++)
                    MouseMove.Invoke(csLabel.picBackground, new object[] { new MouseEventArgs(MouseButtons.None, 0, rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0) });
                // Control handlers live in Component's private Events list, keyed by Control's
                // private static ClickEvent object, so both are read by reflection.
                var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(csLabel.picBackground);
                var click = (Delegate)events[typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)];
                // After three hovers exactly one picBackground_Click must be attached, which shows
                // repeated hovering does not stack handlers.
                Assert.Equal(1, click.GetInvocationList().Count(d => d.Method.Name == "picBackground_Click"));
            }
            finally { Restore(klasor); }
        }

        [ProgramFact]
        public void RedrawingTheCanvasReleasesItsFormerImage()
        {
            TheProgram.Tab(0);
            csLabel.labelciz();
            Image old = csLabel.picBackground.BackgroundImage;
            csLabel.labelciz();
            Assert.NotSame(old, csLabel.picBackground.BackgroundImage);
            // System.Drawing throws ArgumentException when a disposed Image is read, which shows
            // the former image was disposed and not just replaced.
            Assert.Throws<ArgumentException>(() => old.Width);   // disposed
        }

        [Theory]
        [InlineData("RP80VI_001 LOT 1234 NET 12.50kg", 3, 2)]
        [InlineData("123456789012", 5, 0)]
        public void QrImageDecodesToItsTextAtTheRequestedModuleSize(string text, int cellWidth, int ecc)
        {
            // The first case asks for 3-pixel modules at level index 2, the second for 5-pixel
            // modules at index 0.
            var bmp = (Bitmap)new RenlaNex.Class.QRCode().KareKodOlustur(text, cellWidth, ecc);
            Assert.Equal(bmp.Width, bmp.Height);
            Assert.Equal(0, bmp.Width % cellWidth);
            // Example: 105 pixels at 5 per module is 21 modules, 21 - 17 = 4 and 4 % 4 = 0, which
            // is version 1.
            Assert.Equal(0, (bmp.Width / cellWidth - 17) % 4);   // 17 + 4 * version modules
            // No quiet zone: the finder pattern's 7 black modules start at the first pixel.
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            // Pixel 7 * cellWidth - 1 is the last one of the finder's black top row, and the next
            // pixel is the white separator.
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(7 * cellWidth - 1, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(7 * cellWidth, 0).ToArgb());

            // On the label it stands on white paper: give it that margin for the reader.
            var paper = new Bitmap(bmp.Width + 8 * cellWidth, bmp.Height + 8 * cellWidth);
            using (var g = Graphics.FromImage(paper)) { g.Clear(Color.White); g.DrawImage(bmp, 4 * cellWidth, 4 * cellWidth, bmp.Width, bmp.Height); }
            var result = new ZXing.BarcodeReader().Decode(paper);
            Assert.NotNull(result);
            Assert.Equal(text, result.Text);
            // The letter is picked by index, so ecc 0 expects L and ecc 2 expects Q.
            Assert.Equal("LMQH"[ecc].ToString(), result.ResultMetadata[ZXing.ResultMetadataType.ERROR_CORRECTION_LEVEL].ToString());
        }

        [ProgramFact]
        public void WeightDisplayFontComesFromTheEmbeddedSevenSegmentFileAndDrawsEvenAtSizeZero()
        {
            Font big = Picture.GetCustomFont(Properties.Resources._7segment, 54, FontStyle.Regular);
            // Asking for size 0 still gives a font with a positive size, so a caller passing 0
            // gets no failure.
            Font none = Picture.GetCustomFont(Properties.Resources._7segment, 0, FontStyle.Regular);
            Assert.Equal("DSEG7 Classic", big.FontFamily.Name);
            Assert.Equal(54, big.Size);
            Assert.Equal("DSEG7 Classic", none.FontFamily.Name);
            Assert.True(none.Size > 0);
            int dark = 0;
            using (var bmp = new Bitmap(120, 120))
            {
                using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.DrawString("8", big, Brushes.Black, 0, 0); }
                // An 8 uses every segment. More than 200 pixels with red below 128 on the 120 x
                // 120 bitmap means the digit was actually rendered in the loaded font.
                for (int y = 0; y < 120; y++)
                    for (int x = 0; x < 120; x++)
                        if (bmp.GetPixel(x, y).R < 128) dark++;
            }
            Assert.True(dark > 200, "the digit was not drawn: " + dark);
        }
    }
}
