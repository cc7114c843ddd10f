/*
 * Builds and runs a settings tab. SetAyarTool places a split container in a host control, holding
 * operator-name boxes, five groups of text boxes and an address editor (four boxes over a list),
 * all kept in static arrays that every other method indexes. SetOku fills the boxes and list from
 * a fixed-width windows-1254 text file, and SetKayit writes the same layout back. The combo box
 * ZensaTo.cb_DP_Mod picks the layout: index 0 uses five Text1 lines, four lines per later group
 * and two-line addresses, while any other index uses ten lines per group and three-line addresses.
 * The add, update and delete address actions each edit the list, sort it, save the file and read
 * it back, so after a save the list is rebuilt from the file. SetAyarTool must run first, because
 * the arrays hold no controls until it does.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;

namespace RenlaNex.Class.Tab
{
    //AYARLAR

    class SetAyar
    {
        /// <summary>
        /// Opens a file dialog and replaces the address list with rows from an "Adresler" sheet.
        /// </summary>
        public  static Button          bt_Set_ExelAdress = new Button();
        /// <summary>
        /// Column 0 holds the address number and columns 1 to 3 hold the address lines. Each code
        /// path here that adds a row gives it all four cells, which Lv_Set_Adress_Click and
        /// SetKayit rely on.
        /// </summary>
        public  static ListView        lv_Set_Adress     = new ListView();

        /// <summary>
        /// Each count label shows the length of the box at the same index. It starts with the
        /// placeholder text from lb_Create until SetAyar_TextChanged overwrites it on the first
        /// edit.
        /// </summary>
        public  static Label[]         lb_Set_Oprtr_Count = new Label[20];
        public  static Label[]         lb_Set_Text1_Count = new Label[10];
        public  static Label[]         lb_Set_Text2_Count = new Label[10];
        public  static Label[]         lb_Set_Text3_Count = new Label[10];
        public  static Label[]         lb_Set_Text4_Count = new Label[10];
        public  static Label[]         lb_Set_Text5_Count = new Label[10];
        public  static Label[]         lb_Set_Adres_Count = new Label[4];

        /// <summary>
        /// Name labels sit left of each box. DP_Modu_SelectedIndexChanged renames the Text1 to
        /// Text5 labels to match the current layout.
        /// </summary>
        public  static Label[]         lb_Set_Oprtr_Name  = new Label[20];
        public  static Label[]         lb_Set_Text1_Name  = new Label[10];
        public  static Label[]         lb_Set_Text2_Name  = new Label[10];
        public  static Label[]         lb_Set_Text3_Name  = new Label[10];
        public  static Label[]         lb_Set_Text4_Name  = new Label[10];
        public  static Label[]         lb_Set_Text5_Name  = new Label[10];
        public  static Label[]         lb_Set_Adres_Name  = new Label[4];

        /// <summary>
        /// Boxes whose text SetKayit writes and SetOku fills: 20 operator names, five groups of
        /// ten, and four address boxes (the number plus three lines). The arrays hold nulls until
        /// SetAyarTool fills them.
        /// </summary>
        public  static TextBox[]       tb_Set_Oprtr       = new TextBox[20];
        public  static TextBox[]       tb_Set_Text1       = new TextBox[10];
        public  static TextBox[]       tb_Set_Text2       = new TextBox[10];
        public  static TextBox[]       tb_Set_Text3       = new TextBox[10];
        public  static TextBox[]       tb_Set_Text4       = new TextBox[10];
        public  static TextBox[]       tb_Set_Text5       = new TextBox[10];
        public  static TextBox[]       tb_Set_Adres       = new TextBox[4];

        public  static int[] set_text_no = new int[10];

        /// <summary>
        /// Panel1 hosts every control built here, and for the length of an export it also hosts the
        /// temporary grid.
        /// </summary>
        public  static SplitContainer      splitContainer_System;

        /// <summary>
        /// Creates every control in the arrays and wires their events, so it must run before any
        /// other method here touches an array element. A second call would add the list columns and
        /// event handlers again, because the button and list view are shared static objects.
        /// </summary>
        static public void SetAyarTool(System.Windows.Forms.Control ctrl) // Form içine container ekleme - Set Sayfasında kullanılıyor
        {                        
            splitContainer_System = new SplitContainer(); 
            splitContainer_System.Location            = new Point(3,3);
            splitContainer_System.Size                = new Size(400, 565);
            splitContainer_System.Dock                = DockStyle.Fill;
            splitContainer_System.Orientation         = Orientation.Horizontal;
            splitContainer_System.SplitterDistance    = 229;
            splitContainer_System.SplitterIncrement   = 1;
            splitContainer_System.SplitterWidth       = 4;

            splitContainer_System.TabIndex            = 0;
            splitContainer_System.Panel1MinSize       = 25;
            splitContainer_System.Panel2MinSize       = 0;            
            splitContainer_System.Panel2.BackColor    = Color.SlateGray;
            splitContainer_System.Panel1.BackColor    = Color.SteelBlue;
            splitContainer_System.Panel1.AutoScroll   = true;
            splitContainer_System.BorderStyle         = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer_System.ForeColor           = Color.Black;            
            ctrl.Controls.Add(splitContainer_System);

            bt_Set_ExelAdress.Location = new Point(290, 440);
            bt_Set_ExelAdress.Size     = new System.Drawing.Size(80, 50);
            bt_Set_ExelAdress.Text     = "XLS AL";
            bt_Set_ExelAdress.BackColor= Color.Gray;
            bt_Set_ExelAdress.ImageIndex = 5;   
            bt_Set_ExelAdress.Click    += new System.EventHandler(Bt_Set_ExelAdress_Click);
            splitContainer_System.Panel1.Controls.Add(bt_Set_ExelAdress);

            //ADRES LIST VIEW
            lv_Set_Adress.Location = new Point(332,495);
            lv_Set_Adress.Size     = new Size(560, 0);
            // Anchored on all four sides, the list stretches with Panel1, and each resize runs
            // Lv_Set_Adress_SizeChanged to rescale the columns.
            lv_Set_Adress.Anchor   = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) |AnchorStyles.Right;
            lv_Set_Adress.View     = View.Details;
            lv_Set_Adress.Columns.Add("Sira No", 70,   HorizontalAlignment.Left);
            lv_Set_Adress.Columns.Add("Adres Alanı 1",150,   HorizontalAlignment.Left);
            lv_Set_Adress.Columns.Add("Adres Alanı 2",150,   HorizontalAlignment.Left);
            lv_Set_Adress.Columns.Add("Adres Alanı 3",150,   HorizontalAlignment.Left);
            lv_Set_Adress.FullRowSelect     = true;
            lv_Set_Adress.GridLines         = true;
            lv_Set_Adress.HideSelection     = false;
            lv_Set_Adress.BringToFront();
            lv_Set_Adress.SizeChanged      += new System.EventHandler(Lv_Set_Adress_SizeChanged);
            lv_Set_Adress.Click            += new System.EventHandler(Lv_Set_Adress_Click);
            // Selecting a row with the keyboard copies it into the edit boxes just as a click
            // does.
            lv_Set_Adress.SelectedIndexChanged += new System.EventHandler(Lv_Set_Adress_Click);
            splitContainer_System.Panel1.Controls.Add(lv_Set_Adress);
            lv_Set_Adress.BringToFront();



            // Counters form one column per group. The number of labels made comes from the array
            // length, and the last argument has no effect. For example, the 20 operator counters
            // start at top 10 and sit 20 pixels apart, so the last ends at 10 + 19 * 20 = 390.
            lb_Create(splitContainer_System.Panel1,lb_Set_Oprtr_Count,"1",260,10,20,20);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text1_Count,"2",260,415,20,10);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text2_Count,"3",560,10,20,10);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text3_Count,"4",560,215,20,10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Text4_Count, "5", 870, 10, 20, 10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Text5_Count, "6", 870, 215, 20, 10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Adres_Count, "7", 870, 415, 20, 4);

            // Only the first address counter moves left, so it sits beside the number box, which
            // is narrowed below.
            lb_Set_Adres_Count[0].Left = 600;

            // Each name label reads this prefix followed by its 1-based index.
            lb_Create(splitContainer_System.Panel1,lb_Set_Oprtr_Name,ZensaTo._SetAyar[0] + "   :  ",3,10,20,20);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text1_Name,ZensaTo._SetAyar[2] + " 1.",   3,415,20,10);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text2_Name,ZensaTo._SetAyar[2] + " 2.", 290,10,20,10);
            lb_Create(splitContainer_System.Panel1,lb_Set_Text3_Name,ZensaTo._SetAyar[2] + " 3.", 290,215,20,10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Text4_Name, ZensaTo._SetAyar[2] + " 4.", 600, 10, 20, 10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Text5_Name, ZensaTo._SetAyar[2] + " 5.", 600, 215, 20, 10);
            lb_Create(splitContainer_System.Panel1, lb_Set_Adres_Name, ZensaTo._SetAyar[7], 380, 420, 20, 4);

            tb_Create(splitContainer_System.Panel1,tb_Set_Oprtr,    "tb_Oprtr",   130,   8, 20, 130);
            tb_Create(splitContainer_System.Panel1,tb_Set_Text1,    "tb_Text1",   130, 410, 20, 130);
            tb_Create(splitContainer_System.Panel1,tb_Set_Text2,    "tb_Text2",   390,   8, 20, 170);
            tb_Create(splitContainer_System.Panel1,tb_Set_Text3,    "tb_Text3",   390, 210, 20, 170);
            tb_Create(splitContainer_System.Panel1,tb_Set_Text4,    "tb_Text4",   700, 8, 20, 170);
            tb_Create(splitContainer_System.Panel1,tb_Set_Text5,    "tb_Text5",   700, 210,20, 170);
            tb_Create(splitContainer_System.Panel1,tb_Set_Adres,    "tb_Adres",   470, 415,20, 400);


            // The number box is narrowed to 140 pixels, while the three address-line boxes keep a
            // width of 400.
            tb_Set_Adres[0].Width = 140;



            // The first box of each group is tinted.
            tb_Set_Oprtr[0].BackColor = Color.LightBlue;
            tb_Set_Text1[0].BackColor = Color.LightBlue;
            tb_Set_Text2[0].BackColor = Color.LightBlue;
            tb_Set_Text3[0].BackColor = Color.LightBlue;
            tb_Set_Text4[0].BackColor = Color.LightBlue;
            tb_Set_Text5[0].BackColor = Color.LightBlue;
            // One pass of ten covers all 20 operator boxes through s and s + 10. Every box accepts
            // up to 80 characters, while SetOku takes 48 characters per value from each line.
            for (int s = 0; s < 10; s++)
            {
                tb_Set_Oprtr[s].MaxLength = 80;
                tb_Set_Oprtr[s + 10].MaxLength = 80;
                tb_Set_Text1[s].MaxLength = 80;
                tb_Set_Text2[s].MaxLength = 80;
                tb_Set_Text3[s].MaxLength = 80;
                tb_Set_Text4[s].MaxLength = 80;
                tb_Set_Text5[s].MaxLength = 80;
            }
        }

        /// <summary>
        /// Copies the selected row into the four edit boxes. Rows loaded from a two-line file carry
        /// an empty fourth cell, so the fourth box is emptied for them.
        /// </summary>
        private static void Lv_Set_Adress_Click(object sender, EventArgs e)
        {
                // With nothing selected, which happens when the selection clears and
                // SelectedIndexChanged fires, the boxes keep their current text.
                if (lv_Set_Adress.SelectedItems.Count > 0)
                {
                    try
                    {
                        // Trailing spaces are trimmed so the number box holds only the number
                        // text.
                        tb_Set_Adres[0].Text  = lv_Set_Adress.SelectedItems[0].SubItems[0].Text.TrimEnd(' ');
                        tb_Set_Adres[1].Text  = lv_Set_Adress.SelectedItems[0].SubItems[1].Text;
                        tb_Set_Adres[2].Text  = lv_Set_Adress.SelectedItems[0].SubItems[2].Text;
                        tb_Set_Adres[3].Text  = lv_Set_Adress.SelectedItems[0].SubItems[3].Text;
                    }
                    catch (Exception) {                    }
                }
        }
       
        /// <summary>
        /// Columns 1 to 3 each get 34% of the list width, and column 0 keeps its 70 pixels. In
        /// layout index 0 the third address column gets 0. For example, a width of 1000 gives 340,
        /// 340 and either 0 or 340.
        /// </summary>
        private static void Lv_Set_Adress_SizeChanged(object sender, EventArgs e)
        {
            double wdt = lv_Set_Adress.Width;
            lv_Set_Adress.Columns[1].Width =(int)(wdt * 0.34);
            lv_Set_Adress.Columns[2].Width = (int)(wdt * 0.34);
            lv_Set_Adress.Columns[3].Width = (int)(ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? 0 : wdt * 0.34);

                    
        }

        /// <summary>
        /// Shows all rows in the full layout. Under index 0 it hides the rows that layout has no
        /// file lines for: Text1 rows 5 to 9, rows 4 to 9 of Text2 to Text5, and the fourth address
        /// box with its labels. It then renames the group labels.
        /// </summary>
        public static void DP_Modu_SelectedIndexChanged()
        {
           
            for (int s = 0; s < 5; s++)
                {
                    lb_Set_Text1_Count[5+s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text1_Name[5+s].Visible  = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    tb_Set_Text1[5+s].Visible       = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                }            

            for (int s = 0; s < 6; s++)
                {
                    lb_Set_Text2_Count[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text3_Count[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text4_Count[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text5_Count[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);

                    lb_Set_Text2_Name[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text3_Name[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text4_Name[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    lb_Set_Text5_Name[4 + s].Visible = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);

                    tb_Set_Text2[4 + s].Visible      = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    tb_Set_Text3[4 + s].Visible      = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    tb_Set_Text4[4 + s].Visible      = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                    tb_Set_Text5[4 + s].Visible      = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
                }            
            
            // The fourth address box edits the third address line, which SetKayit writes only
            // outside index 0.
            lb_Set_Adres_Count[3].Visible            = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
            lb_Set_Adres_Name[3].Visible             = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
            tb_Set_Adres[3].Visible                  = (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? false : true);
            
            if (ZensaTo.cb_DP_Mod.SelectedIndex == 0)
            {
                // Index 0 collapses the third address column at once. In the other layout the
                // column gets its width from the resize handler.
                lv_Set_Adress.Columns[3].Width = 0;
                
                for (int s = 0; s < 5; s++)
                {
                    // Padding to 15, cutting to 15 and trimming yields the first 15 characters
                    // without end spaces, and it cannot throw on short text. For example,
                    // "ABCDEFGHIJKLMNOPQ" with s = 2 gives "ABCDEFGHIJKLMNO 1.3". Text1 alone uses
                    // row 72 here.
                    lb_Set_Text1_Name[s].Text  = ZensaTo.dt_lng.Rows[72][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 1." + Convert.ToString(s + 1);
                }

                for (int s = 0; s < 4; s++)
                {
                    // Under index 0, Text2 to Text5 are numbered 1 to 4, matching the "TEXT ALANI
                    // 1." to "4." keys SetKayit writes for them. In the full layout they shift to
                    // 2 to 5, because Text1 then holds text fields too.
                    lb_Set_Text2_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 1." + Convert.ToString(s + 1);
                    lb_Set_Text3_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 2." + Convert.ToString(s + 1);
                    lb_Set_Text4_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 3." + Convert.ToString(s + 1);
                    lb_Set_Text5_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 4." + Convert.ToString(s + 1);
                }
            }
            else // 10 düğmeli
            {
                for (int s = 0; s < 10; s++)
                {
                    // In the full layout, all five groups use row 73, show all ten rows and are
                    // numbered 1 to 5.
                    lb_Set_Text1_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 1." + Convert.ToString(s + 1);
                    lb_Set_Text2_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 2." + Convert.ToString(s + 1);
                    lb_Set_Text3_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 3." + Convert.ToString(s + 1);
                    lb_Set_Text4_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 4." + Convert.ToString(s + 1);
                    lb_Set_Text5_Name[s].Text = ZensaTo.dt_lng.Rows[73][ZensaTo.language].ToString().PadRight(15, ' ').Substring(0, 15).Trim() + " 5." + Convert.ToString(s + 1);
                }
            }
        }

        /// <summary>
        /// Parses the layout SetKayit writes, where each value is the 48 characters after a
        /// 19-character key part. The layout is detected from the file's headers, not from
        /// ZensaTo.cb_DP_Mod. Any exception stops the read silently and keeps the boxes and rows
        /// filled so far; causes include a missing file, a line shorter than 67 characters, or the
        /// file ending early, which makes ReadLine return null. Boxes the file has no lines for
        /// keep their previous text.
        /// </summary>
        public static void SetOku(string FileName, string statu)//windows-1254
        {
            // satir is the number of lines per group, and it is reused later as the number of
            // lines per address.
            int satir = 2;
            // The list is cleared first so a reload never duplicates rows, even when the read
            // fails partway.
            lv_Set_Adress.Items.Clear();
            StreamReader sout = null;
            try
            {
                sout = new StreamReader(FileName, System.Text.Encoding.GetEncoding("windows-1254"));
                // Skips the stamp line and the operator header.
                sout.ReadLine();
                sout.ReadLine();

                //operatör satırları burada okundu
                for (int s = 0; s < 20; s++)
                {
                    tb_Set_Oprtr[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');
                }
                
                // The header after the operators decides the layout. A header starting with KALITE
                // means five Text1 lines and four per later group; anything else means ten per
                // group.
                if (sout.ReadLine().StartsWith("KALITE")) satir = 5; else  satir = 10;                             
                
                //Text1                     
                    for (int s = 0; s < satir; s++)
                    {
                        tb_Set_Text1[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');                                         
                    }         
                     if (satir == 5)
                        {
                         // The short layout has a second header between Text1 and Text2, so it is
                         // skipped and satir drops to 4.
                         sout.ReadLine();
                         satir = 4;
                        }

                //Text2
                    for (int s = 0; s < satir; s++)
                    {
                        tb_Set_Text2[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');
                    }
                
                //Text3
                    for (int s = 0; s < satir; s++)
                    {
                        tb_Set_Text3[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');
                    }

                    //Text4
                    for (int s = 0; s < satir; s++)
                    {
                        tb_Set_Text4[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');
                    }

                   //Text5
                    for (int s = 0; s < satir; s++)
                    {
                        tb_Set_Text5[s].Text = sout.ReadLine().Substring(19, 48).TrimEnd(' ');
                    }
                   int i = 0;
                   string metin;

                   // Scans lines until an address header appears. Both headers SetKayit writes
                   // start with "KULLANICI ADRES", followed either by '-' padding or by the digit
                   // 3.
                   while ((metin = sout.ReadLine()) != null)
                   {
                       // An ADRES3 header means three lines per address; any other header means
                       // two.
                       satir = metin.StartsWith("KULLANICI ADRES3") ? 3 : 2;

                       if (metin.StartsWith("KULLANICI ADRES-") || metin.StartsWith("KULLANICI ADRES3"))
                       {                        
                           while ((metin = sout.ReadLine()) != null)
                           {                          
                               lv_Set_Adress.Items.Add(metin.Substring(9, 6));                               
                               lv_Set_Adress.Items[i].SubItems.Add(metin.Substring(19, 48).TrimEnd(' '));
                               lv_Set_Adress.Items[i].SubItems.Add(sout.ReadLine().Substring(19, 48).TrimEnd(' '));
                               // A two-line address gets an empty third line, so every row has
                               // the four cells that the tab and SetKayit read.
                               if (satir == 3)
                                   lv_Set_Adress.Items[i].SubItems.Add(sout.ReadLine().Substring(19, 48).TrimEnd(' '));
                               else
                                   lv_Set_Adress.Items[i].SubItems.Add("");
                               // Because the list was cleared at the start, i always equals the
                               // position of the row just added.
                               i++;
                           }
                       }
                   }
                    
                    
                    sout.Close();
            }
            catch (Exception ex)   {          }
            finally             {   if (sout != null) sout.Close();         }
        }



        /// <summary>
        /// Rewrites the whole settings file from the current boxes and address list.
        /// FileMode.Create empties the file before anything is written, so an error partway through
        /// leaves a shortened file; the error is shown and passed on, so callers neither reload nor
        /// send the file.
        /// </summary>
        public static void SetKayit(string FileName, string Mesaj) // TÜM SET ,ADRES,USER 
        {
            FileStream      fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);           
            StreamWriter    sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("windows-1254"));
            // 67 is the fixed line width: a 19-character key part plus a 48-character value,
            // matching SetOku's Substring(19, 48).
            int             lnt = 67;
            string ayrıng = ": ";
            
            try
            {
                // Sorting first makes the addresses be written in ascending order of their number
                // text.
                ListViewGuncelle();                
                // The stamp line is padded with 'x', and SetOku skips it without reading it.
                sw.WriteLine(("Update     ~ Tarih :" + DateTime.Now.ToString()).PadRight(lnt, 'x'));
                sw.WriteLine("OPERATOR İSİMLERİ".PadRight(lnt, '-'));
                for (int s = 0; s < 20; s++)
                    {
                        // For s = 0 this writes "OPERATOR NAME1" padded to 17, then ": ", so the
                        // value starts at column 19, and the whole line is padded to 67 with
                        // spaces.
                        sw.WriteLine((("OPERATOR NAME" + (s + 1)).PadRight(17,' ') + ayrıng + tb_Set_Oprtr[s].Text).PadRight(lnt, ' ')); // operatör ismi
                    }
                
                // The layout written follows the combo box. Under index 0 only the rows visible in
                // that layout are written, and the header must start with KALITE so SetOku picks
                // the short layout.
                if (ZensaTo.cb_DP_Mod.SelectedIndex == 0)
                {
                    sw.WriteLine("KALITE KONTROLCU İSİMLERİ".PadRight(lnt, '-'));
                
                    for (int s = 0; s < 5; s++)
                    {        
                        sw.WriteLine((("QALiTOR  NAME1." + (s + 1)).PadRight(17,' ') + ayrıng + tb_Set_Text1[s].Text).PadRight(lnt, ' '));  // kalite isimleri
                    }

                    sw.WriteLine("KULLANICI  TEXT ALANLARI".PadRight(lnt, '-'));

                   
                        for (int s = 0; s < 4; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 1." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text2[s].Text).PadRight(lnt, ' ')); // text1
                        }

                        for (int s = 0; s < 4; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 2." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text3[s].Text).PadRight(lnt, ' ')); // text2                  
                        }

                        for (int s = 0; s < 4; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 3." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text4[s].Text).PadRight(lnt, ' ')); // text3
                        }

                        for (int s = 0; s < 4; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 4." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text5[s].Text).PadRight(lnt, ' ')); // text4
                        }


                        // SetOku matches this header through its '-' padding as "KULLANICI
                        // ADRES-", so the header text and SetOku's check must change together.
                        sw.WriteLine("KULLANICI ADRES".PadRight(lnt, '-'));
                    }
                    else
                    {
                        sw.WriteLine("TEXT ALANLARI".PadRight(lnt, '-'));

                        for (int s = 0; s < 10; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 1." + (s + 1)).PadRight(17, ' ') + ayrıng+ tb_Set_Text1[s].Text).PadRight(lnt, ' ')); // text1
                        }

                        for (int s = 0; s < 10; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 2." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text2[s].Text).PadRight(lnt, ' ')); // text2
                        }

                        for (int s = 0; s < 10; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 3." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text3[s].Text).PadRight(lnt, ' ')); // text3
                        }

                        for (int s = 0; s < 10; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 4." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text4[s].Text).PadRight(lnt, ' ')); // text4
                        }

                        for (int s = 0; s < 10; s++)
                        {
                            sw.WriteLine((("TEXT ALANI 5." + (s + 1)).PadRight(17, ' ') + ayrıng + tb_Set_Text5[s].Text).PadRight(lnt,' ')); // text5
                        }  
                                         
                        // The 3 tells SetOku to read three lines per address.
                        sw.WriteLine("KULLANICI ADRES3".PadRight(lnt, '-'));                
                    }                      
                    for (int s = 0; s < lv_Set_Adress.Items.Count; s++) // Adresler
                    {
                        sw.WriteLine((("MUSTER_@_" + lv_Set_Adress.Items[s].SubItems[0].Text.PadLeft(6, '0')+ ".1").PadRight(17,' ') + ayrıng + lv_Set_Adress.Items[s].SubItems[1].Text).PadRight(lnt, ' '));  // Adres Alanı 1
                        sw.WriteLine((("MUSTER_@_" + lv_Set_Adress.Items[s].SubItems[0].Text.PadLeft(6, '0')+ ".2").PadRight(17,' ') + ayrıng + lv_Set_Adress.Items[s].SubItems[2].Text).PadRight(lnt, ' '));  // Adres Alanı 2
                        // The third line is written only in the full layout, matching the
                        // KULLANICI ADRES3 header.
                        if (ZensaTo.cb_DP_Mod.SelectedIndex != 0) sw.WriteLine((("MUSTER_@_" + lv_Set_Adress.Items[s].SubItems[0].Text.PadLeft(6, '0')+ ".3").PadRight(17,' ') + ayrıng + lv_Set_Adress.Items[s].SubItems[3].Text).PadRight(lnt, ' '));  // Adres Alanı 3
                    }                
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); throw; }
            finally {               sw.Close();fs.Close();            }    
        }

        /// <summary>
        /// Setting Sorting to Ascending sorts the rows by item text, which is the number column.
        /// Setting it back to None keeps that order without auto-sorting later additions. The
        /// comparison is on text, so "000003" comes before "000012", but an unpadded "5" comes
        /// after "000012".
        /// </summary>
        private static void ListViewGuncelle()
        {                
                    lv_Set_Adress.Sorting = SortOrder.Ascending;
                    lv_Set_Adress.Sorting = SortOrder.None;                
        }
     
      /// <summary>
      /// Rejects a number already in the list, comparing both sides padded to six digits, so "42"
      /// matches "000042" and an empty box counts as "000000". On a match it shows a message and
      /// adds nothing.
      /// </summary>
      public static void buton_AdresEkle() // ADRES ekleme
        {
                string yenino = "";
                int say;

                for (say = 0; say < lv_Set_Adress.Items.Count; say++)
                {
                    yenino = lv_Set_Adress.Items[say].SubItems[0].Text.PadLeft(6, '0');
                    if (yenino == tb_Set_Adres[0].Text.PadLeft(6, '0'))
                    {
                        MessageBox.Show(yenino + " : " + ZensaTo.dt_Msg.Rows[3][ZensaTo.language].ToString());
                        return;
                    }
                }

                 try
                    {
                        // The number is stored as typed. After the save and reload below it comes
                        // back padded, so "42" becomes "000042".
                        lv_Set_Adress.Items.Add(tb_Set_Adres[0].Text);
                        lv_Set_Adress.Items[lv_Set_Adress.Items.Count - 1].SubItems.Add(tb_Set_Adres[1].Text);
                        lv_Set_Adress.Items[lv_Set_Adress.Items.Count - 1].SubItems.Add(tb_Set_Adres[2].Text);
                        lv_Set_Adress.Items[lv_Set_Adress.Items.Count - 1].SubItems.Add(tb_Set_Adres[3].Text);
                        ListViewGuncelle();                        
                        // Saving and then reloading rebuilds the list from the file just written.
                        SetKayit(ZensaTo.Klasor_Label + "\\system.txt",ZensaTo.dt_Msg.Rows[1][ZensaTo.language].ToString());
                        SetOku(ZensaTo.Klasor_Label + "\\System.txt","");
                    }
                    catch (Exception) {                    }
                
            }
        
      /// <summary>
      /// Overwrites the selected row from the boxes. With no selection, SelectedItems[0] throws and
      /// the catch leaves everything unchanged. In layout index 0 the third address line is left as
      /// it was, since that layout neither shows nor writes it.
      /// </summary>
      public static void buton_AdresGuncelle()// ADRES güncelleme
        {
          try
            {
                lv_Set_Adress.SelectedItems[0].SubItems[0].Text = tb_Set_Adres[0].Text;
                lv_Set_Adress.SelectedItems[0].SubItems[1].Text = tb_Set_Adres[1].Text;
                lv_Set_Adress.SelectedItems[0].SubItems[2].Text = tb_Set_Adres[2].Text;
                if (ZensaTo.cb_DP_Mod.SelectedIndex != 0) lv_Set_Adress.SelectedItems[0].SubItems[3].Text = tb_Set_Adres[3].Text;
                ListViewGuncelle();
                SetKayit(ZensaTo.Klasor_Label + "\\system.txt",ZensaTo.dt_Msg.Rows[7][ZensaTo.language].ToString());
                SetOku(ZensaTo.Klasor_Label + "\\System.txt","");
            }
            catch (Exception) {            }
         }

      /// <summary>
      /// Removes the selected rows, then saves and reloads in the same way as adding. A save error
      /// is swallowed.
      /// </summary>
      public static void buton_AdresSil()// ADRES silme
        {
          try
              {
                foreach (ListViewItem item in lv_Set_Adress.SelectedItems)
                {
                    lv_Set_Adress.Items.Remove(item);
                }
                ListViewGuncelle();
                SetKayit(ZensaTo.Klasor_Label + "\\system.txt", ZensaTo.dt_Msg.Rows[23][ZensaTo.language].ToString());
                SetOku(ZensaTo.Klasor_Label + "\\System.txt","");
          }
              
          catch (Exception) {            }
         }
      

        /// <summary>
        /// Exports the address list to a spreadsheet by filling a table and handing it to
        /// csExcel.excelWrite through a temporary grid. The grid is added to the panel only for
        /// the call and removed afterwards. Errors are swallowed.
        /// </summary>
        public static void SetKayit_Excell(string FileName, string Mesaj) // System Text Dosyası olarak Excel e Aktar 
        {
            try
            {

                DataTable dt = new DataTable();
                string[] kolon_head = { FileName, "System Dosyası", "Sıra No", ZensaTo._SetAyar[7] + "1", ZensaTo._SetAyar[7] + "2", (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? "-" : ZensaTo._SetAyar[7] + "3") };
                int[] kolon_size = { 10, 50, 50, (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? 1 : 50) };
                dt.Columns.Add("Sira No", typeof(string));
                dt.Columns.Add("Adres Alanı 1", typeof(string));
                dt.Columns.Add("Adres Alanı 2", typeof(string));
                dt.Columns.Add("Adres Alanı 3", typeof(string));
                DataGridView dataGridView1 = new DataGridView();
                // Placing the grid on the panel gives it the binding context it needs to build
                // rows from the table assigned below.
                splitContainer_System.Panel1.Controls.Add(dataGridView1);                
                for (int i = 0; i < lv_Set_Adress.Items.Count; i++)
                {
                    // Under layout index 0, the third address cell is left null.
                    dt.Rows.Add(lv_Set_Adress.Items[i].SubItems[0].Text, lv_Set_Adress.Items[i].SubItems[1].Text, lv_Set_Adress.Items[i].SubItems[2].Text, (ZensaTo.cb_DP_Mod.SelectedIndex == 0 ? null : lv_Set_Adress.Items[i].SubItems[3].Text));
                }
                dataGridView1.DataSource = dt;
                // The date range from the report pickers on Rapor is passed as formatted text.
                csExcel.excelWrite(dataGridView1, null, FileName, "Adres Dosyası", null, Rapor.dateTimePicker_Ilk.Value.ToString("dd.MM.yyyy HH:mm:ss"), Rapor.dateTimePicker_Son.Value.ToString("dd.MM.yyyy HH:mm:ss"));
                splitContainer_System.Panel1.Controls.Remove(dataGridView1);
            }

            catch
            {
            }

        }

        private static void Bt_Set_ExelAdress_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = Mesajlar.Msg_FileDlg(ZensaTo.dt_Msg.Rows[24][ZensaTo.language].ToString(), "Plu.xls", "Excel Files(*.xls, *.csv)|*.xls;*.csv" +
             "|Text Files(*.txt)|*.txt" +
             "|CSV Files(*.csv)|*.csv" +
             "|All Files(*.*)|*.*");
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = new DataTable();
                dt = dbApplication.DataTable_Read_Excel(dialog.FileName, "Select * From [Adresler$]", "Adresler tablosu bulunamadı.\nExcel içinde 'Adresler' tablosunu oluşturun.");

                // The list is replaced, not merged. Nothing is written to the settings file here,
                // so the import is kept only once an add, update or delete saves the list.
                lv_Set_Adress.Items.Clear();

                for (int s = 0; s < dt.Rows.Count; s++)
                {
                    // Numbers are padded to six digits, so 42 becomes "000042", the same form
                    // SetKayit writes.
                    lv_Set_Adress.Items.Add(dt.Rows[s][0].ToString().PadLeft(6, '0'));
                    // A sheet with fewer than four columns leaves the missing address lines empty.
                    lv_Set_Adress.Items[s].SubItems.Add(dt.Columns.Count > 1 ? dt.Rows[s][1].ToString() : "");
                    lv_Set_Adress.Items[s].SubItems.Add(dt.Columns.Count > 2 ? dt.Rows[s][2].ToString() : "");
                    lv_Set_Adress.Items[s].SubItems.Add(dt.Columns.Count > 3 ? dt.Rows[s][3].ToString() : "");
                }


            }
        }

        /// <summary>
        /// Any box change recomputes every counter, not just the changed one. It also refreshes
        /// counters on Plu, so Plu.tb_Acik_Text and Plu.lb_Acik_Count must hold ten controls, and
        /// Plu.tb_Urun_Text and Plu.lb_Urun_Count eleven, before any box here changes.
        /// </summary>
        public static void SetAyar_TextChanged(object sender, EventArgs e)
        {
            for (int s = 0; s < 20; s++)
            {
                lb_Set_Oprtr_Count[s].Text = tb_Set_Oprtr[s].Text.Length.ToString();
            }
            for (int s = 0; s < 10; s++)
            {
                lb_Set_Text1_Count[s].Text = tb_Set_Text1[s].Text.Length.ToString();
                lb_Set_Text2_Count[s].Text = tb_Set_Text2[s].Text.Length.ToString();
                lb_Set_Text3_Count[s].Text = tb_Set_Text3[s].Text.Length.ToString();
                lb_Set_Text4_Count[s].Text = tb_Set_Text4[s].Text.Length.ToString();
                lb_Set_Text5_Count[s].Text = tb_Set_Text5[s].Text.Length.ToString();
                Plu.lb_Acik_Count[s].Text = Plu.tb_Acik_Text[s].Text.Length.ToString();

            }
            for (int s = 0; s < 4; s++)
            {
                lb_Set_Adres_Count[s].Text = tb_Set_Adres[s].Text.Length.ToString();
            }
            for (int s = 0; s < 11; s++)
            {
                Plu.lb_Urun_Count[s].Text = Plu.tb_Urun_Text[s].Text.Length.ToString();
            }
        }


        /// <summary>
        /// Fills every slot of the array with a new label stacked at top + i * aralik, and the
        /// count comes from the array length. Names are TextRf plus the 0-based index and texts are
        /// TextRf plus the 1-based index, so "1" gives names "10", "11" and so on, with texts "11",
        /// "12" and so on.
        /// </summary>
        public static void lb_Create(Control grb_RF, Label[] lbName, string TextRf, int left, int top, int aralik, int adet)
        {
            for (int i = 0; i < lbName.Length; i++)
            {
                lbName[i] = new Label();
                lbName[i].Top = top + i * aralik;
                lbName[i].Left = left;
                lbName[i].Name = TextRf + i;
                lbName[i].Text = TextRf + (i + 1);
                lbName[i].AutoSize = true;
                grb_RF.Controls.Add(lbName[i]);
                lbName[i].BringToFront();
            }
        }
        /// <summary>
        /// Text boxes are stacked the same way; height is the step between rows and weight is the
        /// width. Text is set to empty before the TextChanged handler is attached, so creating the
        /// boxes does not run SetAyar_TextChanged.
        /// </summary>
        public static void tb_Create(Control grb_RF, TextBox[] tbName, string TextRf, int left, int top, int height, int weight)
        {
            for (int i = 0; i < tbName.Length; i++)
            {
                tbName[i] = new TextBox();
                tbName[i].Top  = top + i * height;
                tbName[i].Left = left;
                tbName[i].Name = TextRf + i;
                tbName[i].Text = "";
                tbName[i].Width = weight;
                tbName[i].Font = new Font("Consolas", 11);
                grb_RF.Controls.Add(tbName[i]);
                tbName[i].TextChanged += new System.EventHandler(SetAyar_TextChanged);
                tbName[i].BringToFront();
            }
        }
        /// <summary>
        /// Check boxes are stacked like the text boxes, with empty text and no handler attached.
        /// </summary>
        public static void chb_Create(Control grb_RF, CheckBox[] chbName, string TextRf, int left, int top, int height, int weight)
        {
            for (int i = 0; i < chbName.Length; i++)
            {
                chbName[i] = new CheckBox();
                chbName[i].Top = top + i * height;
                chbName[i].Left = left;
                chbName[i].Name = TextRf + i;
                chbName[i].Text = "";
                chbName[i].Width = weight;
                grb_RF.Controls.Add(chbName[i]);
                chbName[i].BringToFront();
            }
        }
        /// <summary>
        /// Each button is offset by lAra to the right and hAra downward from the previous one, so
        /// lAra 0 gives a column and hAra 0 gives a row. For example, left 10, lAra 90 and i = 2
        /// give x = 190. Every button in the array gets the same text.
        /// </summary>
        public static void bt_Create(Control grb_RF, Button[] bt_Name, string TextRf, int left, int top, int weight, int height, int lAra, int hAra)
        {
            for (int i = 0; i < bt_Name.Length; i++)
            {
                bt_Name[i] = new Button();
                bt_Name[i].Text = TextRf;
                bt_Name[i].Location = new System.Drawing.Point(left + i * lAra, top + i * hAra);
                bt_Name[i].Size = new System.Drawing.Size(weight, height);
                bt_Name[i].TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                bt_Name[i].Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
                grb_RF.Controls.Add(bt_Name[i]);
                bt_Name[i].BringToFront();
            }
        }

    }
}
