/*
 * Loads the form's display texts from a spreadsheet and handles the main tab control's selection
 * and key events. Text_Language reads the Language sheet into dt_lng. For each caption it takes a
 * fixed row, uses the column given by language, pads and cuts the text to a width, and trims it.
 * Some rows are chosen by a checkbox state or combo index, so the method has to run again after
 * those change to keep captions in step. It also fills the string arrays _TextStr, _StrRapor,
 * _StrRaporCikti, _CalismaModu and _SetAyar, and builds several combo lists from them. The key
 * handlers move the selected label items on tab 0 by changing their pX and pY values.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using RenlaNex.Class;
using RenlaNex.Class.Tab;
using RenlaNex.Class.Comm;
using System.Management;
using System.IO.Ports;


namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        #region Programm Tab TextLanguage
        public void Text_Language()
        {
            #region Text Language
            // index is a running row cursor used with pre-increment, so setting index = 6 and then
            // reading Rows[++index] reads row 7. Rows read by literal number do not move the
            // cursor.
            int index = 0;
            dt_lng = new DataTable();
            string texts;

            try
            {
                // The Language sheet of Language.xls in Dll_Klasor becomes dt_lng. Each row is one
                // text and each column one language.
                dt_lng = dbApplication.DataTable_Read_Excel(Dll_Klasor + "Language.xls", "Select * From [Language$]", "Language Tablosu bulunmadı");
                // Reading row 0, column 1 checks the load: an empty sheet or a single-column sheet
                // throws here and lands in the catch. Execution then continues below with whatever
                // dt_lng holds.
                texts = dt_lng.Rows[0][1].ToString();
            }
            catch (Exception)
            {
                MessageBox.Show("Text okuma");
            }

            csLabel.lb_EtiketBoyu.Text = dt_lng.Rows[index][language].ToString();
            // Reads row 1, since index is 0 before the pre-increment.
            csLabel.lb_EtiketGenisligi.Text = dt_lng.Rows[++index][language].ToString();
            index = 6;
            // PadRight(18) lets Substring(0, 11) run on short texts without throwing, and Trim
            // removes the padding. A 3-character text comes back unchanged, and a 20-character
            // text is cut to its first 11 characters. This line and the five after it read rows 7
            // to 12.
            csLabel.lb_Gap.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lb_Referance.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lb_Speed.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lb_Density.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lb_Offset.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lb_BeklemeSuresi.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            // index is 12 here. Both branches raise it to 13, but when the box is unchecked the
            // row read is 14, so the caption shows the current direction. The next fixed-row reads
            // do not depend on the cursor.
            csLabel.chkb_Direction.Text = dt_lng.Rows[csLabel.chkb_Direction.Checked ? ++index : ++index + 1][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            // Row 15 goes both to the name label and to column 1 of lV_Label through the chained
            // assignment.
            csLabel.lb_EtiketName.Text = csLabel.lV_Label.Columns[1].Text = dt_lng.Rows[15][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.chkb_BackgrounON.Text = dt_lng.Rows[18][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            // Peel takes row 20 when checked and 19 when not. Tear on the next line has the order
            // reversed: 21 when checked and 22 when not.
            csLabel.chkb_SetPeelOn.Text = dt_lng.Rows[csLabel.chkb_SetPeelOn.Checked ? 20 : 19][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.chkb_SetTearOn.Text = dt_lng.Rows[csLabel.chkb_SetTearOn.Checked ? 21 : 22][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lV_Label.Columns[0].Text = dt_lng.Rows[105][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            csLabel.lV_Label.Columns[3].Text = dt_lng.Rows[122][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            // Rows 27 to 30 go to the upper buttons 6 to 9.
            index = 26;
            bt_Ust_[6].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            bt_Ust_[7].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            bt_Ust_[8].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            bt_Ust_[9].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            // Tab captions come from rows 34 to 38 and keep up to 18 characters. The search label
            // takes row 39.
            index = 33;

            tabControl1.TabPages[0].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            tabControl1.TabPages[1].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            tabControl1.TabPages[2].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            tabControl1.TabPages[3].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            tabControl1.TabPages[4].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            Plu.lb_Arama.Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            // Skips row 40, so the product count label reads row 41.
            index++;
            Plu.lb_UrunAdedi_Text.Text = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            // Rows 42 to 45 fill search choices 1 to 4. Choices 5 and 6 come from the fixed rows
            // 162 and 163, which leave the cursor at 45.
            Plu._Cb_Find[1] = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            Plu._Cb_Find[2] = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            Plu._Cb_Find[3] = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            Plu._Cb_Find[4] = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            Plu._Cb_Find[5] = dt_lng.Rows[162][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            Plu._Cb_Find[6] = dt_lng.Rows[163][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            // Reads row 46, continuing the cursor past the two fixed-row reads.
            Plu.grb_PluIn.Text = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            try
            {

                // Rows 47 to 57 each go to three places: grid column i+1, _TextStr[i] and the
                // product label i. If the grid, labels or table are short, the catch disables the
                // PLU tab page.
                for (int i = 0; i < 11; i++)
                    Plu.dataGridView_Plu.Columns[i + 1].HeaderText = _TextStr[i] = Plu.lb_Urun_Text[i].Text = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();

                // Rows 58 to 67 fill grid columns 12 to 21, _TextStr[11] to [20] and the detail
                // labels.
                for (int i = 0; i < 10; i++)
                    Plu.dataGridView_Plu.Columns[i + 12].HeaderText = _TextStr[i + 11] = Plu.lb_Acik_Text[i].Text = dt_lng.Rows[++index][language].ToString().PadRight(22, ' ').Substring(0, 22).Trim();
            }
            catch (Exception)
            {
                MessageBox.Show("Database bulunmadı PLU Menüsü çalışmayacaktır.");
                tp_UrunKayit.Enabled = false;
            }

            // The cursor is reset here whether or not the loops above finished, so row 68 is read
            // for button 10 in both cases.
            index = 67;
            bt_Ust_[10].Text = dt_lng.Rows[++index][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            ;
            _SetAyar[0] = dt_lng.Rows[71][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            // In combo mode 0, _SetAyar[1] is row 72. Otherwise it is row 73, the same row
            // _SetAyar[2] always uses.
            _SetAyar[1] = dt_lng.Rows[(cb_DP_Mod.SelectedIndex == 0 ? 72 : 73)][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            _SetAyar[2] = dt_lng.Rows[73][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();
            _SetAyar[6] = dt_lng.Rows[74][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();


            for (int i = 0; i < SetAyar.lb_Set_Oprtr_Name.Length; i++)
            {
                SetAyar.lb_Set_Oprtr_Name[i].Text = _SetAyar[0];
            }
            // Every one of the five label arrays is indexed with the length of lb_Set_Text1_Name,
            // so each must be at least that long. Each caption is a base text, a number and the
            // index i. For example, at i = 3 in mode 0, Text2 reads as the row 73 text followed by
            // " 1.3". In any other mode the numbers shift up by one, so Text2 gets " 2.3".
            for (int i = 0; i < SetAyar.lb_Set_Text1_Name.Length; i++)
            {
                SetAyar.lb_Set_Text1_Name[i].Text = (cb_DP_Mod.SelectedIndex == 0 ? _SetAyar[1] + " 1." : _SetAyar[1] + " 1.") + i;
                SetAyar.lb_Set_Text2_Name[i].Text = (cb_DP_Mod.SelectedIndex == 0 ? _SetAyar[2] + " 1." : _SetAyar[2] + " 2.") + i;
                SetAyar.lb_Set_Text3_Name[i].Text = (cb_DP_Mod.SelectedIndex == 0 ? _SetAyar[2] + " 2." : _SetAyar[2] + " 3.") + i;
                SetAyar.lb_Set_Text4_Name[i].Text = (cb_DP_Mod.SelectedIndex == 0 ? _SetAyar[2] + " 3." : _SetAyar[2] + " 4.") + i;
                SetAyar.lb_Set_Text5_Name[i].Text = (cb_DP_Mod.SelectedIndex == 0 ? _SetAyar[2] + " 4." : _SetAyar[2] + " 5.") + i;
            }

            index = 74;

            // Rows 75 to 82 become the eight work mode names, kept up to 25 characters. They are
            // used for the mode combo lists further down.
            _CalismaModu[0] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[1] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[2] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[3] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[4] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[5] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[6] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();
            _CalismaModu[7] = dt_lng.Rows[++index][language].ToString().PadRight(25, ' ').Substring(0, 25).Trim();

            // Rows 85 and 89 feed the about link and the serial panel's language label.
            lnkAbout.Text = dt_lng.Rows[85][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            SeriComPort.lb_Language.Text = dt_lng.Rows[89][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();

            #region Sabit MessageBox
            // Rows 105 to 109 fill _TextStr[21] to [25] with up to 50 characters each. Row 110
            // goes to [26] cut to 12, and rows 86 and 87 go to [30] and [31].
            index = 104;
            _TextStr[21] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _TextStr[22] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _TextStr[23] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _TextStr[24] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _TextStr[25] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _TextStr[26] = dt_lng.Rows[++index][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            _TextStr[30] = dt_lng.Rows[86][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            _TextStr[31] = dt_lng.Rows[87][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            index = 111;
            // The cursor checkbox shows row 112 when checked and 113 when not. The receipt mode
            // checkbox below uses rows 114 and 115 the same way.
            if (csLabel.chkb_CursorVisible.Checked)
                csLabel.chkb_CursorVisible.Text = dt_lng.Rows[112][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            else
                csLabel.chkb_CursorVisible.Text = dt_lng.Rows[113][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();

            if (csLabel.chkb_Label_FisModu.Checked)
                csLabel.chkb_Label_FisModu.Text = dt_lng.Rows[114][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            else
                csLabel.chkb_Label_FisModu.Text = dt_lng.Rows[115][language].ToString().PadRight(12, ' ').Substring(0, 12).Trim();
            index = 115;
            // Rows 116 to 119 fill _StrRapor[16] to [19].
            _StrRapor[16] = dt_lng.Rows[116][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[17] = dt_lng.Rows[117][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[18] = dt_lng.Rows[118][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[19] = dt_lng.Rows[119][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();



            // Rows 120 to 129 fill _StrRapor[0] to [9]. Rows 130, 131 and 132 then go to indices
            // 14, 15 and 20.
            index = 119;
            _StrRapor[0] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[1] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[2] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[3] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[4] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[5] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[6] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[7] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[8] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[9] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[14] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[15] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();
            _StrRapor[20] = dt_lng.Rows[++index][language].ToString().PadRight(50, ' ').Substring(0, 50).Trim();

            // Row 133 captions the report input group. Row 134 goes both to _StrRaporCikti[9] and
            // to the report type label.
            Rapor.gb_RaporGirdileri.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[9] = Rapor.lb_RaporTipi.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            // Skips row 135, so the two date labels read rows 136 and 137 and the output group
            // reads row 138.
            index++;
            _StrRaporCikti[7] = Rapor.lb_RaporTarihIlk.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[8] = Rapor.lb_RaporTarihSon.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            Rapor.gb_RaporCiktilari.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();

            // Rows 139 to 145 fill _StrRaporCikti[0] to [6], and row 146 goes to the printer mode
            // label.
            _StrRaporCikti[0] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[1] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[2] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[3] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[4] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[5] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            _StrRaporCikti[6] = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            Rapor.lb_YaziciModu.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            // Skips row 147, so both report adjust group boxes read row 148.
            index++;

            RaporAjust.grb_Rapor_PluText.Text = RaporAjust.grb_Rapor_PluChkb.Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();

            // The assignment inside the indexer moves the cursor to 173 and reads that row. The
            // next two lines read rows 174 and 175, and column 0 then takes the fixed row 177.
            SetAyar.lb_Set_Adres_Name[1].Text = SetAyar.lv_Set_Adress.Columns[1].Text = dt_lng.Rows[index = 173][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim(); ;
            SetAyar.lb_Set_Adres_Name[2].Text = SetAyar.lv_Set_Adress.Columns[2].Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim(); ;
            SetAyar.lb_Set_Adres_Name[3].Text = SetAyar.lv_Set_Adress.Columns[3].Text = dt_lng.Rows[++index][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim(); ;
            SetAyar.lb_Set_Adres_Name[0].Text = SetAyar.lv_Set_Adress.Columns[0].Text = dt_lng.Rows[177][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim(); ;
            #endregion

            #region Mesaj Language
            Rapor.cb_RaporTipi.Items.Clear();
            // The list gets _StrRapor[3] up to, but not including, Length - 17. With a length of
            // 23, for example, that is indices 3 to 5. Row 200 is then added as the last item, and
            // the first item is selected.
            for (int i = 3; i < _StrRapor.Length - 17; i++)
            {
                Rapor.cb_RaporTipi.Items.Add(_StrRapor[i]);
            }
            _StrRapor[22] = dt_lng.Rows[200][language].ToString().PadRight(15, ' ').Substring(0, 15).Trim();
            Rapor.cb_RaporTipi.Items.Add(_StrRapor[22]);
            Rapor.cb_RaporTipi.SelectedIndex = 0;

            try
            {
                // The Mesaj sheet of the same file becomes dt_Msg, and row 0, column 1 is read
                // only as a check. Failures are ignored: if the read throws, dt_Msg keeps its
                // earlier value.
                dt_Msg = dbApplication.DataTable_Read_Excel(Dll_Klasor + "Language.xls", "Select * From [Mesaj$]", "Mesajlar Tablosu bulunmadı.");
                string mesaj = dt_Msg.Rows[0][1].ToString();
            }
            catch (Exception)
            {

            }


            #endregion

            #region Calısma Modları Language

            // Only the first three modes are offered here, numbered 0 to 2. Modes 3 and 4 take
            // their texts from rows 165 and 166. The list is refilled on every reload, and the
            // chosen mode kept.
            int pluMode = Plu.cb_PluModeSelect.SelectedIndex;
            Plu.cb_PluModeSelect.Items.Clear();
            for (int i = 0; i < 3; i++)
            {
                Plu.cb_PluModeSelect.Items.Add(i.ToString() + "=" + _CalismaModu[i]);
            }

            Plu.cb_PluModeSelect.Items.Add("3=" + dt_lng.Rows[165][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            Plu.cb_PluModeSelect.Items.Add("4=" + dt_lng.Rows[166][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            // Restores the selection saved before the list was cleared. The list always has five
            // items, so any saved index from -1 to 4 is valid.
            Plu.cb_PluModeSelect.SelectedIndex = pluMode;

            // Both lists are cleared before refilling so that a reload does not duplicate entries.
            csLabel.cb_CalismaModu.Items.Clear();
            Rapor.cb_YaziciModu.Items.Clear();
            // The placeholder takes item 0, so each _CalismaModu[k] lands at item k+1 in the
            // printer mode list.
            Rapor.cb_YaziciModu.Items.Add("--------");

            foreach (string strMode in _CalismaModu)
            {
                csLabel.cb_CalismaModu.Items.Add(strMode);
                Rapor.cb_YaziciModu.Items.Add(strMode);
            }

            // Removing item 5 before item 4 keeps index 4 pointing at the intended entry. This
            // drops modes 4 and 3 and leaves the placeholder followed by modes 0, 1, 2, 5, 6 and
            // 7.
            Rapor.cb_YaziciModu.Items.RemoveAt(5);
            Rapor.cb_YaziciModu.Items.RemoveAt(4);

            #endregion

            #region Connection Rapr Text
            // The connection report labels reuse rows that the report tab also uses: 134 for the
            // type label and 136 and 137 for the date labels.
            ConnectRapor.lb_CihazAdi.Text = dt_lng.Rows[181][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            ConnectRapor.lb_AramaTipi.Text = dt_lng.Rows[134][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            ConnectRapor.lb_DateFirst.Text = dt_lng.Rows[136][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            ConnectRapor.lb_DateLast.Text = dt_lng.Rows[137][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();

            // The search type list gets eleven entries in a fixed order. The last five each join
            // two row texts with no separator.
            ConnectRapor.cb_AramaTipi.Items.Clear();
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[203][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[202][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[126][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[42][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[119][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[204][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[103][language].ToString() + dt_lng.Rows[104][language].ToString());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[102][language].ToString() + dt_lng.Rows[104][language].ToString());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[102][language].ToString() + dt_lng.Rows[87][language].ToString());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[102][language].ToString() + dt_lng.Rows[86][language].ToString());
            ConnectRapor.cb_AramaTipi.Items.Add(dt_lng.Rows[102][language].ToString() + dt_lng.Rows[130][language].ToString());


            ConnectRapor.cb_AramaTipi.SelectedIndex = 0;

            #endregion
            #region Port Panel Language
            SeriComPort.lb_Comport.Text = dt_lng.Rows[183][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            SeriComPort.lb_Baudrade.Text = dt_lng.Rows[184][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            // The redirect checkbox shows row 186 when checked and 187 when not, kept up to 18
            // characters.
            SeriComPort.chkb_ComportDataYonlendir.Text = dt_lng.Rows[SeriComPort.chkb_ComportDataYonlendir.Checked ? 186 : 187][language].ToString().PadRight(18, ' ').Substring(0, 18).Trim();
            SeriComPort.chkb_TerminalGoster.Text = dt_lng.Rows[188][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            // PortData
            PortControl.lb_PortName.Text = dt_lng.Rows[189][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            PortControl.lb_IpName.Text = dt_lng.Rows[190][language].ToString().PadRight(18, ' ').Substring(0, 15).Trim();
            // Rows 193 and 194 are each cut to 11 characters and joined with " - ".
            PortControl.gb_Server_Client.Text = dt_lng.Rows[193][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim() + " - " + dt_lng.Rows[194][language].ToString().PadRight(18, ' ').Substring(0, 11).Trim();

            #endregion
            #endregion
        }
        //  Text Language Finish
        #endregion

        #region Programm Orta Olan Button's and Tab's Controls

        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // Sends the index of the newly selected tab to tabcontrol.
            TabControl selectedTab = (TabControl)sender;
            tabcontrol(selectedTab.SelectedIndex);
        }

        private void tabControl1_KeyUp(object sender, KeyEventArgs e)
        {
            // Control_Key follows the Control modifier of the released key, which clears the flag
            // that KeyDown sets.
            if (e.Control)
            {
                csLabel.Control_Key = true;
            }
            else
                csLabel.Control_Key = false;
            // Leaving Handled false lets other handlers and the focused control still process the
            // key.
            e.Handled = false;
        }

        private void tabControl1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Nothing moves or is deleted while bool_ScaleMode is set.
                if (bool_ScaleMode) return;
                // Arrow keys move by 5 units, or by 1 when Control is held. KeyDown only sets
                // Control_Key and leaves clearing it to KeyUp.
                int i = 5;
                if (e.Control)
                {
                    i = 1;
                    csLabel.Control_Key = true;
                }

                // Delete works only on tab 0 and needs OK to confirm. Guncelle_Zoom runs even
                // after Cancel.
                if (e.KeyCode == Keys.Delete && tabControl1.SelectedIndex == 0)
                {
                    DialogResult results = MessageBox.Show("Delete", MesajBaslik, MessageBoxButtons.OKCancel);
                    if (results == DialogResult.OK)
                        csLabel.buttonLabelDelImage();
                    csLabel.Guncelle_Zoom();
                }
                else if (e.KeyCode == Keys.Right && tabControl1.SelectedIndex == 0)
                {
                    // sayilar holds row indices into dt_Picture. Each listed row's pX goes up by
                    // the step, so 100 becomes 105, or 101 with Control.
                    for (int y = 0; y < csLabel.sayilar.Count; y++)
                    {
                        csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pX"] = Convert.ToInt32(csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pX"]) + i;
                    }
                    csLabel.Guncelle_Zoom();
                }
                else if (e.KeyCode == Keys.Left && tabControl1.SelectedIndex == 0)
                {
                    for (int y = 0; y < csLabel.sayilar.Count; y++)
                    {
                        csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pX"] = Convert.ToInt32(csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pX"]) - i;
                    }
                    csLabel.Guncelle_Zoom();
                }
                else if (e.KeyCode == Keys.Up && tabControl1.SelectedIndex == 0)
                {
                    // Up lowers pY and Down raises it, so y values grow toward the bottom.
                    for (int y = 0; y < csLabel.sayilar.Count; y++)
                    {
                        csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pY"] = Convert.ToInt32(csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pY"]) - i;
                    }
                    csLabel.Guncelle_Zoom();
                }
                else if (e.KeyCode == Keys.Down && tabControl1.SelectedIndex == 0)
                {
                    for (int y = 0; y < csLabel.sayilar.Count; y++)
                    {
                        csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pY"] = Convert.ToInt32(csLabel.dt_Picture.Rows[csLabel.sayilar[y]]["pY"]) + i;
                    }
                    csLabel.Guncelle_Zoom();
                }
            }
            catch (Exception)
            {
            }
            // Any conversion or row error in the moves above is swallowed. Rows already moved keep
            // their new values, and the key event stays unhandled.
            e.Handled = false;
        }




        #endregion K
    }
}
