/*
 * Copies data from the nexo back end, through the Nexo wrapper, into the local SQL Server CE
 * tables, and sends locally collected documents back through it. Export methods delete the old
 * local rows before inserting fresh ones, and they skip rows whose insert throws. Article export
 * runs in three stages that share one Nexo.ParamTowar built from the konfig tables. Each stage
 * stores a reader callback on that object, hands it to nexo.DajTowary, DajWielokody or DajJM, and
 * then reopens the connection the callback closed. Document errors are appended to nexo.log
 * through a writer the instance keeps open until CloseLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using InsERT.Mox.DatabaseAccess;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.API;
using InsERT.Moria.Sfera;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

namespace ServerWiFi
{
    public class NexoGM : GM
    {
        public Nexo nexo = new Nexo();

        /// <summary>
        /// Opened in append mode when the instance is built and kept open. CloseLog ends it, and a
        /// later ToLog would then throw ObjectDisposedException.
        /// </summary>
        System.IO.StreamWriter log = new System.IO.StreamWriter("nexo.log", true, Encoding.UTF8);

        public NexoGM()
        {
            nazwaGM = "Subiekt nexo";
            podzialCen = false;
            tworzenieDokumentow = true;
        }

        /// <summary>
        /// Only the operator name and password reach the back end. Server, database, user,
        /// Windows-authentication and warehouse arguments are ignored.
        /// </summary>
        public override bool Login(string Serwer, string Baza, string Operator, string OperatorHalso, string Uzytkownik, string UzytkownikHaslo, string AutentykacjaWindows, int idMag)
        {
            return Nexo.Logowanie(Operator, OperatorHalso);
        }

        public override DataTable DajUzytkownikow()
        {
            List<string> uzytkownicy = nexo.DajUzytkownikow();
            // The table has a single column, with one row per name in the order
            // nexo.DajUzytkownikow returned them.
            DataTable dt = new DataTable();
            dt.Columns.Add("imie_nazwisko", typeof(string));
            foreach (string u in uzytkownicy)
                dt.Rows.Add(u);

            return dt;
        }

        public override bool SendArticle(int idBazy)
        {
            SqlCeConnection Conn = null;
            DB db = new DB();
            // Returns false before anything is changed if the local database cannot be opened.
            if (!db.OpenDB(out Conn))
                return false;

            // Rows deleted here stay deleted if a later stage returns false.
            db.SqlCmd("delete from produkty where id=" + idBazy, Conn);

            int count = 0;

            // Shared by all three stages. Parametry reads the filters through the still-open
            // connection.
            Nexo.ParamTowar param = Parametry(db, idBazy, Conn);
            // Assigning the lambda runs nothing; it is work to be done with a reader. It captures
            // the variables Conn and count, not their values. It therefore uses whichever
            // connection Conn holds when it runs, and its count shows up in the message after the
            // last stage.
            param.ZalozTowary = reader =>
                {
                    if (reader.HasRows)
                    {
                        // All inserts share one transaction that is committed after the last row.
                        // The empty catch below skips a failing row, and the loop goes on to the
                        // commit.
                        using (var dbTransaction = Conn.BeginTransaction())
                        {
                            using (var cmd = new SqlCeCommand("", Conn))
                            {
                                int iter = 0;
                                while (reader.Read())
                                {
                                   // Expected reader columns: 0 barcode, 1 name, 2 price, 3
                                   // symbol, 4 to 6 the extra fields, 7 quantity. Each try block
                                   // turns a failing read, such as a NULL, into an empty string.
                                   string ean = "";
                                   try { ean = reader.GetString(0).Replace("'", ""); }
                                   catch { }

                                   string nazwa = reader.GetString(1);
                                   if (nazwa.Length > 50)
                                        nazwa = nazwa.Substring(0, 50);

                                    // Apostrophes are removed only when the value exceeds 50
                                    // characters, because the Replace sits inside the truncation
                                    // branch. A 20-character value keeps them.
                                    string pole3 = reader.GetString(3);
                                    if (pole3.Length > 50)
                                        pole3 = pole3.Substring(0, 50).Replace("'", "");
                                    string pole1 = "";
                                    try { pole1 = reader.GetString(4).Trim(); }
                                    catch { }
                                    if (pole1.Length > 50)
                                        pole1 = pole1.Substring(0, 50).Replace("'", "");
                                    string pole2 = "";
                                    try { pole2 = reader.GetString(5).Trim(); }
                                    catch { }
                                    if (pole2.Length > 50)
                                        pole2 = pole2.Substring(0, 50).Replace("'", "");
                                    string pole4 = "";
                                    try { pole4 = reader.GetString(6).Trim(); }
                                    catch { }
                                    if (pole4.Length > 50)
                                        pole4 = pole4.Substring(0, 50).Replace("'", "");

                                    // An article without a barcode falls back to its symbol.
                                    if (string.IsNullOrEmpty(ean))
                                        ean = pole3;
                                    // The quantity becomes a SQL literal: formatted with three
                                    // decimals, commas turned into dots, then everything but
                                    // digits, dots and minus dropped. With a comma decimal
                                    // separator and a space group separator, 1234.5 becomes "1
                                    // 234,500", then "1 234.500", then 1234.500.
                                    string ilosc = reader.GetDecimal(7).ToString("N3").Replace(',', '.');
                                    Regex rgx = new Regex("[^\\d\\.\\-]");
                                    ilosc = rgx.Replace(ilosc, "");
                                    // The price goes through the same cleanup with two decimals.
                                    string cena = rgx.Replace(reader.GetDecimal(2).ToString("N2").Replace(',', '.'), "");

                                    // Price, quantity and idBazy are spliced in as literals; the
                                    // text fields are parameters. The symbol column gets reader
                                    // column 3, and the table's pole3 gets reader column 6, held
                                    // here in pole4.
                                    cmd.CommandText = string.Format("INSERT INTO produkty (ean, nazwa, cena,  symbol, pole1, pole2, pole3, ilosc, id) VALUES(@ean, @nazwa, {0}, @symbol, @pole1, @pole2, @pole3, {1}, {2})",
                                                                                                    cena, ilosc, idBazy);
                                    cmd.Parameters.Clear();
                                    cmd.Parameters.AddWithValue("@ean", ean);
                                    cmd.Parameters.AddWithValue("@nazwa", nazwa);
                                    cmd.Parameters.AddWithValue("@symbol", pole3);
                                    cmd.Parameters.AddWithValue("@pole1", pole1);
                                    cmd.Parameters.AddWithValue("@pole2", pole2);
                                    cmd.Parameters.AddWithValue("@pole3", pole4);

                                    try { cmd.ExecuteNonQuery(); }
                                    catch { }
                                    // Yields to the Windows Forms message loop on rows 0, 100, 200
                                    // and so on, so the window keeps responding during a long
                                    // import.
                                    if (iter % 100 == 0)
                                        Application.DoEvents();
                                    iter++;
                                    // count rises for every row read, including rows whose insert
                                    // failed.
                                    count++;
                                }
                            }
                            dbTransaction.Commit();
                        }
                        Conn.Close();
                    }
                };           

                // A false result ends the export; whatever this stage deleted or wrote is kept.
                if (!nexo.DajTowary(param))
                    return false;

                // Reopened because the callback closed it. The next callback sees this connection
                // through the captured Conn.
                db.OpenDB(out Conn);
                db.SqlCmd("delete from wielo_kody where id=" + idBazy, Conn);

                // Reader columns: main barcode, extra barcode, unit and conversion factor. The
                // factor is turned into a literal with three decimals and commas changed to dots,
                // without the regex cleanup used for articles.
                param.ZalozWielokody = reader =>
                    {
                        if (reader.HasRows)
                        {
                            using (var dbTransaction = Conn.BeginTransaction())
                            {
                                using (var cmd = new SqlCeCommand("", Conn))
                                {
                                    int iter = 0;
                                    while (reader.Read())
                                    {
                                        cmd.CommandText = string.Format("INSERT INTO wielo_kody (ean, ean_dod, id, jm, przelicznik) VALUES(@ean, @ean_dod, {0}, @jm, {1})",
                                        param.idBazy, reader.GetDecimal(3).ToString("N3").Replace(',', '.'));
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@ean", reader.GetString(0));
                                        cmd.Parameters.AddWithValue("@ean_dod", reader.GetString(1));
                                        cmd.Parameters.AddWithValue("@jm", reader.GetString(2));

                                        try { cmd.ExecuteNonQuery(); }
                                        catch { }
                                        if (iter % 100 == 0)
                                            Application.DoEvents();
                                        iter++;
                                    }
                                }
                                dbTransaction.Commit();
                            }
                            Conn.Close();
                        }
                    };

                if (!nexo.DajWielokody(param))
                    return false;

                db.OpenDB(out Conn);
                // Unlike produkty and wielo_kody, jm is emptied completely, not just for idBazy.
                db.SqlCmd("delete from jm", Conn);

                param.ZalozJM = reader =>
                    {
                        if (reader.HasRows)
                        {
                            using (var dbTransaction = Conn.BeginTransaction())
                            {
                                using (var cmd = new SqlCeCommand("", Conn))
                                {

                                    int iter = 0;
                                    while (reader.Read())
                                    {
                                    // The decimal's own ToString keeps its stored scale instead of
                                    // a fixed number of decimals.
                                    string mnoznik = reader.GetDecimal(2).ToString().Replace(',', '.');

                                        cmd.CommandText = string.Format("INSERT INTO jm (ean, nazwa, mnoznik) VALUES(@ean, @nazwa, {0})", mnoznik);
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.AddWithValue("@ean", reader.GetString(0));
                                        cmd.Parameters.AddWithValue("@nazwa", reader.GetString(1));

                                        try { cmd.ExecuteNonQuery(); }
                                        catch { }
                                        if (iter % 100 == 0)
                                            Application.DoEvents();
                                        iter++;
                                    }
                                }
                                dbTransaction.Commit();
                            }
                            Conn.Close();
                        }
                    };
                if (!nexo.DajJM(param))
                    return false;

                // Reached only when all three stages returned true.
                db.OpenDB(out Conn);
                // Records the time of the last successful import.
                db.SqlCmd("UPDATE bazy SET data='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE id=" + idBazy, Conn);
                db.CloseDB();

                WiFiServer.Msg = DateTime.Now + " Przepisano z Subiekt GT do bazy " + Properties.Resources.Title + " towarów: " + count;
                WiFiServer.Main.RefreshGridBazy = true;

                return true;

        }

        /// <summary>
        /// Counts articles with the filters SendArticle uses by setting tylkoPolicz. Returns 0 if
        /// the local database cannot be opened. The result is whatever param.ile holds after
        /// nexo.DajTowary returns; its boolean is ignored.
        /// </summary>
        public override int CountRecordInGM(int idBazy)
        {
            SqlCeConnection Conn = null;
            DB db = new DB();
            if (!db.OpenDB(out Conn))
                return 0;

            Nexo.ParamTowar param = Parametry(db, idBazy, Conn);
            param.tylkoPolicz = true;
            // Only Parametry needs the local database, so the connection is closed before the
            // back-end call.
            db.CloseDB();

            nexo.DajTowary(param);

            return param.ile;
        }

        public override DataTable CenyGM()
        {
            return nexo.DajCeny();
        }

        public override DataTable GrupyGM()
        {
            return nexo.DajGrupy();
        }

        public override void GetAllExtraFields(Dictionary<int, string> field)
        {
            // Builds an index-to-label map. Key 0 holds an empty entry, price lists follow under
            // their pid with a "Cennik: " prefix, and nexo.GetOtherFields adds the rest.
            // Dictionary.Add throws on a repeated key, so the three sources must not share keys.
            field.Clear();

            field.Add(0, "");

            DataTable dt_all = CenyGM();
            for (int i = 0; i < dt_all.Rows.Count; i++)
            {
                field.Add((int)dt_all.Rows[i]["pid"], "Cennik: " + dt_all.Rows[i]["string"].ToString());
            }
            nexo.GetOtherFields(field);
        }

        /// <summary>
        /// Rebuilds the whole map, including its back-end queries, on every call. An unknown index
        /// gives an empty string, but errors while building the map are not caught.
        /// </summary>
        public override string GetExtraField(int i)
        {
            Dictionary<int, string> field = new Dictionary<int, string>();
            GetAllExtraFields(field);

            try
            {
                return field[i];
            }
            catch 
            {
                return "";
            }
        }

        /// <summary>
        /// Fills a ParamTowar from konfig_bazy and konfig_grupy for this database. The (int) and
        /// (bool) casts throw InvalidCastException unless the columns hold exactly those types;
        /// only zrodlo goes through Convert.ToInt32.
        /// </summary>
        private Nexo.ParamTowar Parametry(DB db, int idBazy, SqlCeConnection Conn)
        {
            Nexo.ParamTowar param = new Nexo.ParamTowar();

            DataRow dr = db.GetDR("select * from konfig_bazy where nr_bazy=" + idBazy, Conn);
            DataTable dtg = db.GetDTFromDB("select grupy from konfig_grupy where nr_bazy=" + idBazy, Conn);

            param.idCeny = (int)dr["cena"];
            param.tylkoEAN = WiFiServer.Main.tylko_z_ean;
            param.idBazy = idBazy;
            // With no group rows, idGrup is not assigned here and keeps its ParamTowar default.
            if (dtg.Rows.Count > 0)
            {
                param.idGrup = new List<int>();
                foreach (DataRow _dr in dtg.Rows)
                    param.idGrup.Add((int)_dr["grupy"]);
            }

            param.pole1 = (int)dr["pole1"];
            param.pole2 = (int)dr["pole2"];
            param.pole3 = (int)dr["pole3"];

            // Only when zrodlo is 0 are wgMagow, the warehouse list and the three stock-sign
            // switches set. For any other value they keep their defaults.
            if (Convert.ToInt32(dr["zrodlo"]) == 0)
            {
                param.wgMagow = true;

                DataTable dt = db.GetDTFromDB("select magazyny from konfig_magazyny where nr_bazy=" + idBazy, Conn);
                if (dt.Rows.Count > 0)
                {
                    param.idMagow = new List<int>();
                    foreach (DataRow _dr in dt.Rows)
                        param.idMagow.Add((int)_dr["magazyny"]);
                }

                param.dodatnie = (bool)dr["stany_dodatnie"];
                param.zerowe = (bool)dr["stany_zerowe"];
                param.ujemne = (bool)dr["stany_ujemne"];
            }

            return param;
        }

        public override DataTable MagazynyGM()
        {
            return nexo.DajMagazyny();
        }
        
        public override void SendMagazyny(DB db)
        {
            DataTable dt = MagazynyGM();
            // Nothing is deleted or inserted when MagazynyGM returns null.
            if (dt != null)
            {
                db.SqlCmd("DELETE FROM magazyny");

                using (var dbTransaction = DB.serverConn.BeginTransaction())
                {
                    using (var cmd = new SqlCeCommand("", DB.serverConn))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            try
                            {
                                // Names lose their apostrophes and are concatenated into the SQL.
                                // A failing row is skipped, and the rest commit together on the
                                // shared DB.serverConn.
                                cmd.CommandText = "INSERT INTO magazyny (nazwa,id) VALUES('" + dt.Rows[i]["string"].ToString().Replace("'", "") + "'," + dt.Rows[i]["pid"] + ")";
                                cmd.ExecuteNonQuery();
                            }
                            catch 
                            {
                                 
                            }
                        }                        
                    }
                    dbTransaction.Commit();
                }
            }
        }

        public override void SendKontrahe(DB db)
        {
            // Unless the back end is logged in, the local table keeps its old contents. Otherwise
            // it is emptied and refilled one statement at a time.
            if (WiFiServer.gm_zalogowany)
            {
                db.SqlCmd("DELETE FROM kontrahenci");

                var kontrahenci = nexo.DajKontrahentow();
                foreach (Podmiot kon in kontrahenci)
                    InsertKontrahe(kon.NazwaSkrocona, kon.NIP, kon.Id, db);
            }
        }

        /// <summary>
        /// Prefers the live count from nexo. If that throws, it counts the local kontrahenci table,
        /// and if that also fails it returns 0.
        /// </summary>
        public override int CountRecordInKontrahe()
        {
            try
            {
                var kontrahenci = nexo.DajKontrahentow();
                return kontrahenci.Count();
            }
            catch
            {
                DB db = new DB();
                db.OpenDB();
                try
                {
                    int ile = (int)db.GetValueSQL("SELECT COUNT(pid) FROM kontrahenci");
                    db.CloseDB();
                    return ile;
                }
                catch    
                {
                    return 0; 
                }
            }
        }

        /// <summary>
        /// Apostrophes are stripped rather than escaped, and the name is cut to 50 characters. A
        /// null name or NIP throws at Replace.
        /// </summary>
        void InsertKontrahe(string nazwa, string nip, int id, DB db)
        {
            nazwa = nazwa.Replace("'", "");
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);
            nip = nip.Replace("'", "");

            db.SqlCmd("INSERT INTO kontrahenci (nazwa, nip, id) VALUES('" + nazwa + "','" + nip + "'," + id + ")");
        }

        /// <summary>
        /// pidKompletacji is not used. Each pending document from MakeDocuments is sent. "ok" means
        /// success; any other text is written to nexo.log, and the document stays pending for a
        /// later call.
        /// </summary>
        public override void MakeAutoDokuments(int pidKompletacji)
        {
            MakeDocuments();

            IEnumerable<Document> doZrobienia = dokumenty.Where(p => !p.zrobiony);
            foreach (Document doc in doZrobienia)
            {
                string s = nexo.ZrobDokument(doc);
                if (s == "ok")
                {
                    // Deletes the local copy and marks the document done, so RemoveAll drops it
                    // below.
                    Dokument d = new Dokument(null, 0);
                    d.usunDok(doc.pid);
                    doc.zrobiony = true;
                }
                else
                {
                    ToLog(s);
                }
            }
            // Removal waits until the loop ends because doZrobienia is a lazy query over
            // dokumenty, and changing the list while it is enumerated would throw.
            dokumenty.RemoveAll(p => p.zrobiony);
        }

        public override void SendType(DB db)
        {
            db.SqlCmd("delete from typy");
            var typy = nexo.DajTypy();
            foreach (KeyValuePair<int, string> p in typy)
            {
               InsertTyp(p.Value, p.Key, db);
            }
        }

        /// <summary>
        /// Unlike the other inserts, apostrophes are doubled so they survive. A null typ is
        /// concatenated as an empty string, giving ''.
        /// </summary>
        void InsertTyp(string typ, int id, DB db)
        {
            if (typ != null)
                typ = typ.Replace("'", "''");
            db.SqlCmd("INSERT INTO typy (typ, id) VALUES('" + typ + "'," + id + ")");
        }

        public override void CloseLog()
        {
            log.Close();
        }

        void ToLog(string err)
        {
            // Flushed at once, so each entry reaches the file without waiting for CloseLog.
            log.WriteLine(String.Format("{0}: {1}", DateTime.Now, err));
            log.Flush();
        }
    }
}
