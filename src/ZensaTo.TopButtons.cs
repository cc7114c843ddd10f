/*
 * Builds the top toolbar of the ZensaTo form and runs the actions of its first two buttons, all
 * keyed off the shared tabMod value. tabcontrol turns the selected tab index into a tabMod value,
 * then calls UstButonVisible and Splitdistance. UstButonVisible first resets every bt_Ust_ button
 * to visible with its default icon. It then hides, relabels and re-iconifies buttons for the
 * current mode, taking captions from the dt_lng table at the column given by language. The click
 * handlers switch on the same tabMod, so a button's caption and its action stay in step only while
 * both read that value.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using RenlaNex.Class;
using RenlaNex.Class.Comm;
using Tab = RenlaNex.Class.Tab;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        #region TABCONTROL
        /// <summary>
        /// Runs when the user changes tabs; the tbcontrol argument is not read, because the mode
        /// comes from tabControl1.SelectedIndex.
        /// </summary>
        private void tabcontrol(int tbcontrol)
        {
            // UstButonVisible changes Visible, Image, Text and BackColor but never Enabled, so
            // this line is the only place in this code that turns buttons 2, 3 and 6 back on at a
            // tab switch.
            bt_Ust_[3].Enabled = bt_Ust_[2].Enabled = bt_Ust_[6].Enabled = true;
            // This picture box is undocked on every tab switch, whichever tab is chosen.
            Tab.ConnectRapor.pictureBox_DP401.Dock = DockStyle.None;

            // Closes the FormControl window found by name among the open forms. A
            // NullReferenceException from the static formControl reference is swallowed so that
            // the tab switch still completes.
            try
            {
                if (Application.OpenForms["FormControl"] != null) FormControl.formControl.Close();
            }
            catch (NullReferenceException) { }
            // With offset at 0 the switch uses the raw tab index. Any index with no case, such as
            // -1 when no tab is selected or 5 and above, leaves tabMod unchanged, so the toolbar
            // is rebuilt for the previous mode.
            int offset = 0;
            switch (tabControl1.SelectedIndex + offset)
            {
                case 0:
                    tabMod = (int)en_TabMod.Label_Icerik;

                    break;

                case 1:
                    tabMod = (int)en_TabMod.Plu_Icerik;
                    // Only the PLU tab docks its grid to the bottom. Other tabs leave the grid's
                    // Dock as it was last set.
                    Tab.Plu.dataGridView_Plu.Dock = DockStyle.Bottom;
                    break;

                case 2:
                    tabMod = (int)en_TabMod.System_Icerik;
                    break;

                case 3:
                    tabMod = (int)en_TabMod.Connect_Icerik;
                    break;

                case 4:
                    tabMod = (int)en_TabMod.Rapor_Icerik;
                    // The serial text box fills its parent only when the report tab is chosen.
                    SeriComPort.rtb_Ekran.Dock = DockStyle.Fill;
                    break;

                default:
                    break;
            }
            // tabMod has to be assigned before this call, because UstButonVisible reads it to pick
            // the layout.
            UstButonVisible();

            Splitdistance();
        }
        #endregion

        #region UST BUTON ATAMA
        /// <summary>
        /// Static, so it works only on static members. It can be called with tabMod already set to
        /// a sub-screen mode such as Plu_Write_Ekran, which tabcontrol itself never assigns. Each
        /// case starts from the reset state built above it, not from the previous mode's layout.
        /// </summary>
        public static void UstButonVisible()
        {
            // The second button panel is hidden by default and shown again only in the
            // Connect_Ekran case.
            pn_ButtonUst2.Visible = false;

            // Only buttons 0, 5 and 7 have their BackColor cleared, so any highlight color set
            // elsewhere on other buttons survives a rebuild.
            bt_Ust_[5].BackColor = bt_Ust_[7].BackColor = bt_Ust_[0].BackColor = Color.Transparent;
            // Default layout: button i shows icon i. ImageList_Icons must therefore hold at least
            // as many images as bt_Ust_ has buttons, or the indexer throws.
            for (int i = 0; i < bt_Ust_.Length; i++)
            {
                bt_Ust_[i].Visible = true;
                bt_Ust_[i].Image = ImageList_Icons.Images[i];
            }
            // The point tool strip stays hidden in every mode except Label_Icerik.
            tlS_Point.Visible = false;

            // Label_Icerik and Plu_Icerik are the values tabcontrol assigns for the first two tabs.
            // The System, Connect and Rapor tab values fall through with only the reset applied
            // unless they equal one of the named cases.
            switch (tabMod)
            {
                case (int)en_TabMod.Label_Icerik: //LABEL
                    // Buttons 6 and 7 are hidden here, but button 6 still gets an icon and caption
                    // below, so they are ready if it is made visible later.
                    bt_Ust_[6].Visible = bt_Ust_[7].Visible = false;
                    tlS_Point.Visible = Tab.csLabel.spcon_Label2.Panel1.Visible = true;

                    bt_Ust_[5].Image = ImageList_Icons.Images[4]; bt_Ust_[6].Image = ImageList_Icons.Images[9];
                    bt_Ust_[8].Image = ImageList_Icons.Images[2]; bt_Ust_[9].Image = ImageList_Icons.Images[0];

                    // Captions are padded to 18 characters so Substring never runs past the end,
                    // then cut and trimmed. For example, "Save" becomes "Save" plus 14 spaces, is
                    // cut to 11 characters and trims back to "Save". A 14-character text is cut to
                    // its first 11 characters.
                    bt_Ust_[0].Text = dt_lng.Rows[3][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[1].Text = dt_lng.Rows[4][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[2].Text = dt_lng.Rows[5][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[3].Text = dt_lng.Rows[6][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    // The 18-character cut only pads and trims, so texts up to 18 characters pass
                    // whole. Buttons 0 to 3 and 10 keep the tighter 11-character limit.
                    bt_Ust_[4].Text = dt_lng.Rows[90][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[91][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    // This caption keeps only the first word. "Open File" pads to itself and
                    // splits to "Open". An empty entry pads to six spaces and yields an empty
                    // caption.
                    bt_Ust_[6].Text = dt_lng.Rows[132][language].ToString().PadRight(6, ' ').Split(' ')[0];
                    bt_Ust_[8].Text = dt_lng.Rows[17][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[16][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[10].Text = dt_lng.Rows[68][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    // Button 7 comes back, with its own icon and caption, only when the background
                    // checkbox on the label tab is ticked.
                    if (Tab.csLabel.chkb_BackgrounON.Checked)
                    {
                        bt_Ust_[7].Visible = true;
                        bt_Ust_[7].Image = ImageList_Icons.Images[8];
                        bt_Ust_[7].Text = dt_lng.Rows[18][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    }
                    // Adding the zoom trackbar and rotate control to this panel moves them from
                    // any earlier parent, since a WinForms control has one parent at a time.
                    Tab.csLabel.spcon_Label2.Panel1.Controls.Add(Tab.csLabel.trb_Zoom);
                    Tab.csLabel.spcon_Label2.Panel1.Controls.Add(Tab.csLabel.dmUd_Label_Rotate);
                    Tab.csLabel.cdLabelTool_ChangeLocation();

                    break;

                case (int)en_TabMod.Plu_Icerik: //PLU
                    // The PLU split shows its first panel and collapses the second.
                    // Plu_Rapor_Ekran does the reverse on the same container.
                    Tab.Plu.spcon_PLU.Panel1Collapsed = false; Tab.Plu.spcon_PLU.Panel2Collapsed = true;
                    // tb_PluLast is hidden here and shown again in Plu_Write_Ekran, which uses the
                    // same PLU split.
                    bt_Ust_[3].Visible = Tab.Plu.tb_PluLast.Visible = bt_Ust_[8].Visible = false;
                    bt_Ust_[6].Image = bt_Ust_[5].Image = ImageList_Icons.Images[4];
                    bt_Ust_[7].Image = ImageList_Icons.Images[6];
                    bt_Ust_[8].Image = ImageList_Icons.Images[3];

                    bt_Ust_[0].Text = dt_lng.Rows[23][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[1].Text = dt_lng.Rows[24][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[2].Text = dt_lng.Rows[25][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[3].Text = dt_lng.Rows[26][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[4].Text = dt_lng.Rows[92][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[93][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Text = dt_lng.Rows[33][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[7].Text = dt_lng.Rows[30][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[8].Text = dt_lng.Rows[153][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[157][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
                    bt_Ust_[10].Text = dt_lng.Rows[68][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

                    // The search box and its combo are moved into the open PLU group box at fixed
                    // pixel positions and brought to the front so other controls there do not
                    // cover them.
                    Tab.Plu.grb_PluAcik.Controls.Add(Tab.Plu.tb_SearchPlu);
                    Tab.Plu.tb_SearchPlu.Location = new Point(100, 11); Tab.Plu.tb_SearchPlu.BringToFront();
                    Tab.Plu.grb_PluAcik.Controls.Add(Tab.Plu.cb_PluArama);
                    Tab.Plu.cb_PluArama.Location = new Point(310, 11); Tab.Plu.cb_PluArama.BringToFront();
                    // The combo is cleared before being refilled, so switching modes never stacks
                    // the _Cb_Find entries on top of the _Cb_UpdateInsert entries.
                    Tab.Plu.cb_PluArama.Items.Clear();
                    for (int i = 0; i < Tab.Plu._Cb_Find.Length; i++)
                    {
                        Tab.Plu.cb_PluArama.Items.Add(Tab.Plu._Cb_Find[i]);
                    }

                    // Setting SelectedIndex to 0 throws on an empty combo, so _Cb_Find must hold
                    // at least one entry.
                    Tab.Plu.cb_PluArama.SelectedIndex = 0;
                    Tab.Plu.tb_SearchPlu.Visible = Tab.Plu.cb_PluArama.Visible = true;
                    break;

                case (int)en_TabMod.Plu_Write_Ekran: //PLU WRITER
                    // The write screen shows the last-PLU box and only buttons 4 and 7 to 10. The
                    // same combo is refilled with the update/insert choices.
                    Tab.Plu.tb_PluLast.Visible = true;
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[3].Visible = bt_Ust_[5].Visible = bt_Ust_[6].Visible = false;
                    bt_Ust_[10].Image = ImageList_Icons.Images[10];
                    bt_Ust_[7].Image = ImageList_Icons.Images[0];
                    bt_Ust_[8].Image = ImageList_Icons.Images[5];
                    bt_Ust_[9].Image = ImageList_Icons.Images[6];

                    bt_Ust_[10].Text = dt_lng.Rows[27][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[7].Text = dt_lng.Rows[28][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[8].Text = dt_lng.Rows[29][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[30][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    Tab.Plu.cb_PluArama.Items.Clear();
                    for (int i = 0; i < Tab.Plu._Cb_UpdateInsert.Length; i++)
                    {
                        Tab.Plu.cb_PluArama.Items.Add(Tab.Plu._Cb_UpdateInsert[i]);
                    }
                    // Needs at least one entry in _Cb_UpdateInsert, for the same reason as the
                    // search list.
                    Tab.Plu.cb_PluArama.SelectedIndex = 0;
                    break;

                case (int)en_TabMod.Plu_Rapor_Ekran: //PLU Rapor
                    Tab.Plu.spcon_PLU.Panel2Collapsed = false; Tab.Plu.spcon_PLU.Panel1Collapsed = true;
                    // Only button 3 stays visible in this mode, captioned from row 154 and cut at
                    // 15 characters.
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible = bt_Ust_[5].Visible = bt_Ust_[6].Visible = bt_Ust_[7].Visible = bt_Ust_[8].Visible =
                    bt_Ust_[9].Visible = bt_Ust_[10].Visible = false;

                    bt_Ust_[3].Text = dt_lng.Rows[154][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
                    break;

                case (int)en_TabMod.System_Ayarları_Ekran: // SETUP
                    // The system split shows its settings panel and collapses the second panel;
                    // Rapor_Ekran below does the reverse.
                    Tab.SetAyar.splitContainer_System.Panel1Collapsed = false; Tab.SetAyar.splitContainer_System.Panel2Collapsed = true;
                    bt_Ust_[0].Visible = bt_Ust_[3].Visible = false;

                    // The Excel address button on the settings panel gets its caption here, so it
                    // follows the current language only after this mode has been laid out.
                    Tab.SetAyar.bt_Set_ExelAdress.Text = dt_lng.Rows[29][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[2].Image = ImageList_Icons.Images[5];
                    bt_Ust_[4].Image = bt_Ust_[5].Image = ImageList_Icons.Images[4];
                    bt_Ust_[6].Image = ImageList_Icons.Images[0];
                    bt_Ust_[7].Image = ImageList_Icons.Images[1];
                    bt_Ust_[8].Image = ImageList_Icons.Images[2];

                    bt_Ust_[1].Text = dt_lng.Rows[24][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[2].Text = dt_lng.Rows[70][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[4].Text = dt_lng.Rows[94][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[95][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    // These captions use a 15-character pad and cut, so a longer text loses
                    // everything after its 15th character.
                    bt_Ust_[6].Text = dt_lng.Rows[170][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
                    bt_Ust_[7].Text = dt_lng.Rows[171][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
                    bt_Ust_[8].Text = dt_lng.Rows[172][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[157][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
                    bt_Ust_[10].Text = dt_lng.Rows[68][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    break;

                case (int)en_TabMod.Rapor_Ekran:
                    // Report view on the system tab: the second panel is shown and, as in
                    // Plu_Rapor_Ekran, only button 3 is left.
                    Tab.SetAyar.splitContainer_System.Panel2Collapsed = false; Tab.SetAyar.splitContainer_System.Panel1Collapsed = true;
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible = bt_Ust_[5].Visible = bt_Ust_[6].Visible =
                        bt_Ust_[7].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = bt_Ust_[10].Visible = false;
                    bt_Ust_[3].Text = dt_lng.Rows[154][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
                    break;

                case (int)en_TabMod.Connect_Ekran: //CONNECT TAB REPORT BUTTONS OZEL
                    // Connect screen: buttons 2 to 7 are hidden and the second button panel is
                    // shown.
                    Tab.ConnectRapor.newPointTool_Connect();
                    bt_Ust_[2].Visible = bt_Ust_[3].Visible = bt_Ust_[4].Visible = bt_Ust_[5].Visible = bt_Ust_[6].Visible = bt_Ust_[7].Visible = false;
                    pn_ButtonUst2.Visible = true;

                    // The MobileScaleTwin model brings back buttons 2 and 3 with the tare input
                    // box. Their fixed captions are set below in every case, so they are ready
                    // whichever model is chosen.
                    if (Tab.ConnectRapor.cb_ScaleModel.SelectedIndex == (int)en_ScaleModels.MobileScaleTwin) bt_Ust_[2].Visible = bt_Ust_[3].Visible = Tab.ConnectRapor.tb_TareIn.Visible = true;
                    bt_Ust_[8].Image = ImageList_Icons.Images[5];

                    // Button 0's caption follows the serial port state at the moment of the
                    // rebuild: row 97 when the port is open, row 96 when it is closed. It does not
                    // change by itself when the port later opens or closes.
                    if (SeriComPort.comport.IsOpen) bt_Ust_[0].Text = dt_lng.Rows[97][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    else bt_Ust_[0].Text = dt_lng.Rows[96][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

                    bt_Ust_[1].Image = ImageList_Icons.Images[3];
                    bt_Ust_[3].Image = ImageList_Icons.Images[0];
                    // These three captions are fixed strings and do not follow the selected
                    // language.
                    bt_Ust_[1].Text = "Rp Record";

                    bt_Ust_[2].Text = "DARA";
                    bt_Ust_[3].Text = "ZERO";
                    bt_Ust_[8].Text = dt_lng.Rows[99][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[157][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
                    bt_Ust_[10].Text = dt_lng.Rows[68][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    break;

                case (int)en_TabMod.Rapor_Kategori_Ekran:
                    // Both report-category modes hide buttons 0, 1, 2, 4, 8 and 9 and give button
                    // 7 a fixed "Excel" caption.
                    Tab.Plu.spcon_PLU.Panel1Collapsed = false; Tab.Plu.spcon_PLU.Panel2Collapsed = true;
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = false;

                    bt_Ust_[3].Text = dt_lng.Rows[153][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[182][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Text = dt_lng.Rows[150][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Image = ImageList_Icons.Images[9];
                    bt_Ust_[7].Text = "Excel";
                    bt_Ust_[7].Image = ImageList_Icons.Images[9];
                    bt_Ust_[10].Text = dt_lng.Rows[27][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    // The two RaporAjust group boxes are shared. This case, the Classic case below
                    // and Rapor_Yazdirma_Ekran_Classic each add them to a different container, and
                    // every add moves them out of the container that held them before.
                    Tab.Plu.spcon_PLU.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluText);
                    Tab.Plu.spcon_PLU.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluChkb);
                    break;

                case (int)en_TabMod.Rapor_Kategori_Ekran_Classic:
                    // Same layout as Rapor_Kategori_Ekran, but on the system split container
                    // instead of the PLU split.
                    Tab.SetAyar.splitContainer_System.Panel1Collapsed = false; Tab.SetAyar.splitContainer_System.Panel2Collapsed = true;
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = false;

                    bt_Ust_[3].Text = dt_lng.Rows[153][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[182][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Text = dt_lng.Rows[150][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Image = ImageList_Icons.Images[9];
                    bt_Ust_[7].Text = "Excel";
                    bt_Ust_[7].Image = ImageList_Icons.Images[9];
                    bt_Ust_[10].Text = dt_lng.Rows[27][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    Tab.SetAyar.splitContainer_System.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluText);
                    Tab.SetAyar.splitContainer_System.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluChkb);
                    break;
                case (int)en_TabMod.Report2_Ekran: // Rapor2 repot tab yazdır butonu gözükmüyor
                    Tab.Rapor.spcon_RaporYazdirma.Panel1Collapsed = false; Tab.Rapor.spcon_RaporYazdirma.Panel2Collapsed = true;
                    // Button 0 is hidden here, yet it still gets its caption from row 150 below.
                    bt_Ust_[0].Visible = bt_Ust_[3].Visible = bt_Ust_[6].Visible = bt_Ust_[7].Visible = bt_Ust_[8].Visible = false;

                    bt_Ust_[0].Text = dt_lng.Rows[150][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[1].Text = dt_lng.Rows[151][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[2].Text = dt_lng.Rows[152][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[4].Text = dt_lng.Rows[155][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[156][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[9].Text = dt_lng.Rows[157][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[10].Text = dt_lng.Rows[68][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    // The date-search checkbox on the report tab is relabeled only when this mode
                    // is laid out.
                    Tab.Rapor.chkb_TarihArama.Text = dt_lng.Rows[158][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    break;
                case (int)en_TabMod.Report2_Ekran_Salter: //REPORT-SALTER
                    // Only button 3 remains. The print split shows its second panel, the reverse
                    // of Report2_Ekran.
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible =
                        bt_Ust_[5].Visible = bt_Ust_[6].Visible = bt_Ust_[7].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = bt_Ust_[10].Visible = false;
                    Tab.Rapor.spcon_RaporYazdirma.Panel2Collapsed = false; Tab.Rapor.spcon_RaporYazdirma.Panel1Collapsed = true;
                    bt_Ust_[3].Text = dt_lng.Rows[154][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();

                    break;
                case (int)en_TabMod.Rapor_Yazdirma_Ekran_Classic: //Rapor2 YAZDIR
                    // Print layout: the first panel of the print split is shown while the shared
                    // group boxes are moved into its second panel.
                    Tab.Rapor.spcon_RaporYazdirma.Panel1Collapsed = false; Tab.Rapor.spcon_RaporYazdirma.Panel2Collapsed = true;
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[2].Visible = bt_Ust_[4].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = false;

                    bt_Ust_[3].Text = dt_lng.Rows[153][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[182][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

                    bt_Ust_[6].Image = ImageList_Icons.Images[9];
                    bt_Ust_[6].Text = dt_lng.Rows[150][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

                    bt_Ust_[7].Text = "Excel";
                    bt_Ust_[7].Image = ImageList_Icons.Images[9];

                    bt_Ust_[10].Text = dt_lng.Rows[27][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    Tab.Rapor.spcon_RaporYazdirma.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluText);
                    Tab.Rapor.spcon_RaporYazdirma.Panel2.Controls.Add(RaporAjust.grb_Rapor_PluChkb);
                    break;
                case (int)en_TabMod.OptionalPlu_Write_Ekran: // Plu EXTRA WRİTE
                    // Extra PLU write screen: buttons 0, 1, 4, 8 and 9 are hidden, and button 7
                    // gets the fixed "Excel" caption on its default icon.
                    bt_Ust_[0].Visible = bt_Ust_[1].Visible = bt_Ust_[8].Visible = bt_Ust_[9].Visible = bt_Ust_[4].Visible = false;
                    bt_Ust_[2].Image = ImageList_Icons.Images[7];

                    bt_Ust_[2].Text = dt_lng.Rows[31][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[3].Text = dt_lng.Rows[32][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[5].Text = dt_lng.Rows[30][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[6].Text = dt_lng.Rows[26][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    bt_Ust_[7].Text = "Excel";
                    bt_Ust_[10].Text = dt_lng.Rows[27][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
                    break;

                // This case and the other empty cases below keep the reset layout: every button
                // visible, icon i on button i, and captions left from the last mode that set them.
                case (int)en_TabMod.Option_Extra_Ekran: // Mobil EXTRA
                    break;

                case (int)en_TabMod.TARE_FORM_Mobil: // Mobil TARE FORM
                    break;

                case (int)en_TabMod.Command_Ekran: // COMMAND
                    break;

                case (int)en_TabMod.HouseSaler_Test_Ekran: // HOUSESALER
                    // Hides buttons from index 4 up to the second-last, leaving the last one
                    // visible. With eleven buttons, indices 4 to 9 are hidden and button 10 stays.
                    for (int i = 4; i < bt_Ust_.Length - 1; i++)
                    {
                        bt_Ust_[i].Visible = false;
                    }
                    break;

                case (int)en_TabMod.HouseSaler_Yaz_Ekran: // HouseSaler
                    break;
                case (int)en_TabMod.Open_RxLine:
                    break;
                case (int)en_TabMod.Open_TxLine:
                    break;
                case (int)en_TabMod.SecondRaporDevam_Ayarlar:
                    break;
                case (int)en_TabMod.TSTTime:
                    break;
                case (int)en_TabMod.Mob_Aux:
                    break;
                case (int)en_TabMod.Mob_Sim_Dialog:
                    break;
                case (int)en_TabMod.Mob_Picture:
                    break;
            }
            // The status strip shows the mode as number and name. A value with no named member in
            // en_TabMod prints its number twice, as in "42-42".
            tlS_TabMod.Text = tabMod.ToString() + "-" + Enum.ToObject(typeof(en_TabMod), tabMod).ToString();
        }
        /// <summary>
        /// Draws a 2-pixel light gray border around the second button panel. Width and height are
        /// reduced by one so the right and bottom edges fall inside the client area.
        /// </summary>
        private void Pn_ButtonUst2_Paint(object sender, PaintEventArgs e)
        {
            // Create pen.
            Rectangle rec = new Rectangle(0, 0, pn_ButtonUst2.ClientRectangle.Width - 1, pn_ButtonUst2.ClientRectangle.Height - 1);
            Pen p = new Pen(Color.LightGray, 2);

            // Draw rectangle to screen.
            e.Graphics.DrawRectangle(p, rec);
            // The pen is disposed after each paint, so painting does not keep a GDI handle for
            // each repaint.
            p.Dispose();
        }



        #endregion

        #region BUTTON FUNCTIONS
        /// <summary>
        /// First top button. Its action depends on the current tabMod, matching the caption
        /// UstButonVisible gave it.
        /// </summary>
        private void bt_Ust_0_Click(object sender, EventArgs e)
        {
            switch (tabMod)
            {
                case (int)en_TabMod.Label_Icerik:
                    Tab.csLabel.buttonLabelWrite();
                    break;
                case (int)en_TabMod.Plu_Icerik:
                    Tab.Plu.buttonPluWrite();
                    break;
                case (int)en_TabMod.Connect_Ekran:
                // The raw value 5 runs the same port branch as Connect_Ekran. It must differ from
                // Connect_Ekran's value, or the two case labels would not compile.
                case 5:
                    // When the serial/TCP checkbox is ticked, buttonOpenPort is called. Otherwise
                    // PortSlot_Click runs only while SeriPortOpenClose is false, and nothing
                    // happens if it is true.
                    if (PortControl.chb_Seri_TCP_Haberlesme.Checked) buttonOpenPort();
                    else if (!PortControl.chb_Seri_TCP_Haberlesme.Checked && !SeriComPort.SeriPortOpenClose) PortControl.PortSlot_Click();
                    break;
                default:
                    break;
            }
            // The PLU update flag is cleared after every press of this button, whatever mode
            // handled it.
            bool_PluUpdate = false;
        }

        /// <summary>
        /// Clicking the second button panel calls the gauge double-click handler with the string
        /// "Record" as sender, the same call button 1 makes on the connect screen.
        /// </summary>
        private void Pn_ButtonUst2_Click(object sender, EventArgs e)
        {

            Tab.ConnectRapor.Lb_GostergeTara_DoubleClick("Record", e);
        }

        /// <summary>
        /// Second top button, dispatched on tabMod like button 0.
        /// </summary>
        private void bt_Ust_1_Click(object sender, EventArgs e)
        {
            switch (tabMod)
            {
                case (int)en_TabMod.Label_Icerik:
                    Tab.csLabel.buttonLabelUpdate();
                    break;
                case (int)en_TabMod.Plu_Icerik:
                    Tab.Plu.buttonPluUpdate();
                    // bool_PluUpdate is true only while the lines below run, because the method
                    // resets it to false before returning. PluRecordFile can therefore see it set.
                    bool_PluUpdate = true;
                    // CreateDirectory does nothing if the label folder already exists. It makes
                    // sure Plu.txt can be written on a first run.
                    System.IO.Directory.CreateDirectory(Klasor_Label);
                    Tab.Plu.PluRecordFile(Klasor_Label + "/Plu.txt");
                    break;

                case (int)en_TabMod.System_Ayarları_Ekran:
                    // Saves the settings to system.txt in the label folder, passing message row 1
                    // in the current language.
                    Tab.SetAyar.SetKayit(Klasor_Label + "/system.txt", dt_Msg.Rows[1][language].ToString());
                    break;

                case (int)en_TabMod.Report2_Ekran: //Rapor2 Yükle
                    // This OpenFileDialog is replaced by the dialog Msg_FileDlg returns, so the
                    // label folder is set as the initial directory on that one.
                    FileDialog saveDialog = new OpenFileDialog();
                    saveDialog = Mesajlar.Msg_FileDlg(dt_Msg.Rows[24][language].ToString(), "g_rapor.txt", "Text and CSV Files(*.txt, *.csv)|*.txt;*.csv|Text Files(*.txt)|*.txt|CSV Files(*.csv)|*.csv|All Files(*.*)|*.*");
                    saveDialog.InitialDirectory = Klasor_Label;

                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The grid is unbound first, then bound to the table ConvertToDataTable
                        // builds from the chosen file with 14 and _StrRapor. raporla runs only
                        // after the new table is in place.
                        Tab.Rapor.dataGridView_Rapor.DataSource = null;
                        Tab.Rapor.dt_Rapor = Tab.Rapor.ConvertToDataTable(saveDialog.FileName, 14, _StrRapor);
                        Tab.Rapor.dataGridView_Rapor.DataSource = Tab.Rapor.dt_Rapor;
                        Tab.Rapor.raporla();
                    }
                    break;
                // Same action as clicking the second button panel.
                case (int)en_TabMod.Connect_Ekran:
                    Tab.ConnectRapor.Lb_GostergeTara_DoubleClick("Record", e);
                    break;
                case (int)en_TabMod.HouseSaler_Test_Ekran:
                    // Sends the text of the weight box over TCP, passing true as the second
                    // argument.
                    PortControl.PortSendTcp(Tab.ConnectRapor.tb_KiloDegeri.Text, true);
                    break;
                default:
                    break;
            }
            // Runs for every mode, including the PLU case above, so the flag never stays true
            // after this handler ends.
            bool_PluUpdate = false;
        }
        #endregion
    }
}
