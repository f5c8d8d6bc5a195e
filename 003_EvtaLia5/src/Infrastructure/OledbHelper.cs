using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvtaLia._5
{
    /// <summary>
    /// OleDb（Access/Jet）数据库访问
    /// DbConnString：设备类型、图片位置等模板库；DbDataConnString：用户的设备数据库
    /// 数据库文件不存在时，用程序目录下同名的 .sql 脚本创建
    /// </summary>
    internal static class OledbHelper
    {
        public static string DbConnString
        {
            get { return ConnString(Application.StartupPath + "\\EvtaLia.mdb"); }
        }

        public static string DbDataConnString
        {
            get { return ConnString(Application.StartupPath + "\\EvtaLiaData.mdb"); }
        }

        private static string ConnString(string mdbPath)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static readonly object creating = new object();

        public static OleDbConnection Open(string connStr)
        {
            CreateIfMissing(connStr);
            OleDbConnection conn = new OleDbConnection(connStr);
            conn.Open();
            return conn;
        }

        //数据库文件不存在时，用同名的 .sql 脚本建库（每条语句以行末的 ; 结束，-- 开头的行为注释）
        private static void CreateIfMissing(string connStr)
        {
            string file = null;
            foreach (string part in connStr.Split(';'))
            {
                if (part.Trim().StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                    file = part.Substring(part.IndexOf('=') + 1).Trim();
            }
            lock (creating)
            {
                if (file == null || File.Exists(file) || !File.Exists(Path.ChangeExtension(file, ".sql")))
                    return;
                try
                {
#if OLEDB_SQLITE
                    File.WriteAllBytes(file, new byte[0]);     //替身的 SQLite 空库，由脚本建表
#else
                    object cat = Activator.CreateInstance(Type.GetTypeFromProgID("ADOX.Catalog"));     //空库，由脚本建表
                    cat.GetType().InvokeMember("Create", BindingFlags.InvokeMethod, null, cat, new object[] { connStr });
                    Marshal.ReleaseComObject(cat);
#endif
                    using (OleDbConnection conn = new OleDbConnection(connStr))
                    {
                        conn.Open();
                        string sql = "";
                        foreach (string line in File.ReadAllLines(Path.ChangeExtension(file, ".sql")))
                        {
                            if (line.TrimStart().StartsWith("--"))
                                continue;
                            sql += line + "\n";
                            if (line.TrimEnd().EndsWith(";"))
                            {
                                new OleDbCommand(sql.Trim().TrimEnd(';'), conn).ExecuteNonQuery();
                                sql = "";
                            }
                        }
                    }
                }
                catch
                {
                    File.Delete(file);
                    throw;
                }
            }
        }

        private static OleDbCommand Command(string sql, OleDbConnection conn, OleDbParameter[] p)
        {
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            if (p != null)
            {
                foreach (OleDbParameter para in p)
                    cmd.Parameters.Add(para);
            }
            return cmd;
        }

        public static object ExecuteScalar(string sql, params OleDbParameter[] p)
        {
            return ExecuteScalar(sql, DbConnString, p);
        }

        public static object ExecuteScalar(string sql, string connStr, params OleDbParameter[] p)
        {
            using (OleDbConnection conn = Open(connStr))
            {
                OleDbCommand cmd = Command(sql, conn, p);
                object o = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return o;
            }
        }

        public static int ExecuteNonQuery(string sql, params OleDbParameter[] p)
        {
            return ExecuteNonQuery(sql, DbConnString, p);
        }

        public static int ExecuteNonQuery(string sql, string connStr, params OleDbParameter[] p)
        {
            using (OleDbConnection conn = Open(connStr))
            {
                OleDbCommand cmd = Command(sql, conn, p);
                int n = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return n;
            }
        }

        public static int ExecuteNonQuery(string sql, OleDbTransaction tran, params OleDbParameter[] p)
        {
            OleDbCommand cmd = Command(sql, tran.Connection, p);
            cmd.Transaction = tran;
            int n = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return n;
        }

        public static OleDbDataReader ExecuteReader(string sql, params OleDbParameter[] p)
        {
            return ExecuteReader(sql, DbConnString, p);
        }

        public static OleDbDataReader ExecuteReader(string sql, string connStr, params OleDbParameter[] p)
        {
            OleDbConnection conn = Open(connStr);
            try
            {
                OleDbCommand cmd = Command(sql, conn, p);
                OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static OleDbDataReader SearchAResultSQLDB(string sql)
        {
            return ExecuteReader(sql, DbConnString);
        }

        public static OleDbDataReader SearchAResultSQLDB(string sql, string mdbPath)
        {
            return ExecuteReader(sql, ConnString(mdbPath));
        }
    }
}
