/*
 * Runs a label design screen in Windows Forms. cdLabelTool creates every control and wires its
 * events, and all handlers then share the static fields as one editor state. Each label element
 * lives in three stores that stay index-aligned: a dt_Picture row (type code in Tur, positions in
 * printer units), a screen bitmap in _bitmapDizi and its screen rectangle in _rectangleDizi;
 * pcadet counts the elements and pcNo marks the current one. Opening a file runs binFileread, then
 * Guncelle_Zoom, which calls roteteLabel and then RowsInsertUpdate for each element, and labelciz
 * redraws the sheet and rulers. Saving runs DP301_Send_grfik, which writes command text into
 * PutBmp through VaryantKoy, and FileCreate then copies PutBmp to disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace RenlaNex.Class
{
    /// <summary>
    /// Every member is static, so the process holds one label editor. Calling cdLabelTool again
    /// replaces the controls the fields point to; it does not add a second editor.
    /// </summary>
    class csLabel
    {
        #region Definations
        /// <summary>
        /// Its SelectedIndex (0–3, in _en_rotation order) sets the sheet orientation. labelciz
        /// keeps width × height for indexes 0 and 2 and swaps them otherwise, and roteteLabel
        /// chooses its placement table by the same index.
        /// </summary>
        public static DomainUpDown dmUd_Label_Rotate;
        /// <summary>
        /// spcon_Label1.Panel1 holds the sheet and its rulers. Panel1 of spcon_Label2 holds the
        /// settings, and Panel2 of spcon_Label2 holds spcon_Label3, whose two panels hold the file
        /// list and the element grid.
        /// </summary>
        public static SplitContainer spcon_Label1;
        public static SplitContainer spcon_Label2;
        public static SplitContainer spcon_Label3;

        /// <summary>
        /// This starts as an empty table only so the field is never null. tablo replaces it with
        /// the table that has the named columns the rest of the code indexes, so any column access
        /// must come after cdLabelTool.
        /// </summary>
        public static System.Data.DataTable dt_Picture = new System.Data.DataTable("TabloPicture");

        #region Kullanılan Numaralar
        /// <summary>
        /// Index of the current element in dt_Picture and the parallel arrays; delete, drag and the
        /// details form act on this index. After binFileread it equals pcadet, one past the last
        /// element.
        /// </summary>
        public static int pcNo = 0;
        /// <summary>
        /// Copy of pcNo taken by dataselect. The drag handler refreshes the details form's X/Y
        /// boxes from this row, not from pcNo.
        /// </summary>
        public static int pcNoDc = 0;
        #endregion

        #region Kullanılan Değişkenler
        /// <summary>
        /// Screen scale, a whole number from 1 to 5 taken from trb_Zoom. Screen rectangles are
        /// stored already multiplied by it, while the dt_Picture positions are stored divided by
        /// it, so they do not depend on zoom.
        /// </summary>
        public static double _zoom = 1;
        /// <summary>
        /// Millimetre to screen pixel factor. For example, a 100 mm side at zoom 1 is (int)(100 ×
        /// 3.7795…) = 377 pixels.
        /// </summary>
        public static double _px = 3.7795275591; //96 dpi de 1mm ye tekabül eden px sayısı
        /// <summary>
        /// Turns the stored position and size columns into the millimetre values shown in the
        /// details form; stored 80 shows as 10.00. Multiplying by _dot × _px (about 0.4724) gives
        /// screen pixels at zoom 1.
        /// </summary>
        public static double _dot = 0.125;
        #endregion

        /// <summary>
        /// dmUd_Label_Rotate receives the names in value order, so the up-down's SelectedIndex
        /// equals the enum value.
        /// </summary>
        public enum _en_rotation
        {
            Cevir_0 = 0,
            Cevir_90 = 1,
            Cevir_180 = 2,
            Cevir_270 = 3
        }
        #region Label Kontrolleri
        /// <summary>
        /// lb_Fis_Top and lb_Fis_Bottom show the divider positions as BOL_DEG or BOL_TOP divided by
        /// 8 in integer arithmetic. So 50 shows as 6.00mm, not 6.25mm.
        /// </summary>
        public static Label lb_Fis_Top;
        public static Label lb_Fis_Bottom;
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
        #endregion

        #region Label Combobox
        /// <summary>
        /// Its SelectedIndex is written as two digits after _CM in the REM 1S line of a saved file,
        /// and binFileread reads it back from there. An index the list does not have makes that
        /// read throw.
        /// </summary>
        public static ComboBox cb_CalismaModu;
        #endregion

        #region Label text Box Tanımlamaları
        /// <summary>
        /// These boxes hold the label settings. DP301_Send_grfik copies most of them into the
        /// command text as they are, and binFileread fills them from a file. Of these boxes only
        /// tb_Sirano, tb_Speed, tb_Density, tb_Offset, tb_BeklemeSuresi, tb_Etiket_Boyu and
        /// tb_Etiket_Genisligi filter keys through Integer_KeyPress.
        /// </summary>
        static TextBox tb_Referance;
        static TextBox tb_Speed;
        static TextBox tb_Density;
        static TextBox tb_Offset;
        static TextBox tb_BeklemeSuresi;
        static TextBox tb_BackgroundWeight;
        static TextBox tb_BackgroundHeight;
        static TextBox tb_Sirano;
        static TextBox tb_EtiketName;
        static TextBox tb_Etiket_Boyu;
        static TextBox tb_Etiket_Genisligi;
        static TextBox tb_CodePage;
        static TextBox tb_Gap;
        // EAN128 Eklentileri
        static TextBox tb_Buzzer;
        /// <summary>
        /// tb_Buzzer, tb_CashSt and tb_CashEn start hidden; double-clicking lb_BeklemeSuresi shows
        /// or hides them. A value of "0" drops the SOUND and BEEP lines (buzzer) or the CASHDRAWER
        /// line (cash start) from the output.
        /// </summary>
        static TextBox tb_CashSt;
        static TextBox tb_CashEn;
        #endregion

        #region Label Check Box Tanımlamaları
        /// <summary>
        /// chkb_Label_FisModu, chkb_Direction, chkb_CursorVisible, chkb_SetPeelOn and
        /// chkb_SetTearOn all raise chb_Update_Checked. chkb_BackgrounON has its own handler, and
        /// chkb_boslukKaldir has none.
        /// </summary>
        public static CheckBox chkb_Label_FisModu;
        public static CheckBox chkb_Direction;
        public static CheckBox chkb_CursorVisible;
        public static CheckBox chkb_SetPeelOn;
        public static CheckBox chkb_SetTearOn;
        public static CheckBox chkb_boslukKaldir;
        public static CheckBox chkb_BackgrounON;
        #endregion

       
        /// <summary>
        /// trb_Ayar_V (0–300) mirrors the label height box and trb_Ayar_H (0–110) the width box.
        /// binFileread sets their Value directly, so a file size outside these ranges throws, and
        /// the read stops at that line.
        /// </summary>
        public static TrackBar trb_Ayar_V;
        public static TrackBar trb_Ayar_H;
        /// <summary>
        /// Its range is 1 to 5, and the value is copied into _zoom as it is.
        /// </summary>
        public static TrackBar trb_Zoom;

        //------------- Label Kontrolleri
        public static PictureBox picBackground;
        /// <summary>
        /// Drag handles inside panel_Fis. Their vertical position sets BOL_DEG and BOL_TOP, and
        /// each matching pn_*_Cursor line is kept 30 pixels below its handle's Top.
        /// </summary>
        public static PictureBox pictureBox_Top_Cursor;
        public static PictureBox pictureBox_Bottom_Cursor;
        /// <summary>
        /// Container for the divider handles and labels. It is visible only in Fis mode, and
        /// panel_Fis_Control places it 25 pixels right of the sheet with the sheet's height.
        /// </summary>
        static Panel panel_Fis;
        static Panel pn_Top_Cursor;
        static Panel pn_Bottom_Cursor;
        //---------------------------- Listview
        public static ListView lV_Label;
        /// <summary>
        /// Bound to dt_Picture, so a grid row index is an element index. Code selects an element by
        /// setting CurrentCell on that row.
        /// </summary>
        public static DataGridView dataGridView_grPic;
        //-----------------------------------------------
        #endregion

        #region Panel Resimleri
        static Rectangle[] _rectangleDizi = new Rectangle[50];
        /// <summary>
        /// Each array has 50 fixed slots indexed by element number, so element 50 or later raises
        /// IndexOutOfRangeException. _bitmapDizi holds the drawn bitmap and _rectangleDizi its
        /// screen rectangle. _bitmapPutBmp holds the source image of a picture element, which
        /// Guncelle_Zoom rescales on every rebuild.
        /// </summary>
        static Bitmap[] _bitmapPutBmp = new Bitmap[50];
        static Bitmap[] _bitmapDizi = new Bitmap[50];
        #endregion
        
        #region Sınıfa Ait Değişkenler
        /// <summary>
        /// picfnd2 fills this stream with the embedded image bytes and passes it to the Bitmap
        /// constructor; each call makes a new one.
        /// </summary>
        public static MemoryStream picms;
        /// <summary>
        /// Output buffer for one save. DP301_Send_grfik replaces it with an empty stream,
        /// VaryantKoy appends encoded text, and FileCreate copies it to disk, so FileCreate must
        /// run after DP301_Send_grfik.
        /// </summary>
        public static MemoryStream PutBmp;
        /// <summary>
        /// Mouse-down point on a divider handle, or Point.Empty when no handle drag is active; the
        /// MouseMove handlers do nothing while it is empty. A press exactly at (0,0) therefore
        /// starts no drag.
        /// </summary>
        static Point location = Point.Empty;

        /// <summary>
        /// OffsetX and OffsetY are the distance from the mouse to the dragged element's corner.
        /// They are taken at mouse-down so the element keeps the same grip point while it moves.
        /// </summary>
        static int OffsetX;
        static int OffsetY;
        /// <summary>
        /// Number of elements. The paint loop, the hover test and the rebuild loops stop at this
        /// count.
        /// </summary>
        static int pcadet = 0;
        static int Onceki_pcNo = 0;
        /// <summary>
        /// Element under the pointer, recorded by MouseMove while hovering. Both click handlers use
        /// it instead of the click position.
        /// </summary>
        static int pcNoClick = 0;
        /// <summary>
        /// True from a mouse-down on an opaque pixel of the current element until the next
        /// mouse-up.
        /// </summary>
        static bool Dragging = false;
        static double _mm = 0.266;//1pixel in kaça denk geldiğinisağlar
        static int _pxSayisi = 8;//1mm deki pixel sayısını sağlar
        /// <summary>
        /// Upper divider in printer units (8 per mm). Each file selection resets it to 50, and it
        /// is saved as the REM :!BOL_DEG line. In Fis mode it is also the height of the first
        /// section, so 400 gives a 50 mm first part.
        /// </summary>
        static int BOL_DEG = 50;
        /// <summary>
        /// Lower divider in the same units, 100 by default; the third Fis section starts here. The
        /// factor _pxSayisi × _mm = 2.128 converts between it and handle pixels.
        /// </summary>
        static int BOL_TOP = 100;
        /// <summary>
        /// Index of the selected file item, kept so the list can be reselected after it is rebuilt.
        /// </summary>
        public static int label_Index = 0;
        /// <summary>
        /// Bytes of the DOWNLOAD header text for the image being loaded. picfnd2 compares the first
        /// eleven of them to find where the image bytes sit in the file.
        /// </summary>
        static byte[] PicArray;
        /// <summary>
        /// Source of the sheet background. labelciz stretches it to the sheet, and while
        /// chkb_BackgrounON is unchecked it swaps it for a blank bitmap.
        /// </summary>
        static Bitmap bmp_org;
        /// <summary>
        /// Three-digit number taken from the file name of the last matching file that FileDirector
        /// listed. buttonLabelWrite uses the next number when it must not overwrite a file.
        /// </summary>
        public static int labelnumber = 0;
        #endregion

        #region Methots
        /// <summary>
        /// Creates the controls in dependency order: the split containers, the sheet and divider
        /// parts, the setting controls, the list and grid, then tablo and
        /// cdLabelTool_ChangeLocation. Handlers such as Tb_Etiket_Genisligi_TextChanged reach
        /// controls created later in this method. The initial Text of tb_Etiket_Genisligi is
        /// therefore set before its handler is attached, so the handler cannot fire early.
        /// </summary>
        public static void cdLabelTool(Control ctrl)
        {
            // Bu Splitcontainer akıllı label ayarlıyor.
            spcon_Label1 = new SplitContainer();
            spcon_Label1.Size = new Size(909, 565);
            spcon_Label1.Dock = DockStyle.Fill;
            spcon_Label1.ForeColor = SystemColors.Control;
            spcon_Label1.Location = new Point(0, 0);
            spcon_Label1.Name = "spcon_Label1";
            spcon_Label1.Panel1MinSize = 200;
            spcon_Label1.Panel2MinSize = 40;
            spcon_Label1.SplitterDistance = 560;
            spcon_Label1.SplitterIncrement = 1;
            spcon_Label1.SplitterWidth = 4;
            spcon_Label1.TabIndex = 0;
            // AutoScroll lets the sheet scroll once zoom makes picBackground larger than the
            // panel.
            spcon_Label1.Panel1.AutoScroll = true;
            spcon_Label1.BorderStyle = BorderStyle.Fixed3D;
            spcon_Label1.BackColor = Color.Black;
            ctrl.Controls.Add(spcon_Label1);
            // If this panel resizes before the remaining controls exist, labelciz throws on the
            // null fields and its catch swallows the error. Nothing is drawn until the controls
            // are in place.
            spcon_Label1.Panel1.SizeChanged += new EventHandler(Panel1_SizeChanged); //Panel boyutu değiştiğinde

            // Bu Splitcontainer akıllı label ayarlıyor.
            spcon_Label2 = new SplitContainer();
            spcon_Label2.Dock = DockStyle.Fill;
            spcon_Label2.ForeColor = SystemColors.Control;
            spcon_Label2.Location = new Point(0, 0);
            spcon_Label2.Name = "spcon_Label1";
            spcon_Label2.Panel1MinSize = 10;
            spcon_Label2.Panel2MinSize = 42;
            spcon_Label2.SplitterDistance = 160;
            spcon_Label2.SplitterIncrement = 30;
            spcon_Label2.SplitterWidth = 6;
            spcon_Label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spcon_Label2.Orientation = Orientation.Horizontal;
            spcon_Label1.Panel2.Controls.Add(spcon_Label2);
            spcon_Label2.Panel2.BackColor = spcon_Label2.Panel1.BackColor = Color.DimGray;

            // Bu Splitcontainer akıllı label ayarlıyor.
            spcon_Label3 = new SplitContainer();
            spcon_Label3.Dock = DockStyle.Fill;
            spcon_Label3.ForeColor = SystemColors.Control;
            spcon_Label3.Location = new Point(0, 0);
            spcon_Label3.Name = "spcon_Label1";
            spcon_Label3.Panel1MinSize = 100;
            spcon_Label3.Panel2MinSize = 30;
            spcon_Label3.SplitterDistance = 180;
            spcon_Label3.SplitterIncrement = 30;
            spcon_Label3.SplitterWidth = 6;
            spcon_Label3.TabIndex = 0;
            spcon_Label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            spcon_Label3.Orientation = Orientation.Horizontal;
            spcon_Label2.Panel2.Controls.Add(spcon_Label3);


            #region Label icin resim
            // The sheet. labelciz gives it the label size in screen pixels, Paint draws every
            // element bitmap on it, and the mouse handlers provide hover, select and drag.
            picBackground = new PictureBox();
            picBackground.Location = new Point(20, 20);
            picBackground.Size = new Size(144, 123);
            picBackground.BackColor = Color.White;
            picBackground.Paint += new PaintEventHandler(PicBackground_Paint);
            picBackground.DoubleClick += new EventHandler(PicBackground_DoubleClick);
            picBackground.MouseDown += new MouseEventHandler(PicBackground_MouseDown);
            picBackground.MouseMove += new MouseEventHandler(PicBackground_MouseMove);
            picBackground.MouseUp += new MouseEventHandler(PicBackground_MouseUp);
            // Two click handlers exist. PicBackground_Click, attached here, updates the sayilar
            // selection set. picBackground_Click is attached on hover by PicBackground_MouseMove
            // and makes the hovered element current.
            picBackground.Click += new EventHandler(PicBackground_Click);
            spcon_Label1.Panel1.Controls.Add(picBackground);
            #endregion


            #region Panel Fiş
            panel_Fis = new Panel();
            panel_Fis.Location = new Point(177, 20);
            panel_Fis.Size = new Size(100, 123);
            panel_Fis.BackColor = Color.Transparent;
            spcon_Label1.Panel1.Controls.Add(panel_Fis);

            // pn_Top_Cursor and pn_Bottom_Cursor are two-pixel lines across the sheet that mark
            // the dividers. chb_Update_Checked shows them only while chkb_CursorVisible is
            // checked.
            pn_Top_Cursor = new Panel();
            pn_Top_Cursor.Location = new Point(20, 200);
            pn_Top_Cursor.Size = new Size(144, 2);
            pn_Top_Cursor.BackColor = Color.Blue;
            pn_Top_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(pn_Top_Cursor);
            pn_Top_Cursor.BringToFront();

            pn_Bottom_Cursor = new Panel();
            pn_Bottom_Cursor.Location = new Point(20, 260);
            pn_Bottom_Cursor.Size = new Size(144, 2);
            pn_Bottom_Cursor.BackColor = Color.Orange;
            pn_Bottom_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            spcon_Label1.Panel1.Controls.Add(pn_Bottom_Cursor);
            pn_Bottom_Cursor.BringToFront();

            pictureBox_Top_Cursor = new PictureBox();
            pictureBox_Top_Cursor.Location = new Point(34, 20);
            pictureBox_Top_Cursor.Size = new Size(54, 20);
            pictureBox_Top_Cursor.BackColor = Color.Transparent;
            pictureBox_Top_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox_Top_Cursor.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox_Top_Cursor.MouseDown += new MouseEventHandler(PictureBox_Top_Cursor_MouseDown);
            pictureBox_Top_Cursor.MouseMove += new MouseEventHandler(PictureBox_Top_Cursor_MouseMove);
            pictureBox_Top_Cursor.MouseUp += new MouseEventHandler(PictureBox_Top_Cursor_MouseUp);
            panel_Fis.Controls.Add(pictureBox_Top_Cursor);

            pictureBox_Bottom_Cursor = new PictureBox();
            pictureBox_Bottom_Cursor.Location = new Point(34, 82);
            pictureBox_Bottom_Cursor.Size = new Size(54, 20);
            pictureBox_Bottom_Cursor.BackColor = Color.Transparent;
            pictureBox_Bottom_Cursor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pictureBox_Bottom_Cursor.SizeMode = PictureBoxSizeMode.StretchImage;
            // The bottom handle reuses the top handle's down and up handlers, since those only set
            // or clear location; only the MouseMove logic differs.
            pictureBox_Bottom_Cursor.MouseDown += new MouseEventHandler(PictureBox_Top_Cursor_MouseDown);
            pictureBox_Bottom_Cursor.MouseMove += new MouseEventHandler(PictureBox_Bottom_Cursor_MouseMove);
            pictureBox_Bottom_Cursor.MouseUp += new MouseEventHandler(PictureBox_Top_Cursor_MouseUp);
            panel_Fis.Controls.Add(pictureBox_Bottom_Cursor);

            lb_Fis_Top = new Label();
            lb_Fis_Top.Location = new Point(30, 2);
            lb_Fis_Top.AutoSize = true;
            lb_Fis_Top.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Fis_Top.ForeColor = System.Drawing.Color.CornflowerBlue;
            lb_Fis_Top.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lb_Fis_Top.Text = "50";
            lb_Fis_Top.BringToFront();
            panel_Fis.Controls.Add(lb_Fis_Top);

            lb_Fis_Bottom = new Label();
            lb_Fis_Bottom.Location = new Point(30, 106);
            lb_Fis_Bottom.AutoSize = true;
            lb_Fis_Bottom.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Fis_Bottom.ForeColor = System.Drawing.Color.Orange;
            lb_Fis_Bottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lb_Fis_Bottom.Text = "100";
            lb_Fis_Bottom.BringToFront();
            panel_Fis.Controls.Add(lb_Fis_Bottom);


            lb_Gap = new Label();
            lb_Gap.Location = new Point(450, 50);
            lb_Gap.AutoSize = true;
            lb_Gap.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_Gap.ForeColor = System.Drawing.Color.Orange;
            lb_Gap.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lb_Gap.Text = "100";
            lb_Gap.BringToFront();
            panel_Fis.Controls.Add(lb_Gap);
            #endregion

            //Bu ComboBox Button1  ve button2' ile çalışmaya başla butonunun çalışma modunu ayarlıyor.
            cb_CalismaModu = new ComboBox();
            cb_CalismaModu.Location = new Point(6, 3);
            cb_CalismaModu.Size = new Size(210, 25);
            cb_CalismaModu.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            cb_CalismaModu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            cb_CalismaModu.BringToFront();
            spcon_Label2.Panel1.Controls.Add(cb_CalismaModu);

            #region Etiket Boyu Ayarlama
            //Bu Label boy ayarının başlığını yazıyor
            lb_EtiketBoyu = new Label();
            lb_EtiketBoyu.Text = "Etiket Boyu";
            lb_EtiketBoyu.Location = new Point(220, 10);
            lb_EtiketBoyu.Size = new Size(100, 13);
            lb_EtiketBoyu.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
            lb_EtiketBoyu.ForeColor = System.Drawing.Color.Black;
            lb_EtiketBoyu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(lb_EtiketBoyu);
            lb_EtiketBoyu.BringToFront();

            // Bu kısımda trackbar tanımlaması yapılıyor
            trb_Ayar_V = new TrackBar();
            trb_Ayar_V.Location = new Point(3, 33);
            trb_Ayar_V.Size = new Size(260, 45);
            trb_Ayar_V.Maximum = 300;
            trb_Ayar_V.LargeChange = 1;
            trb_Ayar_V.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            // Both size trackbars share Trb_Ayar_Scroll, which tells them apart by sender.
            trb_Ayar_V.Scroll += new EventHandler(Trb_Ayar_Scroll);
            trb_Ayar_V.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Ayar_V);

            // Bu kısımda trackbar tanımlaması yapılıyor
            trb_Ayar_H = new TrackBar();
            trb_Ayar_H.Location = new Point(3, 74);
            trb_Ayar_H.Size = new Size(260, 45);
            trb_Ayar_H.Maximum = 110;
            trb_Ayar_H.LargeChange = 1;
            trb_Ayar_H.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            trb_Ayar_H.Scroll += new EventHandler(Trb_Ayar_Scroll);
            trb_Ayar_H.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Ayar_H);

            //Bu kısımda trackbar tanımlaması yapılıyor
            trb_Zoom = new TrackBar();
            trb_Zoom.Maximum = 5;
            trb_Zoom.Minimum = 1;
            trb_Zoom.LargeChange = 1;
            trb_Zoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            trb_Zoom.Scroll += new EventHandler(Trb_Zoom_Scroll);
            trb_Zoom.BringToFront();
            spcon_Label2.Panel1.Controls.Add(trb_Zoom);

            // Label height in mm, at most three digits. Unlike the width box it has no TextChanged
            // handler, so a typed height shows only at the next redraw from another event.
            tb_Etiket_Boyu = new TextBox();
            tb_Etiket_Boyu.Text = "100";
            tb_Etiket_Boyu.Location = new Point(265, 33);
            tb_Etiket_Boyu.Size = new Size(34, 20);
            tb_Etiket_Boyu.MaxLength = 3;
            tb_Etiket_Boyu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Right)));
            tb_Etiket_Boyu.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Etiket_Boyu);
            tb_Etiket_Boyu.BringToFront();


            //Bu Textbox Etiket Genişliği :
            tb_Etiket_Genisligi = new TextBox();
            tb_Etiket_Genisligi.Text = "72";
            tb_Etiket_Genisligi.Location = new Point(265, 80);
            tb_Etiket_Genisligi.Size = new Size(34, 20);
            tb_Etiket_Genisligi.MaxLength = 3;
            tb_Etiket_Genisligi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Right)));
            // Width edits raise Tb_Etiket_Genisligi_TextChanged, which stores the value, caps it
            // at 110 and redraws.
            tb_Etiket_Genisligi.TextChanged += new EventHandler(Tb_Etiket_Genisligi_TextChanged);
            tb_Etiket_Genisligi.KeyPress += new KeyPressEventHandler(Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Etiket_Genisligi);
            tb_Etiket_Genisligi.BringToFront();

            //Bu Label Etiket Boyu :
            lb_EtiketBoyu_mm = new Label();
            lb_EtiketBoyu_mm.Text = "mm";
            lb_EtiketBoyu_mm.Location = new Point(300, 36);
            lb_EtiketBoyu_mm.AutoSize = true;
            lb_EtiketBoyu_mm.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketBoyu_mm.ForeColor = System.Drawing.Color.Black;
            lb_EtiketBoyu_mm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Right)));
            lb_EtiketBoyu_mm.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_EtiketBoyu_mm);

            //Bu Label Etiket Genişlği :
            lb_EtiketGenisligi = new Label();
            lb_EtiketGenisligi.Text = "Etiket Genişliği";
            lb_EtiketGenisligi.Location = new Point(215, 61);
            lb_EtiketGenisligi.AutoSize = true;
            lb_EtiketGenisligi.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketGenisligi.ForeColor = System.Drawing.Color.Black;
            lb_EtiketGenisligi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(lb_EtiketGenisligi);
            lb_EtiketGenisligi.BringToFront();

            //Bu Label Etiket Genişlği:
            lb_EtiketGenisligi_mm = new Label();
            lb_EtiketGenisligi_mm.Text = "mm";
            lb_EtiketGenisligi_mm.Location = new Point(300, 84);
            lb_EtiketGenisligi_mm.Size = new Size(100, 13);
            lb_EtiketGenisligi_mm.Font = new Font("Verdana", 9, FontStyle.Bold);
            lb_EtiketGenisligi_mm.ForeColor = System.Drawing.Color.Black;
            lb_EtiketGenisligi_mm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Right)));
            lb_EtiketGenisligi_mm.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_EtiketGenisligi_mm);
            lb_EtiketGenisligi_mm.BringToFront();


            lb_Zoom = new Label();
            // Trb_Zoom_Scroll rewrites this as X- followed by the zoom value.
            lb_Zoom.Text = "X-1";
            lb_Zoom.Location = new Point(50, 100);
            lb_Zoom.Size = new Size(35, 12);
            lb_Zoom.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Zoom.ForeColor = System.Drawing.Color.Black;
            lb_Zoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            lb_Zoom.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Zoom);
            #endregion

            #region Label Ayarları
            lb_Referance = new Label();
            lb_Referance.Text = "REFERANCE";
            lb_Referance.Location = new Point(4, 153);
            lb_Referance.Size = new Size(100, 17);
            lb_Referance.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Referance.ForeColor = System.Drawing.Color.Black;
            lb_Referance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(lb_Referance);
            lb_Referance.BringToFront();

            //Bu Label Speed
            lb_Speed = new Label();
            lb_Speed.Text = "SPEED";
            lb_Speed.Location = new Point(4, 175);
            lb_Speed.Size = new Size(100, 13);
            lb_Speed.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Speed.ForeColor = System.Drawing.Color.Black;
            lb_Speed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            lb_Speed.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Speed);

            //Bu Label Density
            lb_Density = new Label();
            lb_Density.Text = "DENSITY";
            lb_Density.Location = new Point(4, 197);
            lb_Density.Size = new Size(100, 13);
            lb_Density.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Density.ForeColor = System.Drawing.Color.Black;
            lb_Density.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            lb_Density.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Density);

            //-----------------------------------------------------------------------
            lb_Offset = new Label();
            lb_Offset.Text = "OFFSET";
            lb_Offset.Location = new Point(4, 219);
            lb_Offset.Size = new Size(100, 13);
            lb_Offset.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_Offset.ForeColor = System.Drawing.Color.Black;
            lb_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            lb_Offset.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_Offset);

            //Bu Label Bekleme
            lb_BeklemeSuresi = new Label();
            lb_BeklemeSuresi.Text = "BEKLEME";
            lb_BeklemeSuresi.Location = new Point(4, 241);
            lb_BeklemeSuresi.Size = new Size(100, 13);
            lb_BeklemeSuresi.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_BeklemeSuresi.ForeColor = System.Drawing.Color.Black;
            lb_BeklemeSuresi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            // Double-clicking this caption is the only way, within this class, to show or hide the
            // buzzer and cash-drawer boxes.
            lb_BeklemeSuresi.DoubleClick += new EventHandler(Lb_BeklemeSuresi_DoubleClick);
            lb_BeklemeSuresi.BringToFront();
            spcon_Label2.Panel1.Controls.Add(lb_BeklemeSuresi);

            //Label Yön 
            dmUd_Label_Rotate = new DomainUpDown();
            dmUd_Label_Rotate.Size = new Size(100, 50);
            dmUd_Label_Rotate.Font = new System.Drawing.Font("Vardana", 12F, FontStyle.Bold);
            dmUd_Label_Rotate.Anchor = (((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)))));
            // ReadOnly blocks free typing, so the up-down can show only one of the four enum
            // names.
            dmUd_Label_Rotate.ReadOnly = true;
            spcon_Label2.Panel1.Controls.Add(dmUd_Label_Rotate);
            //---------------------
            dmUd_Label_Rotate.SelectedItemChanged += new EventHandler(DmUd_Label_Rotate_SelectedItemChanged);
            // The SelectedItemChanged handler is already attached, but its SelectedIndex >= 0
            // guard ignores events while nothing is selected. Until a rotation is chosen the index
            // stays -1, labelciz swaps width and height as for index 1, and roteteLabel places
            // nothing.
            for (int i = 0; i < Enum.GetNames(typeof(_en_rotation)).Length; i++)
            {
                dmUd_Label_Rotate.Items.Add(Enum.GetName(typeof(_en_rotation), i));
            }

            // Running y position: each box below moves 22 pixels lower through top += 22, giving
            // 150, 172, 194, 216, 238, 260, 282 and 304.
            int top = 150;
            //Bu Textbox REFERANCE
            tb_Referance = new TextBox();
            tb_Referance.Text = "0.0";
            tb_Referance.Location = new Point(118, top);
            tb_Referance.Size = new Size(60, 20);
            tb_Referance.MaxLength = 10;
            tb_Referance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(tb_Referance);
            tb_Referance.BringToFront();

            //Bu Textbox Speed
            tb_Speed = new TextBox();
            tb_Speed.Text = "5";
            tb_Speed.Location = new Point(133, top += 22);
            tb_Speed.Size = new Size(45, 20);
            tb_Speed.MaxLength = 3;
            tb_Speed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_Speed.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Speed);
            tb_Speed.BringToFront();

            //Bu Textbox DENSITY
            tb_Density = new TextBox();
            tb_Density.Text = "8";
            tb_Density.Location = new Point(133, top += 22);
            tb_Density.Size = new Size(45, 20);
            tb_Density.MaxLength = 3;
            tb_Density.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_Density.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Density);
            tb_Density.BringToFront();

            //Bu Textbox OFFSET
            tb_Offset = new TextBox();
            tb_Offset.Text = "5";
            tb_Offset.Location = new Point(133, top += 22);
            tb_Offset.Size = new Size(45, 20);
            tb_Offset.MaxLength = 5;
            tb_Offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_Offset.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_Offset);
            tb_Offset.BringToFront();

            //Bu Textbox Bekleme
            tb_BeklemeSuresi = new TextBox();
            tb_BeklemeSuresi.Text = "99";
            tb_BeklemeSuresi.Location = new Point(133, top += 22);
            tb_BeklemeSuresi.Size = new Size(45, 20);
            tb_BeklemeSuresi.MaxLength = 4;
            tb_BeklemeSuresi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_BeklemeSuresi.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_BeklemeSuresi);
            tb_BeklemeSuresi.BringToFront();

            // EAN128 Eklentileri

            tb_Buzzer = new TextBox();
            tb_Buzzer.Text = "10";
            tb_Buzzer.Location = new Point(133, top += 22);
            tb_Buzzer.Size = new Size(45, 20);
            tb_Buzzer.MaxLength = 6;
            tb_Buzzer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(tb_Buzzer);
            tb_Buzzer.BringToFront();

            tb_CashSt = new TextBox();
            tb_CashSt.Text = "150";
            tb_CashSt.Location = new Point(133, top += 22);
            tb_CashSt.Size = new Size(45, 20);
            tb_CashSt.MaxLength = 4;
            tb_CashSt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_CashSt.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_CashSt);
            tb_CashSt.BringToFront();

            tb_CashEn = new TextBox();
            tb_CashEn.Text = "100";
            tb_CashEn.Location = new Point(133, top += 22);
            tb_CashEn.Size = new Size(45, 20);
            tb_CashEn.MaxLength = 4;
            tb_CashEn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_CashEn.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label2.Panel1.Controls.Add(tb_CashEn);
            tb_CashEn.BringToFront();
            // The boxes are hidden, but DP301_Send_grfik reads their Text anyway, so the defaults
            // 10, 150 and 100 still reach a new file. binFileread sets all three to 0 before it
            // parses a file.
            tb_CashEn.Visible = tb_CashSt.Visible = tb_Buzzer.Visible = false;


            // Bu CheckBox butonları label çıktı ayarlaması ve imlecin görünmesini değiştiriyor.
            #region Label CheckBox
            // Bu CheckBox FİŞ Modu
            chkb_Label_FisModu = new CheckBox();
            chkb_Label_FisModu.Text = "Fiş Modu";
            chkb_Label_FisModu.Location = new Point(150, 105);
            chkb_Label_FisModu.AutoSize = true;
            chkb_Label_FisModu.Font = new Font("Vardana", 14, FontStyle.Bold);
            chkb_Label_FisModu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_Label_FisModu.ForeColor = System.Drawing.Color.Black;
            // Fis mode changes are handled in chb_Update_Checked, which disables the direction,
            // peel, tear and offset settings and shows panel_Fis.
            chkb_Label_FisModu.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_Label_FisModu);
            chkb_Label_FisModu.BringToFront();


            // Bu CheckBox İmleç Göster
            chkb_CursorVisible = new CheckBox();
            chkb_CursorVisible.Text = "İşaretci Gizle";
            chkb_CursorVisible.Location = new Point(190, 135);
            chkb_CursorVisible.AutoSize = true;
            chkb_CursorVisible.Font = new Font("Vardana", 11, FontStyle.Bold);
            chkb_CursorVisible.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_CursorVisible.CheckedChanged += new EventHandler(chb_Update_Checked);
            chkb_CursorVisible.ForeColor = System.Drawing.Color.Black;
            spcon_Label2.Panel1.Controls.Add(chkb_CursorVisible);

            // Bu CheckBox UP
            chkb_Direction = new CheckBox();
            chkb_Direction.Text = "YUKARI";
            chkb_Direction.Location = new Point(190, 155);
            chkb_Direction.AutoSize = true;
            chkb_Direction.Font = new Font("Vardana", 11, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkb_Direction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_Direction.ForeColor = System.Drawing.Color.Black;
            chkb_Direction.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_Direction);

            // Bu CheckBox SET PEELON
            chkb_SetPeelOn = new CheckBox();
            chkb_SetPeelOn.Text = "SET PEELON";
            chkb_SetPeelOn.Location = new Point(190, 175);
            chkb_SetPeelOn.AutoSize = true;
            chkb_SetPeelOn.Font = new Font("Vardana", 11, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkb_SetPeelOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_SetPeelOn.ForeColor = System.Drawing.Color.Black;
            chkb_SetPeelOn.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_SetPeelOn);


            // Bu CheckBox SET TEAR ON
            chkb_SetTearOn = new CheckBox();
            chkb_SetTearOn.Text = "SET TEAR ON";
            chkb_SetTearOn.Location = new Point(190, 195);
            chkb_SetTearOn.AutoSize = true;
            chkb_SetTearOn.Font = new Font("Vardana", 11, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkb_SetTearOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_SetTearOn.ForeColor = System.Drawing.Color.Black;
            chkb_SetTearOn.CheckedChanged += new EventHandler(chb_Update_Checked);
            spcon_Label2.Panel1.Controls.Add(chkb_SetTearOn);
            //----------------------------------
            chkb_boslukKaldir = new CheckBox();
            chkb_boslukKaldir.Text = "Boşluk Ekle";
            chkb_boslukKaldir.Location = new Point(190, 215);
            chkb_boslukKaldir.AutoSize = true;
            chkb_boslukKaldir.Font = new Font("Vardana", 11, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkb_boslukKaldir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_boslukKaldir.ForeColor = System.Drawing.Color.Black;
            spcon_Label2.Panel1.Controls.Add(chkb_boslukKaldir);
            chkb_boslukKaldir.Visible = false;
            #endregion

            // Bu checkbox Etiketin arkaplanındaki görsel nesneyi yerleştirmeye yarıyor
            chkb_BackgrounON = new CheckBox();
            chkb_BackgrounON.Text = "Arka Resim";
            chkb_BackgrounON.Location = new Point(190, 235);
            chkb_BackgrounON.Size = new Size(200, 20);
            chkb_BackgrounON.Font = new Font("Vardana", 11, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chkb_BackgrounON.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            chkb_BackgrounON.ForeColor = System.Drawing.Color.Black;
            // Toggling the background goes through checkControl. When checked, it reloads the
            // saved BackGroundImage.jpg.
            chkb_BackgrounON.CheckedChanged += new EventHandler(Chkb_BackgrounON_CheckedChanged);
            spcon_Label2.Panel1.Controls.Add(chkb_BackgrounON);

            // tb_BackgroundWeight and tb_BackgroundHeight hold extra width and height in mm added
            // to the stretched background in labelciz. "00" adds nothing, and non-numeric text
            // makes labelciz abandon the whole redraw.
            tb_BackgroundWeight = new TextBox();
            tb_BackgroundWeight.Text = "00";
            tb_BackgroundWeight.Location = new Point(180, 260);
            tb_BackgroundWeight.Size = new Size(45, 20);
            tb_BackgroundWeight.MaxLength = 3;
            tb_BackgroundWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(tb_BackgroundWeight);
            tb_BackgroundWeight.BringToFront();

            // Bu textbox Etiketin arkaplanındaki görsel nesneyi yerleştirmeye yarıyor
            tb_BackgroundHeight = new TextBox();
            tb_BackgroundHeight.Text = "00";
            tb_BackgroundHeight.Location = new Point(230, 260);
            tb_BackgroundHeight.Size = new Size(45, 20);
            tb_BackgroundHeight.MaxLength = 3;
            tb_BackgroundHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label2.Panel1.Controls.Add(tb_BackgroundHeight);
            tb_BackgroundHeight.BringToFront();
            #endregion

            #region Label TextBox
            // Bu textbox Etiketin Sıra numarasını yerleştirmeye yarıyor
            tb_Sirano = new TextBox();
            // File number. Saving pads it to three digits, so 7 becomes 007 in the file name.
            tb_Sirano.Text = "01";
            tb_Sirano.Location = new Point(1, 20);
            tb_Sirano.Size = new Size(50, 25);
            tb_Sirano.Font = new Font("Arial Black", 10, FontStyle.Bold);
            tb_Sirano.MaxLength = 3;
            tb_Sirano.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            tb_Sirano.KeyPress += new KeyPressEventHandler( Integer_KeyPress);
            spcon_Label3.Panel1.Controls.Add(tb_Sirano);

            // Bu textbox Etiket Adını yerleştirmeye yarıyor
            tb_EtiketName = new TextBox();
            tb_EtiketName.Text = "Etiket Adı";
            tb_EtiketName.Location = new Point(60, 20);
            tb_EtiketName.Size = new Size(275, 25);
            tb_EtiketName.Font = new Font("Arial Black", 10, FontStyle.Bold);
            // The name is saved in the REM DA- line, which FileDirector reads back into the list's
            // second column.
            tb_EtiketName.MaxLength = 40;
            tb_EtiketName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            spcon_Label3.Panel1.Controls.Add(tb_EtiketName);
            #endregion
            // Bu Label Etiket Adı yazısını yerleştirmeye yarıyor
            lb_EtiketName = new Label();
            lb_EtiketName.Text = "ETİKET ADI";
            lb_EtiketName.Location = new Point(100, 2);
            lb_EtiketName.Size = new Size(100, 13);
            lb_EtiketName.Font = new Font("Verdana", 10, FontStyle.Bold);
            lb_EtiketName.ForeColor = System.Drawing.Color.Black;
            lb_EtiketName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label3.Panel1.Controls.Add(lb_EtiketName);

            #region Label Listview
            // Bu listview dosyaların listelenmesini sağlıyor
            lV_Label = new ListView();
            lV_Label.Location = new Point(0, 47);
            lV_Label.Size = new Size(340, 115);
            lV_Label.Font = new Font("Verdana", 8, FontStyle.Bold);
            lV_Label.ForeColor = System.Drawing.Color.Black;
            lV_Label.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            lV_Label.View = View.Details;
            lV_Label.Columns.Add("Ad", 112, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Tür", 150, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Boyut", 61, HorizontalAlignment.Left);
            lV_Label.Columns.Add("Tarih", 114, HorizontalAlignment.Left);
            // Selecting a file loads it into the editor. Double-clicking with Shift held opens it
            // with the shell instead.
            lV_Label.SelectedIndexChanged += new EventHandler(LV_Label_SelectedIndexChanged);
            lV_Label.DoubleClick += new EventHandler(LV_Label_DoubleClick);
            spcon_Label3.Panel1.Controls.Add(lV_Label);

            lV_Label.FullRowSelect = true;
            lV_Label.GridLines = true;
            #endregion

            #region Grid Picture
            dataGridView_grPic = new DataGridView();
            dataGridView_grPic.Text = "ETİKET ADI";
            dataGridView_grPic.Location = new Point(0, 0);
            dataGridView_grPic.Size = new Size(370, 83);
            dataGridView_grPic.Font = new Font("Verdana", 8, FontStyle.Regular);
            dataGridView_grPic.ForeColor = System.Drawing.Color.Black;
            dataGridView_grPic.ReadOnly = true;
            dataGridView_grPic.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right))));
            dataGridView_grPic.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            spcon_Label3.Panel2.Controls.Add(dataGridView_grPic);
            dataGridView_grPic.Dock = DockStyle.Fill;
            // Double-clicking a grid row opens the details form the same way as double-clicking
            // the sheet.
            dataGridView_grPic.DoubleClick += new EventHandler(PicBackground_DoubleClick);
            dataGridView_grPic.KeyDown += new KeyEventHandler(DataGridView_grPic_KeyDown);
            dataGridView_grPic.SelectionChanged += new EventHandler(DataGridView_grPic_SelectionChanged);
            #endregion

            //Label Code Page
            tb_CodePage = new TextBox();
            tb_CodePage.Text = "00";
            tb_CodePage.Location = new Point(10, 400);
            tb_CodePage.Size = new Size(45, 20);
            tb_CodePage.MaxLength = 3;
            tb_CodePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                 | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label1.Panel1.Controls.Add(tb_CodePage);
            // Hidden; it holds the CODEPAGE value read from a file so that the next save writes it
            // back.
            tb_CodePage.Visible = false;

            //Label Gap
            tb_Gap = new TextBox();
            tb_Gap.Text = "00";
            tb_Gap.Location = new Point(10, 450);
            tb_Gap.Size = new Size(45, 20);
            tb_Gap.MaxLength = 3;
            tb_Gap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                                 | System.Windows.Forms.AnchorStyles.Left)));
            spcon_Label1.Panel1.Controls.Add(tb_Gap);
            // Hidden and filled only by binFileread. The GAP line that DP301_Send_grfik writes
            // comes from the Fis mode box, not from this value.
            tb_Gap.Visible = false;
            
            #region Label Panel Tablo

            // tablo binds dataGridView_grPic and sets widths on its generated columns, so it must
            // run after the grid exists.
            tablo();


            #endregion

            // Places trb_Zoom below the size trackbars and the rotation up-down below the setting
            // boxes.
            cdLabelTool_ChangeLocation();
        }

        /// <summary>
        /// Picking an orientation redraws the sheet, rebuilds every element bitmap with the new
        /// orientation, and redraws again. Trb_Ayar_Scroll with this sender copies no trackbar and
        /// only calls labelciz.
        /// </summary>
        private static void DmUd_Label_Rotate_SelectedItemChanged(object sender, EventArgs e)
        {
            if (dmUd_Label_Rotate.SelectedIndex >= 0)
            {
                Trb_Ayar_Scroll(sender, e);
                Guncelle_Zoom();
                labelciz();
            }
        }

        public static void cdLabelTool_ChangeLocation()
        {
            trb_Zoom.Location = new Point(3, 115);
            trb_Zoom.Size = new Size(130, 45);

            spcon_Label2.Panel1.Controls.Add(dmUd_Label_Rotate);
            dmUd_Label_Rotate.Location = new Point(5, 260);
            dmUd_Label_Rotate.BringToFront();            
        }
        /// <summary>
        /// The rulers are painted straight onto the panel with CreateGraphics. The control does not
        /// keep that drawing, so a resize must draw it again.
        /// </summary>
        private static void Panel1_SizeChanged(object sender, EventArgs e)
        {
            labelciz();
        }
       
        /// <summary>
        /// All three boxes take the inverse of tb_Buzzer's visibility, so they always share one
        /// state.
        /// </summary>
        private static void Lb_BeklemeSuresi_DoubleClick(object sender, EventArgs e)
        {
            tb_CashEn.Visible = tb_CashSt.Visible = tb_Buzzer.Visible = !tb_Buzzer.Visible;
        }

        /////////////////////////// Etiket Butonları Metodları/////////////////////
        public static void buttonLabelWrite()
        {
            // With nothing selected Ara is null, and the reselect below goes to the first item.
            ListViewItem Ara = lV_Label.SelectedItems.Count > 0 ? lV_Label.FindItemWithText(lV_Label.SelectedItems[0].SubItems[0].Text) : null;
            // The typed number already has a file. After confirmation the design is saved under
            // labelnumber + 1 instead of overwriting; with labelnumber 12 the file ends in
            // 013.bin.
            if (File.Exists(ZensaTo.Klasor_Label + "\\" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin"))
            {
                if (Mesajlar.Msg_Sorgu(DialogResult.Yes, "'" + ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin' Adında dosya mevcut! \n\n Yeni bir dosya oluşturulsun mu?") == DialogResult.Yes)
                {
                    // Builds the whole file content in PutBmp. PrintType is null here, so the
                    // embedded images are written after the element data.
                    DP301_Send_grfik(4, null, null, null);
                    if (lV_Label.Items.Count > 0)
                    {
                        // FileCreate runs only when the list already holds files. With an empty
                        // list the content is built but nothing is written.
                        FileCreate(ZensaTo.ln_RP80VI + (++labelnumber).ToString().PadLeft(3, '0') + ".bin", null);
                    }
                    // ListViewSelect rebuilds the list and selects the index equal to the old item
                    // count. That selection raises LV_Label_SelectedIndexChanged, which loads the
                    // selected file.
                    ListViewSelect(lV_Label.Items.Count);
                }
            }
            else
            {
                DP301_Send_grfik(4, null, null, null);
                if (lV_Label.Items.Count > 0)
                {
                    // Without a clash the number comes straight from tb_Sirano, padded with zeros
                    // at the left.
                    FileCreate(ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin", null);
                }
                // With a previous selection, the item after it is selected.
                ListViewSelect(lV_Label.Items.IndexOf(Ara) + 1);
            }


        }
        /// <summary>
        /// Saves the current design over the file named by tb_Sirano, then reselects the list item
        /// and the grid row. The row number is read from the first cell of the selected grid row,
        /// which arraysort keeps equal to the row index. With no row selected, SelectedRows[0]
        /// throws, and the update stops with an error message before anything is written.
        /// </summary>
        public static void buttonLabelUpdate()
        {
            try
            {
                // Empties the multi-selection set that DataGridView_grPic_SelectionChanged draws
                // in green.
                sayilar = new List<int>();
                int satirSayisi = Convert.ToInt32(dataGridView_grPic.SelectedRows[0].Cells[0].Value.ToString());
                DP301_Send_grfik(4, null, null, null);

                if (lV_Label.SelectedItems.Count > 0)
                {
                    label_Index = lV_Label.Items.IndexOf(lV_Label.SelectedItems[0]);
                }

                // With an empty list, message row 13 is shown and no file is written.
                if (lV_Label.Items.Count <= 0)
                {
                    MessageBox.Show(ZensaTo.dt_Msg.Rows[13][ZensaTo.language].ToString());
                }
                else
                {
                    FileCreate(ZensaTo.ln_RP80VI + tb_Sirano.Text.PadLeft(3, '0') + ".bin", null);
                    ListViewSelect(label_Index);
                }
                // Reloading the file rebuilds the rows, so the remembered row is made current
                // again.
                dataGridView_grPic.CurrentCell = dataGridView_grPic.Rows[satirSayisi].Cells[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show("Buton Güncelleme Hata Nedeni :" + ex);
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected file and rebuilds the list with the item before
        /// it selected. With nothing selected, SelectedItems[0] throws before any delete and the
        /// error is shown. Deleting the first item asks ListViewSelect for index -1, which it
        /// swallows, so the list is left with no selection.
        /// </summary>
        public static void buttonLabelDelete()
        {
            if (Mesajlar.Msg_Sorgu(DialogResult.Yes, ZensaTo.dt_Msg.Rows[10][ZensaTo.language].ToString()) == DialogResult.Yes)
            {
                try
                {
                    File.Delete(ZensaTo.Klasor_Label + "\\" + lV_Label.SelectedItems[0].Text);
                    ListViewSelect(lV_Label.SelectedItems[0].Index - 1);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Hata : " + ex);
                }
            }

        }

        /// <summary>
        /// Adds a text element. With elements present it copies the current one: the copy gets a
        /// bitmap of the same text from ConvertToImage, sits 10 px right of and 30 px below the
        /// original on screen, and keeps its Font, FsW, FsH and Rotate values. Without elements it
        /// adds a fixed text at screen (100,100). Either way the new element takes index pcadet and
        /// becomes current.
        /// </summary>
        public static void buttonLabelNewImage()
        {
            Picture pc = new Picture();
            if (dt_Picture.Rows.Count > 0)
            {
                Bitmap bmp;
                try
                {
                    // Right after a file load, pcNo equals pcadet, one past the last row. That
                    // lookup then throws, and the catch retries with the previous row.
                    bmp = pc.ConvertToImage(dt_Picture.Rows[pcNo]["Text"].ToString(), "Monospac821 BT", 42, "", 2);
                }
                catch (Exception)
                {
                    pcNo = pcNo - 1;
                    bmp = pc.ConvertToImage(dt_Picture.Rows[pcNo]["Text"].ToString(), "Monospac821 BT", 42, "", 2);
                }
                RowsInsertUpdate(bmp, pcadet, _rectangleDizi[pcNo].X + 10, _rectangleDizi[pcNo].Y + 30, _rectangleDizi[pcNo].Width, _rectangleDizi[pcNo].Height);

                // Screen pixels become stored units through × 2.128 ÷ zoom: a copy at screen x 110
                // with zoom 1 stores (int)(110 × 2.128) = 234. Width and height are only divided
                // by zoom, not converted. Tur is always @201, and Size, Barkod, Human, Narrow and
                // Rectangle stay null.
                dt_Picture.Rows.Add(pcadet, dt_Picture.Rows[pcNo]["Text"].ToString(), "@201", (int)((_rectangleDizi[pcNo].X + 10) * (_mm * _pxSayisi) / _zoom), (int)((_rectangleDizi[pcNo].Y + 30) * (_mm * _pxSayisi) / _zoom), (int)(_rectangleDizi[pcNo].Width / _zoom), (int)(_rectangleDizi[pcNo].Height / _zoom), dt_Picture.Rows[pcNo]["Font"], dt_Picture.Rows[pcNo]["FsW"], dt_Picture.Rows[pcNo]["FsH"], dt_Picture.Rows[pcNo]["Rotate"], null, null, null, null, null, DateTime.Now);
            }
            else
            {
                RowsInsertUpdate(pc.ConvertToImage("BELVEVEL", "Monospac821 BT", 42, "", 2), 0, 100, 100, 50, 50);
                // Screen 100 at zoom 1 stores as (int)(100 × 2.128) = 212. Font is 0, FsW 1, FsH 2
                // and Rotate 0.
                dt_Picture.Rows.Add(0, "BELVEVEL", "@201", (int)((100) * (_mm * _pxSayisi) / _zoom), (int)((100) * (_mm * _pxSayisi) / _zoom), (int)((50) / _zoom), (int)(50 / _zoom), 0, 1, 2, 0, null, null, null, null, null, DateTime.Now);

            }
            // pcNo is set before pcadet grows, so it names the element just added.
            pcNo = pcadet;
            pcadet++;
            dataGridView_grPic.DataSource = dt_Picture;
            picBackground.Refresh();
            labelciz();
        }

        /// <summary>
        /// Removes the current element. Its bitmap slot is nulled and its row deleted, arraysort
        /// packs the remaining slots to the front, and the count drops. Any error is swallowed, so
        /// with no rows nothing visible happens.
        /// </summary>
        public static void buttonLabelDelImage()
        {
            try
            {
                _bitmapDizi[pcNo] = null;
                // Rows from Rows.Add are still in the Added state, so Delete removes the row at
                // once and later rows move up one place, matching the slot compaction in
                // arraysort.
                dt_Picture.Rows[pcNo].Delete();
                // arraysort scans up to the old pcadet, so it must run before the decrement below.
                arraysort();
                pcadet--;
                pcNo = 0;
                picBackground.Refresh();
                // After the delete pcNo points at the first element, and the last grid row is
                // selected.
                dataGridView_grPic.Rows[dataGridView_grPic.RowCount - 1].Selected = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Loads the picked image as the background source and saves a JPEG copy named
        /// BackGroundImage.jpg in the working directory, which checkControl reloads later. labelciz
        /// shows it only while chkb_BackgrounON is checked; otherwise it swaps bmp_org for a blank
        /// bitmap.
        /// </summary>
        public static void buttonLabelBackGround()
        {
            OpenFileDialog oPenFileDialog = new OpenFileDialog();
            if (oPenFileDialog.ShowDialog() == DialogResult.OK)
            {
                //Arka planın Sıkıştırılarak başka bir nesneye yüklenmesi

                bmp_org = new Bitmap(oPenFileDialog.FileName);
                // Saving a JPEG copy lets checkControl reload the background later without the
                // original file path.
                bmp_org.Save("BackGroundImage.jpg", ImageFormat.Jpeg);
                labelciz();
            }
        }

        /// <summary>
        /// The Delete key is marked as handled in the grid.
        /// </summary>
        private static void DataGridView_grPic_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
            }
        }

        //--------------------------------------------------------------

        private static void DataGridView_grPic_SelectionChanged(object sender, EventArgs e)
        {
            // Frame pens and inset scale with zoom in whole pixels, so zoom 3 draws 3-pixel frames
            // inset by 3.
            Pen pen = new Pen(Color.Green, (int)(1 * _zoom));
            Pen pW = new Pen(Color.White, (int)(1 * _zoom));
            int sm = (int)(1 * _zoom);
            int sm2 = (int)(1 * _zoom);
            try
            {
                // With exactly one grid row selected, a white frame is drawn into every element
                // bitmap first, covering green frames from earlier selections. The frames go into
                // the bitmap pixels themselves, so they remain until Guncelle_Zoom rebuilds the
                // bitmap.
                if (dataGridView_grPic.SelectedRows.Count == 1)
                {
                    #region Çerveveyi Resmin üzerine çizmeye yarıyor*
                    for (int i = 0; i < dataGridView_grPic.RowCount; i++)
                    {
                        try
                        {
                            Graphics g = Graphics.FromImage(_bitmapDizi[i]);
                            g.DrawRectangle(pW, sm, sm, _bitmapDizi[i].Width - sm2, _bitmapDizi[i].Height - sm2);
                            g.FillRectangles(new SolidBrush(Color.Transparent), _rectangleDizi);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    picBackground.Refresh();
                    #endregion

                }
                #region Çerveveyi Resmin üzerine çizmeye yarıyor
                // Each element in sayilar then gets a green frame, and the status text shows its
                // position as screen x ÷ zoom × 0.266. For example, x 188 at zoom 2 shows 25.00mm;
                // with several elements the last one's position stays.
                for (int i = 0; i < sayilar.Count; i++)
                {
                    //Doldurulacak renk
                    Graphics g = Graphics.FromImage(_bitmapDizi[sayilar[i]]);
                    g.DrawRectangle(pen, sm, sm, _bitmapDizi[sayilar[i]].Width - sm2, _bitmapDizi[sayilar[i]].Height - sm2);
                    g.FillRectangles(new SolidBrush(Color.Transparent), _rectangleDizi);
                    ZensaTo.tlS_Point.Text = (_rectangleDizi[sayilar[i]].X / _zoom * _mm).ToString("0.00mm") + " , " + (_rectangleDizi[sayilar[i]].Y / _zoom * _mm).ToString("0.00mm");
                    picBackground.Refresh();
                }
                #endregion
            }
            catch (Exception)
            {
            }
            try
            {
                // The details form is refilled only if a form named FormControl is open. That is
                // the Name PicBackground_DoubleClick gives it.
                if (Application.OpenForms["FormControl"] != null)
                {
                    dataselect();
                }
            }
            catch (Exception)
            {
            }
        }
        //---------------------------------

        //------------------------------Hareketli Cursor Kodları------------------
        private static void PictureBox_Top_Cursor_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the grab point in the handle's own coordinates; the move handlers measure
            // vertical travel from it.
            if (e.Button == MouseButtons.Left)
            {
                location = new Point(e.X, e.Y);
            }
        }

        private static void PictureBox_Top_Cursor_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                location = Point.Empty;
            }
        }

        /// <summary>
        /// Moves the upper handle by the mouse's vertical travel since mouse-down. In the two limit
        /// branches (above 10 × zoom, or past the lower handle) only the local copy changes, so the
        /// handle and BOL_DEG keep their last values.
        /// </summary>
        private static void PictureBox_Top_Cursor_MouseMove(object sender, MouseEventArgs e)
        {
            if (location != Point.Empty)
            {
                Point tpCursorLocation = pictureBox_Top_Cursor.Location;
                Point btCursorLocation = pictureBox_Bottom_Cursor.Location;
                tpCursorLocation.Y += e.Y - location.Y;
                if (tpCursorLocation.Y < 10 * _zoom)
                {
                    tpCursorLocation.Y = (int)(12 * _zoom);
                }
                else if (tpCursorLocation.Y > btCursorLocation.Y)
                    tpCursorLocation.Y = btCursorLocation.Y;
                else
                {
                    // The new position y becomes BOL_DEG = (int)(8 × y × 0.266 ÷ zoom). For
                    // example, y 100 at zoom 1 gives 212, which shows as 26.00mm after integer
                    // division by 8.
                    pictureBox_Top_Cursor.Top = tpCursorLocation.Y - 10;
                    pn_Top_Cursor.Top = tpCursorLocation.Y + 20;
                    BOL_DEG = (int)(_pxSayisi * tpCursorLocation.Y * _mm / _zoom);
                    lb_Fis_Top.Text = (BOL_DEG / _pxSayisi).ToString("0.00mm");
                }
            }
        }

        /// <summary>
        /// Moves the lower handle. It must stay above the label height in pixels minus 10, scaled
        /// by zoom, and at least 20 × zoom below the upper handle; past either limit, only the
        /// local copy changes.
        /// </summary>
        private static void PictureBox_Bottom_Cursor_MouseMove(object sender, MouseEventArgs e)
        {
            int halfPX = 220;
            int.TryParse(tb_Etiket_Boyu.Text, out int a);
            int picHalf = 10;
            // For a 100 mm label, halfPX is (int)(100 × 3.7795) − 10 = 367. A non-numeric height
            // makes TryParse give 0, so halfPX becomes −10.
            halfPX = (int)(a * _px) - picHalf;
            if (location != Point.Empty)
            {
                Point tpCursorLocation = pictureBox_Bottom_Cursor.Location;
                Point btCursorLocation = pictureBox_Top_Cursor.Location;
                tpCursorLocation.Y += e.Y - location.Y;
                if (tpCursorLocation.Y > halfPX * _zoom)
                {
                    tpCursorLocation.Y = (int)((halfPX - 1) * _zoom);
                }
                else if (tpCursorLocation.Y < btCursorLocation.Y + 20 * _zoom)
                    tpCursorLocation.Y = btCursorLocation.Y;
                else
                {
                    pictureBox_Bottom_Cursor.Top = tpCursorLocation.Y - picHalf;
                    pn_Bottom_Cursor.Top = tpCursorLocation.Y + 20;
                    // BOL_TOP uses the same pixel to printer-unit conversion as BOL_DEG.
                    BOL_TOP = (int)(_pxSayisi * tpCursorLocation.Y * _mm / _zoom);
                    lb_Fis_Bottom.Text = (BOL_TOP / _pxSayisi).ToString("0.00mm");
                }
            }
        }

        private static void PicBackground_MouseMove(object sender, MouseEventArgs e)
        {
            // While dragging, the current element moves only if it is also the hovered element
            // recorded in ZensaTo.label_SelItemNo. The stored pX and pY are recomputed on every
            // move.
            if (Dragging)
            {
                // Element size converted from stored units to screen pixels at the current zoom.
                // It serves as the offset for rotated elements below.
                int _width = (int)(Convert.ToInt32(dt_Picture.Rows[pcNo]["pW"]) * (_pxSayisi * _mm) * _zoom);
                int _height = (int)(Convert.ToInt32(dt_Picture.Rows[pcNo]["pH"]) * (_pxSayisi * _mm) * _zoom);
                int labelW = Convert.ToInt32(tb_Etiket_Genisligi.Text);
                double zoom = _zoom;
                int labelH = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px * zoom);

                if (ZensaTo.label_SelItemNo == pcNo)
                {
                    _rectangleDizi[pcNo].X = e.X + OffsetX;
                    _rectangleDizi[pcNo].Y = e.Y + OffsetY;

                    // The status line shows the position in mm, then the label height and the
                    // element's y in screen pixels.
                    ZensaTo.tlS_Point.Text = (_rectangleDizi[pcNo].X / _zoom * _mm).ToString("0.00mm") + " , " + (_rectangleDizi[pcNo].Y / _zoom * _mm).ToString("0.00mm") + ", " + labelH + "," + _rectangleDizi[pcNo].Y;

                    dt_Picture.Rows[pcNo]["Rectangle"] = _rectangleDizi[pcNo];

                    // For a QR element (@506), twice its stored width is added in place of the
                    // screen size when a rotated position is mapped back.
                    var ddd = Convert.ToInt32(dt_Picture.Rows[pcNo]["pW"]) * 2;

                    // Maps the screen corner back to stored units with × 2.128 ÷ zoom: rotation 0
                    // at zoom 2 turns screen x 100 into (int)(100 × 2.128 ÷ 2) = 106. For 90, 180
                    // and 270, x, both x and y, or y also get the element size added before the
                    // division.
                    switch (dt_Picture.Rows[pcNo]["Rotate"].ToString())
                    {
                        case "90":
                            dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? ddd : 0)) / zoom);
                            dt_Picture.Rows[pcNo]["pY"] = (int)(_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) / zoom);
                            break;
                        case "180":
                            dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? ddd : _width)) / zoom);
                            dt_Picture.Rows[pcNo]["pY"] = (int)((_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? ddd : _height)) / zoom);
                            break;
                        case "270":
                            dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) / zoom));
                            dt_Picture.Rows[pcNo]["pY"] = (int)((_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) + (dt_Picture.Rows[pcNo]["Tur"].ToString() == "@506" ? ddd : _width)) / zoom);
                            break;
                        default:
                            dt_Picture.Rows[pcNo]["pX"] = (int)((_rectangleDizi[pcNo].X * (_pxSayisi * _mm) / zoom));
                            dt_Picture.Rows[pcNo]["pY"] = (int)((_rectangleDizi[pcNo].Y * (_pxSayisi * _mm) / zoom));
                            break;
                    }
                    // An open details form follows the drag through its X/Y boxes, read from row
                    // pcNoDc in millimetres.
                    if (ZensaTo.FrmCnt2 != null)
                    {
                        try
                        {
                            ZensaTo.FrmCnt2.tb_KonumX.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pX"]) * _dot).ToString("###0.00");
                            ZensaTo.FrmCnt2.tb_KonumY.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pY"]) * _dot).ToString("###0.00");
                        }
                        catch (Exception) { }
                    }
                }
                picBackground.Invalidate();
            }
            else
            {
                // Without a drag, each element from first to last is hit-tested and the last hit
                // wins. Paint draws later elements on top, so the topmost one is chosen where
                // elements overlap.
                Cursor toSet = Cursors.Default;
                for (int i = 0; i < pcadet; i++)
                {
                    if (PointIsOverPicture(e.X, e.Y, _rectangleDizi[i], _bitmapDizi[i]))
                    {

                        toSet = Cursors.Hand;
                        ZensaTo.label_SelItemNo = i;
                        pcNoClick = i;
                        // The handler is taken off before it is attached, so it stays subscribed
                        // once however often the mouse moves over an element.
                        picBackground.Click -= new EventHandler(picBackground_Click);
                        picBackground.Click += new EventHandler(picBackground_Click);
                    }
                }

                if (picBackground.Cursor != toSet)
                {
                    picBackground.Cursor = toSet;
                }
            }
        }

        /// <summary>
        /// Starts a drag only when the press lands on an opaque pixel of the current element
        /// (pcNo), not of the hovered one. MouseDown fires before Click, so the first press on a
        /// new element only makes it current through picBackground_Click; the next press drags it.
        /// </summary>
        private static void PicBackground_MouseDown(object sender, MouseEventArgs e)
        {
            if (PointIsOverPicture(e.X, e.Y, _rectangleDizi[pcNo], _bitmapDizi[pcNo]))
            {
                Dragging = true;

                OffsetX = _rectangleDizi[pcNo].X - e.X;
                OffsetY = _rectangleDizi[pcNo].Y - e.Y;
            }
        }

        private static void PicBackground_MouseUp(object sender, MouseEventArgs e)
        {
            Dragging = false;
        }

        /// <summary>
        /// Opens the details form only when none exists or the old one is disposed; an open form is
        /// left as it is. Its Name is what Application.OpenForms["FormControl"] looks up elsewhere.
        /// </summary>
        private static void PicBackground_DoubleClick(object sender, EventArgs e)
        {
            if (ZensaTo.FrmCnt2 == null || ZensaTo.FrmCnt2.IsDisposed)
            {
                ZensaTo.FrmCnt2 = new FormControl();
                ZensaTo.FrmCnt2.Name = "FormControl";
                ZensaTo.FrmCnt2.Show();
                dataselect();
            }
        }

        /// <summary>
        /// Draws the bitmaps in index order, so later elements cover earlier ones, and skips null
        /// slots. Each rectangle has the size of its bitmap, so nothing is stretched.
        /// </summary>
        private static void PicBackground_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < pcadet; i++)
            {
                if (_bitmapDizi[i] != null)
                    e.Graphics.DrawImage(_bitmapDizi[i], _rectangleDizi[i]);
            }
        }

        /// <summary>
        /// Focusing the panel takes focus away from the grid. The hovered element becomes current,
        /// and its grid row becomes the current cell.
        /// </summary>
        private static void picBackground_Click(object sender, EventArgs e)
        {
            spcon_Label1.Panel1.Focus();
            pcNo = pcNoClick;
            dataGridView_grPic.CurrentCell = dataGridView_grPic.Rows[pcNo].Cells[0];
        }
        /// <summary>
        /// Only read and cleared in this class. While it is true, the next sheet click adds to the
        /// selection set instead of replacing it.
        /// </summary>
        public static bool Control_Key = false;
        /// <summary>
        /// Builds the multi-selection from the hovered element. With Control_Key set the element is
        /// added and duplicates removed, so clicks on 2, 5 and 2 give {2, 5}; without it the set
        /// holds only that element.
        /// </summary>
        private static void PicBackground_Click(object sender, EventArgs e)
        {
            if (Control_Key)
            {
                sayilar.Add(pcNoClick);
                sayilar = sayilar.Distinct().ToList();
            }
            else
            {
                sayilar = new List<int>();
                sayilar.Add(pcNoClick);
            }
            Control_Key = false;

        }

        /// <summary>
        /// Element indexes that DataGridView_grPic_SelectionChanged outlines in green.
        /// </summary>
        public static List<int> sayilar = new List<int>();
        //-========================================
        public static void dataselect()
        {
            // Takes a snapshot of pcNo, lets FormControlVisible choose the variable entry, then
            // copies the row into the details form. Positions and sizes are shown in mm, so stored
            // 80 × 0.125 shows 10.00, and empty Human or Narrow cells show 0. FormControlVisible
            // runs outside the try, so its errors reach the caller; errors in the copy are
            // swallowed.
            pcNoDc = pcNo;

            FormControlVisible(12);
            try
            {
                if (ZensaTo.FrmCnt2.Visible)
                {
                    ZensaTo.FrmCnt2.tb_PictureName.Text = dt_Picture.Rows[pcNoDc]["Text"].ToString();
                    ZensaTo.FrmCnt2.tb_KonumX.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pX"]) * _dot).ToString("###0.00");
                    ZensaTo.FrmCnt2.tb_KonumY.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pY"]) * _dot).ToString("###0.00");
                    ZensaTo.FrmCnt2.tb_BoxW.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pW"]) * _dot).ToString("###0.00");
                    ZensaTo.FrmCnt2.tb_BoxH.Text = (Convert.ToInt32(dt_Picture.Rows[pcNoDc]["pH"]) * _dot).ToString("###0.00");
                    ZensaTo.FrmCnt2.cb_kaysayi_X.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["FsW"]).ToString();
                    ZensaTo.FrmCnt2.cb_font.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Font"]).ToString();
                    ZensaTo.FrmCnt2.cb_kaysayi_Y.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["FsH"]).ToString();
                    ZensaTo.FrmCnt2.cb_rotation.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Rotate"]).ToString();
                    ZensaTo.FrmCnt2.cb_human.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Human"].ToString() == "" ? "0" : dt_Picture.Rows[pcNoDc]["Human"]).ToString().ToString();
                    ZensaTo.FrmCnt2.cb_Narrow.Text = Convert.ToInt32(dt_Picture.Rows[pcNoDc]["Narrow"].ToString() == "" ? "0" : dt_Picture.Rows[pcNoDc]["Narrow"]).ToString().ToString();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Finds the _VariableTxt row whose first column equals the element's Tur code; with no
        /// match _diziAra returns "0", so row 0 is used. The combo then selects the entry whose
        /// text equals that row's second column, or entry 0 if none does. The temporary index 5 is
        /// always replaced by one of the two branches.
        /// </summary>
        public static void FormControlVisible(int VaryaNo)
        {
            int pcno = Convert.ToInt32(_diziAra(dt_Picture.Rows[pcNo]["Tur"].ToString(), 5, 0));
            ZensaTo.FrmCnt2.Sel = true;
            int indx = ZensaTo.FrmCnt2.cb_Variable.FindStringExact(ZensaTo._VariableTxt[pcno, 1]);
            ZensaTo.FrmCnt2.cb_Variable.SelectedIndex = 5;
            if (indx != -1)
            {
                ZensaTo.FrmCnt2.cb_Variable.SelectedIndex = indx;
            }
            else
            {
                ZensaTo.FrmCnt2.cb_Variable.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Hit test in two steps: the point must lie inside the rectangle (right and bottom edges
        /// excluded), and the bitmap pixel there must not be fully transparent. Clicks on
        /// transparent parts therefore reach elements underneath. A null bitmap or a pixel outside
        /// the bitmap makes GetPixel throw, which counts as a miss.
        /// </summary>
        private static bool PointIsOverPicture(int x, int y, Rectangle rec, Bitmap bitmap)
        {
            if (x >= rec.Left &&
                x < rec.Right &&
                y >= rec.Top &&
                y < rec.Bottom)
            {
                int imageX = x - rec.X;
                int imageY = y - rec.Y;
                try
                {
                    Color c = bitmap.GetPixel(imageX, imageY);
                    return c.A > 0;
                }
                catch (Exception) { return false; }

            }
            return false;
        }
        /// <summary>
        /// With Shift held, the file named by the last selection is started through the shell,
        /// which opens it with its default program.
        /// </summary>
        private static void LV_Label_DoubleClick(object sender, EventArgs e)
        {
            //Bu shift event'ı seçilen etiket dosyasını açmaya yarıyor
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                Process.Start(ZensaTo.Klasor_Label + "\\" + stchange);
            }
        }
        /// <summary>
        /// File name of the last selected list item, used by the Shift double-click.
        /// </summary>
        public static string stchange = "";
        /// <summary>
        /// Closes any open details form, then loads the selected file. The event also fires while
        /// the selection is being cleared, and the SelectedItems.Count guard skips that case.
        /// </summary>
        private static void LV_Label_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (Application.OpenForms["FormControl"] != null)
                    ZensaTo.FrmCnt2.Close();
            }
            catch (Exception)
            {
            }
            try
            {
                if (lV_Label.SelectedItems.Count > 0)
                {
                    // The divider defaults are restored first, so a file without REM :!BOL_ lines
                    // does not keep the previous file's dividers.
                    BOL_DEG = 50;
                    BOL_TOP = 100;
                    label_Index = lV_Label.SelectedItems[0].Index;

                    stchange = lV_Label.SelectedItems[0].Text;

                    // Characters 7–9 of the file name are the number, so "012" there shows as 12
                    // in tb_Sirano. A shorter or non-numeric name lands in the catch, which shows
                    // message row 25.
                    int str = Convert.ToInt32(stchange.Substring(7, 3));
                    tb_Sirano.Text = str.ToString();
                    for (int i = 0; i < ZensaTo._VariableTxt.GetLength(0); i++)
                    {
                        // Column 2 of each variable is reset from column 4 before loading, so
                        // values read from one file do not carry over into the next.
                        ZensaTo._VariableTxt[i, 2] = ZensaTo._VariableTxt[i, 4];
                    }
                    binFileread(ZensaTo.Klasor_Label + "\\" + stchange);

                    labelciz();
                    ZensaTo.tlS_Point.Text = "0.00mm , 0.00mm";
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ZensaTo.dt_Msg.Rows[25][ZensaTo.language].ToString());
            }
        }

       /// <summary>
       /// Rebuilds the list from the folder, then selects, focuses and scrolls to IdNo. Selecting
       /// raises SelectedIndexChanged, which loads that file. An index outside the rebuilt list
       /// throws after the rebuild and is swallowed, so the list is refreshed but nothing is
       /// selected.
       /// </summary>
       public static void ListViewSelect(int IdNo)
        {
            try
            {
                lV_Label.Items.Clear();
                //------------------------
                FileDirector(ZensaTo.Klasor_Label + "\\");
                lV_Label.FocusedItem = lV_Label.Items[IdNo];
                lV_Label.Items[IdNo].Selected = true;
                lV_Label.Select();
                lV_Label.Items[IdNo].Focused = true;
                lV_Label.EnsureVisible(IdNo);
            }
            catch (Exception) { }

        }


        /// <summary>
        /// When the background box is checked, reloads the saved background and redraws. A missing
        /// file is swallowed and nothing is redrawn. When unchecked it only redraws.
        /// ZensaTo.UstButonVisible runs in both cases.
        /// </summary>
        public static void checkControl()
        {
            if (chkb_BackgrounON.Checked)
            {
                try
                {
                    // A Bitmap made from a file keeps that file locked. Copying it and disposing
                    // the first one releases BackGroundImage.jpg, so buttonLabelBackGround can
                    // save over it later.
                    Bitmap m = new Bitmap("BackGroundImage.jpg", true);
                    bmp_org = new Bitmap(m);
                    m.Dispose();
                    labelciz();
                }
                catch (Exception) { }
            }
            else
            {
                labelciz();
            }
            ZensaTo.UstButonVisible();
        }


        //Zoom'dan gelen değeri çarpıp ekrana yazdırıyor. Zoom kısmında Guncelle_Zoom çalışınca çalışıyor 
        private static void Trb_Ayar_Scroll(object sender, EventArgs e)
        {
            // Copies the moved trackbar's value into its box; other senders (zoom, rotation) only
            // redraw. Setting the width box also raises Tb_Etiket_Genisligi_TextChanged, so that
            // path redraws twice.
            if (sender == trb_Ayar_H) tb_Etiket_Genisligi.Text = trb_Ayar_H.Value.ToString();
            if (sender == trb_Ayar_V) tb_Etiket_Boyu.Text = trb_Ayar_V.Value.ToString();
            labelciz();

        }
        //Zoom'un arkasındaki textboxta yapılan değişiklikleri ekrana getiriyor (Guncelle_Zoom)
        private static void Trb_Zoom_Scroll(object sender, EventArgs e)
        {
            // _zoom must change first. Guncelle_Zoom rebuilds every element bitmap and rectangle
            // at the new scale from the stored positions, and labelciz then resizes the sheet.
            // Positions survive zooming because dt_Picture keeps them divided by zoom.
            lb_Zoom.Text = "X-" + trb_Zoom.Value.ToString();
            _zoom = Convert.ToInt32(trb_Zoom.Value);
            Trb_Ayar_Scroll(sender, e);
            Guncelle_Zoom();
            labelciz();
        }
        //Etiket genişliğini ekrana yazdıran ve contollerini sağlayan messot (LabelLoad) 
        private static void Tb_Etiket_Genisligi_TextChanged(object sender, EventArgs e)
        {
            // Stores the typed width in ZensaTo.Max_Cm and writes the box back capped at 110, so
            // 150 becomes 110. Empty or non-numeric text throws in Convert, and the catch sets
            // both the box and Max_Cm to 2.
            try
            {
                ZensaTo.Max_Cm = Convert.ToInt32(tb_Etiket_Genisligi.Text);
                tb_Etiket_Genisligi.Text = (ZensaTo.Max_Cm > 110 ? 110 : ZensaTo.Max_Cm).ToString();
                labelciz();
            }
            catch (Exception)
            {
                tb_Etiket_Genisligi.Text = (ZensaTo.Max_Cm = 2).ToString();
            }
        }
        //Backround checkbox events (arkada resmini butonu (checkControl)
        private static void Chkb_BackgrounON_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is read inside checkControl.
            checkControl();
        }


        //--------------------------Update Buttons-------------------------------
        public static  void chb_Update_Checked(object sender, EventArgs e)
        {
            #region Start Check Box Mode
            #region chk_Top Mode
            // Whichever box raised it, every run relabels all five boxes from the ZensaTo.dt_lng
            // language table, choosing the row by checked state and the column by
            // ZensaTo.language, and then applies the Fis mode rules.
            if (chkb_SetPeelOn.Checked)
            { chkb_SetPeelOn.Text = ZensaTo.dt_lng.Rows[20][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }
            else { chkb_SetPeelOn.Text = ZensaTo.dt_lng.Rows[19][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }

            if (chkb_SetTearOn.Checked)
            { chkb_SetTearOn.Text = ZensaTo.dt_lng.Rows[21][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }
            else { chkb_SetTearOn.Text = ZensaTo.dt_lng.Rows[22][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }

            // Fis mode forces the divider lines on, unchecks and disables direction, peel and
            // tear, disables the offset, writes 00 into it and lays out panel_Fis. Each Checked
            // change made here raises this handler again from inside itself, and that nested run
            // repeats the same steps.
            if (chkb_Label_FisModu.Checked)
            {
                chkb_Label_FisModu.Text = ZensaTo.dt_lng.Rows[114][(int)Convert.ToInt16(ZensaTo.language)].ToString();
                chkb_CursorVisible.Checked = true;
                //---------------Fiş Moduysa Kapatma----------------
                chkb_Direction.Enabled = chkb_SetPeelOn.Enabled = chkb_SetTearOn.Enabled = lb_Offset.Enabled = tb_Offset.Enabled = false;
                //--------------------------------------------------
                chkb_Direction.Checked = chkb_SetPeelOn.Checked = chkb_SetTearOn.Checked = false;
                tb_Offset.Text = "00";
                panel_Fis.Visible = true;
                panel_Fis_Control();

            }
            else
            {
                // Leaving Fis mode re-enables the controls but keeps their cleared values and the
                // 00 offset.
                chkb_Label_FisModu.Text = ZensaTo.dt_lng.Rows[115][(int)Convert.ToInt16(ZensaTo.language)].ToString();
                //-----------------Fiş Modu Kapalıysa Açma-----------------
                chkb_SetPeelOn.Enabled = chkb_SetTearOn.Enabled = lb_Offset.Enabled = tb_Offset.Enabled = chkb_Direction.Enabled = true;
                //--------------------------------------------------
                panel_Fis.Visible = false;
            }

            // The divider lines follow chkb_CursorVisible, which Fis mode sets to checked.
            if (chkb_CursorVisible.Checked)
            {
                chkb_CursorVisible.Text = ZensaTo.dt_lng.Rows[112][(int)Convert.ToInt16(ZensaTo.language)].ToString();
                pn_Top_Cursor.Visible = true;
                pn_Bottom_Cursor.Visible = true;
            }
            else { chkb_CursorVisible.Text = ZensaTo.dt_lng.Rows[113][(int)Convert.ToInt16(ZensaTo.language)].ToString(); pn_Top_Cursor.Visible = false; pn_Bottom_Cursor.Visible = false; }

            if (chkb_Direction.Checked)
            { chkb_Direction.Text = ZensaTo.dt_lng.Rows[13][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }
            else { chkb_Direction.Text = ZensaTo.dt_lng.Rows[14][(int)Convert.ToInt16(ZensaTo.language)].ToString(); }
            #endregion


            #endregion
        }

      
        /// <summary>
        /// Filters keys only. Text set by code or pasted in is not checked here, so values are
        /// still parsed with Convert inside try blocks.
        /// </summary>
        private static void Integer_KeyPress(object sender, KeyPressEventArgs e)
        {
            Fonksiyon.NumerikKarekter(sender, e);
        }

      
        //--------------------------------------------------------------------------------
        #region Labelciz
        public static void labelciz()
        {
            // The whole redraw sits in one try with an empty catch. A non-numeric size or
            // background box abandons it silently and leaves the earlier drawing.
            try
            {
                // The tick spacing below uses Convert.ToInt32(zoom), which equals zoom for the
                // whole numbers trb_Zoom supplies.
                double zoom = _zoom * 1;
                Picture p = new Picture();
                int X = 20;
                int Y = 20;

                // Sheet size in screen pixels. A 72 × 100 mm label at zoom 2 gives W = (int)(72 ×
                // 3.7795 × 2) = 544 and H = 755, swapped when the orientation index is not 0 or 2.
                int W = (int)(Convert.ToInt32((dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2) ? tb_Etiket_Genisligi.Text : tb_Etiket_Boyu.Text) * _px * zoom);
                int H = (int)(Convert.ToInt32((dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2) ? tb_Etiket_Boyu.Text : tb_Etiket_Genisligi.Text) * _px * zoom);

                picBackground.Size = new Size(W, H);

                // Without a background image, bmp_org is replaced by a blank bitmap of the label
                // size, so a previously loaded background is dropped until checkControl reloads it
                // from BackGroundImage.jpg. The bitmaps replaced here are disposed.
                if (!chkb_BackgrounON.Checked)
                {
                    if (bmp_org != null) bmp_org.Dispose();
                    bmp_org = new Bitmap(W, H);
                }
                // bmp_org is null here only when the background box is checked and no image has
                // been loaded yet.
                if(bmp_org != null)
                {
                    Image oldBackground = picBackground.BackgroundImage;
                    // The background is stretched to the sheet plus the extra mm from the two
                    // background boxes; 10 extra mm at zoom 1 adds (int)(10 × 3.7795) = 37 pixels.
                    // The old image is disposed only after the new one is assigned.
                    picBackground.BackgroundImage = new Bitmap(bmp_org, (int)(W+ Convert.ToInt32(tb_BackgroundWeight.Text) * _px * zoom), (int)(H+Convert.ToInt32(tb_BackgroundHeight.Text) * _px * zoom));
                    if (oldBackground != null) oldBackground.Dispose();
                }

                // picBackground is reassigned to the PictureBox that pic_Rounded returns, with 10
                // × zoom as its second argument.
                System.Windows.Forms.PictureBox picbx = p.pic_Rounded(picBackground, (int)(10 * zoom));
                picBackground = picbx;
                Graphics graphicsObj;
                // Rulers go straight onto the panel surface. That drawing is not kept, so any
                // repaint of the panel clears it until labelciz runs again.
                graphicsObj = spcon_Label1.Panel1.CreateGraphics();

                Font DrawFont;
                DrawFont = new Font("courier new", 8, FontStyle.Bold);
                SolidBrush blackBrush = new SolidBrush(Color.Black);

                Brush aBrush = new SolidBrush(Color.SteelBlue);
                Pen blue = new Pen(Color.Blue);
                Pen black = new Pen(Color.Black);
                blue.Width = 2.0f;
                black.Width = 2.0f;

                graphicsObj.FillRectangle(aBrush, 0, 0, spcon_Label1.Panel1.Size.Width, spcon_Label1.Panel1.Size.Height);

                graphicsObj.DrawLine(blue, X - 15, Y - 10, W + 20, Y - 10);
                graphicsObj.DrawLine(blue, X - 15, Y - 10, Y - 15, H + 20);

                // One tick per 10 mm plus two: a 72 mm side gives 72 / 10 + 2 = 9 ticks, labelled
                // 0 to 8.
                int parca = (Convert.ToInt16((dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2) ? tb_Etiket_Genisligi.Text : tb_Etiket_Boyu.Text) / 10) + 2;
                int parca2 = (Convert.ToInt16((dmUd_Label_Rotate.SelectedIndex == 0 || dmUd_Label_Rotate.SelectedIndex == 2) ? tb_Etiket_Boyu.Text : tb_Etiket_Genisligi.Text) / 10) + 2;

                for (int i = 0; i < parca; i++)
                {
                    // Tick step is 10 mm in screen pixels: about 37.8 at zoom 1 and 75.6 at zoom
                    // 2.
                    double sayi = 10 * (_px * Convert.ToInt32(zoom));
                    graphicsObj.DrawLine(black, (int)(X + sayi * i), Y - 15, (int)(X + sayi * i), Y - 10 + 10);
                    graphicsObj.DrawString(i.ToString(), DrawFont, blackBrush, (int)(X + sayi * i), X - 12);
                }
                for (int i = 0; i < parca2; i++)
                {
                    double sayi = 10 * (_px * Convert.ToInt32(zoom));
                    graphicsObj.DrawLine(black, X - 10, (int)(Y + sayi * i), X - 10 + 10, (int)(Y + sayi * i));
                    graphicsObj.DrawString(i.ToString(), DrawFont, blackBrush, X - 12, (int)(Y + sayi * i));
                }
                graphicsObj.Dispose(); DrawFont.Dispose(); blackBrush.Dispose();
                aBrush.Dispose(); blue.Dispose(); black.Dispose();
                // panel_Fis_Control comes last, so the Fis panel, handles and lines match the new
                // sheet size and zoom.
                panel_Fis_Control();
                spcon_Label1.Panel1.BackColor = Color.SteelBlue;
            }
            catch (Exception) { }
        }
        #endregion
        //--------------------------------------------------------------------------------

        public static void Guncelle_Zoom()
        {
            // Rebuilds every element's screen bitmap and rectangle from its dt_Picture row,
            // choosing the builder by the Tur code, and hands each to roteteLabel for orientation
            // and zoom. Any error ends the loop and shows as an out-of-memory message, and later
            // elements keep their old bitmaps.
            try
            {
                #region Zoom'da yapılan değişikler
                Picture p = new Picture();
                for (int j = 0; j < pcadet; j++)
                {
                    // Stored position to screen pixels at zoom 1: pX 160 gives (int)(160 × 0.125 ×
                    // 3.7795) = 75.
                    int px_X = ((int)(Convert.ToInt32(dt_Picture.Rows[j]["pX"]) * _dot * _px));
                    int px_Y = ((int)(Convert.ToInt32(dt_Picture.Rows[j]["pY"]) * _dot * _px));
                    // Width and height are passed on unconverted, and each branch below scales
                    // them in its own way.
                    int px_W = Convert.ToInt32(dt_Picture.Rows[j]["pW"]);
                    int px_H = Convert.ToInt32(dt_Picture.Rows[j]["pH"]);
                    // Label size in screen pixels at zoom 1. cX and cY are the element's distances
                    // to the right and bottom edges: width 72 gives 272, so pX 160 gives cX = 272
                    // − 75 = 197.
                    int exPage_X = (int)(Convert.ToInt32(tb_Etiket_Genisligi.Text) * _px);
                    int exPage_Y = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px);

                    double cX = exPage_X - px_X;
                    double cY = exPage_Y - px_Y;

                    switch (dt_Picture.Rows[j]["Tur"].ToString())
                    {
                        // QR elements are regenerated from Text with their Font and FsW values and
                        // placed at half the bitmap's size. Their stored pW and pH are then
                        // overwritten with the full bitmap size.
                        case "@506":
                            QRCode qr = new QRCode();
                            Bitmap bmp_qr = (Bitmap)qr.KareKodOlustur(dt_Picture.Rows[j]["Text"].ToString(), Convert.ToInt32(dt_Picture.Rows[j]["Font"]), (int)dt_Picture.Rows[j]["FsW"]);
                            roteteLabel(bmp_qr, j, px_X, px_Y, bmp_qr.Width / 2, bmp_qr.Height / 2, cX, cY);
                            dt_Picture.Rows[j]["pW"] = bmp_qr.Width;
                            dt_Picture.Rows[j]["pH"] = bmp_qr.Height;
                            break;
                        case "@502":
                            try
                            {
                                // Picture elements are rescaled from the source image saved in
                                // _bitmapPutBmp, and their Rotate is reset to 0 before placing. A
                                // missing source image raises an error that is shown per element
                                // without stopping the loop.
                                Bitmap bmp_image = new Bitmap(_bitmapPutBmp[j], (int)(px_W * _dot * _px), (int)(px_H * _dot * _px));
                                dt_Picture.Rows[j]["Rotate"] = "0";
                                roteteLabel(bmp_image, j, px_X, px_Y, bmp_image.Width, bmp_image.Height, cX, cY);
                            }
                            catch (Exception d) { MessageBox.Show("Hata nedeni : " + d); }
                            break;
                        case "@503":
                            // Box elements have Rotate reset to 0 and are placed at the bitmap
                            // size divided by 2.1.
                            Bitmap bmp_kbox = p.ConvertToImage_Box(Convert.ToInt32(dt_Picture.Rows[j]["FsW"]), px_W, px_H);
                            dt_Picture.Rows[j]["Rotate"] = "0";
                            roteteLabel(bmp_kbox, j, px_X, px_Y, (int)(bmp_kbox.Width / 2.1), (int)(bmp_kbox.Height / 2.1), cX, cY);
                            break;
                        // Both codes use the same builder, which receives Tur to tell them apart,
                        // and Rotate is reset to 0.
                        case "@504":
                        case "@505":
                            Bitmap bmp_rect = p.ConvertToImage_Reverse(px_W, px_H, dt_Picture.Rows[j]["Tur"].ToString());
                            dt_Picture.Rows[j]["Rotate"] = "0";
                            roteteLabel(bmp_rect, j, px_X, px_Y, bmp_rect.Width / 2, bmp_rect.Height / 2, cX, cY);
                            break;
                        default:
                            Bitmap bmp_other;
                            // Other codes are text. @034 and @535 go through ConvertToImage with
                            // the barcode arguments, and only this branch uses the stored pW and
                            // pH as the screen size.
                            if (dt_Picture.Rows[j]["Tur"].ToString() == "@034" || dt_Picture.Rows[j]["Tur"].ToString() == "@535")
                            {
                                bmp_other = p.ConvertToImage(dt_Picture.Rows[j]["Text"].ToString(), "IDAutomationHC39M", 38, "Barkod_EAN13", 2);
                            }
                            else
                            {
                                bmp_other = p.ConvertToImage(dt_Picture.Rows[j]["Text"].ToString(), "Monospac821 BT", 38, "", 2);
                            }
                            roteteLabel(bmp_other, j, px_X, px_Y, px_W, px_H, cX, cY);
                            break;
                    }
                }
                picBackground.Refresh();
                #endregion
            }
            catch (Exception a) { MessageBox.Show("Hata nedeni OutOff Memory : " + a); }
        }
        //-----------------------------------------------------------------------
        private static void roteteLabel(Bitmap bmp, int i, int px_X, int px_Y, int px_W, int px_H, double cx, double cy)
        {
            // Places one element for the sheet orientation (index 0–3) and the element's own
            // Rotate value. The bitmap is turned by Rotate − 90 × index, modulo 360, so an element
            // whose rotation matches the sheet is drawn unrotated; for example, orientation 1 with
            // Rotate 90 uses no turn and with Rotate 0 a 270 turn. Quarter turns swap width and
            // height. A Rotate value outside 0, 90, 180 and 270, or orientation −1, places nothing
            // and leaves the old bitmap.
            try
            {
                //0,1,2,3
                int dizi_1 = dmUd_Label_Rotate.SelectedIndex;
                // RotateFlip turns the given bitmap in place. Guncelle_Zoom builds a fresh bitmap
                // for each call, so turns never pile up.
                if (dizi_1 == 0)
                {
                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    {
                        case "0":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            // No mirroring: a stored point (75, 40) at zoom 2 becomes a rectangle
                            // at (150, 80).
                            RowsInsertUpdate(bmp, i, (int)((px_X) * _zoom), (int)(px_Y * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "90":
                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_X * _zoom), (int)(px_Y * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "180":
                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            // A 180 turn puts the rectangle one element size up and left of the
                            // stored point.
                            RowsInsertUpdate(bmp, i, (int)((px_X - px_W) * _zoom), (int)((px_Y - px_H) * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "270":
                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(px_X * _zoom), (int)((px_Y - px_W) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }//switc 0
                }
                else if (dizi_1 == 1)
                {
                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    {
                        case "90":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            // A quarter-turned sheet maps (x, y) to (y, cx − size). x comes from
                            // the stored y and y from the distance to the right edge, so elements
                            // near the right edge end up near the top.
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
                    }//switc 1
                }
                else if (dizi_1 == 2)
                {

                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    {
                        case "180":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            // A half-turned sheet maps (x, y) to (cx, cy), the distances to the
                            // right and bottom edges, with the size taken off depending on the
                            // turn.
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
                    }//switc 2
                }
                else if (dizi_1 == 3)
                {

                    switch (dt_Picture.Rows[i]["Rotate"].ToString())
                    {
                        case "270":
                            bmp.RotateFlip(RotateFlipType.RotateNoneFlipNone);
                            // A three-quarter sheet maps (x, y) to (cy, x): the distance to the
                            // bottom edge becomes x, and the stored x becomes y.
                            RowsInsertUpdate(bmp, i, (int)(cy * _zoom), (int)(px_X * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "0":
                            bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cy - px_H) * _zoom), (int)(px_X * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                        case "90":
                            bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            RowsInsertUpdate(bmp, i, (int)((cy - px_W) * _zoom), (int)(px_X * _zoom), (int)(px_W * _zoom), (int)(px_H * _zoom));
                            break;
                        case "180":
                            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            RowsInsertUpdate(bmp, i, (int)(cy * _zoom), (int)((cx - px_W) * _zoom), (int)(px_H * _zoom), (int)(px_W * _zoom));
                            break;
                    }//switc 3
                }



            }
            catch (Exception) { }
        }//Metod

        /// <summary>
        /// Stores a copy of bmp scaled to siz_W × siz_H and a rectangle of the same size for
        /// element pcno, so Paint draws it unstretched. A zero or negative size, or a pcno of 50 or
        /// more, throws; the slot keeps its old contents and a message is shown.
        /// </summary>
        public static void RowsInsertUpdate(Bitmap bmp, int pcno, int ver, int hor, int siz_W, int siz_H)
        {
            try
            {
                _bitmapDizi[pcno] = new Bitmap(bmp, siz_W, siz_H);
                _rectangleDizi[pcno] = new Rectangle(ver, hor, siz_W, siz_H);
            }
            catch (Exception)
            {
                MessageBox.Show("Bu aralıklar desteklenmiyor kontrol edin");
            }
        }
        
        public static void binFileread(string fileName)
        {
            // Loading starts clean. The optional buzzer and drawer values drop to 0, so a file
            // without SOUND or CASHDRAWER lines writes neither back, and DataTableClear empties
            // the rows and the screen arrays.
            tb_Buzzer.Text = tb_CashEn.Text = tb_CashSt.Text = "0";
            DataTableClear();
            // Sums every SIZE height. In a file saved in Fis mode the three SIZE lines (for
            // example 50, 30 and 20 mm) add up to the full 100 mm label height.
            int t = 0;
            // Added to the y of every later element. It stays 0 until a REM :!BOL_DEG or REM
            // :!BOL_TOP line, then takes that divider's value, so elements after a divider line
            // are shifted down by it.
            int fpCalc = 0;
            pcadet = pcNo = 0;
            // Reads with windows-1254, the single-byte code page VaryantKoy writes.
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("windows-1254"));
            try
            {
                string line = "";
                while ((line = sr.ReadLine()) != null)
                {
                    // Each line is split both by commas and by spaces, and each command branch
                    // below uses whichever split fits its syntax.
                    string[] newline = line.Split(',');
                    string[] newline2 = line.Split(' ');

                    if (line.StartsWith("SIZE"))
                    {
                        // For "SIZE 72mm, 100mm" the space tokens are "72mm," and "100mm".
                        // Dropping three and two characters leaves 72 and 100.
                        trb_Ayar_H.Value = Convert.ToInt32(tb_Etiket_Genisligi.Text = newline2[1].Substring(0, newline2[1].Length - 3));
                        t += Convert.ToInt32(newline2[2].Substring(0, newline2[2].Length - 2)); ;
                        tb_Etiket_Boyu.Text = (trb_Ayar_V.Value = t).ToString();
                    }
                    if (line.StartsWith("GAP"))
                    {
                        tb_Gap.Text = line.Substring(4);
                    }
                    if (line.StartsWith("DENSITY"))
                    {
                        // The fixed Substring offsets skip the keyword and one space, for example
                        // 8 after "DENSITY ".
                        tb_Density.Text = line.Substring(8);
                    }
                    if (line.StartsWith("SPEED"))
                    {
                        tb_Speed.Text = line.Substring(6);
                    }
                    if (line.StartsWith("DIRECTION"))
                    {
                        // Only the exact text "1,0" after the keyword checks the direction box.
                        if (line.Substring(10) == "1,0")
                            chkb_Direction.Checked = true;
                        else
                            chkb_Direction.Checked = false;
                    }
                    if (line.StartsWith("REFERENCE"))
                    {
                        tb_Referance.Text = line.Substring(10);
                    }
                    if (line.StartsWith("CODEPAGE"))
                    {
                        tb_CodePage.Text = line.Substring(9);
                    }
                    if (line.StartsWith("OFFSET"))
                    {
                        // Keeps the text between "OFFSET " and the last two characters: "OFFSET
                        // 5mm" gives "5". Text that does not parse gives 0.
                        int.TryParse((line.Substring(7, line.Length - 9)), out int x);
                        tb_Offset.Text = x.ToString();
                    }
                    if (line.StartsWith("SET TEAR"))
                    {
                        // Only "ON" after the keyword checks the box; any other value unchecks it.
                        chkb_SetTearOn.Checked = line.Substring(9) == "ON" ? true : false;
                    }
                    if (line.StartsWith("SET PEEL"))
                    {
                        chkb_SetPeelOn.Checked = line.Substring(9) == "ON" ? true : false;
                    }
                    if (line.StartsWith("SOUND"))
                    {
                        // The second space-separated token is the buzzer value.
                        tb_Buzzer.Text = line.Split(' ')[1];
                    }
                    if (line.StartsWith("CASHDRAWER"))
                    {
                        // "CASHDRAWER 1,150,100" gives 150 for the start box and 100 for the end
                        // box.
                        tb_CashSt.Text = line.Split(',')[1];
                        tb_CashEn.Text = line.Split(',')[2];
                    }
                    if (line.StartsWith("REM DA-"))
                    {
                        // Everything after "REM DA-" is the label name.
                        tb_EtiketName.Text = line.Substring(7);
                    }
                    if (line.StartsWith("REM 1S"))
                    {
                        // "REM 1S_CM" is 9 characters. For "REM 1S_CM03_B05_M1---" the mode is
                        // "03", the wait time is the text between _B and _M ("05"), and the
                        // character after _M ("1") switches Fis mode on. A "--" at position 9
                        // gives mode 0 and wait 0.
                        cb_CalismaModu.SelectedIndex = Convert.ToInt16(line.Substring(9, 2) == "--" ? "0" : line.Substring(9, line.IndexOf("_B") - 9));
                    }
                    if (line.StartsWith("REM 1S"))
                    {
                        tb_BeklemeSuresi.Text = (line.Substring(9, 2) == "--" ? "0" : line.Substring(line.IndexOf("_B") + 2, line.IndexOf("_M") - line.IndexOf("_B") - 2));
                    }

                    // Checking these boxes raises chb_Update_Checked, so Fis mode rules apply
                    // while the file is still being read.
                    if (line.StartsWith("REM 1S"))
                    {
                        //Fiş modu burada aktif oluyor
                        chkb_Label_FisModu.Checked = chkb_CursorVisible.Checked = (line.Substring(line.IndexOf("_M") + 2, 1) == "1" ? true : false);
                    }
                    if (line.StartsWith("REM :!BOL_DEG"))
                    {
                        // Substring(20) skips "REM :!BOL_DEG" (13 characters) and seven dashes to
                        // reach the four-digit value: 0400 becomes 400, shown as 50.00mm. The
                        // value also becomes the new y offset.
                        fpCalc = BOL_DEG = Convert.ToInt32(line.Substring(20));
                        lb_Fis_Top.Text = (BOL_DEG / _pxSayisi).ToString("0.00mm");
                    }
                    if (line.StartsWith("REM :!BOL_TOP"))
                    {
                        fpCalc = BOL_TOP = Convert.ToInt32(line.Substring(20));
                        lb_Fis_Bottom.Text = (BOL_TOP / _pxSayisi).ToString("0.00mm");
                    }
                    // VARYANT Okuma Bölümü
                    #region Bu bölümde Varyantlar Okunuyor.
                    if (line.StartsWith("@") && line.Substring(6, 1) != "\u00A0")
                    {
                        // A line starting with @ carries a variable value. Its first four
                        // characters are matched against column 0 of _VariableTxt, and
                        // Substring(6, Length − 7) keeps the text between the first six characters
                        // and the last one. Scale mode runs it through Fonksiyon.TurBul first, and
                        // a non-breaking space as the seventh character skips the line.
                        for (int i = 0; i < ZensaTo._VariableTxt.GetLength(0); i++)
                        {
                            if (ZensaTo._VariableTxt[i, 0] == line.Substring(0, 4))
                            {
                                try
                                {
                                    if (ZensaTo.bool_ScaleMode)
                                    {
                                        ZensaTo._VariableTxt[i, 2] = Fonksiyon.TurBul(line, 0, false).PadRight(50, ' ').Substring(0, line.Length - 7);
                                    }
                                    else
                                    {
                                        ZensaTo._VariableTxt[i, 2] = line.Substring(6, line.Length - 7);
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    #endregion
                    #region  Text Okuma Bölümü
                    if (line.StartsWith("TEXT"))
                    {
                        // A TEXT line becomes a row of type @201 unless it contains ",@". In that
                        // case Tur is the code from the @ on, and the shown text is that code's
                        // current value from _VariableTxt column 2.
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        if (line.IndexOf(",@") > 0)
                        {
                            dt_Picture.Rows[pcadet]["Tur"] = line.Substring(line.IndexOf("@"));
                            ZensaTo.stPicNAME = _diziAra(line.Substring(line.IndexOf("@")), 2, 0);
                        }
                        else
                        {
                            dt_Picture.Rows[pcadet]["Tur"] = "@201";
                            string isim = "";
                            // Comma tokens from index 6 on are joined again, so commas inside the
                            // text survive. The outer quotes are then removed.
                            for (int i = 6; i < newline.Length; i++)
                            {
                                isim = isim + newline[i].ToString() + ",";
                            }
                            ZensaTo.stPicNAME = isim.Remove(isim.Length - 1);
                            ZensaTo.stPicNAME = ZensaTo.stPicNAME.Substring(1, ZensaTo.stPicNAME.Length - 2);
                        }
                        // The font token is quoted, so "3" becomes 3. Tokens 3, 4 and 5 are the
                        // rotation and the x and y scale.
                        int fnt = Convert.ToInt32(newline[2].Substring(1, newline[2].Length - 2));
                        int fntFSW = Convert.ToInt32(newline[4]);
                        int fntFSH = Convert.ToInt32(newline[5]);
                        dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                        // At rotation 90, x moves left by twice the height term from xy_multip.
                        // With font 3 and y scale 1 that is 2 × (int)(3 × 3.7795) = 22.
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(newline[0].Substring(5)) - (newline[3] == "90" ? (xy_multip(fnt, 0, fntFSH, ZensaTo.stPicNAME.Length, null) * 2) : 0);
                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(newline[1]) + fpCalc;
                        // Width is the per-font character width × x scale × text length: font 3, x
                        // scale 1 and 5 characters give (int)(2 × 5 × 3.7795) = 37.
                        dt_Picture.Rows[pcadet]["pW"] = xy_multip(fnt, fntFSW, 0, ZensaTo.stPicNAME.Length, null);
                        dt_Picture.Rows[pcadet]["pH"] = xy_multip(fnt, 0, fntFSH, ZensaTo.stPicNAME.Length, null);
                        dt_Picture.Rows[pcadet]["Rotate"] = newline[3];
                        dt_Picture.Rows[pcadet]["FsW"] = newline[4];
                        dt_Picture.Rows[pcadet]["FsH"] = newline[5];
                        dt_Picture.Rows[pcadet]["Font"] = fnt;
                        pcadet++;
                        // After each element pcNo equals pcadet, so after loading it is one past
                        // the last element.
                        pcNo = pcadet;
                    }
                    #endregion
                    #region Barcode Okuma Bölümü

                    if (line.StartsWith("BARCODE"))
                    {
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        // EAN13 barcodes get type @034 and font code 101, EAN128 barcodes type
                        // @535 and font 128. These codes select rows in the xy_multip table.
                        int fnt = 128;
                        string[] Token = line.Split('@');
                        if (line.IndexOf("EAN13") > 0)
                        {
                            ZensaTo.stPicNAME = _diziAra("BARKOD EAN13", 2, 1);
                            fnt = 101;
                            dt_Picture.Rows[pcadet]["Tur"] = "@034";
                        }
                        else if (line.IndexOf("EAN128") > 0)
                        {
                            fnt = 128;
                            string barkod = "";
                            string ar = "";
                            // Each @ token names a variable. The shown text joins their values,
                            // looked up with '+' removed, while Barkod keeps the raw tokens.
                            for (int j = 1; j < Token.Length; j++)
                            {
                                ar += _diziAra("@" + Token[j].Replace("+", ""), 2, 0);
                                barkod = barkod + "@" + Token[j];
                            }
                            dt_Picture.Rows[pcadet]["Barkod"] = barkod;
                            ZensaTo.stPicNAME = ar;
                            dt_Picture.Rows[pcadet]["Tur"] = "@535";
                        }
                        dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                        // Token 0 is "BARCODE x", and Substring(8) skips the keyword and the
                        // space. Token 3 goes to FsH, token 4 to Human, 5 to Rotate, 6 to FsW and
                        // 7 to Narrow. At rotation 90, x moves left by token 3 plus 12.
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(newline[0].Substring(8)) - (newline[5] == "90" ? Convert.ToInt32(newline[3]) + 12 : 0);
                        dt_Picture.Rows[pcadet]["pY"] = (Convert.ToInt32(newline[1]) + fpCalc);
                        dt_Picture.Rows[pcadet]["pW"] = xy_multip(fnt, Convert.ToInt32(newline[6]), 0, ZensaTo.stPicNAME.Length, null);
                        // Height adds 12 when Human is not 0 and is converted to screen pixels: 80
                        // with Human 1 gives (int)(92 × 0.125 × 3.7795) = 43.
                        dt_Picture.Rows[pcadet]["pH"] = (int)((Convert.ToInt32(newline[3]) + (newline[4] == "0" ? 0 : 12)) * _dot * _px);
                        dt_Picture.Rows[pcadet]["Rotate"] = newline[5];
                        dt_Picture.Rows[pcadet]["FsW"] = newline[6];
                        dt_Picture.Rows[pcadet]["FsH"] = newline[3];
                        dt_Picture.Rows[pcadet]["Font"] = fnt;
                        dt_Picture.Rows[pcadet]["Human"] = newline[4];
                        dt_Picture.Rows[pcadet]["Narrow"] = newline[7];
                        pcadet++;
                        pcNo = pcadet;
                    }
                    #endregion
                    #region QRCODE Okuma Kısmı 501
                    if (line.StartsWith("QRCODE"))
                    {

                        QRCode qr = new QRCode();

                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        dt_Picture.Rows[pcadet]["Tur"] = "@506";
                        string[] Token = line.Split('@');
                        string barkod = "";
                        string ar = "";
                        for (int j = 1; j < Token.Length; j++)
                        {
                            ar += _diziAra("@" + Token[j].Replace("+", ""), 2, 0);
                            barkod = barkod + "@" + Token[j];
                        }
                        if (line.IndexOf('"') > 0)
                        {
                            // The quoted part of the line becomes the @506 variable's value, or ""
                            // when the line has no quote. _diziAra with sn 5 gives that variable's
                            // row index.
                            ZensaTo._VariableTxt[Convert.ToInt32(_diziAra("@506", 5, 0)), 2] = line.Substring(line.IndexOf('"') + 1, (line.LastIndexOf('"') - (line.IndexOf('"') + 1)));
                        }
                        else
                        {
                            ZensaTo._VariableTxt[Convert.ToInt32(_diziAra("@506", 5, 0)), 2] = "";
                        }
                        dt_Picture.Rows[pcadet]["Barkod"] = barkod;
                        ZensaTo.stPicNAME = ar;
                        dt_Picture.Rows[pcadet]["Text"] = _diziAra("@506", 2, 0) + ZensaTo.stPicNAME;
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(newline[0].Substring(7));
                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(newline[1]) + fpCalc;
                        // Letters become numbers: L, M and Q give 0, 1 and 2 in FsW, and A, B and
                        // C give 0, 1 and 2 in FsH; any other letter gives 3.
                        dt_Picture.Rows[pcadet]["FsW"] = newline[2] == "L" ? 0 : newline[2] == "M" ? 1 : newline[2] == "Q" ? 2 : 3;
                        dt_Picture.Rows[pcadet]["Font"] = Convert.ToInt32(newline[3]);
                        dt_Picture.Rows[pcadet]["FsH"] = newline[4] == "A" ? 0 : newline[4] == "B" ? 1 : newline[4] == "C" ? 2 : 3;
                        dt_Picture.Rows[pcadet]["Rotate"] = newline[5];
                        // pW and pH start at 0; Guncelle_Zoom fills them from the generated QR
                        // bitmap.
                        dt_Picture.Rows[pcadet]["pW"] = dt_Picture.Rows[pcadet]["pH"] = 0;
                        pcadet++;
                        pcNo = pcadet;
                    }
                    #endregion
                    //PUTBMP Resim register
                    #region PutBMP Değeri
                    if (line.StartsWith("PUTBMP"))
                    {
                        // A PUTBMP line names an image stored in the same file.
                        // binFileread_Download finds its DOWNLOAD line and writes the byte size
                        // into Size; pcNo equals pcadet here, so it lands on this new row. picfnd2
                        // then cuts those bytes from the raw file.
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        // Tur is the code whose second column is "PUTBMP", or "0" if _VariableTxt
                        // has none.
                        dt_Picture.Rows[pcadet]["Tur"] = _diziAra(line.Split(' ')[0], 0, 1);
                        ZensaTo.stPicNAME = newline[2].Substring(1, newline[2].Length - 2);

                        binFileread_Download(fileName, "\"" + ZensaTo.stPicNAME);
                        try
                        {
                            Bitmap bmp = picfnd2(fileName, Convert.ToInt32(dt_Picture.Rows[pcadet]["Size"]));
                            _bitmapPutBmp[pcadet] = bmp;

                            // Placed at the file's x and y with no zoom, at the image's own pixel
                            // size. Guncelle_Zoom places it again afterwards.
                            RowsInsertUpdate(bmp, pcadet, Convert.ToInt32(newline[0].Substring(7)), Convert.ToInt32(newline[1]), bmp.Width, bmp.Height);

                            dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                            dt_Picture.Rows[pcadet]["pX"] = _rectangleDizi[pcadet].X;
                            dt_Picture.Rows[pcadet]["pY"] = _rectangleDizi[pcadet].Y + fpCalc;
                            dt_Picture.Rows[pcadet]["pW"] = _rectangleDizi[pcadet].Width;
                            dt_Picture.Rows[pcadet]["pH"] = _rectangleDizi[pcadet].Height;
                            pcadet++;
                            pcNo = pcadet;
                        }
                        catch (Exception)
                        {
                            // If the image cannot be found or decoded, the row is removed and
                            // pcadet does not advance, so the next element reuses the index.
                            dt_Picture.Rows[pcadet].Delete();
                            MessageBox.Show("Resim dosyası bulunamadı");
                        }
                    }
                    #endregion
                    //REVERSE ERASE
                    #region Reverse - Box - Erase Okuma Bölümü
                    if (line.StartsWith("REVERSE") || line.StartsWith("ERASE") || line.StartsWith("BOX"))
                    {
                        dt_Picture.Rows.Add();
                        dt_Picture.Rows[pcadet][0] = pcadet;
                        dt_Picture.Rows[pcadet]["Tur"] = _diziAra(newline2[0], 0, 1);
                        ZensaTo.stPicNAME = newline2[0];
                        dt_Picture.Rows[pcadet]["Text"] = ZensaTo.stPicNAME;
                        // The x value follows the keyword and a space, so "BOX 10" yields 10.
                        dt_Picture.Rows[pcadet]["pX"] = Convert.ToInt32(newline[0].Substring(newline2[0].Length + 1));
                        dt_Picture.Rows[pcadet]["pY"] = Convert.ToInt32(newline[1]) + fpCalc;
                        // BOX gives corner coordinates, while REVERSE and ERASE give width and
                        // height. "BOX 10,20,110,60,2" stores pW 100, pH 40 and FsW 2.
                        dt_Picture.Rows[pcadet]["pW"] = Convert.ToInt32(newline[2]) - (ZensaTo.stPicNAME == "BOX" ? Convert.ToInt16(newline[0].Substring(4)) : 0);
                        dt_Picture.Rows[pcadet]["pH"] = Convert.ToInt32(newline[3]) - (ZensaTo.stPicNAME == "BOX" ? Convert.ToInt16(newline[1]) : 0);
                        dt_Picture.Rows[pcadet]["FsW"] = (ZensaTo.stPicNAME == "BOX" ? Convert.ToInt32(newline[4]) : 0);
                        pcadet++;
                        pcNo = pcadet;
                    }
                    #endregion
                }
            }
            catch (Exception ex) { MessageBox.Show("TryCatch Hatası 27 : " + ex, "ElsatoEndüstriyel Tartı Sistemleri"); }
            // The reader closes after the catch, so a parse error stops reading at that line but
            // keeps the elements read so far. Those are then bound and rebuilt.
            sr.Close();
            dataGridView_grPic.DataSource = dt_Picture;
            // Builds every screen bitmap from the rows just read.
            Guncelle_Zoom();
        }

        /// <summary>
        /// Estimates an element's width or height in screen pixels as (a × x_multip × chrAdet + b ×
        /// y_multip) × _px, with a and b taken per font. Callers pass 0 for one multiplier to get
        /// one dimension: font 3, x scale 2 and 6 characters give (int)(24 × 3.7795) = 90. Font
        /// codes not in the table give 0.
        /// </summary>
        public static int xy_multip(int font, int x_multip, int y_multip, int chrAdet, string tur)
        {
            int px = 0;
            switch (font)
            {
                case 0:
                    px = (int)(((1.53 * (x_multip) * chrAdet) + (2.95 * (y_multip))) * _px);
                    break;
                case 1:
                    px = (int)(((1 * (x_multip) * chrAdet) + (1 * (y_multip))) * _px);
                    break;
                case 2:
                    px = (int)(((2 * (x_multip) * chrAdet) + (2.5 * (y_multip))) * _px);
                    break;
                case 3:
                    px = (int)(((2 * (x_multip) * chrAdet) + (3 * (y_multip))) * _px);
                    break;
                case 4:
                    px = (int)(((3 * (x_multip) * chrAdet) + (4 * (y_multip))) * _px);
                    break;
                case 5:
                    px = (int)(((4 * (x_multip) * chrAdet) + (5.5 * (y_multip))) * _px);
                    break;
                case 6:
                    px = (int)(((1.8 * (x_multip) * chrAdet) + (2.5 * (y_multip))) * _px);
                    break;
                case 7:
                    px = (int)(((2.7 * (x_multip) * chrAdet) + (3.5 * (y_multip))) * _px);
                    break;
                case 8:
                    px = (int)(((1.8 * (x_multip) * chrAdet) + (3 * (y_multip))) * _px);
                    break;
                case 9:
                    px = (int)(((1.8 * (x_multip) * chrAdet) + (2.5 * (y_multip))) * _px);
                    break;
                case 10:
                    px = (int)(((1.45 * (x_multip) * chrAdet) + (2.5 * (y_multip))) * _px);
                    break;
                case 101:
                    px = (int)(((0.95 * (x_multip) * chrAdet) + (0.16 * (y_multip))) * _px);
                    break;
                case 128:
                    px = (int)(((1.23 * (x_multip) * chrAdet) + (0.16 * (y_multip))) * _px);
                    break;
            }
            return px;
        }

        /// <summary>
        /// New arrays drop all screen bitmaps and rectangles. _bitmapPutBmp keeps its slots, which
        /// PUTBMP elements overwrite by index as they load.
        /// </summary>
        private static void DataTableClear()
        {
            _rectangleDizi = new Rectangle[50];
            _bitmapDizi = new Bitmap[50];
            Onceki_pcNo = pcNoDc = pcadet = pcNo = 0;
            picBackground.Refresh();
            dt_Picture.Clear();
            dataGridView_grPic.DataSource = dt_Picture;
        }

        /// <summary>
        /// Header text of the last image found; binFileread_Download overwrites it.
        /// </summary>
        private static string basla = "DOWNLOAD";
        /// <summary>
        /// Length of the header text between the matched start and the image bytes, not counting
        /// the three leading matched bytes, which picfnd2 adds.
        /// </summary>
        private static int picsizeadet = 11;
        //----------------------------------------------

        public static Bitmap picfnd2(string rdData, int lng)
        {
            // Scans the whole file for the first position where three fixed byte values are
            // followed by the first eleven bytes of PicArray. The image starts at that position +
            // 3 + picsizeadet: a name of 8 characters and a size of "1234" give picsizeadet 15, so
            // the data starts 18 bytes after the match. lng bytes are then copied from there and
            // decoded.
            byte[] aa = File.ReadAllBytes(rdData);
            picms = new MemoryStream();
            int adetcks = 0;
            for (int ir = 0; ir < aa.Length; ir++)
            {
                if (aa[ir] == 68 && aa[ir + 1] == 32 && aa[ir + 2] == 34 && aa[ir + 3] == PicArray[0]
                    && aa[ir + 4] == PicArray[1] && aa[ir + 5] == PicArray[2] && aa[ir + 6] == PicArray[3]
                    && aa[ir + 7] == PicArray[4] && aa[ir + 8] == PicArray[5] && aa[ir + 9] == PicArray[6]
                    && aa[ir + 10] == PicArray[7] && aa[ir + 11] == PicArray[8] && aa[ir + 12] == PicArray[9]
                    && aa[ir + 13] == PicArray[10])
                {
                    // With no match adetcks stays 0, so the copy starts at the beginning of the
                    // file.
                    adetcks = ir + picsizeadet + 3;
                    break;
                }
            }
            picms.Write(aa, adetcks, lng);
            picms.Position = 0;
            return new Bitmap(picms);
        }

        /// <summary>
        /// Prepares picfnd2 for one image. It finds the DOWNLOAD line whose name starts with
        /// logoName (which includes the opening quote), then records picsizeadet, the Size on row
        /// pcNo and the PicArray bytes. With several matching lines the last one wins, and with
        /// none these keep their old values.
        /// </summary>
        public static void binFileread_Download(string fileName, string logoName)
        {
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("windows-1254"));
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("DOWNLOAD " + logoName))
                {
                    string[] r = line.Split(',');
                    // The name without its quotes plus the size digits plus 3 covers the closing
                    // quote and both commas.
                    picsizeadet = (r[0].Substring(10, r[0].Length - 11)).Length + r[1].Length + 3;
                    dt_Picture.Rows[pcNo]["Size"] = r[1];
                    basla = r[0].Substring(10) + "," + r[1] + "," + r[2].Substring(0, 2);
                    PicArray = Encoding.UTF8.GetBytes(basla);
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Linear lookup in ZensaTo._VariableTxt. It takes rows whose column sc equals find and,
        /// for the last one, returns column sn (0–3), the length of column 3 (sn 4) or the row
        /// index (sn 5 or 6). No match, or an sn outside 0–6, returns "0", which callers that
        /// convert it treat as index 0.
        /// </summary>
        public static string _diziAra(string find, int sn, int sc)
        {
            string returnTxt = "0";
            for (int i = 0; i < ZensaTo._VariableTxt.GetLength(0); i++)//kullanılacak alan
            {
                if (ZensaTo._VariableTxt[i, sc] == find)
                {
                    switch (sn)//dönüş alanı
                    {
                        case 0:
                            returnTxt = ZensaTo._VariableTxt[i, 0];
                            break;
                        case 1:
                            returnTxt = ZensaTo._VariableTxt[i, 1];
                            break;
                        case 2:
                            returnTxt = ZensaTo._VariableTxt[i, 2];
                            break;
                        case 3:
                            returnTxt = ZensaTo._VariableTxt[i, 3];
                            break;
                        case 4:
                            returnTxt = ZensaTo._VariableTxt[i, 3].Length.ToString();
                            break;
                        case 5:
                            returnTxt = i.ToString();
                            break;
                        case 6:
                            returnTxt = i.ToString();
                            break;
                    }
                }
            }
            return returnTxt;
        }


        /// <summary>
        /// Places a bitmap for the current element from millimetre values multiplied by _px and
        /// zoom: pX 10 at zoom 2 gives (int)(10 × 3.7795 × 2) = 75.
        /// </summary>
        public static void bmpCreate(Bitmap bmp, string filename, int pX, int pY, int pW, int pH)
        {
            RowsInsertUpdate(bmp, pcNo, (int)(pX * _px * _zoom), (int)(pY * _px * _zoom), (int)(pW * _px * _zoom), (int)(pH * _px * _zoom));
            // The source image is kept at twice the mm size with no zoom, and Guncelle_Zoom
            // rescales it from here.
            _bitmapPutBmp[pcNo] = new Bitmap(bmp, (int)(pW * _px * 2), (int)(pH * _px * 2));
            dataGridView_grPic.DataSource = dt_Picture;
            picBackground.Refresh();
            labelciz();
        }

        /// <summary>
        /// Packs the three arrays by dropping slots whose screen bitmap is null, keeping their
        /// order: {A, null, C} with pcadet 3 becomes {A, C, null}. Column 0 of each row is
        /// renumbered to its new index.
        /// </summary>
        public static void arraysort()
        {
            Bitmap[] bitmapDizi_TMP = new Bitmap[pcadet];
            Bitmap[] _bitmapPutBmp2 = new Bitmap[pcadet];
            Rectangle[] _rectangleDizi2 = new Rectangle[pcadet];
            try
            {
                int j = 0;//yeni dizi ile başka bir diziye aktarıyor

                for (int i = 0; i < pcadet; i++)
                {
                    if (_bitmapDizi[i] != null)
                    {
                        bitmapDizi_TMP[j] = _bitmapDizi[i];
                        _bitmapPutBmp2[j] = _bitmapPutBmp[i];
                        _rectangleDizi2[j++] = _rectangleDizi[i];
                    }
                }
                // Writes the packed arrays back over the first pcadet slots, which also clears the
                // now-empty tail slots.
                for (int i = 0; i < pcadet; i++)//Geri yazıyor
                {
                    _bitmapDizi[i] = bitmapDizi_TMP[i];
                    _bitmapPutBmp[i] = _bitmapPutBmp2[i];
                    _rectangleDizi[i] = _rectangleDizi2[i];
                    dt_Picture.Rows[i][0] = i;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds a new dt_Picture with 17 columns. Code reads column 0 (the element number) and
        /// the grid widths by position, so the column order matters.
        /// </summary>
        public static void tablo()
        {
            #region tablo Picture
            dt_Picture = new System.Data.DataTable();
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
            dataGridView_grPic.DataSource = dt_Picture;
            dataGridView_grPic.RowHeadersWidth = 30;
            dataGridView_grPic.ColumnHeadersHeight = 30;
            dataGridView_grPic.Columns[0].Width = 30;
            dataGridView_grPic.Columns[1].Width = 100;
            dataGridView_grPic.Columns[2].Width = 60;
            dataGridView_grPic.Columns[3].Width = 30;
            dataGridView_grPic.Columns[4].Width = 30;
            dataGridView_grPic.Columns[5].Width = 30;
            dataGridView_grPic.Columns[6].Width = 30;
            dataGridView_grPic.Columns[7].Width = 30;
            dataGridView_grPic.Columns[8].Width = 30;
            dataGridView_grPic.Columns[9].Width = 30;
            dataGridView_grPic.Columns[10].Width = 30;
            dataGridView_grPic.Columns[11].Width = 50;
            dataGridView_grPic.Columns[12].Width = 50;
            dataGridView_grPic.Columns[13].Width = 30;
            dataGridView_grPic.Columns[14].Width = 30;
            dataGridView_grPic.Columns[15].Width = 200;
            dataGridView_grPic.Columns[16].Width = 150;
            // With no blank new-row line, the grid's RowCount equals the number of elements, which
            // the selection and delete code rely on.
            dataGridView_grPic.AllowUserToAddRows = false;
            #endregion
        }

        /// <summary>
        /// Adds every .bin file in the folder to the list with its name, label name, size and
        /// last-write time. The extension test is case-sensitive, so .BIN files are left out.
        /// </summary>
        public static void FileDirector(string dizin)
        {
            foreach (string d in Directory.GetFiles(dizin))
            {
                FileInfo fi = new FileInfo(d);
                if (fi.Extension == ".bin")
                {
                    string filename = fi.Name;
                    long size = fi.Length;
                    DateTime creationTime = fi.LastWriteTime;

                    ListViewItem li = new ListViewItem(filename);

                    // Only names starting with the prefix tested here get their label name from
                    // the REM DA- line and set labelnumber from characters 7–9. A name shorter
                    // than six characters makes Substring throw, which ListViewSelect swallows,
                    // ending the listing at that file.
                    if (fi.Name.Substring(0, 6) == "RP80VI")
                    {
                       li.SubItems.Add(binFilereadLabelName(ZensaTo.Klasor_Label + "\\" + filename));
                       labelnumber = Convert.ToInt32(fi.Name.Substring(7, 3));
                    }
                    else
                    {
                       li.SubItems.Add(" ");
                    }
                    li.SubItems.Add(size.ToString("#,##0"));
                    li.SubItems.Add(creationTime.ToString("dd.MM.yyyy HH:mm"));

                    lV_Label.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Reads the whole file and returns the text after the last REM DA- line, or "" if there is
        /// none.
        /// </summary>
        private static string binFilereadLabelName(string fileName)
        {
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("windows-1254"));
            string line = "";
            string t = "";
            while ((line = sr.ReadLine()) != null)
            {

                if (line.StartsWith("REM DA-"))
                {
                    t = line.Substring(7);
                }
            }
            sr.Close();
            return t;
        }


        /// <summary>
        /// Places the Fis panel right of the sheet and sets the handles and lines from BOL_DEG and
        /// BOL_TOP, the reverse of the MouseMove conversion. BOL_DEG 400 at zoom 1 gives (int)(400
        /// ÷ 2.128) = 187, so the handle Top is 177 and the line Top 207. The handle icons are
        /// rebuilt from the image list on each call.
        /// </summary>
        public static void panel_Fis_Control()
        {
            Bitmap bmp = new Bitmap(ZensaTo.ImageList_Icons.Images[5]);
            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            pictureBox_Top_Cursor.Image = bmp;
            bmp = new Bitmap(ZensaTo.ImageList_Icons.Images[6]);
            bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            pictureBox_Bottom_Cursor.Image = bmp;
            int exPage_X = (int)(Convert.ToInt32(tb_Etiket_Genisligi.Text) * _px * _zoom);
            int exPage_Y = (int)(Convert.ToInt32(tb_Etiket_Boyu.Text) * _px * _zoom);

            panel_Fis.Location = new Point(exPage_X + 25, 20);
            panel_Fis.Size = new Size(70, exPage_Y);

            // The divider lines span the sheet width, taken from picBackground after labelciz has
            // resized it.
            int setTop = (int)(BOL_DEG / (_pxSayisi * _mm) * _zoom);
            pictureBox_Top_Cursor.Top = setTop - 10;
            pn_Top_Cursor.Top = setTop + 20;
            setTop = (int)(BOL_TOP / (_pxSayisi * _mm) * _zoom);
            pictureBox_Bottom_Cursor.Top = setTop - 10;
            pn_Bottom_Cursor.Top = setTop + 20;

            pn_Top_Cursor.Size = new Size(picBackground.Width, 2);
            pn_Bottom_Cursor.Size = new Size(picBackground.Width, 2);
        }
        #region StartMessage

        /// <summary>
        /// Builds the complete file content in a new PutBmp, in this order: a command header from
        /// the settings, the variable block, the element data, in Fis mode the two sections from
        /// Fis_Etiket, and the embedded images. With PrintType "USB" the images go before the
        /// element data; any other value, null included, puts them last.
        /// </summary>
        public static void DP301_Send_grfik(int statu, string PrintType, string[] LblFormat, string[] LblText)
        {
            PutBmp = new MemoryStream();
            int height = 0;
            // Height in printer units: BOL_DEG in Fis mode, otherwise label mm × 8 (100 mm gives
            // 800). The SIZE line divides it back, so BOL_DEG 50 writes a 6mm height.
            if (chkb_Label_FisModu.Checked)
            {
                height = BOL_DEG;
            }
            else
            {
                height = (Convert.ToInt32(tb_Etiket_Boyu.Text) * _pxSayisi);
            }

            // The REM DA- and REM 1S lines hold the editor's own settings, and binFileread parses
            // their exact layout: mode as two digits after _CM, wait after _B, Fis flag after _M.
            // Mode 3, wait 5 and Fis on give REM 1S_CM03_B05_M1---.
            string startMessage = "<ESC>@\r\n" +
                                 "CODEPAGE " + tb_CodePage.Text + "\r\n" +
                                 "SIZE " + tb_Etiket_Genisligi.Text + "mm, " + (height / _pxSayisi).ToString() + "mm\r\n" +
                                 "GAP " + (chkb_Label_FisModu.Checked ? "0,0mm" : "3mm,0mm") + "\r\n" +
                                 "DENSITY " + tb_Density.Text + "\r\n" +
                                 "DIRECTION " + (chkb_Direction.Checked ? "1,0" : "0,0") + "\r\n" +
                                 "REFERENCE " + tb_Referance.Text + "\r\n" +
                                 "OFFSET " + tb_Offset.Text + "mm\r\n" +
                                 "SET TEAR " + (chkb_SetTearOn.Checked ? "ON" : "OFF") + "\r\n" +
                                 "SET PEEL " + (chkb_SetPeelOn.Checked ? "ON" : "OFF") + "\r\n" +
                                 (tb_Buzzer.Text == "0" ? "" : "SOUND " + tb_Buzzer.Text + "\r\n") +
                                 "CLS\r\n" +
                                 (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                                 (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                                 "REM DA-" + tb_EtiketName.Text + "\r\n" +
                                 "REM 1S_CM" + cb_CalismaModu.SelectedIndex.ToString("00") + "_B" + tb_BeklemeSuresi.Text.PadLeft(2, '0') + "_M" + (chkb_Label_FisModu.Checked ? 1 : 0) + "---\r\n";

            // The order of these writes is the order in the file; the REM 1E line follows the
            // first section's variable block.
            VaryantKoy(startMessage);
            VaryantKoy(Fonksiyon.Varyantlar(0, height, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 1E--------------\r\n");
            //---------------BinaryData---------------------   
            if (PrintType == "USB")
            {
                Fonksiyon.BmpResimKoy(0, height, dt_Picture, _bitmapPutBmp);
            }
            //-----------------------------------
            VaryantKoy(Fonksiyon.DataVerileri(0, height, ZensaTo._VariableTxt, dt_Picture, SeriComPort.chkb_ComportDataYonlendir.Checked));

            //----- FİŞ MODU
            if (chkb_Label_FisModu.Checked)
            {
                Fis_Etiket();
            }
            //-------------------------
            if (PrintType != "USB")
            {
                Fonksiyon.BmpResimKoy(0, height, dt_Picture, _bitmapPutBmp);
            }
        }

        /// <summary>
        /// Splits the label into three stacked sections and writes one block for each. With L 100
        /// mm, BOL_DEG 400 and BOL_TOP 640, M starts at 50 and S at 80. S becomes 100 − 80 = 20, M
        /// becomes 100 − 50 − 20 = 30, and L becomes 100 − 50 = 50. The first section (from
        /// DP301_Send_grfik) is 50 mm, the second 30 mm and the third 20 mm, and (L + M + S) × 8 =
        /// 800 is the end of the label.
        /// </summary>
        public static string Fis_Etiket()
        {
            int L = Convert.ToInt32(tb_Etiket_Boyu.Text);//mm
            int M = BOL_DEG / _pxSayisi;//mm
            int S = BOL_TOP / _pxSayisi;//mm
            S = L - S;
            M = L - M - S;
            L = L - (M + S);
            // binFileread reads this line with Substring(20), so the seven dashes and the
            // four-digit padding matter: 400 is written as 0400.
            string Tamamla_1 = "\r\nREM :!BOL_DEG-------" + BOL_DEG.ToString().PadLeft(4, '0') + "\r\n" +
                              "SIZE " + tb_Etiket_Genisligi.Text + "mm, " + M + "mm\r\n" +
                              "CLS \r\n" +
                              (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                              (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                              "REM 2S_CM00_B00------\r\n";
            VaryantKoy(Tamamla_1);
            // Each section hands its start and end in printer units to the variable and data
            // builders: 0 to BOL_DEG, BOL_DEG to BOL_TOP, and BOL_TOP to the label end.
            VaryantKoy(Fonksiyon.Varyantlar(BOL_DEG, BOL_TOP, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 2E--------------\r\n");
            VaryantKoy(Fonksiyon.DataVerileri(BOL_DEG, BOL_TOP, ZensaTo._VariableTxt, dt_Picture, SeriComPort.chkb_ComportDataYonlendir.Checked));
            string strTmp = "\r\n" +
                            "REM :!BOL_TOP-------" + BOL_TOP.ToString().PadLeft(4, '0') + "\r\n" +
                            "SIZE " + tb_Etiket_Genisligi.Text + "mm, " + S + "mm\r\n" +
                            "CLS \r\n" +
                            (tb_Buzzer.Text == "0" ? "" : "BEEP\r\n") +
                            (tb_CashSt.Text == "0" ? "" : "CASHDRAWER 1," + tb_CashSt.Text + "," + tb_CashEn.Text + "\r\n") +
                            "REM 3S_CM00_B00------\r\n";
            VaryantKoy(strTmp);
            // The third section ends at the full label height, (L + M + S) × 8.
            VaryantKoy(Fonksiyon.Varyantlar(BOL_TOP, (L + M + S) * _pxSayisi, ZensaTo._VariableTxt, dt_Picture));
            VaryantKoy("REM 3E--------------\r\n");
            VaryantKoy(Fonksiyon.DataVerileri(BOL_TOP, (L + M + S) * _pxSayisi, ZensaTo._VariableTxt, dt_Picture, SeriComPort.chkb_ComportDataYonlendir.Checked));
            return strTmp;
        }

        /// <summary>
        /// Appends text to PutBmp as windows-1254 bytes, converted from UTF-16 with
        /// Encoding.Convert.
        /// </summary>
        public static void VaryantKoy(string _vrynt)
        {
            byte[] printData;

            Encoding Win1254Encoding = Encoding.GetEncoding("windows-1254");
            Encoding unicodeString = Encoding.Unicode;
            printData = unicodeString.GetBytes(_vrynt);
            byte[] Win1254Encplus2oding = Encoding.Convert(unicodeString, Win1254Encoding, printData);
             
            // The byte count written is the string's length. That matches the converted bytes
            // because windows-1254 uses one byte per character.
            PutBmp.Write(Win1254Encplus2oding, 0, _vrynt.Length);
        }
        /// <summary>
        /// Writes all of PutBmp to the label folder, replacing any file with that name. WriteTo
        /// copies the whole buffer whatever the stream Position is.
        /// </summary>
        public static void FileCreate(string FileNameBin, string Picture)
        {
            FileStream fs = File.Open(ZensaTo.Klasor_Label + "\\" + FileNameBin, FileMode.Create);
            PutBmp.WriteTo(fs);
            fs.Flush();
            fs.Close();
        }
        #endregion
#endregion
    }
}
