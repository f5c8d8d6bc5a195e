// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb), which Mono lacks.
// The file named by "Data Source" is an SQLite database opened through Mono.Data.Sqlite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        /// <summary>The file named by Data Source, with '\' turned into '/'.</summary>
        public string DataSource
        {
            get
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b.ConnectionString = ConnectionString;
                object path;
                if (!b.TryGetValue("Data Source", out path))
                    throw new ArgumentException("Connection string has no Data Source: " + ConnectionString);
                return path.ToString().Replace('\\', '/');
            }
        }

        public void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            // Jet fails on a missing file; so does the stand-in (FailIfMissing).
            Inner = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True");
            Inner.Open();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this, Inner.BeginTransaction());
        }

        public void Close()
        {
            if (Inner != null)
                Inner.Close();
        }

        public void Dispose()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }

        /// <summary>Only OleDbSchemaGuid.Tables: rows of TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // The restrictions argument is ignored and only the Tables schema is served, whereas
            // the real provider filters rows by restrictions and answers many schema GUIDs.
            if (schema != OleDbSchemaGuid.Tables)
                throw new NotSupportedException("Schema " + schema + " is not provided by the OleDb stand-in.");
            DataTable t = new DataTable("Tables");
            t.Columns.Add("TABLE_CATALOG");
            t.Columns.Add("TABLE_SCHEMA");
            t.Columns.Add("TABLE_NAME");
            t.Columns.Add("TABLE_TYPE");
            using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where type='table' order by name", Inner))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                // Every SQLite table is reported with TABLE_TYPE "TABLE", whereas Jet also lists
                // system tables, access tables and views under their own types.
                while (r.Read())
                    t.Rows.Add(null, null, r.GetString(0), "TABLE");
            }
            return t;
        }
    }

    /// <summary>An SQLite transaction; closing the connection before Commit rolls it back, as Jet does.</summary>
    internal sealed class OleDbTransaction
    {
        internal SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            Connection = connection;
            Inner = inner;
        }

        public OleDbConnection Connection { get; private set; }

        public void Commit()
        {
            Inner.Commit();
            Connection = null;
        }
    }

    internal static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
