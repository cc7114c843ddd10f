// Stand-in for the COM class ADOX.Catalog (Microsoft ADO Ext., Windows only), which
// Class/dbApplication.cs creates through Interaction.CreateObject("ADOX.Catalog") to make a new
// Access file. Here the new file is an empty SQLite database (see stubs/OleDb). Only Create.
using System;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

namespace ADOX
{
    [ProgId("ADOX.Catalog")]
    public class Catalog
    {
        /// <summary>Creates the file named by the connection string and returns an open connection to it.</summary>
        public object Create(string connectionString)
        {
            OleDbConnection cnn = new OleDbConnection(connectionString);
            if (File.Exists(cnn.FilePath)) throw new IOException("Database already exists.");
            using (SqliteConnection file = new SqliteConnection("Data Source=" + cnn.FilePath)) { file.Open(); }
            cnn.Open();
            return cnn;
        }
    }
}
