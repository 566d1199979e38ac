/*
 * Gives access to two databases: the SQL Server Compact file terminal_pc.sdf in the startup folder
 * and SQLite files opened by path. Each instance keeps one lazily created Compact connection,
 * which the overloads without a connection argument use. The query helpers come in pairs, one per
 * engine. Each one catches exceptions, stores the message in LastError and returns a fallback: -1,
 * null, an empty table or a null row. Settings are read from the konfig and ustawienia tables. The
 * static helpers and GetNoOfExtraField use a fresh instance that they open and close themselves.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace ServerWiFi
{
    /// <summary>
    /// Dostęp do bazy serwera (terminal_pc.sdf) i do bazy terminala (raldanex.db)
    /// </summary>
    public class DB
    {
        public static DB db = new DB();
        public static SQLiteConnection raldanexConn;
        public static SqlCeConnection serverConn;
        public static bool newArticle, nowe_d, newKomplet;
        /// <summary>
        /// Computed once, when the class is first used, from the startup directory.
        /// </summary>
        public static string activeDBPath = Path.Combine(GetDBDir(), "terminal_pc.sdf");

        /// <summary>
        /// Holds the message of the latest failure; successful calls do not reset it.
        /// </summary>
        public string LastError = "";
        /// <summary>
        /// Created once per instance and reused; CloseDB closes it but keeps the object, so OpenDB
        /// can reopen it.
        /// </summary>
        SqlCeConnection conn;
        SQLiteTransaction tran;

        public static string GetDBDir()
        {
            return Application.StartupPath;
        }

        #region Połączenia
        public bool OpenDB()
        {
            SqlCeConnection c;
            return OpenDB(out c);
        }

        public bool OpenDB(out SqlCeConnection Conn)
        {
            Conn = null;
            try
            {
                // A missing file returns false without touching LastError.
                if (!File.Exists(activeDBPath)) return false;
                if (conn == null) conn = new SqlCeConnection("Data Source=" + activeDBPath + ";Default Timeout=30");
                if (conn.State != ConnectionState.Open) conn.Open();
                Conn = conn;
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

        public bool OpenDB(string path, out SQLiteConnection Conn)
        {
            Conn = null;
            try
            {
                if (!File.Exists(path)) return false;
                // Each call creates a new connection that the caller owns and must close; CloseDB
                // does not touch it.
                Conn = new SQLiteConnection("Data Source=" + path + ";Default Timeout=30");
                Conn.Open();
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

        public void CloseDB()
        {
            if (conn != null) conn.Close();
        }

        public SqlCeConnection GetConnection()
        {
            // Creates the connection but does not open it, so OpenDB must run first or commands
            // fail into LastError.
            if (conn == null) conn = new SqlCeConnection("Data Source=" + activeDBPath + ";Default Timeout=30");
            return conn;
        }

        /// <summary>
        /// Kompaktowanie bazy serwera
        /// </summary>
        public void CompresDB()
        {
            try
            {
                // Uses its own connection, separate from conn.
                using (SqlCeConnection c = new SqlCeConnection("Data Source=" + activeDBPath))
                {
                    c.Open();
                    using (SqlCeCommand cmd = new SqlCeCommand("VACUUM", c)) cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e) { LastError = e.Message; }
        }

        public void BeginTransaction()
        {
            // Runs on the static raldanexConn, which must already be open.
            tran = raldanexConn.BeginTransaction();
        }

        public void EndTransaction()
        {
            // tran is cleared, so a second EndTransaction, or one without BeginTransaction, does
            // nothing.
            if (tran != null) tran.Commit();
            tran = null;
        }
        #endregion

        #region Zapytania
        public int SqlCmd(string sql) { return SqlCmd(sql, GetConnection()); }

        public int SqlCmd(string sql, SqlCeConnection Conn)
        {
            try
            {
                // ExecuteNonQuery can report -1 for statements that change no rows; clamping it to
                // 0 leaves -1 meaning only failure.
                using (SqlCeCommand cmd = new SqlCeCommand(sql, Conn)) return Math.Max(cmd.ExecuteNonQuery(), 0);
            }
            catch (Exception e) { LastError = e.Message; return -1; }
        }

        public int SqlCmd(string sql, SQLiteConnection Conn)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, Conn)) return Math.Max(cmd.ExecuteNonQuery(), 0);
            }
            catch (Exception e) { LastError = e.Message; return -1; }
        }

        public object GetValueSQL(string sql) { return GetValueSQL(sql, GetConnection()); }

        public object GetValueSQL(string sql, SqlCeConnection Conn)
        {
            try
            {
                // Null means failure, or a query with no rows; a NULL column value comes back as
                // DBNull.
                using (SqlCeCommand cmd = new SqlCeCommand(sql, Conn)) return cmd.ExecuteScalar();
            }
            catch (Exception e) { LastError = e.Message; return null; }
        }

        public object GetValueSQL(string sql, SQLiteConnection Conn)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sql, Conn)) return cmd.ExecuteScalar();
            }
            catch (Exception e) { LastError = e.Message; return null; }
        }

        public DataTable GetDTFromDB(string sql) { return GetDTFromDB(sql, GetConnection()); }

        public DataTable GetDTFromDB(string sql, SqlCeConnection Conn)
        {
            DataTable dt = new DataTable();
            try
            {
                // On failure the table returned is empty or partly filled, never null.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(sql, Conn)) da.Fill(dt);
            }
            catch (Exception e) { LastError = e.Message; }
            return dt;
        }

        public DataTable GetDTFromDB(string sql, SQLiteConnection Conn)
        {
            DataTable dt = new DataTable();
            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, Conn)) da.Fill(dt);
            }
            catch (Exception e) { LastError = e.Message; }
            return dt;
        }

        public DataRow GetDR(string sql) { return GetDR(sql, GetConnection()); }

        public DataRow GetDR(string sql, SqlCeConnection Conn)
        {
            DataTable dt = GetDTFromDB(sql, Conn);
            // Null stands both for no matching row and for a failed query.
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }

        public DataRow GetDR(string sql, SQLiteConnection Conn)
        {
            DataTable dt = GetDTFromDB(sql, Conn);
            return dt.Rows.Count == 0 ? null : dt.Rows[0];
        }
        #endregion

        #region Konfiguracja
        public string GetKonfigStr(string name) { return GetKonfigStr(name, GetConnection()); }

        public string GetKonfigStr(string name, SqlCeConnection Conn)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT wartosc FROM konfig WHERE opcja = @opcja", Conn))
            {
                cmd.Parameters.AddWithValue("@opcja", name);
                // A missing option gives a null scalar and a NULL value gives DBNull;
                // Convert.ToString turns both into "".
                try { return Convert.ToString(cmd.ExecuteScalar()); }
                catch (Exception e) { LastError = e.Message; return ""; }
            }
        }

        public int GetKonfigInt(string name) { return GetKonfigInt(name, GetConnection()); }

        public int GetKonfigInt(string name, SqlCeConnection Conn)
        {
            int i;
            // TryParse leaves 0 on failure: "12" gives 12, while "" or "abc" give 0.
            int.TryParse(GetKonfigStr(name, Conn), out i);
            return i;
        }

        public bool GetKonfigBool(string name) { return GetKonfigBool(name, GetConnection()); }

        public bool GetKonfigBool(string name, SqlCeConnection Conn)
        {
            // Case and spaces are ignored: "True" and " 1 " give true, while "yes" or "" give
            // false.
            string s = GetKonfigStr(name, Conn).Trim().ToLower();
            return s == "true" || s == "1";
        }

        public string GetUstawStr(string name)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT wartosc FROM ustawienia WHERE nazwa = @nazwa", GetConnection()))
            {
                cmd.Parameters.AddWithValue("@nazwa", name);
                try { return Convert.ToString(cmd.ExecuteScalar()); }
                catch (Exception e) { LastError = e.Message; return ""; }
            }
        }

        /// <summary>
        /// Odczyt ustawienia z tabeli ustawienia na własnym połączeniu ("" gdy brak)
        /// </summary>
        public static string z_ustawien(string nazwa)
        {
            // A separate instance keeps the shared conn untouched; a missing database file gives
            // "".
            DB baza = new DB();
            if (!baza.OpenDB()) return "";
            string s = baza.GetUstawStr(nazwa);
            baza.CloseDB();
            return s ?? "";
        }

        public void update_ustaw(string name, string value)
        {
            using (SqlCeCommand cmd = new SqlCeCommand("UPDATE ustawienia SET wartosc = @wartosc WHERE nazwa = @nazwa", GetConnection()))
            {
                cmd.Parameters.AddWithValue("@nazwa", name);
                cmd.Parameters.AddWithValue("@wartosc", value);
                // Updates first; if no row matched, the same command and parameters are reused to
                // insert it. Errors here are not caught.
                if (cmd.ExecuteNonQuery() > 0) return;
                cmd.CommandText = "INSERT INTO ustawienia (nazwa, wartosc) VALUES (@nazwa, @wartosc)";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Numer pola dodatkowego (konfig_bazy.pole1..3) przypisanego do bazy
        /// </summary>
        public int GetNoOfExtraField(int pole, int idBazy)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return 0;
            // The field number becomes part of the column name: pole 2 and base 5 give SELECT
            // pole2 FROM konfig_bazy WHERE nr_bazy = 5.
            object o = baza.GetValueSQL("SELECT pole" + pole + " FROM konfig_bazy WHERE nr_bazy = " + idBazy);
            baza.CloseDB();
            // No row, a failed query or NULL all give 0.
            return o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }
        #endregion
    }
}
