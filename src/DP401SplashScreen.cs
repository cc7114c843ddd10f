using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace RenlaNex
{
    /// <summary>
    /// Start-up screen. ZensaTo runs it with Application.Run on a thread of its own and ends that
    /// thread with Thread.Abort at the end of its Load.
    /// </summary>
    public class DP401SplashScreen : Form
    {
        private Label lb_Urun = new Label();
        private Label lb_Yukleniyor = new Label();

        public DP401SplashScreen()
        {
            // The splash never keeps the program alive, even when Load fails before the abort.
            Thread.CurrentThread.IsBackground = true;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 160);
            BackColor = Color.SteelBlue;

            lb_Urun.Location = new Point(0, 35);
            lb_Urun.Size = new Size(400, 45);
            lb_Urun.TextAlign = ContentAlignment.MiddleCenter;
            lb_Urun.Font = new Font("Tahoma", 22, FontStyle.Bold);
            lb_Urun.ForeColor = Color.White;
            lb_Urun.Text = Application.ProductName;
            Controls.Add(lb_Urun);

            lb_Yukleniyor.Location = new Point(0, 95);
            lb_Yukleniyor.Size = new Size(400, 25);
            lb_Yukleniyor.TextAlign = ContentAlignment.MiddleCenter;
            lb_Yukleniyor.Font = new Font("Tahoma", 11);
            lb_Yukleniyor.ForeColor = Color.White;
            lb_Yukleniyor.Text = "Ver: " + Application.ProductVersion + "   Yükleniyor...";
            Controls.Add(lb_Yukleniyor);

            Shown += new EventHandler(DP401SplashScreen_Shown);
        }

        /// <summary>
        /// Keeps the thread's messages going here until the abort arrives, then closes the
        /// window on its own thread. Under Mono a window outlives its aborted thread, so without
        /// this the splash would stay on the screen.
        /// </summary>
        private void DP401SplashScreen_Shown(object sender, EventArgs e)
        {
            try
            {
                while (!IsDisposed)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
            finally
            {
                Dispose();
            }
        }
    }
}
