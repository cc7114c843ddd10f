/*
 * Runs a label designer on a Windows Forms tab: a canvas picture box shows each label element as a
 * bitmap, side panels hold label size and print settings plus a list of saved .bin files, and a
 * grid is bound to the element table dt_Picture. Each element is kept in three places that share
 * one index: a dt_Picture row (position in printer dots), a screen Rectangle in _rectangleDizi and
 * a rendered bitmap in _bitmapDizi, with pcadet counting them and pcNo marking the selected one.
 * binFileread parses a saved command file into the table, Guncelle_Zoom re-renders the bitmaps
 * from the table for the current zoom and canvas rotation, and labelciz resizes the canvas and
 * draws the rulers. DP301_Send_grfik turns the table and settings back into code-page-1254 command
 * text in PutBmp, which the save buttons write to disk. cdLabelTool must run first, because every
 * other method reads the controls and the table it creates.
 */
using RenlaNex.Class.Comm;
using DocumentFormat.OpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RenlaNex.Class.Tab
{
    /// <summary>
    /// Every member is static, so the process has one designer and all handlers read and write the
    /// same fields; callers must keep pcNo, pcadet and the arrays in step with dt_Picture when they
    /// add or remove elements.
    /// </summary>
    class csLabel
    {
        #region Değişkenlerin bildirimi

        /// <summary>
        /// tablo() replaces this table with its own column set. pX and pY hold printer dots, and
        /// Guncelle_Zoom multiplies them by _dot and _px to get screen pixels. pW and pH are filled
        /// in a different way for each element kind by binFileread and Guncelle_Zoom.
        /// </summary>
        public static DataTable dt_Picture = new DataTable("TabloPicture");  // Sıra,Text,Tür,pX,pY,pW,pH,Font,FsW,FsH,Rota,BarkodSize,Barkod,
        /// <summary>
        /// The arrays are sized to this count, but new elements stop at index 99: both
        /// buttonLabelNewImage and binFileread refuse once pcadet exceeds labelText_pc - 2.
        /// </summary>
        public static int labelText_pc = 101;                         // Oluşturulabilecek maksimum element Sayısı,Bitmap resmi gurubunda tutuluyor
        /// <summary>
        /// Index of the selected element. After binFileread it equals pcadet, one past the last
        /// row, until a click or a new element moves it.
        /// </summary>
        public static int pcNo = 0;                                   // grid deki seti
        /// <summary>
        /// dataselect copies pcNo here, and the property form always shows and edits the row at
        /// this index.
        /// </summary>
        public static int pcNoDc = 0;                                 // grid deki seçili seti
        /// <summary>
        /// Set from trb_Zoom, whose minimum is 1, so the many divisions by _zoom never divide by
        /// zero from the slider.
        /// </summary>
        public static double _zoom = 1;                               // Etiketin büyültülmesi
        /// <summary>
        /// Equals 96 / 25.4, screen pixels per millimetre at 96 dpi. For example, a 72 mm wide
        /// label is 72 * 3.7795 = 272 pixels at zoom 1.
        /// </summary>
        public static double _px = 3.7795275591;                       // piksellerin milimetrelere çevirme oranları
        /// <summary>
        /// _dot * _px is about 0.4724, the number of screen pixels per printer dot that
        /// Guncelle_Zoom uses to place elements.
        /// </summary>
        public static double _dot = 0.125;                             // Nokta atışı işlemi > 1 mm=8dot 1mm/8dot=site olarak gösteriliyor
        /// <summary>
        /// Multi-selection list. The rubber band in PicBackground_MouseMove and Ctrl-clicks fill
        /// it, and DataGridView_grPic_SelectionChanged frames each listed element in green.
        /// </summary>
        public static List<int> sayilar = new List<int>();            // ctrl tuşu ile çoklanan picturebox rakamlarının tutulduğu değer
        /// <summary>
        /// Set by hover in PicBackground_MouseMove to the topmost element under the pointer, and
        /// copied to pcNo by picBackground_Click.
        /// </summary>
        private static int pcNoClick = 0;                             // Tıklanan yerin pictureBox Numarası
        /// <summary>
        /// Becomes true in MouseDown only when the press lands on an opaque pixel of the selected
        /// element. MouseMove moves that element while the flag is set.
        /// </summary>
        private static bool Dragging = false;                         // dragging -> Sürüklerken varmı işareti kapatıldığında etiket sabitleniyor
        /// <summary>
        /// Rebuilt by binFileread_Download from a DOWNLOAD line. Its UTF-8 bytes become PicArray,
        /// which picfnd2 searches for in the raw file.
        /// </summary>
        private static string basla = "DOWNLOAD";                     // Loagi yazdırıyor
        /// <summary>
        /// Length of the name, quote, commas and size digits in front of the image bytes. picfnd2
        /// adds it to the match position to reach the image data.
        /// </summary>
        private static int picsizeadet = 11;                          // logonun Rakamlarının ilk başlangıcı
        private static Rectangle[] _rectangleDizi = new Rectangle[labelText_pc];   // resmin x y dizin konumları
        public static Bitmap[] _bitmapPutBmp = new Bitmap[labelText_pc];            // PUTBMP Loagosu transfer için diziyorulan binary file
        private static Bitmap[] _bitmapDizi = new Bitmap[labelText_pc];     // etikete sığdırmak için dizileri yaptığımız alan
        public static string stchange = "";                           // ListView bilindik klasorleri getir ve seçili olanı _label dosyalarının ismi
        private static Point location = Point.Empty;                  // fare hareketleri için geçici nokta bilgisi
        private static int pcadet = 0;                                // picturebox sayısı ve dt_Picture daki satır sayısı referansı
        private static int Onceki_pcNo = 0;                           // En son seçim yapılan PictureBox nesnesinin durumu pcNODC referansı, / pcNo pcNoDC
        /// <summary>
        /// About 1 / _px, millimetres per screen pixel. _mm * _pxSayisi is about 2.128 printer dots
        /// per screen pixel at zoom 1. For example, 94 px becomes 200 dots.
        /// </summary>
        private static double _mm = 0.266;
        /// <summary>
        /// Printer dots per millimetre. The writer divides dot counts by it to print whole
        /// millimetres, so 400 dots gives "50mm".
        /// </summary>
        private static int _pxSayisi = 8;
        /// <summary>
        /// Upper cut of a receipt, in printer dots. It is set by dragging the top handle and read
        /// back from a REM :!BOL_DEG line. LV_Label_SelectedIndexChanged resets it to 50 before
        /// each file load.
        /// </summary>
        private static int BOL_DEG = 50;                              // Baskım başlagıçı
        /// <summary>
        /// Lower cut of a receipt, in printer dots. It is set by dragging the bottom handle, read
        /// back from REM :!BOL_TOP and reset to 100 on each file load.
        /// </summary>
        private static int BOL_TOP = 100;                             // Baskım Bitişi
        /// <summary>
        /// Index of the list item that buttonLabelUpdate reselects after the file list is rebuilt.
        /// </summary>
        public static int label_Index = 0;
        /// <summary>
        /// FileDirector sets it to the number in the last matching file name in sorted order.
        /// buttonLabelWrite pre-increments it to name a new file.
        /// </summary>
        public static int labelnumber = 0;                            // Dosyanın ismindeki son numaraya göre devam etmesi
        /// <summary>
        /// Distance from the pointer to the element's top-left at MouseDown. MouseMove adds it back
        /// so the element does not jump to the pointer.
        /// </summary>
        private static int OffsetX;                                   // Sağlı sollu hareketlere izin veren değer
        private static int OffsetY;                                   // Yukarı ve aşağı hareketlere izin veren değer
        /// <summary>
        /// Pixel shift added to pX of some text kinds while a file is read. It comes from the ini
        /// file when chkb_MoveToLeft is checked and is 0 otherwise.
        /// </summary>
        public static int px_MoveToLeft = 0;
        /// <summary>
        /// When true, a left drag draws the red selection band and a click adds to sayilar.
        /// PicBackground_Click clears it after every click.
        /// </summary>
        public static bool Control_Key = false;
        /// <summary>
        /// Only its first 11 bytes are compared in picfnd2, so the name, size and two trailing
        /// characters in basla must reach at least that length.
        /// </summary>
        private static byte[] PicArray;                               // PutBmp resmini dosyadan PictureMemoryStream tiplerine dizilleyerek loagonun yerini bulmak 
        /// <summary>
        /// Source picture for the canvas background. labelciz replaces it with a blank bitmap
        /// whenever the background box is unchecked.
        /// </summary>
        private static Bitmap bmp_org;
        /// <summary>
        /// Rubber-band rectangle in canvas pixels. MouseDown starts it with zero size, MouseMove
        /// stretches it, and Paint draws it.
        /// </summary>
        private static Rectangle mRect;
        #region UI Labeller
        public static DomainUpDown dmUd_Label_Rotate;                // Etiket Yazdırma alınını sağa dönmesini sağlayan button
        public static CheckBox chkb_MoveToLeft;
        public static SplitContainer spcon_Label1;                   // _DLabel  Sol konsolu arka plan resmini gösteren
        public static SplitContainer spcon_Label2;                   // _DLabel  Sağ üstteki variantların sahası
        public static SplitContainer spcon_Label3;                   // _DLabel  Sağ alttaki variantların sahası
        public static Label lb_Fis_Top;                              // _DLabel  Üstteki Durdurma noktası
        public static Label lb_Fis_Bottom;                           // _DLabel  Alttaki Durdurma noktası
        public static Label lb_EtiketBoyu;
        public static Label lb_EtiketBoyu_mm;
        public static Label lb_EtiketGenisligi;
        public static Label lb_EtiketGenisligi_mm;
        public static Label lb_Zoom;
        public static Label lb_Referance;
        public static Label lb_Speed;
        public static Label lb_Density;
        public static Label lb_Offset;
        public static Label lb_BeklemeSuresi;
        public static Label lb_EtiketName;
        public static Label lb_Gap;
        public static Label lb_MoveToLeft;
        private static Label lb_Description;
        public static ComboBox cb_CalismaModu;                       // Etiket bekleme moduları > Position < Continuous < Tear Off < Cut < Move < Delayed Cut < Rewind < Applicator < Pullout
        public static CheckBox chkb_Label_FisModu;                   // Etiket mi, Gerçek etiket mi Fiş mi
        public static CheckBox chkb_Direction;
        public static CheckBox chkb_CursorVisible;
        public static CheckBox chkb_SetPeelOn;
        public static CheckBox chkb_SetTearOn;
        public static CheckBox chkb_boslukKaldir;
        public static CheckBox chkb_BackgrounON;                     // Arka plan resmini kaldır
        public static TrackBar trb_Ayar_V;
        public static TrackBar trb_Ayar_H;
        public static TrackBar trb_Zoom;
        public static ListView lV_Label;                             // _DLabel Listeleme alanı bin dosyalarının listelenmesi etiket dosyaı fiş dosyalarının alanı
        public static DataGridView dataGridView_grPic;               // _DLabel sebekesi yaprak bitkisinin databasi
        public static TextBox tb_Referance;
        public static TextBox tb_Speed;
        public static TextBox tb_Density;
        public static TextBox tb_Offset;
        public static TextBox tb_BeklemeSuresi;
        public static TextBox tb_BackgroundWeight;
        public static TextBox tb_BackgroundHeight;
        public static TextBox tb_Sirano;
        public static TextBox tb_EtiketName;
        public static TextBox tb_Etiket_Boyu;
        public static TextBox tb_Etiket_Genisligi;
        public static TextBox tb_CodePage;
        public static TextBox tb_Gap;
        static TextBox tb_Buzzer;
        static TextBox tb_CashSt;
        static TextBox tb_CashEn;
        public static PictureBox picBackground;
        public static PictureBox pictureBox_Top_Cursor;              // _DLabel Üst etiket baskı durdurma noktası 
        public static PictureBox pictureBox_Bottom_Cursor;           // _DLabel Alt etiket baskı durdurma noktası
        public static Panel panel_Fis;
        public static Panel pn_Top_Cursor;
        public static Panel pn_Bottom_Cursor;
        #endregion
        /// <summary>
        /// Item order matches dmUd_Label_Rotate, so SelectedIndex is the number of quarter turns of
        /// the whole canvas that roteteLabel and labelciz use.
        /// </summary>
        public enum _en_rotation
        {
            Cevir_0,
            Cevir_90,
            Cevir_180,
            Cevir_270
        }
        /// <summary>
        /// Holds the extracted image bytes for the bitmap that picfnd2 returns. A bitmap made from
        /// a stream needs that stream for its lifetime, so the field keeps it referenced.
        /// </summary>
        public static MemoryStream picms;                             // PutBmp -> Logo dosyasını resim formatına çevirme
        /// <summary>
        /// DP301_Send_grfik creates a fresh stream here on each call, and VaryantKoy appends every
        /// command block to it in order.
        /// </summary>
        public static MemoryStream PutBmp;                            // Yazılacak olan RAW formatının oluşturulduğu MemoryStream alanı
        #endregion

        #region Label Controller
        /// <summary>
        /// 
        /// </summary>
        /// <param name="ctrl"> Nerede açılacağı bilgisi tab pagesi
        /// 1- Konsol Split ekranı -> screenye söre Panel1 %70 geri kalanlar Panel2 %30
        /// 
        /// 
        /// </param>
        public static void cdLabelTool(Control ctrl)
        {
            // Builds the control tree. spcon_Label1 fills ctrl, with the canvas on its left panel
            // and spcon_Label2 on its right. spcon_Label2 holds the settings above and
            // spcon_Label3 below, and spcon_Label3 holds the file list above and the element grid
            // below.
            spcon_Label1 = new SplitContainer();
            spcon_Label1.Size = new System.Drawing.Size(909, 565);
            spcon_Label1.Dock = DockStyle.Fill;
            spcon_Label1.ForeColor = System.Drawing.SystemColors.Control;
            spcon_Label1.Location = new System.Drawing.Point(0, 0);
            spcon_Label1.Name = "spcon_Label1";
            spcon_Label1.Panel1MinSize = 200;
            spcon_Label1.Panel2MinSize = 40;
            spcon_Label1.SplitterDistance = 560;
            spcon_Label1.SplitterIncrement = 1;
            spcon_Label1.SplitterWidth = 4;
            spcon_Label1.TabIndex = 0;
            spcon_Label1.Panel1.AutoScroll = true;
            spcon_Label1.BorderStyle = BorderStyle.Fixed3D;
            spcon_Label1.BackColor = System.Drawing.Color.Black;
            ctrl.Controls.Add(spcon_Label1);
            // The rulers are painted straight onto this panel, not kept in a control, so every
            // resize calls labelciz to paint them again.
            spcon_Label1.Panel1.SizeChanged += new EventHandler(Panel1_SizeChanged);
            #region     2.seviye panele splitter
            // spcon_Label1-> panel2 >> spcon_Side
            spcon_Label2 = new SplitContainer();
            // Horizontal orientation stacks the settings panel above the list and grid area.
            spcon_Label2.Dock = DockStyle.Fill;
            spcon_Label2.ForeColor = System.Drawing.SystemColors.Control;
            spcon_Label2.Location = new System.Drawing.Point(0, 0);
            spcon_Label2.Name = "spcon_Label1";
            spcon_Label2.Panel1MinSize = 10;
            spcon_Label2.Panel2MinSize = 42;
            spcon_Label2.SplitterDistance = 160;
            spcon_Label2.SplitterIncrement = 30;
            spcon_Label2.SplitterWidth = 6;
            spcon_Label2.BorderStyle = BorderStyle.Fixed3D;
            spcon_Label2.Orientation = Orientation.Horizontal;
            spcon_Label1.Panel2.Controls.Add(spcon_Label2);
            spcon_Label2.Panel2.BackColor = spcon_Label2.Panel1.BackColor = Color.DimGray;

            #region spcon_Label2 Panel3 Componets

            #endregion

            #region     3. seviye panele splitter
            // spcon_Label2. >> spcon_Side
            spcon_Label3 = new SplitContainer();
            spcon_Label3.Dock = DockStyle.Fill;
            spcon_Label3.ForeColor = System.Drawing.SystemColors.Control;
            spcon_Label3.Location = new System.Drawing.Point(0, 0);
            spcon_Label3.Name = "spcon_Label1";
            spcon_Label3.Panel1MinSize = 100;
            spcon_Label3.Panel2MinSize = 30;
            spcon_Label3.SplitterDistance = 180;
            spcon_Label3.SplitterIncrement = 30;
            spcon_Label3.SplitterWidth = 6;
            spcon_Label3.TabIndex = 0;
            spcon_Label3.BorderStyle = BorderStyle.Fixed3D;
            spcon_Label3.Orientation = Orientation.Horizontal;
            spcon_Label2.Panel2.Controls.Add(spcon_Label3);

            // Double-clicking the empty list area shows or hides the element grid, which starts
            // hidden.
            spcon_Label3.Panel1.DoubleClick += new EventHandler(Panel1_DoubleClick);
            #endregion
            #endregion
            #region     spcon_Label1 Panel_1 Componets   
            #region     BackGroun Panel
            // The canvas. Its mouse handlers do selection, hover, dragging and the rubber band,
            // and Paint draws every element bitmap on its surface.
            picBackground = new PictureBox();
            picBackground.Location = new Point(20, 20);
            picBackground.Size = new System.Drawing.Size(144, 123);
            picBackground.BackColor = System.Drawing.Color.White;
            picBackground.Paint += new PaintEventHandler(PicBackground_Paint);
            picBackground.DoubleClick += new EventHandler(PicBackground_DoubleClick);
            picBackground.MouseDown += new MouseEventHandler(PicBackground_MouseDown);
            picBackground.MouseMove += new MouseEventHandler(PicBackground_MouseMove);
            picBackground.MouseUp += new MouseEventHandler(PicBackground_MouseUp);
            picBackground.Click += new EventHandler(PicBackground_Click);
            spcon_Label1.Panel1.Controls.Add(picBackground);
            #endregion
            #region     fisModu Panel
            // Column to the right of the canvas that holds the receipt cut handles.
            // chb_Update_Checked shows it only in receipt mode, and panel_Fis_Control moves it
            // next to the canvas.
            panel_Fis = new Panel();
            panel_Fis.Location = new Point(177, 20);
            panel_Fis.Size = new System.Drawing.Size(100, 123);
            panel_Fis.BackColor = Color.Transparent;
            spcon_Label1.Panel1.Controls.Add(panel_Fis);
            #endregion
            #region Etiket Baskı Duraklatma alanı
            // Horizontal lines across the canvas that mark the two cut positions. They move with
            // the handles and are visible only while the marker box is checked.
            pn_Top_Cursor = new Panel();
            pn_Top_Cursor.Location = new Point(20, 200);
            pn_Top_Cursor.Size = new System.Drawing.Size(144, 2);
            pn_Top_Cursor.BackColor = Color.Blue;
            pn_Top_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(pn_Top_Cursor);
            pn_Top_Cursor.BringToFront();

            pn_Bottom_Cursor = new Panel();
            pn_Bottom_Cursor.Location = new Point(20, 260);
            pn_Bottom_Cursor.Size = new System.Drawing.Size(144, 2);
            pn_Bottom_Cursor.BackColor = Color.Orange;
            pn_Bottom_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(pn_Bottom_Cursor);
            pn_Bottom_Cursor.BringToFront();
            #endregion
            #region Etiket Baskı üst etiket durdurma noktası
            // panel_FisTop
            pictureBox_Top_Cursor = new PictureBox();
            // Drag handle for the upper cut. MouseDown and MouseUp store and clear the grab point
            // in the shared location field.
            pictureBox_Top_Cursor.Location = new Point(34, 20);
            pictureBox_Top_Cursor.Size = new System.Drawing.Size(54, 20);
            pictureBox_Top_Cursor.BackColor = Color.Transparent;
            pictureBox_Top_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox_Top_Cursor.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox_Top_Cursor.MouseDown += new MouseEventHandler(PictureBox_Top_Cursor_MouseDown);
            pictureBox_Top_Cursor.MouseMove += new MouseEventHandler(PictureBox_Top_Cursor_MouseMove);
            pictureBox_Top_Cursor.MouseUp += new MouseEventHandler(PictureBox_Top_Cursor_MouseUp);
            panel_Fis.Controls.Add(pictureBox_Top_Cursor);
            #endregion
            #region Etiket Baskı alt etiket durdurma noktası
            pictureBox_Bottom_Cursor = new PictureBox();
            pictureBox_Bottom_Cursor.Location = new Point(34, 82);
            pictureBox_Bottom_Cursor.Size = new System.Drawing.Size(54, 20);
            pictureBox_Bottom_Cursor.BackColor = Color.Transparent;
            pictureBox_Bottom_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox_Bottom_Cursor.SizeMode = PictureBoxSizeMode.StretchImage;
            // The bottom handle shares the top handle's MouseDown and MouseUp, because both only
            // set or clear location, but it has its own MouseMove with different limits.
            pictureBox_Bottom_Cursor.MouseDown += new MouseEventHandler(PictureBox_Top_Cursor_MouseDown);
            pictureBox_Bottom_Cursor.MouseMove += new MouseEventHandler(PictureBox_Bottom_Cursor_MouseMove);
            pictureBox_Bottom_Cursor.MouseUp += new MouseEventHandler(PictureBox_Top_Cursor_MouseUp);
            panel_Fis.Controls.Add(pictureBox_Bottom_Cursor);
            #endregion 
            #region Etiket Baskı durdurma üst etiket durdurma miktarı
            // Shows the upper cut in millimetres. It starts at "50" to match the starting BOL_DEG.
            lb_Fis_Top = new Label();
            lb_Fis_Top.Location = new Point(30, 2);
            lb_Fis_Top.AutoSize = true;
            lb_Fis_Top.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Fis_Top.ForeColor = Color.CornflowerBlue;
            lb_Fis_Top.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lb_Fis_Top.Text = "50"; ;
            lb_Fis_Top.BringToFront();
            panel_Fis.Controls.Add(lb_Fis_Top);

            lb_Fis_Bottom = new Label();
            lb_Fis_Bottom.Location = new Point(30, 106);
            lb_Fis_Bottom.AutoSize = true;
            lb_Fis_Bottom.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Fis_Bottom.ForeColor = Color.Orange;
            lb_Fis_Bottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lb_Fis_Bottom.Text = "100";
            lb_Fis_Bottom.BringToFront();
            panel_Fis.Controls.Add(lb_Fis_Bottom);
            // Text set here is kept until another part of the program changes it.
            lb_Gap = new Label();
            lb_Gap.Location = new Point(450, 50);
            lb_Gap.AutoSize = true;
            lb_Gap.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Gap.ForeColor = Color.Orange;
            lb_Gap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lb_Gap.Text = "100";
            lb_Gap.BringToFront();
            panel_Fis.Controls.Add(lb_Gap);
            #endregion
            #endregion
            #region     spcon_Label2 Panel_1 Componets
            // Its SelectedIndex is written into the REM 1S line as a two-digit field, and
            // binFileread sets it back from that field.
            cb_CalismaModu = new ComboBox();
            cb_CalismaModu.Location = new Point(6, 3);
            cb_CalismaModu.Size = new Size(210, 25);
            cb_CalismaModu.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            cb_CalismaModu.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            cb_CalismaModu.BringToFront();
            spcon_Label2.Panel1.Controls.Add(cb_CalismaModu);
            cb_CalismaModu.SelectedIndexChanged += Cb_CalismaModu_SelectedIndexChanged;

            lb_EtiketBoyu = new Label();
            lb_EtiketBoyu.Text = "Etiket Boyu";
            lb_EtiketBoyu.Location = new Point(220, 10);
            lb_EtiketBoyu.Size = new Size(100, 13);
            lb_EtiketBoyu.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_EtiketBoyu.ForeColor = Color.Black;
            lb_EtiketBoyu.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(lb_EtiketBoyu);
            lb_EtiketBoyu.BringToFront();

            // Length slider in millimetres, up to 300. Its Scroll copies the value into
            // tb_Etiket_Boyu and redraws.
            trb_Ayar_V = new TrackBar();
            trb_Ayar_V.Location = new Point(3, 33);
            trb_Ayar_V.Size = new Size(260, 45);
            trb_Ayar_V.Maximum = 300;
            trb_Ayar_V.LargeChange = 1;
            trb_Ayar_V.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            trb_Ayar_V.Scroll += new EventHandler(Trb_Ayar_Scroll);
            trb_Ayar_V.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Ayar_V);

            // Width slider in millimetres, capped at 110 to match the clamp in
            // Tb_Etiket_Genisligi_TextChanged.
            trb_Ayar_H = new TrackBar();
            trb_Ayar_H.Location = new Point(3, 74);
            trb_Ayar_H.Size = new Size(260, 45);
            trb_Ayar_H.Maximum = 110;
            trb_Ayar_H.LargeChange = 1;
            trb_Ayar_H.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            trb_Ayar_H.Scroll += new EventHandler(Trb_Ayar_Scroll);
            trb_Ayar_H.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Ayar_H);

            // Zoom steps 1 to 5. The minimum of 1 keeps _zoom from ever being 0.
            trb_Zoom = new TrackBar();
            trb_Zoom.Maximum = 5;
            trb_Zoom.Minimum = 1;
            trb_Zoom.LargeChange = 1;
            trb_Zoom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            trb_Zoom.Scroll += new EventHandler(Trb_Zoom_Scroll);
            trb_Zoom.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Zoom);

            // Label length in millimetres. It has no TextChanged handler, so typing here does not
            // redraw until a slider, zoom or rotation change calls labelciz.
            tb_Etiket_Boyu = new TextBox();
            tb_Etiket_Boyu.Text = "100";
            tb_Etiket_Boyu.Location = new Point(265, 33);
            tb_Etiket_Boyu.Size = new Size(34, 20);
            tb_Etiket_Boyu.MaxLength = 3;
            tb_Etiket_Boyu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tb_Etiket_Boyu.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Etiket_Boyu);
            tb_Etiket_Boyu.BringToFront();

            tb_Etiket_Genisligi = new TextBox();
            tb_Etiket_Genisligi.Text = "72";
            tb_Etiket_Genisligi.Location = new Point(265, 80);
            tb_Etiket_Genisligi.Size = new Size(34, 20);
            tb_Etiket_Genisligi.MaxLength = 3;
            tb_Etiket_Genisligi.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Any width change clamps the value and redraws the canvas at once.
            tb_Etiket_Genisligi.TextChanged += new EventHandler(Tb_Etiket_Genisligi_TextChanged);
            tb_Etiket_Genisligi.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Etiket_Genisligi);
            tb_Etiket_Genisligi.BringToFront();

            lb_EtiketBoyu_mm = new Label();
            lb_EtiketBoyu_mm.Text = "mm";
            lb_EtiketBoyu_mm.Location = new Point(300, 36);
            lb_EtiketBoyu_mm.AutoSize = true;
            lb_EtiketBoyu_mm.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketBoyu_mm.ForeColor = Color.Black;
            lb_EtiketBoyu_mm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lb_EtiketBoyu_mm.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_EtiketBoyu_mm);

            lb_EtiketGenisligi = new Label();
            lb_EtiketGenisligi.Text = "Etiket Genişliği";
            lb_EtiketGenisligi.Location = new Point(215, 61);
            lb_EtiketGenisligi.AutoSize = true;
            lb_EtiketGenisligi.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketGenisligi.ForeColor = Color.Black;
            lb_EtiketGenisligi.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(lb_EtiketGenisligi);
            lb_EtiketGenisligi.BringToFront();

            lb_EtiketGenisligi_mm = new Label();
            lb_EtiketGenisligi_mm.Text = "mm";
            lb_EtiketGenisligi_mm.Location = new Point(300, 84);
            lb_EtiketGenisligi_mm.Size = new Size(100, 13);
            lb_EtiketGenisligi_mm.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketGenisligi_mm.ForeColor = Color.Black;
            lb_EtiketGenisligi_mm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lb_EtiketGenisligi_mm.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_EtiketGenisligi_mm);
            lb_EtiketGenisligi_mm.BringToFront();

            lb_Zoom = new Label();
            lb_Zoom.Text = "X-1";
            lb_Zoom.Location = new Point(50, 100);
            lb_Zoom.Size = new Size(35, 12);
            lb_Zoom.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Zoom.ForeColor = Color.Black;
            lb_Zoom.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lb_Zoom.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Zoom);

            lb_Referance = new Label();
            lb_Referance.Text = "REFERANCE";
            lb_Referance.Location = new Point(4, 153);
            lb_Referance.Size = new Size(100, 17);
            lb_Referance.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Referance.ForeColor = Color.Black;
            lb_Referance.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(lb_Referance);
            lb_Referance.BringToFront();

            lb_Speed = new Label();
            lb_Speed.Text = "SPEED";
            lb_Speed.Location = new Point(4, 175);
            lb_Speed.Size = new Size(100, 13);
            lb_Speed.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Speed.ForeColor = Color.Black;
            lb_Speed.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lb_Speed.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Speed);

            lb_Density = new Label();
            lb_Density.Text = "DENSITY";
            lb_Density.Location = new Point(4, 197);
            lb_Density.Size = new Size(100, 13);
            lb_Density.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Density.ForeColor = Color.Black;
            lb_Density.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lb_Density.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Density);

            lb_Offset = new Label();
            lb_Offset.Text = "OFFSET";
            lb_Offset.Location = new Point(4, 219);
            lb_Offset.Size = new Size(100, 13);
            lb_Offset.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Offset.ForeColor = Color.Black;
            lb_Offset.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lb_Offset.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Offset);

            lb_BeklemeSuresi = new Label();
            lb_BeklemeSuresi.Text = "BEKLEME";
            lb_BeklemeSuresi.Location = new Point(4, 241);
            lb_BeklemeSuresi.Size = new Size(100, 13);
            lb_BeklemeSuresi.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_BeklemeSuresi.ForeColor = Color.Black;
            lb_BeklemeSuresi.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lb_BeklemeSuresi.DoubleClick += new EventHandler(Lb_BeklemeSuresi_DoubleClick);
            lb_BeklemeSuresi.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_BeklemeSuresi);

            #region Zorlamlı Baskı
            // Read-only, so only the four rotation items can be chosen. Its index drives both the
            // canvas size and the per-element rotation in roteteLabel.
            dmUd_Label_Rotate = new DomainUpDown();
            dmUd_Label_Rotate.Size = new Size(100, 50);
            dmUd_Label_Rotate.Font = new Font("Vardana", 12, FontStyle.Bold);
            dmUd_Label_Rotate.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            dmUd_Label_Rotate.ReadOnly = true;
            spcon_Label2.Panel1.Controls.Add(dmUd_Label_Rotate);
            dmUd_Label_Rotate.SelectedItemChanged += DmUd_Label_Rotate_SelectedItemChanged;
            // DomainUpDown item hazırlama
            for (int i = 0; i < Enum.GetNames(typeof(_en_rotation)).Length; i++)
            {
                // The enum values are 0 to 3 in declaration order, so GetName by number gives the
                // items in index order.
                dmUd_Label_Rotate.Items.Add(Enum.GetName(typeof(_en_rotation), i));
            }

            #endregion
            // Shared row position for the value boxes. Each box after the first adds 22, giving
            // rows at 150, 172, 194, 216, 238, 260 and 282.
            int y = 150;
            #region Referance Space
            // Referance
            tb_Referance = new TextBox();
            // Written unchanged after REFERENCE and read back from the characters after that word.
            tb_Referance.Text = "0.0";
            tb_Referance.Location = new Point(118, y);
            tb_Referance.Size = new Size(60, 20);
            tb_Referance.MaxLength = 10;
            tb_Referance.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(tb_Referance);
            tb_Referance.BringToFront();
            #endregion
            #region Speed Space
            // Speed
            tb_Speed = new TextBox();
            // Written after SPEED, and read back from the SPEED line as the characters after the
            // word.
            tb_Speed.Text = "5";
            tb_Speed.Location = new Point(133, y += 22);
            tb_Speed.Size = new Size(45, 20);
            tb_Speed.MaxLength = 3;
            tb_Speed.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_Speed.KeyPress += new KeyPressEventHandler(Integer_KeyPress);

            spcon_Label2.Panel1.Controls.Add(tb_Speed);
            tb_Speed.BringToFront();
            #endregion
            #region Density Space
            // Density
            tb_Density = new TextBox();
            // Written after DENSITY and read back from the DENSITY line.
            tb_Density.Text = "8";
            tb_Density.Location = new Point(133, y += 22);
            tb_Density.Size = new Size(45, 20);
            tb_Density.MaxLength = 3;
            tb_Density.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_Density.KeyPress += new KeyPressEventHandler(Integer_KeyPress);

            spcon_Label2.Panel1.Controls.Add(tb_Density);
            tb_Density.BringToFront();
            #endregion
            #region Offset Space
            // Offset
            tb_Offset = new TextBox();
            // Only digits can be typed in; the writer appends "mm", and the reader strips it off
            // again.
            tb_Offset.Text = "5";
            tb_Offset.Location = new Point(133, y += 22);
            tb_Offset.Size = new Size(45, 20);
            tb_Offset.MaxLength = 5;
            tb_Offset.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_Offset.KeyPress += new KeyPressEventHandler(Integer_KeyPress);

            spcon_Label2.Panel1.Controls.Add(tb_Offset);
            tb_Offset.BringToFront();
            #endregion
            #region Bekleme Space
            // Bekleme
            tb_BeklemeSuresi = new TextBox();
            // Wait value written as the B field of REM 1S, padded to at least two digits. For
            // example, "5" is written as "B05".
            tb_BeklemeSuresi.Text = "99";
            tb_BeklemeSuresi.Location = new Point(133, y += 22);
            tb_BeklemeSuresi.Size = new Size(45, 20);
            tb_BeklemeSuresi.MaxLength = 4;
            tb_BeklemeSuresi.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_BeklemeSuresi.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_BeklemeSuresi);
            tb_BeklemeSuresi.BringToFront();
            #endregion
            #region Buzzer Space
            // Buzzer

            tb_Buzzer = new TextBox();
            // A value of "0" leaves out both the SOUND and the BEEP lines when writing.
            // binFileread sets it to "0" before reading, so files without a SOUND line keep it
            // off.
            tb_Buzzer.Text = "10";
            tb_Buzzer.Location = new Point(133, y += 22);
            tb_Buzzer.Size = new Size(45, 20);
            tb_Buzzer.MaxLength = 6;
            tb_Buzzer.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(tb_Buzzer);
            tb_Buzzer.BringToFront();

            #endregion
            #region Cash Space
            // Cash
            tb_CashSt = new TextBox();
            // Start and end values of the CASHDRAWER line. A start of "0" leaves the line out.
            tb_CashSt.Text = "150";
            tb_CashSt.Location = new Point(133, y += 22);
            tb_CashSt.Size = new Size(45, 20);
            tb_CashSt.MaxLength = 4;
            tb_CashSt.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_CashSt.KeyPress += new KeyPressEventHandler(Integer_KeyPress);

            spcon_Label2.Panel1.Controls.Add(tb_CashSt);
            tb_CashSt.BringToFront();


            tb_CashEn = new TextBox();
            tb_CashEn.Text = "100";
            tb_CashEn.Location = new Point(133, y += 22);
            tb_CashEn.Size = new Size(45, 20);
            tb_CashEn.MaxLength = 4;
            tb_CashEn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_CashEn.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_CashEn);
            tb_CashEn.BringToFront();
            // The buzzer and cash drawer boxes stay hidden until the BEKLEME label is
            // double-clicked.
            tb_CashSt.Visible = tb_CashEn.Visible = tb_Buzzer.Visible = false;

            #endregion Cash Space
            #region chkBox Setupper
            // chkBox Setting
            // Senaryo ( etiket > Top Cursor ) tipinde durdur da alt tarafa yazdır. 
            // senaryo ( Fiş > Bottom Cursor ) tipinde durdur da üst tarafa yazdır. 
            #region Label Modu select
            chkb_Label_FisModu = new CheckBox();
            // Receipt mode. It changes the header written to the file, adds the two extra sections
            // from Fis_Etiket, and locks several print options.
            chkb_Label_FisModu.Text = "Fiş Modu";
            chkb_Label_FisModu.Location = new Point(150, 105);
            chkb_Label_FisModu.AutoSize = true;
            chkb_Label_FisModu.Font = new Font("Vardana", 14, FontStyle.Bold);
            chkb_Label_FisModu.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_Label_FisModu.ForeColor = Color.Black;
            chkb_Label_FisModu.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_Label_FisModu);
            chkb_Label_FisModu.BringToFront();
            #endregion
            #region Etiket üstünde işaretci
            // chkBox Setting
            chkb_CursorVisible = new CheckBox();
            // Shows or hides the blue and orange cut lines across the canvas. Receipt mode forces
            // it on.
            chkb_CursorVisible.Text = "İşaretci Gizle";
            chkb_CursorVisible.Location = new Point(190, 135);
            chkb_CursorVisible.AutoSize = true;
            chkb_CursorVisible.Font = new Font("Vardana", 11, FontStyle.Bold);
            chkb_CursorVisible.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_CursorVisible.CheckedChanged += new EventHandler(chb_Update_Checked);
            chkb_CursorVisible.ForeColor = Color.Black;
            spcon_Label2.Panel1.Controls.Add(chkb_CursorVisible);
            #endregion
            #region Yönü değiştiren checkbox
            // chkBox Setting
            chkb_Direction = new CheckBox();
            chkb_Direction.Text = "YUKARI";
            chkb_Direction.Location = new Point(190, 155);
            chkb_Direction.AutoSize = true;
            chkb_Direction.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_Direction.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_Direction.ForeColor = Color.Black;
            chkb_Direction.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_Direction);
            #endregion
            #region SET PEELON
            // SET PEELON
            chkb_SetPeelOn = new CheckBox();
            chkb_SetPeelOn.Text = "SET PEELON";
            chkb_SetPeelOn.Location = new Point(190, 175);
            chkb_SetPeelOn.AutoSize = true;
            chkb_SetPeelOn.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_SetPeelOn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_SetPeelOn.ForeColor = Color.Black;
            chkb_SetPeelOn.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_SetPeelOn);
            #endregion
            #region SET TEAR ON
            // SET TEAR ON
            chkb_SetTearOn = new CheckBox();
            chkb_SetTearOn.Text = "SET TEAR ON";
            chkb_SetTearOn.Location = new Point(190, 195);
            chkb_SetTearOn.AutoSize = true;
            chkb_SetTearOn.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_SetTearOn.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_SetTearOn.ForeColor = Color.Black;
            chkb_SetTearOn.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_SetTearOn);
            #endregion
            #region BOşluk Kaldırma otomatik boşluk kaldırır
            // Boşluk kaldır otomatik boşluk dökme 
            chkb_boslukKaldir = new CheckBox();
            // This box starts hidden and is not read by any method here.
            chkb_boslukKaldir.Text = "Boşluk Ekle";
            chkb_boslukKaldir.Location = new Point(190, 215);
            chkb_boslukKaldir.AutoSize = true;
            chkb_boslukKaldir.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_boslukKaldir.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_boslukKaldir.ForeColor = Color.Black;
            spcon_Label2.Panel1.Controls.Add(chkb_boslukKaldir);
            chkb_boslukKaldir.Visible = false;
            #endregion
            #region Etiket Move to Left
            lb_MoveToLeft = new Label();
            lb_MoveToLeft.Text = "0";
            lb_MoveToLeft.Location = new Point(320, 215);
            lb_MoveToLeft.Size = new Size(45, 20);
            lb_MoveToLeft.ForeColor = Color.LightGray;
            lb_MoveToLeft.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            lb_MoveToLeft.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(lb_MoveToLeft);

            // It sits at the same spot as the hidden box above. Its state sets px_MoveToLeft and
            // controls whether binFileread reads SET PEEL and whether Fis_Etiket writes it.
            chkb_MoveToLeft = new CheckBox();
            chkb_MoveToLeft.Text = "DP-401 V1.20";
            chkb_MoveToLeft.Location = new Point(190, 215);
            chkb_MoveToLeft.Size = new Size(200, 20);
            chkb_MoveToLeft.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_MoveToLeft.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_MoveToLeft.ForeColor = Color.Black;
            chkb_MoveToLeft.CheckedChanged += Chkb_MoveToLeft_CheckedChanged;
            spcon_Label2.Panel1.Controls.Add(chkb_MoveToLeft);
            #endregion
            #region [ Arka Ayarlar ]

            // When checked, checkControl reloads the saved background picture. When unchecked,
            // labelciz uses a blank canvas.
            chkb_BackgrounON = new CheckBox();
            chkb_BackgrounON.Text = "Arka Resim";
            chkb_BackgrounON.Location = new Point(190, 235);
            chkb_BackgrounON.Size = new Size(200, 20);
            chkb_BackgrounON.Font = new Font("Vardana", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
            chkb_BackgrounON.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            chkb_BackgrounON.ForeColor = Color.Black;
            chkb_BackgrounON.CheckedChanged += new EventHandler(Chkb_BackgrounON_CheckedChanged);
            spcon_Label2.Panel1.Controls.Add(chkb_BackgrounON);

            // Extra width and height in millimetres added to the stretched background image. Both
            // must hold integers, or labelciz stops drawing.
            tb_BackgroundWeight = new TextBox();
            tb_BackgroundWeight.Text = "00";
            tb_BackgroundWeight.Location = new Point(180, 260);
            tb_BackgroundWeight.Size = new Size(45, 20);
            tb_BackgroundWeight.MaxLength = 3;
            tb_BackgroundWeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(tb_BackgroundWeight);
            tb_BackgroundWeight.BringToFront();

            tb_BackgroundHeight = new TextBox();
            tb_BackgroundHeight.Text = "00";
            tb_BackgroundHeight.Location = new Point(230, 260);
            tb_BackgroundHeight.Size = new Size(45, 20);
            tb_BackgroundHeight.MaxLength = 3;
            tb_BackgroundHeight.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label2.Panel1.Controls.Add(tb_BackgroundHeight);
            tb_BackgroundHeight.BringToFront();

            #endregion
            #endregion chkBox Setupper

            #endregion  Panel_1
            #region     spcon_Label2 Panel_2 Componets
            #region Etiket Üzerine Yazılacak etiket adı
            // File number. It is padded to three digits to build the save path and is set from the
            // selected file name on load.
            tb_Sirano = new TextBox();
            tb_Sirano.Text = "01";
            tb_Sirano.Location = new Point(1, 20);
            tb_Sirano.Size = new Size(50, 25);
            tb_Sirano.Font = new Font("Arial Black", 10.0F, FontStyle.Bold);
            tb_Sirano.MaxLength = 3;
            tb_Sirano.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            tb_Sirano.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label3.Panel1.Controls.Add(tb_Sirano);
            #endregion
            #region Etiket üzerine yazılacak olan labelname 
            // Written after "REM DA-" as the label name and shown in the list's second column for
            // saved files.
            tb_EtiketName = new TextBox();
            tb_EtiketName.Text = "Etiket Adı";
            tb_EtiketName.Location = new Point(60, 20);
            tb_EtiketName.Size = new Size(275, 25);
            tb_EtiketName.Font = new Font("Arial Black", 10.0F, FontStyle.Bold);
            tb_EtiketName.MaxLength = 40;
            tb_EtiketName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb_EtiketName.TextChanged += new EventHandler(Tb_EtiketName_TextChanged);
            spcon_Label3.Panel1.Controls.Add(tb_EtiketName);

            lb_EtiketName = new Label();
            lb_EtiketName.Text = "ETİKET ADI";
            lb_EtiketName.Location = new Point(100, 2);
            lb_EtiketName.Size = new Size(100, 13);
            lb_EtiketName.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_EtiketName.ForeColor = Color.Black;
            lb_EtiketName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label3.Panel1.Controls.Add(lb_EtiketName);
            #endregion
            #endregion spcon_Label2 Panel_2 Componets
            #region     spcon_Label3 Panel_1 Componets DataBase view Etiketler
            // LISTVIEW
            lV_Label = new ListView();
            lV_Label.Location = new Point(0, 47);
            lV_Label.Size = new Size(340, 115);
            lV_Label.Font = new Font("Verdana", 8, FontStyle.Bold);
            lV_Label.ForeColor = Color.Black;
            lV_Label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lV_Label.View = View.Details;
            // Sets up the four list columns before any file is added.
            listViewView_Form();
            lV_Label.SelectedIndexChanged += new EventHandler(LV_Label_SelectedIndexChanged);
            lV_Label.DoubleClick += new EventHandler(LV_Label_DoubleClick);
            spcon_Label3.Panel1.Controls.Add(lV_Label);
            lV_Label.FullRowSelect = true;
            lV_Label.GridLines = true;
            #endregion
            #region     spcon_Label3 Panel_2 Componets DataBase view Resimler
            // DataGridView
            dataGridView_grPic = new DataGridView();
            // Bound to dt_Picture by tablo(). Its current row follows canvas clicks, and its
            // selection changes redraw the frames.
            dataGridView_grPic.Text = "ETİKET ADI";
            dataGridView_grPic.Location = new Point(0, 0);
            dataGridView_grPic.Size = new Size(370, 83);
            dataGridView_grPic.Font = new Font("Verdana", 8, FontStyle.Regular);
            dataGridView_grPic.ForeColor = System.Drawing.Color.Black;
            dataGridView_grPic.ReadOnly = true;
            dataGridView_grPic.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView_grPic.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            spcon_Label3.Panel2.Controls.Add(dataGridView_grPic);
            dataGridView_grPic.Dock = DockStyle.Fill;
            // Double-clicking a grid row opens the property form, just as a double-click on the
            // canvas does.
            dataGridView_grPic.DoubleClick += new EventHandler(PicBackground_DoubleClick);
            dataGridView_grPic.KeyDown += new KeyEventHandler(DataGridView_grPic_KeyDown);
            dataGridView_grPic.SelectionChanged += new EventHandler(DataGridView_grPic_SelectionChanged);
            #endregion
            #region  Print Boxes
            #region tb_CodePage
            // tb_CodePage
            tb_CodePage = new TextBox();
            // Hidden. It is written after CODEPAGE and read back from the CODEPAGE line.
            tb_CodePage.Text = "00";
            tb_CodePage.Location = new Point(10, 400);
            tb_CodePage.Size = new Size(45, 20);
            tb_CodePage.MaxLength = 3;
            tb_CodePage.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(tb_CodePage);
            tb_CodePage.Visible = false;
            #endregion
            #region tb_Gap
            // Gap
            tb_Gap = new TextBox();
            // Hidden. The GAP line is read into it, but the writer writes a fixed gap that depends
            // only on receipt mode.
            tb_Gap.Text = "00";
            tb_Gap.Location = new Point(10, 450);
            tb_Gap.Size = new Size(45, 20);
            tb_Gap.MaxLength = 3;
            tb_Gap.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(tb_Gap);
            tb_Gap.Visible = false;
            #endregion            
            #endregion

            // tablo() must run after the grid exists, because it binds the table and sets column
            // widths by position.
            tablo();
            cdLabelTool_ChangeLocation();


            lb_Description = new Label();
            lb_Description.Text = "Description";
            lb_Description.Location = new Point(5, 541);
            lb_Description.Size = new Size(100, 100);
            lb_Description.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Description.ForeColor = Color.Black;
            lb_Description.BringToFront();
            spcon_Label1.Panel1.Controls.Add(lb_Description);

            // The element grid starts hidden, and a double-click on the list area toggles it.
            spcon_Label3.Panel2Collapsed = true;
        }

        private static void Chkb_MoveToLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Checked reads the pixel shift from the ini file and treats an empty value as 0.
            // Unchecked sets it to 0. Either way the value only affects files loaded afterwards.
            if (chkb_MoveToLeft.Checked)
            {
                px_MoveToLeft = Convert.ToInt16(Fonksiyon.IniRead.IniOku("JalleRel", "px_MoveToLeft") == "" ? "0" : 
                    Fonksiyon.IniRead.IniOku("JalleRel", "px_MoveToLeft"));
                chkb_MoveToLeft.Text = "DP-401 V1.20";
            }
            else
            {
                px_MoveToLeft = 0;
                chkb_MoveToLeft.Text = "DP-401 V1.00";
            }
            lb_MoveToLeft.Text = px_MoveToLeft.ToString();
            
        }

        private static void Tb_EtiketName_TextChanged(object sender, EventArgs e)
        {
        }

        private static void Cb_CalismaModu_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private static void Panel1_DoubleClick(object sender, EventArgs e)
        {
            // Label Bilgilerinin gösterildiği sekme açılıp kapatılıyor.
            spcon_Label3.Panel2Collapsed = spcon_Label3.Panel2Collapsed == false;
        }

        /// <summary>
        /// Changing the canvas rotation redraws the canvas, rebuilds every element bitmap for the
        /// new orientation, and then redraws the rulers.
        /// </summary>
        private static void DmUd_Label_Rotate_SelectedItemChanged(object sender, EventArgs e)
        {
            // Changing the item list can fire this with no item chosen. SelectedIndex -1 is
            // ignored so nothing is drawn for an unknown rotation.
            if (dmUd_Label_Rotate.SelectedIndex < 0) return;
            Trb_Ayar_Scroll(sender, e);
            Guncelle_Zoom();
            labelciz();
        }
        public static void cdLabelTool_ChangeLocation()
        {
            trb_Zoom.Location = new System.Drawing.Point(3, 115);
            trb_Zoom.Size = new System.Drawing.Size(130, 45);
            // Places the zoom slider and the rotation box below the size rows and brings the
            // rotation box to the front.
            spcon_Label2.Panel1.Controls.Add(dmUd_Label_Rotate);
            dmUd_Label_Rotate.Location = new Point(5, 260);
            dmUd_Label_Rotate.BringToFront();
        }

        private static void Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Repaints the rulers, which are drawn straight onto this panel and are lost when it
            // changes size.
            labelciz();
        }

        private static void Lb_BeklemeSuresi_DoubleClick(object sender, EventArgs e)
        {
            // The three boxes switch together based on the buzzer box's current visibility, so
            // they always share one state.
            tb_Buzzer.Visible = tb_CashEn.Visible = tb_CashSt.Visible = !tb_Buzzer.Visible;


        }
        #endregion
        #region Progaramda Kullnılan Buton fonksiyonlari
        /// <summary>
        /// 
        /// </summary>
        public static void buttonLabelWrite()
        {
            // With no file selected in the list, the first entry is selected after the save.
            ListViewItem ListIndex = lV_Label.SelectedItems.Count > 0 ? lV_Label.FindItemWithText(lV_Label.SelectedItems[0].SubItems[0].Text) : null;
            // Target path built from the folder, the file prefix and the number padded to three
            // digits. For example, tb_Sirano "7" gives "...007.bin".
            string selectedLabel = ZensaTo.Klasor_Label + "\\" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin";
            if (File.Exists(selectedLabel))
            {
                // An existing file is not overwritten here. Yes saves under the next free number
                // instead, and No writes nothing.
                DialogResult res = Mesajlar.Msg_Sorgu(DialogResult.Yes, "'" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin' Adında dosya mevcut! \n\n Yeni bir dosya oluşturulsun mu?");
                if (res == DialogResult.Yes)
                {
                    // PutBmp must be rebuilt from the current table before it is written. Nothing
                    // is saved while the file list is empty.
                    DP301_Send_grfik(4, null, null, null);
                    // labelnumber holds the highest number seen by FileDirector. For example, with
                    // files 001 to 005 the new file is 006.
                    if (lV_Label.Items.Count > 0) Fonksiyon.FileCreate(ZensaTo.Klasor_Label + "\\" + ZensaTo.ln_RP80VI + (++labelnumber).ToString().PadLeft(3, '0') + ".bin", PutBmp);
                    // The old item count is the index the new file takes after the list is
                    // rebuilt, because its number sorts last.
                    ListViewSelect(lV_Label.Items.Count);
                }
            }
            else
            {
                DP301_Send_grfik(4, null, null, null);
                if (lV_Label.Items.Count > 0) Fonksiyon.FileCreate(ZensaTo.Klasor_Label + "\\" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin", PutBmp);
                // With an item selected before the save, the item after it is selected once the
                // list is rebuilt.
                ListViewSelect(lV_Label.Items.IndexOf(ListIndex) + 1);
            }
        }
        public static void buttonLabelUpdate()
        {
            try
            {
                // Clears the multi-selection so no green frames are carried into the reloaded
                // label.
                sayilar = new List<int>();
              
                // Remembers the grid row, because reselecting the file reloads the table and the
                // grid. Without a selected row this throws and the update is abandoned with a
                // message.
                int last_index = Convert.ToInt32(dataGridView_grPic.SelectedRows[0].Cells[0].Value.ToString());
                DP301_Send_grfik(4, null, null, null);
                if (lV_Label.SelectedItems.Count > 0)
                {
                    label_Index = lV_Label.Items.IndexOf(lV_Label.SelectedItems[0]);
                }
                if (lV_Label.Items.Count > 0)
                {

                    // Overwrites the file named by tb_Sirano with the freshly built PutBmp, then
                    // reselects the same list index, which reloads it from disk.
                    Fonksiyon.FileCreate(ZensaTo.Klasor_Label + "\\" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin", PutBmp);
                    ListViewSelect(label_Index);
                }
                else MessageBox.Show(ZensaTo.dt_Msg.Rows[13][ZensaTo.language].ToString());
                // Restores the remembered row after the reload rebinds the grid.
                dataGridView_grPic.CurrentCell = dataGridView_grPic.Rows[last_index].Cells[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show("Buton Güncelleme Hata Nedeni :" + ex);
            }



        }
        public static void buttonLabelDelete()
        {
            // The confirmation text comes from row 10 of the message table.
            DialogResult res = Mesajlar.Msg_Sorgu(DialogResult.Yes, ZensaTo.dt_Msg.Rows[10][ZensaTo.language].ToString());
            if (res == DialogResult.Yes)
            {
                try
                {
                    // Deletes the file named by the selected list item.
                    File.Delete(ZensaTo.Klasor_Label + "\\" + lV_Label.SelectedItems[0].Text);
                    // Selects the previous item. On the first item this is -1, so ListViewSelect
                    // rebuilds the list and then leaves it without a selection.
                    ListViewSelect(lV_Label.SelectedItems[0].Index - 1);
                }
                catch (Exception ex) { MessageBox.Show("Hata : " + ex); }
            }
        }
        public static void buttonLabelNewImage()
        {
            // Refuses once 100 elements exist, keeping every index below the array size of 101.
            if (pcadet > labelText_pc - 2)
            { MessageBox.Show("Satır Sayısı " + pcadet.ToString() + " ten fazla kaydedemezsiniz .", ZensaTo.MesajBaslik); }
            else
            {
                Picture p = new Picture();
                if (dt_Picture.Rows.Count > 0)
                {
                    Bitmap bmp;
                    try
                    {
                        // Copies the selected element's text into a new bitmap.
                        bmp = p.ConvertToImage(dt_Picture.Rows[pcNo]["Text"].ToString(), "Monospac821 BT",
                            42, "", 2, System.Drawing.Color.White, System.Drawing.Brushes.Black);

                    }
                    catch (Exception)
                    {

                        // pcNo can equal pcadet, one past the last row, after binFileread.
                        // Rows[pcNo] then throws, and the previous row is copied instead.
                        pcNo--;
                        bmp = p.ConvertToImage(dt_Picture.Rows[pcNo]["Text"].ToString(), "Monospac821 BT",
                            42, "", 2, System.Drawing.Color.White, System.Drawing.Brushes.Black);
                    }


                    // The copy is placed 10 px right of and 30 px below its source, with the same
                    // on-screen size.
                    RowsInsertUpdate(bmp, pcadet, _rectangleDizi[pcNo].X + 10, _rectangleDizi[pcNo].Y + 30, _rectangleDizi[pcNo].Width, _rectangleDizi[pcNo].Height);
                    // The screen position is converted to dots, and the size is divided by zoom.
                    // For example, a source at X = 40 px at zoom 1 gives (40 + 10) * 2.128 = 106
                    // dots. Font, scales and rotation come from the source row.
                    dt_Picture.Rows.Add(pcadet, dt_Picture.Rows[pcNo]["Text"].ToString(), "@201",
                        (int)((_rectangleDizi[pcNo].X + 10) * (_mm * _pxSayisi) / _zoom),
                        (int)((_rectangleDizi[pcNo].Y + 30) * (_mm * _pxSayisi) / _zoom),
                        (int)(_rectangleDizi[pcNo].Width / _zoom),
                        (int)(_rectangleDizi[pcNo].Height / _zoom),
                        dt_Picture.Rows[pcNo]["Font"], dt_Picture.Rows[pcNo]["FsW"], dt_Picture.Rows[pcNo]["FsH"],
                        dt_Picture.Rows[pcNo]["Rotate"], null, null, null, null, null, DateTime.Now);
                }
                else
                {
                    // With an empty table, a fixed text is placed at 100,100 px with a size of 50
                    // px.
                    Bitmap bmp = p.ConvertToImage("BELVEVEL", "Monospac821 BT",
                        42, "", 2, System.Drawing.Color.White, System.Drawing.Brushes.Black);
                    RowsInsertUpdate(bmp, 0, 100, 100, 50, 50);
                    // 100 px becomes 212 dots at zoom 1. Font 0, scales 1 and 2 and rotation 0 are
                    // the defaults for this first element.
                    dt_Picture.Rows.Add(0, "BELVEVEL", "@201", (int)(100 * (_mm * _pxSayisi) / _zoom), (int)(100 * (_mm * _pxSayisi) / _zoom), (int)(50 / _zoom), (int)(50 / _zoom), 0, 1, 2, 0, null, null, null, null, null, DateTime.Now);
                }
                // The new element becomes the selection, and pcadet grows only after its row and
                // bitmap exist.
                pcNo = pcadet;
                pcadet++;
                dataGridView_grPic.DataSource = dt_Picture;
                picBackground.Refresh();
                labelciz();

            }
        }
        public static void buttonLabelDelImage()
        {
            try
            {
                // The bitmap is nulled first so arraysort drops this slot. The row is deleted
                // next, and a newly added row leaves the table at once.
                _bitmapDizi[pcNo] = null;
                dt_Picture.Rows[pcNo].Delete();
                arraysort();
                // pcadet is decremented only after arraysort, because arraysort walks the old
                // count to compact the arrays.
                pcadet--;
                pcNo = 0;

                picBackground.Refresh();
                // Selects the last grid row. With an empty grid the index is -1 and the exception
                // is swallowed.
                dataGridView_grPic.Rows[dataGridView_grPic.RowCount - 1].Selected = true;

            }
            catch (Exception ) { }
        }
        public static void buttonLabelBackGround()
        {
            OpenFileDialog ReadPictrure = new OpenFileDialog();
            if (ReadPictrure.ShowDialog() == DialogResult.OK)
            {
                // A copy is saved in the working folder so checkControl can reload it later. If
                // the background box is unchecked, labelciz replaces bmp_org with a blank bitmap
                // at once, so the picture appears only after the box is checked.
                bmp_org = new Bitmap(ReadPictrure.FileName);
                bmp_org.Save("BackGroundImage.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                labelciz();
            }
        }

        #endregion

        private static void DataGridView_grPic_KeyDown(object sender, KeyEventArgs e)
        {
            // Element removal goes through buttonLabelDelImage, which keeps the bitmap and
            // rectangle arrays in step with the table. The Delete key is only marked handled here.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        private static void DataGridView_grPic_SelectionChanged(object sender, EventArgs e)
        {
            // Frame pens and inset scale with zoom. At zoom 3 the frame is 3 px wide and inset 3
            // px from each bitmap edge.
            Pen p = new Pen(Color.Green, (int)(1 * _zoom));
            Pen pwhite = new Pen(Color.White, (int)(1 * _zoom));
            int WidthImage = (int)(1 * _zoom);
            int HeightImage = (int)(1 * _zoom);
            try
            {
                // With one row selected, a white frame is drawn into every bitmap to paint over
                // green frames left by earlier selections.
                if (dataGridView_grPic.SelectedRows.Count == 1)
                {


                    Graphics g;
                    // The loop runs over grid rows, so a missing bitmap throws for that row only
                    // and the rest are still cleared.
                    for (int i = 0; i < dataGridView_grPic.RowCount; i++)
                    {
                        try
                        {
                            g = Graphics.FromImage(_bitmapDizi[i]);
                            g.DrawRectangle(pwhite, WidthImage, WidthImage, _bitmapDizi[i].Width - HeightImage, _bitmapDizi[i].Height - HeightImage);
                            g.FillRectangles(new SolidBrush(Color.Transparent), _rectangleDizi);
                        }
                        catch (Exception) { }
                    }
                    picBackground.Refresh();
                }


                // The description label is enlarged and emptied each time the selection changes.
                lb_Description.Size = new Size(800, 600);
                lb_Description.Text ="";
                // Draws a green frame into each multi-selected bitmap. The status bar shows each
                // element's position in millimetres, so the last one in the list is what remains
                // visible.
                for (int i = 0; i < sayilar.Count; i++)
                {
                    int pcNoold = sayilar[i];
                    Graphics g = Graphics.FromImage(_bitmapDizi[pcNoold]);
                    g.DrawRectangle(p, WidthImage, WidthImage, _bitmapDizi[pcNoold].Width - HeightImage, _bitmapDizi[pcNoold].Height - HeightImage);
                    g.FillRectangles(new SolidBrush(Color.Transparent), _rectangleDizi);

                    ZensaTo.tlS_Point.Text = (_rectangleDizi[sayilar[i]].X / _zoom * _mm).ToString("0.00mm") + " , " + (_rectangleDizi[sayilar[i]].Y / _zoom * _mm).ToString("0.00mm");

                    picBackground.Refresh();
                }

            }
            catch (Exception)
            {

            }

            try
            {
                // When the property form is open, its boxes are refilled for the newly selected
                // row.
                if (Application.OpenForms["FormControl"] != null) dataselect();
            }
            catch(Exception)
            { }
        }

        private static void PictureBox_Top_Cursor_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {

                // The grab point inside the handle. Point.Empty means no drag, so a press exactly
                // at 0,0 does not start one.
                location = new Point(e.X, e.Y);
            }
        }

        private static void PictureBox_Top_Cursor_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                location = Point.Empty;
            }
        }

        private static void PictureBox_Top_Cursor_MouseMove(object sender, MouseEventArgs e)
        {
            if (location != Point.Empty)
            {
                Point mKonum = pictureBox_Top_Cursor.Location;
                Point a_mKonum = pictureBox_Bottom_Cursor.Location;
                // Moves by the pointer's vertical change since the press.
                mKonum.Y += e.Y - location.Y;
                // Only the last branch moves anything. A position above 10 * zoom or below the
                // bottom handle leaves the handle where it was.
                if (mKonum.Y < 10 * _zoom) mKonum.Y = (int)(12 * _zoom);
                else if (mKonum.Y > a_mKonum.Y) mKonum.Y = a_mKonum.Y;
                else
                {

                    // The handle image sits 10 px above the cut, and the blue line sits 20 px
                    // below it.
                    pictureBox_Top_Cursor.Top = mKonum.Y - 10;
                    pn_Top_Cursor.Top = mKonum.Y + 20;
                    // Pixels to dots: Y = 188 at zoom 1 gives 8 * 188 * 0.266 = 400 dots. The
                    // label then shows 400 / 8 with integer division, so whole millimetres such as
                    // "50.00mm" are displayed.
                    BOL_DEG = (int)(_pxSayisi * mKonum.Y * _mm / _zoom);
                    lb_Fis_Top.Text = (BOL_DEG / _pxSayisi).ToString("0.00mm");
                }
            }
        }


        private static void PictureBox_Bottom_Cursor_MouseMove(object sender, MouseEventArgs e)
        {
            int y = 220;
            int px;//Etiket uzunluğu
            // An empty length box counts as 0, which keeps the handle where it is.
            int.TryParse(tb_Etiket_Boyu.Text, out px);
            int GapKaydirma = 10;
            // Lower limit from the label length. 100 mm gives 100 * 3.7795 - 10 = 367 px, scaled
            // by zoom in the test below.
            y = (int)(px * _px) - GapKaydirma;
            if (location != Point.Empty)
            {
                Point mKonum = pictureBox_Bottom_Cursor.Location;
                Point a_mKonum = pictureBox_Top_Cursor.Location;
                mKonum.Y += e.Y - location.Y;
                // The handle may not pass the label end or come within 20 * zoom pixels of the top
                // handle. Either case leaves it unmoved.
                if (mKonum.Y > y * _zoom) mKonum.Y = (int)((y - 1) * _zoom);
                else if (mKonum.Y < a_mKonum.Y + 20 * _zoom) mKonum.Y = a_mKonum.Y;
                else
                {
                    pictureBox_Bottom_Cursor.Top = mKonum.Y - GapKaydirma;
                    pn_Bottom_Cursor.Top = mKonum.Y + 20;
                    // For example, Y = 376 at zoom 1 gives 8 * 376 * 0.266 = 800 dots, which is
                    // shown as "100.00mm".
                    BOL_TOP = (int)(_pxSayisi * mKonum.Y * _mm / _zoom);
                    lb_Fis_Bottom.Text = (BOL_TOP / _pxSayisi).ToString("0.00mm");
                }
            }
        }

        private static void PicBackground_MouseMove(object sender, MouseEventArgs e)
        {
            // More elements than the arrays hold disables all mouse handling on the canvas.
            if (pcadet > labelText_pc) { }
            else
            {
                // The band follows the pointer only during a left drag with Control_Key set.
                // Dragging up or left gives a negative width or height.
                if (e.Button == MouseButtons.Left && Control_Key)
                {   //Mouse move girdi.
                    mRect = new Rectangle(mRect.Left, mRect.Top, e.X - mRect.Left, e.Y - mRect.Top);
                    picBackground.Invalidate();
                }
                // Converts the band to dots so it can be compared with pX and pY. For example, X =
                // 94 px at zoom 1 gives 200 dots.
                int sq_X = (int)(mRect.X * (_pxSayisi * _mm) / _zoom);
                int sq_Y = (int)(mRect.Y * (_pxSayisi * _mm) / _zoom);
                int sq_W = (int)(mRect.Width * (_pxSayisi * _mm) / _zoom);
                int sq_H = (int)(mRect.Height * (_pxSayisi * _mm) / _zoom);
                // Adds every row whose anchor point lies inside the band. A negative band size
                // matches nothing. This runs on every move, so indices can repeat until
                // PicBackground_Click reduces them with Distinct.
                for (int i = 0; i < dt_Picture.Rows.Count; i++)
                {
                    if (Convert.ToInt32(dt_Picture.Rows[i]["pX"]) >= sq_X && Convert.ToInt32(dt_Picture.Rows[i]["pX"]) <= sq_W + sq_X
                        && (Convert.ToInt32(dt_Picture.Rows[i]["pY"]) >= sq_Y && !(Convert.ToInt32(dt_Picture.Rows[i]["pY"]) > sq_Y + sq_H)))
                        sayilar.Add(i);
                }

                lb_Description.Text = "\nPainted :" + mRect.ToString();
                //drag and drop
                if (Dragging == true)
                {

                    // Element size in pixels, used below to turn the dragged top-left corner back
                    // into the anchor point for rotated elements. The gP values are only shown in
                    // the status text.
                    int picWidth = (int)(Convert.ToInt32(dt_Picture.Rows[pcNo]["pW"]) * (_pxSayisi * _mm) * _zoom);
                    int picHeight = (int)(Convert.ToInt32(dt_Picture.Rows[pcNo]["pH"]) * (_pxSayisi * _mm) * _zoom);
                    int gP_Width = (int)(Convert.ToInt32(tb_Etiket_Genisligi.Text) * 7.25 * _zoom);
                    int gP_Height = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px * _zoom);
                    // Dragging moves an element only while the element under the pointer, set by
                    // hover, is the selected one.
                    if (ZensaTo.label_SelItemNo == pcNo)
                    {
                        _rectangleDizi[pcNo].X = e.X + OffsetX;
                        _rectangleDizi[pcNo].Y = e.Y + OffsetY;
                        ZensaTo.tlS_Point.Text = (_rectangleDizi[pcNo].X / _zoom * _mm).ToString("0.00mm") + " , " + (_rectangleDizi[pcNo].Y / _zoom * _mm).ToString("0.00mm") + ", " + gP_Height.ToString() + "," + _rectangleDizi[pcNo].Y.ToString();
                        // The rectangle is stored as text in the Rectangle column on each move.
                        dt_Picture.Rows[pcNo]["Rectangle"] = _rectangleDizi[pcNo];
                        int txt_altiSize = Convert.ToInt32(dt_Picture.Rows[pcNo]["pW"]) * 2;
                        int selected_rotate = dmUd_Label_Rotate.SelectedIndex;
                        // şimdi rotaya göre _X ve _Y degerlendirilir.
                        switch (dt_Picture.Rows[pcNo]["Rotate"].ToString())
                        {
                            case "90":
                                dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? txt_altiSize : 0)) / _zoom);
                                dt_Picture.Rows[pcNo]["pY"] = (int)(_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) / _zoom);
                                break;
                            case "180":
                                dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? txt_altiSize : picWidth)) / _zoom);
                                dt_Picture.Rows[pcNo]["pY"] = (int)((_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? txt_altiSize : picHeight)) / _zoom);
                                break;
                            case "270":
                                dt_Picture.Rows[pcNo]["pX"] = (int)(_rectangleDizi[pcNo].X * (_pxSayisi * _mm) / _zoom);
                                dt_Picture.Rows[pcNo]["pY"] = (int)((_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? txt_altiSize : picWidth)) / _zoom);
                                break;
                            default:
                                dt_Picture.Rows[pcNo]["pX"] = (int)(_rectangleDizi[pcNo].X * (_pxSayisi * _mm) / _zoom);
                                dt_Picture.Rows[pcNo]["pY"] = (int)(_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) / _zoom);
                                break;
                        }
                        // Keeps the open property form in step with the drag, showing dots as
                        // millimetres for row pcNoDc.
                        if (FormControl.formControl != null)
                        {
                            try
                            {
                                FormControl.tb_PozY.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pY"]) * _dot).ToString("###0.00");
                                FormControl.tb_PozX.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pX"]) * _dot).ToString("###0.00");
                            }
                            catch (Exception) { }
                        }
                    }
                    picBackground.Invalidate();

                }
                else
                {
                    // Hover pass. The loop does not stop at the first hit, so the last index under
                    // the pointer wins, which is the element Paint draws on top.
                    Cursor cs_Cursor = Cursors.Default;
                    for (int i = 0; i < pcadet; i++)
                    {
                        if (PointIsOverPicture(e.X, e.Y, _rectangleDizi[i], _bitmapDizi[i]))
                        {
                            cs_Cursor = Cursors.Hand;
                            ZensaTo.label_SelItemNo = i;
                            pcNoClick = i;
                            // The handler is taken off before it is attached, so a click runs it once
                            // however often the pointer has been over an element.
                            picBackground.Click -= new EventHandler(picBackground_Click);
                            picBackground.Click += new EventHandler(picBackground_Click);
                        }
                    }
                    // The cursor is set only when it differs, so moving the pointer does not
                    // reassign it on every move.
                    if (picBackground.Cursor != cs_Cursor) picBackground.Cursor = cs_Cursor;
                }
            }
        }


        private static void PicBackground_MouseDown(object sender, MouseEventArgs e)
        {
            // Every press starts a new zero-size band at the pointer.
            mRect = new Rectangle(e.X, e.Y, 0, 0);
            picBackground.Invalidate();
            
            // Only the selected element can start a drag. When pcNo is pcadet, its rectangle is
            // empty, so no drag begins.
            if (PointIsOverPicture(e.X, e.Y, _rectangleDizi[pcNo], _bitmapDizi[pcNo]))
            {
                Dragging = true;
                OffsetX = _rectangleDizi[pcNo].X - e.X;
                OffsetY = _rectangleDizi[pcNo].Y - e.Y;
            }
        }

        private static void PicBackground_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag. The element keeps the position already written to its row.
            Dragging = false;
        }

        private static void PicBackground_Paint(object sender, PaintEventArgs e)
        {
            if (pcadet > labelText_pc) { }
            else
            {
                // The band is red only while Control_Key is set, and a transparent pen otherwise
                // leaves it invisible.
                if (Control_Key)
                {   //MouseDown girdi.
                    using (Pen pen = new Pen(Color.Red, 2))//values to Color and thickness
                    {
                        e.Graphics.DrawRectangle(pen, mRect);
                    }
                }

                else
                {
                    using (Pen pen = new Pen(Color.Transparent, 2))//values to Color and thickness
                    {
                        e.Graphics.DrawRectangle(pen, mRect);
                    }
                }
                // Bitmaps are drawn in index order, so higher indexes cover lower ones where they
                // overlap.
                for (int i = 0; i < pcadet; i++)
                {
                    if (_bitmapDizi[i] != null) e.Graphics.DrawImage(_bitmapDizi[i], _rectangleDizi[i]);
                }
            }
        }

        private static void picBackground_Click(object sender, EventArgs e)
        {
            // Focus moves to the canvas panel so keyboard input stays with the designer.
            spcon_Label1.Panel1.Focus();
            // The element found under the pointer during hover becomes the selection.
            pcNo = pcNoClick;
            // Mono scrolls a new current row into view from row -1 when the grid shows no whole
            // row (collapsed, or only its header), so there the row is only selected.
            if (dataGridView_grPic.DisplayedRowCount(false) > 0) dataGridView_grPic.CurrentCell = dataGridView_grPic.Rows[pcNo].Cells[0];
            else { dataGridView_grPic.ClearSelection(); dataGridView_grPic.Rows[pcNo].Selected = true; }
        }

        private static void PicBackground_Click(object sender, EventArgs e)
        {
            // Ctrl-click adds the hovered element to the multi-selection. Distinct also removes
            // repeats left by the band.
            if (Control_Key)
            {
                sayilar.Add(pcNoClick);
                sayilar = sayilar.Distinct().ToList();
            }
            else
            {
                sayilar = new List<int>();
            }
            // Control_Key is cleared after each click, so it must be set again before the next
            // Ctrl action.
            Control_Key = false;
        }

        private static void PicBackground_DoubleClick(object sender, EventArgs e)
        {
            // Opens the property form only when none exists or the old one is disposed. Once it is
            // open, double-clicks do nothing more here.
            if (FormControl.formControl == null || FormControl.formControl.IsDisposed)
            {
                FormControl.formControl = new FormControl();
                FormControl.formControl.Name = "FormControl";
                FormControl.formControl.Show();
                dataselect();
            }
        }
        public static void dataselect()
        {
            // etiketPropertisi kontrol ekraninda deggisitirildiginde guncelleme yerdir.
            pcNoDc = pcNo;
            // Picks the form's variable entry for the element's Tur before the value boxes are
            // filled.
            FormControlVisible(12);
            try
            {
                if (FormControl.formControl.Visible)
                {
                    // control formu acıldıgında degerlerin yansıtıldığı yer
                    FormControl.tb_pictureName.Text = dt_Picture.Rows[pcNoDc]["Text"].ToString();
                    // Dots are shown as millimetres: pX = 400 gives 400 * 0.125 = "50.00". Width
                    // and height go through the same factor.
                    FormControl.tb_PozX.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pX"]) * _dot).ToString("###0.00");
                    FormControl.tb_PozY.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pY"]) * _dot).ToString("###0.00");
                    FormControl.tb_BoxW.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pW"]) * _dot).ToString("###0.00");
                    FormControl.tb_BoxH.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pH"]) * _dot).ToString("###0.00");
                    FormControl.cb_FontsKsX.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["FsW"]).ToString();
                    FormControl.cb_Fonts.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Font"]).ToString();
                    FormControl.cb_FontsKsY.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["FsH"]).ToString();
                    FormControl.cb_Rotat.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Rotate"]).ToString();
                    //BarkData
                    FormControl.cb_Human.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Human"].ToString() == "" ? "0" : dt_Picture.Rows[pcNoDc]["Human"]).ToString();
                    FormControl.cb_Narro.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Narrow"].ToString() == "" ? "0" : dt_Picture.Rows[pcNoDc]["Narrow"]).ToString();


                }
            }
            catch (Exception) { }
        }

        public static void FormControlVisible(int VaryaNo)
        {
            try
            {
                // Row index in _VariableTxt whose first column equals this element's Tur. It is
                // "0" when there is no match, so row 0's name is looked up.
                int kk = Convert.ToInt32(_diziAra(dt_Picture.Rows[pcNo]["Tur"].ToString(), 5, 0));
                // Sel is set before the combo index changes.
                FormControl.formControl.Sel = true;
                int RowIndex = FormControl.cb_Variab.FindStringExact(ZensaTo._VariableTxt[kk, 1]);
                // Index 5 is set first, then the matched entry, or 0 when the name is not in the
                // combo.
                FormControl.cb_Variab.SelectedIndex = 5;
                if (RowIndex != -1) FormControl.cb_Variab.SelectedIndex = RowIndex;
                else FormControl.cb_Variab.SelectedIndex = 0;
            }
            catch (Exception)
            {
                // Any failure, such as pcNo past the last row, only shows a message.
                MessageBox.Show("Hata var kontrol et");
            }
        }
        private static bool PointIsOverPicture(int x, int y, Rectangle rec, Bitmap bitmap)
        {
            // The rectangle test uses a half-open range, so the right and bottom edges do not
            // count.
            if (x >= rec.Left && x < rec.Right && y >= rec.Top && y < rec.Bottom)
            {
                // first substract the offset of the control
                int resX = x - rec.X;
                int resY = y - rec.Y;

                try
                {
                    // check the color's transparency at the cursor position
                    return bitmap.GetPixel(resX, resY).A > 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
                return false;
        }

        private static void LV_Label_DoubleClick(object sender, EventArgs e)
        {
            // Shift+double-click opens the selected file with the shell's default program.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) System.Diagnostics.Process.Start(ZensaTo.Klasor_Label + "\\" + stchange);
        }

        private static void LV_Label_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Closes the property form so it cannot show rows from the label being replaced.
                if (Application.OpenForms["FormControl"] != null) FormControl.formControl.Close();
            }
            catch (Exception) { }
            try
            {
                if (lV_Label.SelectedItems.Count > 0)
                {
                    // The cut positions return to their defaults so a label without REM :!BOL
                    // lines does not keep the last file's cuts.
                    BOL_DEG = 50; BOL_TOP = 100;
                    label_Index = lV_Label.SelectedItems[0].Index;
                    stchange = lV_Label.SelectedItems[0].Text;
                    // The number is taken from characters 7 to 9 of the file name. For example,
                    // "012" sets tb_Sirano to "12".
                    tb_Sirano.Text = Convert.ToInt32(stchange.Substring(7, 3)).ToString();
                    // Every variable value is reset from column 4 before the file's "@" lines
                    // overwrite the ones they name.
                    for (int i = 0; i < ZensaTo._VariableTxt.GetLength(0); i++)
                        ZensaTo._VariableTxt[i, 2] = ZensaTo._VariableTxt[i, 4];
                    // Reads the file into the table and bitmaps, then redraws the canvas at the
                    // loaded size.
                    binFileread(ZensaTo.Klasor_Label + "\\" + stchange);
                    labelciz();
                    ZensaTo.tlS_Point.Text = "0.00mm , 0.00mm";
                }
            }
            catch (Exception) { MessageBox.Show(ZensaTo.dt_Msg.Rows[25][ZensaTo.language].ToString()); }

        }
        #region         Etiket Dosyasını listeleme

        public static void listViewView_Form()
        {   // sistem -> dosya listesini görüntüle
            lV_Label.Visible = true;
            lV_Label.Items.Clear();
            // Clear removes the columns as well as the items, so the four columns below are added
            // without duplicates.
            lV_Label.Clear();
            lV_Label.Columns.Add("Ad", 112, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Tür", 150, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Boyut", 61, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Tarih", 114, HorizontalAlignment.Left);
        }
        public static void ListViewSelect(int IdNo)
        {   // LİSTVİEW VE text edit münde en üstteki rakamı hazırlamak
            try
            {
                // Rebuilds the list from disk before selecting. An index outside the new list
                // throws and leaves no selection.
                lV_Label.Items.Clear();
                FileDirector(ZensaTo.Klasor_Label + "\\");
                lV_Label.FocusedItem = lV_Label.Items[IdNo];
                lV_Label.Items[IdNo].Selected = true;
                lV_Label.Select();
                lV_Label.Items[IdNo].Focused = true;
                lV_Label.EnsureVisible(IdNo);
            }
            catch (Exception) { }
        }
        #endregion

        #region         Resim Etiketi Düzenleme Componets
        public static void checkControl()
        {
            if (chkb_BackgrounON.Checked)
            {
                try
                {
                    // The file is copied into a new bitmap and the file-backed one is disposed, so
                    // the picture file is not held open.
                    Bitmap bmp = new Bitmap("BackGroundImage.jpg", true);
                    bmp_org = new Bitmap(bmp);
                    bmp.Dispose();
                    labelciz();
                }
                catch (Exception) { }
            }
            else labelciz();

            ZensaTo.UstButonVisible();
        }
        /// <summary>
        /// Both trackbars share this handler, and each one rewrites its own size field. Zoom and
        /// rotation call it only to redraw, and leave the size fields as they are.
        /// </summary>
        private static void Trb_Ayar_Scroll(object sender, EventArgs e)
        {
            if (sender == trb_Ayar_H) tb_Etiket_Genisligi.Text = trb_Ayar_H.Value.ToString();
            if (sender == trb_Ayar_V) tb_Etiket_Boyu.Text = trb_Ayar_V.Value.ToString();
            labelciz();
        }
        private static void Trb_Zoom_Scroll(object sender, EventArgs e)
        {
            lb_Zoom.Text = "X-" + trb_Zoom.Value.ToString();
            // The slider value is the zoom factor. At 3, every millimetre is 3 * 3.7795 = 11.3 px.
            _zoom = trb_Zoom.Value;
            // trb_Zoom is passed as sender, so neither size box is rewritten, and Guncelle_Zoom
            // then rebuilds every bitmap at the new scale.
            Trb_Ayar_Scroll(sender, e);
            Guncelle_Zoom();
            labelciz();
        }
        private static void Tb_Etiket_Genisligi_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Values above 110 are cut to 110. Setting Text raises this handler again with
                // 110, which leaves the text as it is. An empty or non-numeric value jumps to "2".
                ZensaTo.Max_Cm = Convert.ToInt32(tb_Etiket_Genisligi.Text);
                tb_Etiket_Genisligi.Text = (ZensaTo.Max_Cm > 110 ? 110 : ZensaTo.Max_Cm).ToString();
                labelciz();
            }
            catch (Exception) { tb_Etiket_Genisligi.Text = (ZensaTo.Max_Cm = 2.0).ToString(); }
        }
        private static void Chkb_BackgrounON_CheckedChanged(object sender, EventArgs e)
        {
            checkControl();
        }
        public static void chb_Update_Checked(object sender, EventArgs e)
        {
            //peelon tearon chbox
            if (chkb_SetPeelOn.Checked)
            {
                // Each checkbox caption comes from a fixed row of the language table, picked by
                // state. The four boxes share this handler, so any one change refreshes them all.
                chkb_SetPeelOn.Text = ZensaTo.dt_lng.Rows[20][Convert.ToInt16(ZensaTo.language)].ToString();

            }
            else
            {
                chkb_SetPeelOn.Text = ZensaTo.dt_lng.Rows[19][Convert.ToInt16(ZensaTo.language)].ToString();

            }
            if (chkb_SetTearOn.Checked)
            {
                chkb_SetTearOn.Text = ZensaTo.dt_lng.Rows[21][Convert.ToInt16(ZensaTo.language)].ToString();

            }
            else
            {
                chkb_SetTearOn.Text = ZensaTo.dt_lng.Rows[22][Convert.ToInt16(ZensaTo.language)].ToString();

            }

            //fiş mode ektra checkbox

            if (chkb_Label_FisModu.Checked)
            {
                chkb_Label_FisModu.Text = ZensaTo.dt_lng.Rows[114][Convert.ToInt16(ZensaTo.language)].ToString();
                // Receipt mode forces the cut lines on, disables options the receipt header does
                // not use, and sets the offset to "00". Setting Checked here runs this same
                // handler again before the rest of this call continues.
                chkb_CursorVisible.Checked = true;
                chkb_Direction.Enabled = tb_Offset.Enabled = lb_Offset.Enabled = chkb_SetPeelOn.Enabled = chkb_SetTearOn.Enabled = false;
                tb_Offset.Text = "00";
                panel_Fis.Visible = true;
                // Shows the receipt panel and moves the handles to the current BOL_DEG and
                // BOL_TOP.
                panel_Fis_Control();
            }
            else
            {
                chkb_Label_FisModu.Text = ZensaTo.dt_lng.Rows[115][Convert.ToInt16(ZensaTo.language)].ToString();
                chkb_Direction.Enabled = tb_Offset.Enabled = lb_Offset.Enabled = chkb_SetPeelOn.Enabled = chkb_SetTearOn.Enabled = true;
                panel_Fis.Visible = false;
                chkb_CursorVisible.Checked = false;
            }

            if (chkb_CursorVisible.Checked)
            {
                chkb_CursorVisible.Text = ZensaTo.dt_lng.Rows[112][Convert.ToInt16(ZensaTo.language)].ToString();
                pn_Top_Cursor.Visible = true;
                pn_Bottom_Cursor.Visible = true;
            }
            else
            {
                chkb_CursorVisible.Text = ZensaTo.dt_lng.Rows[113][Convert.ToInt16(ZensaTo.language)].ToString();
                pn_Top_Cursor.Visible = false;
                pn_Bottom_Cursor.Visible = false;
            }
            // The direction caption comes from row 13 when checked and row 14 otherwise.
            if (chkb_Direction.Checked) chkb_Direction.Text = ZensaTo.dt_lng.Rows[13][Convert.ToInt16(ZensaTo.language)].ToString();
            else chkb_Direction.Text = ZensaTo.dt_lng.Rows[14][Convert.ToInt16(ZensaTo.language)].ToString();
        }
        private static void Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every numeric box routes its key presses through this one shared filter.
            Fonksiyon.NumerikKarekter(sender, e);
        }
        public static void binFileread(string fileName)
        {
            /// Bu fonksiyon bin dosyasını okuyarak dt_Picture tablosa göndermektedir
            /// program hafızaya Dosya->aç diyen yildiz dosyayı okuyan kısımdır.
            
            tb_CashEn.Text = tb_CashSt.Text = tb_Buzzer.Text = "0";
            // Drops every element, bitmap and rectangle before parsing. A failed read leaves only
            // the rows parsed before the error.
            DataTableClear();
            // A receipt file has three SIZE lines, and their lengths add up to the full label. For
            // example, 50 + 50 + 0 = 100 mm.
            int Etiketboyu = 0;   // SIZE satırlarındaki boyların toplamı
            // Start of the current receipt section in dots. Each later element's pY is shifted by
            // it, so section-relative positions become positions on the whole label.
            int BolDeg = 0;       // fiş bölümlerinin başlangıç kaydırması
            pcadet = pcNo = 0; // Textbox sayısı sayacı;
            // Read with the same code page that VaryantKoy writes with.
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.GetEncoding("windows-1254"));
            try
            {
                string satir = "";
                string str_Reverse = "";
                while ((satir = sr.ReadLine()) != null) //Txtoku dosyası okunacak satır kalmayıncaya dek devam
                {
                    // Stops at 100 elements, matching the cap in buttonLabelNewImage.
                    if (pcadet > labelText_pc - 2)
                    {
                        break;
                    }
                    // Each line is split two ways: on commas for command fields and on spaces for
                    // the command word and size values.
                    string[] ClexSplit = satir.Split(',');
                    string[] data = satir.Split(' ');
                    if (satir.StartsWith("SIZE"))
                    {
                        // "SIZE 72mm, 100mm" splits on spaces into "72mm," and "100mm". Dropping
                        // three and two characters leaves 72 for the width and 100 for the length.
                        trb_Ayar_H.Value = Convert.ToInt32(tb_Etiket_Genisligi.Text = data[1].Substring(0, data[1].Length - 3));
                        Etiketboyu += Convert.ToInt32(data[2].Substring(0, data[2].Length - 2));
                        tb_Etiket_Boyu.Text = (trb_Ayar_V.Value = Etiketboyu).ToString();
                    }
                    // The GAP value keeps its unit text.
                    if (satir.StartsWith("GAP")) { tb_Gap.Text = satir.Substring(4); } // icerisindede mm var
                    if (satir.StartsWith("DENSITY")) { tb_Density.Text = satir.Substring(8); }
                    if (satir.StartsWith("SPEED")) { tb_Speed.Text = satir.Substring(6); }
                    // Only the exact text "1,0" after DIRECTION checks the direction box.
                    if (satir.StartsWith("DIRECTION")) { if (satir.Substring(10) == "1,0") chkb_Direction.Checked = true; else chkb_Direction.Checked = false; }
                    if (satir.StartsWith("REFERENCE")) { tb_Referance.Text = satir.Substring(10); }
                    if (satir.StartsWith("CODEPAGE")) { tb_CodePage.Text = satir.Substring(9); }
                    int OffsetValue;
                    // "OFFSET 5mm" is 10 characters, and Substring(7, 1) gives "5". If parsing
                    // fails, the box shows 0.
                    if (satir.StartsWith("OFFSET")) { int.TryParse(satir.Substring(7, satir.Length - 9), out OffsetValue); tb_Offset.Text = OffsetValue.ToString(); }        // aranan değer OFFSET
                    if (satir.StartsWith("SET TEAR")) { chkb_SetTearOn.Checked = (satir.Substring(9) == "ON" ? true : false); }
                    // With chkb_MoveToLeft checked, SET PEEL lines are skipped, because Fis_Etiket
                    // writes one into the receipt section in that case.
                    if (satir.StartsWith("SET PEEL") && chkb_MoveToLeft.Checked == false) { chkb_SetPeelOn.Checked = (satir.Substring(9) == "ON" ? true : false); }
                    // The value is the second space-separated word.
                    if (satir.StartsWith("SOUND")) { tb_Buzzer.Text = satir.Split(' ')[1]; }
                    if (satir.StartsWith("CASHDRAWER")) { tb_CashSt.Text = satir.Split(',')[1]; tb_CashEn.Text = satir.Split(',')[2]; }//CashDrawer 1,150,100
                    // The label name is the text before the first comma. The whole line is kept,
                    // because the numbers after it are the indexes of reversed rows.
                    if (satir.StartsWith("REM DA-")) { str_Reverse = satir; tb_EtiketName.Text = satir.Split(',')[0].Substring(7); }// Etiket adı
                    // The writer's "REM 1S_CM05_B99_M1---" split at "_": after CM the mode ("--"
                    // means 0, -01 none chosen), after B the wait (two to four digits), after M the
                    // receipt flag.
                    if (satir.StartsWith("REM 1S")) { string[] rem1S = satir.Split('_'); cb_CalismaModu.SelectedIndex = Convert.ToInt16(rem1S[1].Substring(2) == "--" ? 0 : Convert.ToInt16(rem1S[1].Substring(2))); tb_BeklemeSuresi.Text = rem1S[1].Substring(2) == "--" ? "0" : rem1S[2].Substring(1); chkb_Label_FisModu.Checked = chkb_CursorVisible.Checked = rem1S[3].Substring(1, 1) == "1" ? true : false; }

                    // "REM :!BOL_DEG" plus seven dashes is 20 characters, so "REM
                    // :!BOL_DEG-------0400" yields 400. BolDeg also takes the value so the
                    // following elements are shifted into this section.
                    if (satir.StartsWith("REM :!BOL_DEG")) { BOL_DEG = BolDeg = Convert.ToInt32(satir.Substring(20)); lb_Fis_Top.Text = (BOL_DEG / _pxSayisi).ToString("0.00mm"); }// etikette kalacak BOL_DEG
                    if (satir.StartsWith("REM :!BOL_TOP")) { BOL_TOP = BolDeg = Convert.ToInt32(satir.Substring(20)); lb_Fis_Bottom.Text = (BOL_TOP / _pxSayisi).ToString("0.00mm"); }// etikette kalacak BOL_TOP                
                    // Lines starting with "@" carry variable values rather than elements.
                    if (satir.StartsWith("@"))
                    {   //1E'den onceki komutları okumak icin--------------------------
                        // A non-breaking space at position 6 marks a line whose value is not
                        // stored.
                        if (satir.Substring(6, 1) != "\x00A0")
                        {
                            for (int i = 0; i < ZensaTo._VariableTxt.GetLength(0); i++)
                            {
                                // The first four characters name the variable row. The value drops
                                // the six leading characters and the last one, and the last
                                // matching row keeps it.
                                if (ZensaTo._VariableTxt[i, 0] == satir.Substring(0, 4))
                                {
                                    try
                                    {
                                        // In scale mode the value comes from Fonksiyon.TurBul, is
                                        // padded to 50 characters, and is cut to the same length
                                        // as the value in the other branch.
                                        if (ZensaTo.bool_ScaleMode) ZensaTo._VariableTxt[i, 2] = Fonksiyon.TurBul(satir, 0, false).PadRight(50, ' ').Substring(0, satir.Length - 7);
                                        else
                                            ZensaTo._VariableTxt[i, 2] = satir.Substring(6, satir.Length - 7);
                                    }
                                    catch (Exception ) { }
                                }
                            }
                        }

                        
                    }
                        // For example, TEXT 100,50,"3",0,1,1,... gives x from the text after "TEXT
                        // ", y 50, font 3 from the quoted field, rotation 0 and x/y scales 1 and
                        // 1.
                        if (satir.StartsWith("TEXT")) // text alanını diziye kopyalayan birinci if
                        {
                            dt_Picture.Rows.Add();
                            dt_Picture.Rows[pcadet][0] = pcadet;
                            // Content that refers to a variable keeps everything from the first
                            // "@" as its Tur, and the display text is that variable's value.
                            if (satir.IndexOf(",@") > 0)
                            {
                                dt_Picture.Rows[pcadet]["Tur"] = satir.Substring(satir.IndexOf("@"));
                                ZensaTo.stPicNAME = _diziAra(satir.Substring(satir.IndexOf("@")), 2, 0);

                            }
                            else
                            {
                                // Plain text is rejoined from field 6 onward, so commas inside it
                                // survive. The trailing comma and the outer quotes are then
                                // removed. For example, "A,B" becomes A,B.
                                dt_Picture.Rows[pcadet]["Tur"] = "@201";
                                string a = "";
                                for (int sd = 6; sd < ClexSplit.Length; sd++)
                                {
                                    a += ClexSplit[sd] + ",";
                                }
                                ZensaTo.stPicNAME = a.Remove(a.Length - 1);
                                ZensaTo.stPicNAME = ZensaTo.stPicNAME.Substring(1, ZensaTo.stPicNAME.Length - 2);
                            }
                            int Font_Value = Convert.ToInt32(ClexSplit[2].Substring(1, ClexSplit[2].Length - 2));
                            int FsWX_Value = Convert.ToInt32(ClexSplit[4]);
                            int FsHY_Value = Convert.ToInt32(ClexSplit[5]);
                            dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                            int x = Convert.ToInt32(ClexSplit[0].Substring(5));
                            switch (dt_Picture.Rows[pcadet]["Tur"])
                            {
                                case "@036":
                                case "@037":
                                case "@038":
                                case "@042":
                                case "@043":
                                    // These kinds get the px_MoveToLeft shift. Every other kind
                                    // keeps its x.
                                    x += px_MoveToLeft;
                                    break;
                                default:
                                    break;
                            }
                            // Text rotated 90 is moved left by twice its computed height, so the
                            // on-screen box starts where the rotated text does.
                            dt_Picture.Rows[pcadet]["pX"] = x - (ClexSplit[3] == "90" ? xy_multip(Font_Value, 0, FsHY_Value, ZensaTo.stPicNAME.Length, null) * 2 : 0);
                            dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(ClexSplit[1]) + BolDeg;
                            // Width and height come from the font's size formula, using the text
                            // length and the x or y scale.
                            dt_Picture.Rows[pcadet]["pW"] = xy_multip(Font_Value, FsWX_Value, 0, ZensaTo.stPicNAME.Length, null);
                            dt_Picture.Rows[pcadet]["pH"] = xy_multip(Font_Value, 0, FsHY_Value, ZensaTo.stPicNAME.Length, null);
                            dt_Picture.Rows[pcadet]["Rotate"] = ClexSplit[3];
                            dt_Picture.Rows[pcadet]["FsW"] = ClexSplit[4];
                            dt_Picture.Rows[pcadet]["FsH"] = ClexSplit[5];
                            dt_Picture.Rows[pcadet]["Font"] = Font_Value; pcadet++; pcNo = pcadet;
                        }                    
                    if (satir.StartsWith("BARCODE"))
                    {   // barkod alanını diziye kopyalayan if
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        // Barcode rows use a font code that picks the barcode size formula in
                        // xy_multip: 101 for EAN13 and 128 for EAN128.
                        int Font_Value = 128;
                        string[] _barcode = satir.Split('@');
                        if (satir.IndexOf("EAN13") > 0)
                        {
                            ZensaTo.stPicNAME = _diziAra("BARKOD EAN13", 2, 1);
                            Font_Value = 101;
                            dt_Picture.Rows[pcadet]["Tur"] = "@034";
                        }
                        else if (satir.IndexOf("EAN128") > 0)
                        {
                            Font_Value = 128;
                            string EAN128Barcode = "";
                            string EAN128Text = "";
                            // Each "@" part after the first is a variable reference. Their values,
                            // with "+" removed, build the display text, and the references
                            // themselves are kept in Barkod.
                            for (int i = 1; i < _barcode.Length; i++)
                            {
                                EAN128Text += _diziAra("@" + _barcode[i].Replace("+", ""), 2, 0);
                                EAN128Barcode += "@" + _barcode[i];
                            }
                            dt_Picture.Rows[pcadet]["Barkod"] = EAN128Barcode;

                            ZensaTo.stPicNAME = EAN128Text;// Treeview table cell içindeki değer biilgileri için StPic.Name kullanılır.
                            dt_Picture.Rows[pcadet]["Tur"] = "@535";
                        }
                        dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                        // pX is read after "BARCODE ". With rotation 90 in field 5, it is moved
                        // left by the bar height in field 3 plus 12.
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(ClexSplit[0].Substring(8)) - (ClexSplit[5] == "90" ? Convert.ToInt32(ClexSplit[3]) + 12 : 0);
                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(ClexSplit[1]) + BolDeg;
                        dt_Picture.Rows[pcadet]["pW"] = xy_multip(Font_Value, Convert.ToInt32(ClexSplit[6]), 0, ZensaTo.stPicNAME.Length, null);
                        // Height in pixels: bar height plus 12 when human-readable text is on,
                        // times 0.125 * 3.7795. For example, 80 with text on gives 92 * 0.4724 =
                        // 43.
                        dt_Picture.Rows[pcadet]["pH"] = (int)((Convert.ToInt32(ClexSplit[3]) + (ClexSplit[4] == "0" ? 0 : 12)) * _dot * _px);
                        dt_Picture.Rows[pcadet]["Rotate"] = ClexSplit[5];
                        dt_Picture.Rows[pcadet]["FsW"] = ClexSplit[6];
                        dt_Picture.Rows[pcadet]["FsH"] = ClexSplit[3];
                        dt_Picture.Rows[pcadet]["Font"] = Font_Value;
                        dt_Picture.Rows[pcadet]["Human"] = ClexSplit[4];
                        dt_Picture.Rows[pcadet]["Narrow"] = ClexSplit[7]; pcadet++; pcNo = pcadet;
                    }

                    if (satir.StartsWith("QRCODE")) // karekod alanını diziye kopyalayan if
                    {
                        QRCode qR = new QRCode();
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet; dt_Picture.Rows[pcadet]["Tur"] = "@506";
                        string[] _barcode = satir.Split('@');
                        string Barcode = "";
                        string Text = "";
                        for (int i = 1; i < _barcode.Length; i++)
                        {
                            Text += _diziAra("@" + _barcode[i].Replace("+", ""), 2, 0);
                            Barcode += "@" + _barcode[i];

                        }
                        // The text between the first and last double quote becomes the value of
                        // the QR variable row, or an empty string when there are no quotes.
                        if (satir.IndexOf('"') > 0) ZensaTo._VariableTxt[Convert.ToInt32(_diziAra("@506", 5, 0)), 2] = satir.Substring(satir.IndexOf('"') + 1, satir.LastIndexOf('"') - (satir.IndexOf('"') + 1)); else ZensaTo._VariableTxt[Convert.ToInt32(_diziAra("@506", 5, 0)), 2] = "";
                        dt_Picture.Rows[pcadet]["Barkod"] = Barcode;
                        ZensaTo.stPicNAME = Text;// Treeview table cell içindeki değer biilgileri için StPic.Name kullanılır.
                        dt_Picture.Rows[pcadet]["Text"] = _diziAra("@506", 2, 0) + ZensaTo.stPicNAME;
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(ClexSplit[0].Substring(7));
                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(ClexSplit[1]) + BolDeg;
                        // Error-correction letters L, M and Q map to 0, 1 and 2, and anything else
                        // maps to 3. Mode letters A, B and C map the same way into FsH.
                        dt_Picture.Rows[pcadet]["FsW"] = ClexSplit[2] == "L" ? 0 : ClexSplit[2] == "M" ? 1 : ClexSplit[2] == "Q" ? 2 : 3;
                        dt_Picture.Rows[pcadet]["Font"] = Convert.ToInt32(ClexSplit[3]);
                        dt_Picture.Rows[pcadet]["FsH"] = ClexSplit[4] == "A" ? 0 : ClexSplit[4] == "B" ? 1 : ClexSplit[4] == "C" ? 2 : 3;
                        dt_Picture.Rows[pcadet]["Rotate"] = ClexSplit[5];
                        // Size stays 0 until Guncelle_Zoom renders the code and stores the bitmap
                        // size.
                        dt_Picture.Rows[pcadet]["pW"] = 0;
                        dt_Picture.Rows[pcadet]["pH"] = 0; pcadet++; pcNo = pcadet;
                    }

                    if (satir.StartsWith("PUTBMP"))
                    {   //Putbmp resmi diziye ekleme
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;

                        // Tur is the code whose type column matches the command word.
                        dt_Picture.Rows[pcadet]["Tur"] = _diziAra(data[0], 0, 1);
                        ZensaTo.stPicNAME = ClexSplit[2].Substring(1, ClexSplit[2].Length - 2);
                        // Fills this row's Size and the search bytes. pcNo equals pcadet here, so
                        // the helper writes into the row just added.
                        binFileread_Download(fileName, "\"" + ZensaTo.stPicNAME);
                        try
                        {
                            // Extracts the image bytes from the same file. The unscaled copy is
                            // kept in _bitmapPutBmp so Guncelle_Zoom can rescale it at any zoom.
                            Bitmap bms = picfnd2(fileName, Convert.ToInt32(dt_Picture.Rows[pcadet]["Size"]));
                            _bitmapPutBmp[pcadet] = bms;
                            RowsInsertUpdate(bms, pcadet, Convert.ToInt32(ClexSplit[0].Substring(7)), Convert.ToInt32(ClexSplit[1]), bms.Width, bms.Height);
                            dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                            // pX, pY and the size are taken from the unscaled rectangle, and pY
                            // also gets the section shift.
                            dt_Picture.Rows[pcadet]["pX"] = _rectangleDizi[pcadet].X;
                            dt_Picture.Rows[pcadet]["pY"] = _rectangleDizi[pcadet].Y + BolDeg;
                            dt_Picture.Rows[pcadet]["pW"] = _rectangleDizi[pcadet].Width;
                            dt_Picture.Rows[pcadet]["pH"] = _rectangleDizi[pcadet].Height; pcadet++; pcNo = pcadet;
                        }
                        catch (Exception ) { dt_Picture.Rows[pcadet].Delete(); MessageBox.Show("Resim dosyası bulunamadı"); }
                    }

                    if (satir.StartsWith("REVERSE") || satir.StartsWith("ERASE") || satir.StartsWith("BOX"))
                    {   //kutu alanını diziye kopyalayan if                      
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        dt_Picture.Rows[pcadet]["Tur"] = _diziAra(data[0], 0, 1);
                        dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME = data[0];
                        // For example, BOX 10,20,110,70,3 gives pX 10, pY 20, width 110 - 10 =
                        // 100, height 70 - 20 = 50 and line width 3 in FsW. REVERSE and ERASE keep
                        // fields 2 and 3 as given.
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(ClexSplit[0].Substring(data[0].Length + 1));

                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(ClexSplit[1]) + BolDeg;
                        // pcadet is incremented inside this index, so the next lines address the
                        // same row as pcadet - 1.
                        dt_Picture.Rows[pcadet++]["pW"] = Convert.ToInt32(ClexSplit[2]) - ((ZensaTo.stPicNAME == "BOX") ? Convert.ToInt16(ClexSplit[0].Substring(4)) : 0);
                        dt_Picture.Rows[pcadet - 1]["pH"] = Convert.ToInt32(ClexSplit[3]) - ((ZensaTo.stPicNAME == "BOX") ? Convert.ToInt16(ClexSplit[1]) : 0);
                        dt_Picture.Rows[pcadet - 1]["FsW"] = (ZensaTo.stPicNAME == "BOX") ? Convert.ToInt32(ClexSplit[4]) : 0;
                        pcNo = pcadet;
                    }
                }

                // Runs after all rows exist. For example, a name line "REM DA-Name,2,5" marks rows
                // 2 and 5 as reversed.
                for (int i = 1; i < str_Reverse.Split(',').Length; i++)
                {
                    dt_Picture.Rows[Convert.ToInt32(str_Reverse.Split(',')[i])]["Reverse"] = 1;
                }

            }
            catch (Exception ex) { MessageBox.Show("TryCatch Hatası 27 : " + ex, "GalbeTor Tartı Sistemleri"); }

            sr.Close();
            // Binding happens after parsing, and Guncelle_Zoom then builds a bitmap for every row.
            dataGridView_grPic.DataSource = dt_Picture;
            Guncelle_Zoom();
        }
        private static void DataTableClear()
        {
            // Fresh arrays drop every old bitmap and rectangle, and all index fields start again
            // at 0.
            _rectangleDizi = new Rectangle[labelText_pc];
            _bitmapDizi = new Bitmap[labelText_pc];
            Onceki_pcNo = pcNoDc = pcadet = pcNo = 0;
            picBackground.Refresh();
            dt_Picture.Clear();
            dataGridView_grPic.DataSource = dt_Picture;
        }
        public static Bitmap picfnd2(string rdData, int lng)// Biraz karışık ama bitmap çıkartmak  
        {
            // Reads the whole file and scans it for a three-byte marker followed by the first 11
            // bytes of PicArray.
            byte[] array = File.ReadAllBytes(rdData);
            picms = new MemoryStream();
            int k = 0;
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i] == 68 && array[i + 1] == 32 && array[i + 2] == 34 && array[i + 3] == PicArray[0]
                    && array[i + 4] == PicArray[1] && array[i + 5] == PicArray[2] && array[i + 6] == PicArray[3]
                    && array[i + 7] == PicArray[4] && array[i + 8] == PicArray[5] && array[i + 9] == PicArray[6]
                    && array[i + 10] == PicArray[7] && array[i + 11] == PicArray[8] && array[i + 12] == PicArray[9] && array[i + 13] == PicArray[10])
                { k = i + picsizeadet + 3; break; }
            }
            // Copies exactly lng bytes, the size read from the DOWNLOAD line, and rewinds so
            // Bitmap reads from the start.
            picms.Write(array, k, lng);
            picms.Position = 0;
            return new Bitmap(picms);
        }
        public static void binFileread_Download(string fileName, string logoName)
        {
            // bin dosyasındaki DOWNLOAD satırından logonun boyut ve başlık bilgisini okur
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.GetEncoding("windows-1254"));
            string str;
            while ((str = sr.ReadLine()) != null)
            {
                // logoName begins with a double quote, so only a DOWNLOAD line for that exact name
                // matches. The last matching line wins.
                if (str.StartsWith("DOWNLOAD " + logoName))
                {
                    string[] cxr = str.Split(',');
                    // Name length plus size digits plus 3 counts the closing quote and two commas
                    // in front of the image bytes.
                    picsizeadet = (cxr[0].Substring(10, cxr[0].Length - 11).Length + cxr[1].Length + 3);
                    dt_Picture.Rows[pcNo]["Size"] = cxr[1];
                    // Built from the name with its closing quote, the size and the first two
                    // characters of the third field. Its bytes are what picfnd2 looks for.
                    basla = cxr[0].Substring(10) + "," + cxr[1] + "," + cxr[2].Substring(0, 2);
                    PicArray = System.Text.Encoding.UTF8.GetBytes(basla);
                }
            }
            sr.Close();
        }
        public static void arraysort()
        {
            // Moves every non-null bitmap to the front, keeping order, and renumbers column 0. For
            // example, with 4 elements and slot 1 nulled, slots 0, 2 and 3 become 0, 1 and 2.
            Bitmap[] BitmapDizi_Sort = new Bitmap[pcadet];
            Bitmap[] BitmapPutBmp_Sort = new Bitmap[pcadet];
            Rectangle[] _dizi = new Rectangle[pcadet];
            try
            {
                int v = 0;
                for (int i = 0; i < pcadet; i++)
                {
                    if (_bitmapDizi[i] != null)
                    {
                        BitmapDizi_Sort[v] = _bitmapDizi[i];
                        BitmapPutBmp_Sort[v] = _bitmapPutBmp[i];
                        _dizi[v++] = _rectangleDizi[i];
                    }
                }
                for (int i = 0; i < pcadet; i++)
                {
                    _bitmapDizi[i] = BitmapDizi_Sort[i];
                    _bitmapPutBmp[i] = BitmapPutBmp_Sort[i];
                    _rectangleDizi[i] = _dizi[i];

                    dt_Picture.Rows[i][0] = i;
                }
            }
            catch (Exception) { }
        }
        public static void tablo() // Datatable, variantlar ve şablonları burada oluşturuyoruz 
        {
            // Replaces the table, so any earlier binding must be renewed, which happens on the
            // next line that sets the grid's data source.
            dt_Picture = new DataTable();
            //ID, Text, Tür, X, Y, Width Height
            dt_Picture.Columns.Add("Bitmap", typeof(int));
            dt_Picture.Columns.Add("Text", typeof(string));
            dt_Picture.Columns.Add("Tur", typeof(string));
            dt_Picture.Columns.Add("pX", typeof(int));
            dt_Picture.Columns.Add("pY", typeof(int));
            dt_Picture.Columns.Add("pW", typeof(int));
            dt_Picture.Columns.Add("pH", typeof(int));
            dt_Picture.Columns.Add("Font", typeof(int));
            dt_Picture.Columns.Add("FsW", typeof(int));
            dt_Picture.Columns.Add("FsH", typeof(int));
            dt_Picture.Columns.Add("Rotate", typeof(int));
            dt_Picture.Columns.Add("Size", typeof(int));
            dt_Picture.Columns.Add("Barkod", typeof(string));
            dt_Picture.Columns.Add("Human", typeof(int));
            dt_Picture.Columns.Add("Narrow", typeof(int));
            dt_Picture.Columns.Add("Rectangle", typeof(string));
            dt_Picture.Columns.Add("Tarih", typeof(DateTime));
            dt_Picture.Columns.Add("Reverse", typeof(int));
            // The grid generates its columns from this binding, so it must come before the width
            // settings, which address columns by position in this column order.
            dataGridView_grPic.DataSource = dt_Picture;

            dataGridView_grPic.RowHeadersWidth = 30;
            dataGridView_grPic.ColumnHeadersHeight = 30;
            dataGridView_grPic.Columns[0].Width = 30; //"IDF";
            dataGridView_grPic.Columns[1].Width = 100; //"Text";
            dataGridView_grPic.Columns[2].Width = 60; //"Tur";
            dataGridView_grPic.Columns[3].Width = 30; //"X";
            dataGridView_grPic.Columns[4].Width = 30; //"Y";
            dataGridView_grPic.Columns[5].Width = 30; //"W";
            dataGridView_grPic.Columns[6].Width = 30; //"H";
            dataGridView_grPic.Columns[7].Width = 30; //"Font";
            dataGridView_grPic.Columns[8].Width = 30;
            dataGridView_grPic.Columns[9].Width = 30;
            dataGridView_grPic.Columns[10].Width = 30;
            dataGridView_grPic.Columns[11].Width = 50;
            dataGridView_grPic.Columns[12].Width = 50;
            dataGridView_grPic.Columns[13].Width = 30;
            dataGridView_grPic.Columns[14].Width = 30;
            dataGridView_grPic.Columns[15].Width = 200;
            dataGridView_grPic.Columns[16].Width = 150;
            // New rows cannot be typed in, so every row has a matching bitmap slot created in
            // code.
            dataGridView_grPic.AllowUserToAddRows = false;
        }
        public static void FileDirector(string dizin)
        {
            string[] dosyalar = Directory.GetFiles(dizin);
            // NTFS lists a folder in name order and labelnumber relies on it; other file systems
            // do not.
            Array.Sort(dosyalar, StringComparer.OrdinalIgnoreCase);
            foreach (string dosya in dosyalar)
            {
                FileInfo finfo = new FileInfo(dosya);
                // Only .bin files are listed.
                if (finfo.Extension == ".bin")
                {
                    string dosyaadi = finfo.Name;
                    long boyut = finfo.Length;
                    DateTime dt = finfo.LastWriteTime;
                    ListViewItem item = new ListViewItem(dosyaadi);
                    // Files with the expected prefix get their label name in the second column and
                    // update labelnumber. Others get a blank.
                    if (finfo.Name.Substring(0, 6) == "RP80VI")
                    {
                        item.SubItems.Add(binFilereadLabelName(ZensaTo.Klasor_Label + "\\" + dosyaadi));
                        labelnumber = Convert.ToInt32(finfo.Name.Substring(7, 3));
                    }
                    else item.SubItems.Add(" ");
                    // Size in bytes with group separators, and the last write time.
                    item.SubItems.Add(boyut.ToString("#,##0"));
                    item.SubItems.Add(dt.ToString("dd.MM.yyyy HH:mm"));
                    lV_Label.Items.Add(item);
                }
            }
        }
        static string binFilereadLabelName(string fileName)
        {
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.GetEncoding("windows-1254"));
            string satir = "";
            string etketName = "";
            while ((satir = sr.ReadLine()) != null)
            { if (satir.StartsWith("REM DA-")) { etketName = satir.Split(',')[0].Substring(7); } }
            sr.Close();
            return etketName;
        }
        #endregion
        //Baskı Yazdırma
        public static void panel_Fis_Control()
        {
            // Icons 5 and 6 from the shared image list are turned a quarter turn and used as the
            // two handles.
            Bitmap oImg = new Bitmap(ZensaTo.ImageList_Icons.Images[5]);
            oImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
            pictureBox_Top_Cursor.Image = oImg;
            oImg = new Bitmap(ZensaTo.ImageList_Icons.Images[6]);
            oImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
            pictureBox_Bottom_Cursor.Image = oImg;
            // The panel sits 25 px right of the canvas. For example, 72 mm at zoom 1 puts it at
            // 272 + 25 = 297.
            int p_x1 = (int)(Convert.ToInt32(tb_Etiket_Genisligi.Text) * _px * _zoom);
            int p_y1 = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px * _zoom);
            panel_Fis.Location = new Point(p_x1 + 25, 20);
            panel_Fis.Size = new System.Drawing.Size(70, p_y1);
            // Converts the dot positions back to pixels. BOL_DEG 400 at zoom 1 gives 400 / 2.128 =
            // 187, so the handle is at 177 and the line at 207.
            int p_y2 = (int)(BOL_DEG / (_pxSayisi * _mm) * _zoom);
            pictureBox_Top_Cursor.Top = p_y2 - 10;
            pn_Top_Cursor.Top = p_y2 + 20;
            p_y2 = (int)(BOL_TOP / (_pxSayisi * _mm) * _zoom);
            pictureBox_Bottom_Cursor.Top = p_y2 - 10;
            pn_Bottom_Cursor.Top = p_y2 + 20;
            // The cut lines are as wide as the canvas.
            pn_Top_Cursor.Size = new System.Drawing.Size(picBackground.Width, 2);
            pn_Bottom_Cursor.Size = new System.Drawing.Size(picBackground.Width, 2);
        }

        public static void DP301_Send_grfik(int statu, string PrintType, string[] LblFormat, string[] LblText) // ON EMİR
        {
            // A new stream on each call, so blocks from earlier saves are never carried over.
            PutBmp = new MemoryStream();
            int px_1;
            // Label height in dots. Receipt mode uses the upper cut. Otherwise the length is used,
            // so 100 mm gives 800 dots and the SIZE line reads 100mm.
            if (chkb_Label_FisModu.Checked) px_1 = BOL_DEG; else px_1 = Convert.ToInt32(tb_Etiket_Boyu.Text) * _pxSayisi;
            // binFileread splits the REM 1S line at "_", so the mode and wait may take more than
            // two characters.
            string value = "<ESC>@\r\n" + "CODEPAGE " + tb_CodePage.Text + "\r\nSIZE " + tb_Etiket_Genisligi.Text + "mm, " + (px_1 / _pxSayisi).ToString() + "mm\r\n" +
                            "GAP " + (chkb_Label_FisModu.Checked ? "0,0mm" : "3mm,0mm") + "\r\nDENSITY " + tb_Density.Text + "\r\nDIRECTION " + (chkb_Direction.Checked ? "1,0" : "0,0") +
                            "\r\nREFERENCE " + tb_Referance.Text + "\r\nOFFSET " + tb_Offset.Text + "mm\r\n" + "SET TEAR " + (chkb_SetTearOn.Checked ? "ON" : "OFF") +
                            "\r\nSET PEEL " + (chkb_SetPeelOn.Checked ? "ON" : "OFF") + "\r\n" +
                            (tb_Buzzer.Text == "0" ? "" : "SOUND " + tb_Buzzer.Text + "\r\n") + //  değeri 0 ise satır yazılmıyor
                            "CLS\r\n" +
                            (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                            (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                            "REM DA-" + tb_EtiketName.Text + "\r\nREM 1S_CM" + cb_CalismaModu.SelectedIndex.ToString("00") + "_B" + tb_BeklemeSuresi.Text.PadLeft(2, '0') + "_M" + (chkb_Label_FisModu.Checked ? 1 : 0).ToString() + "---\r\n";
            // Write order: header, variables for 0 to px_1, the REM 1E marker, then the element
            // data.
            VaryantKoy(value);
            VaryantKoy(Fonksiyon.Varyantlar(0, px_1, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 1E--------------\r\n");
            // For a USB print, the bitmaps go before the element data. For any other print type,
            // including a file save with null, they go last.
            if (PrintType == "USB") Fonksiyon.BmpResimKoy(0, px_1, dt_Picture, _bitmapPutBmp);
            VaryantKoy(Fonksiyon.DataVerileri(0, px_1, ZensaTo._VariableTxt, dt_Picture, Class.Comm.SeriComPort.chkb_ComportDataYonlendir.Checked));
            if (chkb_Label_FisModu.Checked)
            {
                // Receipt mode adds two more sections after the first, each with its own header
                // and elements.
                Fis_Etiket();
            }
            if (PrintType != "USB") Fonksiyon.BmpResimKoy(0, px_1, dt_Picture, _bitmapPutBmp);
        }



        public static string Fis_Etiket()
        {
            string value = "";
            // Trace with length 100, BOL_DEG 400 and BOL_TOP 800: Deg becomes 50 and Top 100. Top
            // becomes 100 - 100 = 0, Deg becomes 100 - 50 - 0 = 50, and the remainder 100 - 50 =
            // 50 is left.
            int fVlvPx_1 = Convert.ToInt32(tb_Etiket_Boyu.Text);
            int fVlvPxDeg = BOL_DEG / _pxSayisi;
            int fVlvPxTop = BOL_TOP / _pxSayisi;
            fVlvPxTop = (fVlvPx_1 - fVlvPxTop);
            fVlvPxDeg = (fVlvPx_1 - fVlvPxDeg - fVlvPxTop);
            fVlvPx_1 -= (fVlvPxDeg + fVlvPxTop);
            /// deg - px_2 - px_3
            ///           px_2 - px_3
            /// px_1
            /// px_1---- 100mm 100----------
            /// px_2---- 50mm 50-------- BOL_DEG=400
            /// px_3---- 0mm "o"+(50mm-50mm) BOL_TOP=800    
            value = "\r\nREM :!BOL_DEG-------" + BOL_DEG.ToString().PadLeft(4, '0') + "\r\n" + "SIZE " + tb_Etiket_Genisligi.Text + "mm, " + fVlvPxDeg.ToString() +
                "mm\r\n";
            // The peel line goes into this section only with chkb_MoveToLeft checked, and
            // binFileread then skips it when reading back.
            if (chkb_MoveToLeft.Checked == true)
            {
                value += "SET PEEL ON\r\n";
            }
            value             +=
                            "CLS \r\n" +
                            (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                            (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                            "REM 2S_CM00_B00------\r\n";
            // The second section covers elements between BOL_DEG and BOL_TOP.
            VaryantKoy(value);
            VaryantKoy(Fonksiyon.Varyantlar(BOL_DEG, BOL_TOP, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 2E--------------\r\n");
            VaryantKoy(Fonksiyon.DataVerileri(BOL_DEG, BOL_TOP, ZensaTo._VariableTxt, dt_Picture, SeriComPort.chkb_ComportDataYonlendir.Checked));
            value= "\r\nREM :!BOL_TOP-------" + BOL_TOP.ToString().PadLeft(4, '0') + "\r\n" +
                "SIZE " + tb_Etiket_Genisligi.Text + "mm, " + fVlvPxTop.ToString() + "mm\r\nCLS \r\n" +
                (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                "REM 3S_CM00_B00------\r\n";
            VaryantKoy(value);
            // The three parts add back to the full length, so the third section ends at length * 8
            // dots, 800 in the trace above.
            VaryantKoy(Fonksiyon.Varyantlar(BOL_TOP, (fVlvPx_1 + fVlvPxDeg + fVlvPxTop) * _pxSayisi, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 3E--------------\r\n");
            VaryantKoy(Fonksiyon.DataVerileri(BOL_TOP, (fVlvPx_1 + fVlvPxDeg + fVlvPxTop) * _pxSayisi, ZensaTo._VariableTxt, dt_Picture, SeriComPort.chkb_ComportDataYonlendir.Checked));
            // Every block is already in PutBmp. The returned string is only the third section's
            // header.
            return value;
        }
        public static void VaryantKoy(string _vrynt)
        {
            System.Text.Encoding originalEncoding = System.Text.Encoding.GetEncoding("windows-1254"); ;
            System.Text.Encoding newEncoding = System.Text.Encoding.Unicode;
            // The text is converted from UTF-16 to the 1254 code page, one byte per character, so
            // the character count equals the byte count written. Characters outside that code page
            // are replaced by the encoder's fallback.
            byte[] unicodeBytes = newEncoding.GetBytes(_vrynt);
            byte[] encodedBytes = System.Text.Encoding.Convert(newEncoding, originalEncoding, unicodeBytes);
            PutBmp.Write(encodedBytes, 0, _vrynt.Length);
        }
        public static int xy_multip(int font, int x_multip, int y_multip, int chrAdet, string tur)
        {

            int outer = 0;
            // Size in pixels from per-font factors in millimetres. For example, font 3 with x
            // scale 1 and 5 characters gives 2 * 1 * 5 * 3.7795 = 37. A height call passes x = 0,
            // so font 3 with y scale 1 gives 11. Unknown fonts return 0.
            switch (font)
            {
                case 0: //Latin char set code=437915_-4004
                    outer = (int)(((1.53 * x_multip) * chrAdet + (2.95 * y_multip)) * _px);
                    break;
                case 1: //Latin char set code=437
                    outer = (int)(((1.0 * x_multip) * chrAdet + (1.0 * y_multip)) * _px);
                    break;
                case 2: //Latin char set code=915 - 4004
                    outer = (int)(((2.00 * x_multip) * chrAdet + (2.50 * y_multip)) * _px);
                    break;
                case 3:
                    outer = (int)(((2 * x_multip) * chrAdet + (3 * y_multip)) * _px);
                    break;
                case 4:
                    outer = (int)(((3.00 * x_multip) * chrAdet + (4.00 * y_multip)) * _px);
                    break;
                case 5: //Latin char set code=437915_-4004
                    outer = (int)(((4.00 * x_multip) * chrAdet + (5.50 * y_multip)) * _px);
                    break;
                case 6:// 12x20                 
                    outer = (int)(((1.80 * x_multip) * chrAdet + (2.50 * y_multip)) * _px);
                    break;
                case 7:// 16x26 
                    outer = (int)(((2.70 * x_multip) * chrAdet + (3.50 * y_multip)) * _px);
                    break;
                case 8:// 16x24         
                    outer = (int)(((1.80 * x_multip) * chrAdet + (3.00 * y_multip)) * _px);
                    break;
                case 9:// 16x22         
                    outer = (int)(((1.80 * x_multip) * chrAdet + (2.50 * y_multip)) * _px);
                    break;
                case 10:    //8x16         
                    outer = (int)(((1.45 * x_multip) * chrAdet + (2.50 * y_multip)) * _px);
                    break;
                case 101:    //EAN13      
                    outer = (int)(((00.95 * x_multip) * chrAdet + (00.16 * y_multip)) * _px);
                    break;
                case 128:   //EAN128
                    outer = (int)(((1.23 * x_multip) * chrAdet + (00.16 * y_multip)) * _px);
                    break;
            }

            return outer;
        }
        public static void bmpCreate(Bitmap bmp, string filename, int pX, int pY, int pW, int pH)
        {
            // Here pX to pH are millimetres. For example, pX 10 at zoom 2 gives 75 px on screen.
            RowsInsertUpdate(bmp, pcNo, (int)(pX * _px * _zoom), (int)(pY * _px * _zoom), (int)(pW * _px * _zoom), (int)(pH * _px * _zoom));
            // The print copy is built at twice the millimetre-to-pixel scale, independent of zoom.
            _bitmapPutBmp[pcNo] = new Bitmap(bmp, (int)(pW * _px * 2), (int)(pH * _px * 2));
            dataGridView_grPic.DataSource = dt_Picture;
            picBackground.Refresh();
            labelciz();
        }
        public static void RowsInsertUpdate(Bitmap bmp, int pcno, int x, int y, int siz_W, int siz_H)
        {
            // Above the array size nothing is stored, which leaves the slot as it was.
            if (pcadet > labelText_pc)
            {
            }
            else
            {
                try
                {
                    // The source is stretched to the given size. A zero or negative size makes
                    // Bitmap throw, and the element index is shown instead.
                    _bitmapDizi[pcno] = new Bitmap(bmp, siz_W, siz_H);
                    // Orange becomes transparent, so those pixels neither paint over the canvas
                    // nor count as hits in PointIsOverPicture.
                    _bitmapDizi[pcno].MakeTransparent(Color.Orange);
                    _rectangleDizi[pcno] = new Rectangle(x, y, siz_W, siz_H);
                }
                catch (Exception)
                {
                    MessageBox.Show("Bu aralıklar desteklenmiyor kontrol edin :" + pcno.ToString());
                }
            }
        }
        private static void roteteLabel(Bitmap bmp, int i, int px_X, int px_Y, int px_W, int px_H, double cx, double cy)
        {
            try
            {
                // The flip applied is the element's rotation minus 90 degrees per canvas step. For
                // example, with canvas step 1, an element at 180 is turned 90. Whenever the result
                // is 90 or 270, width and height swap. cx and cy are the distances from the
                // element to the label's right and bottom edges and mirror its position. A
                // rotation value not in the switch leaves the old bitmap in place.
                int sltRotate = dmUd_Label_Rotate.SelectedIndex;
                if (sltRotate == 0)
                {
                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    { //0 //180 //90 //270
                        case "0":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_X * _zoom), (int)(px_Y * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "90":
                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_X * _zoom), (int)(px_Y * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "180":
                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((px_X - px_W) * _zoom), (int)((px_Y - px_H) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "270":
                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_X * _zoom), (int)((px_Y - px_W) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }
                }
                else if (sltRotate == 1)
                {

                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    { //0 //180 //90 //270
                        case "90":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_Y * _zoom), (int)((cx - px_H) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "180":

                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((px_Y - px_H) * _zoom), (int)(cx * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "270":

                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((px_Y - px_W) * _zoom), (int)((cx - px_H) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "0":

                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_Y * _zoom), (int)((cx - px_W) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }
                }
                else if (sltRotate == 2)
                {
                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    { //0 //180 //90 //270
                        case "180":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            RowsInsertUpdate(bmp, i, (int)(cx * _zoom), (int)(cy * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "270":
                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cx - px_H / 2) * _zoom), (int)(cy * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "0":
                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cx - px_W) * _zoom), (int)((cy - px_H) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "90":
                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cx - px_H) * _zoom), (int)((cy - px_W) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }
                }
                else if (sltRotate == 3)
                {
                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    {
                        case "270":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            RowsInsertUpdate(bmp, i, (int)(cy * _zoom), (int)(px_X * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "0":
                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cy - px_H) * _zoom), (int)((px_X) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "90":
                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cy - px_W) * _zoom), (int)((px_X) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "180":
                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(cy * _zoom), (int)(((cx - px_W) * _zoom)), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }
                }
            }
            catch (Exception) { }
        }
        public static void Guncelle_Zoom()
        {
            try
            {
                Picture p = new Picture();
                Bitmap bmp;
                for (int i = 0; i < pcadet; i++)
                {
                    // Dots to pixels: pX 400 gives 400 * 0.125 * 3.7795 = 188 px before zoom.
                    int px_X = (int)(Convert.ToInt32(dt_Picture.Rows[i]["pX"]) * _dot * _px);
                    int px_Y = (int)(Convert.ToInt32(dt_Picture.Rows[i]["pY"]) * _dot * _px);
                    int px_W = Convert.ToInt32(dt_Picture.Rows[i]["pW"]);
                    int px_H = Convert.ToInt32(dt_Picture.Rows[i]["pH"]);
                    int sFr_Genislik = (int)(Convert.ToInt32(tb_Etiket_Genisligi.Text) * _px);
                    int sFr_Boyu = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px);
                    // Room left to the right of and below the element. roteteLabel uses it to
                    // mirror positions when the canvas is rotated.
                    double sltWidth = sFr_Genislik - px_X;
                    double sltHeight = sFr_Boyu - px_Y;
                    switch (dt_Picture.Rows[i]["Tur"].ToString())
                    {
                        case "@506":
                            QRCode qR = new QRCode();
                            bmp = (Bitmap)qR.KareKodOlustur(dt_Picture.Rows[i]["Text"].ToString(),
                                Convert.ToInt32(dt_Picture.Rows[i]["Font"]), (int)dt_Picture.Rows[i]["FsW"]);
                            // The code is drawn at half its bitmap size. The full size is then
                            // stored in pW and pH for drag offsets.
                            roteteLabel(bmp, i, px_X, px_Y, bmp.Width / 2, bmp.Height / 2, sltWidth, sltHeight);
                            dt_Picture.Rows[i]["pW"] = bmp.Width;
                            dt_Picture.Rows[i]["pH"] = bmp.Height;
                            break;
                        case "@502":
                            try
                            {
                                // The stored image is scaled from its pW and pH using the dot
                                // factor, and rotation is forced to 0.
                                bmp = new Bitmap(_bitmapPutBmp[i], (int)(px_W * _dot * _px), (int)(px_H * _dot * _px));
                                dt_Picture.Rows[i]["Rotate"] = "0";
                                roteteLabel(bmp, i, px_X, px_Y, bmp.Width, bmp.Height, sltWidth, sltHeight);
                            }
                            catch (Exception ex) { MessageBox.Show("Hata nedeni : " + ex); }
                            break;
                        //Box
                        case "@503":
                            bmp = p.ConvertToImage_Box(Convert.ToInt32(dt_Picture.Rows[i]["FsW"]),
                             px_W, px_H);
                            dt_Picture.Rows[i]["Rotate"] = "0";
                            // Boxes are drawn at the bitmap size divided by 2.1, and reverse areas
                            // at half size. Both are forced to rotation 0.
                            roteteLabel(bmp, i, px_X, px_Y, (int)(bmp.Width / 2.1), (int)(bmp.Height / 2.1), sltWidth, sltHeight);
                            break;
                        //Revesre
                        case "@505":
                        case "@504":
                            bmp = p.ConvertToImage_Reverse(px_W, px_H, dt_Picture.Rows[i]["Tur"].ToString());
                            dt_Picture.Rows[i]["Rotate"] = "0";
                            roteteLabel(bmp, i, px_X, px_Y, bmp.Width / 2, bmp.Height / 2, sltWidth, sltHeight);
                            break;
                        default:// RESİM BU TÜREDE YAZILACAK==         
                            // EAN13 and EAN128 rows are drawn with the barcode font. Every other
                            // kind is drawn as text.
                            bool berkod = ((dt_Picture.Rows[i]["Tur"].ToString() == "@034")
                                || (dt_Picture.Rows[i]["Tur"].ToString() == "@535")) ? true : false;
                            if (berkod)
                                bmp = p.ConvertToImage(dt_Picture.Rows[i]["Text"].ToString(), "IDAutomationHC39M", 38, "Barkod_EAN13",
                                    2, Color.White, System.Drawing.Brushes.Black);
                            else
                            {
                                // say is false here, so the text is always black on white.
                                bool say = false;
                                bmp = p.ConvertToImage(dt_Picture.Rows[i]["Text"].ToString(), "Monospac821 BT",
                                38, "", 2, say ? Color.Black : Color.White, say ? Brushes.White : Brushes.Black);
                            }
                            // Text keeps the pW and pH computed from its font rather than the
                            // rendered bitmap size.
                            roteteLabel(bmp, i, px_X, px_Y, px_W, px_H, sltWidth, sltHeight);
                            break;
                    }

                }
                // A failure on any element stops the loop. Elements after it keep their previous
                // bitmaps, and the exception is shown.
                picBackground.Refresh();
            }
            catch (Exception ex) { MessageBox.Show("Hata nedeni OutOff Memory : " + ex); }
        }
        public static void labelciz()
        {
            try
            {
                double zoom = _zoom * 1;
                Picture p = new Picture();
                int Mx_X = 20;
                int Mx_Y = 20;
                // Canvas size in pixels. Rotation steps 1 and 3 swap width and length. For
                // example, 72 by 100 mm at zoom 2 gives 544 by 755.
                int px_X = (int)(Convert.ToInt32(dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2 ? tb_Etiket_Genisligi.Text : tb_Etiket_Boyu.Text) * _px * zoom);
                int px_Y = (int)(Convert.ToInt32(dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2 ? tb_Etiket_Boyu.Text : tb_Etiket_Genisligi.Text) * _px * zoom);
                // Without a background, a blank bitmap the size of the canvas replaces bmp_org.
                if (!chkb_BackgrounON.Checked)   //Arka plan resmi tamamıyla pasifleştirip tamamen boş bitmap gönderim
                {
                    if (bmp_org != null) bmp_org.Dispose();
                    bmp_org = new Bitmap(px_X, px_Y);
                }
                picBackground.Size = new Size(px_X, px_Y);//BackGroundImage
                if (bmp_org != null)
                {
                    // The former canvas image is released once the new one is shown.
                    Image eskiResim = picBackground.BackgroundImage;
                    // The background is stretched to the canvas plus the extra millimetres from
                    // the two background boxes.
                    picBackground.BackgroundImage = new Bitmap(bmp_org, new Size((int)(px_X + Convert.ToInt32(tb_BackgroundWeight.Text) * _px * zoom), (int)(px_Y + Convert.ToInt32(tb_BackgroundHeight.Text) * _px * zoom)));
                    if (eskiResim != null) eskiResim.Dispose();
                }
                // The helper's result replaces the field, so the field refers to whatever control
                // it returns.
                picBackground = p.pic_Rounded(picBackground, (int)(10 * zoom));
                // The rulers are drawn straight onto the panel, so any repaint of the panel erases
                // them until this method runs again.
                Graphics g = spcon_Label1.Panel1.CreateGraphics();
                Font f = new Font("courier new", 8, FontStyle.Bold);
                SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                Brush brush = new SolidBrush(Color.SteelBlue);
                // Create pen.
                Pen bluePen = new Pen(Color.Blue, 2);
                Pen blackPen2 = new Pen(Color.Black, 2);
                g.FillRectangle(brush, 0, 0, spcon_Label1.Panel1.Size.Width, spcon_Label1.Panel1.Size.Height);
                g.DrawLine(bluePen, Mx_X - 15, Mx_Y - 10, px_X + 20, Mx_Y - 10);
                g.DrawLine(bluePen, Mx_X - 15, Mx_Y - 10, Mx_Y - 15, px_Y + 20);
                // Ticks every 10 mm, two more than the centimetres. 72 mm gives 7 + 2 = 9 ticks
                // labelled 0 to 8.
                int picBoyu = Convert.ToInt16(dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2 ? tb_Etiket_Genisligi.Text : tb_Etiket_Boyu.Text) / 10 + 2;
                int picEni = Convert.ToInt16(dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2 ? tb_Etiket_Boyu.Text : tb_Etiket_Genisligi.Text) / 10 + 2;
                for (int i = 0; i < picBoyu; i++)
                {
                    // Tick spacing uses the zoom rounded to an integer. At zoom 1 it is 37.8 px.
                    double ekranPx_ = 10 * (_px * Convert.ToInt32(zoom));
                    g.DrawLine(blackPen2, (int)(Mx_X + (ekranPx_) * i), Mx_Y - 15, (int)(Mx_X + (ekranPx_) * i), 20);
                    g.DrawString(i.ToString(), f, drawBrush, (int)(Mx_X + (ekranPx_) * i), 8);
                }
                for (int i = 0; i < picEni; i++)
                {
                    double ekranPx_ = 10 * (_px * Convert.ToInt32(zoom));
                    g.DrawLine(blackPen2, Mx_X - 10, (int)(Mx_Y + (ekranPx_) * i), 20, (int)(Mx_Y + (ekranPx_) * i));
                    g.DrawString(i.ToString(), f, drawBrush, 8, (int)(Mx_Y + (ekranPx_) * i));
                }
                g.Dispose(); f.Dispose(); drawBrush.Dispose(); brush.Dispose(); bluePen.Dispose(); blackPen2.Dispose();

                // The receipt handles and lines are moved to match the new canvas size.
                panel_Fis_Control();
                spcon_Label1.Panel1.BackColor = Color.SteelBlue;
                // The description label follows the canvas 50 px below its bottom edge.
                lb_Description.Location = new Point(170, picBackground.Size.Height + 50);

            }
            catch (Exception) {  }
        }
        public static string _diziAra(string find, int sn, int sc) // 0 satır 1 tür 2 data
        {
            // Returns "0" when nothing matches, or when sn is outside 0 to 6. The search does not
            // stop early, so the last matching row wins. sn 4 returns the length of column 3, and
            // sn 5 and 6 return the row index.
            string outval = "0";
            for (int d = 0; d < ZensaTo._VariableTxt.GetLength(0); d++)
            {
                if (ZensaTo._VariableTxt[d, sc] == find)
                {

                    switch (sn)
                    {
                        case 0: outval = ZensaTo._VariableTxt[d, 0]; break;
                        case 1: outval = ZensaTo._VariableTxt[d, 1]; break;
                        case 2: outval = ZensaTo._VariableTxt[d, 2]; break;
                        case 3: outval = ZensaTo._VariableTxt[d, 3]; break;
                        case 4: outval = ZensaTo._VariableTxt[d, 3].Length.ToString(); break;
                        case 5: outval = d.ToString(); break;
                        case 6: outval = d.ToString(); break;
                    }

                }
            }
            return outval;
        }
    }
}
