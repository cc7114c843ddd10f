// Stand-in for System.Data.SqlClient (a SQL Server, which isn't here): the database named by
// "Initial Catalog" is the SQLite file dlls/<Initial Catalog>.db beside the program, reached as in
// stubs/OleDb/SqliteHost.cs; like a server without that database, a missing file is not created.
// Data Source, User ID and Password are not used. Only the members that Class/dbApplication.cs calls.
using System.Data.Common;
using System.IO;
using RenlaNex.Stubs;

namespace System.Data.SqlClient
{
    public class SqlConnection : SqliteHostConnection
    {
        public SqlConnection(string connectionString) : base(Path.Combine("dlls", Catalog(connectionString) + ".db")) { }

        static string Catalog(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return builder.ContainsKey("Initial Catalog") ? Convert.ToString(builder["Initial Catalog"]) : "";
        }
    }

    public class SqlCommand : SqliteHostCommand
    {
        public SqlCommand(string sql, SqlConnection cnn) : base(sql, cnn, true) { }
    }

    public class SqlDataAdapter : SqliteHostDataAdapter
    {
        public SqlDataAdapter(string sql, SqlConnection cnn) : base(sql, cnn) { }
    }
}
