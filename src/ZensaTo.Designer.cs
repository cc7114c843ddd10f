using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Drawing;
using System.Media;
using System.Net.Sockets;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Data.OleDb;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        public static string stPicNAME = "BELVEVEL";
        public static string DbPass = "DB_PASSWORD_PLACEHOLDER";
        public static string MesajBaslik ="Elsato Endüstriyel Tartı Sistemleri";

        public static string[] _CalismaModu = { "Agirlik Modu", "Fiyatli Modu", "Sayicili Modu", "Fiyat hesaplama Modu", "Adet hesaplama  Modu", "Surekli Mod", "Cift Darali Carf", "Urun Sayma Modu CARF" };
        public static string[] _SetAyar = { "Oparator", "Kalite Kontrol", "Text Alanı", " Rezerv", "Set Kayıt", "Set Oku", "Etiket adi", "Adres Alanı" };
        public static string[] _TextStr = { "Sıra No", "Ürün Adı", "Grup", "Ürün Kodu", "Menşei", "Son Kullanma Tarihi", "Fiyatı", "Birim Ağırlık", "Barkod Formu", "RenlaNex Formatı", "Lot No", "Açıklama 1", "Açıklama 2", "Açıklama 3", "Açıklama 4", "Açıklama 5", "Açıklama 6", "Açıklama 7", "Açıklama 8", "Açıklama 9", "Açıklama 10", "Dosya Adı", "Toplam Karekter", "İşaret Başlangıcı", "Karekter Adedi", "ALAN SECİMİ", "ONAYLA", "Satır Girişi", "Text Ayıkla" , "Boş ", "Alt Limit", "Ust Limit" };
        public static string[] _StrRaporCikti = { "Toplam Ağırlık-kg", "Tartim sayısı", "Ortalama Ağırlık-kg", "Min.Ağırlık-kg", "Max.Ağırlık-kg" ,"1","2","3","4","5"};
        public static string[] _StrRapor = { "No", "SAAT", "TARİH", "ÜRÜN ADI", "ÜRÜN KODU", "LOT NO", "OPARATÖR ADI", "BÜRÜT", "DARA", "NET_kg", "1", "2", "3", "N", "Adet", "Avaraj", "Fyt", "Brm", "Tplm", "Agirlik", "Tartim Sayisi", "A", "Musteri","Metre" };


        public static string[,] _VariableTxt = {
                                { "@502","PUTBMP","PUTBMP","50","PUTBMP" } ,//Resim Koyma komutu
                                { "@503", "BOX","BOX","3","BOX"},//Kutu çizme kodu
                                { "@504","REVERSE","REVERSE","3","REVERSE" } , //Etiket içeriğini ters alma komutu
                                { "@505","ERASE","ERASE","3","ERASE" } , //Alan içini  silme komutu
                                { "@201","TEXT","TEXT","80","TEXT" } ,
                                { "@000","ÜRÜN ADI","URUN ADI","16","URUN ADI3" } ,
                                { "@001","ÜRÜN KODU","123456789012","12","123456789012" } ,
                                { "@002","ORİGİN","ORIGIN","10","ORIGIN" } ,
                                { "@003","LOT NO","1234","4","1234" } ,
                                { "@004","FIS NO","12345","5","12345" } ,
                                { "@005", "ADRES", "ADRES", "48", "ADRES" },
                                { "@006","GRUP","123","3","123" } ,
                                { "@007","FİYATI","10000000","8","10000000" } ,
                                { "@008", "OPARATOR", "OPARATOR_X","48", "OPARATOR_X" },
                                { "@009","Fonk_TEXT_01","Fonk_TEXT_01","48","Fonk_TEXT_01" } ,
                                { "@010","ACIKLAMA -1","ACIKLAMA -1","48","ACIKLAMA -1" } ,
                                { "@011","ACIKLAMA -2","ACIKLAMA -2","48","ACIKLAMA -2" } ,
                                { "@012","ACIKLAMA -3","ACIKLAMA -3","48","ACIKLAMA -3" } ,
                                { "@013","ACIKLAMA -4","ACIKLAMA -4","48","ACIKLAMA -4" } ,
                                { "@014","ACIKLAMA -5","ACIKLAMA -5","48","ACIKLAMA -5" } ,
                                { "@015","ACIKLAMA -6","ACIKLAMA -6","48","ACIKLAMA -6" } ,
                                { "@016","ACIKLAMA -7","ACIKLAMA -7","48","ACIKLAMA -7" } ,
                                { "@017","ACIKLAMA -8","ACIKLAMA -8","48","ACIKLAMA -8" } ,
                                { "@018","ACIKLAMA -9","ACIKLAMA -9","48","ACIKLAMA -9" } ,
                                { "@019","ACIKLAMA -10","ACIKLAMA -10","48","ACIKLAMA -10" } ,
                                { "@020","Fonk_TEXT_02","Fonk_TEXT_02","48","Fonk_TEXT_02" } ,
                                { "@021","Fonk_TEXT_03","Fonk_TEXT_03","48","Fonk_TEXT_03" } ,
                                { "@022","Fonk_TEXT_04","Fonk_TEXT_04","48","Fonk_TEXT_04" } ,
                                { "@023","Fonk_TEXT_05","Fonk_TEXT_05","48","Fonk_TEXT_05" } ,
                                { "@024","0 DARA1 DEĞERİ","12345678","13","12345678" } ,
                                { "@025","1 DARA2 DEĞERİ","12345678","13","12345678" } ,
                                { "@026","2 DARA1 SAYISI","12345678","13","12345678" } ,
                                { "@027","3 DARA2 SAYISI","12345678","13","12345678" } ,
                                { "@028","4 KASADAKİ ÜRÜN SAYISI","12345678","8","12345678" } ,
                                { "@029","5 KASA SAYISI","12345678","8","12345678" } ,
                                { "@030", "SON KULLANMA SAATİ","12:12:12","8","12:12:12" },
                                { "@031","SAAT","12:12:12","8","12:12:12" } ,
                                { "@032","TARİH","12-12-2016","10","12-12-2016" } ,
                                { "@033","SON KULLANMA TARİHİ","12-12-2016","10","12-12-2016" } ,
                                { "@034","BARKOD EAN13","1234567890123","12","1234567890123" } ,
                                { "@535","BARKOD EAN128","","100","" } ,
                                { "@036","0 BÜRÜT-0","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@037","1 DARA-0","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@038","2 NET-0","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@039","TOPLAM","12345678","20","12345678" } ,
                                { "@042","BİRİM AĞIRLIK","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@043","TOPLAM ADET","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@040","PARCA SAYISI","0001","4","0001" } ,
                                { "@041","SIRA NO","001","3","0001" } ,
                                { "@044","Adres Alanı 1D","Adres Alanı 1D","48","Adres Alanı 1D" } ,
                                { "@045","Adres Alanı 2D","Adres Alanı 2D","48","Adres Alanı 2D" } ,
                                { "@046","Adres Alanı 3D","Adres Alanı 3D","48","Adres Alanı 3D" } ,
                                { "@047","EAN128 Tarih","GGAAYYYY","10","GGAAYYYY" } ,
                                { "@048","EAN128 Net","-1234.56bbbbb","20","-1234.56bbbbb" } ,
                                { "@049","GENEL TOPLAM","12345678","20","12345678" } ,
                                { "@506","QRCODE","TEXT","80","TEXT" } ,
                                { "@035","Rezerve1","Rezerve2","100","TEXT3" }
                            };

        /// <summary>
        /// These controls are static, so one set is shared by every instance of the form. A control
        /// can have only one parent, so adding it to a second container removes it from the first.
        /// </summary>
        public static Button[] bt_Ust_ = new Button[11];
        public static Panel pn_ButtonUst2 = new Panel();
        public static Label lb_ButtonUst2 = new Label();

        /// <summary>
        /// Static tables shared across the program. Any code holding the reference sees rows added
        /// or cleared elsewhere.
        /// </summary>
        public static System.Data.DataTable dt_lng = new System.Data.DataTable();
        public static System.Data.DataTable dt_Msg = new System.Data.DataTable();
        public static System.Data.DataTable dt_PluIn = new System.Data.DataTable();

        /// <summary>
        /// Created once, when the class's static fields initialize, and shared by every instance of
        /// the form.
        /// </summary>
        public static TextAyikla frmTextAyikla = new TextAyikla();
        public enum en_WorkMode : int
        {
            Dp301 = 0,
            Dp401 = 1,
        }



        public static ComboBox cb_DP_Mod = new ComboBox();
        public static ProgressBar prgbar = new ProgressBar();
        public static ImageList ImageList_Icons = new ImageList();

        public static bool excel_wps = true;
        public static bool bool_DateTime_MMddyyyy = true;
        public static int beklemeSuresi = 2000;
        public static int language = 2;
        public static double Max_Cm = 110;

        public static int label_SelItemNo = 0;
        public static int yazicimoduIndex = 0;
        public static bool Mdb_Sql = true;
        /// <summary>
        /// The trailing backslash lets a file name be appended directly.
        /// </summary>
        public static string Dll_Klasor = "dlls\\";
        public static string Klasor_Label_tb = "Label";
        public static string tbl_Plu_db = "PLU_01";
        public static string tbl_Plu_sql = "SqlTable";
        /// <summary>
        /// Static fields initialize in textual order, so Klasor_Label_tb must stay above this line.
        /// Otherwise Klasor_Label would be null.
        /// </summary>
        public static string Klasor_Label = Klasor_Label_tb;
        public static string SonChr = "_?!&";

        public static string ln_RP80VI = "RP80VI_";
        public static int tabMod = 0;
        public static int PortMod = 0;
        /// <summary>
        /// volatile makes every read see the latest write from any thread. It does not make
        /// check-then-set sequences atomic.
        /// </summary>
        public static volatile bool bool_PluUpdate = false;

        public static bool bool_ScaleMode = false;
        public static ToolStripStatusLabel tSSlb_DbFileName = new ToolStripStatusLabel();
        public static ToolStripStatusLabel tlS_Point = new ToolStripStatusLabel();
        public static ToolStripStatusLabel tlS_TabMod = new ToolStripStatusLabel();
        public static ToolStripStatusLabel tlS_TabloRapor = new ToolStripStatusLabel();

        public static string Gelen = string.Empty;
        public static string Serial_data = "";
        public static int BufByte = 240;
        private static bool KayitSon = false;
        public static string strsplCon = "550,400,150,550,400,150,1000,700,200,200,200";

        public static int FromSizeW = 0;
        public static int FromSizeH = 0;

        public static bool TestDosyaYollama = false;
        private static bool acik = false;
        public static string[] _istatislik = { "", "", "", "", "" };
        /// <summary>
        /// Indexed by en_LogMsgType, so this array and that enum both need 10 entries in the same
        /// order. For example, Error = 4 gives Red.
        /// </summary>
        public static Color[] LogMsgTypeColor = { Color.Blue, Color.Green, Color.Black, Color.Orange, Color.Red, Color.Pink, Color.SlateGray, Color.CadetBlue, Color.DarkSeaGreen, Color.Aquamarine };

        /// <summary>
        /// Members 0–9 line up with the first ten headings in _StrRapor. For example, brut = 7 is
        /// "BÜRÜT" and net1 = 9 is "NET_kg".
        /// </summary>
        public enum en_recData : int
        {
            idNo = 0,
            time = 1,
            date = 2,
            plu1 = 3,
            Pcod = 4,
            dend = 5,
            oprt = 6,
            brut = 7,
            tara = 8,
            net1 = 9,
            poi1 = 10,
            poi2 = 11,
            poi3 = 12,
            poi4 = 13,
            opt1 = 14,
            must = 15,
            BLim = 16,
            TLim = 17,
            Ccod = 18
        }
public enum en_Mode : int
        {
            Agirlikli = 0,
            Fiyatli = 1,
            Sayicili = 2,
            YaziciFiyat = 3,
            YaziciSayici = 4,
            YaziciSurekli = 5
        }

        /// <summary>
        /// The indicator models the top buttons tell apart, by their place in cb_ScaleModel
        /// (ScaleControl.en_IndicatorName).
        /// </summary>
        public enum en_ScaleModels : int
        {
            MobileScaleTwin = Class.Scale.ScaleControl.en_IndicatorName.MobileScaleTwin
        }

        /// <summary>
        /// The four standard QR error-correction levels, from least recovery (L) to most (H).
        /// </summary>
        public enum en_ECorr : int
        {
            L = 0x00,
            M = 0x01,
            Q = 0x02,
            H = 0x03
        }

        /// <summary>
        /// Each value is an image index in ımageList1, set by SetKeyName in InitializeComponent.
        /// For example, Elsato = 0x08 is "Elsato_Logo_001.png". Reordering the image list
        /// changes what each member shows.
        /// </summary>
        public enum en_logoImg : int
        {
            Plus = 0x00,
            Refresh = 0x01,
            Minus = 0x02,
            SdCard = 0x03,
            RP80VI = 0x04,
            ArrowUpBlue = 0x05,
            ArrowUpOrg = 0x06,
            PrfTool = 0x07,
            Elsato = 0x08,
            Task = 0x09,
            delete = 0x0A,
        }

        public enum en_PortStatu : int
        {
            TCP_Kapali = 0,
            DosyaOku = 1,
            DosyaYaz = 2,
            SatirOku = 3,
            SatirYaz = 4
        }
        public enum en_Variale : int // Etiket Deðiþkenleri
        {
            PUTBMP = 0x00, //@502
            BOX = 0x01,
            QREVERSE = 0x02,
            ERASE = 0x03,
            TEXT = 0x04,

            ÜRÜN_ADI = 0x05,
            ÜRÜN_KODU = 0x06,
            ORİGİN = 0x07,
            LOT_NO = 8,
            FIS_NO = 9,
            Address=10,
            Grup = 11,
            Fiyatı = 12,
            Oparatör = 13,
            Fonk_TEXT_01 = 14,
            ACIKLAMA_1 = 15,
            ACIKLAMA_2 = 16,
            ACIKLAMA_3 = 17,
            ACIKLAMA_4 = 18,
            ACIKLAMA_5 = 19,
            ACIKLAMA_6 = 20,
            ACIKLAMA_7 = 21,
            ACIKLAMA_8 = 22,
            ACIKLAMA_9 = 23,
            ACIKLAMA_10 = 24,
            Fonk_TEXT_02 = 25,
            Fonk_TEXT_03 = 26,
            Fonk_TEXT_04 = 27,
            Fonk_TEXT_05 = 28,
            Dara1 = 29,
            Dara2 = 30,
            Dara_Sayısı1 = 31,
            Dara_Sayısı2 = 32,
            Ürün_Sayısı = 33,
            Kasa_Sayısı = 34,
            Son_Kullanma_Saati = 35,
            Saat = 36,
            Tarih = 37,
            Son_Kullanam_Tarihi = 38,
            Barkod_EAN13 = 39,
            Barkod_EAN128 = 40,
            Bürüt = 41,
            Dara = 42,
            Net = 43,
            Toplam = 44,


            BİRİM_AĞIRLIK = 45,
            TOPLAM_ADET = 46,
            PARCA_SAYISI = 47,
            SIRA_NO = 48,
            Adres_Alanı_1D = 49,
            Adres_Alanı_2D = 50,
            Adres_Alanı_3D = 51,
            EAN128_Tarih = 52,
            EAN128_Net = 53,
            GENEL_TOPLAM = 54,
            QRCODE = 55,
            Rezerve1 = 56


        }
       
        /// <summary>
        /// Values 0–9 index LogMsgTypeColor. A new member needs a new color there too, or the color
        /// lookup goes out of range.
        /// </summary>
        public enum en_LogMsgType : int
        {
            Incoming = 0,
            Outgoing = 1,
            Normal = 2,
            Warning = 3,
            Error = 4,
            Break = 5,
            Pause = 6,
            Sleep = 7,
            Mesaj = 8,
            Connect = 9
        }
        /// <summary>
        /// The first five values match the order the tab pages are added in InitializeComponent:
        /// TestGrafik, UrunKayit, Seting, Rapor, PortSeting. Values 9 and 14–20 are unused.
        /// PluRecort is 21 and PluPrint is 22.
        /// </summary>
        public enum en_TabMod
        {
            Label = 0,
            Plu = 1,
            System = 2,
            Rapor = 3,
            Connect = 4,
            DP411 = 5,
            Port = 6,
            Scale = 7,
            Doner = 8,
            ConnectDocument = 10,
            RaporDocument = 11,
            SystemDocument = 12,
            PluDocument = 13,
            PluRecort = 13+8,
            PluPrint = 13+9, // 22
            SystemPrint=31,
            RaporPrint=41,

            // Screens named by UstButonVisible and the button handlers; each value is the tabMod
            // that selects it (the *_Icerik names are the tab indexes tabcontrol assigns).
            Label_Icerik = 0,
            Plu_Icerik = 1,
            System_Icerik = 2,
            Connect_Icerik = 3,
            Rapor_Icerik = 4,
            System_Ayarları_Ekran = 2,
            Report2_Ekran = 3,
            Connect_Ekran = 4,
            OptionalPlu_Write_Ekran = 10,
            Rapor_Yazdirma_Ekran_Classic = 11,
            Rapor_Kategori_Ekran_Classic = 12,
            Rapor_Kategori_Ekran = 13,
            Plu_Write_Ekran = 21,
            Plu_Rapor_Ekran = 22,
            Rapor_Ekran = 31,
            Report2_Ekran_Salter = 41,
            Option_Extra_Ekran = 50,
            TARE_FORM_Mobil = 51,
            Command_Ekran = 52,
            HouseSaler_Test_Ekran = 53,
            HouseSaler_Yaz_Ekran = 54,
            Open_RxLine = 55,
            Open_TxLine = 56,
            SecondRaporDevam_Ayarlar = 57,
            TSTTime = 58,
            Mob_Aux = 59,
            Mob_Sim_Dialog = 60,
            Mob_Picture = 61

        }

        /// <summary>
        /// The order of tabControl1.Controls.Add sets each page's index, and en_TabMod relies on
        /// it. SuspendLayout/ResumeLayout must stay paired so layout runs once after all properties
        /// are set. KeyPreview routes key presses to the form before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZensaTo));
            this.lnkAbout = new System.Windows.Forms.LinkLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pn_HideButton = new System.Windows.Forms.Panel();
            this.pn_HideButton_USB = new System.Windows.Forms.Panel();
            this.tp_PortSeting = new System.Windows.Forms.TabPage();
            this.tp_UrunKayit = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tp_TestGrafik = new System.Windows.Forms.TabPage();
            this.tp_Seting = new System.Windows.Forms.TabPage();
            this.tb_Rapor = new System.Windows.Forms.TabPage();
            this.gb_LabelEx = new System.Windows.Forms.GroupBox();
            this.ımageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument_Rapor = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.timerSeriportClose = new System.Windows.Forms.Timer(this.components);
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.wwwdensicomtrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_SerialSent = new System.Windows.Forms.Timer(this.components);
            this.tabControl1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkAbout
            // 
            this.lnkAbout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lnkAbout.AutoSize = true;
            this.lnkAbout.Location = new System.Drawing.Point(832, 80);
            this.lnkAbout.Name = "lnkAbout";
            this.lnkAbout.Size = new System.Drawing.Size(53, 13);
            this.lnkAbout.TabIndex = 8;
            this.lnkAbout.TabStop = true;
            this.lnkAbout.Text = "&Hakkında";
            this.lnkAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAbout_LinkClicked);
            // 
            // pn_HideButton
            // 
            this.pn_HideButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.pn_HideButton.Location = new System.Drawing.Point(1010, 7);
            this.pn_HideButton.Name = "pn_HideButton";
            this.pn_HideButton.Size = new System.Drawing.Size(75, 60);
            this.pn_HideButton.TabIndex = 254;
            this.toolTip.SetToolTip(this.pn_HideButton, "Seri Send");
            this.pn_HideButton.Click += new System.EventHandler(this.pn_HideButton_Click);
            // 
            // pn_HideButton_USB
            // 
            this.pn_HideButton_USB.AccessibleDescription = "USB Send";
            this.pn_HideButton_USB.AccessibleName = "USB Send";
            this.pn_HideButton_USB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pn_HideButton_USB.Location = new System.Drawing.Point(930, 7);
            this.pn_HideButton_USB.Name = "pn_HideButton_USB";
            this.pn_HideButton_USB.Size = new System.Drawing.Size(75, 60);
            this.pn_HideButton_USB.TabIndex = 255;
            this.toolTip.SetToolTip(this.pn_HideButton_USB, "USB Send");
            this.pn_HideButton_USB.Click += new System.EventHandler(this.pn_HideButton_USB_Click);
            // 
            // tp_PortSeting
            // 
            this.tp_PortSeting.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.tp_PortSeting.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tp_PortSeting.Location = new System.Drawing.Point(4, 22);
            this.tp_PortSeting.Name = "tp_PortSeting";
            this.tp_PortSeting.Padding = new System.Windows.Forms.Padding(3);
            this.tp_PortSeting.Size = new System.Drawing.Size(918, 571);
            this.tp_PortSeting.TabIndex = 3;
            this.tp_PortSeting.Text = "Bağlanı Ayarları";
            // 
            // tp_UrunKayit
            // 
            this.tp_UrunKayit.AutoScroll = true;
            this.tp_UrunKayit.Location = new System.Drawing.Point(4, 22);
            this.tp_UrunKayit.Name = "tp_UrunKayit";
            this.tp_UrunKayit.Size = new System.Drawing.Size(918, 571);
            this.tp_UrunKayit.TabIndex = 5;
            this.tp_UrunKayit.Text = "Ürün Düzenleme";
            this.tp_UrunKayit.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tp_TestGrafik);
            this.tabControl1.Controls.Add(this.tp_UrunKayit);
            this.tabControl1.Controls.Add(this.tp_Seting);
            this.tabControl1.Controls.Add(this.tb_Rapor);
            this.tabControl1.Controls.Add(this.tp_PortSeting);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.tabControl1.HotTrack = true;
            this.tabControl1.Location = new System.Drawing.Point(2, 80);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(926, 597);
            this.tabControl1.TabIndex = 50;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
            this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyUp);
            // 
            // tp_TestGrafik
            // 
            this.tp_TestGrafik.AutoScroll = true;
            this.tp_TestGrafik.BackColor = System.Drawing.Color.DimGray;
            this.tp_TestGrafik.Location = new System.Drawing.Point(4, 22);
            this.tp_TestGrafik.Name = "tp_TestGrafik";
            this.tp_TestGrafik.Padding = new System.Windows.Forms.Padding(3);
            this.tp_TestGrafik.Size = new System.Drawing.Size(918, 571);
            this.tp_TestGrafik.TabIndex = 7;
            this.tp_TestGrafik.Text = "TestGrafik";
            // 
            // tp_Seting
            // 
            this.tp_Seting.AutoScroll = true;
            this.tp_Seting.Location = new System.Drawing.Point(4, 22);
            this.tp_Seting.Name = "tp_Seting";
            this.tp_Seting.Padding = new System.Windows.Forms.Padding(3);
            this.tp_Seting.Size = new System.Drawing.Size(918, 571);
            this.tp_Seting.TabIndex = 6;
            this.tp_Seting.Text = "Set Ayarları";
            this.tp_Seting.UseVisualStyleBackColor = true;
            // 
            // tb_Rapor
            // 
            this.tb_Rapor.BackColor = System.Drawing.Color.DarkGray;
            this.tb_Rapor.Location = new System.Drawing.Point(4, 22);
            this.tb_Rapor.Name = "tb_Rapor";
            this.tb_Rapor.Size = new System.Drawing.Size(918, 571);
            this.tb_Rapor.TabIndex = 8;
            this.tb_Rapor.Text = "Rapor";
            // 
            // gb_LabelEx
            // 
            this.gb_LabelEx.Location = new System.Drawing.Point(5, -3);
            this.gb_LabelEx.Name = "gb_LabelEx";
            this.gb_LabelEx.Size = new System.Drawing.Size(920, 77);
            this.gb_LabelEx.TabIndex = 178;
            this.gb_LabelEx.TabStop = false;
            // 
            // ımageList1
            // 
            this.ımageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ımageList1.ImageStream")));
            this.ımageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.ımageList1.Images.SetKeyName(0, "112_Plus_Green_32x32_72.png");
            this.ımageList1.Images.SetKeyName(1, "112_RefreshArrow_Blue_48x48.png");
            this.ımageList1.Images.SetKeyName(2, "112_Minus_Green_32x32_72.png");
            this.ımageList1.Images.SetKeyName(3, "smartmedia.png");
            this.ımageList1.Images.SetKeyName(4, "RP80VI_Dp301_170110_70.png");
            this.ımageList1.Images.SetKeyName(5, "112_UpArrowShort_Blue_32x32_72.png");
            this.ımageList1.Images.SetKeyName(6, "112_UpArrowShort_Orange_32x32_72.png");
            this.ımageList1.Images.SetKeyName(7, "ProofingTools_32.png");
            this.ımageList1.Images.SetKeyName(8, "Elsato_Logo_001.png");
            this.ımageList1.Images.SetKeyName(9, "005_Task_32x32_72.png");
            this.ımageList1.Images.SetKeyName(10, "delete.png");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(103, 17);
            this.toolStripStatusLabel1.Text = "www.scale-labels.example";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 17);
            this.toolStripStatusLabel3.Text = " ";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel3});
            this.statusStrip1.Location = new System.Drawing.Point(0, 694);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(928, 22);
            this.statusStrip1.TabIndex = 49;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument_Rapor;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument_Rapor
            // 
            this.printDocument_Rapor.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_Rapor_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSelection = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.PrintToFile = true;
            this.printDialog1.ShowHelp = true;
            this.printDialog1.UseEXDialog = true;
            // 
            // timerSeriportClose
            // 
            this.timerSeriportClose.Interval = 2000;
            this.timerSeriportClose.Tick += new System.EventHandler(this.timerSeriportClose_Tick);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wwwdensicomtrToolStripMenuItem,
            this.toolStripMenuItem1});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 20);
            this.toolStripDropDownButton1.Text = "toolStripDropDownButton1";
            // 
            // wwwdensicomtrToolStripMenuItem
            // 
            this.wwwdensicomtrToolStripMenuItem.Name = "wwwdensicomtrToolStripMenuItem";
            this.wwwdensicomtrToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.wwwdensicomtrToolStripMenuItem.Text = "www.scale-labels.example";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // ZensaTo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(928, 716);
            this.Controls.Add(this.pn_HideButton_USB);
            this.Controls.Add(this.pn_HideButton);
            this.Controls.Add(this.lnkAbout);
            this.Controls.Add(this.gb_LabelEx);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(750, 718);
            this.Name = "ZensaTo";
            this.Text = "BrateTro & DP301";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZensaTo_FormClosing);
            this.Load += new System.EventHandler(this.ZensaTo_Load);
            this.SizeChanged += new System.EventHandler(this.ZensaTo_SizeChanged);
            this.tabControl1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


    /// <summary>
    /// Extension methods on ProgressBar. The class is static so that SetState can be called as
    /// bar.SetState(n).
    /// </summary>
    public static class ModifyProgressBarColor
    {
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr w, IntPtr l);
        public static void SetState(this ProgressBar pBar, int state)
        {
            // 1040 is 0x410, the Win32 PBM_SETSTATE message. State 1 is normal (green), 2 is error
            // (red) and 3 is paused (yellow). It only shows when visual styles are on. Reading
            // Handle creates the window if it does not exist yet.
            SendMessage(pBar.Handle, 1040, (IntPtr)state, IntPtr.Zero);
        }
    }
}
