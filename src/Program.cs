using System;
using System.Windows.Forms;

namespace RenlaNex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As .NET Framework does by default: an exception that escapes a handler shows the
            // unhandled-exception dialog, and the program goes on unless the user chooses Quit.
            // The abort that ends the splash thread is no fault: Mono hands it here when it lands while
            // the splash paints.
            Application.ThreadException += (s, e) => { if (!(e.Exception is System.Threading.ThreadAbortException && System.Threading.Thread.CurrentThread == ZensaTo.t_SplashScreen) && new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Application.Exit(); };
            // Mono: libgdiplus keeps the font list it had when it first measured text, so the weight
            // display's font is handed to fontconfig before any control is made.
            Picture.GetCustomFont(Properties.Resources._7segment, 1, System.Drawing.FontStyle.Regular).Dispose();
            Application.Run(new ZensaTo());
        }
    }
}
