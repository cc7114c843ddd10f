/*
 * Prints a report and sends label graphics to printers. Rapor_Doldurma lays out one page of a
 * PrintDocument-style page event: on page 1 it calls Rapor_Baslik for the header block, then it
 * draws a column-title row and as many rows of dataGridView_Rapor as fit. Both methods share the
 * fields pX, pY and dY as a drawing cursor, and pageNum and rowNum carry progress from one page
 * callback to the next. Column visibility and offsets come from the checkboxes and numeric boxes
 * in Class.RaporAjust, and the printer mode comes from cb_YaziciModu. button_USBSend builds a
 * label image and streams it to a USB printer, and printerSec lists the installed printers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using RenlaNex.Class;

namespace RenlaNex
{
	public partial class ZensaTo : Form
    {
		/// <summary>
		/// Draws the report header and moves pY down past it, so the table starts below it. A line
		/// whose checkbox is unchecked is drawn as an empty string at y 0, so it shows nothing, and
		/// pY does not advance for it. Unchecked lines therefore collapse with no gap.
		/// </summary>
		private void Rapor_Baslik(Graphics doc, PrintPageEventArgs e)
		{
			// Sets the cursor back to the top-left of the page each time this runs, because the
			// header is drawn only on page 1.
			pY = 50;
			pX = 50;
			dY = 15;
			// The x position of each of the four optional title lines comes from its own numeric
			// box, nmUd_RaporAjus[0..3].
			doc.DrawString(Class.RaporAjust.chkb_Rapor[0].Checked ? Class.RaporAjust.tb_Rapor_Text[0].Text : "", Tahoma11Bold, Brushes.Black, Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[0].Value.ToString()), Class.RaporAjust.chkb_Rapor[0].Checked ? pY : 0);
			pY += Class.RaporAjust.chkb_Rapor[0].Checked ? dY : 0;
			doc.DrawString(Class.RaporAjust.chkb_Rapor[1].Checked ? Class.RaporAjust.tb_Rapor_Text[1].Text : "", Tahoma11Bold, Brushes.Black, Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[1].Value.ToString()), Class.RaporAjust.chkb_Rapor[1].Checked ? pY : 0);
			pY += Class.RaporAjust.chkb_Rapor[1].Checked ? dY : 0;
			doc.DrawString(Class.RaporAjust.chkb_Rapor[2].Checked ? Class.RaporAjust.tb_Rapor_Text[2].Text : "", Tahoma11Bold, Brushes.Black, Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[2].Value.ToString()), Class.RaporAjust.chkb_Rapor[2].Checked ? pY : 0);
			pY += Class.RaporAjust.chkb_Rapor[2].Checked ? dY : 0;
			doc.DrawString(Class.RaporAjust.chkb_Rapor[3].Checked ? Class.RaporAjust.tb_Rapor_Text[3].Text : "", Tahoma11Bold, Brushes.Black, Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[3].Value.ToString()), Class.RaporAjust.chkb_Rapor[3].Checked ? pY : 0);
			pY += Class.RaporAjust.chkb_Rapor[3].Checked ? dY : 0;
			// Leaves one blank line between the title lines and the statistics block.
			pY += dY;

			// The statistics rows use a 20-unit line step instead of 15. The step is put back at
			// the -5 below, because the table rows that follow also use dY.
			dY += 5;
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[9].Checked ? Class.Tab.Rapor.lb_RaporTipi.Text : "", Tahoma11Bold, Brushes.Black, 50, Class.RaporAjust.chkb_RaporAvaraj[9].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[9].Checked ? Class.Tab.Rapor.cb_RaporTipi.Text : "", Tahoma11Bold, Brushes.Black, 150, Class.RaporAjust.chkb_RaporAvaraj[9].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[2].Checked ? _StrRaporCikti[2] : "", Tahoma11Bold, Brushes.Black, 530, Class.RaporAjust.chkb_RaporAvaraj[2].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[2].Checked ? _istatislik[2] + Class.Tab.ConnectRapor.tb_kgBirim.Text : "", Tahoma11Bold, Brushes.Black, 780, Class.RaporAjust.chkb_RaporAvaraj[2].Checked ? pY : 0, formatR);
			// A statistics row advances pY only if at least one of its items is shown. If
			// checkboxes 9 and 2 are both off, the next row prints on the same y.
			pY += Class.RaporAjust.chkb_RaporAvaraj[9].Checked || Class.RaporAjust.chkb_RaporAvaraj[2].Checked ? dY : 0;
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[7].Checked ? Class.Tab.Rapor.lb_RaporTarihIlk.Text : "", Tahoma11Bold, Brushes.Black, 50, Class.RaporAjust.chkb_RaporAvaraj[7].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[7].Checked ? Class.Tab.Rapor.dateTimePicker_Ilk.Text : "", Tahoma11Bold, Brushes.Black, 150, Class.RaporAjust.chkb_RaporAvaraj[7].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[0].Checked ? _StrRaporCikti[0] : "", Tahoma11Bold, Brushes.Black, 270, Class.RaporAjust.chkb_RaporAvaraj[0].Checked ? pY : 0);
			// The first statistic is parsed as a float and rounded to a whole number, so "12.6"
			// prints as "13" followed by the unit text. Text that float.Parse cannot read under
			// the current culture throws here.
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[0].Checked ? float.Parse(_istatislik[0]).ToString("0") + Class.Tab.ConnectRapor.tb_kgBirim.Text : "", Tahoma11Bold, Brushes.Black, 510, Class.RaporAjust.chkb_RaporAvaraj[0].Checked ? pY : 0, formatR);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[3].Checked ? _StrRaporCikti[3] : "", Tahoma11Bold, Brushes.Black, 530, Class.RaporAjust.chkb_RaporAvaraj[3].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[3].Checked ? _istatislik[3] + Class.Tab.ConnectRapor.tb_kgBirim.Text : "", Tahoma11Bold, Brushes.Black, 780, Class.RaporAjust.chkb_RaporAvaraj[3].Checked ? pY : 0, formatR);
			pY += Class.RaporAjust.chkb_RaporAvaraj[7].Checked || Class.RaporAjust.chkb_RaporAvaraj[0].Checked || Class.RaporAjust.chkb_RaporAvaraj[3].Checked ? dY : 0;
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[8].Checked ? Class.Tab.Rapor.lb_RaporTarihSon.Text : "", Tahoma11Bold, Brushes.Black, 50, Class.RaporAjust.chkb_RaporAvaraj[8].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[8].Checked ? Class.Tab.Rapor.dateTimePicker_Son.Text : "", Tahoma11Bold, Brushes.Black, 150, Class.RaporAjust.chkb_RaporAvaraj[8].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[1].Checked ? _StrRaporCikti[1] : "", Tahoma11Bold, Brushes.Black, 270, Class.RaporAjust.chkb_RaporAvaraj[1].Checked ? pY : 0);
			// Prints the live row count of the report grid rather than a stored statistic.
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[1].Checked ? Class.Tab.Rapor.dataGridView_Rapor.RowCount.ToString() : "", Tahoma11Bold, Brushes.Black, 510, Class.RaporAjust.chkb_RaporAvaraj[1].Checked ? pY : 0, formatR);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[4].Checked ? _StrRaporCikti[4] : "", Tahoma11Bold, Brushes.Black, 530, Class.RaporAjust.chkb_RaporAvaraj[4].Checked ? pY : 0);
			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[4].Checked ? _istatislik[4] + Class.Tab.ConnectRapor.tb_kgBirim.Text : "", Tahoma11Bold, Brushes.Black, 780, Class.RaporAjust.chkb_RaporAvaraj[4].Checked ? pY : 0, formatR);

			pY += Class.RaporAjust.chkb_RaporAvaraj[8].Checked || Class.RaporAjust.chkb_RaporAvaraj[1].Checked || Class.RaporAjust.chkb_RaporAvaraj[4].Checked ? dY : 0;

			doc.DrawString(Class.RaporAjust.chkb_RaporAvaraj[6].Checked ? Class.RaporAjust.tb_Rapor_Text[5].Text : "", Tahoma11Bold, Brushes.Black, 50, Class.RaporAjust.chkb_RaporAvaraj[6].Checked ? pY : 0);
			pY += Class.RaporAjust.chkb_RaporAvaraj[6].Checked ? dY : 0;
			dY -= 5;

			// nmUd_RaporAjus[6] is the left margin used by every table row in both methods.
			pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());

			// The summary table is drawn only when checkbox 5 of the statistics group is ticked.
			if (Class.RaporAjust.chkb_RaporAvaraj[5].Checked)
            {
				pY += dY;
				doc.DrawString(_StrRapor[3], Tahoma8Bold, Brushes.Black, pX, pY);
				// The += happens before the call uses pX, so the titles land at margin,
				// margin+150, margin+250 and so on.
				doc.DrawString(_StrRapor[14], Tahoma8Bold, Brushes.Black, pX += 150, pY);

				// Printer modes 2 to 5 take title 9 and every other mode takes title 7.
				if (Class.Tab.Rapor.cb_YaziciModu.SelectedIndex >= 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex <= 5)
                {
					doc.DrawString(_StrRapor[9], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}
				else
				{
					doc.DrawString(_StrRapor[7], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}
				// This is true only for SelectedIndex below 2, including -1 when nothing is
				// selected. The extra title then pushes every later title 100 units right. The
				// data rows check the same condition before printing grid column 3.
				if (Class.Tab.Rapor.cb_YaziciModu.SelectedIndex < 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex < 4)
				{
					doc.DrawString(_StrRapor[8], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}
				// Modes 2 and 4 pair title 18 with 16, modes 3 and 5 pair it with 14, and any
				// other mode prints title 9.
				if(Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 2 || Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 4)
                {
					doc.DrawString(_StrRapor[18] + " " + _StrRapor[16], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}
				else if(Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 3 || Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 5)
				{
					doc.DrawString(_StrRapor[18] + " " + _StrRapor[14], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}
                else
				{
					doc.DrawString(_StrRapor[9], Tahoma8Bold, Brushes.Black, pX += 100, pY);
				}

				doc.DrawString(_StrRapor[15], Tahoma8Bold, Brushes.Black, pX += 110, pY);
				pY += dY;
				// The last row of the sum grid, which holds the totals, is never printed.
				for (int s = 0; s < Class.Tab.Rapor.dataGridView_Sum.RowCount - 1; s++)
				{
					pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());
					doc.DrawString(Class.Tab.Rapor.dataGridView_Sum[0, s].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					// Value?.ToString lets an empty cell print as just " - " instead of throwing.
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Sum[1, s].Value?.ToString(), Tahoma8, Brushes.Black, pX += 180, pY, formatR);
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Sum[2, s].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX += 120, pY, formatR);
					if (Class.Tab.Rapor.cb_YaziciModu.SelectedIndex < 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex < 4)
					{
						doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Sum[3, s].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX += 110, pY, formatR);
					}
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Sum[4, s].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX += 110, pY, formatR);
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Sum[5, s].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX += 110, pY, formatR);
					pY += dY;
				}
			}

			// Adds one blank line between the header block and the main table.
			pY += dY;
		}

		/// <summary>
		/// Draws one page of the report. printHeight is the page's printable height in the units
		/// the page settings report. A page other than the first skips the header and starts at the
		/// pY that the previous page break set.
		/// </summary>
		private void Rapor_Doldurma(Graphics doc, PrintPageEventArgs e)
		{
			float printHeight = e.PageSettings.PrintableArea.Height;
			if (pageNum == 1)
			{
				Rapor_Baslik(doc, e);
			}

			// The title row keeps the same column order and widths (20, 40, 55, 70, 120, 85, 45,
			// 100, 100, then a 90 gap) as the row loop below. Changing a width in one place
			// without the other puts titles out of line with the data.
			pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());
			doc.DrawString(_StrRapor[0], Tahoma8Bold, Brushes.Black, pX, pY);
			pX += 20;

			if (Class.RaporAjust.chkb_Rapor[0].Checked)
			{
				doc.DrawString(" - T.No", Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 40;
			}
			if (Class.RaporAjust.chkb_Rapor[1].Checked)
			{
				doc.DrawString(" - " + _StrRapor[1], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 55;
			}
			if (Class.RaporAjust.chkb_Rapor[2].Checked)
			{
				doc.DrawString(" - " + _StrRapor[2], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 70;
			}
			if (Class.RaporAjust.chkb_Rapor[3].Checked)
			{
				doc.DrawString(" - " + _StrRapor[3], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 120;
			}
			if (Class.RaporAjust.chkb_Rapor[4].Checked)
			{
				doc.DrawString(" - " + _StrRapor[4], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 85;
			}
			if (Class.RaporAjust.chkb_Rapor[5].Checked)
			{
				// The title is cut to its first three characters, so _StrRapor[5] must be at least
				// three characters long, or Substring throws.
				doc.DrawString(" - " + _StrRapor[5].Substring(0, 3), Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 45;
			}
			// This column exists only when the table has more than 15 columns. In that case every
			// later grid column index shifts up by one, as the ternaries in the row loop show.
			if (Class.RaporAjust.chkb_Rapor[11].Checked && (Class.Tab.Rapor.tabloColonSyisi > 15))
			{
				doc.DrawString(" - " + _StrRapor[22], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 100;
			}
			if (Class.RaporAjust.chkb_Rapor[6].Checked)
			{
				doc.DrawString(" - " + _StrRapor[6], Tahoma8Bold, Brushes.Black, pX, pY);
				pX += 100;
			}
			// Fixed gap before the right-aligned value columns, which are drawn with formatR.
			pX += 90;
			if (Class.RaporAjust.chkb_Rapor[7].Checked)
			{
				doc.DrawString(" - " + ((Class.Tab.Rapor.cb_YaziciModu.SelectedIndex >= 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex <= 5) ? _StrRapor[9] : _StrRapor[7]), Tahoma8Bold, Brushes.Black, pX, pY, formatR);
				pX += 70;
			}
			if (Class.RaporAjust.chkb_Rapor[8].Checked)
			{
				// In modes 2 to 5 this title joins _StrRapor[17] with 19 for modes 3 and 5, or
				// with 16 otherwise. Any other mode uses _StrRapor[8].
				doc.DrawString(" - " + ((Class.Tab.Rapor.cb_YaziciModu.SelectedIndex >= 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex <= 5) ? _StrRapor[17] + " " + ((Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 3 || Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 5) ? _StrRapor[19] : _StrRapor[16]) : _StrRapor[8]), Tahoma8Bold, Brushes.Black, pX, pY, formatR);
				pX += 70;
			}
			if (Class.RaporAjust.chkb_Rapor[9].Checked)
			{
				doc.DrawString(" - " + ((Class.Tab.Rapor.cb_YaziciModu.SelectedIndex >= 2 && Class.Tab.Rapor.cb_YaziciModu.SelectedIndex <= 5) ? _StrRapor[18] + " " + ((Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 3 || Class.Tab.Rapor.cb_YaziciModu.SelectedIndex == 5) ? _StrRapor[14] : _StrRapor[16]) : _StrRapor[9]), Tahoma8Bold, Brushes.Black, pX, pY, formatR);
			}

			pY += dY;

			// rowNum is a field, so the next page resumes at the first row not yet printed. A
			// fresh print must start it at 0.
			while (rowNum < Class.Tab.Rapor.dataGridView_Rapor.RowCount)
			{
				pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());
				// The 1-based row number is zero-padded to three digits: rowNum 0 prints "001" and
				// rowNum 41 prints "042".
				doc.DrawString((rowNum + 1).ToString("000"), Tahoma8, Brushes.Black, pX, pY);
				pX += 20;

				if (Class.RaporAjust.chkb_Rapor[0].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[0, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 40;
				}
				if (Class.RaporAjust.chkb_Rapor[1].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[1, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 55;
				}
				if (Class.RaporAjust.chkb_Rapor[2].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[2, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 70;
				}
				if (Class.RaporAjust.chkb_Rapor[3].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[3, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 120;
				}
				if (Class.RaporAjust.chkb_Rapor[4].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[4, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 85;
				}
				if (Class.RaporAjust.chkb_Rapor[5].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[5, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 45;
				}
				if (Class.RaporAjust.chkb_Rapor[11].Checked && (Class.Tab.Rapor.tabloColonSyisi > 15))
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[6, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 100;
				}
				if (Class.RaporAjust.chkb_Rapor[6].Checked)
				{
					// With more than 15 table columns, the extra column sits at index 6, so this
					// field moves to index 7.
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[Class.Tab.Rapor.tabloColonSyisi > 15 ? 7 : 6, rowNum].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
					pX += 100;
				}
				pX += 90;
				if (Class.RaporAjust.chkb_Rapor[7].Checked)
				{
					// Value columns have the unit text from tb_kgBirim appended. An empty cell
					// prints only " - " and the unit.
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[Class.Tab.Rapor.tabloColonSyisi > 15 ? 8 : 7, rowNum].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX, pY, formatR);
					pX += 70;
				}
				if (Class.RaporAjust.chkb_Rapor[8].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[Class.Tab.Rapor.tabloColonSyisi > 15 ? 9 : 8, rowNum].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX, pY, formatR);
					pX += 70;
				}
				if (Class.RaporAjust.chkb_Rapor[9].Checked)
				{
					doc.DrawString(" - " + Class.Tab.Rapor.dataGridView_Rapor[Class.Tab.Rapor.tabloColonSyisi > 15 ? 10 : 9, rowNum].Value?.ToString() + Class.Tab.ConnectRapor.tb_kgBirim.Text, Tahoma8, Brushes.Black, pX, pY, formatR);
				}
				pY += dY;

				rowNum++;

				// While rows remain, the page ends when one more row plus a 50-unit bottom margin
				// would pass the printable height. With printHeight 1100 and pY 1040, 1040 + 15 + 50 = 1105, so the
				// page breaks.
				if (pY + dY + 50 > printHeight && rowNum < Class.Tab.Rapor.dataGridView_Rapor.RowCount)
				{
					// Prints the page number 20 units above the bottom of the printable area. It
					// resets pY to 60 because later pages have no header, and it stops this page
					// so the next callback resumes at rowNum.
					doc.DrawString(" - " + pageNum.ToString() + " - ", Tahoma8Bold, Brushes.Black, 200, printHeight - 20);
					pY = 60;
					pageNum++;
					break;
				}
				// Setting HasMorePages to true after each row that did not end the page makes the
				// print system call this method again for another page.
				e.HasMorePages = true;
			}
			// Once every row is printed, the footer page number is drawn and HasMorePages is
			// cleared so printing ends. pageNum keeps its last value. It must be set back to 1 for
			// a new print, or the header is not drawn.
			if (rowNum >= Class.Tab.Rapor.dataGridView_Rapor.RowCount)
			{
				doc.DrawString(" - " + pageNum.ToString() + " - ", Tahoma8Bold, Brushes.Black, 200, printHeight - 20);
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Refreshes the label zoom, renders the selected PLU's graphics into PutBmp for the "USB"
		/// target, and then sends those bytes followed by a separate CRLF-terminated print command.
		/// The image has to reach the printer before the print command.
		/// </summary>
		public static void button_USBSend()
		{
			Class.Tab.csLabel.Guncelle_Zoom();
			Class.Tab.csLabel.DP301_Send_grfik(Class.Tab.Plu.pluSel, "USB", null, null);
			// PutBmp is filled by the call just above, so this line must stay after it. The bytes
			// become a string through Encoding.Default before they are sent.
			string data = System.Text.Encoding.Default.GetString(Class.Tab.csLabel.PutBmp.ToArray());
			try
			{
				Class.Comm.USB_Printer.usbprint(data);
				Class.Comm.USB_Printer.usbprint("PRINT 1,1" + "\r\n");
			}
			catch (Exception ex)
			{
				// The printer is absent or a send failed, so nothing was printed.
				MessageBox.Show(ex.Message, MesajBaslik);
			}
		}

		/// <summary>
		/// Adds the name of each installed printer to the printer combo box. The list is not
		/// cleared first, so a second call adds every name again.
		/// </summary>
		public static void printerSec()
		{
			foreach (string value in PrinterSettings.InstalledPrinters)
			{
				Class.Comm.SeriComPort.cb_PrinterSelect.Items.Add(value);
			}

			Class.Comm.SeriComPort.cb_PrinterSelect.SelectedItem = 1;
		}

		/// <summary>
		/// Disposes the designer component container only when called from Dispose(true), then lets
		/// the base Form release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
