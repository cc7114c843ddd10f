/*
 * Turns a DataTable of label items into text commands for a label printer and also holds small
 * WinForms helpers. Varyantlar collects name="value" lines. DataVerileri turns each item whose Y
 * position falls in a band into a BARCODE, TEXT, shape or PUTBMP line, with Y measured from the
 * band's top. BmpResimKoy sends images as DOWNLOAD blocks. PUTBMP lines and image data bypass the
 * returned text and go straight to the shared csLabel.PutBmp stream. The remaining methods handle
 * nested controls, filter key presses, Base64-encode strings, tidy mm:ss fields, extract digits
 * and write a MemoryStream to disk.
 */
using RenlaNex.Class.Tab;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace RenlaNex
{
    /// <summary>
    /// Every member is static except TarihKarekter, so that handler can only be wired through an
    /// instance.
    /// </summary>
    class Fonksiyon
    {
        /// <summary>
        /// Created when the class is first used. The folder value is joined to the file name with
        /// no separator, so it must already end in one.
        /// </summary>
        public static IniReadWrite IniRead = new IniReadWrite(ZensaTo.Dll_Klasor + "LoginSetting.ini");



        /// <summary>
        /// Builds one assignment line per distinct item code for rows whose column 4 lies between
        /// konumUst and konumAlt inclusive, and returns them joined with CRLF.
        /// </summary>
        public static string Varyantlar(int konumUst, int konumAlt, string[,] vartxt, DataTable dt)
        {
            // The leading space keeps dat non-empty, so the IndexOf count dat.Length - 1 is never
            // negative. Remove(0, 1) strips it before returning.
            string dat = " ";

            for (int i = 0; i < dt.Rows.Count; i++)
            {                               
                if(Convert.ToInt32(dt.Rows[i][4]) >= konumUst && Convert.ToInt32(dt.Rows[i][4]) <= konumAlt)
                {                   
                    // These codes get no plain assignment here. @535 and @506 are expanded below,
                    // and the rest produce none.
                    if (dt.Rows[i]["Tur"].ToString() != "@201" &&
                        dt.Rows[i]["Tur"].ToString() != "@535" &&
                        dt.Rows[i]["Tur"].ToString() != "@502" &&
                        dt.Rows[i]["Tur"].ToString() != "@503" && 
                        dt.Rows[i]["Tur"].ToString() != "@504" && 
                        dt.Rows[i]["Tur"].ToString() != "@505" &&
                        dt.Rows[i]["Tur"].ToString() != "@506")
                    {
                        // Column 5 of the code's lookup entry is used as the row index into
                        // vartxt.
                        int _diziAra = Convert.ToInt32(csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 5, 0));

                        // A code that already appears anywhere in dat is skipped, so repeated
                        // items add one line at most.
                        if (dat.IndexOf(dt.Rows[i]["Tur"].ToString(),0, dat.Length  - 1) == -1)
                        {
                            dat = dat + vartxt[_diziAra, 0] + "=\"" + dt.Rows[i]["Text"].ToString() + "\"\r\n";

                        }
                    }
                        
                    if (dt.Rows[i]["Tur"].ToString() == "@535" || dt.Rows[i]["Tur"].ToString() == "@506")
                    {
                        // Example: Barkod "@010+@020" loses its '+' to become "@010@020".
                        // Splitting on '@' gives "", "010" and "020". The loop starts at 1, so it
                        // adds "@010=..." and "@020=..." with values from column 2 of vartxt.
                        string[] Kesim = dt.Rows[i]["Barkod"].ToString().Replace("+", "").Split('@');

                        int _diziAra = 0;

                        for (int _i = 1; _i < Kesim.Length; _i++)
                        {
                            _diziAra = Convert.ToInt32(csLabel._diziAra("@" + Kesim[_i], 5, 0));

                            if (dat.IndexOf("@" + Kesim[_i] , 0, dat.Length - 1) == -1)
                            {
                                dat = dat + "@" + Kesim[_i]  + "=\"" + vartxt[_diziAra, 2] + "\"\r\n";
                            }
                        }
                        
                    }

                    


                }
            }

            return dat.Remove(0, 1);
        }

        /// <summary>
        /// Builds the command text for one horizontal band. Y values have konumUst subtracted, so a
        /// row at pY 150 in a band starting at 100 prints at 50. Rows with unknown codes fall to
        /// the default TEXT branch.
        /// </summary>
        public static string DataVerileri(int konumUst, int konumAlt, string[,] vartxt, DataTable dt, bool calismaModu)
        {
            string str = "";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (Convert.ToInt32(dt.Rows[i]["pY"]) >= konumUst && Convert.ToInt32(dt.Rows[i]["pY"]) <= konumAlt)
                {

                    switch (dt.Rows[i]["Tur"].ToString())
                    {
                        case "@034":
                            // For a 90-degree barcode, X moves right by the height plus 12, e.g.
                            // pX 20 and FsH 80 give 112.
                            str = str +
                                "BARCODE " + (Convert.ToInt32(dt.Rows[i]["pX"]) + (dt.Rows[i]["Rotate"].ToString() == "90" ? Convert.ToInt32(dt.Rows[i]["FsH"]) + 12 : 0)) + "," +
                                          (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + ",\"" +
                                          csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 1, 0).Substring(7) + "\"," +
                                          dt.Rows[i]["FsH"] + "," +
                                          dt.Rows[i]["Human"] + "," +
                                          dt.Rows[i]["Rotate"] + "," +
                                          dt.Rows[i]["FsW"] + "," +
                                          dt.Rows[i]["Narrow"] + "," +
                                          (ZensaTo.bool_ScaleMode ? TurBul(dt.Rows[i]["Tur"].ToString(), i, true) : dt.Rows[i]["Tur"] + dt.Rows[i]["Barkod"].ToString()) + "\r\n";
                            break;

                        case "@535":
                            str = str +
                                "BARCODE " + (Convert.ToInt32(dt.Rows[i]["pX"]) + (dt.Rows[i]["Rotate"].ToString() == "90" ? Convert.ToInt32(dt.Rows[i]["FsH"]) + 12 : 0)) + "," +
                                          (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + ",\"" +
                                          csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 1, 0).Substring(7) + "\"," +
                                          dt.Rows[i]["FsH"] + "," +
                                          dt.Rows[i]["Human"] + "," +
                                          dt.Rows[i]["Rotate"] + "," +
                                          dt.Rows[i]["FsW"] + "," +
                                          dt.Rows[i]["Narrow"] + "," +
                                          dt.Rows[i]["Barkod"] + "\r\n";
                            break;

                        case "@506":
                            // FsW 0, 1 and 2 map to L, M and Q, and any other value to H. FsH 0, 1
                            // and 2 map to A, B and C, and any other value to D. In scale mode the
                            // quoted Text is printed, otherwise the raw Barkod.
                            str = str + csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 1, 0) + " " +
                                   dt.Rows[i]["pX"] + "," +
                                   (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + "," +
                                   (Convert.ToInt32(dt.Rows[i]["FsW"]) == 0 ? "L" : Convert.ToInt32(dt.Rows[i]["FsW"]) == 1 ? "M" : Convert.ToInt32(dt.Rows[i]["FsW"]) == 2 ? "Q" : "H") + "," +
                                   dt.Rows[i]["Font"] + "," +
                                   (Convert.ToInt32(dt.Rows[i]["FsH"]) == 0 ? "A" : Convert.ToInt32(dt.Rows[i]["FsH"]) == 1 ? "B" : Convert.ToInt32(dt.Rows[i]["FsH"]) == 2 ? "C" : "D") + "," +
                                   dt.Rows[i]["Rotate"] + "," + (ZensaTo.bool_ScaleMode ? "\"" + dt.Rows[i]["Text"].ToString() + "\"" : dt.Rows[i]["Barkod"].ToString()) + "\r\n";
                            break;

                        case "@503":
                            // Emits start and end corners: X plus width and band-relative Y plus
                            // height. Example: pX 10, pY 120, pW 50, pH 30 with konumUst 100 gives
                            // 10,20,60,50.
                            str = str + csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 1, 0) + " " +
                                  dt.Rows[i]["pX"] + "," +
                                  (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + "," +
                                  (Convert.ToInt32(dt.Rows[i]["pW"]) + Convert.ToInt32(dt.Rows[i]["pX"])) + "," +
                                  (Convert.ToInt32(dt.Rows[i]["pH"]) + Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + "," +
                                  dt.Rows[i]["FsW"] + "\r\n";
                            break;

                        case "@504":
                        case "@505":
                            // Unlike @503, these pass width and height as they are, not as end
                            // coordinates.
                            str = str + csLabel._diziAra(dt.Rows[i]["Tur"].ToString(), 1, 0) + " " +
                                       dt.Rows[i]["pX"] + "," +
                                       (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + "," +
                                       Convert.ToInt32(dt.Rows[i]["pW"]) + "," +
                                       Convert.ToInt32(dt.Rows[i]["pH"]) + "\r\n";
                            break;

                        case "@502":
                            string putcmd = "";
                            // The PUTBMP line goes straight to csLabel.PutBmp and never into str.
                            // Its file name is the Text column, the same name BmpResimKoy uses in
                            // DOWNLOAD.
                            putcmd = "PUTBMP " + dt.Rows[i]["pX"] + "," + (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + ",\"" + dt.Rows[i]["Text"] + "\"\r\n";
                            Byte[] putcmdBytes = Encoding.ASCII.GetBytes(putcmd);
                            csLabel.PutBmp.Write(putcmdBytes, 0, putcmd.Length);
                            break;

                        case "@201":
                            // Prints the Text column as a quoted literal. At 90 degrees X moves
                            // right by twice pH.
                            str = str + "TEXT " + (Convert.ToInt32(dt.Rows[i]["pX"]) + (dt.Rows[i]["Rotate"].ToString() == "90" ? (Convert.ToInt32(dt.Rows[i]["pH"]) * 2) : 0)) + "," +
                                      (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + ",\"" +
                                      dt.Rows[i]["Font"] + "\"," +
                                      dt.Rows[i]["Rotate"] + "," +
                                      dt.Rows[i]["FsW"] + "," +
                                      dt.Rows[i]["FsH"] + ",\"" +
                                      dt.Rows[i]["Text"] + "\"\r\n";
                            break;

                        default:

                            int _px = Convert.ToInt32(dt.Rows[i]["pX"]);

                            switch (dt.Rows[i]["Tur"].ToString())
                            {
                                case "@036":
                                case "@037":
                                case "@038":
                                case "@042":
                                case "@043":
                                    // These codes are pulled left by csLabel.px_MoveToLeft before
                                    // the zero clamp below.
                                    _px = _px - csLabel.px_MoveToLeft;
                                    break;
                            }

                            // Example: pX 10 with px_MoveToLeft 25 gives -15, which is clamped to
                            // 0.
                            if (_px < 0)
                                _px = 0;

                            str = str +
                                "TEXT " + (_px + (dt.Rows[i]["Rotate"].ToString() == "90" ? (Convert.ToInt32(dt.Rows[i]["pH"]) * 2) : 0)) + "," +
                                          (Convert.ToInt32(dt.Rows[i]["pY"]) - konumUst) + ",\"" +
                                          dt.Rows[i]["Font"] + "\"," +
                                          dt.Rows[i]["Rotate"] + "," +
                                          dt.Rows[i]["FsW"] + "," +
                                          dt.Rows[i]["FsH"] + "," +
                                          (ZensaTo.bool_ScaleMode ? TurBul(dt.Rows[i]["Tur"].ToString(), i, true) : dt.Rows[i]["Tur"]) + "\r\n";
                            break;
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// With Usb_txt set, returns a quoted run of spaces as long as the Text in row `row` of
        /// csLabel.dt_Picture. Otherwise it returns an empty string.
        /// </summary>
        public static string TurBul(string tur, int row, bool Usb_txt)
        {
            string str= "";

            int n = Convert.ToInt32(ZensaTo.dt_PluIn.Rows[Plu.pluSel][7].ToString().PadLeft(60, '0'));

            string turKodu = tur.Substring(0,4);

            // str is empty, so PadRight(70) gives 70 spaces cut to the Text length: Text "ABC"
            // yields a quote, three spaces and a quote. Text longer than 70 characters makes
            // Substring throw.
            if (Usb_txt)
                str = "\"" + str.PadRight(70).Substring(0, csLabel.dt_Picture.Rows[row]["Text"].ToString().Length) + "\"";


            return str;
        }

        public static void BmpResimKoy(int konumUst, int konumAlt, DataTable dt, Bitmap[] bmp)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i][2].ToString() == "@502")
                {
                    MemoryStream stream = new MemoryStream();


                    Bitmap newSizedImage = new Bitmap(bmp[i]);

                    using (Graphics graphics = Graphics.FromImage(newSizedImage))
                    {
                        // Clearing to white and redrawing the source on top puts any transparent
                        // pixels onto white before conversion.
                        graphics.Clear(Color.White);
                        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                        graphics.PixelOffsetMode = PixelOffsetMode.None;

                        graphics.DrawImage(bmp[i], Point.Empty);
                    }

                    Picture pic = new Picture();
                    
                    // The ref lets the conversion hand back the bitmap that is saved next, while
                    // the using disposes the colour copy passed in.
                    using (Bitmap renkli = newSizedImage) pic.ConvertToBlackAndWhite(renkli, ref newSizedImage);

                    newSizedImage.Save(stream, ImageFormat.Bmp);
                    newSizedImage.Dispose();

                    Byte[] data = stream.ToArray();

                    // The header carries the BMP's byte count, so the byte array is built before
                    // any write.
                    string putcmd = "DOWNLOAD \"" + dt.Rows[i]["Text"].ToString() + "\"," + data.Length.ToString() + ",";
                    string putcmd2 = "\r\n";

                    byte[] downloadCmd = Encoding.ASCII.GetBytes(putcmd);

                    byte[] downloadCmd2 = Encoding.ASCII.GetBytes(putcmd2);

                    
                    // The three writes must stay in this order: header, raw BMP bytes, then CRLF.
                    csLabel.PutBmp.Write(downloadCmd, 0, putcmd.Length);
                   
                    
                    csLabel.PutBmp.Write(data, 0, data.Length);
                    
                    csLabel.PutBmp.Write(downloadCmd2, 0, putcmd2.Length);
                }
            }
        }
               
        /// <summary>
        /// Sets Visible only on text boxes, masked text boxes, buttons, labels and combo boxes. It
        /// still recurses into every child container, such as panels, whose own visibility is left
        /// alone.
        /// </summary>
        public static void ItemVisible_True(Control ctl, bool bl)
        {
            foreach (Control item in ctl.Controls)
            {
                if (item is TextBox)
                {
                    ((TextBox)item).Visible = bl;
                }

                // MaskedTextBox is not a TextBox subclass, so it needs its own check.
                if (item is MaskedTextBox)
                {
                    ((MaskedTextBox)item).Visible = bl;
                }

                if (item is Button)
                {
                    ((Button)item).Visible = bl;
                }

                if (item is Label)
                {
                    ((Label)item).Visible = bl;
                }

                if (item is ComboBox)
                {
                    ((ComboBox)item).Visible = bl;
                }

                if (item.Controls.Count > 0)
                {
                    Fonksiyon.ItemVisible_True(item, bl);
                }
            }
        }

        /// <summary>
        /// Recursively empties text boxes and masked text boxes and resets each check box to
        /// unchecked grey "------".
        /// </summary>
        public static void TextClear(Control ctl)
        {
            foreach (Control item in ctl.Controls)
            {
                if (item is TextBox)
                {
                    ((TextBox)item).Clear();
                }

                if (item.Controls.Count > 0)
                {
                    Fonksiyon.TextClear(item);
                }

                if (item is MaskedTextBox)
                {
                    ((MaskedTextBox)item).Clear();
                }

                if (item is CheckBox)
                {
                    ((CheckBox)item).Text = "------";
                    ((CheckBox)item).Checked = false;
                    ((CheckBox)item).ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// KeyPress filter that lets through ASCII 45 to 58 ('-', '.', '/', the digits and ':') and
        /// backspace (8), and rejects all other keys.
        /// </summary>
        public static void NumerikKarekter(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= 45 && e.KeyChar <= 58) || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }        

        /// <summary>
        /// Accepts only '.', uppercase 'A', 'G' or 'Y' and backspace, and rejects everything else,
        /// including lowercase.
        /// </summary>
        public void TarihKarekter(Object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 46 || e.KeyChar == ('A') || e.KeyChar == ('G') || e.KeyChar == ('Y') || e.KeyChar == 8)
                e.Handled = false;
            else
                e.Handled = true;
        }

        /// <summary>
        /// Base64 of the ASCII bytes, which is a reversible encoding. Characters outside ASCII
        /// become '?' before encoding.
        /// </summary>
        public static string Sifrele(string veri)
        {
            byte[] array = Encoding.ASCII.GetBytes(veri);         
            string girilenSifre = Convert.ToBase64String(array);
            return girilenSifre;
        }

        /// <summary>
        /// Reverses Sifrele. Input that is not valid Base64 returns the literal "Hata", which
        /// cannot be told apart from a string that decodes to "Hata".
        /// </summary>
        public static string Coz(string cozVeri)
        {
            try
            {
                byte[] encodedDataAsBytes = Convert.FromBase64String(cozVeri);
                string returnValue = Encoding.ASCII.GetString(encodedDataAsBytes);
                return returnValue;
            }
            catch (Exception)
            {
            }
            return "Hata";
        }

        /// <summary>
        /// Normalises a mm:ss field: colons are removed and the first two digits become minutes and
        /// the next two seconds.
        /// </summary>
        public static void Time24_59Kontrol(TextBox saat)
        {
            int dakika = 0;
            int saniye = 0;

            try
            {
                string StrData = saat.Text.Replace(":", "");

                // Short input is padded with zeros, so "7" becomes "7000", read as 70 and 00, and
                // ends up "59:00". Digits after the fourth are ignored.
                StrData = StrData.PadRight(4, '0');

                dakika = Convert.ToInt16(StrData.Substring(0, 2));

                saniye = Convert.ToInt16(StrData.Substring(2, 2));

                // Minutes and seconds are both capped at 59.
                if (dakika > 59)
                    dakika = 59;

                if (saniye > 59)
                    saniye = 59;

                saat.Text = dakika.ToString("00") + ":" + saniye.ToString("00");
            }

            catch (Exception)
            {
                // On a parse failure, values parsed before the exception are written without the
                // cap, and any not yet parsed stay 0. "ab:cd" becomes "00:00".
                saat.Text = dakika.ToString("00") + ":" + saniye.ToString("00");
            }
        } //Zaman ayarlarının 59 dakika 59 saniyeyi geçmesini önlüyoruz..

        /// <summary>
        /// Falls back to str only for null or empty input. Whitespace-only input is returned as it
        /// is.
        /// </summary>
        public static string NonBlankValueOf(string strTestString, string str)
        {
            if (string.IsNullOrEmpty(strTestString))
                return str;
            else
                return strTestString;
        }

        /// <summary>
        /// Keeps the digits and prepends "0", so "a1b2" gives "012" and returns 12. Input with no
        /// digits returns 0.
        /// </summary>
        public static int OnlyNumber(string a)
        {
            string b = "0";

            for (int i = 0; i < a.Length; i++)
                if (Char.IsDigit(a[i]))
                    b = b + a[i];

            // A digit run worth more than int.MaxValue makes Convert.ToInt32 throw.
            return Convert.ToInt32(b);
        }


        /// <summary>
        /// MemoryStream.WriteTo copies the whole buffer whatever its Position. Any exception shows
        /// a message box and returns false.
        /// </summary>
        public static bool FileCreate(string FileNameBin, MemoryStream memStr)
        {
            try
            {
                // FileMode.Create replaces any existing file. The stream is closed even when WriteTo
                // throws.
                using (FileStream originalFileStream = File.Open(FileNameBin , FileMode.Create))
                {
                    memStr.WriteTo(originalFileStream);
                    originalFileStream.Flush();
                    originalFileStream.Close();
                }
                return true;                    
            }
            catch (Exception)
            {
                MessageBox.Show("Dosya Oluşturmada hata oldu", ZensaTo.MesajBaslik);
                return false;
            }
        }

    }
}
