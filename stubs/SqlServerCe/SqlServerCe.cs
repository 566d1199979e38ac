// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which can't be had here: the PC
// server's own store (terminal_pc.sdf) is kept in a SQLite file through System.Data.SQLite.
// Only the members the server calls. The SQL is handed on as it is, but for the few
// constructs of SQL Server Compact that the server's code uses (@@identity, getdate(),
// IDENTITY(1,1) keys, the 'true'/'false' bit literals); whole numbers come back as Int32, as SQL Server Compact gives them.
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Each Ce class forwards to one SQLite object. A command binds its connection and translates
    /// its text only when it is run or handed to an adapter, and Int64 results are narrowed to
    /// Int32.
    /// </summary>
    public sealed class SqlCeConnection : IDisposable
    {
        internal SQLiteConnection Inner;

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
            Inner = new SQLiteConnection(connectionString);
        }

        public string ConnectionString { get; private set; }
        public ConnectionState State { get { return Inner.State; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }

        public SqlCeTransaction BeginTransaction()
        {
            return new SqlCeTransaction(Inner.BeginTransaction());
        }
    }

    public sealed class SqlCeTransaction : IDisposable
    {
        readonly SQLiteTransaction inner;
        internal SqlCeTransaction(SQLiteTransaction inner) { this.inner = inner; }
        public void Commit() { inner.Commit(); }
        public void Rollback() { inner.Rollback(); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SqlCeParameterCollection
    {
        readonly SQLiteParameterCollection inner;
        internal SqlCeParameterCollection(SQLiteParameterCollection inner) { this.inner = inner; }
        /// <summary>
        /// Returns nothing here, whereas SQL Server Compact's AddWithValue returns the
        /// SqlCeParameter it added.
        /// </summary>
        public void AddWithValue(string name, object value) { inner.AddWithValue(name, value); }
        public void Clear() { inner.Clear(); }
    }

    public sealed class SqlCeCommand : IDisposable
    {
        readonly SQLiteCommand inner = new SQLiteCommand();

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new SqlCeParameterCollection(inner.Parameters);
        }

        public string CommandText { get; set; }
        public SqlCeConnection Connection { get; set; }
        public SqlCeParameterCollection Parameters { get; private set; }

        internal SQLiteCommand Prepare()
        {
            inner.Connection = Connection.Inner;
            inner.CommandText = SqlCe.Translate(CommandText);
            return inner;
        }

        public int ExecuteNonQuery() { return Prepare().ExecuteNonQuery(); }
        public object ExecuteScalar() { return SqlCe.ToInt32(Prepare().ExecuteScalar()); }
        public void Dispose() { inner.Dispose(); }
    }

    public sealed class SqlCeDataAdapter : IDisposable
    {
        readonly SQLiteDataAdapter inner;

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection connection)
        {
            inner = new SQLiteDataAdapter(SqlCe.Translate(selectCommandText), connection.Inner);
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { inner = new SQLiteDataAdapter(selectCommand.Prepare()); }

        public int Fill(DataTable dataTable)
        {
            DataTable raw = new DataTable();
            int n = inner.Fill(raw);
            // Columns are always added, so filling a table that already has them throws. SQL
            // Server Compact's adapter keeps matching columns and only appends rows.
            foreach (DataColumn c in raw.Columns)
                dataTable.Columns.Add(c.ColumnName, c.DataType == typeof(long) ? typeof(int) : c.DataType);
            dataTable.BeginLoadData();
            foreach (DataRow r in raw.Rows)
            {
                object[] values = r.ItemArray;
                for (int i = 0; i < values.Length; i++) values[i] = SqlCe.ToInt32(values[i]);
                dataTable.LoadDataRow(values, true);
            }
            dataTable.EndLoadData();
            return n;
        }

        public void Dispose() { inner.Dispose(); }
    }

    static class SqlCe
    {
        internal static string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"SELECT\s+@@identity(\s+FROM\s+\w+)?", "SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"getdate\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "integer", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"'true'", "1");
            return Regex.Replace(sql, @"'false'", "0");
        }

        internal static object ToInt32(object value)
        {
            return value is long ? (object)Convert.ToInt32((long)value) : value;
        }
    }
}
