// Stand-in for the Jet/ACE OLE DB provider (System.Data.OleDb): commands and parameters.
// Translates the Jet dialect the code writes into SQLite: "delete * from" -> "delete from",
// "@name" and "?" parameters are bound by position (as Jet does), 32-bit integers come back as int.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    internal sealed class OleDbParameterCollection : List<OleDbParameter>
    {
        public new OleDbParameter Add(OleDbParameter p)
        {
            base.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            return Add(new OleDbParameter(name, value));
        }
    }

    internal sealed class OleDbCommand : IDisposable
    {
        static readonly Regex Tokens = new Regex(@"'(?:[^']|'')*'|""(?:[^""]|"""")*""|(?<=\w\.)Index\b|@\w+|\?");
        static readonly Regex DeleteStar = new Regex(@"\bdelete\s+\*\s+from\b", RegexOptions.IgnoreCase);

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText)
        {
            CommandText = commandText;
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand c = Build())
                return c.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand c = Build())
                return JetValue(c.ExecuteScalar());
        }

        public OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(Build().ExecuteReader(behavior));
        }

        public void Dispose()
        {
        }

        /// <summary>Jet SQL to SQLite SQL, every parameter marker becoming a positional '?'.</summary>
        internal SqliteCommand Build()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command needs an open connection.");
            int markers = 0;
            string sql = Tokens.Replace(DeleteStar.Replace(CommandText, "delete from"), m =>
            {
                if (m.Value[0] == '\'' || m.Value[0] == '"')
                    return m.Value;
                if (m.Value == "Index")
                    return "[Index]";   // Jet takes the reserved word qualified (DeviceList.Index), SQLite only quoted
                markers++;
                return "?";
            });
            // Missing values throw InvalidOperationException here, whereas the real Jet provider
            // reports "No value given for one or more required parameters." as an OleDbException.
            if (markers > Parameters.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand c = new SqliteCommand(sql, Connection.Inner);
            if (Transaction != null)
                c.Transaction = Transaction.Inner;
            for (int i = 0; i < markers; i++)
            {
                object v = Parameters[i].Value;
                if (v is ulong)
                    v = (long)(ulong)v;
                c.Parameters.Add(new SqliteParameter { Value = v ?? DBNull.Value });
            }
            return c;
        }

        /// <summary>Jet's Long Integer and AutoNumber are 32-bit: give back int where SQLite gives long.</summary>
        internal static object JetValue(object v)
        {
            if (v is long)
            {
                long l = (long)v;
                if (l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
            }
            return v;
        }
    }
}
