// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb): data reader and data adapter.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbDataReader : IDisposable
    {
        readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public bool HasRows
        {
            get { return inner.HasRows; }
        }

        public int FieldCount
        {
            get { return inner.FieldCount; }
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            get { return GetValue(inner.GetOrdinal(name)); }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public object GetValue(int i)
        {
            return OleDbCommand.JetValue(inner.GetValue(i));
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    internal sealed class OleDbDataAdapter : IDisposable
    {
        readonly OleDbCommand select;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            select = new OleDbCommand(selectCommandText, connection);
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            select = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(a => a.Fill(dataSet));
        }

        public int Fill(DataTable dataTable)
        {
            return Fill(a => a.Fill(dataTable));
        }

        // Like OLE DB's adapter: a closed connection is opened for the fill and closed again.
        int Fill(Func<SqliteDataAdapter, int> fill)
        {
            bool wasClosed = select.Connection.State != ConnectionState.Open;
            if (wasClosed)
                select.Connection.Open();
            try
            {
                // Filled tables keep SQLite's types, so integer columns arrive as long here,
                // unlike GetValue in this stub, whereas the Jet provider fills Long Integer
                // columns as int.
                using (SqliteDataAdapter a = new SqliteDataAdapter(select.Build()))
                    return fill(a);
            }
            finally
            {
                if (wasClosed)
                    select.Connection.Close();
            }
        }

        public void Dispose()
        {
        }
    }
}
