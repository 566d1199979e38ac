/*
 * Wraps one SQLite database file in a given directory. It opens the file, renaming a shipped start
 * file on first run, upgrades the schema step by step to version newVer, and fills the typed
 * raldanexDataSet tables through their table adapters. Helper methods run SQL text on the shared
 * static connection and report failure through LastError and LastErrorCode instead of throwing,
 * and several of them close that connection when a query fails. CopyDB exports selected documents
 * and related rows into a second database in the "docs" subfolder within one transaction.
 * DeleteDocs removes document data and reloads everything through RefreshDB. The constructor sets
 * the static db instance that Conver calls through, so a DB must be constructed before OpenDB.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Linq;
using System.Drawing;

using System.Data.SQLite;

namespace Grid
{
    public class DB
    {
        /// <summary>
        /// Shared by every instance: the OpenDB(path) overload assigns it through its out
        /// parameter, and each helper overload without a connection argument runs on it.
        /// </summary>
        public static SQLiteConnection Conn;
        /// <summary>
        /// Created and bound to Conn inside OpenDB(string, out ...), and reused by both ExecSQLCmd
        /// overloads, so those overloads need a prior OpenDB call.
        /// </summary>
        public SQLiteCommand SQLiteCommand;

        public bool ShowError            = false;
        /// <summary>
        /// Most helpers reset this to "" on entry; GetDTFromDB and the out overload of ExecSQLCmd
        /// set only LastErrorCode on failure, leaving it empty.
        /// </summary>
        public string LastError;
        /// <summary>
        /// 0 after success, -1 for a general failure, and -2 when SqlCmd hits a unique-key
        /// violation.
        /// </summary>
        public int LastErrorCode;

        /// <summary>
        /// Target schema version for Conver, written to konfig as lastVer; raising it needs a
        /// matching "if (iVer &lt; n)" block.
        /// </summary>
        static private int newVer = 10;

        public bool importFromTerm = false;

        /// <summary>
        /// path is always dir joined with raldanex.db; dir is also where OpenDB looks for
        /// raldanex.start and where CopyDB finds the docs subfolder.
        /// </summary>
        public string path, dir;
        /// <summary>
        /// Replaced by a new instance on every OpenDB and cleared and disposed by CloseDB; the
        /// adapters below are recreated alongside it.
        /// </summary>
        public raldanexDataSet raldanex;
        public raldanexDataSetTableAdapters.dokumentyTableAdapter dokumenty;
        public raldanexDataSetTableAdapters.pozycjeTableAdapter pozycje;
        public raldanexDataSetTableAdapters.konfigTableAdapter konfig;
        public raldanexDataSetTableAdapters.kontrahenciTableAdapter kontrahenci;
        public raldanexDataSetTableAdapters.wielokodyTableAdapter wielokody;
        public raldanexDataSetTableAdapters.typyTableAdapter typy;
        public raldanexDataSetTableAdapters.tmp_bazyTableAdapter tmp_bazy;
        public raldanexDataSetTableAdapters.towaryTableAdapter towary;
        public raldanexDataSetTableAdapters.magazynyTableAdapter magazyny;
        public raldanexDataSetTableAdapters.mag_dokTableAdapter mag_dok;
        public raldanexDataSetTableAdapters.jmTableAdapter jm;
        public raldanexDataSetTableAdapters.opakowaniaTableAdapter opakowania;

        /// <summary>
        /// Set by the constructor, so it refers to the most recently constructed DB; Conver and
        /// several helpers call through it.
        /// </summary>
        public static DB db;

        /// <summary>
        /// Only computes paths and registers the instance; for dir "data" the path becomes
        /// "data\raldanex.db". Nothing is opened until OpenDB.
        /// </summary>
        public DB(string dir)
        {
            this.dir = dir;
            path = Path.Combine(dir, "raldanex.db");
            db = this;
        }

        /// <summary>
        /// CloseDB must come first: it disposes the adapters and dataset and closes Conn before
        /// OpenDB replaces them. Because CloseDB uses the adapters, this needs a prior successful
        /// OpenDB.
        /// </summary>
        public void RefreshDB()
        {
            CloseDB();
            OpenDB();
        }

        /// <summary>
        /// Read only by OpenDB, so it must be set before opening; when true the kontrahenci table
        /// is emptied instead of loaded.
        /// </summary>
        public bool nieKontrahe = false;

        /// <summary>
        /// Returns false when the connection cannot be opened; in that case no conversion or
        /// loading happens and LastError holds the exception message.
        /// </summary>
        public bool OpenDB()
        {
            // On first run a shipped raldanex.start file is renamed to raldanex.db; an existing raldanex.db is
            // never overwritten.
            if (!System.IO.File.Exists(path))
            {
                if (System.IO.File.Exists(Path.Combine(dir, "raldanex.start")))
                {
                    System.IO.File.Move(Path.Combine(dir, "raldanex.start"), path);
                }
            }

            // This overload assigns the static Conn and creates the shared SQLiteCommand.
            bool ret = OpenDB(path, out Conn);

            if (ret) //wykonuje konwertowanie baz danych w przypadku wczytywania starszych baz
            {
                // Runs before any Fill, so the adapters see upgraded tables and columns, such as
                // the opakowania table added at version 10.
                Conver();

                raldanex = new raldanexDataSet();

                dokumenty = new raldanexDataSetTableAdapters.dokumentyTableAdapter();
                dokumenty.Fill(raldanex.dokumenty);

                pozycje = new raldanexDataSetTableAdapters.pozycjeTableAdapter();
                pozycje.Fill(raldanex.pozycje);

                // The towary and wielokody adapters are created but not filled here, so their
                // dataset tables stay empty after opening.
                towary = new raldanexDataSetTableAdapters.towaryTableAdapter();

                wielokody = new raldanexDataSetTableAdapters.wielokodyTableAdapter();

                if (!nieKontrahe)
                {
                    kontrahenci = new raldanexDataSetTableAdapters.kontrahenciTableAdapter();
                    kontrahenci.Fill(raldanex.kontrahenci);
                }
                else
                {
                    // The kontrahenci adapter is not assigned on this path, which is why CloseDB
                    // checks it for null.
                    SqlCmd("DELETE FROM kontrahenci");
                }

                konfig = new raldanexDataSetTableAdapters.konfigTableAdapter();
                konfig.Fill(raldanex.konfig);

                typy = new raldanexDataSetTableAdapters.typyTableAdapter();
                typy.Fill(raldanex.typy);

                tmp_bazy = new raldanexDataSetTableAdapters.tmp_bazyTableAdapter();
                tmp_bazy.Fill(raldanex.tmp_bazy);

                magazyny = new raldanexDataSetTableAdapters.magazynyTableAdapter();
                magazyny.Fill(raldanex.magazyny);


                mag_dok = new raldanexDataSetTableAdapters.mag_dokTableAdapter();
                mag_dok.Fill(raldanex.mag_dok);

                jm = new raldanexDataSetTableAdapters.jmTableAdapter();
                jm.Fill(raldanex.jm);

                opakowania = new raldanexDataSetTableAdapters.opakowaniaTableAdapter();
                opakowania.Fill(raldanex.opakowania);

            }

            return ret;
        }

        /// <summary>
        /// Brings an older database up to newVer. Each block runs when the stored version is below
        /// its number, so a stored 7 runs the &lt;8, &lt;9 and &lt;10 blocks and then records 10.
        /// Stored 4 and 5 both resume at the &lt;6 block.
        /// </summary>
        private void Conver()
        {
            int iVer;
            try
            {
                // A missing lastVer row makes ExecuteScalar return null, which Convert.ToInt32
                // turns into 0. A value that cannot be converted lands in the catch as 1. Both
                // cases run every block and take the INSERT branch below.
                iVer = Convert.ToInt32(GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'lastVer'"));
            }
            catch
            {
                iVer = 1;
            }

            // When the stored version equals or exceeds newVer, nothing is changed.
            if (newVer > iVer)
            {
                string Cmd;

                // Version 2 adds the jm table with an ean index. It also adds pozycje.mnoznik, and
                // NOT NULL DEFAULT 1 gives existing rows the value 1.
                if (iVer < 2)
                {

                    //przekonwertowanie bazydanych
                    Cmd = "CREATE TABLE jm ( ";
                    Cmd +=        "[ean] varchar(50), ";
                    Cmd +=        "[nazwa] varchar(10), ";
                    Cmd +=        "[mnoznik] numeric(18,3), ";
                    Cmd +=        "[pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL";
                    Cmd +=        ");";
                    // SqlCmd reports failure only through its return value and LastError, which
                    // are not checked here, so later steps and the version write still run.
                    db.SqlCmd(Cmd);

                    Cmd = "CREATE INDEX [IX_ean10] ON [jm] ([ean])";
                    db.SqlCmd(Cmd);

                    Cmd = "ALTER TABLE pozycje ADD COLUMN mnoznik numeric(18,3) NOT NULL DEFAULT 1";
                    db.SqlCmd(Cmd);
                }

                if (iVer < 3)
                {
                    Cmd = "ALTER TABLE towary ADD COLUMN mnoznik numeric(18,3) NOT NULL DEFAULT 1";
                    db.SqlCmd(Cmd);
                }

                // Version 4 adds the magazyny table and a nullable id_mag column on dokumenty.
                if (iVer < 4)
                {
                    Cmd = "CREATE TABLE magazyny ( ";
                    Cmd += "[nazwa] varchar(100), ";
                    Cmd += "[id] int, ";
                    Cmd += "[pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL";
                    Cmd += ");";
                    db.SqlCmd(Cmd);

                    Cmd = "ALTER TABLE dokumenty ADD COLUMN id_mag INT";
                    db.SqlCmd(Cmd);
                }

                // Version 6 adds jm columns to pozycje, towary and wielokody and creates mag_dok.
                if (iVer < 6)
                {
                    Cmd = "ALTER TABLE pozycje ADD COLUMN [jm] varchar(20)";
                    db.SqlCmd(Cmd);
                    
                    Cmd = "ALTER TABLE towary ADD COLUMN [jm] varchar(20)";
                    db.SqlCmd(Cmd);

                    Cmd = "CREATE TABLE mag_dok ( ";
                    Cmd +=        "[typ] char(10), ";
                    Cmd +=        "[pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL,";
                    Cmd +=        "[id_mag] int";
                    Cmd +=        ");";
                    db.SqlCmd(Cmd);

                    Cmd = "ALTER TABLE wielokody ADD COLUMN [jm] varchar(20)";
                    db.SqlCmd(Cmd);
                    

                }

                // Rows that exist when the column is added take the default 1.
                if (iVer < 7)
                {
                    Cmd = "ALTER TABLE wielokody ADD COLUMN [przelicznik] numeric(18,3) default 1";
                    db.SqlCmd(Cmd);
                }

                if (iVer < 8)
                {
                    Cmd = "ALTER TABLE towary ADD COLUMN [symbol] varchar(50)";
                    db.SqlCmd(Cmd);
                }

                if (iVer < 9)
                {
                    Cmd = "ALTER TABLE pozycje ADD COLUMN [symbol] varchar(50)";
                    db.SqlCmd(Cmd);
                }

                // Version 10 adds the opakowania table that CopyDB and OpenDB read.
                if (iVer < 10)
                {
                    Cmd = "CREATE TABLE opakowania ( ";
                    Cmd += "[ean] varchar(50), ";
                    Cmd += "[pid_dok] int, ";
                    Cmd += "[pid] integer PRIMARY KEY AUTOINCREMENT NOT NULL";
                    Cmd += ");";
                    db.SqlCmd(Cmd);
                }

                // Versions 0 and 1 mean no lastVer row was read, so one is inserted; otherwise the
                // existing row is updated. newVer is concatenated as a bare number.
                if(iVer <= 1)
                { db.SqlCmd("INSERT INTO konfig (opcja,wartosc,typ) VALUES('lastVer'," + newVer + ",'')"); }
                else
                { db.SqlCmd("UPDATE konfig SET wartosc = " + newVer + " WHERE opcja = 'lastVer'"); }
                
            }
        }

        /// <summary>
        /// Row count of towary. If the query fails, GetValueSQL gives null, which converts to 0.
        /// </summary>
        public int FastCount()
        {
            return Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pid) FROM towary"));
        }

        /// <summary>
        /// Reads the highest pid of the table named by dt.TableName and loads that row into dt
        /// through a fresh adapter on Conn, then returns the pid. For an empty table GetLastPid
        /// yields 0 and the query asks for pid=0.
        /// </summary>
        public int SetLastPid(DataTable dt)
        {
            int iRet = GetLastPid(dt.TableName);
            string cmd = "select * from " + dt.TableName + " where pid=" + iRet;
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd, DB.Conn);
            da.Fill(dt);
            return iRet;
        }

        /// <summary>
        /// max(pid) on an empty table is SQL NULL, which arrives as DBNull and becomes 0. A failed
        /// query returns null, which Convert.ToInt32 also turns into 0.
        /// </summary>
        public int GetLastPid(string table)
        {
            string cmd = "select max(pid) from " + table;
            object max = GetValueSQL(cmd);
            return max is DBNull ? 0 : Convert.ToInt32(max);
        }


        /// <summary>
        /// Builds the connection string from PathDB, creates the shared command, then opens. If
        /// Open throws, the out connection already holds the unopened object and false is returned
        /// with LastError set.
        /// </summary>
        public bool OpenDB(string PathDB, out SQLiteConnection Conn)
        {
            // An out parameter must be assigned on every path, including when the constructor
            // below throws.
            Conn = null;
            try
            {
                Conn = new SQLiteConnection("Data Source=" + PathDB + ";version=3;Cache Size = 13000");
                SQLiteCommand = new SQLiteCommand();
                SQLiteCommand.CommandType = CommandType.Text;
                SQLiteCommand.Connection = Conn;
                Conn.Open();
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }


            return true;

        }


        /// <summary>
        /// Adapters must exist, so this may only be called after a successful OpenDB; towary and
        /// opakowania are not disposed, and kontrahenci is skipped when nieKontrahe left it unset.
        /// </summary>
        public void CloseDB()
        {
            wielokody.Dispose();

            dokumenty.Dispose();
            pozycje.Dispose();
            if (kontrahenci != null) kontrahenci.Dispose();
            konfig.Dispose();
            typy.Dispose();
            tmp_bazy.Dispose();
            magazyny.Dispose();
            mag_dok.Dispose();
            jm.Dispose();
            // Clear empties the rows, Reset restores the dataset to its original state, and
            // Dispose releases it; OpenDB builds a new one.
            raldanex.Clear();
            raldanex.Reset();
            raldanex.Dispose();


            if (Conn != null)
            {
                Conn.Close();
            }

        }



        public SQLiteConnection GetConnection()
        { return Conn; }



        /// <summary>
        /// Has no try block, so exceptions reach the caller. Returns true when at least one row
        /// exists, with the reader already positioned on the first row; the caller reads that row
        /// before calling Read again and owns the reader.
        /// </summary>
        public bool ExecSQLCmd(string SQLCmd, ref SQLiteDataReader DR)
        {

            LastError = "";
            LastErrorCode = 0;

            SQLiteCommand.CommandText = SQLCmd;
            // The statement runs once, by ExecuteReader, whatever DR held before.
            DR = SQLiteCommand.ExecuteReader();

            if (DR.Read()) return true;
            else return false;


        }


        /// <summary>
        /// Unlike the ref overload, failures are caught: DR becomes null and LastErrorCode -1, with
        /// LastError left empty. On success the reader is not advanced, so true does not mean any
        /// rows exist.
        /// </summary>
        public bool ExecSQLCmd(out SQLiteDataReader DR, string SQLCmd)
        {
            LastError = "";
            LastErrorCode = 0;
            try
            {
                SQLiteCommand.CommandText = SQLCmd;
                // The command runs once, by ExecuteReader.
                DR = SQLiteCommand.ExecuteReader();
            }
            catch
            {
                LastErrorCode = -1;
                DR = null;
                return false;
            }
            return true;

        }

        /// <summary>
        /// Runs on Conn through the overload below and returns the raw ExecuteNonQuery count;
        /// LastError and LastErrorCode are not touched.
        /// </summary>
        public int sqlCmdNumberReturnRowsAffect(string sqlCom)
        {
            return sqlCmdNumberReturnRowsAffect(sqlCom, Conn);
        }
        public int sqlCmdNumberReturnRowsAffect(string sqlCom, SQLiteConnection Cnt)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(sqlCom, Cnt))
                {
                    int iRet = cmd.ExecuteNonQuery();
                    return iRet;
                }
            }
            catch
            { }


            // Here -2 means any failure, whereas SqlCmd uses -2 only for unique violations.
            return -2;
        }

        public int SqlCmd(string SQLCmd)
        {
            return SqlCmd(SQLCmd, Conn);
        }
        /// <summary>
        /// Returns the affected row count, with negative counts raised to 0 so that negatives mean
        /// errors. A unique violation returns -2 and leaves the connection open; any other failure
        /// closes Cnt and returns -1.
        /// </summary>
        public int SqlCmd(string SqlCmd, SQLiteConnection Cnt)
        {
            LastError = "";
            LastErrorCode = 0;
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SqlCmd, Cnt))
                {
                    int iRet = cmd.ExecuteNonQuery();
                    if (iRet < 0) iRet = 0;
                    return iRet;
                }
            }
            catch (Exception ex)
            {
                string szErr = ex.Message;
                szErr = szErr.ToLower();
                // Matched against the lowercased message. Inserting a duplicate primary key gives
                // a message such as "UNIQUE constraint failed", which contains "unique constraint"
                // and yields -2.
                if (szErr.Contains("unique key") || szErr.Contains("unique index") || szErr.Contains("unique constraint"))
                {
                    LastError = ex.Message;
                    LastErrorCode = -2;
                    return -2;
                }
                else
                {
                    // When Cnt is the shared Conn, later helper calls on it fail until OpenDB or
                    // RefreshDB opens a new connection.
                    if (Cnt != null)
                        Cnt.Close();


                    LastError = ex.Message;
                    LastErrorCode = -1;
                    return -1;
                }
            }
        }

        public DataTable GetDTFromDB(string SQLiteCommand)
        {
            return GetDTFromDB(SQLiteCommand, Conn);
        }
        /// <summary>
        /// The parameters Conn and SQLiteCommand shadow the field names, so the given connection is
        /// used. On failure the table returned is empty, not null, the connection is closed and
        /// only LastErrorCode is set to -1.
        /// </summary>
        public DataTable GetDTFromDB(string SQLiteCommand, SQLiteConnection Conn)
        {
            DataTable dt = new DataTable();
            LastError = "";
            LastErrorCode = 0;
            try
            {
                using (SQLiteDataAdapter sqlAdapter = new SQLiteDataAdapter(SQLiteCommand, Conn))
                {
                    sqlAdapter.Fill(dt);
                }
            }
            catch
            {
                if (Conn != null)
                    Conn.Close();

                LastErrorCode = -1;
            }

            return dt;
        }






        public object GetValueSQL(string Command)
        {
            return GetValueSQL(Command, Conn);
        }
        /// <summary>
        /// ExecuteScalar returns the first column of the first row. It gives null when there are no
        /// rows and DBNull for SQL NULL. Failure also returns null but sets LastErrorCode to -1 and
        /// closes the connection.
        /// </summary>
        public object GetValueSQL(string Command, SQLiteConnection Conn)
        {
            LastError = "";
            LastErrorCode = 0;
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand(Command, Conn))
                {
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception e)
            {
                if (Conn != null)
                {
                    Conn.Close();
                }
                LastError = e.Message;
                LastErrorCode = -1;
                return null;
            }


        }



        public DataRow GetDR(string SQLCmd)
        {
            return GetDR(SQLCmd, Conn);
        }
        /// <summary>
        /// Returns the first row of the result or null. Both an empty result and a failed query
        /// give null, and LastErrorCode, set by GetDTFromDB, tells them apart. The row still
        /// belongs to its DataTable.
        /// </summary>
        public DataRow GetDR(string SQLCmd, SQLiteConnection Conn)
        {
            LastError = "";
            LastErrorCode = 0;
            DataTable dt;
            dt = GetDTFromDB(SQLCmd, Conn);
            if (dt == null) return null;
            else
                if (dt.Rows.Count == 0) return null;
                else return dt.Rows[0];

        }

        /// <summary>
        /// A missing file counts as success. A delete failure shows a message box with the path and
        /// returns false.
        /// </summary>
        private bool DeleteFile(string Path)
        {
            if (!File.Exists(Path)) return true;

            try
            {
                System.IO.File.Delete(Path);
            }
            catch
            {
                MessageBox.Show("Błąd kasowania pliku: " + Path);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Deletes any existing destination first, since File.Move throws when the target exists.
        /// If the move then fails, the destination has already been removed.
        /// </summary>
        private bool MoveFile(string Path1, string Path2)
        {
            try
            {
                if (!DeleteFile(Path2)) return false;
                System.IO.File.Move(Path1, Path2);
            }
            catch
            {
                MessageBox.Show("Błąd zmiany nazwy pliku na: " + Path2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies document data into docs\raldanex.db and returns true only after the transaction
        /// commits. With fewer than 15000 towary rows it copies nothing and returns false. With
        /// 20000 towary rows, pidDoc 0, 300 towary rows of status 1 or 2 and 500 pozycje rows, the
        /// count is 800, which is not above 1000, so the export runs; 1200 would return false.
        /// </summary>
        public bool CopyDB(int pidDoc)
        {
            bool blExp = false;
            int iFirstDocPid;
            try
            {
                // Uses the first rodzaj == 1 document in the loaded dataset, so OpenDB must have
                // filled raldanex. When no such document exists, First throws and the pid becomes
                // 0.
                iFirstDocPid = Convert.ToInt32(raldanex.dokumenty.Where(q => q.rodzaj == 1).First().pid);
            }
            catch
            {
                iFirstDocPid = 0;
            }

            int iCountAll = 0;
            try
            {
                // A failed query yields null, which converts to 0, so the export is skipped.
                iCountAll = Convert.ToInt32(GetValueSQL("SELECT COUNT(pid) FROM towary"));
            }
            catch
            {
            }

            if (iCountAll >= 15000)
            {
                int iCountPozycje = iCountAll;
                // A positive pidDoc counts only the rows the export will copy for that document:
                // marked towary rows for the first document, its pozycje rows otherwise.
                if (pidDoc > 0)
                {
                    if (pidDoc == iFirstDocPid)
                    {
                        try
                        {
                            iCountPozycje = Convert.ToInt32(GetValueSQL("SELECT COUNT(pid) FROM towary WHERE status = 1 OR status = 2"));
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            iCountPozycje = Convert.ToInt32(GetValueSQL("SELECT COUNT(pid) FROM pozycje WHERE id = " + pidDoc));
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // pidDoc 0 counts marked towary rows plus every pozycje row, matching the
                    // UNION below.
                    try
                    {
                        iCountPozycje = Convert.ToInt32(GetValueSQL("SELECT COUNT(pid) FROM towary WHERE status = 1 OR status = 2"));
                    }
                    catch
                    {
                    }

                    try
                    {
                        iCountPozycje += Convert.ToInt32(GetValueSQL("SELECT COUNT(pid) FROM pozycje"));
                    }
                    catch
                    {
                    }
                }

                if (iCountPozycje > 1000) return false;
                
                DataTable dtPoz;
                DataTable dtDok;
                DataTable dtOpa;
                DataTable dtWie;
                DataTable dtKon;
                DataTable dtKonfig;

                // Read from the source connection before the target connection is opened.
                dtKonfig = GetDTFromDB("SELECT * FROM konfig");


                if (pidDoc == 0)
                {
                    // UNION ALL takes its column names from the first SELECT, so towary rows are
                    // read below under pozycje column names, matched by position; both tables need
                    // the same column count.
                    dtPoz = GetDTFromDB("SELECT * FROM pozycje UNION ALL SELECT * FROM towary WHERE status = 1 OR status = 2");
                    dtDok = GetDTFromDB("SELECT * FROM dokumenty");
                    dtOpa = GetDTFromDB("SELECT * FROM opakowania");

                }
                else
                {
                    dtPoz = GetDTFromDB("SELECT * FROM pozycje WHERE id = " + pidDoc + " UNION ALL SELECT * FROM towary WHERE status = 1 OR status = 2");
                    // Copies the chosen document together with the first document, which the
                    // marked towary rows in dtPoz are tied to.
                    dtDok = GetDTFromDB("SELECT * FROM dokumenty WHERE pid = " + pidDoc + " OR pid = " + iFirstDocPid);
                    dtOpa = GetDTFromDB("SELECT * FROM opakowania WHERE pid_dok = " + pidDoc);
                }

                // Only wielokody rows whose jm is 'nowy' are exported.
                dtWie = GetDTFromDB("SELECT * FROM wielokody WHERE jm = 'nowy'");
                dtKon = GetDTFromDB("SELECT * FROM kontrahenci");
                                
                // The export writes into tables it does not create, so the target file must
                // already have the schema.
                using (SQLiteConnection Connection = new SQLiteConnection("Data Source = " + Path.Combine(dir, "docs", "raldanex.db") + ";version=3"))
                {
                    Connection.Open();

                    // All inserts share one transaction. If an uncaught ExecuteNonQuery below
                    // throws, as in the konfig and kontrahenci steps, the transaction is disposed
                    // without Commit and rolls back.
                    using (SQLiteTransaction transaction = Connection.BeginTransaction())
                    using (SQLiteCommand SQLiteCommand = new SQLiteCommand(Connection))
                    {
                        for (int i = 0; i < dtDok.Rows.Count; i++)
                        {
                            object dataDok;

                            // An empty data value is stored as NULL; anything else is parsed and
                            // written as yyyy-MM-dd text.
                            if (dtDok.Rows[i]["data"].ToString() == "")
                            {
                                dataDok = DBNull.Value;
                            }
                            else
                            {
                                DateTime dateTime = Convert.ToDateTime(dtDok.Rows[i]["data"]);
                                dataDok = dateTime.ToString("yyyy-MM-dd");
                            }

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO dokumenty (typ, nazwa, id_kontrahe, data, id_server, rodzaj, status,pid, id_mag) VALUES("
                                + "@typ, @nazwa, @id_kontrahe, @data, @id_server, @rodzaj, @status, @pid, @id_mag)";
                            SQLiteCommand.Parameters.AddWithValue("@typ", dtDok.Rows[i]["typ"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@nazwa", dtDok.Rows[i]["nazwa"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@id_kontrahe", dtDok.Rows[i]["id_kontrahe"].ToString() == "" ? (object)DBNull.Value : dtDok.Rows[i]["id_kontrahe"]);
                            SQLiteCommand.Parameters.AddWithValue("@data", dataDok);
                            SQLiteCommand.Parameters.AddWithValue("@id_server", dtDok.Rows[i]["id_server"]);
                            SQLiteCommand.Parameters.AddWithValue("@rodzaj", dtDok.Rows[i]["rodzaj"]);
                            SQLiteCommand.Parameters.AddWithValue("@status", dtDok.Rows[i]["status"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pid", dtDok.Rows[i]["pid"]);
                            // An empty id_mag is written as 0 rather than NULL.
                            SQLiteCommand.Parameters.AddWithValue("@id_mag", (dtDok.Rows[i]["id_mag"].ToString() == "") ? 0 : dtDok.Rows[i]["id_mag"]);

                            // A failing row, for example a duplicate pid already in the target, is
                            // skipped and the loop continues.
                            try
                            {
                                SQLiteCommand.ExecuteNonQuery();
                            }
                            catch
                            { }

                        }

                    

                        for (int find = 0; find < dtPoz.Rows.Count; find++)
                        {
                        

                            int iPid = Convert.ToInt32(dtPoz.Rows[find]["pid"]);

                            // Rows of the first document with status 1 are stored with a negated
                            // pid, so 57 becomes -57 and stays distinct from a copied row with pid
                            // 57.
                            if (Convert.ToInt32(dtPoz.Rows[find]["id"]) == iFirstDocPid && Convert.ToInt32(dtPoz.Rows[find]["status"]) == 1) iPid = -iPid;

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO pozycje (id, ean, nazwa, ilosc_gm, ilosc_skan, cena, status, pole1, pole2, pole3, jm ,symbol, pid) VALUES("
                                    + "@id, @ean, @nazwa, @ilosc_gm, @ilosc_skan, @cena, @status, @pole1, @pole2, @pole3, @jm, @symbol, @pid)";
                            SQLiteCommand.Parameters.AddWithValue("@id", dtPoz.Rows[find]["id"]);
                            SQLiteCommand.Parameters.AddWithValue("@ean", dtPoz.Rows[find]["ean"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@nazwa", dtPoz.Rows[find]["nazwa"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@ilosc_gm", dtPoz.Rows[find]["ilosc_gm"].ToString() == "" ? (object)DBNull.Value : dtPoz.Rows[find]["ilosc_gm"]);
                            SQLiteCommand.Parameters.AddWithValue("@ilosc_skan", dtPoz.Rows[find]["ilosc_skan"].ToString() == "" ? (object)DBNull.Value : dtPoz.Rows[find]["ilosc_skan"]);
                            SQLiteCommand.Parameters.AddWithValue("@cena", dtPoz.Rows[find]["cena"].ToString() == "" ? (object)DBNull.Value : dtPoz.Rows[find]["cena"]);
                            SQLiteCommand.Parameters.AddWithValue("@status", dtPoz.Rows[find]["status"]);
                            SQLiteCommand.Parameters.AddWithValue("@pole1", dtPoz.Rows[find]["pole1"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pole2", dtPoz.Rows[find]["pole2"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pole3", dtPoz.Rows[find]["pole3"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@jm", dtPoz.Rows[find]["jm"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@symbol", dtPoz.Rows[find]["symbol"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pid", iPid);
                            try
                            {
                                SQLiteCommand.ExecuteNonQuery();
                            }
                            catch
                            { }

                        }

                        for (int i = 0; i < dtOpa.Rows.Count; i++)
                        {
                            int iPid = Convert.ToInt32(dtOpa.Rows[i]["pid"]);

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO opakowania (ean, pid_dok, pid) VALUES(@ean, @pid_dok, @pid)";
                            SQLiteCommand.Parameters.AddWithValue("@ean", dtOpa.Rows[i]["ean"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pid_dok", dtOpa.Rows[i]["pid_dok"]);
                            SQLiteCommand.Parameters.AddWithValue("@pid", iPid);

                            try
                            {
                                SQLiteCommand.ExecuteNonQuery();
                            }
                            catch
                            { }

                        }

                        for (int i = 0; i < dtWie.Rows.Count; i++)
                        {
                            int iPid = Convert.ToInt32(dtWie.Rows[i]["pid"]);

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO wielokody (ean, ean_dod, jm, pid) VALUES(@ean, @ean_dod, @jm, @pid)";
                            SQLiteCommand.Parameters.AddWithValue("@ean", dtWie.Rows[i]["ean"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@ean_dod", dtWie.Rows[i]["ean_dod"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@jm", dtWie.Rows[i]["jm"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pid", iPid);

                            try
                            {
                                SQLiteCommand.ExecuteNonQuery();
                            }
                            catch
                            { }

                        }

                        // konfig in the target is replaced wholesale by the source rows. Errors
                        // here are not caught, so they abort the export.
                        SQLiteCommand.Parameters.Clear();
                        SQLiteCommand.CommandText = "DELETE FROM konfig";
                        SQLiteCommand.ExecuteNonQuery();
                        for (int i = 0; i < dtKonfig.Rows.Count; i++)
                        {

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO konfig (opcja,wartosc,typ) VALUES(@opcja, @wartosc, @typ)";
                            SQLiteCommand.Parameters.AddWithValue("@opcja", dtKonfig.Rows[i]["opcja"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@wartosc", dtKonfig.Rows[i]["wartosc"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@typ", dtKonfig.Rows[i]["typ"].ToString());

                            SQLiteCommand.ExecuteNonQuery();

                        }

                        SQLiteCommand.Parameters.Clear();
                        // kontrahenci is replaced wholesale as well, from the source table even
                        // when nieKontrahe emptied it.
                        SQLiteCommand.CommandText = "DELETE FROM kontrahenci";
                        SQLiteCommand.ExecuteNonQuery();
                        for (int i = 0; i < dtKon.Rows.Count; i++)
                        {

                            SQLiteCommand.Parameters.Clear();
                            SQLiteCommand.CommandText = "INSERT INTO kontrahenci (nazwa, nip, pid) VALUES(@nazwa, @nip, @pid)";
                            SQLiteCommand.Parameters.AddWithValue("@nazwa", dtKon.Rows[i]["nazwa"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@nip", dtKon.Rows[i]["nip"].ToString());
                            SQLiteCommand.Parameters.AddWithValue("@pid", dtKon.Rows[i]["pid"]);

                            SQLiteCommand.ExecuteNonQuery();

                        }


                        SQLiteCommand.Parameters.Clear();
                        // Runs after the konfig copy, so this value overrides whatever extraBaza
                        // the source held.
                        SQLiteCommand.CommandText = "UPDATE konfig SET wartosc = 'True' WHERE opcja = 'extraBaza'";
                        SQLiteCommand.ExecuteNonQuery();
                        transaction.Commit();
                        Connection.Close();
                    }
                }

                // Reached only after Commit; every skipped path leaves false.
                blExp = true;
            }


            return blExp;

        }

        /// <summary>
        /// Needs a first document of rodzaj 1 in the dataset, otherwise it returns without deleting
        /// anything. pidDoc 0 removes every position and every document except the first; a
        /// positive pidDoc removes that document and its positions.
        /// </summary>
        public void DeleteDocs(int pidDoc)
        {
            int iFirstDocPid;
            try
            {
                iFirstDocPid = Convert.ToInt32(raldanex.dokumenty.Where(q => q.rodzaj == 1).First().pid);
            }
            catch
            {
                iFirstDocPid = 0;
                return;
            }

            if (pidDoc == 0)
            {
                SqlCmd("DELETE FROM pozycje");
                SqlCmd("DELETE FROM dokumenty WHERE pid <> " + iFirstDocPid);
            }
            else
            {
                SqlCmd("DELETE FROM pozycje WHERE id = " + pidDoc);
                SqlCmd("DELETE FROM dokumenty WHERE pid = " + pidDoc);
            }

            // Runs in both branches, returning every towary row of status 1 or 2 to 0.
            SqlCmd("UPDATE towary SET status = 0 WHERE status = 1 OR status = 2");
                        
            // Reloads the dataset so it reflects the deletions; this also reruns Conver, which
            // changes nothing at the current version.
            RefreshDB();
        }
    }
    
}
