using System.Data;
using System.Windows.Forms;

namespace RenlaNex.Class
{
    public class dbApplication
    {
        public static string Sql_Source, Sql_Catalog, Sql_UserId, Sql_Psw;
        public static void Db_Command(string dbFileName, string sql, string errMsg) { }
        public static void Sql_Command(string sql, string errMsg) { }
        public static DataTable DataTable_Read(string connectionString, string sql) { return new DataTable(); }
        public static DataTable DataTable_Read_Sql(string connectionString, string sql) { return new DataTable(); }
        public static DataTable DataTable_Read_Excel(string file, string sql, string errMsg) { return new DataTable(); }
        public static object Sql_str(string sql) { return null; }
        public static bool CheckTableExists(string table) { return false; }
        public static void dbCreat(string path) { }
        public static void TableCreate(string mode, string dbFileName) { }
        public static void DB_Plu_Insert(DataGridView dgv, ProgressBar prg, int mode, int minPlu, int maxPlu, string[] textStr) { }
        public static void Sql_Plu_Insert(DataGridView dgv, ProgressBar prg, int mode, int minPlu, int maxPlu, string[] textStr, string table) { }
        public void select_dgv_Delete_Question(DataGridView dgv, string sql, ProgressBar prg) { }
        public void select_dgv_Delete_Question_sql(DataGridView dgv, string sql, ProgressBar prg) { }
    }
}
