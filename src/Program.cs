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
            Application.ThreadException += (s, e) => { if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Application.Exit(); };
            Application.Run(new ZensaTo());
        }
    }
}
