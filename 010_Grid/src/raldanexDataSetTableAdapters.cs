/*
 * Each derived adapter fixes one table name, and the shared base does the work for it. Fill loads
 * every row and column of that table into a DataTable. Update builds insert, update and delete
 * commands from the columns of the rows' own table, leaving out pid. SQLiteDataAdapter then runs
 * the command that matches each row's state. All commands go through the one DB.Conn, which is
 * opened on first use and left open.
 */
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Grid.raldanexDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes one table of raldanexDataSet over the shared DB.Conn. New rows are
    /// inserted without pid (the database numbers them); rows are updated and deleted by pid.
    /// </summary>
    public class TableAdapter : Component
    {
        /// <summary>
        /// Spliced into every SQL text built here; each derived class sets it once through the
        /// constructor.
        /// </summary>
        private readonly string table;

        /// <summary>
        /// When false, rows already in the DataTable stay, and the read rows are added to them, or
        /// merged where the table has a primary key.
        /// </summary>
        public bool ClearBeforeFill = true;

        protected TableAdapter(string table)
        {
            this.table = table;
        }

        /// <summary>
        /// Reopens the shared connection whenever it is not open, so callers never open it
        /// themselves; nothing here closes it.
        /// </summary>
        private static SQLiteConnection Connection
        {
            get
            {
                if (DB.Conn.State != ConnectionState.Open) DB.Conn.Open();
                return DB.Conn;
            }
        }

        public int Fill(DataTable dataTable)
        {
            if (ClearBeforeFill) dataTable.Clear();
            // SELECT * means the DataTable gets the database table's columns; the result is the
            // number of rows loaded.
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT * FROM " + table, Connection))
            {
                return adapter.Fill(dataTable);
            }
        }

        public int Update(DataRow dataRow)
        {
            return Update(new[] { dataRow });
        }

        public int Update(DataRow[] dataRows)
        {
            // Returns before dataRows[0] is read, so an empty array is harmless.
            if (dataRows.Length == 0) return 0;
            // The column list comes from the first row's table, so all rows passed together must
            // belong to tables with those columns. Example: pid, nazwa, kod gives ["nazwa",
            // "kod"].
            string[] columns = dataRows[0].Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != "pid").ToArray();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
            {
                // With that example this is INSERT INTO jm (nazwa, kod) VALUES (@nazwa, @kod).
                adapter.InsertCommand = Command("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (@" + string.Join(", @", columns) + ")", columns);
                // Matching on the original pid finds the stored row even if pid was changed in
                // memory.
                adapter.UpdateCommand = Command("UPDATE " + table + " SET " + string.Join(", ", columns.Select(c => c + " = @" + c)) + " WHERE pid = @Original_pid", columns);
                // An empty column list makes Command add only @Original_pid.
                adapter.DeleteCommand = Command("DELETE FROM " + table + " WHERE pid = @Original_pid", new string[0]);
                // Added rows are inserted, Modified rows updated and Deleted rows deleted;
                // Unchanged rows are skipped; the result counts affected rows.
                return adapter.Update(dataRows);
            }
        }

        private static SQLiteCommand Command(string sql, string[] columns)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, Connection);
            // Each parameter takes its value from the same-named column of the row being saved.
            foreach (string c in columns)
                cmd.Parameters.Add(new SQLiteParameter("@" + c) { SourceColumn = c });
            // Only the update and delete texts contain this name, so the insert command gets no
            // pid parameter.
            if (sql.Contains("@Original_pid"))
                cmd.Parameters.Add(new SQLiteParameter("@Original_pid") { SourceColumn = "pid", SourceVersion = DataRowVersion.Original });
            return cmd;
        }
    }

    public class dokumentyTableAdapter : TableAdapter { public dokumentyTableAdapter() : base("dokumenty") { } }
    public class jmTableAdapter : TableAdapter { public jmTableAdapter() : base("jm") { } }
    public class konfigTableAdapter : TableAdapter { public konfigTableAdapter() : base("konfig") { } }
    public class kontrahenciTableAdapter : TableAdapter { public kontrahenciTableAdapter() : base("kontrahenci") { } }
    public class mag_dokTableAdapter : TableAdapter { public mag_dokTableAdapter() : base("mag_dok") { } }
    public class magazynyTableAdapter : TableAdapter { public magazynyTableAdapter() : base("magazyny") { } }
    public class opakowaniaTableAdapter : TableAdapter { public opakowaniaTableAdapter() : base("opakowania") { } }
    public class pozycjeTableAdapter : TableAdapter { public pozycjeTableAdapter() : base("pozycje") { } }
    public class tmp_bazyTableAdapter : TableAdapter { public tmp_bazyTableAdapter() : base("tmp_bazy") { } }
    public class towaryTableAdapter : TableAdapter { public towaryTableAdapter() : base("towary") { } }
    public class typyTableAdapter : TableAdapter { public typyTableAdapter() : base("typy") { } }
    public class wielokodyTableAdapter : TableAdapter { public wielokodyTableAdapter() : base("wielokody") { } }
}
