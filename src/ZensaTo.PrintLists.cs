/*
 * Draws two paged print reports: a product list taken from a data grid, and a settings list built
 * from text boxes and an address list view. Each filler method takes a Graphics and
 * PrintPageEventArgs, draws one page and sets HasMorePages. On page 1 it first calls its matching
 * header method, which resets the pen position and draws the title lines chosen in the
 * report-adjustment controls. The fields pX, pY, dY, rowNum and pageNum hold the drawing position
 * and print progress between page calls.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace RenlaNex
{
    public partial class ZensaTo : Form
    {
        /// <summary>
        /// Puts the cursor at 50,50 with a 15-unit line step, then draws up to five title lines, an
        /// optional date line and the gaps that lead into the product list. It leaves pY where the
        /// filler method draws the column title.
        /// </summary>
        private void Rapor_Baslik_PLU(Graphics doc, PrintPageEventArgs e)
        {
            pY = 50;
            pX = 50;
            dY = 15;

            //? Rapor Başlık Yazdırma
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[0].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[0].Value), (Class.RaporAjust.tb_Rapor_Text[0].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[1].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[1].Value), (Class.RaporAjust.tb_Rapor_Text[1].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[2].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[2].Value), (Class.RaporAjust.tb_Rapor_Text[2].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[3].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[3].Value), (Class.RaporAjust.tb_Rapor_Text[3].Text != "") ? pY += dY : 0);
            // Leaves one empty line between the title block and the date.
            pY += dY;

            // The date line prints the checkbox's own Text at the x from nmUd_RaporAjus[4], and
            // only when the box is checked.
            if (Class.RaporAjust.chkb_RaporDate.Checked)
                doc.DrawString(Class.RaporAjust.chkb_RaporDate.Text, Tahoma11Bold, Brushes.Black,
                    Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[4].Value), pY += dY);

            // The x comes from index 5 here, one past the text index, because index 4 belongs to
            // the date line.
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[4].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[5].Value), (Class.RaporAjust.tb_Rapor_Text[4].Text != "") ? pY += dY : 0);
            // This step and the next one add 15+5+15 = 35 units of space before the list title.
            pY += dY + 5;

            pY += dY;
        }

        /// <summary>
        /// Prints one page of the product grid. Page 1 gets the header block. Every page gets a
        /// title and a column caption row, then grid rows starting from rowNum until the page fills
        /// or the rows run out.
        /// </summary>
        private void Rapor_Doldurma_PLU(Graphics doc, PrintPageEventArgs e)
        {
            //Yazıcı baskı yapabilecği alan yükseklik
            var printHight = e.PageSettings.PrintableArea.Height;

            //? Rapor Başlık Yazdırma
            if (pageNum == 1)
            {
                Rapor_Baslik_PLU(doc, e);
            }

            //? Rapor Bilgi Başlık Yazdırma 
            pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value);
            // The title and all columns start at the left x from nmUd_RaporAjus[6]. pY then moves
            // down by dY+5, which is 20 units.
            doc.DrawString("--------------- Ürün Listesi ---------------", Tahoma11Bold, Brushes.Black, pX, pY);
            pY += dY + 5;

            // Each checked chkb_Rapor[i] draws a shortened caption from _TextStr[i] and moves pX
            // right by a fixed width. The widths are 40, 110, 30, 55, 65, 45, 65, 65, 40, 40 and
            // 40. The row loop uses the same widths, so captions and values line up. Substring(0,
            // 4) needs at least four characters in the caption, or it throws
            // ArgumentOutOfRangeException.
            if (Class.RaporAjust.chkb_Rapor[0].Checked)
            {
                doc.DrawString(_TextStr[0].Substring(0, 4) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 40;
            }

            if (Class.RaporAjust.chkb_Rapor[1].Checked)
            {
                doc.DrawString("-" + _TextStr[1], Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 110;
            }

            if (Class.RaporAjust.chkb_Rapor[2].Checked)
            {
                doc.DrawString(_TextStr[2].Substring(0, 4) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 30;
            }

            if (Class.RaporAjust.chkb_Rapor[3].Checked)
            {
                doc.DrawString("-" + _TextStr[3].Substring(0, 4) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 55;
            }

            if (Class.RaporAjust.chkb_Rapor[4].Checked)
            {
                doc.DrawString("-" + _TextStr[4], Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 65;
            }

            if (Class.RaporAjust.chkb_Rapor[5].Checked)
            {
                doc.DrawString("-" + _TextStr[5].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 45;
            }

            if (Class.RaporAjust.chkb_Rapor[6].Checked)
            {
                doc.DrawString(_TextStr[6].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 65;
            }

            if (Class.RaporAjust.chkb_Rapor[7].Checked)
            {
                doc.DrawString(_TextStr[7].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 65;
            }

            if (Class.RaporAjust.chkb_Rapor[8].Checked)
            {
                doc.DrawString(_TextStr[8].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 40;
            }

            if (Class.RaporAjust.chkb_Rapor[9].Checked)
            {
                doc.DrawString(_TextStr[9].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 40;
            }

            if (Class.RaporAjust.chkb_Rapor[10].Checked)
            {
                doc.DrawString(_TextStr[10].Substring(0, 5) + ".", Tahoma8Bold, Brushes.Black, pX, pY);
                pX += 40;
            }

            if (Class.RaporAjust.chkb_Rapor[11].Checked)
            {
                // This is the last column, so pX is not moved. The caption needs at least ten
                // characters for Substring(0, 10).
                doc.DrawString((_TextStr[11].Substring(0, 10)) ?? "", Tahoma8Bold, Brushes.Black, pX, pY);
            }

            pY += dY;


            // rowNum and pageNum live outside this method, so each PrintPage call picks up at
            // the row where the previous page stopped. Both must be reset before a new print job
            // starts.
            while (rowNum < Class.Tab.Plu.dataGridView_Plu.Rows.Count)
            {
                // Body rows use a 14-unit step instead of the header's 15.
                dY = 14;

                {
                    // Every row starts again at the left margin. The widths below then set each
                    // column's x.
                    pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value);

                    if (Class.RaporAjust.chkb_Rapor[0].Checked)
                    {
                        // The grid cell index is always the checkbox index plus one, so Cells[1]
                        // to Cells[12] are printed and Cells[0] never is. Each printed cell needs
                        // a non-null Value for ToString.
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[1].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 40;
                    }

                    if (Class.RaporAjust.chkb_Rapor[1].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[2].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 110;
                    }

                    if (Class.RaporAjust.chkb_Rapor[2].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[3].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 30;
                    }

                    if (Class.RaporAjust.chkb_Rapor[3].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[4].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 55;
                    }

                    if (Class.RaporAjust.chkb_Rapor[4].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[5].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 65;
                    }

                    if (Class.RaporAjust.chkb_Rapor[5].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[6].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 45;
                    }

                    if (Class.RaporAjust.chkb_Rapor[6].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[7].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 65;
                    }

                    if (Class.RaporAjust.chkb_Rapor[7].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[8].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 65;
                    }

                    if (Class.RaporAjust.chkb_Rapor[8].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[9].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 40;
                    }

                    if (Class.RaporAjust.chkb_Rapor[9].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[10].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 40;
                    }

                    if (Class.RaporAjust.chkb_Rapor[10].Checked)
                    {
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[11].Value.ToString(), Tahoma8, Brushes.Black, pX, pY);
                        pX += 40;
                    }

                    if (Class.RaporAjust.chkb_Rapor[11].Checked)
                    {
                        // The last column is padded with spaces to AciklamaAdet[0] characters and
                        // then cut to that length, so it is always exactly that wide. With a width
                        // of 20, "Elma" becomes "Elma" followed by 16 spaces, and a 30-character
                        // value is cut to its first 20.
                        doc.DrawString(Class.Tab.Plu.dataGridView_Plu.Rows[rowNum].Cells[12].Value.ToString().PadRight(AciklamaAdet[0], ' ').Substring(0, AciklamaAdet[0]), Tahoma8, Brushes.Black, pX, pY);
                    }
                }

                pY += dY;
                // rowNum counts rows that have been drawn, so the next page call resumes at the
                // first row not yet printed.
                rowNum++;

                // While rows remain, break to a new page when one more row plus a 50-unit bottom
                // margin would pass the printable height. pY is reset to 60 so later pages start below the top
                // margin, and the header block is skipped because pageNum is no longer 1.
                if ((pY + dY + 50) > printHight && rowNum < Class.Tab.Plu.dataGridView_Plu.Rows.Count)
                {
                    // The page number is drawn at x 200, 10 units above the bottom of the
                    // printable area. For example, with a printable height of 1100 and pY at 1040,
                    // 1040+14+50 = 1104 is more than 1100, so the page ends here.
                    doc.DrawString(" - " + pageNum + " - ", Tahoma8Bold, Brushes.Black, 200, printHight - 10);
                    pY = 60;
                    pageNum++;
                    break;
                }
                // Asks for another page while rows are being drawn. The last-page check below sets
                // this back to false once every row is out.
                e.HasMorePages = true;
            }

            // Last-page test: once every row is drawn, the page number is drawn and HasMorePages
            // is cleared to end the job.
            if (rowNum >= Class.Tab.Plu.dataGridView_Plu.Rows.Count)
            {
                // With an empty grid the loop never runs. Page 1 then holds only the header and
                // the column captions, and the job ends here.
                doc.DrawString(" - " + pageNum + " - ", Tahoma8Bold, Brushes.Black, 200, printHight - 10);
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Draws the header for the settings report, then lays out the settings lists in two
        /// columns. The left column sits at x 50 and moves with pY. The right column sits at x 400
        /// and moves with pY2.
        /// </summary>
        private void Rapor_Baslik_System(Graphics doc, PrintPageEventArgs e)
        {
            pY = 50;
            pX = 50;
            dY = 15;
            var pY2 = 0;
            var pX2 = 400;

            //? Rapor Başlık Yazdırma
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[0].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[0].Value.ToString()),
                (Class.RaporAjust.tb_Rapor_Text[0].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[1].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[1].Value.ToString()),
                (Class.RaporAjust.tb_Rapor_Text[1].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[2].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[2].Value.ToString()),
                (Class.RaporAjust.tb_Rapor_Text[2].Text != "") ? pY += dY : 0);
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[3].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[3].Value.ToString()),
                (Class.RaporAjust.tb_Rapor_Text[3].Text != "") ? pY += dY : 0);
            pY += dY;


            // When the fifth text is empty, the x falls back to "0" instead of the value in
            // nmUd_RaporAjus[4]. Its y also stays 0, because pY is not advanced.
            doc.DrawString(Class.RaporAjust.tb_Rapor_Text[4].Text, Tahoma11Bold, Brushes.Black,
                Convert.ToInt32(Class.RaporAjust.tb_Rapor_Text[4].Text == "" ? "0" : Class.RaporAjust.nmUd_RaporAjus[4].Value.ToString()),
                (Class.RaporAjust.tb_Rapor_Text[4].Text != "") ? pY += dY : 0);
            pY += dY + 5;
            // The section lists below use a 20-unit step, which is 15 + 5.
            dY += 5;

            // The right column starts at the same height as the left column's first section.
            pY2 = pY;

            if (Class.RaporAjust.chkb_Rapor[0].Checked)
            {
                doc.DrawString("--------------- " + _SetAyar[0] + " ---------------", Tahoma11Bold, Brushes.Black, pX, pY);
                pY += dY;
                // Loops over all 20 operator boxes. A filled box prints its position as two
                // digits, so numbering keeps its gaps: if boxes 1 and 3 are filled, they print
                // "01:" and "03:" on back-to-back lines. Empty boxes draw nothing and do not move
                // pY.
                for (var c = 0; c < 20; c++)
                {
                    doc.DrawString(
                        (Class.Tab.SetAyar.tb_Set_Oprtr[c].Text != "") ? ((c + 1).ToString("00") + ":    " + Class.Tab.SetAyar.tb_Set_Oprtr[c].Text) : "",
                        Tahoma8Bold, Brushes.Black, pX, pY);
                    pY += Class.Tab.SetAyar.tb_Set_Oprtr[c].Text != "" ? dY : 0;
                }
            }

            if (Class.RaporAjust.chkb_Rapor[1].Checked)
            {
                // Section 1 of this group goes in the left column under the operators, with
                // numbered lines.
                doc.DrawString("--------------- " + _SetAyar[2] + " 1 ---------------", Tahoma11Bold, Brushes.Black, pX, pY);
                pY += dY;
                for (var c = 0; c < 10; c++)
                {
                    doc.DrawString(
                        (Class.Tab.SetAyar.tb_Set_Text1[c].Text != "") ? ((c + 1).ToString("00") + ":    " + Class.Tab.SetAyar.tb_Set_Text1[c].Text) : "",
                        Tahoma8Bold, Brushes.Black, pX, pY);
                    pY += Class.Tab.SetAyar.tb_Set_Text1[c].Text != "" ? dY : 0;
                }
            }

            if (Class.RaporAjust.chkb_Rapor[2].Checked)
            {
                // Sections 2 to 5 stack in the right column and print their lines without numbers.
                // Empty boxes take no space here either.
                doc.DrawString("--------------- " + _SetAyar[2] + " 2 ---------------", Tahoma11Bold, Brushes.Black, pX2, pY2);
                pY2 += dY;
                for (var c = 0; c < 10; c++)
                {
                    doc.DrawString(Class.Tab.SetAyar.tb_Set_Text2[c].Text, Tahoma8Bold, Brushes.Black, pX2, pY2);
                    pY2 += Class.Tab.SetAyar.tb_Set_Text2[c].Text != "" ? dY : 0;
                }
            }

            if (Class.RaporAjust.chkb_Rapor[3].Checked)
            {
                doc.DrawString("--------------- " + _SetAyar[2] + " 3 ---------------", Tahoma11Bold, Brushes.Black, pX2, pY2);
                pY2 += dY;
                for (var c = 0; c < 10; c++)
                {
                    doc.DrawString(Class.Tab.SetAyar.tb_Set_Text3[c].Text, Tahoma8Bold, Brushes.Black, pX2, pY2);
                    pY2 += Class.Tab.SetAyar.tb_Set_Text3[c].Text != "" ? dY : 0;
                }
            }

            if (Class.RaporAjust.chkb_Rapor[4].Checked)
            {
                doc.DrawString("--------------- " + _SetAyar[2] + " 4 ---------------", Tahoma11Bold, Brushes.Black, pX2, pY2);
                pY2 += dY;
                for (var c = 0; c < 10; c++)
                {
                    doc.DrawString(Class.Tab.SetAyar.tb_Set_Text4[c].Text, Tahoma8Bold, Brushes.Black, pX2, pY2);
                    pY2 += Class.Tab.SetAyar.tb_Set_Text4[c].Text != "" ? dY : 0;
                }
            }

            if (Class.RaporAjust.chkb_Rapor[5].Checked)
            {
                doc.DrawString("--------------- " + _SetAyar[2] + " 5 ---------------", Tahoma11Bold, Brushes.Black, pX2, pY2);
                pY2 += dY;
                for (var c = 0; c < 10; c++)
                {
                    doc.DrawString(Class.Tab.SetAyar.tb_Set_Text5[c].Text, Tahoma8Bold, Brushes.Black, pX2, pY2);
                    pY2 += Class.Tab.SetAyar.tb_Set_Text5[c].Text != "" ? dY : 0;
                }
            }

            // pY moves to whichever column ends lower, so the address list starts below both.
            if (pY < pY2) pY = pY2;
        }

        /// <summary>
        /// Prints one page of the address list view, with the settings header on page 1. Rows
        /// continue from rowNum across page calls, the same way as in the product report.
        /// </summary>
        private void Rapor_Doldurma_System(Graphics doc, PrintPageEventArgs e)
        {
            //Yazıcı baskı yapabilecği alan yükseklik
            var printHight = e.PageSettings.PrintableArea.Height;

            //? Rapor Başlık Yazdırma
            if (pageNum == 1)
            {
                Rapor_Baslik_System(doc, e);
            }

            //? Rapor Bilgi Başlık Yazdırma 
            pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());
            // The title is drawn only when chkb_Rapor[6] is checked, but pY moves down in either
            // case.
            if (Class.RaporAjust.chkb_Rapor[6].Checked) doc.DrawString("--------------- " + _SetAyar[7] + " ---------------", Tahoma11Bold, Brushes.Black, pX, pY);
            pY += dY;

            while (rowNum < Class.Tab.SetAyar.lv_Set_Adress.Items.Count)
            {
                dY = 14;

                // When chkb_Rapor[6] is unchecked, each item draws nothing. It still moves pY and
                // rowNum forward, so the page breaks and the final check still happen.
                if (Class.RaporAjust.chkb_Rapor[6].Checked)
                {
                    pX = Convert.ToInt32(Class.RaporAjust.nmUd_RaporAjus[6].Value.ToString());
                    // Each entry puts its three-digit number, SubItems[0] at +20 and SubItems[1]
                    // at +55 more on one line. SubItems[2] goes on the next line at that last x.
                    // SubItems[3] gets a third line when cb_DP_Mod is not at index 0. Starting at
                    // pY 200, the lines fall at 200, 214 and 228, and the next entry begins at
                    // 242.
                    doc.DrawString((rowNum + 1).ToString("000"), Tahoma8, Brushes.Black, pX, pY);
                    doc.DrawString(" - " + Class.Tab.SetAyar.lv_Set_Adress.Items[rowNum].SubItems[0].Text, Tahoma8, Brushes.Black, pX += 20, pY);
                    doc.DrawString(" - " + Class.Tab.SetAyar.lv_Set_Adress.Items[rowNum].SubItems[1].Text, Tahoma8, Brushes.Black, pX += 55, pY);
                    doc.DrawString(" - " + Class.Tab.SetAyar.lv_Set_Adress.Items[rowNum].SubItems[2].Text, Tahoma8, Brushes.Black, pX, pY += dY);
                    // If SubItems[3] is missing or the read fails, the exception is caught and the
                    // line is skipped. The text argument is evaluated before pY += dY, so pY does
                    // not move for a skipped line.
                    try
                    {
                        if (cb_DP_Mod.SelectedIndex != 0)
                            doc.DrawString(" - " + Class.Tab.SetAyar.lv_Set_Adress.Items[rowNum].SubItems[3].Text,
                                Tahoma8, Brushes.Black, pX, pY += dY);
                    }
                    catch (Exception) { }
                }

                pY += dY;
                rowNum++;

                // This report keeps only a 10-unit bottom margin, where the product report keeps
                // 50. Otherwise the page break, the reset to 60 and the page number work the same
                // way.
                if ((pY + dY + 10) > printHight && rowNum < Class.Tab.SetAyar.lv_Set_Adress.Items.Count)
                {
                    doc.DrawString(" - " + pageNum + " - ", Tahoma8Bold, Brushes.Black, 200, printHight - 10);
                    pY = 60;
                    pageNum++;
                    break;
                }
                e.HasMorePages = true;
            }
            if (rowNum >= Class.Tab.SetAyar.lv_Set_Adress.Items.Count)
            {
                // The final page number is drawn, and clearing HasMorePages ends the job.
                doc.DrawString(" - " + pageNum + " - ", Tahoma8Bold, Brushes.Black, 200, printHight - 10);
                e.HasMorePages = false;
            }
        }
    }
}
