/*
 * Handles the form's top-row button clicks and the serial port plumbing behind them. Each click
 * handler switches on tabMod, so one button does a different job on each tab. Many cases only move
 * tabMod between a tab and its Document, Print or Recort view and then call UstButonVisible to
 * redraw the button row. Device transfers go over the serial port when
 * PortControl.chb_Seri_TCP_Haberlesme is checked and over TCP otherwise. On the serial side,
 * ComportBaglan sets up the port and attaches DataReceivedHandler, and buttonOpenPort toggles the
 * port open or closed. Incoming bytes are routed by PortMod, either into the mmrStr file buffer or
 * into dataBuffer, which a 50 ms one-shot timer flushes to the weight display.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using System.IO;
using System.Data.OleDb;
using RenlaNex.Class;
using RenlaNex.Class.Tab;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Scale;
using System.Data;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        #region  ust buton event

        /// <summary>
        /// Depending on the tab, this deletes a label or a PLU, loads system settings from a file,
        /// clears the device report, sends Tare, or picks a database file. A tabMod value that
        /// matches no case does nothing.
        /// </summary>
        private void bt_Ust_2_Click(object sender, EventArgs e)//------------Ust Buttonlar Refresh, Veri Oku, Sil, PLU Seç vs
        {
            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    Class.Tab.csLabel.buttonLabelDelete();
                    break;

                case (int)en_TabMod.Plu:
                    // plu
                    Plu.buttonPluDelete();
                    break;

                case (int)en_TabMod.System:
                    // system
                    FileDialog f = Mesajlar.Msg_FileDlg("", "system.txt", "Text and CSV Files(*.txt, *.csv)|*.txt;*.csv|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files(*.*)|*.*");
                    if (f.ShowDialog() == DialogResult.OK)
                        SetAyar.SetOku(f.FileName, null);
                    break;

                case (int)en_TabMod.Rapor:// rapor tabb

                    DialogResult result_0;
                    // dt_Msg is indexed by a fixed message row and the current language column.
                    // Row 22 holds the question asked here, and the device report is cleared only
                    // on Yes.
                    result_0 = Mesajlar.Msg_Sorgu(DialogResult.Yes, dt_Msg.Rows[22][language].ToString());
                    if (result_0 == DialogResult.Yes)
                    {
                        // buttonOpenPort toggles the port, so it is called only when the port is
                        // closed; calling it on an open port would close it before the commands
                        // below are written.
                        if (SeriComPort.comport.IsOpen == false)
                        {
                            buttonOpenPort();
                        }
                        // Two commands are sent, each ended with SonChr. The "m" command goes
                        // first, then a 15 ms pause, then the delete of g_rapor.txt, which gives
                        // the device a short gap between them.
                        SeriComPort.Com_SendStr("m" + SonChr, true, false);
                        System.Threading.Thread.Sleep(15);
                        SeriComPort.Com_SendStr("f_delete g_rapor.txt" + SonChr, true, false);

                        Mesajlar.Msg_Standart(dt_Msg.Rows[23][language].ToString());
                    }

                    break;

                case (int)en_TabMod.Connect:// connect
                    // The string passed as the first argument selects the scale command. Button 3
                    // on this tab passes "Zero" to the same handler.
                    ConnectRapor.Lb_GostergeTara_DoubleClick("Tare", e);
                    break;

                case (int)en_TabMod.ConnectDocument:// Select Data Base
                    // The dialog starts from the database name shown in the status strip label.
                    OpenFileDialog openFileDialog = Mesajlar.Msg_FileDlg("File", tSSlb_DbFileName.Text, "Mdb Files(*.mdb, *.MDB )|*.mdb;*.MDB;|All Files(*.*)|*.*");

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // SafeFileName has no directory, so only the bare file name is shown,
                        // stored in the static DbFileName and saved to the ini file under
                        // Database/Db_Name. The PLUs are then reloaded, and the form's Load
                        // handler is run again so the form is set up against the new database.
                        ZensaTo.DbFileName = tSSlb_DbFileName.Text = openFileDialog.SafeFileName;
                        Fonksiyon.IniRead.IniYaz("Database", "Db_Name", tSSlb_DbFileName.Text);
                        Plu.Plu_Read(0);
                        ZensaTo_Load(sender, e);
                    }
                    break;

                case 5:
                    break; // about
            }
        }

        private void bt_Ust_3_Click(object sender, EventArgs e)
        {
            // This default dialog is replaced by the one from Msg_SaveDlg in the cases that need a
            // configured dialog.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    saveFileDialog1.InitialDirectory = Klasor_Label;
                    // With no label selected there is nothing to save.
                    if (Class.Tab.csLabel.lV_Label.SelectedItems.Count == 0) break;

                    // This line replaces the dialog created above, so the InitialDirectory set
                    // before it is lost.
                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label, Class.Tab.csLabel.lV_Label.SelectedItems[0].Text, "Text and bin Files(*.bin, *.txt )|*.bin;*.txt|Text Files(*.txt)|*.txt|bin Files(*.bin)|*.bin|All Files(*.*)|*.*");

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The selected label file is copied from Klasor_Label to the chosen path,
                        // and an existing file there is overwritten. Message 8 reports the copy,
                        // and message 9 is shown when the dialog is cancelled.
                        File.Copy(Klasor_Label + "\\" + Class.Tab.csLabel.lV_Label.SelectedItems[0].Text, saveFileDialog1.FileName, true);
                        MessageBox.Show(dt_Msg.Rows[8][language].ToString());
                    }
                    else
                        MessageBox.Show(dt_Msg.Rows[9][language].ToString());
                    break;


                //----------------------------------------------
                case (int)en_TabMod.PluPrint:
                    // Each Print and Document view pair toggles through this button. From a Print
                    // view the tool settings are saved under the tab's suffix ("_Plu", "_System",
                    // "_Rapor") and the Document view comes back; from a Document view the Print
                    // view is entered.
                    RenlaNex.Class.RaporAjust.toolSave("_Plu");
                    tabMod = (int)en_TabMod.PluDocument;
                    UstButonVisible();
                    break;

                case (int)en_TabMod.Connect: // connect
                    ConnectRapor.Lb_GostergeTara_DoubleClick("Zero", e);
                    break;

                case (int)en_TabMod.PluDocument:
                    tabMod = (int)en_TabMod.PluPrint;
                    UstButonVisible();
                    break;//---------------------------------

                case (int)en_TabMod.SystemDocument:
                    tabMod = (int)en_TabMod.SystemPrint;
                    UstButonVisible();
                    break;//---------------------------------

                case (int)en_TabMod.SystemPrint:
                    RenlaNex.Class.RaporAjust.toolSave("_System");
                    tabMod = (int)en_TabMod.SystemDocument;
                    UstButonVisible();
                    break;

                case (int)en_TabMod.RaporDocument:
                    tabMod = (int)en_TabMod.RaporPrint;
                    // Rapor runs raporla on both transitions, so the report is rebuilt for
                    // whichever view is entered.
                    Rapor.raporla();
                    UstButonVisible();
                    break;

                case (int)en_TabMod.RaporPrint:
                    RenlaNex.Class.RaporAjust.toolSave("_Rapor");
                    tabMod = (int)en_TabMod.RaporDocument;
                    Rapor.raporla();
                    UstButonVisible();
                    break;
                //----------------------------------------------

                case (int)en_TabMod.ConnectDocument:// Create Database
                    // The new database dialog starts in the "dlls" folder and is prefilled with
                    // the current database name.
                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), "dlls", tSSlb_DbFileName.Text, "Mdb Files(*.Mdb, *.MDB )|*.Mdb;*.MDB;|All Files(*.*)|*.*");

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // dbCreat gets the full path, but only the file name is kept in
                        // DbFileName, the status label and the ini file. TableCreate then builds
                        // the tables, with "ilk" as its first argument, before the PLUs are
                        // reloaded and the full path is shown.
                        string Db = saveFileDialog1.FileName;
                        dbApplication.dbCreat(Db);
                        ZensaTo.DbFileName = tSSlb_DbFileName.Text = System.IO.Path.GetFileName(Db);
                        Fonksiyon.IniRead.IniYaz("Database", "Db_Name", tSSlb_DbFileName.Text);
                        dbApplication.TableCreate("ilk", tSSlb_DbFileName.Text);
                        Plu.Plu_Read(0);
                        MessageBox.Show(Db);
                    }
                    break;//---------------------------------

                case 5:
                    break; // about

            }
        }

        private void bt_Ust_4_Click(object sender, EventArgs e)
        {
            // The button stays OrangeRed while the read for the current tab runs and is set back
            // to LightSkyBlue at the end of the handler.
            bt_Ust_[4].BackColor = System.Drawing.Color.OrangeRed;

            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                    {
                        // Before a serial read, timer_SerialSent is stopped and the
                        // data-forwarding box is cleared. DataReceivedHandler only buffers weight
                        // text while that box is checked, so incoming file bytes are not sent to
                        // the weight display. timerSeriportClose is started once the read has been
                        // issued.
                        timer_SerialSent.Enabled = false;
                        SeriComPort.chkb_ComportDataYonlendir.Checked = false;

                        if (Class.Tab.csLabel.lV_Label.SelectedItems.Count > 0)
                            buttonFileRead("", Class.Tab.csLabel.lV_Label.SelectedItems[0].Text);// Lv Label den seçilen bir binary label okur
                        else
                            buttonFileRead("", Class.Tab.csLabel.lV_Label.Items[0].Text);// eğer seçilmemiş ise okuma init de yapılan ilk kaydı verir.

                        timerSeriportClose.Enabled = true;
                    }

                    else// Haberleşme TCP IP ise
                    {
                        if (Class.Tab.csLabel.lV_Label.SelectedItems.Count > 0)
                            PortControl.TCP_Read(Class.Tab.csLabel.lV_Label.SelectedItems[0].Text);// Lv Label den seçilen bir binary label okur
                        else
                            PortControl.TCP_Read(Class.Tab.csLabel.lV_Label.Items[0].Text);// eğer seçilmemiş ise okuma init de yapılan ilk kaydı verir.

                    }
                    break;//--------------------------------------------------------------

                case (int)en_TabMod.Plu://Plu
                case (int)en_TabMod.Connect: // connect
                    // Plu and Connect both switch tabMod to PluRecort before reading Plu.txt, so
                    // later clicks act as the PluRecort cases. UstButonVisible is not called here.
                    tabMod = (int)en_TabMod.PluRecort;

                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                    {
                        timer_SerialSent.Enabled = false;
                        SeriComPort.chkb_ComportDataYonlendir.Checked = false;

                        buttonFileRead("", "Plu.txt");

                        timerSeriportClose.Enabled = true;
                    }
                    else
                    {
                        PortControl.TCP_Read("Plu.txt");
                    }
                    break;//----------------------------------------

                // In PluRecort mode this button has no action.
                case (int)en_TabMod.PluRecort:
                    break;
                case (int)en_TabMod.System:// System
                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                    {
                        timer_SerialSent.Enabled = false;
                        SeriComPort.chkb_ComportDataYonlendir.Checked = false;

                        buttonFileRead("", "system.txt");

                        timerSeriportClose.Enabled = true;
                    }
                    else
                    {
                        PortControl.TCP_Read("system.txt");

                    }
                    break;

                case (int)en_TabMod.Rapor:// rapor
                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                    {
                        timer_SerialSent.Enabled = false;
                        SeriComPort.chkb_ComportDataYonlendir.Checked = false;

                        buttonFileRead("", "g_rapor.txt");

                        timerSeriportClose.Enabled = true;
                    }
                    else
                    {
                        PortControl.TCP_Read("g_rapor.txt");

                    }
                    break;//----------------------------------------

                case 5:
                    break; // about

            }
            bt_Ust_[4].BackColor = System.Drawing.Color.LightSkyBlue;
        }

        private void bt_Ust_5_Click(object sender, EventArgs e)//-----------PC den İndir --- Cihaza Indir
        {
            // Every send needs a COM port name chosen, even on the TCP path. With an empty name
            // only message 14 is shown.
            if (SeriComPort.cb_Comport.Text != "")
            {
                bt_Ust_[5].BackColor = System.Drawing.Color.OrangeRed;

                switch (tabMod)
                {
                    case (int)en_TabMod.Label:// Label tabb
                        // Sends with no selection throw on SelectedItems[0]. The catch then sends
                        // the first label instead, by the same transport.
                        try
                        {
                            if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                            {
                                timer_SerialSent.Enabled = false;
                                SeriComPort.chkb_ComportDataYonlendir.Checked = false;
                                buttonSendDataTrasfer("", Class.Tab.csLabel.lV_Label.SelectedItems[0].Text);// bin file yollama fonksiyoun
                                // After the transfer, buttonOpenPort toggles the port: it closes
                                // the port if it is still open, or opens it in serial mode if it
                                // is closed.
                                buttonOpenPort();
                            }
                            else// Haberleşme TCP IP ise
                            {
                                PortControl.TCP_Send(Class.Tab.csLabel.lV_Label.SelectedItems[0].Text);
                            }
                        }
                        catch (Exception)
                        {
                            // In the catch, the TCP branch sends the first label and breaks out of
                            // the switch, so the serial steps after it run only in serial mode.
                            if (!PortControl.chb_Seri_TCP_Haberlesme.Checked) { PortControl.TCP_Send(Class.Tab.csLabel.lV_Label.Items[0].Text); break; }
                            timer_SerialSent.Enabled = false;
                            SeriComPort.chkb_ComportDataYonlendir.Checked = false;
                            buttonSendDataTrasfer("", Class.Tab.csLabel.lV_Label.Items[0].Text);// bin file yollama fonksiyoun
                            buttonOpenPort();
                        }
                        break;//---------------------------------------------------------------------------

                    case (int)en_TabMod.Plu://Plu
                    case (int)en_TabMod.Connect: // connect
                    case (int)en_TabMod.Scale: //Appointmaen
                        // The PLU table is written to Plu.txt in Klasor_Label before either
                        // transport sends that file.
                        Plu.PluRecordFile(Klasor_Label + "\\Plu.txt");
                        if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                        {
                            timer_SerialSent.Enabled = false;
                            SeriComPort.chkb_ComportDataYonlendir.Checked = false;
                            buttonSendDataTrasfer("", "Plu.txt");
                            // Only on the serial path, and only when Mdb_Sql is true, every PLU
                            // row is marked PluSend=True after the send. The TCP branch leaves
                            // that column unchanged.
                            if (Mdb_Sql) dbApplication.Db_Command(tSSlb_DbFileName.Text, "update " + tbl_Plu_db + " set PluSend=True", "Update hata");
                            buttonOpenPort();
                        }
                        else// Haberleşme TCP IP ise
                        {
                            PortControl.TCP_Send("Plu.txt");
                        }
                        break;//---------------------------------------------------------------------------
                    case (int)en_TabMod.PluDocument:
                        // In the Plu, System and Rapor Document views this button opens the print
                        // preview.
                        buttonRaporPrintPreview();
                        break;

                    case (int)en_TabMod.System:// system


                        if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                        {
                            timer_SerialSent.Enabled = false;
                            SeriComPort.chkb_ComportDataYonlendir.Checked = false;
                            // The system settings are written to system.txt in Klasor_Label, with
                            // an empty second argument, before the file is sent on either path.
                            SetAyar.SetKayit(Klasor_Label + "\\system.txt", "");
                            buttonSendDataTrasfer("", "system.txt");
                            buttonOpenPort();
                        }
                        else// Haberleşme TCP IP ise
                        {
                            SetAyar.SetKayit(Klasor_Label + "\\system.txt", "");
                            PortControl.TCP_Send("system.txt");
                        }

                        break;//---------------------------------------------------------------------------

                    case (int)en_TabMod.SystemDocument:
                        buttonRaporPrintPreview();
                        break;

                    case (int)en_TabMod.Rapor:// Rapor
                        if (PortControl.chb_Seri_TCP_Haberlesme.Checked)// Haberleşme Comportdan ise bu if çalışır.
                        {
                            // Unlike the other serial sends, this one leaves timer_SerialSent and
                            // the forwarding box as they are.
                            buttonSendDataTrasfer("", "g_rapor.txt");

                            buttonOpenPort();
                        }
                        else// Haberleşme TCP IP ise
                        {
                            PortControl.TCP_Send("g_rapor.txt");

                        }
                        break;

                    case (int)en_TabMod.RaporDocument:
                        buttonRaporPrintPreview();
                        break;

                    case (int)en_TabMod.ConnectDocument:// connect
                        // The chosen text or CSV file is turned into ConnectRapor.dt_serial by
                        // ConvertToDataTable, and that table is then bound to the value grid.
                        FileDialog fileDialog = Mesajlar.Msg_FileDlg(dt_Msg.Rows[24][language].ToString(), "g_rapor.txt",
                            "Text and CSV Files(*.txt, *.csv)|*.txt;*.csv|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files(*.*)|*.*");

                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            ConnectRapor.ConvertToDataTable(fileDialog.FileName);
                            ConnectRapor.dataGridView_Deger.DataSource = ConnectRapor.dt_serial;
                        }

                        break;

                    case 5:  // about
                        break;
                }
            }
            else
                MessageBox.Show(dt_Msg.Rows[14][language].ToString());
        }

        private void bt_Ust_6_Click(object sender, EventArgs e)//------------Ana ekran Ântelerini yapma ---- Tek PLU indirme
        {
            SaveFileDialog saveFileDialog1;

            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    // Label and Scale toggle each other through this button. Each switch flips
                    // bool_ScaleMode, rereads the current label file named by stchange, redraws it
                    // and refreshes the buttons.
                    tabMod = (int)en_TabMod.Scale;// Ekran Ölçekelemesi İçin Kullanıyor.

                    // The conditional simply negates bool_ScaleMode.
                    bool_ScaleMode = (bool_ScaleMode) ? false : true;

                    Class.Tab.csLabel.binFileread(Klasor_Label + "\\" + Class.Tab.csLabel.stchange);
                    Class.Tab.csLabel.labelciz();
                    UstButonVisible();

                    break;// scale

                case (int)en_TabMod.Scale:

                    tabMod = (int)en_TabMod.Label;
                    bool_ScaleMode = (bool_ScaleMode) ? false : true;

                    Class.Tab.csLabel.binFileread(Klasor_Label + "\\" + Class.Tab.csLabel.stchange);
                    Class.Tab.csLabel.labelciz();
                    UstButonVisible();

                    break;// scale

                case (int)en_TabMod.Plu://Plu
                case (int)en_TabMod.Connect: // connect
                    // In serial mode OnePluSend runs without any port check. In TCP mode the send
                    // happens only when TCP_portOpen is true; otherwise message 14 is shown with
                    // MesajBaslik as the title.
                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked)  // Haberleşme Comportdan ise bu if çalışır.
                        OnePluSend();
                    else// Haberleşme TCP IP ise
                    {
                        if (PortControl.TCP_portOpen == true)
                            OnePluSend_TCP();
                        else
                            MessageBox.Show(dt_Msg.Rows[14][language].ToString(), MesajBaslik);
                    }
                    break;//---------------------------------------------------------------------------
                case (int)en_TabMod.PluDocument:
                    // The PLUs are exported as text through PluRecordFile to the chosen path, and
                    // message 1 confirms the save.
                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label, "plu.txt",
                        "Text, CSV, Exel Files (*.txt,*.xls,*.csv )|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xls|All Files(*.*)|*.*");



                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        Plu.PluRecordFile(saveFileDialog1.FileName);
                        Mesajlar.Msg_Olumlu(dt_Msg.Rows[1][language].ToString());
                    }

                    break;//---------------------------------------------------------------------------

                case (int)en_TabMod.System:// system


                    SetAyar.buton_AdresEkle();

                    break;//---------------------------------------------------------------------------


                case (int)en_TabMod.SystemDocument:


                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label, "system.txt",
                        "Text, CSV, Exel Files (*.txt,*.xls,*.csv )|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xls|All Files(*.*)|*.*");

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // SetKayit gets message 1 as its second argument, while the pre-send saves
                        // pass an empty string.
                        SetAyar.SetKayit(saveFileDialog1.FileName, dt_Msg.Rows[1][language].ToString());
                    }


                    break;



                case (int)en_TabMod.RaporDocument:
                    // The Rapor document view writes the report with argument 0 here; button 7
                    // calls the same method with 1.
                    buttonRaporYaz(0);
                    break;

                case (int)en_TabMod.ConnectDocument:// connect
                    // The default file name is CompanyName, an underscore, today's date as
                    // two-digit year, month and day, and ".Txt".
                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label,
                        this.CompanyName + "_" + DateTime.Now.ToString("yyMMdd") + ".Txt",
                        "Text and bin Files(*.bin, *.txt )|*.bin;*.txt|Text Files(*.txt)|*.txt|bin Files(*.bin)|*.bin|All Files(*.*)|*.*");

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        ConnectRapor.TxtWrite(saveFileDialog1.FileName);
                    }

                    break;

                case 5:  // about
                    break;
            }
        }

        private void bt_Ust_7_Click(object sender, EventArgs e)//-------------- Label Arkası --- Plu dosyasını temizle ---- Excell olarak Kaydet (Plu,rapor,Bağlantı)
        {
            SaveFileDialog saveFileDialog1;////------------
            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    Class.Tab.csLabel.buttonLabelBackGround();
                    break;

                case (int)en_TabMod.Plu:
                    // This enters PluRecort, the import mode whose cases on buttons 7, 8, 9 and
                    // exit load and commit PLU data.
                    tabMod = (int)en_TabMod.PluRecort;
                    UstButonVisible();
                    break;

                case (int)en_TabMod.Scale:
                    break;

                case (int)en_TabMod.PluRecort:
                    // An empty start field means PLU 1. With non-numeric text in either field, or
                    // an empty last field, nothing is imported.
                    int minplu, maxplu;
                    // Example: an empty start field and "500" in the last field give minplu 1 and
                    // maxplu 500, which are passed as the range to the insert call.
                    if (!int.TryParse((Plu.tb_Urun_Text[0].Text == "") ? "1" : Plu.tb_Urun_Text[0].Text, out minplu)
                        || !int.TryParse(Plu.tb_PluLast.Text, out maxplu)) break;

                    // With search mode index 2, table PLU_01 is emptied before the insert, so the
                    // import replaces the existing data instead of adding to it.
                    if (Plu.cb_PluArama.SelectedIndex == 2)
                        dbApplication.Db_Command(tSSlb_DbFileName.Text, "delete from PLU_01", "Silme işlemi hatalı");

                    // Mdb_Sql picks the insert routine. Both get the grid, the progress bar, the
                    // search mode, the range and _TextStr, and the SQL one also gets the database
                    // name.
                    if (Mdb_Sql)
                        dbApplication.DB_Plu_Insert(Plu.dataGridView_Plu, prgbar, Plu.cb_PluArama.SelectedIndex, minplu, maxplu, _TextStr);
                    else
                        dbApplication.Sql_Plu_Insert(Plu.dataGridView_Plu, prgbar, Plu.cb_PluArama.SelectedIndex, minplu, maxplu, _TextStr, tSSlb_DbFileName.Text);


                    // After the insert, the grid columns are cleared and the grid is reloaded from
                    // the database, so the count shown is what was stored. tabMod stays PluRecort
                    // for the calls that follow.
                    Plu.dataGridView_Plu.Columns.Clear();
                    Plu.Plu_Read(0);
                    Plu.lb_UrunAdedi.Text = Plu.dataGridView_Plu.RowCount.ToString();
                    bt_Ust_6_Click(sender, e);
                    UstButonVisible();
                    break;

                //------------------------------------------------------
                case (int)en_TabMod.PluDocument:
                    // excelWrite gets the PLU grid, no second grid, sheet name "URUNLER", and the
                    // report date pickers formatted as dd.MM.yyyy HH:mm:ss for its range
                    // arguments.
                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label, "plu.xlsx",
                        "Text, CSV, Exel Files (*.txt,*.xls,*.csv )|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xls|All Files(*.*)|*.*");


                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        csExcel.excelWrite(Plu.dataGridView_Plu, null, saveFileDialog1.FileName, "URUNLER", null,
                            Rapor.dateTimePicker_Ilk.Value.ToString("dd.MM.yyyy HH:mm:ss"), Rapor.dateTimePicker_Son.Value.ToString("dd.MM.yyyy HH:mm:ss"));
                    }
                    break;
                //--------------------------------------------------------
                case (int)en_TabMod.System:// system


                    SetAyar.buton_AdresGuncelle();

                    break;//---------------------------------------------------------------------------

                case (int)en_TabMod.SystemDocument:


                    saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label, "system.xlsx",
                        "Text, CSV, Exel Files (*.txt,*.xls,*.csv )|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xls|All Files(*.*)|*.*");

                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The system settings are written with SetKayit_Excell, with message 1 as
                        // the second argument.
                        SetAyar.SetKayit_Excell(saveFileDialog1.FileName, dt_Msg.Rows[1][language].ToString());
                    }
                    break;

                case (int)en_TabMod.RaporDocument:
                    buttonRaporYaz(1);
                    break;

                case (int)en_TabMod.ConnectDocument:
                    // The report is always written to ElsatoRapor.xlsx in the label folder, with
                    // no dialog. It overwrites any existing file.
                    csExcel.excelWrite(ConnectRapor.dataGridView_Deger, ConnectRapor.dataGridView_Toplam, Klasor_Label + "\\ElsatoRapor.xlsx", "Bağlantı Dosyası", "Avaraj",
                        ConnectRapor.dt_DateFirst.Value.ToString("dd.MM.yyyy HH:mm:ss"), ConnectRapor.dt_DateLast.Value.ToString("dd.MM.yyyy HH:mm:ss"));

                    break;

                // The cases from here to the end of the switch have no action for this button.
                case 5:
                    break;
                case (int)en_TabMod.Rapor:
                    break;
                case (int)en_TabMod.Connect:
                    break;
                case 6:
                    break;
                case 8:
                    break;
                case 9:
                    break;

            }
        }

        private void bt_Ust_8_Click(object sender, EventArgs e)//-------------- Label sıl --- plu ler isim label eklenecek--- Operator Plu select, print, excel,
        {
            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    // On the Label tab this button hands off to the label class to remove the
                    // label image.
                    Class.Tab.csLabel.buttonLabelDelImage();
                    break;
                case (int)en_TabMod.Plu://Plus

                    // Plu and PluPrint toggle each other through this button.
                    tabMod = (int)en_TabMod.PluPrint; // plu excell
                    UstButonVisible();
                    break;
                case (int)en_TabMod.PluPrint:
                    tabMod = (int)en_TabMod.Plu;
                    UstButonVisible();
                    break;
                case (int)en_TabMod.PluRecort:
                    try
                    {
                        // Any exception from the Excel import, not only a missing assembly, shows
                        // the same message about the required DLLs.
                        Plu.DatagridAlExcel();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Excel xlsx dosyaları için gerekli olan dll dosyarı eksik.\nExcelDataReader.dll\nExcelDataReader.DataSet.dll\nICSharpCode.SharpZipLib.dll\ndosyarını dll klasörüne kopyalayın.");
                    }

                    break;

                case (int)en_TabMod.System:// system

                    // The selected address is deleted only after the user confirms with Yes to
                    // message 10.
                    DialogResult result2 = Mesajlar.Msg_Sorgu(DialogResult.Yes, dt_Msg.Rows[10][language].ToString());

                    if (result2 == DialogResult.Yes)
                    {
                        SetAyar.buton_AdresSil();
                    }


                    break;

                case (int)en_TabMod.Rapor: // rapor
                    break;

                case (int)en_TabMod.Connect://connect
                    // The operator window is modal, and the PLUs are reloaded after it closes.
                    Operator frmOper = new Operator("Oparator");
                    frmOper.ShowDialog(this);
                    Plu.Plu_Read(0);
                    break;

                case 5:
                    break; // about
            }
        }

        private void bt_Ust_9_Click(object sender, EventArgs e)//----------- label hepsini Sil--- plu Print Preview ---ekle
        {
            switch (tabMod)
            {
                case (int)en_TabMod.Label:// Label tabb
                    Class.Tab.csLabel.buttonLabelNewImage();
                    break;

                case (int)en_TabMod.Plu:
                    // The Plu, System and Rapor Document views load their saved tool settings by
                    // suffix on entry. The Connect document view is entered without that call.
                    tabMod = (int)en_TabMod.PluDocument;
                    RenlaNex.Class.RaporAjust.toolInitilation("_Plu");
                    UstButonVisible();
                    break;

                case (int)en_TabMod.PluRecort:
                    // After the modal text extraction dialog closes, the file named in
                    // TextAyikla.DosyaAdi is loaded into the PLU grid, with true as the second
                    // argument.
                    frmTextAyikla.ShowDialog();
                    Plu.DatagridAl(TextAyikla.DosyaAdi, true);

                    break;

                case (int)en_TabMod.System:// system
                    tabMod = (int)en_TabMod.SystemDocument;
                    RenlaNex.Class.RaporAjust.toolInitilation("_System");
                    UstButonVisible();
                    break;

                case (int)en_TabMod.Rapor: // rapor
                    RenlaNex.Class.RaporAjust.toolInitilation("_Rapor");
                    tabMod = (int)en_TabMod.RaporDocument;
                    UstButonVisible();
                    break;

                case (int)en_TabMod.Connect://connect
                    tabMod = (int)en_TabMod.ConnectDocument;
                    UstButonVisible();
                    break;

                case 5:
                    break; // about
            }
        }

        private void bt_Ust_10_EXIT_Click(object sender, EventArgs e)
        {
            // In Document and Recort views this button returns to the parent tab. On any other tab
            // it closes the form.
            switch (tabMod)
            {
                case (int)en_TabMod.PluDocument:
                    tabMod = (int)en_TabMod.Plu; //plu excell exit
                    UstButonVisible();
                    break;

                case (int)en_TabMod.PluRecort:
                    // Leaving PluRecort hides the last-PLU field and reloads the grid from the
                    // database, which drops any loaded rows that were not committed.
                    tabMod = (int)en_TabMod.Plu;
                    Plu.tb_PluLast.Visible = false;
                    Plu.dataGridView_Plu.Columns.Clear();
                    Plu.Plu_Read(0);
                    UstButonVisible();

                    break;

                case (int)en_TabMod.SystemDocument:
                    tabMod = (int)en_TabMod.System; //system excell exit
                    UstButonVisible();
                    break;

                case (int)en_TabMod.RaporDocument:
                    tabMod = (int)en_TabMod.Rapor; //rapor excell exit
                    UstButonVisible();
                    break;

                case (int)en_TabMod.ConnectDocument:
                    tabMod = (int)en_TabMod.Connect; //connect excell exit
                    UstButonVisible();
                    break;

                default: // case 0, 1, case 2, 3, 4
                    try
                    {
                        // The TCP client is closed first, and any error from that is ignored so
                        // the form still closes. Closing the form raises FormClosing, which saves
                        // the settings.
                        if (PortControl.client != null)
                            PortControl.client.Close();
                    }
                    catch (Exception)
                    {

                    }
                    Close();
                    break;
            }



        }

        #endregion

        private void pn_HideButton_Click(object sender, EventArgs e)
        {
            // Clicking the hidden panel runs the hidden serial send.
            button_HideSerialSend();
        }

        private void pn_HideButton_USB_Click(object sender, EventArgs e)
        {
            // The USB twin of the hidden panel runs the USB send.
            button_USBSend();
        }

        private void lnkAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmAbout frm2 = new frmAbout();
            frm2.ShowDialog(this);
        }

        private void ZensaTo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The settings are saved on every close, including a close from the exit button.
            SaveSettings();
        }

        public void ComportBaglan()
        {
            // SerialPort does not allow PortName to change while the port is open, so the port is
            // closed before it is reconfigured.
            if (SeriComPort.comport.IsOpen) SeriComPort.comport.Close();//---- com accsess fault. Port Zaten açık

            try
            {
                SeriComPort.comport.PortName = SeriComPort.cb_Comport.Text;
                // A non-numeric baud text makes Convert.ToInt32 throw. The catch then clears
                // SeriPortOpenClose and shows message 14. This method never opens the port:
                // buttonOpenPort calls Open afterwards.
                SeriComPort.comport.BaudRate = Convert.ToInt32(SeriComPort.cb_Baudrade.Text);
                // The handler is removed first, so a retry after a failed Open does not attach a
                // second copy.
                SeriComPort.comport.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
                SeriComPort.comport.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                // SeriPortOpenClose is set true here, before any Open has been tried.
                SeriComPort.SeriPortOpenClose = true;
            }
            catch (Exception)
            {
                SeriComPort.SeriPortOpenClose = false;

                MessageBox.Show(dt_Msg.Rows[14][language].ToString());
            }
        }

        public static void Log(en_LogMsgType msgtype, string msg)
        {
            // Log is for the serial worker thread. It returns at once when the terminal box is
            // unchecked, and otherwise marshals the write to the UI thread with Invoke. Exceptions
            // such as a disposed control are swallowed.
            if (!SeriComPort.chkb_TerminalGoster.Checked)
                return;
            try
            {
                SeriComPort.rtb_Ekran.Invoke(new MethodInvoker(delegate ()
                {
                    // The empty selection is cleared and then styled, so the text appended next
                    // takes the bold font and the color of its message type.
                    SeriComPort.rtb_Ekran.SelectedText = string.Empty;
                    SeriComPort.rtb_Ekran.SelectionFont = new Font(SeriComPort.rtb_Ekran.SelectionFont, FontStyle.Bold);
                    // The color comes from LogMsgTypeColor, indexed by the enum's integer value.
                    SeriComPort.rtb_Ekran.SelectionColor = LogMsgTypeColor[(int)msgtype];
                    SeriComPort.rtb_Ekran.AppendText(msg);
                    SeriComPort.rtb_Ekran.ScrollToCaret();
                }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Log2 writes directly without Invoke, so it may only be called on the UI thread, as in
        /// the invoked block of TimerElapsed.
        /// </summary>
        public static void Log2(en_LogMsgType msgtype, string msg)
        {
            if (!SeriComPort.chkb_TerminalGoster.Checked)
                return;
            try
            {
                SeriComPort.rtb_Ekran.SelectedText = string.Empty;
                SeriComPort.rtb_Ekran.SelectionFont = new Font(SeriComPort.rtb_Ekran.SelectionFont, FontStyle.Bold);
                SeriComPort.rtb_Ekran.SelectionColor = LogMsgTypeColor[(int)msgtype];
                SeriComPort.rtb_Ekran.AppendText(msg);
                SeriComPort.rtb_Ekran.ScrollToCaret();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Runs on the serial port's worker thread. PortMod picks the handling: 1 collects a file
        /// transfer into mmrStr, 2 leaves the replies to the sending code, any other value feeds the live
        /// weight display.
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // The event can still fire after the port has been closed, so nothing is read then.
            if (SeriComPort.comport.IsOpen == false) return;

            if (PortMod == 1)
            {
                // Exactly the bytes now buffered are read into a new array, and the shared
                // Com_ByteArray field is overwritten on each event.
                int bytes = SeriComPort.comport.BytesToRead;
                Com_ByteArray = new byte[bytes];

                SeriComPort.comport.Read(Com_ByteArray, 0, bytes);
                Log(en_LogMsgType.Incoming, Encoding.ASCII.GetString(Com_ByteArray));

                try
                {
                    // mmrStr grows for the whole transfer. Invoke is synchronous, so the serial
                    // thread waits while the UI thread sleeps 80 ms and then scans the whole
                    // buffer for the end marker.
                    mmrStr.Write(Com_ByteArray, 0, Com_ByteArray.Length);

                    this.Invoke(new System.Action(() =>
                    {
                        System.Threading.Thread.Sleep(80);
                        // The marker is looked for in all that has come, so it may arrive split
                        // across two events.
                        if (Encoding.ASCII.GetString(mmrStr.ToArray()).IndexOf("f_close") != -1)
                            DP301_FileRead("f_close");
                    }));
                }
                catch (Exception)
                {
                }

                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action(() =>
                    {
                        try
                        {
                            // Example: at 940, a 30-byte chunk raises the bar to 970, and the next
                            // chunk resets it to 0. A sum above the bar's Maximum makes the setter
                            // throw, and the empty catch drops that update.
                            if (prgbar.Value <= 950)
                                prgbar.Value += bytes;
                            else
                                prgbar.Value = 0;
                        }
                        catch (Exception){}

                    }));
                }
                else
                {
                    prgbar.Value += bytes;

                }
            }

            //-------------------

            else if (PortMod == 2)
            {
                // The sending code reads the device's replies ("dosya_var", "ok\n", "close ok") itself
                // with ReadExisting; reading them here first left it nothing to find.
            }
            else
            {
                // Weight mode buffers data only while forwarding is checked. Otherwise the bytes
                // stay unread in the port buffer.
                if (SeriComPort.chkb_ComportDataYonlendir.Checked)
                {
                    try
                    {
                        int bytes = SeriComPort.comport.BytesToRead;
                        byte[] buffer = new byte[bytes];

                        SeriComPort.comport.Read(buffer, 0, bytes);
                        Gelen = Encoding.ASCII.GetString(buffer);

                        lock (dataBuffer) dataBuffer.Append(Gelen);
                        if (this.timer_DataBuffer == null)
                        {
                            // The one-shot timer is created on the first chunk, and each new chunk
                            // restarts it, so TimerElapsed runs once, 50 ms after the last chunk.
                            // Example: chunks at 0, 20 and 40 ms give one flush at about 90 ms
                            // with all three joined.
                            this.timer_DataBuffer = new System.Timers.Timer(50);
                            this.timer_DataBuffer.Elapsed += new System.Timers.ElapsedEventHandler(this.TimerElapsed);
                            this.timer_DataBuffer.AutoReset = false;//---------timer_DataBuffer

                        }
                        this.timer_DataBuffer.Stop();
                        this.timer_DataBuffer.Start();
                    }
                    catch (Exception)
                    {
                    }
                }

                //----------------------------------------------------
            }


        }

        private void TimerElapsed(object sender, ElapsedEventArgs e)
        {
            string completeData;
            // Setting Length to 0 empties the StringBuilder but keeps its capacity for the next
            // frame. The lock keeps a chunk from the serial thread out of the copy-and-clear.
            lock (dataBuffer) { completeData = dataBuffer.ToString(); dataBuffer.Length = 0; }

            // Elapsed runs on a thread-pool thread, so the UI work is invoked. It clears the
            // device-name label, sends the joined text to ScaleControl.gosterge, and echoes it
            // with Log2 because the block already runs on the UI thread.
            this.Invoke(new System.Action(() =>
            {
                ConnectRapor.lb_CihazAdi.Text = "";
                Class.Scale.ScaleControl.gosterge(completeData);
                Log2(en_LogMsgType.Incoming, completeData);
            }));
        }

        /// <summary>
        /// Toggles the serial port. When the port is open, it discards both buffers, closes it,
        /// clears the flag and detaches the receive handler. When the port is closed, it opens it,
        /// but only in serial mode.
        /// </summary>
        public void buttonOpenPort()
        {
            bool error = false;

            if (SeriComPort.comport.IsOpen == true)
            {
                SeriComPort.comport.DiscardInBuffer();
                SeriComPort.comport.DiscardOutBuffer();
                SeriComPort.comport.Close();
                SeriComPort.SeriPortOpenClose = false;
                SeriComPort.comport.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
            }
            else
            {
                if (PortControl.chb_Seri_TCP_Haberlesme.Checked)
                {
                    ComportBaglan();

                    try
                    {
                        // Open failures of the three caught kinds set error and show a message
                        // box. ComportBaglan has already run, so Open uses the name and baud rate
                        // it set.
                        SeriComPort.comport.Open();
                    }
                    catch (UnauthorizedAccessException) { error = true; }
                    catch (System.IO.IOException) { error = true; }
                    catch (ArgumentException) { error = true; }

                    if (error) MessageBox.Show(this, "Com Bağlantısı Açılamadı.  Büyük olasılıkla kaldırılmış.", "Com Bağlantı Noktası Kullanılamaıyor.", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }

            // EnableControls runs after both branches, so the serial controls match the port state
            // whether it was opened or closed.
            SeriComPort.EnableControls(SeriComPort.comport);
        }
    }
}
