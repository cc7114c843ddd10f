/*
 * Runs the program's serial jobs from its own buttons against a separate device program, reached
 * through a socat pseudo-terminal pair in a temporary folder. The constructor starts socat and
 * waits for both link files. It then starts the device on the second end, collects its "<< " log
 * lines into received, and points the program's port at the first end at 115200 baud. Tests press
 * toolbar buttons and compare bytes in the device's folder, in Buffer.txt, or in received; one
 * test stops the device and answers on the pty itself. Dispose closes the port if it is open,
 * stops both processes, deletes the folder and restores the label folder, checkbox and first tab.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The program's serial jobs, from its own buttons, with the scale indicator stand-in
    /// (stubs/device) at the other end of a socat pty pair. Mono opens the pty only with
    /// libptyioctl.so preloaded, as tests/run.sh does.
    /// </summary>
    [Collection("Program")]
    public class DeviceSerialTests : IDisposable
    {
        /// <summary>
        /// Holds the two pty links and the device's working folder; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Process socat, device;
        /// <summary>
        /// The label folder at construction, since several tests repoint Klasor_Label.
        /// </summary>
        readonly string klasor = ZensaTo.Klasor_Label;
        // The lines and commands the device took outside its file transfers, as it logs them.
        readonly List<string> received = new List<string>();

        // The program's serial line is the pty pair's first end; the device holds the other.
        public DeviceSerialTests()
        {
            Directory.CreateDirectory(dir + "/device");
            // raw,echo=0 on both ends, so bytes pass unchanged and nothing written comes back as
            // an echo.
            socat = Process.Start("socat", $"pty,link={dir}/ttyUSB9,raw,echo=0 pty,link={dir}/device.pty,raw,echo=0");
            // Waits until socat has made both links, before anything opens them.
            TheProgram.Pump(() => File.Exists(dir + "/ttyUSB9") && File.Exists(dir + "/device.pty"));
            device = Process.Start(new ProcessStartInfo("dotnet", $"device/ScaleIndicator.dll --serial {dir}/device.pty --folder {dir}/device")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Only lines marked "<< " are kept, without the marker. The handler runs off the test
            // thread, so every access to received takes the lock.
            device.OutputDataReceived += (s, e) => { if (e.Data?.StartsWith("<< ") == true) lock (received) received.Add(e.Data.Substring(3)); };
            device.BeginOutputReadLine();
            SeriComPort.cb_Comport.Text = dir + "/ttyUSB9";
            SeriComPort.cb_Baudrade.Text = "115200";
            PortControl.chb_Seri_TCP_Haberlesme.Checked = true;
        }

        public void Dispose()
        {
            // The open button pressed while the port is open closes it.
            if (SeriComPort.comport.IsOpen) TheProgram.Form.buttonOpenPort();
            // The device may already be gone, as FileReadWhoseEndMarkerComesInTwoPiecesFinishes
            // kills it.
            if (!device.HasExited) device.Kill();
            socat.Kill();
            Directory.Delete(dir, true);
            ZensaTo.Klasor_Label = klasor;
            PortControl.chb_Seri_TCP_Haberlesme.Checked = false;
            TheProgram.Tab(0);
        }

        [ProgramFact]
        public void SettingsSentOverTheSerialLineReplaceTheDevicesFileAndReadBackIdentical()
        {
            // The device already holds a settings file, so the program asks before overwriting it;
            // the question is answered Yes.
            File.WriteAllText(dir + "/device/system.txt", "old");
            // The label folder is repointed to a new folder, where the sent settings file is read
            // from afterwards.
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir + "/label");
            TheProgram.Tab(2);

            TheProgram.Accept(() =>
            {
                // Button 5 sends the settings, so the bytes saved locally must equal the device's
                // copy.
                ZensaTo.bt_Ust_[5].PerformClick();
                byte[] sent = File.ReadAllBytes(ZensaTo.Klasor_Label + "\\system.txt");
                Assert.Equal(sent, File.ReadAllBytes(dir + "/device/system.txt"));

                // Removed so the file compared later can only come from this read.
                File.Delete("Buffer.txt");
                ZensaTo.bt_Ust_[4].PerformClick();
                // The read is over once the port mode is back to 0 and the port is closed.
                TheProgram.Pump(() => ZensaTo.PortMod == 0 && !SeriComPort.comport.IsOpen);
                Assert.Equal(sent, File.ReadAllBytes("Buffer.txt"));
            });
        }

        [ProgramFact]
        public void ReportDeletedFromTheReportTabIsGoneFromTheDevice()
        {
            // One report record in the device's comma-separated layout.
            File.WriteAllText(dir + "/device/g_rapor.txt", "1,10:15:00,05.03.2024,ELMA,KOD4711,L01,AHMET,0000012500,0000000500,0000012000,1,0,1,N,1,\r\n");
            TheProgram.Tab(3);

            // Asked first; answered Yes, then the "deleted" message OK.
            TheProgram.Accept(() => ZensaTo.bt_Ust_[2].PerformClick());
            // Pump waits for the device's file to disappear before the check.
            TheProgram.Pump(() => !File.Exists(dir + "/device/g_rapor.txt"));
            Assert.False(File.Exists(dir + "/device/g_rapor.txt"));
        }

        [ProgramFact]
        public void HiddenSerialPrintSendsTheChosenLabelThenPrintsIt()
        {
            TheProgram.Tab(0);
            // The shipped label, chosen in the designer's file list as a click does.
            csLabel.ListViewSelect(0);
            csLabel.lV_Label.SelectedItems.Clear();
            // Selecting by text makes RP80VI_001.bin the chosen label, whatever its place in the
            // list.
            csLabel.lV_Label.FindItemWithText("RP80VI_001.bin").Selected = true;

            // A click on the hidden area at the top right of the window.
            var area = TheProgram.Form.Controls["pn_HideButton"];
            // OnClick is protected, so reflection raises the click on the hidden panel as the
            // user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(area, new object[] { EventArgs.Empty });

            // The expected log is the label's non-empty lines in order, then "PRINT 1,1".
            var expected = File.ReadAllLines("Label/RP80VI_001.bin").Where(l => l != "").Concat(new[] { "PRINT 1,1" }).ToList();
            // Waits under the same lock the output handler uses until enough lines have arrived.
            TheProgram.Pump(() => { lock (received) return received.Count >= expected.Count; });
            lock (received) Assert.Equal(expected, received);
            // The port it opened is closed again.
            Assert.False(SeriComPort.comport.IsOpen);
        }

        [ProgramFact]
        public void LabelWhoseLengthIsAWholeNumberOfChunksIsReportedSent()
        {
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir + "/label");
            // The shipped label is padded with '\n' or cut to exactly 2 × BufByte bytes, so its
            // length is a whole number of chunks.
            byte[] label = File.ReadAllBytes("Label/RP80VI_001.bin").Concat(Enumerable.Repeat((byte)'\n', 2 * ZensaTo.BufByte)).Take(2 * ZensaTo.BufByte).ToArray();
            File.WriteAllBytes(dir + "/label/RP80VI_001.bin", label);
            TheProgram.Tab(0);
            csLabel.ListViewSelect(0);

            var texts = Messages(() => ZensaTo.bt_Ust_[5].PerformClick());
            // The only box shown carries row 16 of dt_Msg in the current language.
            Assert.Equal(new[] { ZensaTo.dt_Msg.Rows[16][ZensaTo.language].ToString() }, texts);
            Assert.Equal(label, File.ReadAllBytes(dir + "/device/RP80VI_001.bin"));
        }

        [ProgramFact]
        public void LabelNewToTheDeviceIsSentAfterAnOverwriteWasDeclined()
        {
            File.WriteAllText(dir + "/device/system.txt", "old");
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir + "/label");
            File.Copy("Label/RP80VI_001.bin", dir + "/label/RP80VI_001.bin");
            TheProgram.Tab(2);
            // The question "overwrite?" is closed, which is not Yes.
            Assert.Equal(1, TheProgram.MessageBoxes(ZensaTo.bt_Ust_[5].PerformClick, "Elsato endüstriyel tartı sistemleri."));
            // Declining leaves the device's settings file untouched.
            Assert.Equal("old", File.ReadAllText(dir + "/device/system.txt"));

            TheProgram.Tab(0);
            csLabel.ListViewSelect(0);
            // The same button on tab 0 then sends the label file, which the device doesn't have
            // yet.
            ZensaTo.bt_Ust_[5].PerformClick();
            Assert.Equal(File.ReadAllBytes("Label/RP80VI_001.bin"), File.ReadAllBytes(dir + "/device/RP80VI_001.bin"));
        }

        [ProgramFact]
        public void ProductWithTurkishLettersReachesTheDeviceIntact()
        {
            File.WriteAllText(dir + "/device/Plu.txt", "");
            // Inserted straight into PLU_01 with Turkish letters, and removed again in finally.
            dbApplication.Db_Command(ZensaTo.DbFileName, "insert into PLU_01 ([01SiraNo], [02Adi], [08Price]) values (9, 'ŞEKER ĞÜİ', '3500')", "");
            try
            {
                TheProgram.Tab(1);
                Plu.Plu_Read(0);
                Plu.PluSearch();
                Plu.dataGridView_Plu.ClearSelection();
                Plu.dataGridView_Plu.Rows[0].Selected = true;

                // Button 6 sends the selected product.
                ZensaTo.bt_Ust_[6].PerformClick();
                // Read as Windows-1254, the line must start with the Sıra No padded to five
                // digits, a "~", and the name with its letters intact.
                Assert.StartsWith("00009~ŞEKER ĞÜİ", File.ReadAllText(dir + "/device/Plu.txt", Encoding.GetEncoding(1254)));
            }
            finally
            {
                dbApplication.Db_Command(ZensaTo.DbFileName, "delete from PLU_01 where [01SiraNo]=9", "");
                Plu.Plu_Read(0);
            }
        }

        [ProgramFact]
        public void FileReadWhoseEndMarkerComesInTwoPiecesFinishes()
        {
            // The test answers in the device's place.
            device.Kill();
            device.WaitForExit();
            TheProgram.Tab(2);
            // SetKayit writes a settings file whose bytes become the reply body.
            SetAyar.SetKayit(dir + "/system.txt", "");
            byte[] body = File.ReadAllBytes(dir + "/system.txt");
            // Button 4 starts the read and returns; Buffer.txt is removed only afterwards, before
            // any reply is written.
            ZensaTo.bt_Ust_[4].PerformClick();
            File.Delete("Buffer.txt");
            using (var pty = new FileStream(dir + "/device.pty", FileMode.Open, FileAccess.Write))
            {
                // The first piece is "f_openR ok" padded to 16 characters with CRLF, then the
                // body, then CRLF and "f_cl". The "ose\r\n" that completes the end marker follows
                // 300 ms later.
                byte[] first = Encoding.ASCII.GetBytes("f_openR ok".PadRight(16) + "\r\n").Concat(body).Concat(Encoding.ASCII.GetBytes("\r\nf_cl")).ToArray();
                pty.Write(first, 0, first.Length); pty.Flush();
                Thread.Sleep(300);
                pty.Write(Encoding.ASCII.GetBytes("ose\r\n"), 0, 5); pty.Flush();
            }
            // The port it opened is closed again once the file is read.
            TheProgram.Pump(() => ZensaTo.PortMod == 0 && !SeriComPort.comport.IsOpen);
            // The buffer holds only the body, without the reply's framing.
            Assert.Equal(body, File.ReadAllBytes("Buffer.txt"));
        }

        // The texts of the program's message boxes that act shows; each closes itself.
        static List<string> Messages(Action act)
        {
            var texts = new List<string>();
            var seen = new HashSet<Form>();
            // The private msgbox_text field of Mono's nested MessageBoxForm holds each box's text.
            var text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // A 50 ms WinForms timer fires while act runs its message loops, so boxes are seen
            // while they are open.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The HashSet records each box once, however many ticks see it.
                foreach (Form f in Application.OpenForms)
                    if (text.DeclaringType.IsInstanceOfType(f) && seen.Add(f)) texts.Add((string)text.GetValue(f));
            };
            timer.Start();
            // The timer is disposed even if act throws.
            try { act(); } finally { timer.Dispose(); }
            return texts;
        }
    }
}
