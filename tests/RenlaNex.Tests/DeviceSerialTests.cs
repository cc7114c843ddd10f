using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Process socat, device;
        readonly string klasor = ZensaTo.Klasor_Label;
        // The lines and commands the device took outside its file transfers, as it logs them.
        readonly List<string> received = new List<string>();

        // The program's serial line is the pty pair's first end; the device holds the other.
        public DeviceSerialTests()
        {
            Directory.CreateDirectory(dir + "/device");
            socat = Process.Start("socat", $"pty,link={dir}/ttyUSB9,raw,echo=0 pty,link={dir}/device.pty,raw,echo=0");
            TheProgram.Pump(() => File.Exists(dir + "/ttyUSB9") && File.Exists(dir + "/device.pty"));
            device = Process.Start(new ProcessStartInfo("dotnet", $"device/ScaleIndicator.dll --serial {dir}/device.pty --folder {dir}/device")
            { UseShellExecute = false, RedirectStandardOutput = true });
            device.OutputDataReceived += (s, e) => { if (e.Data?.StartsWith("<< ") == true) lock (received) received.Add(e.Data.Substring(3)); };
            device.BeginOutputReadLine();
            SeriComPort.cb_Comport.Text = dir + "/ttyUSB9";
            SeriComPort.cb_Baudrade.Text = "115200";
            PortControl.chb_Seri_TCP_Haberlesme.Checked = true;
        }

        public void Dispose()
        {
            if (SeriComPort.comport.IsOpen) TheProgram.Form.buttonOpenPort();
            device.Kill();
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
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir + "/label");
            TheProgram.Tab(2);

            TheProgram.Accept(() =>
            {
                ZensaTo.bt_Ust_[5].PerformClick();
                byte[] sent = File.ReadAllBytes(ZensaTo.Klasor_Label + "\\system.txt");
                Assert.Equal(sent, File.ReadAllBytes(dir + "/device/system.txt"));

                File.Delete("Buffer.txt");
                ZensaTo.bt_Ust_[4].PerformClick();
                TheProgram.Pump(() => ZensaTo.PortMod == 0 && !SeriComPort.comport.IsOpen);
                Assert.Equal(sent, File.ReadAllBytes("Buffer.txt"));
            });
        }

        [ProgramFact]
        public void ReportDeletedFromTheReportTabIsGoneFromTheDevice()
        {
            File.WriteAllText(dir + "/device/g_rapor.txt", "1,10:15:00,05.03.2024,ELMA,KOD4711,L01,AHMET,0000012500,0000000500,0000012000,1,0,1,N,1,\r\n");
            TheProgram.Tab(3);

            // Asked first; answered Yes, then the "deleted" message OK.
            TheProgram.Accept(() => ZensaTo.bt_Ust_[2].PerformClick());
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
            csLabel.lV_Label.FindItemWithText("RP80VI_001.bin").Selected = true;

            // A click on the hidden area at the top right of the window.
            var area = TheProgram.Form.Controls["pn_HideButton"];
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(area, new object[] { EventArgs.Empty });

            var expected = File.ReadAllLines("Label/RP80VI_001.bin").Where(l => l != "").Concat(new[] { "PRINT 1,1" }).ToList();
            TheProgram.Pump(() => { lock (received) return received.Count >= expected.Count; });
            lock (received) Assert.Equal(expected, received);
            // The port it opened is closed again.
            Assert.False(SeriComPort.comport.IsOpen);
        }
    }
}
