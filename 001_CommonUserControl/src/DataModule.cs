using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CommonUserControl
{
    /// <summary>
    /// 數據庫查詢（Access 數據庫，經 OleDb）
    /// </summary>
    public static class DataModule
    {
        /// <summary>
        /// 默認數據庫：程序目錄下 Database\Database.mdb
        /// </summary>
        public static string DefaultDbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "Database.mdb");

        public static DataSet SearchResultsSQLDB(string sql)
        {
            return SearchResultsSQLDB(sql, DefaultDbPath);
        }

        /// <summary>
        /// 查詢 dbPath 數據庫，返回結果集。數據庫文件不存在而旁邊有同名 .sql 腳本時，先由腳本建庫
        /// </summary>
        public static DataSet SearchResultsSQLDB(string sql, string dbPath)
        {
            string path = dbPath.Replace('\\', Path.DirectorySeparatorChar);
            string script = Path.ChangeExtension(path, ".sql");
            if (!File.Exists(path) && File.Exists(script))
                CreateFromScript(path, script);

            DataSet ds = new DataSet();
            using (OleDbConnection conn = new OleDbConnection(ConnectionString(path)))
            {
                conn.Open();
                OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn);
                adapter.Fill(ds);
                conn.Close();
            }
            return ds;
        }

        private static string ConnectionString(string path)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path;
        }

        /// <summary>
        /// 新建空數據庫文件，逐條執行腳本中以 ';' 結尾的語句（-- 開頭的行為注釋）
        /// </summary>
        private static void CreateFromScript(string path, string script)
        {
#if OLEDB_SQLITE
            File.WriteAllBytes(path, new byte[0]);
#else
            object cat = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog"));
            cat.GetType().InvokeMember("Create", BindingFlags.InvokeMethod, null, cat, new object[] { ConnectionString(path) });
            Marshal.ReleaseComObject(cat);
#endif
            try
            {
                using (OleDbConnection conn = new OleDbConnection(ConnectionString(path)))
                {
                    conn.Open();
                    string statement = "";
                    foreach (string line in File.ReadAllLines(script))
                    {
                        if (line.TrimStart().StartsWith("--")) continue;
                        statement += line + "\n";
                        if (line.TrimEnd().EndsWith(";"))
                        {
                            new OleDbCommand(statement, conn).ExecuteNonQuery();
                            statement = "";
                        }
                    }
                    if (statement.Trim() != "")
                        new OleDbCommand(statement, conn).ExecuteNonQuery();
                }
            }
            catch
            {
                File.Delete(path);
                throw;
            }
        }
    }
}
