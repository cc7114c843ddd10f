// Shared part of the stand-ins for the Access (Jet) engine and SQL Server, which don't exist off
// Windows: the database is a SQLite file, reached through Mono.Data.Sqlite, and the Access/SQL
// Server SQL that the program gives is turned into SQLite's before it runs. Only the members that
// Class/dbApplication.cs calls; stubs/OleDb/OleDb.cs and stubs/SqlClient/SqlClient.cs build on it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace RenlaNex.Stubs
{
    public class SqliteHostConnection : IDisposable
    {
        internal SqliteConnection Sqlite;
        internal readonly string FilePath;

        // The program's paths use '\' as the folder separator.
        protected SqliteHostConnection(string file)
        { FilePath = (file ?? "").Replace('\\', Path.DirectorySeparatorChar); }

        /// <summary>Opens the file; like the real engines it does not create a missing one.</summary>
        public virtual void Open()
        {
            if (!File.Exists(FilePath)) throw new FileNotFoundException("Could not find file '" + Path.GetFullPath(FilePath == "" ? "." : FilePath) + "'.", FilePath);
            Sqlite = new SqliteConnection("Data Source=" + FilePath + ";FailIfMissing=True");
            Sqlite.Open();
        }

        public void Close()
        {
            if (Sqlite != null) Sqlite.Dispose();
            Sqlite = null;
        }

        public void Dispose() { Close(); }
    }

    public class SqliteHostParameters
    {
        internal readonly List<SqliteParameter> List = new List<SqliteParameter>();
        readonly bool named;

        internal SqliteHostParameters(bool named) { this.named = named; }

        /// <summary>OleDb binds its '?' marks by position and ignores the name; SqlClient binds by name.</summary>
        public void AddWithValue(string name, object value)
        { List.Add(named ? new SqliteParameter(name, value) : new SqliteParameter { Value = value }); }
    }

    public class SqliteHostCommand : IDisposable
    {
        readonly string sql;
        readonly SqliteHostConnection cnn;
        public readonly SqliteHostParameters Parameters;

        protected SqliteHostCommand(string sql, SqliteHostConnection cnn, bool namedParameters)
        {
            this.sql = sql; this.cnn = cnn;
            Parameters = new SqliteHostParameters(namedParameters);
        }

        internal SqliteCommand Create()
        {
            SqliteCommand cmd = cnn.Sqlite.CreateCommand();
            cmd.CommandText = SqliteSql.From(sql);
            foreach (SqliteParameter p in Parameters.List) cmd.Parameters.Add(p);
            return cmd;
        }

        public int ExecuteNonQuery() { using (SqliteCommand cmd = Create()) return cmd.ExecuteNonQuery(); }

        public object ExecuteScalar() { using (SqliteCommand cmd = Create()) return cmd.ExecuteScalar(); }

        public void Dispose() { }
    }

    public class SqliteHostDataAdapter : IDisposable
    {
        protected readonly string Sql;
        protected readonly SqliteHostConnection Cnn;

        protected SqliteHostDataAdapter(string sql, SqliteHostConnection cnn) { Sql = sql; Cnn = cnn; }

        /// <summary>Opens the connection for the read when it is closed, as the real adapters do.</summary>
        public virtual int Fill(DataTable dt)
        {
            bool open = Cnn.Sqlite == null;
            if (open) Cnn.Open();
            try
            {
                using (SqliteCommand cmd = Cnn.Sqlite.CreateCommand())
                {
                    cmd.CommandText = SqliteSql.From(Sql);
                    using (SqliteDataAdapter da = new SqliteDataAdapter(cmd)) return da.Fill(dt);
                }
            }
            finally { if (open) Cnn.Close(); }
        }

        public void Dispose() { }
    }

    /// <summary>Access and SQL Server SQL as SQLite understands it.</summary>
    static class SqliteSql
    {
        internal static string From(string sql)
        {
            // String literals are kept as they are; only the text between them is changed.
            string[] parts = Regex.Split(sql, "('(?:[^']|'')*')");
            for (int i = 0; i < parts.Length; i += 2)
            {
                // Names that start with a digit (01SiraNo) need brackets in SQLite.
                parts[i] = Regex.Replace(parts[i], @"(?<![\w\[])(?!\d+[eE]\d*\b)(\d+[A-Za-z_]\w*)", "[$1]");
                // Number fields refuse text that is no number, as Access does (SQLite would keep it,
                // and then no read of the table would succeed).
                if (Regex.IsMatch(sql, @"^\s*(CREATE|ALTER)\s", RegexOptions.IgnoreCase))
                    parts[i] = Regex.Replace(parts[i], @"(\[[^\]]+\]|\w+)\s+(LONG|INTEGER|DOUBLE)\b", "$0 CHECK (typeof($1) IN ('integer', 'real', 'null'))", RegexOptions.IgnoreCase);
                // Access' autonumber key, and yes/no fields, which Access stores as No when unset.
                parts[i] = Regex.Replace(parts[i], @"\bCOUNTER\s+PRIMARY\s+KEY\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], @"\bYESNO\b", "YESNO NOT NULL DEFAULT 0", RegexOptions.IgnoreCase);
                // SQL Server's list of tables.
                parts[i] = Regex.Replace(parts[i], @"\bINFORMATION_SCHEMA\.TABLES\b", "(SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table')", RegexOptions.IgnoreCase);
            }
            sql = string.Concat(parts);
            // SELECT TOP n ... becomes SELECT ... LIMIT n.
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success) sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }
    }
}
