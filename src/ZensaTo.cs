/*
 * Builds the main window of a label, scale and report desktop tool, and saves its settings on
 * request. The constructor shows a splash screen on a second thread while it builds the controls.
 * Most panels come from shared static tool classes: SeriComPort, csLabel, Plu, SetAyar,
 * PortControl and others. The Load handler then reads stored settings, wires events, restores
 * splitter and window sizes from a comma list, and ends the splash. The static strsplCon list
 * links three methods: Spcon_Connect_SizeChanged writes it, Splitdistance and Load read it, and
 * SaveSettings stores it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using RenlaNex.Properties;
using Timer = System.Windows.Forms.Timer;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        /// <summary>
        /// Starts the splash first, then builds the form, so the splash is drawn while the designer
        /// and tool classes build their controls. InitializeComponent must run before
        /// mainToolCreate and the tool builders, because they use the designer's tab pages, image
        /// list and status strip.
        /// </summary>
        public ZensaTo()
        {
            t_SplashScreen = new Thread(startForm);
            t_SplashScreen.Start();
            // Gives the splash thread a short head start before the UI thread is busy building
            // controls.
            Thread.Sleep(50);

            // Tüm formları en öne getirir.
            TopMost = true;
            InitializeComponent();
            mainToolCreate();
            csLabel.cdLabelTool(tp_TestGrafik);
            SeriComPort.SeriPort_Tool(tp_PortSeting);
            Rapor.RaporTool(tb_Rapor);
            PortControl.PortTool(tp_TestGrafik);
            SetAyar.SetAyarTool(tp_Seting);
            Plu.PluTool(tp_UrunKayit);
            printerSec();
            ConnectRapor.Rapor_Visible(tp_PortSeting);
            InitializeControlValues();
        }

        #region Variables

        public static string DbFileName;

        public static DateTime zaman;

        public static MemoryStream mmrStr;

        public static byte[] Com_ByteArray;
        /// <summary>
        /// Started in the constructor and aborted near the end of Load.
        /// </summary>
        public static Thread t_SplashScreen;
        
        #endregion Variables

        #region Form Kontrolleri

        private System.Timers.Timer timer_DataBuffer;
        private LinkLabel lnkAbout;
        private ToolTip toolTip;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem wwwdensicomtrToolStripMenuItem;
        private TabPage tp_PortSeting;
        private TabPage tp_UrunKayit;
        private GroupBox gb_LabelEx;
        private TabPage tp_TestGrafik;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private StatusStrip statusStrip1;
        private Panel pn_HideButton;
        private PrintDocument printDocument_Rapor;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDialog printDialog1;
        private Panel pn_HideButton_USB;
        private Timer timerSeriportClose;
        public TabControl tabControl1;
        private TabPage tb_Rapor;
        private TabPage tp_Seting;
        public ImageList ımageList1;
        private Timer timer_SerialSent;
        private IContainer components = null;

        /// <summary>
        /// Gdi32 region calls used to round the corners of the report button panel.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
        [DllImport("Gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        #endregion

        #region Degiskenler
        private readonly int[] AciklamaAdet = new int[10];
        #endregion

        #region Formlar Arasi Degisken

        /// <summary>
        /// One-shot timer that ends the form's topmost state after load.
        /// </summary>
        private Timer timerAlt = new Timer();

        #endregion



        #region sendPort Degiskenleri

        /// <summary>
        /// Buffer byte Write  char
        /// </summary>
        private readonly StringBuilder dataBuffer = new StringBuilder();


        Font Tahoma11Bold = new Font("Tahoma", 11, FontStyle.Bold);
        Font Tahoma8 = new Font("Tahoma", 8, FontStyle.Regular);
        Font Tahoma8Bold = new Font("Tahoma", 8, FontStyle.Bold);
        Font Tahoma11 = new Font("Tahoma", 11, FontStyle.Regular);
        StringFormat formatR = new StringFormat(StringFormatFlags.DirectionRightToLeft);
        int pageNum = 1;
        int rowNum = 0;
        int pY = 50;
        int pX = 50;
        int dY = 15;

        #endregion sendPort Degiskenleri

        /// <summary>
        /// Runs the splash form on its own message loop on the calling thread, so the splash keeps
        /// painting while the UI thread is blocked.
        /// </summary>
        public static void startForm() { Application.Run(new DP401SplashScreen()); }

        /// <summary>
        /// Sets up the form in an order that matters: language and records first, then panels and
        /// handlers, then saved sizes, and the splitter handlers before Splitdistance.
        /// </summary>
        private void ZensaTo_Load(object sender, EventArgs e)
        {
            string selectedCulture = "en-US";
            // Forces en-US on the UI thread, so number and date parsing later in Load uses '.'
            // decimals and English date forms, whatever the system locale.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(selectedCulture);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(selectedCulture);

            Text = Application.ProductName + " - Ver: " + Application.ProductVersion;
            // A failure in reading the first record or applying the language shows a message box,
            // and the rest of Load still runs.
            try {
                Plu.Plu_Read(0);
                Text_Language();
                Text_LanguageCombobox();
            } catch (Exception es) {
                MessageBox.Show("Hata Nedeni form Load: " + es);
            }

            // The port panels are created by SeriComPort but hosted directly on this form, then
            // raised above the tab control.
            Controls.Add(SeriComPort.pn_PortOpenControl);
            Controls.Add(SeriComPort.pn_ActivePasive);
            
            SeriComPort.pn_ActivePasive.BringToFront();
            SeriComPort.pn_PortOpenControl.BringToFront(); 
            SeriComPort.cb_Language.SelectedIndexChanged += cb_Language_SelectedIndexChanged;
            tabcontrol(0);
            
            csLabel.chb_Update_Checked(sender, e);
            
            csLabel.spcon_Label2.FixedPanel = FixedPanel.Panel1;
            csLabel.checkControl();
            Plu.cb_PluModeSelect_SelectedIndexChanged(sender, e);
            SetAyar.DP_Modu_SelectedIndexChanged();

            SetAyar.SetOku(Klasor_Label + "\\System.txt",null);
            
            // Puts the first entry of _SetAyar into every operator-name label.
            for (int i = 0; i < SetAyar.lb_Set_Oprtr_Name.Length; i++)
                SetAyar.lb_Set_Oprtr_Name[i].Text = _SetAyar[0];

            // Chained assignment: labels 1 to 3 get _SetAyar[7], and label 0 is left unchanged.
            SetAyar.lb_Set_Adres_Name[1].Text = SetAyar.lb_Set_Adres_Name[2].Text = SetAyar.lb_Set_Adres_Name[3].Text = _SetAyar[7]; //"Bankanın Adı";
            
            SeriComPort.spcon_Rp_Connect_LR.Panel2.Controls.Add(PortControl.gb_Server_Client);
            PortControl.IP_Add(PortControl.Clinet_Fonk.client_Read);
            PortControl.chd_Checked();
            // Ends the splash thread once the main panels are ready, before the window is shown.
            t_SplashScreen.Abort();

            // The Tick handler can be attached after Enabled is set, because ticks are only
            // handled by the message loop after Load returns.
            timerAlt.Enabled = true;
            timerAlt.Interval = 500;
            timerAlt.Tick += TimerAlt_Tick;

            // Default report range: from 30 days ago up to 23:59:01 of today, since a time-only
            // string converts to today's date.
            ConnectRapor.dt_DateFirst.Value = DateTime.Now.AddDays(-30);
            ConnectRapor.dt_TimeLast.Value=Convert.ToDateTime("23:59:01");
            
            csLabel.ListViewSelect(csLabel.label_Index);

            Plu.PluSearch();

            // Reopens the serial port only if the stored open/closed flag was true.
            if (SeriComPort.SeriPortOpenClose)
                buttonOpenPort();
            RaporAjust.PluAjustTool(null);

            // Fields 6 and 7 of the layout list are the window width and height. For example,
            // "…,1024,768,…" gives a 1024×768 window at the screen origin. If the list is too
            // short or not numeric, the designer's size and location are kept. This resize happens
            // before the splitter handlers below are attached, so it does not rewrite the list.
            try
            {
                FromSizeW = Convert.ToInt32(strsplCon.Split(',')[6]);
                FromSizeH = Convert.ToInt32(strsplCon.Split(',')[7]);
                Location = new Point(0, 0);
                Size = new Size(FromSizeW, FromSizeH);
            }
            catch (Exception)
            {
            }

            // Eight splitter and panel SizeChanged events share one handler, so any layout change
            // rebuilds the whole list.
            SeriComPort.spcon_Rp_Connect_LT_LR.Panel1.SizeChanged += Spcon_Connect_SizeChanged;
            SeriComPort.spcon_Rp_Connect_LT_LR.Panel2.SizeChanged += Spcon_Connect_SizeChanged;
            SeriComPort.spcon_Rp_Connect_LR.SizeChanged += Spcon_Connect_SizeChanged;
            SeriComPort.spcon_Rp_Connect_L_TB.SizeChanged += Spcon_Connect_SizeChanged;
            SeriComPort.spcon_Rp_Connect_LB_LR.SizeChanged += Spcon_Connect_SizeChanged;
            csLabel.spcon_Label1.SizeChanged += Spcon_Connect_SizeChanged;
            csLabel.spcon_Label2.SizeChanged += Spcon_Connect_SizeChanged;
            csLabel.spcon_Label3.SizeChanged += Spcon_Connect_SizeChanged;

            // Runs after the handlers are attached. Setting SplitterDistance fires SizeChanged,
            // which rewrites strsplCon, so Splitdistance reads the fields from its own copy.
            Splitdistance();
            WorkmodeSelect();

        }

        /// <summary>
        /// Static, so it can be attached to controls owned by the static tool classes. The whole
        /// string is built before it is assigned. If any read throws, strsplCon keeps its previous
        /// value.
        /// </summary>
        public static void Spcon_Connect_SizeChanged(object sender, EventArgs e)
        {
            var Height=100;
            try
            {
                // Builds the layout list saved as "Split_Connect". The field order is a contract
                // with Splitdistance and the Load handler: 0–2 are the connection splitters, 3–5
                // the label splitters, 6–7 the width and height of the main form, and 8 the left
                // panel width. A missing splitter writes "0" so the field positions never shift.
                // For example "220,180,150,300,250,200,1024,768,220".
                strsplCon = (SeriComPort.spcon_Rp_Connect_LR != null
                                 ? SeriComPort.spcon_Rp_Connect_LR.SplitterDistance.ToString()
                                 : "0") + "," +
                            (SeriComPort.spcon_Rp_Connect_LT_LR != null
                                 ? SeriComPort.spcon_Rp_Connect_LT_LR.SplitterDistance.ToString()
                                 : "0") + "," +
                            (SeriComPort.spcon_Rp_Connect_LB_LR != null
                                 ? SeriComPort.spcon_Rp_Connect_LB_LR.SplitterDistance.ToString()
                                 : "0") + "," +
                            (csLabel.spcon_Label1 != null ? csLabel.spcon_Label1.SplitterDistance.ToString() : "0") +
                            "," +
                            (csLabel.spcon_Label2 != null ? csLabel.spcon_Label2.SplitterDistance.ToString() : "0") +
                            "," +
                            (csLabel.spcon_Label3 != null ? csLabel.spcon_Label3.SplitterDistance.ToString() : "0") +
                            "," +
                            (Application.OpenForms["ZensaTo"] != null ? Application.OpenForms["ZensaTo"].Size.Width.ToString() : "0") + "," +
                            (Application.OpenForms["ZensaTo"] != null ? Application.OpenForms["ZensaTo"].Size.Height.ToString() : "0") + "," +
                            (SeriComPort.spcon_Rp_Connect_LR != null && SeriComPort.spcon_Rp_Connect_LR.Panel1 != null
                                 ? SeriComPort.spcon_Rp_Connect_LR.Panel1.Width.ToString()
                                 : "0");
            } catch (Exception) {}
            // Only tab modes 0, 4 and 7 reposition the connection tools. Errors here are ignored
            // so a resize never throws.
            try
            {
                if (tabMod == 0 || tabMod == 7 || tabMod == 4)
                {
                    ConnectRapor.newPointTool_Connect();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the static ActiveForm, so nothing is done when the app is not focused. It can also
        /// act on another of the app's forms if that one is active.
        /// </summary>
        private void ZensaTo_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (ActiveForm != null)
                {
                    var width = ActiveForm.Size.Width;
                    var height = ActiveForm.Size.Height;

                    // On tab mode 1 the product grid fills the height minus a fixed 480 px block.
                    // For example, a 768 px tall form gives a 288 px grid.
                    if (tabMod == 1)
                    {
                        Plu.dataGridView_Plu.Height = height - 480;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// FixedPanel is set to Panel1 before the distances are set. A later resize then changes
        /// only Panel2, so the restored left and top panel sizes stay as saved.
        /// </summary>
        private void Splitdistance()
        {
            SeriComPort.spcon_Rp_Connect_LR.FixedPanel = FixedPanel.Panel1;
            SeriComPort.spcon_Rp_Connect_LT_LR.FixedPanel = FixedPanel.Panel1;
            SeriComPort.spcon_Rp_Connect_LB_LR.FixedPanel = FixedPanel.Panel1;

            // Reads fields 0–5 of the saved list. Unlike the Load handler, this has no try, so a
            // list with fewer than six numeric fields throws here. The list is split once first and
            // put back last: each distance set fires Spcon_Connect_SizeChanged, which rewrites
            // strsplCon from the splitters not yet restored.
            var split = strsplCon.Split(',');
            SeriComPort.spcon_Rp_Connect_LR.SplitterDistance = Convert.ToInt32(split[0]);
            SeriComPort.spcon_Rp_Connect_LT_LR.SplitterDistance = Convert.ToInt32(split[1]);
            SeriComPort.spcon_Rp_Connect_LB_LR.SplitterDistance = Convert.ToInt32(split[2]);
            csLabel.spcon_Label1.FixedPanel = FixedPanel.Panel1;
            csLabel.spcon_Label2.FixedPanel = FixedPanel.Panel1;
            csLabel.spcon_Label3.FixedPanel = FixedPanel.Panel1;
            csLabel.spcon_Label1.SplitterDistance = Convert.ToInt32(split[3]);
            csLabel.spcon_Label2.SplitterDistance = Convert.ToInt32(split[4]);
            csLabel.spcon_Label3.SplitterDistance = Convert.ToInt32(split[5]);
            strsplCon = string.Join(",", split);
            // Fields 6 to 8 come back as read, so SaveSettings stores the loaded window size until
            // the user changes it.
            Plu.dataGridView_Plu.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Stop and Enabled = false do the same thing. Either one makes this tick fire once, and
        /// the form then stops being topmost.
        /// </summary>
        private void TimerAlt_Tick(object sender, EventArgs e)
        {
            timerAlt.Stop();
            timerAlt.Enabled = false;
            TopMost = false;
        }

        /// <summary>
        /// Builds the toolbar, the mode combo, the progress bar and the status items. It needs
        /// ımageList1 to hold at least 11 images, or the copy loop throws.
        /// </summary>
        private void mainToolCreate()
        {
            var gr = CreateGraphics();
        
            for(var i=0;i<11;i++)
            {
                // Copies the first 11 designer images into the shared icon list in index order.
                // Index 3 is later used as the report panel background.
                ImageList_Icons.Images.Add(ımageList1.Images[i]);
                ImageList_Icons.ImageSize = new Size(32, 32);
            }

            
           
            // Ana dosya islemler buton olusturma...
            SetAyar.bt_Create(gb_LabelEx, bt_Ust_, "buton", 5, 11, 80, 60, 83, 0);
            // Expects bt_Create to fill at least 11 buttons. Indexes 0 to 9 open their own
            // handlers, and index 10 is the exit button.
            bt_Ust_[0].Click += bt_Ust_0_Click;
            bt_Ust_[1].Click += bt_Ust_1_Click;
            bt_Ust_[2].Click += bt_Ust_2_Click;
            bt_Ust_[3].Click += bt_Ust_3_Click;
            bt_Ust_[4].Click += bt_Ust_4_Click;
            bt_Ust_[5].Click += bt_Ust_5_Click;
            bt_Ust_[6].Click += bt_Ust_6_Click;
            bt_Ust_[7].Click += bt_Ust_7_Click;
            bt_Ust_[8].Click += bt_Ust_8_Click;
            bt_Ust_[9].Click += bt_Ust_9_Click;
            bt_Ust_[10].Click += bt_Ust_10_EXIT_Click;


            pn_ButtonUst2.Location = new Point(90, 13);
            pn_ButtonUst2.Size = new Size(75, 55);
            pn_ButtonUst2.BackgroundImage = ImageList_Icons.Images[3];
            pn_ButtonUst2.BackgroundImageLayout = ImageLayout.Center;
            pn_ButtonUst2.BackColor = Color.White;
            pn_ButtonUst2.BorderStyle = BorderStyle.None;
            pn_ButtonUst2.Click += Pn_ButtonUst2_Click;
            gb_LabelEx.Controls.Add(pn_ButtonUst2);
            // Clips the panel to a rounded rectangle of its current size. A later resize keeps the
            // old region.
            // FromHrgn copies the region, so the native one is deleted after.
            var hRgn = CreateRoundRectRgn(0, 0, pn_ButtonUst2.Width, pn_ButtonUst2.Height, 5, 5);
            pn_ButtonUst2.Region = Region.FromHrgn(hRgn);
            DeleteObject(hRgn);
            pn_ButtonUst2.Paint += Pn_ButtonUst2_Paint;
         

            // The label is 100 px wide inside a 75 px panel, so the panel and its rounded region
            // clip its right part.
            lb_ButtonUst2.Location = new Point(5, 40);
            lb_ButtonUst2.Size = new Size(100, 30);
            lb_ButtonUst2.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            lb_ButtonUst2.Name = "RaporKayit";
            lb_ButtonUst2.Text = "Rapor Kayıt";
            pn_ButtonUst2.Controls.Add(lb_ButtonUst2);


            cb_DP_Mod.Location = new Point(700, 70);
            cb_DP_Mod.Size = new Size(130, 20);
            cb_DP_Mod.BringToFront();
            // Only two items, so a stored index other than -1, 0 or 1 throws when SelectedIndex is
            // set.
            cb_DP_Mod.Items.Add("DP301");
            cb_DP_Mod.Items.Add("DP401");
            cb_DP_Mod.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cb_DP_Mod.Font = new Font("Verdana", 15.00F, FontStyle.Bold);
            cb_DP_Mod.ForeColor = Color.DarkRed;
            this.Controls.Add(cb_DP_Mod);
            cb_DP_Mod.BringToFront();
            // Reads the index that SaveSettings writes under Database/DP_Mod, and uses 0 when the
            // entry is empty. A non-numeric value throws from Convert.ToInt16 inside the
            // constructor.
            cb_DP_Mod.SelectedIndex = (Fonksiyon.IniRead.IniOku("Database", "DP_Mod") != "") ? Convert.ToInt16(Fonksiyon.IniRead.IniOku("Database", "DP_Mod")) : 0;
            // Attached after the first selection, so restoring the saved mode does not run the
            // change handler. Load calls the mode-dependent setups itself.
            cb_DP_Mod.SelectedIndexChanged += Cb_DP_Mod_SelectedIndexChanged;
           
            prgbar.Location = new Point(5, 679);
            prgbar.Size = new Size(920, 13);
            // With Maximum 1000 and Step 1, each PerformStep moves the bar 0.1 %.
            prgbar.Maximum = 1000;
            prgbar.Step = 1;
            prgbar.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.Controls.Add(prgbar);
            prgbar.BringToFront();

            // The status items are appended after the designer's items in this order: database
            // file name, tab mode, table name, pointer position.
            tSSlb_DbFileName.Text = "PLU.Mdb";
            tSSlb_DbFileName.Padding = new Padding(100, 0, 0, 0);
            statusStrip1.Items.Add(tSSlb_DbFileName);
            
            tlS_TabMod.Text = "0";
            tlS_TabMod.Padding = new Padding(100, 0, 0, 0);
            statusStrip1.Items.Add(tlS_TabMod);

            tlS_TabloRapor.Text = "Rapor";
            tlS_TabloRapor.Padding = new Padding(100, 0, 0, 0);
            statusStrip1.Items.Add(tlS_TabloRapor);

            tlS_Point.Text = "00mm , 00mm";
            tlS_Point.Padding = new Padding(50, 0, 0, 0);
            statusStrip1.Items.Add(tlS_Point);
            gr.Dispose();
        }

        private static void WorkmodeSelect()
        {

        }

        /// <summary>
        /// Re-runs the mode-dependent setups that Load runs, here with SetAyar before Plu.
        /// </summary>
        private static void Cb_DP_Mod_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetAyar.DP_Modu_SelectedIndexChanged();
            Plu.cb_PluModeSelect_SelectedIndexChanged(sender, e);
            WorkmodeSelect();
        }

        /// <summary>
        /// Stores the window, label, port, scale, TCP and printer state in INI sections. The keys
        /// Split_Connect and DP_Mod are read back at startup as the layout list and the mode index.
        /// Booleans are stored as bool.ToString text ("True"/"False"), and the date as dd-MM-yyyy.
        /// </summary>
        void SaveSettings()
        {
            Fonksiyon.IniRead.IniYaz("ElsatoEndustriyel", "Firma", CompanyName);
            Fonksiyon.IniRead.IniYaz("ElsatoEndustriyel", "Tarih", DateTime.Now.ToString("dd-MM-yyyy"));


            Fonksiyon.IniRead.IniYaz("ElsatoEndustriyel", "BufByte", BufByte.ToString());
            // The layout list as last rebuilt by Spcon_Connect_SizeChanged, or as restored by
            // Splitdistance.
            Fonksiyon.IniRead.IniYaz("ElsatoEndustriyel", "Split_Connect" , strsplCon);
            Fonksiyon.IniRead.IniYaz("ElsatoEndustriyel", "MoveToLeft", csLabel.chkb_MoveToLeft.Checked.ToString());

            Fonksiyon.IniRead.IniYaz("Database", "LanguageSet", language.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "Varyant_bosluk", csLabel.chkb_boslukKaldir.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "Zoom", csLabel.trb_Zoom.Value.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "dmUd_Label_Rotate", csLabel.dmUd_Label_Rotate.SelectedIndex.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "BackGrounImage", csLabel.chkb_BackgrounON.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "Label_Index", csLabel.label_Index.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "Label_Klasor", SeriComPort.tb_DirectoryWorking.Text);
            Fonksiyon.IniRead.IniYaz("Database", "Mdb_Sql", Mdb_Sql.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "TabKonum", tabControl1.SelectedIndex.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "DP_Mod", cb_DP_Mod.SelectedIndex.ToString());
            Fonksiyon.IniRead.IniYaz("Database", "bool_Sql_Local", ConnectRapor.bool_Sql_Local.ToString());

            Fonksiyon.IniRead.IniYaz("ComPort", "Port", SeriComPort.cb_Comport.Text);
            Fonksiyon.IniRead.IniYaz("ComPort", "BaoudRate", SeriComPort.cb_Baudrade.Text);
            Fonksiyon.IniRead.IniYaz("ComPort", "ComYonlendir", SeriComPort.chkb_ComportDataYonlendir.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("ComPort", "TerminalGoster", SeriComPort.chkb_TerminalGoster.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("ComPort", "SeriPortOpenClose", SeriComPort.SeriPortOpenClose.ToString());

            Fonksiyon.IniRead.IniYaz("Scale", "KiloDegeri", ConnectRapor.tb_KiloDegeri.Text);
            Fonksiyon.IniRead.IniYaz("Scale", "kg_g", ConnectRapor.tb_kgBirim.Text);
            Fonksiyon.IniRead.IniYaz("Scale", "cb_ScaleModel", ConnectRapor.cb_ScaleModel.SelectedIndex.ToString());
            Fonksiyon.IniRead.IniYaz("Scale", "ScaleModel", bool_ScaleMode.ToString());
            Fonksiyon.IniRead.IniYaz("Scale", "Printer", SeriComPort.cb_PrinterSelect.Text);
            Fonksiyon.IniRead.IniYaz("Scale", "Limit", ConnectRapor.chkb_Limit.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("Scale", "TableRecord", ConnectRapor.chkb_TableRecord.Checked.ToString());

            // Joins the set text numbers with a trailing comma. For example, {3,5,7} gives
            // "3,5,7,", and an empty array gives "".
            string tablo_Yaz_ = "";
            for (int i=0;i<SetAyar.set_text_no.Length;i++)
            {
                tablo_Yaz_ = tablo_Yaz_ + SetAyar.set_text_no[i] + ",";
            }
            Fonksiyon.IniRead.IniYaz("Scale","set_text_no", tablo_Yaz_);

            Fonksiyon.IniRead.IniYaz("ComPort", "Seri_TCP", PortControl.chb_Seri_TCP_Haberlesme.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("ComPort", "TCP_ServerClient", PortControl.chb_ServerClient.Checked.ToString());
            Fonksiyon.IniRead.IniYaz("ComPort", "TCP_IP", PortControl.tb_IpName.Text);
            Fonksiyon.IniRead.IniYaz("ComPort", "TCP_Port", PortControl.tb_PortName.Text);
            Fonksiyon.IniRead.IniYaz("ComPort", "TCP_Speed", PortControl.tb_wiffiSpeed.Text);

            // Stores both the shown text and the index of the printer mode.
            Fonksiyon.IniRead.IniYaz("WriteInfo3", "YaziciModu", Rapor.cb_YaziciModu.Text);
            Fonksiyon.IniRead.IniYaz("WriteInfo3", "YaziciModuIdx", Rapor.cb_YaziciModu.SelectedIndex.ToString());

        }
       
    }
}
