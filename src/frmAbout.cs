using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RenlaNex
{
    /// <summary>
    /// About box: product, version, company, copyright and description from the program's
    /// assembly attributes (Properties/AssemblyInfo.cs).
    /// </summary>
    public class frmAbout : Form
    {
        private Label[] lb_About = new Label[5];
        private Button bt_Tamam = new Button();

        public frmAbout()
        {
            Assembly asm = typeof(frmAbout).Assembly;
            // Order matters: entry i becomes the text of lb_About[i], so the product is index 0
            // (bold, larger) and the description index 4 (taller box). A missing attribute yields
            // null through ?., which leaves that label blank.
            string[] satir = {
                Nitelik<AssemblyProductAttribute>(asm)?.Product,
                "Sürüm " + asm.GetName().Version,
                Nitelik<AssemblyCompanyAttribute>(asm)?.Company,
                Nitelik<AssemblyCopyrightAttribute>(asm)?.Copyright,
                Nitelik<AssemblyDescriptionAttribute>(asm)?.Description };

            Text = "Hakkında";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            BackColor = Color.SteelBlue;

            for (int i = 0; i < lb_About.Length; i++)
            {
                lb_About[i] = new Label();
                lb_About[i].Location = new Point(15, 15 + i * 28);
                lb_About[i].Size = new Size(390, 24);
                lb_About[i].Text = satir[i];
                lb_About[i].ForeColor = Color.White;
                Controls.Add(lb_About[i]);
            }
            lb_About[0].Font = new Font("Tahoma", 14, FontStyle.Bold);
            lb_About[4].Size = new Size(390, 40);

            bt_Tamam.Location = new Point(305, 162);
            bt_Tamam.Size = new Size(100, 28);
            bt_Tamam.Text = "Tamam";
            bt_Tamam.BackColor = SystemColors.Control;
            bt_Tamam.DialogResult = DialogResult.OK;
            Controls.Add(bt_Tamam);
            // Both Enter and Esc press Tamam, whose DialogResult of OK closes the dialog when it
            // is shown modally.
            AcceptButton = CancelButton = bt_Tamam;
        }

        /// <summary>
        /// Returns null when the assembly lacks the attribute.
        /// </summary>
        private static T Nitelik<T>(Assembly asm) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(asm, typeof(T));
        }
    }
}
