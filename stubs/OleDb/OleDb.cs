// Stand-in for System.Data.OleDb with the providers the program names: Microsoft.Jet.OLEDB.4.0 for
// Access .mdb files and, with Extended Properties "Excel ...", Jet/ACE for Excel workbooks. Those
// are Windows-only; here an .mdb path is a SQLite file (SqliteHost.cs; the database password is not
// used) and an Excel workbook is read with ExcelDataReader. Only the members that
// Class/dbApplication.cs calls.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;
using RenlaNex.Stubs;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteHostConnection
    {
        internal readonly bool Excel;

        public OleDbConnection(string connectionString) : base(Value(connectionString, "Data Source"))
        { Excel = Value(connectionString, "Extended Properties").IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0; }

        static string Value(string connectionString, string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return builder.ContainsKey(key) ? Convert.ToString(builder[key]) : "";
        }

        public override void Open()
        {
            if (!Excel) base.Open();
            else if (!File.Exists(FilePath)) throw new FileNotFoundException("Could not find file '" + Path.GetFullPath(FilePath) + "'.", FilePath);
        }
    }

    public class OleDbCommand : SqliteHostCommand
    {
        public OleDbCommand(string sql, OleDbConnection cnn) : base(sql, cnn, false) { }
    }

    public class OleDbDataAdapter : SqliteHostDataAdapter
    {
        public OleDbDataAdapter(string sql, OleDbConnection cnn) : base(sql, cnn) { }

        /// <summary>
        /// On an Excel connection, "Select * From [Name$]" gives the sheet Name (any case) with its
        /// first row as the column names.
        /// </summary>
        public override int Fill(DataTable dt)
        {
            OleDbConnection cnn = (OleDbConnection)Cnn;
            if (!cnn.Excel) return base.Fill(dt);
            string name = Regex.Match(Sql, @"\[([^\]]*)\$\]").Groups[1].Value;
            cnn.Open();
            using (FileStream stream = File.Open(cnn.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                DataTable sheet = reader.AsDataSet(new ExcelDataSetConfiguration { ConfigureDataTable = _ => new ExcelDataTableConfiguration { UseHeaderRow = true } }).Tables[name];
                if (sheet == null) throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + name + "$'.");
                dt.Merge(sheet);
                return sheet.Rows.Count;
            }
        }
    }
}
