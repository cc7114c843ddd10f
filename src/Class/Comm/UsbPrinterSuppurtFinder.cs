/*
 * Finds USB printers that expose the USB printing interface, lists them in a WinForms list and
 * sends raw bytes to the chosen one, reading back any reply. CreateUI builds a status label and a
 * device list, then runs ScanPrinters. ScanPrinters calls FindUSBPrinters to walk the SetupAPI
 * interface set and, when that finds nothing, FindAllPnPPrinters to search WMI and build each
 * device path from its instance ID. Picking a list entry copies its path into the static
 * SharedDevicePath, which USB_Printer.usbprint later passes to SendStringData on a separate
 * instance. SendHexCommand and QueryPrinterInfo open the device for read and write, send a command
 * and poll a background ReadFile for up to fifteen attempts.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RenlaNex.Class.Comm
{
    /// <summary>
    /// Each instance keeps its own printer list and controls, and only SharedDevicePath is shared
    /// by all instances. CreateUI must run before ScanPrinters, because the scan writes to
    /// lstDevices and lblStatus without checking them for null.
    /// </summary>
    public class UsbPrinterSuppurtFinder
    {

        #region Windows API Tanımlamaları

        // CreateFile için ek sabitler
        private const uint DIGCF_DEVICEINTERFACE = 16;
        /// <summary>
        /// FindUSBPrinters ORs this with DIGCF_DEVICEINTERFACE, giving 2 | 16 = 18, so the set
        /// holds only devices that are present and expose the requested interface class.
        /// </summary>
        private const uint DIGCF_PRESENT = 2;
        /// <summary>
        /// Property codes passed through GetRegistryProperty. The hardware ID comes back as a
        /// multi-string, and the other two come back as single strings.
        /// </summary>
        const uint SPDRP_HARDWAREID = 1;
        private const uint SPDRP_DEVICEDESC = 0;
        private const uint SPDRP_FRIENDLYNAME = 0xC;
        /// <summary>
        /// SendStringData opens the device with GENERIC_WRITE alone. The two query methods OR both
        /// rights, because they read the reply on the same handle.
        /// </summary>
        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint FILE_SHARE_READ = 0x00000001;
        private const uint FILE_SHARE_WRITE = 0x00000002;
        /// <summary>
        /// With this disposition CreateFile fails on a path that does not exist instead of creating
        /// a new file there, so a stale device path shows up as an invalid handle.
        /// </summary>
        private const uint OPEN_EXISTING = 3;

        // USBPRINT IOCTL kodları
        private const uint IOCTL_USBPRINT_GET_1284_ID = 0x220008;
        private const uint IOCTL_USBPRINT_GET_DEVICE_ID = 0x220034;
        private const uint IOCTL_USBPRINT_GET_STATUS = 0x22000C;

        private const uint FILE_READ_DATA = 0x0001;
        private const uint FILE_EXECUTE = 0x0020;
        private const uint SYNCHRONIZE = 0x00100000;
        private const uint FILE_SHARE_DELETE = 0x4;
        private const uint FILE_SYNCHRONOUS_IO_NONALERT = 0x00000020;
        private const uint FILE_NON_DIRECTORY_FILE = 0x00000040;

        // Serial port timeouts
        private const uint MAXDWORD = 0xffffffff;

        // SetupAPI Fonksiyonları
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SetupDiGetClassDevs(
            [In] ref Guid ClassGuid,
            [In] string Enumerator,
            [In] IntPtr hwndParent,
            [In] uint Flags);

        /// <summary>
        /// Frees the set returned by SetupDiGetClassDevs. FindUSBPrinters calls it once, after the
        /// enumeration loop ends.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiDestroyDeviceInfoList(
            [In] IntPtr DeviceInfoSet);

        /// <summary>
        /// Returns false once MemberIndex passes the last device in the set. FindUSBPrinters then
        /// leaves Description, HardwareId, Vid, Pid and SerialNumber unset for that entry.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiEnumDeviceInfo(
            IntPtr DeviceInfoSet,
            uint MemberIndex,
            ref SP_DEVINFO_DATA DeviceInfoData);

        /// <summary>
        /// Returns false when the buffer is too small and reports the needed byte count in
        /// RequiredSize. GetRegistryProperty treats that case as an empty result.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetupDiGetDeviceRegistryProperty(
            IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            uint Property,
            out uint PropertyRegDataType,
            byte[] PropertyBuffer,
            uint PropertyBufferSize,
            out uint RequiredSize);

        /// <summary>
        /// cbSize must hold Marshal.SizeOf of this struct before any SetupAPI call uses it.
        /// SetupAPI checks that size field, so FindUSBPrinters sets it on each new instance.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SP_DEVINFO_DATA
        {
            public uint cbSize;
            public Guid ClassGuid;
            public uint DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Writes the device instance ID into the StringBuilder. FindUSBPrinters passes a capacity
        /// of 256 characters, and a longer ID makes the call return false.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetupDiGetDeviceInstanceId(
            IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            StringBuilder DeviceInstanceId,
            uint DeviceInstanceIdSize,
            out uint RequiredSize);

        /// <summary>
        /// Returning SafeFileHandle lets every caller close the device through a using block.
        /// Failure shows up as IsInvalid, with the error code read from GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern SafeFileHandle CreateFile(
            string lpFileName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        /// <summary>
        /// No overlapped structure is passed, so the call blocks until the driver finishes the
        /// write. lpNumberOfBytesWritten reports how many bytes it accepted.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(
            SafeFileHandle hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            out uint lpNumberOfBytesWritten,
            IntPtr lpOverlapped);

        /// <summary>
        /// Passing IntPtr.Zero for DeviceInfoData enumerates the interfaces of all devices in the
        /// set. The call returns false once MemberIndex runs past the last interface.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true)]
        static extern bool SetupDiEnumDeviceInterfaces(
            IntPtr DeviceInfoSet,
            IntPtr DeviceInfoData,
            ref Guid InterfaceClassGuid,
            uint MemberIndex,
            ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        /// <summary>
        /// FindUSBPrinters calls this twice. The first call passes no buffer only to learn
        /// RequiredSize, and the second call fills a buffer of that size.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool SetupDiGetDeviceInterfaceDetail(
            IntPtr DeviceInfoSet,
            ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
            IntPtr DeviceInterfaceDetailData,
            uint DeviceInterfaceDetailDataSize,
            out uint RequiredSize,
            IntPtr DeviceInfoData);

        /// <summary>
        /// As with SP_DEVINFO_DATA, cbSize must be set to the struct's marshalled size before
        /// enumeration.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SP_DEVICE_INTERFACE_DATA
        {
            public uint cbSize;
            public Guid InterfaceClassGuid;
            public uint Flags;
            public IntPtr Reserved;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            public int cbSize;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string DevicePath;
        }

        /// <summary>
        /// On a handle opened without overlapped I/O this call blocks until data arrives or the I/O
        /// is cancelled. The query methods therefore run it on a worker thread.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(
            SafeFileHandle hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToRead,
            out uint lpNumberOfBytesRead,
            IntPtr lpOverlapped);

        /// <summary>
        /// With a null overlapped pointer this cancels all pending I/O that the process has issued
        /// on the handle. The query methods use it to unblock a ReadFile left waiting on another
        /// thread.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CancelIoEx(SafeFileHandle hFile, IntPtr lpOverlapped);

        // COMMTIMEOUTS yapısı
        private struct COMMTIMEOUTS
        {
            public uint ReadIntervalTimeout;
            public uint ReadTotalTimeoutMultiplier;
            public uint ReadTotalTimeoutConstant;
            public uint WriteTotalTimeoutMultiplier;
            public uint WriteTotalTimeoutConstant;
        }
        #endregion
        /// <summary>
        /// One entry per discovered device, filled by either discovery path. Vid, Pid and
        /// SerialNumber stay null when the ID has no matching part. DevicePath is the string
        /// CreateFile opens.
        /// </summary>
        public class USBPrinterInfo
        {
            public string DevicePath { get; set; }
            public string Description { get; set; }
            public string Vid { get; set; }
            public string Pid { get; set; }
            public string SerialNumber { get; set; }
            public string HardwareId { get; set; }
        }

        #region UI Elemanları
        /// <summary>
        /// CreateUI assigns only lstDevices and lblStatus. The other controls are not assigned in
        /// this class and stay null, so SetAllControlsEnable returns at once and the Log methods
        /// write nothing.
        /// </summary>
        private ListBox lstDevices;
        private Button btnScan;
        private Button btnGetId;
        private Button btn_PrintStr, btn_PrintHex;
        private Label lblStatus;
        private RichTextBox txtOutput;
        private TextBox txtPrintStr, txtPrintHex;
        private ComboBox cbbox_PrintStr, cbbox_PrintHex;
        /// <summary>
        /// Refilled by every scan. The list box holds the same USBPrinterInfo objects, so a
        /// selected item can be cast straight back to USBPrinterInfo.
        /// </summary>
        public List<USBPrinterInfo> printerList;
        #endregion
        /// <summary>
        /// Static, so a single value is shared by every instance. LstDevices_SelectedIndexChanged
        /// writes it, and USB_Printer.usbprint reads it.
        /// </summary>
        public static string SharedDevicePath = "Test";
        /// <summary>
        /// Each key is command text and each value is a display label. The collection initializer
        /// calls Add, so a duplicate key would throw when the object is constructed.
        /// </summary>
        private Dictionary<string, string> queries_str = new Dictionary<string, string>
        {
            {"", "❌ Erase" },
            {"\x1B!R", "✅ Printer Reset" },
            {"~!T\n", "✅ Printer Name" },
            {"~!I\n", "✅ Code Page" },
            {"\x1B!?", "✅ Start Char" },
            {"~!S\n", "❌ Seri No" },
            {"~!F\n", "❌ Memory Font Name" }
        };
        /// <summary>
        /// Keys are space-separated two-digit hex bytes, the same form SendHexCommand splits on
        /// spaces and parses with base 16.
        /// </summary>
        private Dictionary<string, string> queries_Hex = new Dictionary<string, string>
        {
            {"", "❌ Erase" },
            {"1F 1B 1A 04 01 00", "Cihaz Adı" },
            {"1F 1B 1A 04 01 01", "Code Page" },
            {"1F 1B 1A 04 01 02", "Seri No" },
            {"1F 1B 1A 04 01 03", "Firmware Versiyon" }
        };
        /// <summary>
        /// Only the printer list is created here, and all UI fields stay null until CreateUI runs.
        /// </summary>
        public UsbPrinterSuppurtFinder()
        {
            printerList = new List<USBPrinterInfo>();

        }

        /// <summary>
        /// UI EKLEME
        /// </summary>
        /// <param name="ctrl"></param>
        public void CreateUI(Control ctrl, int xp = 0, int yp = 0)
        {



            // Durum Label
            lblStatus = new Label
            {
                Location = new Point(xp, yp),
                Size = new Size(350, 15),
                Text = "Durum: Hazır",
                Anchor = (AnchorStyles.Top | AnchorStyles.Left)
            };

            // USB Printing Support Cihazları
            var lblDevices = new System.Windows.Forms.Label { Text = "USB Printing Support Cihazları:", Location = new Point(xp, yp += 15), Size = new Size(200, 20), Anchor = (AnchorStyles.Top | AnchorStyles.Left) };
            // Each yp += 15 moves the next control down before it is placed. Starting from yp = 0,
            // the status label sits at 0, the caption at 15 and the list at 30.
            lstDevices = new System.Windows.Forms.ListBox { Location = new Point(xp, yp += 15), Size = new Size(250, 50), Anchor = (AnchorStyles.Top | AnchorStyles.Left) };
            lstDevices.SelectedIndexChanged += LstDevices_SelectedIndexChanged;
            // DisplayMember is set before any item is added, so the list shows each entry's
            // Description rather than the type name.
            lstDevices.DisplayMember = "Description";
            ctrl.Controls.AddRange(new Control[] { lblStatus, lstDevices, lblDevices });
            // The scan runs last because it clears and fills lstDevices and writes lblStatus, and
            // both controls must already exist.
            ScanPrinters();




        }
        public void SetAllControlsEnable(bool enable)
        {
            // btnScan is the only field tested. The assignment chains below assume that every
            // other control listed there exists whenever btnScan does.
            if (btnScan == null)
            {
                return;
            }

            if (enable)
            {
                btnScan.Enabled = btnGetId.Enabled = btn_PrintHex.Enabled = btn_PrintStr.Enabled = txtPrintStr.Enabled = cbbox_PrintStr.Enabled = cbbox_PrintHex.Enabled = txtPrintHex.Enabled = txtOutput.Enabled = true;
            }
            else
            {
                btnScan.Enabled = btnGetId.Enabled = btn_PrintHex.Enabled = btn_PrintStr.Enabled = txtPrintStr.Enabled = cbbox_PrintStr.Enabled = cbbox_PrintHex.Enabled = txtPrintHex.Enabled = txtOutput.Enabled = false;
            }


        }

        private void TxtOutput_DoubleClick(object sender, EventArgs e)
        {
            // Clears the whole log.
            txtOutput.Clear();
        }

        private void BtnScan_Click(object sender, EventArgs e)
        {
            ScanPrinters();
        }

        private void Btn_PrintHex_Click(object sender, EventArgs e)
        {
            // With no selection, printer is null. The NullReferenceException from reading its
            // DevicePath then happens inside SendHexCommand's try block and is logged there.
            var printer = (USBPrinterInfo)lstDevices.SelectedItem;
            // Index 0 or no selection (-1) sends the free text from txtPrintHex. Any later entry
            // sends the part of the combo text before " => ".
            if (cbbox_PrintHex.SelectedIndex < 1)
            {
                SendHexCommand(printer, txtPrintHex.Text);

            }
            else
            {
                // For combo text "0A FF => label", m[0] is "0A FF". Text without the separator
                // yields a single element holding all of it.
                string[] m = cbbox_PrintHex.Text.Split(new string[] { " => " }, StringSplitOptions.None);
                SendHexCommand(printer, m[0]);
            }
        }

        /// <summary>
        /// DENEME PRINT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_PrintStr_Click(object sender, EventArgs e)
        {
            // Unlike the hex handler, this one returns early, so QueryPrinterInfo never receives a
            // null printer from here.
            if (lstDevices.SelectedIndex < 0) return;



            var printer = (USBPrinterInfo)lstDevices.SelectedItem;
            if (cbbox_PrintStr.SelectedIndex < 1)
            {
                // Free text gets a trailing newline appended, while a combo entry is sent exactly
                // as it appears before " => ".
                QueryPrinterInfo(printer, txtPrintStr.Text + "\n");

            }
            else
            {
                string[] m = cbbox_PrintStr.Text.Split(new string[] { " => " }, StringSplitOptions.None);
                QueryPrinterInfo(printer, m[0]);
            }
        }

        #region Log Metodları
        /// <summary>
        /// Returns silently while the output box is null or disposed. From another thread, Invoke
        /// marshals the append onto the UI thread and blocks the caller until it runs.
        /// </summary>
        private void Log(string message)
        {
            if (txtOutput == null || txtOutput.IsDisposed) return;

            if (txtOutput.InvokeRequired)
            {
                txtOutput.Invoke(new Action<string>((msg) =>
                {
                    txtOutput.AppendText(msg + "\n");
                    txtOutput.ScrollToCaret();
                }), message);
            }
            else
            {
                txtOutput.AppendText(message + "\n");
                txtOutput.ScrollToCaret();
            }
        }

        /// <summary>
        /// Same marshalling as Log, with a cross mark prepended to the message.
        /// </summary>
        private void LogError(string message)
        {
            if (txtOutput == null || txtOutput.IsDisposed) return;

            string errorMsg = $"❌ {message}";

            if (txtOutput.InvokeRequired)
            {
                txtOutput.Invoke(new Action<string>((msg) =>
                {
                    txtOutput.AppendText(msg + "\n");
                    txtOutput.ScrollToCaret();
                }), errorMsg);
            }
            else
            {
                txtOutput.AppendText(errorMsg + "\n");
                txtOutput.ScrollToCaret();
            }
        }

        /// <summary>
        /// Same marshalling as Log, with a check mark prepended to the message.
        /// </summary>
        private void LogSuccess(string message)
        {
            if (txtOutput == null || txtOutput.IsDisposed) return;

            string successMsg = $"✅ {message}";

            if (txtOutput.InvokeRequired)
            {
                txtOutput.Invoke(new Action<string>((msg) =>
                {
                    txtOutput.AppendText(msg + "\n");
                    txtOutput.ScrollToCaret();
                }), successMsg);
            }
            else
            {
                txtOutput.AppendText(successMsg + "\n");
                txtOutput.ScrollToCaret();
            }
        }
        #endregion
    
        #region USB Cihaz Tarama Metodları
        public void ScanPrinters()
        {
            printerList.Clear();
            // These two lines sit outside the try block, so calling this before CreateUI throws a
            // NullReferenceException to the caller.
            lstDevices.Items.Clear();
  

            UpdateStatus("USB cihazlar taranıyor...");
            Log("🔍 USB Printing Support cihazlar taranıyor...");
            Log("");

            try
            {
                // Errors inside the discovery methods are mostly caught and logged there. The
                // catch below sees only what escapes them.
                FindUSBPrinters();

                if (printerList.Count > 0)
                {
                    foreach (var printer in printerList)
                    {
                        lstDevices.Items.Add(printer);
                        Log($"📌 Cihaz: {printer.Description}");
                        Log($"   VID: {printer.Vid}");
                        Log($"   PID: {printer.Pid}");
                        Log($"   Seri No: {printer.SerialNumber}");
                        Log($"   Device Path: {printer.DevicePath}");
                        Log("");
                    }

                    // Setting the index raises SelectedIndexChanged, which copies the first
                    // device's path into SharedDevicePath.
                    lstDevices.SelectedIndex = 0;
                    UpdateStatus($"✅ {printerList.Count} cihaz bulundu.");
                    LogSuccess($"Toplam {printerList.Count} cihaz bulundu.");
                }
                else
                {
                    UpdateStatus("❌ Cihaz bulunamadı!");
                    LogError("Hiç USB Printing Support cihaz bulunamadı!");
                    Log("");
                    Log("📌 Kontrol edin:");
                    Log("1. Yazıcı USB'ye takılı mı?");
                    Log("2. Aygıt Yöneticisi'nde 'USB Printing Support' var mı?");
                    Log("3. Uygulamayı Yönetici olarak çalıştırın");
                }
            }
            catch (Exception ex)
            {
                UpdateStatus($"❌ Hata: {ex.Message}");
                LogError($"Hata: {ex.Message}");
            }
        }

        /// <summary>
        /// SetupAPI returns the string as UTF-16 bytes. For "ABC" plus its terminator, requiredSize
        /// is 8, GetString yields "ABC\0" and TrimEnd leaves "ABC". In a multi-string, TrimEnd
        /// removes only the trailing nulls, so nulls between entries remain.
        /// </summary>
        private string GetRegistryProperty(IntPtr deviceInfoSet, ref SP_DEVINFO_DATA devInfoData, uint property)
        {
            // Any property longer than 1024 bytes makes the call fail, and the method returns an
            // empty string.
            byte[] buffer = new byte[1024];
            uint requiredSize;
            uint regDataType;

            if (SetupDiGetDeviceRegistryProperty(deviceInfoSet, ref devInfoData, property,
                out regDataType, buffer, (uint)buffer.Length, out requiredSize))
            {
                if (requiredSize > 0)
                {
                    return Encoding.Unicode.GetString(buffer, 0, (int)requiredSize).TrimEnd('\0');
                }
            }
            return string.Empty;
        }

        // Durum güncelleme metodu
        private void UpdateStatus(string message)
        {
            // From a non-UI thread the method invokes itself on the UI thread, and that second
            // call takes the else branch.
            if (lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new Action<string>(UpdateStatus), message);
            }
            else
            {
                lblStatus.Text = $"Durum: {message}";
            }
        }
        #endregion

        #region Event Handlers
        private void LstDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool hasSelection = lstDevices.SelectedIndex >= 0;
            USBPrinterInfo printer = (USBPrinterInfo)lstDevices.SelectedItem;
            // Clearing the list raises this event with no selection; the last chosen path stays.
            if (!hasSelection) return;
            // Copies the path into the static field so that USB_Printer.usbprint writes to the
            // device most recently selected in any instance's list.
            SharedDevicePath = printer.DevicePath;
        
        }
        #endregion

        #region Yazıcı Fonksiyonları ###############################################
        /// <summary>
        /// SetupAPI path: take every present interface of the printer class, read its device path
        /// through the two-call detail pattern, then fill in names and IDs from registry
        /// properties. A failure on one device is logged and enumeration moves on to the next
        /// index.
        /// </summary>
        private void FindUSBPrinters()
        {
            printerList.Clear();

            try
            {
                // USB Print Support GUID
                Guid printerGuid = new Guid("{28d78fad-5a12-11d1-ae5b-0000f803a8c2}");

                IntPtr deviceInfoSet = SetupDiGetClassDevs(ref printerGuid, null, IntPtr.Zero,
                    DIGCF_DEVICEINTERFACE | DIGCF_PRESENT);

                // SetupDiGetClassDevs signals failure with INVALID_HANDLE_VALUE, which is -1 as a
                // pointer. Zero is rejected as well.
                if (deviceInfoSet == IntPtr.Zero || deviceInfoSet.ToInt64() == -1)
                {
                    LogError("SetupDiGetClassDevs başarısız!");
                    return;
                }

                SP_DEVICE_INTERFACE_DATA deviceInterfaceData = new SP_DEVICE_INTERFACE_DATA();
                deviceInterfaceData.cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVICE_INTERFACE_DATA));

                uint index = 0;
                // The loop ends when enumeration returns false past the last interface. A single
                // index drives both this enumeration and the later SetupDiEnumDeviceInfo call.
                while (SetupDiEnumDeviceInterfaces(deviceInfoSet, IntPtr.Zero, ref printerGuid, index, ref deviceInterfaceData))
                {
                    try
                    {
                        // Device path al
                        uint requiredSize = 0;
                        // The return value is ignored here on purpose, since with no buffer this
                        // call exists only to report requiredSize.
                        SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInterfaceData,
                            IntPtr.Zero, 0, out requiredSize, IntPtr.Zero);

                        if (requiredSize > 0)
                        {
                            IntPtr detailDataBuffer = Marshal.AllocHGlobal((int)requiredSize);
                            // The cbSize written here is the fixed header size SetupAPI expects
                            // for the current pointer width: 8 in a 64-bit process and 6 in a
                            // 32-bit one. It is not the size of the whole buffer.
                            Marshal.WriteInt32(detailDataBuffer, IntPtr.Size == 8 ? 8 : 6);

                            if (SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref deviceInterfaceData,
                                detailDataBuffer, requiredSize, out requiredSize, IntPtr.Zero))
                            {
                                // The path is read as a string at a fixed offset past the size
                                // field, 4 bytes or 8 depending on pointer width. PtrToStringAuto
                                // stops at its terminator.
                                IntPtr devicePathPtr = IntPtr.Add(detailDataBuffer, 4);
                                if (IntPtr.Size == 8) devicePathPtr = IntPtr.Add(detailDataBuffer, 8);

                                string devicePath = Marshal.PtrToStringAuto(devicePathPtr);

                                if (!string.IsNullOrEmpty(devicePath))
                                {
                                    USBPrinterInfo printer = new USBPrinterInfo();
                                    printer.DevicePath = devicePath;

                                    // Cihaz adını al
                                    SP_DEVINFO_DATA devInfoData = new SP_DEVINFO_DATA();
                                    devInfoData.cbSize = (uint)Marshal.SizeOf(typeof(SP_DEVINFO_DATA));

                                    // When this fails, the entry is still added with only
                                    // DevicePath set.
                                    if (SetupDiEnumDeviceInfo(deviceInfoSet, index, ref devInfoData))
                                    {
                                        // USB Printing Support açıklamasını al
                                        printer.Description = GetRegistryProperty(deviceInfoSet, ref devInfoData, SPDRP_DEVICEDESC);

                                        // Eğer boşsa "USB Printing Support" diye ayarla
                                        if (string.IsNullOrEmpty(printer.Description))
                                            printer.Description = "USB Yazdırma Desteği";

                                        // A friendly name, if present, replaces the description
                                        // chosen above. The fallback text therefore survives only
                                        // when both properties are empty.
                                        string friendlyName = GetRegistryProperty(deviceInfoSet, ref devInfoData, SPDRP_FRIENDLYNAME);
                                        if (!string.IsNullOrEmpty(friendlyName))
                                            printer.Description = friendlyName;

                                        // Hardware ID'den VID/PID al
                                        printer.HardwareId = GetRegistryProperty(deviceInfoSet, ref devInfoData, SPDRP_HARDWAREID);

                                        if (!string.IsNullOrEmpty(printer.HardwareId))
                                        {
                                            // VID_XXXX&PID_XXXX formatını parçala
                                            int vidIndex = printer.HardwareId.IndexOf("VID_");
                                            // The bounds check requires four characters after
                                            // "VID_". For USBPRINT\VID_1234&PID_5678, "VID_" sits
                                            // at index 9, 9 + 8 = 17 fits, and Substring(13, 4)
                                            // gives "1234".
                                            if (vidIndex >= 0 && vidIndex + 8 <= printer.HardwareId.Length)
                                                printer.Vid = printer.HardwareId.Substring(vidIndex + 4, 4);

                                            int pidIndex = printer.HardwareId.IndexOf("PID_");
                                            // The same parse runs for the product ID. IndexOf
                                            // finds only the first "PID_", which is in the first
                                            // hardware ID when several are present.
                                            if (pidIndex >= 0 && pidIndex + 8 <= printer.HardwareId.Length)
                                                printer.Pid = printer.HardwareId.Substring(pidIndex + 4, 4);
                                        }

                                        // Seri numarasını al - InstanceId'den
                                        StringBuilder instanceId = new StringBuilder(256);
                                        uint instanceIdSize;
                                        if (SetupDiGetDeviceInstanceId(deviceInfoSet, ref devInfoData,
                                            instanceId, (uint)instanceId.Capacity, out instanceIdSize))
                                        {
                                            // Instance ID formatı: USBPRINT\VID_1234&PID_5678\6&123456&0&1
                                            string[] parts = instanceId.ToString().Split('\\');
                                            // Splitting the example ID on backslashes gives three
                                            // parts, so parts[2] is the last segment. An ID with
                                            // fewer segments leaves SerialNumber null.
                                            if (parts.Length >= 3)
                                                printer.SerialNumber = parts[2];
                                        }
                                    }

                                    printerList.Add(printer);

                                }
                            }

                            // The buffer is freed here whether or not the second detail call
                            // succeeded.
                            Marshal.FreeHGlobal(detailDataBuffer);
                        }
                    }
                    catch (Exception ex)
                    {
                        // index++ below still runs after this catch, so a single bad interface
                        // does not end the loop.
                        Log($"   Cihaz okuma hatası: {ex.Message}");
                    }

                    index++;
                }

                SetupDiDestroyDeviceInfoList(deviceInfoSet);

                // Hiç bulamadıysa WMI ile dene
                if (printerList.Count == 0)
                {
                    Log("🔍 USB Print cihazı bulunamadı, tüm PnP cihazları taranıyor...");
                    // The WMI pass runs only when the SetupAPI pass added nothing, so the two
                    // result sets are never merged.
                    FindAllPnPPrinters();
                }
            }
            catch (Exception ex)
            {
                LogError($"Hata: {ex.Message}");
            }
        }

        /// <summary>
        /// WMI path: query USB-class entities and entities named like a USB printer, keep those
        /// whose PNP ID contains USBPRINT or whose name contains the printing-support text, and
        /// derive each entry's fields from that ID. Errors on a single device are dropped silently,
        /// and a query failure is logged.
        /// </summary>
        private void FindAllPnPPrinters()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                    "SELECT * FROM Win32_PnPEntity WHERE PNPClass = 'USB' OR Name LIKE '%USB%Print%'"))
                {
                    foreach (ManagementObject device in searcher.Get())
                    {
                        try
                        {
                            // Missing WMI properties become empty strings, so the Contains and
                            // IndexOf calls below never see null.
                            string name = device["Name"]?.ToString() ?? "";
                            string deviceId = device["PNPDeviceID"]?.ToString() ?? "";
                            string path = device["DeviceID"]?.ToString() ?? "";

                            // USBPRINT içeren cihazları bul
                            if (deviceId.Contains("USBPRINT") || name.Contains("USB Printing Support"))
                            {
                              
                                USBPrinterInfo printer = new USBPrinterInfo();
                                printer.Description = name;
                                printer.HardwareId = deviceId;

                                // VID/PID parse
                                int vidIndex = deviceId.IndexOf("VID_");
                                if (vidIndex >= 0 && vidIndex + 8 <= deviceId.Length)
                                    printer.Vid = deviceId.Substring(vidIndex + 4, 4);

                                int pidIndex = deviceId.IndexOf("PID_");
                                if (pidIndex >= 0 && pidIndex + 8 <= deviceId.Length)
                                    printer.Pid = deviceId.Substring(pidIndex + 4, 4);

                                // Device path oluştur
                                // A device interface path is \\?\, the instance ID with '#' for each
                                // backslash, '#' and the USB printing interface GUID.
                                string guid = "#{28d78fad-5a12-11d1-ae5b-0000f803a8c2}";
                                if (path.Contains("USBPRINT"))
                                {
                                    // For DeviceID USBPRINT\VID_1234&PID_5678\6&123456&0&1 the
                                    // result is \\?\USBPRINT#VID_1234&PID_5678#6&123456&0&1
                                    // followed by guid.
                                    printer.DevicePath = @"\\?\" + path.Replace('\\', '#') + guid;
                                }
                                else
                                {
                                    // When DeviceID lacks the USBPRINT text, the path is built
                                    // from the PNP device ID in the same way.
                                    printer.DevicePath = @"\\?\" + deviceId.Replace('\\', '#') + guid;
                                }

                                // Seri numarasını al
                                string[] parts = deviceId.Split('\\');
                                // The serial number is the third backslash segment, the same rule
                                // the SetupAPI path applies to the instance ID.
                                if (parts.Length >= 3)
                                    printer.SerialNumber = parts[2];

                                printerList.Add(printer);

                                Log($"📌 WMI ile bulunan cihaz: {printer.Description}");
                                Log($"   Device Path: {printer.DevicePath}");
                                Log($"   VID:PID = {printer.Vid}:{printer.Pid}");
                                Log("");
                            }
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                Log($"WMI hatası: {ex.Message}");
            }
        }
        #endregion

        #region TestPrint
        /// <summary>
        /// Opens the device write-only, sends the whole string and treats anything short of a full
        /// write as failure. Each failure is logged and then reaches the caller as an exception.
        /// </summary>
        public void SendStringData(USBPrinterInfo printer, string strData)
        {
      
            Log("");
            Log("🏷️ Test etiketi gönderiliyor...");
            Log($"   Cihaz: {printer.Description}");
            Log($"   DevicePath: {printer.DevicePath}");

            // A null or empty path is logged and thrown as IOException before CreateFile is
            // called.
            if (printer == null || string.IsNullOrEmpty(printer.DevicePath))
            {
                LogError("Device Path boş!");
                throw new IOException("Device Path boş!");
            }

            try
            {
                using (SafeFileHandle handle = CreateFile(
                printer.DevicePath,
                GENERIC_WRITE,
                FILE_SHARE_WRITE,
                IntPtr.Zero,
                OPEN_EXISTING,
                0,
                IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                    {
                        int error = Marshal.GetLastWin32Error();
                        throw new IOException($"Bağlantı hatası: {error}");
                    }

                    LogSuccess("Bağlantı başarılı!");

                    // The string is converted with the system default encoding. Characters outside
                    // that encoding do not arrive as typed.
                    byte[] data = Encoding.Default.GetBytes(strData);
                    Log("📤 Test etiketi gönderiliyor...");

                    uint written;
                    // Success needs both a true return and every byte accepted. Writing 3 of 5
                    // bytes throws an IOException that reports 3/5.
                    if (WriteFile(handle, data, (uint)data.Length, out written, IntPtr.Zero) && written == data.Length)
                    {
                        LogSuccess($"Test etiketi gönderildi! ({written} byte)");
                    }
                    else
                    {
                        throw new IOException($"Test etiketi gönderilemedi! Yazılan: {written}/{data.Length}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged, then handed on so the caller knows nothing was printed.
                LogError($"Hata: {ex.Message}");
                throw;
            }
        }
        #endregion

        #region Sorgulama
        /// <summary>
        /// Parses space-separated hex pairs into bytes, writes them, waits 200 ms, then polls a
        /// worker-thread ReadFile up to 15 times. The reply is decoded as ASCII and logged. Errors
        /// are logged and never thrown.
        /// </summary>
        private void SendHexCommand(UsbPrinterSuppurtFinder.USBPrinterInfo printer, string hexString)
        {
            Log("");
            Log($"🔤 Hex komut gönderiliyor: {hexString}");

            try
            {
                using (SafeFileHandle handle = CreateFile(printer.DevicePath,
                    GENERIC_WRITE | GENERIC_READ, FILE_SHARE_WRITE | FILE_SHARE_READ,
                    IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
                {
                    // An invalid handle only logs and returns, so callers cannot tell a failed
                    // open from a missing reply.
                    if (handle.IsInvalid)
                    {
                        LogError("❌ Bağlantı hatası!");
                        return;
                    }

                    // Hex string'i byte dizisine çevir
                    string[] hexBytes = hexString.Split(' ');
                    byte[] command = new byte[hexBytes.Length];
                    for (int i = 0; i < hexBytes.Length; i++)
                    {
                        // For "0A FF" the tokens are "0A" and "FF", giving bytes 0x0A and 0xFF. A
                        // double space creates an empty token whose parse throws, and that happens
                        // before WriteFile, so nothing is sent.
                        command[i] = Convert.ToByte(hexBytes[i], 16);
                    }

                    // Komutu gönder
                    uint written;
                    // The WriteFile result is not checked. A short or failed write only skips the
                    // success log, and reading starts anyway.
                    WriteFile(handle, command, (uint)command.Length, out written, IntPtr.Zero);
                    if (written == command.Length)
                    {
                        LogSuccess($"✅ Hex komut gönderildi ({written} byte)");
                    }
                    Thread.Sleep(200);

                    // CEVAP BEKLE (3 SANİYE TIMEOUT - 200ms ARALIK)
                    byte[] readBuffer = new byte[1024];
                    uint bytesRead = 0;
                    bool success = false;
                    int maxAttempts = 15; // 15 x 200ms = 3 saniye
                    Exception readException = null;
                    uint tempBytesRead = 0;
                    bool readCompleted = false;
                    // A read still waiting from an earlier attempt keeps waiting for the reply; a
                    // new one starts only after the last one returned.
                    Thread readThread = null;

                    for (int attempt = 0; attempt < maxAttempts; attempt++)
                    {
                        // After the first attempt, each attempt sleeps 200 ms and then joins for
                        // up to 200 ms. The real wait is therefore longer than the 3 seconds in
                        // the messages.
                        if (attempt > 0) Thread.Sleep(200);

                        // ReadFile on a synchronous handle blocks with no timeout, so the read
                        // runs on its own thread.
                        if (readThread == null) readThread = new Thread(() =>
                        {
                            try
                            {
                                if (ReadFile(handle, readBuffer, (uint)readBuffer.Length, out tempBytesRead, IntPtr.Zero))
                                {
                                    readCompleted = true;
                                    bytesRead = tempBytesRead;
                                }
                            }
                            catch (Exception ex)
                            {
                                readException = ex;
                            }
                        });

                        // A thread carried over from an earlier attempt is already running and is
                        // not started again. Only a newly created thread is Unstarted.
                        if (readThread.ThreadState == ThreadState.Unstarted) readThread.Start();

                        // 200ms içinde okuma tamamlanmalı
                        if (readThread.Join(200))
                        {
                            // The read has returned, so a later attempt creates a new thread.
                            // Clearing the field also stops the cleanup below from cancelling a
                            // finished read.
                            readThread = null;
                            if (readCompleted && bytesRead > 0)
                            {
                                string response = Encoding.ASCII.GetString(readBuffer, 0, (int)bytesRead).Trim();
                                // The logged time is attempt × 200. A reply seen on the third
                                // attempt (attempt 2) therefore logs 400ms, which is not the real
                                // elapsed time.
                                LogSuccess($"   ✅ HEX Cevap: {response} ({attempt * 200}ms)");
                                success = true;
                                break;
                            }
                            else if (readException != null)
                            {
                                Log($"   ⚠️ Okuma hatası: {readException.Message}");
                            }
                        }
                        else
                        {
                            int totalMs = (attempt + 1) * 200;
                            Log($"   ⏳ Cevap bekleniyor... ({attempt + 1}/15, {totalMs}ms)");
                        }
                    }

                    if (!success)
                    {
                        LogError("   ❌ 3 saniye içinde cevap alınamadı! (timeout)");
                    }
                    // A read still blocked in ReadFile holds the handle; cancelling it ends the
                    // thread, so the handle is closed.
                    if (readThread != null)
                    {
                        CancelIoEx(handle, IntPtr.Zero);
                        readThread.Join();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError($"❌ Hata: {ex.Message}");
            }
        }

        /// <summary>
        /// Same write-then-poll flow as SendHexCommand, with the command sent as ASCII text, by
        /// default the "~!T\n" string. Joins use 100 ms instead of 200 ms.
        /// </summary>
        private void QueryPrinterInfo(USBPrinterInfo printer, string query= "~!T\n")
        {
            Log("");
            Log("🔍 Yazıcı bilgileri sorgulanıyor...");

            try
            {
                using (SafeFileHandle handle = CreateFile(printer.DevicePath,
                    GENERIC_WRITE | GENERIC_READ, FILE_SHARE_WRITE | FILE_SHARE_READ,
                    IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero))
                {
                    if (handle.IsInvalid)
                    {
                        LogError("❌ Yazıcıya bağlanılamadı!");
                        return;
                    }

                    // Sorgu komutu gönder
                    byte[] data = Encoding.ASCII.GetBytes(query);

                    uint written;
                    // As in SendHexCommand, the WriteFile result is ignored, and the log prints
                    // whatever count came back.
                    WriteFile(handle, data, (uint)data.Length, out written, IntPtr.Zero);
                    Log($"   ✅ Komut gönderildi ({written} byte)");

                    Thread.Sleep(200);

                    // CEVAP BEKLE (3 SANİYE TIMEOUT)
                    byte[] readBuffer = new byte[1024];
                    uint bytesRead = 0;
                    bool success = false;
                    int maxAttempts = 15; // 15 x 200ms = 3 saniye
                    Exception readException = null;
                    uint tempBytesRead = 0;
                    bool readCompleted = false;
                    // A read still waiting from an earlier attempt keeps waiting for the reply; a
                    // new one starts only after the last one returned.
                    Thread readThread = null;

                    for (int attempt = 0; attempt < maxAttempts; attempt++)
                    {
                        if (attempt > 0) Thread.Sleep(200);

                        if (readThread == null) readThread = new Thread(() =>
                        {
                            try
                            {
                                if (ReadFile(handle, readBuffer, (uint)readBuffer.Length, out tempBytesRead, IntPtr.Zero))
                                {
                                    readCompleted = true;
                                    bytesRead = tempBytesRead;
                                }
                            }
                            catch (Exception ex)
                            {
                                readException = ex;
                            }
                        });

                        if (readThread.ThreadState == ThreadState.Unstarted) readThread.Start();

                        // The join waits 100 ms while the sleep between attempts stays at 200 ms,
                        // so 15 attempts take about 4.5 seconds plus the initial 200 ms.
                        if (readThread.Join(100))
                        {
                            readThread = null;
                            if (readCompleted && bytesRead > 0)
                            {
                                string response = Encoding.ASCII.GetString(readBuffer, 0, (int)bytesRead).Trim();
                                // Here the time is logged as attempt × 100. A reply on attempt 3
                                // logs 300ms.
                                LogSuccess($"   ✅ {query}: {response} ({attempt * 100}ms)");
                                success = true;
                                break;
                            }
                            else if (readException != null)
                            {
                                Log($"   ⚠️ Okuma hatası: {readException.Message}");
                            }
                        }
                        else
                        {
                            int totalMs = (attempt + 1) * 100;
                            Log($"   ⏳ Cevap bekleniyor... ({attempt + 1}/15, {totalMs}ms)");
                        }
                    }

                    if (!success)
                    {
                        LogError("   ❌ 3 saniye içinde cevap alınamadı! (timeout)");
                    }
                    // A read still blocked in ReadFile holds the handle; cancelling it ends the
                    // thread, so the handle is closed.
                    if (readThread != null)
                    {
                        CancelIoEx(handle, IntPtr.Zero);
                        readThread.Join();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError($"   ❌ Hata: {ex.Message}");
            }
        }

      
    }
        #endregion

        #region KLASIK USB PRİNTİNG İŞLEMLERİ
    /// <summary>
    /// Static entry point for printing from elsewhere. It sends to whatever device path was last
    /// stored in UsbPrinterSuppurtFinder.SharedDevicePath.
    /// </summary>
    public class USB_Printer
    {
        /// <summary>
        /// This instance never gets CreateUI, so its output box stays null and its Log calls write
        /// nothing. Errors reach the caller only through exceptions.
        /// </summary>
        static UsbPrinterSuppurtFinder finder = new UsbPrinterSuppurtFinder();
        public static void usbprint(string data)
        {
            // A new info object is built on each call. Only Description and DevicePath are set,
            // and those are the only fields SendStringData reads.
            UsbPrinterSuppurtFinder.USBPrinterInfo printer = new UsbPrinterSuppurtFinder.USBPrinterInfo();
            printer.Description = "USB Yazdırma Desteği";
            printer.DevicePath = UsbPrinterSuppurtFinder.SharedDevicePath;
            // SendStringData rethrows its IOException, so any failure to open or fully write the
            // device propagates to the caller of usbprint.
            finder.SendStringData(printer, data);
        }
    }
        #endregion
}
