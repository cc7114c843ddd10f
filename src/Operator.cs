using System;
using System.Drawing;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Tab;

namespace RenlaNex
{
    /// <summary>
    /// Edits the SQL Server connection, the record table's name and the company name: section
    /// [Operator] of the settings file, which InitializeControlValues reads at start. Saving also
    /// puts the new values in place at once.
    /// </summary>
    public class Operator : Form
    {
        // INI keys, in the order of the boxes.
        private static readonly string[] _Anahtar = { "Source", "Catalog", "UserId", "Password", "TableName", "CompanyName" };
        private static readonly string[] _Baslik = { "Sunucu", "Veritabanı", "Kullanıcı Adı", "Şifre", "Tablo Adı", "Firma Adı" };

        private Label[] lb_Operator = new Label[6];
        internal TextBox[] tb_Operator = new TextBox[6];
        private Button bt_Kaydet = new Button();
        private Button bt_Iptal = new Button();

        public Operator(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 245);
            BackColor = Color.SteelBlue;

            for (int i = 0; i < _Anahtar.Length; i++)
            {
                lb_Operator[i] = new Label();
                lb_Operator[i].Location = new Point(10, 15 + i * 32);
                lb_Operator[i].Size = new Size(110, 20);
                lb_Operator[i].Text = _Baslik[i];
                Controls.Add(lb_Operator[i]);

                tb_Operator[i] = new TextBox();
                tb_Operator[i].Location = new Point(125, 12 + i * 32);
                tb_Operator[i].Width = 265;
                tb_Operator[i].Font = new Font("Consolas", 11);
                tb_Operator[i].Text = Fonksiyon.IniRead.IniOku("Operator", _Anahtar[i]);
                Controls.Add(tb_Operator[i]);
            }
            // The password is kept encoded in the file.
            tb_Operator[3].PasswordChar = '*';
            tb_Operator[3].Text = Fonksiyon.Coz(tb_Operator[3].Text);

            bt_Kaydet.Location = new Point(185, 207);
            bt_Kaydet.Size = new Size(100, 28);
            bt_Kaydet.Text = "Kaydet";
            bt_Kaydet.Click += new EventHandler(bt_Kaydet_Click);
            Controls.Add(bt_Kaydet);
            AcceptButton = bt_Kaydet;

            bt_Iptal.Location = new Point(290, 207);
            bt_Iptal.Size = new Size(100, 28);
            bt_Iptal.Text = "İptal";
            bt_Iptal.DialogResult = DialogResult.Cancel;
            Controls.Add(bt_Iptal);
            CancelButton = bt_Iptal;
        }

        private void bt_Kaydet_Click(object sender, EventArgs e)
        {
            Kaydet();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Writes the boxes to [Operator] and sets the same values where InitializeControlValues
        /// puts them at start.
        /// </summary>
        internal void Kaydet()
        {
            for (int i = 0; i < _Anahtar.Length; i++)
                Fonksiyon.IniRead.IniYaz("Operator", _Anahtar[i], i == 3 ? Fonksiyon.Sifrele(tb_Operator[i].Text) : tb_Operator[i].Text);

            dbApplication.Sql_Source = tb_Operator[0].Text;
            dbApplication.Sql_Catalog = tb_Operator[1].Text;
            dbApplication.Sql_UserId = tb_Operator[2].Text;
            dbApplication.Sql_Psw = tb_Operator[3].Text;
            ZensaTo.tlS_TabloRapor.Text = ZensaTo.tbl_Plu_sql = tb_Operator[4].Text;
            ConnectRapor.CompanyName = tb_Operator[5].Text;
        }
    }
}
