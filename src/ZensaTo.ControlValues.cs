/*
 * Loads the saved settings for the form from INI sections through Fonksiyon.IniRead.IniOku and
 * writes them into form fields and into controls held by other classes (serial/TCP port, report
 * connection, label view, PLU and report tabs). Most keys have a fallback for an empty value,
 * either a literal default or the field's current value. The language combo is filled from the
 * dt_lng column names, so a combo index is also a column index, which the selection handler uses
 * to look up its message in dt_Msg.
 */
using RenlaNex.Class;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        private void InitializeControlValues()
        {
            // If Label_Klasor is empty, Klasor_Label_tb keeps its current value; either way the
            // result goes to both the field and tb_DirectoryWorking, and the next line copies it
            // into Klasor_Label.
            Class.Comm.SeriComPort.tb_DirectoryWorking.Text = Klasor_Label_tb = Fonksiyon.IniRead.IniOku("Database", "Label_Klasor") == "" ? Klasor_Label_tb : Fonksiyon.IniRead.IniOku("Database", "Label_Klasor");
            Klasor_Label = Klasor_Label_tb;
            #region ComPort,Connect
            // A non-empty key is read twice, once for the test and once for the value; non-numeric
            // text makes Convert.ToInt16 throw, and so does a value above 32767.
            BufByte = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "BufByte") == "" ? 128 : Convert.ToInt16(Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "BufByte"));
            // Only the exact string "1" gives true, so "true" or "yes" read as false.
            excel_wps = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "excel_wps")=="1"?true:false;
            bool_DateTime_MMddyyyy = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "DateTime_MMddyyyy") == "1" ? true : false;
            strsplCon = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "Split_Connect") == "" ? strsplCon : Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "Split_Connect");
            // Unlike the "1" flags above, this one needs the exact text "True", case included.
            Class.Tab.csLabel.chkb_MoveToLeft.Checked = Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "MoveToLeft") == "True" ? true : false;
            // An empty value is swapped for "0" first, because Convert.ToInt16 throws on an empty
            // string.
            Class.Tab.csLabel.px_MoveToLeft = Convert.ToInt16(Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "px_MoveToLeft") == "" ? "0" : Fonksiyon.IniRead.IniOku("ElsatoEndustriyel", "px_MoveToLeft"));
            #region SQL Server definations..
            dbApplication.Sql_Source = Fonksiyon.IniRead.IniOku("Operator", "Source");
            dbApplication.Sql_Catalog = Fonksiyon.IniRead.IniOku("Operator", "Catalog");
            dbApplication.Sql_UserId = Fonksiyon.IniRead.IniOku("Operator", "UserId");
            // The stored password goes through Fonksiyon.Coz before it is assigned, not used as
            // read.
            dbApplication.Sql_Psw = Fonksiyon.Coz(Fonksiyon.IniRead.IniOku("Operator", "Password"));
            // There is no fallback here, so a missing table name leaves both the status label and
            // tbl_Plu_sql empty.
            tlS_TabloRapor.Text = tbl_Plu_sql = Fonksiyon.IniRead.IniOku("Operator", "TableName");
            Class.Tab.ConnectRapor.CompanyName = Fonksiyon.IniRead.IniOku("Operator", "CompanyName");
            Class.Tab.ConnectRapor.bool_Sql_Local = Fonksiyon.IniRead.IniOku("Database", "bool_Sql_Local") == "True" ? true : false;
            #endregion
            // Defaults to 1; this index later selects a dt_Msg column in
            // cb_Language_SelectedIndexChanged.
            language = Convert.ToInt32(Fonksiyon.IniRead.IniOku("Database", "LanguageSet") == "" ? "1" : Fonksiyon.IniRead.IniOku("Database", "LanguageSet"));
            DbFileName = tSSlb_DbFileName.Text = Fonksiyon.IniRead.IniOku("Database", "Db_Name");
            tabControl1.SelectedIndex = Fonksiyon.IniRead.IniOku("Database", "TabKonum") == "" ? 0 : Convert.ToInt16(Fonksiyon.IniRead.IniOku("Database", "TabKonum"));
            // Zoom goes into _zoom as Int16, then is cast to int for the track bar, which throws
            // if the value is outside its Minimum..Maximum; for example, Zoom=3 gives a label of
            // "X-3".
            Class.Tab.csLabel.trb_Zoom.Value = (int)(Class.Tab.csLabel._zoom = Convert.ToInt16(Fonksiyon.IniRead.IniOku("Database", "Zoom") == "" ? "1" : Fonksiyon.IniRead.IniOku("Database", "Zoom")));//zoom işlemi yapılıyor.
            Class.Tab.csLabel.lb_Zoom.Text = "X-" + Class.Tab.csLabel.trb_Zoom.Value;//zoom işlemi yapılıyor.
            // A saved index beyond the combo's item count makes the SelectedIndex setter throw.
            Class.Tab.csLabel.dmUd_Label_Rotate.SelectedIndex = Convert.ToInt16(Fonksiyon.IniRead.IniOku("Database", "dmUd_Label_Rotate") == "" ? "0" : Fonksiyon.IniRead.IniOku("Database", "dmUd_Label_Rotate"));
            Class.Tab.csLabel.label_Index = Convert.ToInt32(Fonksiyon.IniRead.IniOku("Database", "Label_Index") == "" ? "0" : Fonksiyon.IniRead.IniOku("Database", "Label_Index"));
            //**************Comport**************************************

            Class.Comm.SeriComPort.cb_Comport.Text = Fonksiyon.IniRead.IniOku("Comport", "Port");
            Class.Comm.SeriComPort.cb_Baudrade.Text = Fonksiyon.IniRead.IniOku("Comport", "BaoudRate");
            // Port flags need the exact text "True"; anything else, empty included, unchecks them.
            Class.Comm.SeriComPort.chkb_ComportDataYonlendir.Checked = Fonksiyon.IniRead.IniOku("Comport", "ComYonlendir") == "True";
            Class.Comm.SeriComPort.chkb_TerminalGoster.Checked = Fonksiyon.IniRead.IniOku("ComPort", "TerminalGoster") == "True";
            Class.Comm.SeriComPort.SeriPortOpenClose = Fonksiyon.IniRead.IniOku("ComPort", "SeriPortOpenClose") == "True";
            Class.Comm.PortControl.chb_Seri_TCP_Haberlesme.Checked = Fonksiyon.IniRead.IniOku("ComPort", "Seri_TCP") == "True";
            Class.Comm.PortControl.chb_ServerClient.Checked = Fonksiyon.IniRead.IniOku("ComPort", "TCP_ServerClient") == "True";
            Class.Comm.PortControl.tb_IpName.Text = Fonksiyon.IniRead.IniOku("ComPort", "TCP_IP");
            Class.Comm.PortControl.tb_PortName.Text = Fonksiyon.IniRead.IniOku("ComPort", "TCP_Port");
            Class.Comm.PortControl.tb_wiffiSpeed.Text = Fonksiyon.IniRead.IniOku("ComPort", "TCP_Speed");
            //**********Scale****************************************
            Class.Tab.ConnectRapor.tb_KiloDegeri.Text = Fonksiyon.IniRead.IniOku("Scale", "KiloDegeri") == "" == true ? "KiloDegeri=ST,GS,+    123.5,T=   12.0,kg" : Fonksiyon.IniRead.IniOku("Scale", "KiloDegeri");
            Class.Tab.ConnectRapor.tb_kgBirim.Text = Fonksiyon.IniRead.IniOku("Scale", "kg_g") == "" == true ? "kg" : Fonksiyon.IniRead.IniOku("Scale", "kg_g");
            Class.Tab.ConnectRapor.cb_ScaleModel.SelectedIndex = Convert.ToInt16(Fonksiyon.IniRead.IniOku("Scale", "cb_ScaleModel") == "" ? "0" : Fonksiyon.IniRead.IniOku("Scale", "cb_ScaleModel"));
            Class.Tab.ConnectRapor.chkb_Limit.Checked = Fonksiyon.IniRead.IniOku("Scale", "Limit") == "True";
            Class.Tab.ConnectRapor.chkb_TableRecord.Checked = Fonksiyon.IniRead.IniOku("Scale", "TableRecord") == "True";
            // Runs after the Checked state is loaded above, so the green or black colour matches
            // the saved setting.
            Class.Tab.ConnectRapor.chkb_Limit.ForeColor = Class.Tab.ConnectRapor.chkb_Limit.Checked == true ? Color.Green : Color.Black;
            Class.Comm.SeriComPort.cb_PrinterSelect.Text = Fonksiyon.IniRead.IniOku("Scale", "Printer");
            Class.Tab.Plu.pluSel = Convert.ToInt32(Fonksiyon.IniRead.IniOku("Scale", "pluSel") == "" ? "0" : Fonksiyon.IniRead.IniOku("Scale", "pluSel"));

            // Always false at startup; it is not read from the INI file.
            bool_ScaleMode = false;
            #region
            Class.Tab.Rapor.cb_YaziciModu.Text = Fonksiyon.IniRead.IniOku("WriteInfo3", "YaziciModu");//yazıcı modu mesaj ısımı okunuyor
            // The mode text and its index are read from separate keys, and nothing checks that
            // they agree.
            yazicimoduIndex = Convert.ToInt32(Fonksiyon.IniRead.IniOku("WriteInfo3", "YaziciModuIdx") == "" ? "0" : Fonksiyon.IniRead.IniOku("WriteInfo3", "YaziciModuIdx"));//yazıcı modu index okunuyor.
            #endregion
            
            #endregion
        }
        public void Text_LanguageCombobox()//
        {
            // Each column of dt_lng becomes one item, in order, so item i matches column i; items
            // are added without clearing, so a second call lists every language twice.
            for (int i = 0; i < dt_lng.Columns.Count; i++)
            {
                Class.Comm.SeriComPort.cb_Language.Items.Add(dt_lng.Columns[i].ToString() + '\n');
            }
        }
        public void cb_Language_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which is not a valid column for the
            // lookup below.
            language = Class.Comm.SeriComPort.cb_Language.SelectedIndex;
            Text_Language();
            // Shows row 4 of dt_Msg in the chosen language's column, after Text_Language has
            // relabelled the form; it throws if dt_Msg has fewer than five rows or lacks that
            // column.
            MessageBox.Show(dt_Msg.Rows[4][language].ToString());
        }
    }
}
