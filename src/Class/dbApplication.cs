using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RenlaNex.Class
{
    /// <summary>
    /// Database access for the program: the PLU table and the weighing records in the Access file
    /// dlls\&lt;Db_Name&gt; (Jet OLE DB), the same on SQL Server, and sheets of Excel files. A failed
    /// command or read shows the caller's message (nothing when it is "") and never throws; readers
    /// then return an empty table.
    /// </summary>
    public class dbApplication
    {
        // SQL Server login, read from the INI [Operator] section at start-up.
        public static string Sql_Source, Sql_Catalog, Sql_UserId, Sql_Psw;

        // PLU_01 columns in the order of the import fields (ZensaTo._TextStr[0..20]), then PluMode,
        // AltLimit, UstLimit and PluSend. The SQL Server table names the same fields without the
        // number prefix.
        static readonly string[] Mdb_Plu_Columns = { "[01SiraNo]", "[02Adi]", "[04Group]", "[05Code]", "[06Origin]", "[07Life]", "[08Price]", "[12BirimAgirlik]", "[03BArForm]", "[11EtikForm]", "[10LotNo]",
            "[13Aciklama1]", "[14Aciklama2]", "[15Aciklama3]", "[16Aciklama4]", "[17Aciklama5]", "[18Aciklama6]", "[19Aciklama7]", "[20Aciklama8]", "[21Aciklama9]", "[22Aciklama10]", "PluMode", "AltLimit", "UstLimit", "PluSend" };
        static readonly string[] Sql_Plu_Columns = { "SiraNo", "Adi", "Group4", "Code", "Origin", "Life", "Price", "BirimAgirlik", "BArForm", "EtikForm", "LotNo",
            "Aciklama1", "Aciklama2", "Aciklama3", "Aciklama4", "Aciklama5", "Aciklama6", "Aciklama7", "Aciklama8", "Aciklama9", "Aciklama10", "PluMode", "AltLimit", "UstLimit", "PluSend" };

        static string Mdb_Connect(string dbFileName)
        { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ZensaTo.Dll_Klasor + dbFileName + ";Jet OLEDB:Database Password=" + ZensaTo.DbPass; }

        static string Sql_Connect()
        { return "Data Source=" + Sql_Source + ";Initial Catalog=" + Sql_Catalog + ";User ID=" + Sql_UserId + ";Password=" + Sql_Psw; }

        // .xls through Jet's Excel 8.0 driver, .xlsx through ACE's Excel 12.0 one. The first row
        // names the columns; IMEX=1 reads a column of mixed values as text.
        static string Excel_Connect(string file)
        {
            return Path.GetExtension(file).ToLower() == ".xlsx"
                ? "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + file + ";Extended Properties=\"Excel 12.0 Xml;HDR=YES;IMEX=1\""
                : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
        }

        static void Hata(string errMsg)
        { if (errMsg != "") Mesajlar.Msg_Mükerrer(errMsg); }

        /// <summary>Runs a command on dlls\&lt;dbFileName&gt;; values fill its ? marks in order.</summary>
        public static void Db_Command(string dbFileName, string sql, string errMsg, params object[] values)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(Mdb_Connect(dbFileName)))
                using (OleDbCommand cmd = new OleDbCommand(sql, cnn))
                {
                    for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception) { Hata(errMsg); }
        }

        /// <summary>Runs a command on SQL Server; values fill its @p0, @p1 ... in order.</summary>
        public static void Sql_Command(string sql, string errMsg, params object[] values)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(Sql_Connect()))
                using (SqlCommand cmd = new SqlCommand(sql, cnn))
                {
                    for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception) { Hata(errMsg); }
        }

        /// <summary>Reads an Access query; an empty table when the file or table is missing.</summary>
        public static DataTable DataTable_Read(string connectionString, string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(connectionString))
                using (OleDbDataAdapter da = new OleDbDataAdapter(sql, cnn)) { da.Fill(dt); }
            }
            catch (Exception) { dt = new DataTable(); }
            return dt;
        }

        /// <summary>Reads a SQL Server query; null as the connection string means the Sql_* login.</summary>
        public static DataTable DataTable_Read_Sql(string connectionString, string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using (SqlConnection cnn = new SqlConnection(connectionString ?? Sql_Connect()))
                using (SqlDataAdapter da = new SqlDataAdapter(sql, cnn)) { da.Fill(dt); }
            }
            catch (Exception) { dt = new DataTable(); }
            return dt;
        }

        /// <summary>Reads a sheet, e.g. "Select * From [Language$]"; the first row gives the column names.</summary>
        public static DataTable DataTable_Read_Excel(string file, string sql, string errMsg)
        {
            DataTable dt = new DataTable();
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(Excel_Connect(file)))
                using (OleDbDataAdapter da = new OleDbDataAdapter(sql, cnn)) { da.Fill(dt); }
            }
            catch (Exception) { dt = new DataTable(); Hata(errMsg); }
            return dt;
        }

        /// <summary>First value of a SQL Server query, or null when there is none.</summary>
        public static object Sql_str(string sql)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(Sql_Connect()))
                using (SqlCommand cmd = new SqlCommand(sql, cnn))
                {
                    cnn.Open();
                    object value = cmd.ExecuteScalar();
                    return value == DBNull.Value ? null : value;
                }
            }
            catch (Exception) { return null; }
        }

        public static bool CheckTableExists(string table)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(Sql_Connect()))
                using (SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @table", cnn))
                {
                    cmd.Parameters.AddWithValue("@table", table);
                    cnn.Open();
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Creates an empty Access file at the given path through ADOX, with the program's
        /// database password.
        /// </summary>
        public static void dbCreat(string path)
        {
            try
            {
                object catalog = Interaction.CreateObject("ADOX.Catalog");
                object cnn = Interaction.CallByName(catalog, "Create", CallType.Method, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";Jet OLEDB:Engine Type=5;Jet OLEDB:Database Password=" + ZensaTo.DbPass);
                Interaction.CallByName(cnn, "Close", CallType.Method);
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }

        /// <summary>
        /// "ilk" (first) makes the tables of a new file: PLU_01 in the grid's column order, and the
        /// weighing-record table named by the INI [Operator] TableName, if one is set.
        /// </summary>
        public static void TableCreate(string mode, string dbFileName)
        {
            if (mode != "ilk") return;
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(Mdb_Connect(dbFileName)))
                {
                    cnn.Open();
                    string sql = "CREATE TABLE " + ZensaTo.tbl_Plu_db + " (Plu_Id COUNTER PRIMARY KEY, [01SiraNo] LONG UNIQUE";
                    for (int i = 1; i < 21; i++) sql += ", " + Mdb_Plu_Columns[i] + " TEXT(255)";
                    using (OleDbCommand cmd = new OleDbCommand(sql + ", PluSend YESNO, PluMode INTEGER, AltLimit VARCHAR(10), UstLimit VARCHAR(10))", cnn)) { cmd.ExecuteNonQuery(); }
                    if (ZensaTo.tbl_Plu_sql != "")
                        using (OleDbCommand cmd = new OleDbCommand("CREATE TABLE " + ZensaTo.tbl_Plu_sql + " (Id COUNTER PRIMARY KEY, Tarih DATETIME, UrunAdi TEXT(255), PluNo LONG, LotNo TEXT(255), Oparator TEXT(255), " +
                            "Brut DOUBLE, Dara DOUBLE, Net DOUBLE, Musteri TEXT(255), SubeKodu TEXT(255), AltLimit DOUBLE, UstLimit DOUBLE, Opt TEXT(20))", cnn)) { cmd.ExecuteNonQuery(); }
                }
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }

        /// <summary>
        /// Writes the PLU import grid into PLU_01: mode 0 (and 2, after the caller emptied the table)
        /// inserts every row, mode 1 updates the rows that have the same Sıra No.
        /// </summary>
        public static void DB_Plu_Insert(DataGridView dgv, ProgressBar prg, int mode, int minPlu, int maxPlu, string[] textStr)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(Mdb_Connect(ZensaTo.DbFileName)))
                {
                    cnn.Open();
                    Plu_Write(dgv, prg, mode, minPlu, maxPlu, textStr, ZensaTo.tbl_Plu_db, Mdb_Plu_Columns, i => "?", (sql, values) =>
                    {
                        using (OleDbCommand cmd = new OleDbCommand(sql, cnn))
                        {
                            foreach (object value in values) cmd.Parameters.AddWithValue("?", value);
                            cmd.ExecuteNonQuery();
                        }
                    });
                }
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }

        public static void Sql_Plu_Insert(DataGridView dgv, ProgressBar prg, int mode, int minPlu, int maxPlu, string[] textStr, string table)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(Sql_Connect()))
                {
                    cnn.Open();
                    Plu_Write(dgv, prg, mode, minPlu, maxPlu, textStr, table, Sql_Plu_Columns, i => "@p" + i, (sql, values) =>
                    {
                        using (SqlCommand cmd = new SqlCommand(sql, cnn))
                        {
                            for (int i = 0; i < values.Count; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                            cmd.ExecuteNonQuery();
                        }
                    });
                }
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }

        /// <summary>
        /// Row 0 of the grid holds a combo per column naming the field it feeds (a caption of
        /// textStr[0..20], "PluMode", textStr[30] or textStr[31]); rows 1 and on are products. Rows
        /// minPlu to maxPlu - 1 are written (the caller passes 1, or 0 after an Excel import, and the
        /// row count); a row without a Sıra No number, such as a blank one, is skipped.
        /// </summary>
        static void Plu_Write(DataGridView dgv, ProgressBar prg, int mode, int minPlu, int maxPlu, string[] textStr, string table, string[] columns,
            Func<int, string> param, Action<string, List<object>> run)
        {
            int[] field = new int[dgv.ColumnCount];
            for (int c = 0; c < dgv.ColumnCount; c++)
            {
                string head = Convert.ToString(dgv.Rows[0].Cells[c].Value);
                int k = Array.IndexOf(textStr, head);
                field[c] = head == "PluMode" ? 21 : k == 30 ? 22 : k == 31 ? 23 : (k >= 0 && k < 21) ? k : -1;
            }
            int siraColumn = Array.IndexOf(field, 0);

            prg.Value = 0; prg.Maximum = dgv.RowCount;
            for (int r = Math.Max(minPlu, 1); r < Math.Min(maxPlu, dgv.RowCount); r++)
            {
                prg.Value = r;
                int siraNo;
                if (siraColumn < 0 || !int.TryParse(Convert.ToString(dgv.Rows[r].Cells[siraColumn].Value).Trim(), out siraNo)) continue;

                List<string> names = new List<string>();
                List<object> values = new List<object>();
                for (int c = 0; c < field.Length; c++)
                {
                    if (field[c] < 1 || names.Contains(columns[field[c]])) continue;
                    string value = Convert.ToString(dgv.Rows[r].Cells[c].Value);
                    int pluMode;
                    names.Add(columns[field[c]]);
                    values.Add(field[c] == 21 ? (object)(int.TryParse(value.Trim(), out pluMode) ? pluMode : 0) : value);
                }
                // A written product has not been sent to the scale yet.
                names.Add(columns[24]); values.Add(false);

                string sql;
                if (mode == 1)
                {
                    sql = "update " + table + " set ";
                    for (int i = 0; i < names.Count; i++) sql += (i > 0 ? ", " : "") + names[i] + "=" + param(i);
                    sql += " where " + columns[0] + "=" + param(names.Count);
                    values.Add(siraNo);
                }
                else
                {
                    names.Insert(0, columns[0]); values.Insert(0, siraNo);
                    string list = "";
                    for (int i = 0; i < names.Count; i++) list += (i > 0 ? ", " : "") + param(i);
                    sql = "insert into " + table + " (" + string.Join(", ", names) + ") values (" + list + ")";
                }
                run(sql, values);
            }
            prg.Value = prg.Maximum;
        }

        /// <summary>
        /// Deletes the grid's selected rows from the Access file: sql ends in "where Plu_Id=" and
        /// each row's id (cell 0) is given as its value. The caller has already asked.
        /// </summary>
        public void select_dgv_Delete_Question(DataGridView dgv, string sql, ProgressBar prg)
        {
            try
            {
                using (OleDbConnection cnn = new OleDbConnection(Mdb_Connect(ZensaTo.DbFileName)))
                {
                    cnn.Open();
                    prg.Value = 0; prg.Maximum = dgv.SelectedRows.Count;
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        using (OleDbCommand cmd = new OleDbCommand(sql + "?", cnn))
                        {
                            cmd.Parameters.AddWithValue("?", row.Cells[0].Value);
                            cmd.ExecuteNonQuery();
                        }
                        prg.Value++;
                    }
                }
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }

        /// <summary>The same on SQL Server, where sql ends in "where Id=".</summary>
        public void select_dgv_Delete_Question_sql(DataGridView dgv, string sql, ProgressBar prg)
        {
            try
            {
                using (SqlConnection cnn = new SqlConnection(Sql_Connect()))
                {
                    cnn.Open();
                    prg.Value = 0; prg.Maximum = dgv.SelectedRows.Count;
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        using (SqlCommand cmd = new SqlCommand(sql + "@Id", cnn))
                        {
                            cmd.Parameters.AddWithValue("@Id", row.Cells[0].Value);
                            cmd.ExecuteNonQuery();
                        }
                        prg.Value++;
                    }
                }
            }
            catch (Exception ex) { Mesajlar.Msg_Mükerrer(ex.Message); }
        }
    }
}
