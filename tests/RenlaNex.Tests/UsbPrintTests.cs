using System.IO;
using System.Text;
using RenlaNex.Class.Comm;
using RenlaNex.Class.Tab;
using Xunit;

namespace RenlaNex.Tests
{
    /// <summary>
    /// The hidden USB print area of the label tab sends the label's TSPL to the printer chosen in
    /// the connection tab's USB list; here that is the Win32 stand-in's printer, a file.
    /// </summary>
    [Collection("Program")]
    public class UsbPrintTests
    {
        [ProgramFact]
        public void LabelTsplAndThePrintCommandReachTheUsbPrinter()
        {
            File.Delete(UsbPrinterSuppurtFinder.SharedDevicePath);
            TheProgram.Tab(0);
            // The shipped label, chosen in the designer's file list as a click does.
            csLabel.ListViewSelect(0);
            csLabel.lV_Label.SelectedItems.Clear();
            csLabel.lV_Label.FindItemWithText("RP80VI_001.bin").Selected = true;

            ZensaTo.button_USBSend();

            string printed = File.ReadAllText(UsbPrinterSuppurtFinder.SharedDevicePath, Encoding.Default);
            Assert.StartsWith("<ESC>@\r\nCODEPAGE 00\r\nSIZE 60mm, 40mm\r\n", printed);
            Assert.Contains("REM DA-Etiket 1\r\n", printed);
            Assert.Contains("TEXT 40,40,\"3\",0,1,1,\"RenlaNex\"\r\n", printed);
            Assert.EndsWith("PRINT 1,1\r\n", printed);
        }

        [ProgramFact]
        public void APrinterThatCannotBeOpenedIsAnError()
        {
            string chosen = UsbPrinterSuppurtFinder.SharedDevicePath;
            UsbPrinterSuppurtFinder.SharedDevicePath = "usbprinter/absent/label.prn";
            try { Assert.Throws<IOException>(() => USB_Printer.usbprint("PRINT 1,1\r\n")); }
            finally { UsbPrinterSuppurtFinder.SharedDevicePath = chosen; }
        }
    }
}
