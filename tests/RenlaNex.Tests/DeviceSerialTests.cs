using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RenlaNex.Class.Comm;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The program's serial file jobs, from its own top buttons, with the scale indicator stand-in
    /// (stubs/device) at the other end of a socat pty pair. Mono opens the pty only with
    /// libptyioctl.so preloaded, as tests/run.sh does.
    /// </summary>
    [Collection("Program")]
    public class DeviceSerialTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly Process socat, device;
        readonly string klasor = ZensaTo.Klasor_Label;

        public DeviceSerialTests()
        {
            Directory.CreateDirectory(dir + "/device");
            socat = Process.Start("socat", $"pty,link={dir}/ttyUSB9,raw,echo=0 pty,link={dir}/device.pty,raw,echo=0");
            TheProgram.Pump(() => File.Exists(dir + "/ttyUSB9") && File.Exists(dir + "/device.pty"));
            device = Process.Start(new ProcessStartInfo("dotnet", $"device/ScaleIndicator.dll --serial {dir}/device.pty --folder {dir}/device")
            { UseShellExecute = false, RedirectStandardOutput = true });
            device.BeginOutputReadLine();
        }

        public void Dispose()
        {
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
            // The device already holds a settings file, so the program asks before overwriting it.
            File.WriteAllText(dir + "/device/system.txt", "old");
            // Answers the overwrite question Yes and closes the messages.
            var dialogs = new System.Windows.Forms.Timer { Interval = 200 };
            dialogs.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is ZensaTo) && !f.InvokeRequired).ToList())
                    f.AcceptButton?.PerformClick();
            };
            dialogs.Start();
            Directory.CreateDirectory(ZensaTo.Klasor_Label = dir + "/label");
            SeriComPort.cb_Comport.Text = dir + "/ttyUSB9";
            SeriComPort.cb_Baudrade.Text = "115200";
            PortControl.chb_Seri_TCP_Haberlesme.Checked = true;
            TheProgram.Tab(2);

            ZensaTo.bt_Ust_[5].PerformClick();
            byte[] sent = File.ReadAllBytes(ZensaTo.Klasor_Label + "\\system.txt");
            Assert.Equal(sent, File.ReadAllBytes(dir + "/device/system.txt"));

            File.Delete("Buffer.txt");
            ZensaTo.bt_Ust_[4].PerformClick();
            TheProgram.Pump(() => ZensaTo.PortMod == 0 && !SeriComPort.comport.IsOpen);
            Assert.Equal(sent, File.ReadAllBytes("Buffer.txt"));
            dialogs.Stop();
        }
    }
}
