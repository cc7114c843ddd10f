/*
 * Moves files and product records between this program and a device over a serial port or TCP,
 * using text commands that each end with SonChr. A write follows a fixed sequence: "m", then the
 * folder, then an open command ("f_openW", "f_openWA" or "f_openWS"), then the data in
 * BufByte-sized chunks paced by sleeps, and finally "f_close". A read sends "f_openR" and leaves
 * the incoming bytes to collect in the shared mmrStr stream. DP301_FileRead then checks that
 * stream for an end marker, trims it into Buffer.txt and passes it to the tab chosen by tabMod.
 * The shared fields PortMod, KayitSon, zaman, acik and prgbar carry state between these steps and
 * timerSeriportClose.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        /// <summary>
        /// Closes FormControl, sets PortMod to 2 and opens the port if needed, then calls
        /// Dp301FileCreate. Data is streamed with SendToDp301File only when KayitSon is still true
        /// afterwards. After streaming, the reply read 100 ms later selects message 16 if it holds
        /// "close ok" and message 17 otherwise. The controls, the red indicator and the final
        /// f_close run on both paths.
        /// </summary>
        private void buttonSendDataTrasfer(string Klasor, string dosyaAdi)
        {
            // Any exception from closing FormControl.formControl is swallowed, so the transfer
            // goes ahead either way.
            try { FormControl.formControl.Close(); }
            catch (Exception) { }

            // SendToDp301File replaces this Maximum with the file length before it sends the first
            // chunk.
            prgbar.Value = 0; prgbar.Maximum = 4000;
            PortMod = 2;
            if (!SeriComPort.comport.IsOpen) buttonOpenPort();
            SeriComPort.pn_ActivePasive.BackColor = Color.Yellow; Dp301FileCreate(Klasor, dosyaAdi);
            // Serial_data is cleared before streaming. SendToDp301File sends its first chunk
            // without waiting and then waits until a read returns exactly "ok\n".
            if (KayitSon) { Serial_data = ""; SendToDp301File(Klasor, dosyaAdi);
                System.Threading.Thread.Sleep(100);
                string st = SeriComPort.comport.ReadExisting();
                if (st.IndexOf("close ok") != -1) Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[16][language].ToString(), MesajBaslik, beklemeSuresi);
                else Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[17][language].ToString(), MesajBaslik, beklemeSuresi);
                // zaman is set at the end of Dp301FileCreate, so the third line logs the time
                // taken from opening the file to the end of streaming.
                Log(ZensaTo.en_LogMsgType.Mesaj, "1.Time    :" + zaman.ToLongTimeString() + "\n2.Time    :" + DateTime.Now.ToLongTimeString() + "\n3.Time Recort :" + (DateTime.Now - zaman).ToString() + "\n4.BufByte :" + (BufByte+4).ToString() + "\n");
            }
            SeriComPort.EnableControls(SeriComPort.comport);
            SeriComPort.pn_ActivePasive.BackColor = Color.Red;
            // This f_close is also sent after the user declines an overwrite, when Dp301FileCreate
            // has already sent its own f_close.
            SeriComPort.Com_SendStr("f_close  " + SonChr);

        }
        /// <summary>
        /// Sends "m", the folder and "f_openW" with pauses between them, then reads whatever
        /// arrived within 70 ms. KayitSon starts as true. If the reply holds "dosya_var", the user
        /// is asked what to do. Yes closes the file and reopens it with "f_openWA". Any other
        /// answer sets KayitSon to false and returns before zaman is set.
        /// </summary>
        public void Dp301FileCreate(string Klasor, string dosyaAdi)
        {
            SeriComPort.Com_SendStr("m" + SonChr);
            System.Threading.Thread.Sleep(50);
            SeriComPort.Com_SendStr(Klasor);
            System.Threading.Thread.Sleep(100);
            SeriComPort.Com_SendStr("f_openW  " + dosyaAdi + SonChr);
            System.Threading.Thread.Sleep(70);
            // Only text that arrived during the 70 ms pause is seen here; a later "dosya_var" is
            // not detected and the write goes ahead.
            string st = SeriComPort.comport.ReadExisting();
            KayitSon = true;
            if (st.IndexOf("dosya_var") != -1)
            {
                DialogResult dialogResult = Mesajlar.Msg_Sorgu(DialogResult.Yes, dt_Msg.Rows[12][language].ToString());
                if (dialogResult == DialogResult.Yes) //Üzerine Yaz
                {
                    KayitSon = true;
                    SeriComPort.Com_SendStr("f_close  "+SonChr);
                    SeriComPort.Com_SendStr("m" + SonChr);
                    System.Threading.Thread.Sleep(50);
                    SeriComPort.Com_SendStr("f_openWA " + dosyaAdi + SonChr);
                }
                else //cancel veya No ise
                {
                    KayitSon = false;
                    SeriComPort.Com_SendStr("f_close  " + SonChr);
                    return;
                }
            }
            // zaman marks the start time for the log in buttonSendDataTrasfer, and the 500 ms
            // pause gives the device time before streaming begins.
            zaman = DateTime.Now; System.Threading.Thread.Sleep(500);

        }
        /// <summary>
        /// Sends a file to the device one chunk at a time, with a handshake. Each pass sleeps sal
        /// ms and reads the port. The next chunk goes out only on the first pass or when the read
        /// text is exactly "ok\n". After 100 passes in a row without it, the method sets the
        /// progress bar to state 2, discards both port buffers, removes DataReceivedHandler and
        /// returns.
        /// </summary>
        public void SendToDp301File(string Klasor,string dosyaAdi)
        {
            byte[] bf_Print;
            

            int timOut = 0;
            bool dty_zaman = true;

            // An empty Klasor means the file is read from Klasor_Label.
            if (Klasor == "") bf_Print = System.IO.File.ReadAllBytes(Klasor_Label + "\\" + dosyaAdi);
            else bf_Print = System.IO.File.ReadAllBytes(Klasor + "\\" + dosyaAdi);
            ModifyProgressBarColor.SetState(prgbar, 1);
            prgbar.Maximum = bf_Print.Length;

            // The polling delay gets shorter as the baud rate rises, using integer division. For
            // example, 9600 baud gives 16000/96 = 166 ms and 115200 gives 16000/1152 = 13 ms. The
            // baud box must hold an integer of at least 100.
            int sal = 16000 / (Convert.ToInt32(SeriComPort.cb_Baudrade.Text) / 100);

            for (int i = 0; i < bf_Print.Length;)
            {
                System.Threading.Thread.Sleep(sal);
                try { Serial_data = SeriComPort.comport.ReadExisting(); }
                catch (Exception) { }
                // The comparison needs an exact match, so a read holding "ok\n" plus other text
                // does not count as an acknowledgement.
                if ((Serial_data == "ok\n") || dty_zaman)
                {
                    timOut = 0;    dty_zaman = false;
                    // The last chunk is cut to what remains. For example, with 1000 bytes and a
                    // BufByte of 256, at i=768 the sum 768+256 passes 1000, so 232 bytes are sent.
                    // SonChr follows every chunk, whichever branch ran.
                    if (i + BufByte > bf_Print.Length) SeriComPort.Com_SendByte(bf_Print, i, bf_Print.Length - i, SeriComPort.chkb_TerminalGoster.Checked);
                    else SeriComPort.Com_SendByte(bf_Print, i, BufByte, SeriComPort.chkb_TerminalGoster.Checked); SeriComPort.Com_SendStr(SonChr);
                    // The progress update is marshalled to the UI thread, and it adds the same
                    // byte count that was just sent.
                    this.Invoke((Action)(() => { prgbar.Value += (i + BufByte > bf_Print.Length) ? (bf_Print.Length - i) : BufByte; }));
                    // After the last chunk, i can pass the file length, which ends the loop.
                    i += BufByte;
                    // f_close is sent here once the last chunk is out, also when the file length is
                    // an exact multiple of BufByte; buttonSendDataTrasfer sends its own f_close
                    // afterwards in either case.
                    if (i >= bf_Print.Length) { System.Threading.Thread.Sleep(100);SeriComPort.Com_SendStr("f_close  " + SonChr); }
                }
                else
                {
                    // timOut counts polls in a row without an acknowledgement and is reset
                    // whenever a chunk goes out. The wait is about 100 × sal, for example around
                    // 16.6 s at 9600 baud.
                    if (timOut >= 100)
                    {
                        System.Threading.Thread.Sleep(150);
                        ModifyProgressBarColor.SetState(prgbar, 2);
                        SeriComPort.comport.DiscardInBuffer(); SeriComPort.comport.DiscardOutBuffer();
                        // The DataReceivedHandler subscription is removed here, and this method
                        // does not add it back.
                        SeriComPort.comport.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
                        System.Threading.Thread.Sleep(150);
                        System.Threading.Thread.Sleep(100); return;
                    }
                    timOut++;
                }
            }
        }

        /// <summary>
        /// Starts reading a file from the device. It sets PortMod to 1, creates a fresh mmrStr and,
        /// when the port is open, sends "m", the folder and "f_openR". It returns after sending
        /// these commands. The content is expected to build up in mmrStr for DosyaSonuKontrol and
        /// DP301_FileRead. A Maximum of 1000 matches the value DosyaSonuKontrol sets when it finds
        /// the end marker.
        /// </summary>
        private void buttonFileRead(string Klasor, string dosyaAdi)
        {
            prgbar.Value = 0; prgbar.Maximum = 1000;
            mmrStr = new MemoryStream();
            PortMod = 1;
            if (!SeriComPort.comport.IsOpen) buttonOpenPort();

            // The port is checked again because buttonOpenPort may have failed to open it, in
            // which case no command is sent.
            if (SeriComPort.comport.IsOpen)
            {
                Log2(en_LogMsgType.Mesaj, "****** Dosya Okuma Başlangıc ******" + "\n");
                SeriComPort.Com_SendStr("m" + SonChr); System.Threading.Thread.Sleep(50);
                SeriComPort.Com_SendStr(Klasor); System.Threading.Thread.Sleep(500);
                SeriComPort.Com_SendStr("f_openR  " + dosyaAdi + SonChr);
            }
    }
        /// <summary>
        /// Looks at every offset of the bytes collected so far for the first six bytes of
        /// baytDizisi, and returns true on the first match with the progress bar filled. Near the
        /// end of the buffer, j+5 goes out of range and the exception is swallowed. A baytDizisi
        /// shorter than six bytes makes every comparison throw, so the result is false.
        /// </summary>
        public static bool DosyaSonuKontrol(byte[] baytDizisi)
        {
            var sonuc = false; var mmrArray = mmrStr.ToArray();
            int i = 0;
            while (i < mmrArray.Length)
                try
                {
                    // i is advanced before the comparison, so the loop still moves on when the
                    // comparison throws.
                    int j = i++;
                    if (mmrArray[j] == baytDizisi[0]
                        && mmrArray[j + 1] == baytDizisi[1]
                        && mmrArray[j + 2] == baytDizisi[2]
                        && mmrArray[j + 3] == baytDizisi[3]
                        && mmrArray[j + 4] == baytDizisi[4]
                        && mmrArray[j + 5] == baytDizisi[5])
                    {
                        sonuc = true; prgbar.Value = 1000;
                        break;
                    }
                }
                catch (Exception)
                {

                }
            return sonuc;
        }
        /// <summary>
        /// Runs when the end marker str_Kontrol is found, or always when str_Kontrol is
        /// "DosyaKayit". It writes the collected bytes to Buffer.txt without the first 18 and the
        /// last 11 bytes. For example, 100 bytes give 71 bytes, taken from offsets 18 to 88. Fewer
        /// than 29 bytes make the count negative, and Write throws. mmrStr is closed afterwards, so
        /// the next read needs the new stream that buttonFileRead creates.
        /// </summary>
        public static void DP301_FileRead(string str_Kontrol)
        {
            bool testFileRapor = DosyaSonuKontrol(Encoding.UTF8.GetBytes(str_Kontrol));
            if (testFileRapor || str_Kontrol == "DosyaKayit")
            {
                // FileMode.Create truncates any earlier Buffer.txt in the working directory.
                FileStream fs = File.Open("Buffer.txt", FileMode.Create);  var ar2down = mmrStr.ToArray();
                fs.Write(ar2down, 18, ar2down.Length - 29); fs.Flush(); fs.Close(); mmrStr.Close();
                // PortMod is set back to 0; any exception while updating the panel is ignored.
                try { PortMod = 0; SeriComPort.pn_PortOpenControl.BackColor = Color.Red;
                }
                catch (Exception) { }
                Mesajlar.AutoClosingMessageBox.Show("--" + dt_Msg.Rows[18][language].ToString(), MesajBaslik, beklemeSuresi);

                // tabMod decides what consumes Buffer.txt: 0 and 6 load and draw a label, 2 reads
                // settings, 21 fills the Plu grid and 3 builds and shows the report. Cases 1, 4
                // and 5 do nothing. These branches set acik, the flag that timerSeriportClose_Tick
                // checks.
                switch (tabMod)
                {
                    case 0:
                    case 6:
                        Class.Tab.csLabel.binFileread("Buffer.txt");
                        Class.Tab.csLabel.labelciz();
                        acik = true;
                        break;
                    case 2:
                        Class.Tab.SetAyar.SetOku("Buffer.txt", "DP301");
                        acik = true;
                        break;
                    case 21:
                        Class.Tab.Plu.DatagridAl("Buffer.txt", false);
                        acik = true;
                        break;
                    case 3:
                        Class.Tab.Rapor.dt_Rapor = Class.Tab.Rapor.ConvertToDataTable("Buffer.txt", 14, _StrRapor);
                        Class.Tab.Rapor.dataGridView_Rapor.DataSource = Class.Tab.Rapor.dt_Rapor;
                        acik = true;
                        Class.Tab.Rapor.raporla();
                        break;
                    case 1:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                }

            }
        }

        /// <summary>
        /// Waits 100 ms, calls buttonOpenPort, then sets the first top button's text from dt_lng
        /// row 97 if the port is open and row 96 if not. The text is padded to 18 characters, cut
        /// to the first 11 and trimmed. For example, a 15-character caption keeps its first 11
        /// characters.
        /// </summary>
        private void portcontrolet()
        {
            System.Threading.Thread.Sleep(100);
            buttonOpenPort();
            if (SeriComPort.comport.IsOpen) bt_Ust_[0].Text = dt_lng.Rows[97][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            else bt_Ust_[0].Text = dt_lng.Rows[96][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

        }

        /// <summary>
        /// TCP version of a product upload through PortControl.PortSendTcp. Each chunk is encoded
        /// in code page 1254 with SonChr added, and chunks go out 100 ms apart with no
        /// acknowledgement read in between. Success is judged from the reply text shown for the
        /// selected client. Every exception, including having no row selected, is swallowed.
        /// </summary>
        private void OnePluSend_TCP()
        {
            try
            {
                // SelectedRows[0] throws when nothing is selected, which skips the whole upload.
                // sira is kept so that the selection can be restored after the reload.
                int sira = Plu.dataGridView_Plu.SelectedRows[0].Index;
                PortMod = 2; 
                SeriComPort.pn_ActivePasive.BackColor = Color.Yellow;
                System.Threading.Thread.Sleep(50); Class.Comm.PortControl.PortSendTcp("m" + SonChr); System.Threading.Thread.Sleep(350);
                Class.Comm.PortControl.PortSendTcp("f_openWS Plu.txt" + SonChr); System.Threading.Thread.Sleep(200);
                string pluStr = "";
                foreach (DataGridViewRow dataGridViewRow in Plu.dataGridView_Plu.SelectedRows)
                {
                    pluStr = Plu.Plu_Doldur(dataGridViewRow.Index, Plu.dataGridView_Plu);
                    // Each record is announced with its first five characters, so a record shorter
                    // than five characters throws here.
                    Class.Comm.PortControl.PortSendTcp("f_urun " + pluStr.Substring(0, 5) + SonChr); System.Threading.Thread.Sleep(200);
                    // Maximum is reset for each record, so the bar only shows progress through the
                    // current record.
                    prgbar.Maximum = pluStr.Length;
                    for (int i = 0; i < pluStr.Length;)
                    {
                        System.Threading.Thread.Sleep(100);
                        if (i + BufByte > pluStr.Length)
                        {
                            Class.Comm.PortControl.PortSendTcp(PortControl.bayt_Combine(Encoding.GetEncoding(1254).GetBytes(pluStr.Substring(i, pluStr.Length - i)), Encoding.GetEncoding(1254).GetBytes(SonChr)));
                            if (SeriComPort.chkb_TerminalGoster.Checked) Log(ZensaTo.en_LogMsgType.Outgoing, pluStr.Substring(i, pluStr.Length - i) + SonChr + "\n");
                        }
                        else
                        {
                            Class.Comm.PortControl.PortSendTcp(PortControl.bayt_Combine(Encoding.GetEncoding(1254).GetBytes(pluStr.Substring(i, BufByte)), Encoding.GetEncoding(1254).GetBytes(SonChr)));
                            if (SeriComPort.chkb_TerminalGoster.Checked) Log(ZensaTo.en_LogMsgType.Outgoing, pluStr.Substring(i, BufByte) + SonChr + "\n");
                        }
                        // The bar shows the start offset of the chunk just sent. Invoke waits for
                        // the update, so it uses the current i.
                        prgbar.Invoke((Action)(() => { prgbar.Value = i; }));
                        i += BufByte;
                    }
                }
                prgbar.Value = pluStr.Length;
                // Unlike the serial path, this f_close has "\r\n" appended.
                System.Threading.Thread.Sleep(500); Class.Comm.PortControl.PortSendTcp("f_close  " + SonChr+"\r\n");
                System.Threading.Thread.Sleep(200);
                // The reply is read from the third column of the client row at selPort, so that
                // column must show the device's latest reply within the 200 ms wait.
                string st = Class.Comm.PortControl.lstV_Clients.Items[Class.Comm.PortControl.selPort].SubItems[2].Text;
                // Products are marked as sent only when the device's last reply holds "f_close ok".
                if (st.IndexOf("f_close ok") != -1)
                {
                    Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[16][language].ToString(), MesajBaslik, beklemeSuresi);
                    foreach (DataGridViewRow dataGridViewRow in Plu.dataGridView_Plu.SelectedRows)
                    {
                        int sira1 = Convert.ToInt32(dataGridViewRow.Cells[1].Value);
                        // Mdb_Sql chooses between the database file command, which uses [01SiraNo]
                        // and true, and the SQL command, which uses [SiraNo] and 1. The key is
                        // converted to an integer before it is put into the statement.
                        if (Mdb_Sql) dbApplication.Db_Command(tSSlb_DbFileName.Text, "update " + tbl_Plu_db + " set  PluSend = true  where [01SiraNo]=" + sira1.ToString(), "Güncelleme hatalı");
                        else dbApplication.Sql_Command("update " + tbl_Plu_db + " set  PluSend = 1  where [SiraNo]=" + sira1.ToString(), "");
                    }
                    // Reloading the grid clears the selection, so the row at sira is selected and
                    // scrolled to again. If that row no longer exists, the exception is ignored.
                    Plu.Plu_Read(0);
                    try
                    {
                        Plu.dataGridView_Plu.ClearSelection();
                        Plu.dataGridView_Plu.Rows[sira].Selected = true;
                        Plu.dataGridView_Plu.FirstDisplayedScrollingRowIndex = sira;
                    }
                    catch (Exception) { }
                }
                else Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[17][language].ToString(), MesajBaslik, beklemeSuresi);

                SeriComPort.pn_ActivePasive.BackColor = Color.Red;

            }
            catch (Exception) { }

        }

        /// <summary>
        /// Serial version of the product upload. It closes any open file and sends "m" and "f_openW
        /// Plu.txt". It goes on only if the reply within 100 ms holds "dosya_var" or
        /// TestDosyaYollama is set. The file is then reopened with "f_openWS" and each record is
        /// sent as "f_urun" plus chunks 150 ms apart. Products are marked as sent only when
        /// "f_close ok" is read 600 ms after the close.
        /// </summary>
        private void OnePluSend()
        {
            try
            {
                prgbar.Value = 0;
                int sira = Plu.dataGridView_Plu.SelectedRows[0].Index;

                PortMod = 2; if (!SeriComPort.comport.IsOpen) buttonOpenPort();
                // Returning here skips the acik flag and the timer start at the end.
                if (!SeriComPort.comport.IsOpen) { MessageBox.Show(dt_Msg.Rows[14][language].ToString(), MesajBaslik); return; }
                SeriComPort.pn_ActivePasive.BackColor = Color.Yellow;
                SeriComPort.Com_SendStr("f_close  " + SonChr); System.Threading.Thread.Sleep(100);
                SeriComPort.Com_SendStr("m" + SonChr); System.Threading.Thread.Sleep(100);
                SeriComPort.Com_SendStr("f_openW  Plu.txt" + SonChr); System.Threading.Thread.Sleep(100);

                // ReadExisting consumes the reply here, so the later check after f_close only sees
                // text that arrives after this point.
                if (SeriComPort.comport.ReadExisting().IndexOf("dosya_var") != -1 || TestDosyaYollama)
                {
                    SeriComPort.Com_SendStr("m" + SonChr); System.Threading.Thread.Sleep(50);
                    SeriComPort.Com_SendStr("f_openWS Plu.txt" + SonChr); System.Threading.Thread.Sleep(150);
                    string pluStr = "";
                    foreach (DataGridViewRow dataGridViewRow in Plu.dataGridView_Plu.SelectedRows)
                    {
                        pluStr = Plu.Plu_Doldur(dataGridViewRow.Index, Plu.dataGridView_Plu);
                        SeriComPort.Com_SendStr("f_urun " + pluStr.Substring(0, 5) + SonChr);
                        System.Threading.Thread.Sleep(100);
                        prgbar.Maximum = pluStr.Length;
                        for (int i = 0; i < pluStr.Length;)
                        {
                            System.Threading.Thread.Sleep(150);

                            // Only the last, shorter piece carries "\r\n" before SonChr. For
                            // example, with a record of 20 characters and a BufByte of 8, the
                            // pieces are 8, 8, then 4 + "\r\n". With 16 characters no piece is
                            // shorter, so none gets "\r\n".
                            if (i + BufByte > pluStr.Length) SeriComPort.Com_SendStr(pluStr.Substring(i, pluStr.Length - i) + "\r\n" + SonChr);
                            else
                            {
                                // The port encoding is set to Windows-1254 on this branch, and the
                                // setting stays on the port for every later send.
                                SeriComPort.comport.Encoding = Encoding.GetEncoding("Windows-1254");
                                SeriComPort.Com_SendStr(pluStr.Substring(i, BufByte) + SonChr);
                            }
                            prgbar.Value = i; i += BufByte;
                        }
                    }
                    prgbar.Value = pluStr.Length;
                    System.Threading.Thread.Sleep(100); SeriComPort.Com_SendStr("f_close  " + SonChr);
                    System.Threading.Thread.Sleep(600);
                    string st = SeriComPort.comport.ReadExisting();
                    if (st.IndexOf("f_close ok") != -1)
                    {
                        Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[16][language].ToString(), MesajBaslik, beklemeSuresi);
                        foreach (DataGridViewRow dataGridViewRow in Plu.dataGridView_Plu.SelectedRows)
                        {
                            int sira1 = Convert.ToInt32(dataGridViewRow.Cells[1].Value);
                            if (Mdb_Sql) dbApplication.Db_Command(tSSlb_DbFileName.Text, "update " + tbl_Plu_db + " set  PluSend = true  where [01SiraNo]=" + sira1.ToString(), "Güncelleme hatalı");
                            else dbApplication.Sql_Command("update " + tbl_Plu_db + " set  PluSend = 1  where [SiraNo]=" + sira1.ToString(), "");
                        }
                        Plu.Plu_Read(0);
                        try
                        {
                            Plu.dataGridView_Plu.ClearSelection();
                            Plu.dataGridView_Plu.Rows[sira].Selected = true;
                            Plu.dataGridView_Plu.FirstDisplayedScrollingRowIndex = sira;
                        }
                        catch (Exception) { }
                    }
                    else Mesajlar.AutoClosingMessageBox.Show(dt_Msg.Rows[17][language].ToString(), MesajBaslik, beklemeSuresi);
                    SeriComPort.EnableControls(SeriComPort.comport);
                    SeriComPort.pn_ActivePasive.BackColor = Color.Red;
                }

                // The timer is started whether or not the upload ran, so portcontrolet is called
                // once on the next tick.
                acik = true;
                timerSeriportClose.Start();
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Acts only while acik is true. It calls portcontrolet, clears acik, writes "False" into
        /// lb_EtiketBoyu and stops the timer, so each start leads to at most one call.
        /// </summary>
        private void timerSeriportClose_Tick(object sender, EventArgs e)
        {
            if (acik)
            {
                portcontrolet();
                acik = false;
                Class.Tab.csLabel.lb_EtiketBoyu.Text = acik.ToString();
                timerSeriportClose.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the selected label file raw, with no open or close commands, then sends "PRINT
        /// 1,1\r\n". Klasor stays empty, so the file always comes from Klasor_Label. With no
        /// selection, the first list item is used, and an empty list throws from the catch block.
        /// Each chunk goes out after a 50 ms pause without waiting for a reply.
        /// </summary>
        private void button_HideSerialSend()
        {
            prgbar.Value = 0;
            string Klasor = "";
            string dosyaAdi = "";



            try
            {
                dosyaAdi = Class.Tab.csLabel.lV_Label.SelectedItems[0].Text;
            }
            catch (Exception)
            {
                dosyaAdi = Class.Tab.csLabel.lV_Label.Items[0].Text;
            }

            if (!SeriComPort.comport.IsOpen) buttonOpenPort();
            if (!SeriComPort.comport.IsOpen) return;

            int timOut = 0;
            bool dty_zaman = true;

            byte[] bf_Print;
            if (Klasor == "") bf_Print = System.IO.File.ReadAllBytes(Klasor_Label + "\\" + dosyaAdi);
            else bf_Print = System.IO.File.ReadAllBytes(Klasor + "\\" + dosyaAdi);

            MemoryStream memoyrStr = new MemoryStream();
            memoyrStr.Write(bf_Print, 0, bf_Print.Length);
            var bytes_Print = memoyrStr.ToArray();


            prgbar.Maximum = bf_Print.Length;
            for (int i = 0; i < bytes_Print.Length;)
            {
                while (true)
                {
                    System.Threading.Thread.Sleep(50);
                    if (dty_zaman)
                    {
                        if (i + BufByte > bytes_Print.Length) SeriComPort.Com_SendByte(bytes_Print, i, bytes_Print.Length - i);
                        else SeriComPort.Com_SendByte(bytes_Print, i, BufByte);
                        // The progress update runs directly when already on the UI thread. The
                        // increment of i and the break on the following line run in both cases.
                        if (InvokeRequired) { this.Invoke((Action)(() => { prgbar.Value += (i + BufByte > bytes_Print.Length) ? (bytes_Print.Length - i) : BufByte; })); }
                        else prgbar.Value += (i + BufByte > bytes_Print.Length) ? (bytes_Print.Length - i) : BufByte; i += BufByte; break;
                    }
                    else
                    {
                        if (timOut >= 150) { SeriComPort.Com_SendStr("BAGLANTI KESiLDi-2\n"); return; }
                        timOut++;
                    }
                }
            }
            // The print command goes out only after every chunk has been sent. buttonOpenPort is
            // called afterwards.
            SeriComPort.Com_SendStr("PRINT 1,1\r\n"); System.Threading.Thread.Sleep(500);
            buttonOpenPort();
        }

        /// <summary>
        /// An empty report grid only shows an error. Type 1 exports both grids and the date range
        /// through csExcel.excelWrite. Any other type writes 14 comma-separated columns per row in
        /// windows-1254. Column 1 is formatted as dd/MM/yyyy, and columns 7 to 9 have their commas
        /// removed and are zero-padded to 10. For example, "1,234.50" becomes "0001234.50".
        /// </summary>
        private void buttonRaporYaz(int raportyp)
        {
            if (Class.Tab.Rapor.dataGridView_Rapor.RowCount == 0)
            {
                Mesajlar.AutoClosingMessageBox.Show("Rapor dosyası oluşturma hatası ", "Raport dosyası oluşturulamıyor ", beklemeSuresi);
            }
            else
            {
                if (raportyp == 1)
                {
                    // The suggested file name holds today's date in yyMMdd form.
                    var saveFileDialog1 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label,
                    "g_rapor_" + DateTime.Now.ToString("yyMMdd") + ".xlsx", "Text, CSV, Exel Files (*.txt,*.xls,*.csv )" +
                    @"|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xlsx|XLSX Files(*.xlsx)|*.xlsx|All Files(*.*)|*.*");
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {

                        Class.csExcel.excelWrite(Class.Tab.Rapor.dataGridView_Rapor, Class.Tab.Rapor.dataGridView_Sum, saveFileDialog1.FileName, "Rapor Dosyası", 
                            "Rapor Avaraj Dosyası", Class.Tab.Rapor.dateTimePicker_Ilk.Value.ToString("dd.MM.yyyy HH:mm:ss"), Class.Tab.Rapor.dateTimePicker_Son.Value.ToString("dd.MM.yyyy HH:mm:ss"));
                    }
                }
                else
                {
                    var saveFileDialog2 = Mesajlar.Msg_SaveDlg(dt_Msg.Rows[11][language].ToString(), Klasor_Label,
                    "g_rapor.txt", "Text, CSV, Exel Files (*.txt,*.xls,*.csv )" +
                    @"|*.txt;*.csv;*.xls|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|XLS Files(*.xls)|*.xls|All Files(*.*)|*.*");
                    if (saveFileDialog2.ShowDialog() == DialogResult.OK)
                    {
                        FileStream fs = new FileStream(saveFileDialog2.FileName, FileMode.Create, FileAccess.Write);
                        Encoding encoding = Encoding.GetEncoding("windows-1254"); StreamWriter sw = new StreamWriter(fs, encoding);
                        for (int i = 0; i < Class.Tab.Rapor.dataGridView_Rapor.RowCount; i++)
                        {
                            // A null date cell becomes DateTime.MinValue and is written as
                            // 01/01/0001. Columns 7 to 9 are read without a null check, so those
                            // cells must hold values.
                            sw.WriteLine(Class.Tab.Rapor.dataGridView_Rapor[0, i].Value?.ToString() + "," + Convert.ToDateTime(Class.Tab.Rapor.dataGridView_Rapor[1, i].Value).ToString("dd/MM/yyyy") + "," + Class.Tab.Rapor.dataGridView_Rapor[2, i].Value?.ToString()
                                       + "," + Class.Tab.Rapor.dataGridView_Rapor[3, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[4, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[5, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[6, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[7, i].Value.ToString().Replace(",", "").PadLeft(10, '0')
                                       + "," + Class.Tab.Rapor.dataGridView_Rapor[8, i].Value.ToString().Replace(",", "").PadLeft(10, '0') + "," + Class.Tab.Rapor.dataGridView_Rapor[9, i].Value.ToString().Replace(",", "").PadLeft(10, '0') + "," + Class.Tab.Rapor.dataGridView_Rapor[10, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[11, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[12, i].Value?.ToString() + "," + Class.Tab.Rapor.dataGridView_Rapor[13, i].Value?.ToString());
                        }
                        sw.Close(); fs.Close();
                        Mesajlar.Msg_Olumlu(dt_Msg.Rows[1][language].ToString());
                    }
                }
            }
        }

        private void buttonRaporPrintPreview()
        {
            // The page and row counters start at the beginning for the preview.
            pageNum = 1; rowNum = 0;
            printPreviewDialog1.Document = printDocument_Rapor;

            // The preview dialog's first toolbar item, in Controls[1], is replaced with this
            // button, which opens the printer choice through printPreview_PrintClick.
            ToolStripButton printButton = new ToolStripButton();
            printButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            printButton.Click += new System.EventHandler(printPreview_PrintClick);
            ((ToolStrip)printPreviewDialog1.Controls[1]).Items.RemoveAt(0);
            ((ToolStrip)printPreviewDialog1.Controls[1]).Items.Insert(0, printButton);

            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Copies the chosen printer and copy count, and resets the counters so that the real print
        /// starts again from the first page and row.
        /// </summary>
        private void printPreview_PrintClick(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument_Rapor.PrinterSettings.PrinterName = printDialog1.PrinterSettings.PrinterName;
                printDocument_Rapor.PrinterSettings.Copies = printDialog1.PrinterSettings.Copies;
                pageNum = 1; rowNum = 0;
                printDocument_Rapor.Print();
            }
        }
        /// <summary>
        /// tabMod picks the page renderer: 13 for the PLU report, 12 for the system report and 11
        /// for the general report. Any other value draws nothing.
        /// </summary>
        private void printDocument_Rapor_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            switch (tabMod)
            {
                case 13: Rapor_Doldurma_PLU(e.Graphics, e); break;
                case 12: Rapor_Doldurma_System(e.Graphics, e); break;
                case 11: Rapor_Doldurma(e.Graphics, e); break;
            }
        }

    }

}
