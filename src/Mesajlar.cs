/*
 * Shows modal message boxes under a shared caption, builds save and open file dialogs with preset
 * options, and shows a message box that closes itself after a timeout. The dialog builders return
 * dialogs that have not been shown, so the caller must show them. The auto-closing box blocks the
 * calling thread until the user dismisses it or its timer closes it by finding its window title.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RenlaNex
{
    class Mesajlar
    {
        public static void Msg_Olumlu(string st1)
        {
            MessageBox.Show(st1, ZensaTo.MesajBaslik, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1);
        }

        public static void Msg_Mükerrer(string st1)
        {
            MessageBox.Show(st1, ZensaTo.MesajBaslik, MessageBoxButtons.OK, MessageBoxIcon.Hand,
                MessageBoxDefaultButton.Button1);
        }

        public static void Msg_Standart(string st1)
        {
            MessageBox.Show(st1, ZensaTo.MesajBaslik);
        }

        /// <summary>
        /// Blocks until the user answers and returns DialogResult.Yes or DialogResult.No. Unlike
        /// the other boxes, it uses a fixed literal caption instead of ZensaTo.MesajBaslik.
        /// </summary>
        public static DialogResult Msg_Sorgu(DialogResult Cevap, string st1)
        {
            Cevap = MessageBox.Show(st1,
                "Elsato endüstriyel tartı sistemleri.",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            return Cevap;
        }

        public static SaveFileDialog Msg_SaveDlg(string Title, string Klasor, string Filename, string Filter)
        {
            var sfd = new SaveFileDialog();

            sfd.Title = Title;
            // Klasor is treated as a subfolder of the executable's folder; for example, startup
            // C:\App with Klasor "Raporlar" gives C:\App\Raporlar.
            sfd.InitialDirectory = Application.StartupPath + @"\" + Klasor;
            sfd.FileName = Filename;
            sfd.Filter = Filter;
            sfd.FilterIndex = 1;
            // Restores the process's current directory after the dialog closes, so browsing does
            // not change relative paths used elsewhere.
            sfd.RestoreDirectory = true;

            return sfd;
        }

        public static OpenFileDialog Msg_FileDlg(string Title, string Filename, string Filter)
        {
            var ofd = new OpenFileDialog();

            ofd.Title = Title;
            ofd.InitialDirectory = @"\\";
            ofd.FileName = Filename;
            ofd.Filter = Filter;
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.Multiselect = false;

            return ofd;
        }

        public class AutoClosingMessageBox
        {
            private System.Threading.Timer _timeoutTimer;
            private string _caption;

            [DllImport("user32.dll", SetLastError = true)]
            private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// Sending this message closes the box as if it were dismissed, so the blocking
            /// MessageBox.Show returns and the constructor can continue.
            /// </summary>
            private const int WM_CLOSE = 0x0010;

            private AutoClosingMessageBox(string text, string caption, int timeout)
            {
                _caption = caption;
                // The timer is started before the blocking Show call, so it fires on a thread-pool
                // thread while the box is open, and is stopped when the box closes. Timeout.Infinite
                // as the period makes it fire once; timeout is in milliseconds.
                _timeoutTimer = new System.Threading.Timer(OnTimerElapsed, null, timeout, Timeout.Infinite);
                MessageBox.Show(text, caption);
                _timeoutTimer.Dispose();
            }

            public static void Show(string text, string caption, int timeout)
            {
                // The constructor does all the work, so this call blocks until the box closes.
                new AutoClosingMessageBox(text, caption, timeout);
            }

            void OnTimerElapsed(object state)
            {
                // The window is looked up by title alone, with any class name. If the box is
                // already closed, FindWindow returns zero and no message is sent.
                var mbWnd = FindWindow(null, _caption);
                if (mbWnd != IntPtr.Zero)
                    SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                _timeoutTimer.Dispose();
            }
        }
    }
}
