/*
 * Moves data between the server store on DB.serverConn (SQL Server Compact) and the local
 * raldanex.db SQLite file on DB.raldanexConn. MakeDB drives one pass: it opens both stores, syncs
 * konfig through SetKonfig, and then, by the order option, runs ExportDoc (finished documents up
 * to the server) or ImportArt (types, warehouses, contractors, bases and units down into
 * raldanex). It then closes the stores and may post documents to the ERP side. Progress is
 * reported through static WiFiServer fields, and ExportDoc leaves its outcome in static DB flags.
 * GetArticleDB packs the base list into fixed-size binary records, and SqlText and SqlNumber
 * format the literals spliced into SQL text.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Threading;
using System.Globalization;
using API_ServerTerm;

namespace ServerWiFi
{
    /// <summary>
    /// Holds one DB helper and runs the sync steps with it. The connections themselves are static
    /// DB fields, so whatever an instance opens or closes is shared with any other code that uses
    /// DB.serverConn or DB.raldanexConn.
    /// </summary>
    public class makeDB
    {
        /// <summary>
        /// Helper supplied by the caller; the opens, closes and queries in this class go through
        /// it, except that SetKonfig also creates a second DB for its own server connection.
        /// </summary>
        DB db;

        /// <summary>
        /// Only stores the helper; nothing is opened until MakeDB or GetArticleDB runs.
        /// </summary>
        public makeDB(DB db)
        {
            this.db = db;
        }

        /// <summary>
        /// Runs one sync pass and returns false only when one of its three OpenDB calls fails.
        /// Errors inside the import, export and ERP posting steps are swallowed or passed to the
        /// caller. DB_PC_updated is raised at the start and lowered only on the normal path, so an
        /// early false return leaves it true.
        /// </summary>
        public bool MakeDB()
        {
            WiFiServer.DB_PC_updated = true;

            // StateOfThread is raised each time Msg gets a new progress line in this method, here,
            // after the ERP refresh and at the end.
            WiFiServer.StateOfThread++;
            WiFiServer.Msg = System.DateTime.Now + " Przetwarzanie bazy danych ......";

            DateTime startTime = DateTime.Now;
            
            // Opening raldanex.db sets the static DB.raldanexConn, which SetKonfig and the import and
            // export steps all use. It has to come first.
            if (!db.OpenDB(System.IO.Path.Combine(Application.StartupPath, "raldanex.db"), out DB.raldanexConn)) return false;
            db.CompresDB();

            // Opens the server store into the static DB.serverConn, which the konfig reads below
            // and both the import and export steps use.
            if (!db.OpenDB(out DB.serverConn)) return false;
            bool demo = false;
            
            // With 0, SetKonfig replaces the server's toServer options with raldanex's and pulls
            // the fromServer options down, so the GetKonfig reads from the server that follow see
            // the options raldanex just sent.
            SetKonfig(0);

            // getDataPid names the base to import. SetKonfig runs a second time with it so that,
            // when it is above zero, the pole1 to pole3 labels in the server's konfig come from
            // that base's konfig_bazy row.
            int pidBazy = db.GetKonfigInt("getDataPid", DB.serverConn);
            SetKonfig(pidBazy);

            //***  Sztuczny przycsik odswiezania do z raldanex do serwera TERM   
            string order = db.GetKonfigStr("order", DB.serverConn);

            // exportToTerminal records whether this pass is a getData pass; any other order value,
            // an empty one included, clears it.
            if (order == "getData")
            {
                    WiFiServer.Main.exportToTerminal = true;
            }
            else
            {
                WiFiServer.Main.exportToTerminal = false; 
            }

            if (order == "getData")
            {
                // The ERP refresh needs one of the two ERP flags and a logged-in session;
                // otherwise the server's current product data is imported as it stands.
                if (WiFiServer.optima || WiFiServer.subiekt)
                {
                    if (WiFiServer.optima_zaloguj || WiFiServer.gm_zalogowany)
                   {
                        try
                        {
                            // When the cast fails, because there is no konfig_bazy row or the
                            // value is not a bool, the empty catch skips the article send, and the
                            // progress message below is still posted.
                            bool odswiezanie = (bool)db.GetValueSQL("SELECT odswiezanie FROM konfig_bazy WHERE nr_bazy = " + pidBazy);
                            if (odswiezanie == true)
                            {
                                if (WiFiServer.optima) Optima.SendArticle(pidBazy);
                                else WiFiServer.Main.gm.SendArticle(pidBazy);
                                // The helper's OpenDB is called again after the send, before
                                // ImportArt reads the server tables.
                                db.OpenDB();
                            }
                        }
                        catch { }
                        WiFiServer.StateOfThread++;
                        WiFiServer.Msg = DateTime.Now + " Pobrano baze z GM: " + pidBazy.ToString();
                        
                    }
                }
            }
                            
            // sendDocPid picks the single document ExportDoc sends; 0 means every raldanex
            // document of the configured rodzaj. It is read before the server connection is
            // reopened on the next line.
            int pidDoc = db.GetKonfigInt("sendDocPid", DB.serverConn);
            if (!db.OpenDB(out DB.serverConn)) return false;

            // demo works here as a stop flag: it starts false and becomes true when the export or
            // import returns false, which blocks the later step. The order value selects at most
            // one of the two anyway.
            if (!demo)     if ( order == "sendDoc") demo = !ExportDoc(pidDoc);  //eksport do serwera TERM
            if (!demo)     if ( order == "getData") demo = !ImportArt(pidBazy); //import z serwera TERM do raldanex
            

            // The documents and new articles are read before CloseDB because the automatic ERP
            // posting below works on this copy after the databases are closed.
            DataTable dtDoc = db.GetDTFromDB("SELECT * FROM dokumenty WHERE kosz = 0", DB.serverConn);
            // Rows with id <= 0 are articles that NewArticle stored with a negated base id; this
            // copy goes to the ERP session after the stores are closed.
            DataTable dtNowe = db.GetDTFromDB("SELECT pid, ean, nazwa, cena, pole1, pole2, pole3, symbol, status FROM produkty WHERE id <= 0", DB.serverConn);

            // The helper closes its stores and compacts, and the SQLite connection is then closed
            // through its static field, so no connection stays open during the ERP posting.
            db.CloseDB();

            db.CompresDB();
            DB.raldanexConn.Close();

            // With automatic documents on, the optima branch first posts new articles and then
            // each document: rows with kompletacja set go through Kompletacja with their name, the
            // rest through SendDokument. The subiekt branch only passes the new-article table and
            // needs a logged-in session.
            if (WiFiServer.Main.autoDokumenty)
            {
                if (WiFiServer.optima)
                {
                    Optima.NewArticle(true, 5);
                    for (int i = 0; i < dtDoc.Rows.Count; i++)
                    {
                        if ((bool)dtDoc.Rows[i]["kompletacja"])
                        {
                            Optima.Kompletacja((int)dtDoc.Rows[i]["pid"], dtDoc.Rows[i]["nazwa"].ToString(), true);
                        }
                        else
                        {
                            Optima.SendDokument((int)dtDoc.Rows[i]["pid"], true);
                        }
                    }
                }
                else if (WiFiServer.subiekt && WiFiServer.gm_zalogowany)
                    WiFiServer.Main.gm.NewArticle(dtNowe, true);
            }
           
                      
            // Ticks count 100 ns units, so dividing by 10000 gives milliseconds; for example
            // 25,000,000 ticks become 2500 ms.
            long lt = DateTime.Now.Ticks - startTime.Ticks;
            lt = lt / 10000; //dla ms

            WiFiServer.StateOfThread++;
            WiFiServer.Msg = DateTime.Now + " Przetwarzanie bazy danych zakończone [" + lt + " ms] ....";
           
            WiFiServer.DB_PC_updated = false;
            return true;
        }

        /// <summary>
        /// Copies server data into raldanex for the base PIDBazy. The typy and magazyny lookups are
        /// refreshed first. With PIDBazy 0 and contractors allowed, it refreshes kontrahenci and
        /// returns. Otherwise it loads the base's products into towary or pozycje by rodzaj,
        /// refreshes jm, mag_dok and, for rodzaj 1, wielokody, and then marks the base as sent.
        /// PIDBazy -1 turns every unsent base into its own rodzaj-3 document.
        /// </summary>
        public bool ImportArt(int PIDBazy)
        {
            // IsRuning and DTEnd are set here and again inside each long loop, so the timestamp
            // keeps moving while rows are copied.
            WiFiServer.IsRuning = true;
            WiFiServer.DTEnd = DateTime.Now;

            WiFiServer.IsRuning = true;
            WiFiServer.DTEnd = DateTime.Now;
            int IDDoc;

            // This demo value comes from the server konfig and caps how many bases and rows are
            // copied further down.
            bool demo = db.GetKonfigBool("demo", DB.serverConn);
            // The gm object, when present, is tried before the optima flag; one of them is asked
            // to SendType with the helper before the server's typy table is read.
            if (WiFiServer.Main.gm != null) {
                WiFiServer.Main.gm.SendType(db); 
            }
            else if (WiFiServer.optima)
            {
                Optima.SendType(db);
            }

            using (DataTable dt = new DataTable())
            {

                // typy is read from the server before the local table is deleted, so an exception
                // from Fill leaves raldanex's typy as it was.
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM typy", DB.serverConn))
                {
                    da.Fill(dt);
                }

                db.SqlCmd("DELETE FROM typy", DB.raldanexConn);
                using (SQLiteCommand cmd = new SQLiteCommand(DB.raldanexConn))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        WiFiServer.IsRuning = true;
                        WiFiServer.DTEnd = DateTime.Now;
                        int id = 0;

                        try
                        {
                            // A null or non-int id makes the cast throw, and the row is stored
                            // with id 0.
                            id = (int)dt.Rows[i]["id"];
                        }
                        catch { }
                                            
                        // These inserts run without a transaction, so each row is written on its
                        // own as it goes.
                        cmd.CommandText = "INSERT INTO typy (typ, id) values('" + SqlText(dt.Rows[i]["typ"])  + "'," + id + ")";
                        cmd.ExecuteNonQuery();
                        // Sleeps 1 ms on rows 0, 50, 100 and so on, which gives the CPU to other
                        // threads during long copies; the same pattern recurs in the loops below.
                        if ((i % 50) == 0) Thread.Sleep(1);
                    }
                }
            }

            // Unlike SendType above, the warehouse refresh through gm also needs a logged-in
            // session.
            if (WiFiServer.Main.gm != null && WiFiServer.gm_zalogowany)
            {
                // nexo reads its warehouses over the ERP's SQL server; where that fails, the
                // server's list stays
                try { WiFiServer.Main.gm.SendMagazyny(db); } catch (System.Data.SqlClient.SqlException) { }
            }
            else if (WiFiServer.optima)
            {
                Optima.SendMagazyny(db);
            }

            DataTable dtMagazyny;
            // magazyny is read into memory before the local delete. Rows that fail to insert are
            // dropped by the empty catch, and the rest commit together.
            dtMagazyny = db.GetDTFromDB("SELECT * FROM magazyny", DB.serverConn);
            db.SqlCmd("DELETE FROM magazyny", DB.raldanexConn);
            using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand(DB.raldanexConn))
                {
                    for (int i = 0; i < dtMagazyny.Rows.Count; i++)
                    {
                        try
                        {
                            command.CommandText = "INSERT INTO magazyny (nazwa,id) VALUES('" + SqlText(dtMagazyny.Rows[i]["nazwa"]) + "'," + dtMagazyny.Rows[i]["id"] + ")";
                            command.ExecuteNonQuery();
                        }
                        catch { }
                    }
                }
                sqTran.Commit();
            }

            bool niePoberzKontrahentow = db.GetKonfigBool("niePoberzKontrahentow");

            // With contractors allowed and PIDBazy 0, only contractors are handled and the method
            // returns true, so products, jm, mag_dok and the wyslana update are skipped. With
            // contractors turned off, PIDBazy 0 falls through to the base import below.
            if (!niePoberzKontrahentow)
            {
                if (PIDBazy == 0)
                {

                    if (WiFiServer.Main.gm != null)
                    {
                        WiFiServer.Main.gm.SendKontrahe(db);

                    }
                    else if (WiFiServer.optima)
                    {
                        Optima.SendKontrahe(db);

                    }
                    using (DataTable dt = new DataTable())
                    {
                        // ORDER BY pid keeps the local rows in server order; only name and NIP are
                        // copied, so the local kontrahenci pids are numbered by raldanex.
                        using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM kontrahenci ORDER BY pid", DB.serverConn))
                        {
                            da.Fill(dt);
                        }
                        using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
                        {
                            // The delete runs on the connection while its transaction is open, so
                            // it commits together with the inserts.
                            db.SqlCmd("DELETE FROM kontrahenci", DB.raldanexConn);
                            using (SQLiteCommand command = new SQLiteCommand(DB.raldanexConn))
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    WiFiServer.IsRuning = true;
                                    WiFiServer.DTEnd = DateTime.Now;
                                    command.CommandText = "INSERT INTO kontrahenci (nazwa, nip) values('" + SqlText(dt.Rows[i]["nazwa"]) + "','" + SqlText(dt.Rows[i]["nip"]) + "')";
                                    command.ExecuteNonQuery();
                                    if ((i % 50) == 0) Thread.Sleep(1);
                                }
                            }
                            sqTran.Commit();
                        }
                    }
                    return true;
                }
            }
            
            DataRow baza;
            // baza is the server's bazy row. For PIDBazy -1 the later reads of baza are either
            // skipped by PIDBazy tests or wrapped in try.
            baza = db.GetDR("SELECT * FROM bazy WHERE id = " + PIDBazy, DB.serverConn);

            try
            {
                // A positive id_bazy_api asks the ST API to refresh the articles used in that base
                // and waits for it. A missing row or null value makes the cast throw, and the
                // refresh is skipped.
                int pid = (int)baza["id_bazy_api"];
                if (pid > 0)
                {
                    BazyTow Baza = WiFiServer.Main.ST.BazyTow();
                    Baza.GetArticleFromGM(pid, BazyTow.CoOdswiezyc.UzyteTowary, WiFiServer.Main.ost);
                    Baza.WaitForGM(ApiOrderForGM.Wait, WiFiServer.Main.ost);
                }
            }
            catch { }

            // rodzajBazy decides where product rows go. -1 forces 3, one document per base.
            // Otherwise ConverRodzaj maps the server value, for example 4 to 3 and 2 to 1, and a
            // result of 0 falls back to the konfig rodzaj on the next line.
            int rodzajBazy = 0;
            if (PIDBazy == -1)
            {
                rodzajBazy = 3;
            }
            else
            {
                rodzajBazy = ConverRodzaj(baza["rodzaj"]);
             }
             
            if (rodzajBazy == 0) rodzajBazy = db.GetKonfigInt("rodzaj", DB.serverConn);

            // For rodzaj 1 the existing rodzaj-1 document and the whole towary table are cleared
            // before the new base is loaded; an exception anywhere in these three steps skips the
            // rest of them.
            if (rodzajBazy == 1)
            {
                try
                {
                    IDDoc = Convert.ToInt32(db.GetValueSQL("SELECT pid FROM dokumenty WHERE rodzaj = 1", DB.raldanexConn));
                    db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + IDDoc, DB.raldanexConn);
                    db.SqlCmd("DELETE FROM towary", DB.raldanexConn);
                }
                catch { }
            }

            if (rodzajBazy == 3)
            {
                if (PIDBazy == -1)
                {
                    string sqlStr;
                    // Only unsent bases are taken, narrowed to status 1 with the optima flag or to
                    // rodzaj 4 with the subiekt flag. The wyslana update near the end uses the
                    // same conditions.
                    sqlStr = "SELECT * FROM bazy WHERE wyslana = 0";
                    if (WiFiServer.optima)
                    {
                        sqlStr = sqlStr + " AND status = 1";
                    }

                    if (WiFiServer.subiekt)
                    {
                        sqlStr = sqlStr + " AND rodzaj = 4";
                    }

                    DataTable dtBazy = db.GetDTFromDB(sqlStr,DB.serverConn);
                    // Names of the rodzaj-3 documents already in raldanex; a base whose name is
                    // already present is skipped, so a rerun does not duplicate a document.
                    DataTable dtDokumenty = db.GetDTFromDB("SELECT nazwa FROM dokumenty WHERE rodzaj = 3", DB.raldanexConn);
                    db.BeginTransaction();
                    for (int i = 0; i < dtBazy.Rows.Count; i++)
                    {
                        // In demo mode the base loop stops at the third base (i == 2), and each
                        // base's item loop stops after 15 rows.
                        if (demo)
                            if (i == 2)
                            {
                                WiFiServer.StateOfThread = 1;
                                WiFiServer.Msg = System.DateTime.Now + " Wersja DEMO tylko 15-produktów ....";
                                break;
                            }

                        // Quotes in the name are doubled, which DataTable.Select also reads as an
                        // escaped quote inside a string literal.
                        if (dtDokumenty.Select("nazwa = '" + SqlText(dtBazy.Rows[i]["nazwa"]) + "'").Length == 0)
                        {
                            // An empty id_kontrah becomes SQL null, the date is written as
                            // yyyy-MM-dd HH:mm text, and id_server keeps the server base id, which
                            // ExportDoc uses later to find id_bazy_api.
                            db.SqlCmd("INSERT INTO dokumenty (typ, nazwa, id_kontrahe, data, id_server, rodzaj, status) VALUES('" + SqlText(dtBazy.Rows[i]["typ"]) + "','" + SqlText(dtBazy.Rows[i]["nazwa"]) + "'," + (dtBazy.Rows[i]["id_kontrah"].ToString() == "" ? "null" : dtBazy.Rows[i]["id_kontrah"].ToString()) + ",'" + Convert.ToDateTime(dtBazy.Rows[i]["data"]).ToString("yyyy-MM-dd HH:mm") + "'," + dtBazy.Rows[i]["id"] + ",3,'false')", DB.raldanexConn);
                            // max(pid) is taken as the id of the document just inserted, which
                            // holds while nothing else inserts into dokumenty in between.
                            IDDoc = Convert.ToInt32(db.GetValueSQL("SELECT max(pid) FROM dokumenty", DB.raldanexConn));
                            DataTable dtProdukty;
                            dtProdukty = db.GetDTFromDB("SELECT * FROM produkty WHERE id = " + dtBazy.Rows[i]["id"] + " ORDER BY pid", DB.serverConn);
                            for (int j = 0; j < dtProdukty.Rows.Count; j++)
                            {
                                if (demo)
                                    if (j == 15)
                                    {
                                        WiFiServer.StateOfThread = 1;
                                        WiFiServer.Msg = System.DateTime.Now + " Wersja DEMO tylko 15-produktów ....";
                                        break;
                                    }

                                string ilosc = dtProdukty.Rows[j]["ilosc"].ToString();
                                string cena = dtProdukty.Rows[j]["cena"].ToString();

                                // Decimal commas are turned into dots so the values can be used as
                                // SQL numeric literals; SqlNumber stores an empty one as null.
                                ilosc = ilosc.Replace(',', '.');
                                cena = cena.Replace(',', '.');

                                string nazwa = dtProdukty.Rows[j]["nazwa"].ToString();
                                string ean = dtProdukty.Rows[j]["ean"].ToString();
                                string pole1 = dtProdukty.Rows[j]["pole1"].ToString();
                                string pole2 = dtProdukty.Rows[j]["pole2"].ToString();
                                string pole3 = dtProdukty.Rows[j]["pole3"].ToString();
                                string symbol = dtProdukty.Rows[j]["symbol"].ToString();
                                // symbol has its quotes doubled here by hand and is not cut to 50
                                // characters like the fields below.
                                symbol = symbol.Replace("'", "''");

                                // Text fields are cut to their first 50 characters before the
                                // insert.
                                if (nazwa.Length > 50) nazwa = nazwa.Substring(0, 50);
                                if (ean.Length > 50) ean = ean.Substring(0, 50);
                                if (pole1.Length > 50) pole1 = pole1.Substring(0, 50);
                                if (pole2.Length > 50) pole2 = pole2.Substring(0, 50);
                                if (pole3.Length > 50) pole3 = pole3.Substring(0, 50);

                                db.SqlCmd("INSERT INTO pozycje (id, ean, nazwa, ilosc_gm, cena, status, pole1, pole2, pole3, symbol) values(" + IDDoc + ",'" + SqlText(ean) + "','" + SqlText(nazwa) + "'," + SqlNumber(ilosc) + "," + SqlNumber(cena) + ",0,'" + SqlText(pole1) + "','" + SqlText(pole2) + "','" + SqlText(pole3) + "','" + symbol + "')", DB.raldanexConn);
                            }
                        }
                    }
                    db.EndTransaction();
                }
                else
                {
                    try
                    {
                        // For a single rodzaj-3 base, the local document with the same name and
                        // its pozycje are removed, and the insert below recreates them from the
                        // current server rows. If no such document exists, the catch skips the
                        // deletes.
                        string nazwaDok = db.GetValueSQL("SELECT nazwa FROM bazy WHERE id = " + PIDBazy, DB.serverConn).ToString().Trim();
                        IDDoc = Convert.ToInt32(db.GetValueSQL("SELECT pid FROM dokumenty WHERE nazwa = '" + SqlText(nazwaDok) + "'", DB.raldanexConn));
                        db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + IDDoc, DB.raldanexConn);
                        db.SqlCmd("DELETE FROM pozycje WHERE id = " + IDDoc, DB.raldanexConn);
                    }
                    catch { }
                }
            }

            // Any PIDBazy other than -1 gets one new local document of kind rodzajBazy, filled
            // from the server's produkty rows for that base.
            if (PIDBazy != -1)
            {
                db.SqlCmd("INSERT INTO dokumenty (typ, nazwa, id_kontrahe, data, id_server, rodzaj, status) VALUES('" + SqlText(baza["typ"]) + "','" + SqlText(baza["nazwa"]) + "'," + (baza["id_kontrah"].ToString() == "" ? "null" : baza["id_kontrah"].ToString()) + ",'" + Convert.ToDateTime(baza["data"]).ToString("yyyy-MM-dd HH:mm") + "'," + baza["id"] + "," + rodzajBazy + ",'false')", DB.raldanexConn);
                // i counts the rows visited, skipped ones included, for the demo cap of 15; j only
                // indexes the table.
                int i = 0;

                IDDoc = Convert.ToInt32(db.GetValueSQL("SELECT max(pid) FROM dokumenty", DB.raldanexConn));
                using (DataTable dtProdukty = new DataTable())
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM produkty WHERE id=" + PIDBazy + " ORDER BY pid", DB.serverConn))
                    {
                        da.Fill(dtProdukty);
                    }
                    using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
                    {
                        using (SQLiteCommand com = new SQLiteCommand(DB.raldanexConn))
                        {
                            // The parameters are created once and only their values change per
                            // row: @p9 carries the document id and @p5 a status of 0, and ilosc
                            // and cena are bound from the original column values.
                            SQLiteParameter par1 = com.CreateParameter();
                            par1.ParameterName = "@p1"; par1.DbType = DbType.String; com.Parameters.Add(par1);
                            SQLiteParameter par2 = com.CreateParameter();
                            par2.ParameterName = "@p2"; par2.DbType = DbType.String; com.Parameters.Add(par2);
                            SQLiteParameter par3 = com.CreateParameter();
                            par3.ParameterName = "@p3"; par3.DbType = DbType.Decimal; com.Parameters.Add(par3);
                            SQLiteParameter par4 = com.CreateParameter();
                            par4.ParameterName = "@p4"; par4.DbType = DbType.Decimal; com.Parameters.Add(par4);
                            SQLiteParameter par5 = com.CreateParameter();
                            par5.ParameterName = "@p5"; par5.DbType = DbType.Int32; com.Parameters.Add(par5);
                            SQLiteParameter par6 = com.CreateParameter();
                            par6.ParameterName = "@p6"; par6.DbType = DbType.String; com.Parameters.Add(par6);
                            SQLiteParameter par7 = com.CreateParameter();
                            par7.ParameterName = "@p7"; par7.DbType = DbType.String; com.Parameters.Add(par7);
                            SQLiteParameter par8 = com.CreateParameter();
                            par8.ParameterName = "@p8"; par8.DbType = DbType.String; com.Parameters.Add(par8);
                            SQLiteParameter par9 = com.CreateParameter();
                            par9.ParameterName = "@p9"; par9.DbType = DbType.Int32; com.Parameters.Add(par9);
                            SQLiteParameter par10 = com.CreateParameter();
                            par10.ParameterName = "@p10"; par10.DbType = DbType.String; com.Parameters.Add(par10);

                            // tylkoMag comes from the server konfig and is read once for the whole
                            // loop.
                            bool tylkoMag = db.GetKonfigBool("tylkoMag", DB.serverConn);
                            
                            for (int j = 0; j < dtProdukty.Rows.Count; j++)
                            {
                                WiFiServer.IsRuning = true;
                                WiFiServer.DTEnd = DateTime.Now;

                                if (demo)
                                    if (i == 15)
                                    {
                                        WiFiServer.StateOfThread = 1;
                                        WiFiServer.Msg = System.DateTime.Now + " Wersja DEMO tylko 15-produktów ....";
                                        break;
                                    }
                                i++;

                                string ilosc = dtProdukty.Rows[j]["ilosc"].ToString();
                                string cena = dtProdukty.Rows[j]["cena"].ToString();
                                // With tylkoMag set, rows with zero, negative or empty stock are
                                // skipped. They still count toward the demo limit through i.
                                if (tylkoMag && (ilosc == "" || Convert.ToDecimal(ilosc) <= 0))
                                { }
                                else
                                {
                                    ilosc = ilosc.Replace(',', '.');
                                    cena = cena.Replace(',', '.');

                                    string nazwa = dtProdukty.Rows[j]["nazwa"].ToString();
                                    string ean = dtProdukty.Rows[j]["ean"].ToString();
                                    string pole1 = dtProdukty.Rows[j]["pole1"].ToString();
                                    string pole2 = dtProdukty.Rows[j]["pole2"].ToString();
                                    string pole3 = dtProdukty.Rows[j]["pole3"].ToString();

                                    if (nazwa.Length > 50) nazwa = nazwa.Substring(0, 50);
                                    if (ean.Length > 50) ean = ean.Substring(0, 50);
                                    if (pole1.Length > 50) pole1 = pole1.Substring(0, 50);
                                    if (pole2.Length > 50) pole2 = pole2.Substring(0, 50);
                                    if (pole3.Length > 50) pole3 = pole3.Substring(0, 50);

                                    par1.Value = nazwa;
                                    par2.Value = ean;
                                    par3.Value = dtProdukty.Rows[j]["ilosc"];
                                    par4.Value = dtProdukty.Rows[j]["cena"];
                                    par5.Value = 0;
                                    par6.Value = pole1;
                                    par7.Value = pole2;
                                    par8.Value = pole3;
                                    par9.Value = IDDoc;
                                    par10.Value = dtProdukty.Rows[j]["symbol"];

                                    // The target table is chosen per row: pozycje for rodzaj 3 and
                                    // towary for any other kind.
                                    com.CommandText = "INSERT INTO " + ((rodzajBazy == 3) ? "pozycje " : "towary ") + "(id, ean, nazwa, ilosc_gm, cena, status, pole1, pole2, pole3,symbol) values(@p9,@p2,@p1,@p3,@p4,@p5,@p6,@p7,@p8,@p10)";
                                    com.ExecuteNonQuery();
                                    if ((j % 50) == 0) Thread.Sleep(1);
                                }
                            }
                        }
                        sqTran.Commit();
                    }
                }
            }

            // Here the local jm table is emptied before the server copy is read, and the new rows
            // commit in one transaction.
            db.SqlCmd("DELETE FROM jm", DB.raldanexConn);
            using (DataTable dt = new DataTable())
            {
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM jm", DB.serverConn))
                {
                    da.Fill(dt);
                }

                using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
                {
                    using (SQLiteCommand com = new SQLiteCommand(DB.raldanexConn))
                    {
                        SQLiteParameter par1 = com.CreateParameter();
                        par1.ParameterName = "@p1"; par1.DbType = DbType.String; com.Parameters.Add(par1);
                        SQLiteParameter par2 = com.CreateParameter();
                        par2.ParameterName = "@p2"; par2.DbType = DbType.String; com.Parameters.Add(par2);
                        SQLiteParameter par3 = com.CreateParameter();
                        par3.ParameterName = "@p3"; par3.DbType = DbType.Decimal; com.Parameters.Add(par3);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            WiFiServer.IsRuning = true;
                            WiFiServer.DTEnd = DateTime.Now;
                            par1.Value = dt.Rows[i]["ean"].ToString();
                            par2.Value = dt.Rows[i]["nazwa"].ToString();
                            // mnoznik is bound as it comes from the server column, with no text
                            // conversion.
                            par3.Value = dt.Rows[i]["mnoznik"];
                            com.CommandText = "INSERT INTO jm (ean, nazwa, mnoznik) values(@p1,@p2,@p3)";
                            com.ExecuteNonQuery();
                            if ((i % 50) == 0) Thread.Sleep(1);
                        }
                    }
                    sqTran.Commit();
                }
            }

            // mag_dok is replaced the same way. Rows whose insert fails, such as one with an empty
            // id_mag that leaves the VALUES list short, are dropped by the catch.
            db.SqlCmd("DELETE FROM mag_dok", DB.raldanexConn);
            DataTable dtMagDok;
            dtMagDok = db.GetDTFromDB("SELECT * FROM mag_dok", DB.serverConn);
            using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand(DB.raldanexConn))
                {
                    for (int i = 0; i < dtMagDok.Rows.Count; i++)
                    {
                        try
                        {
                            command.CommandText = "INSERT INTO mag_dok (typ, id_mag) VALUES('" + SqlText(dtMagDok.Rows[i]["typ"]) + "'," + dtMagDok.Rows[i]["id_mag"] + ")";
                            command.ExecuteNonQuery();
                        }
                        catch { }
                    }
                }
                sqTran.Commit();
            }

            // Multi-codes are refreshed only for rodzaj 1. przelicznik has any comma turned into a
            // dot so that 1,5 becomes the literal 1.5, and the loop sleeps every 10 rows.
            if (rodzajBazy == 1)
            {
                db.SqlCmd("DELETE FROM wielokody", DB.raldanexConn);
                WiFiServer.IsRuning = true;

                using (DataTable dt = new DataTable())
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM wielo_kody", DB.serverConn))
                    {
                        da.Fill(dt);
                    }
                    using (SQLiteTransaction sqTran = DB.raldanexConn.BeginTransaction())
                    {
                        using (SQLiteCommand command = new SQLiteCommand(DB.raldanexConn))
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                WiFiServer.IsRuning = true;
                                WiFiServer.DTEnd = DateTime.Now;
                                command.CommandText = "INSERT INTO wielokody (ean, ean_dod, jm, przelicznik) VALUES('" + SqlText(dt.Rows[i]["ean"]) + "','" + SqlText(dt.Rows[i]["ean_dod"]) + "','" + SqlText(dt.Rows[i]["jm"]) + "'," + dt.Rows[i]["przelicznik"].ToString().Replace(',', '.') + ")";
                                command.ExecuteNonQuery();
                                if ((i % 10) == 0) Thread.Sleep(1);
                            }
                        }
                        sqTran.Commit();
                    }
                }
            }

            // wyslana marks bases as sent. For -1 the same conditions as the selection at the top
            // of the rodzaj-3 branch are used, and with neither ERP flag every base is marked.
            if (PIDBazy != -1)
            {
                db.SqlCmd("UPDATE bazy SET wyslana = 1 WHERE id=" + PIDBazy, DB.serverConn);
            }
            else
            {
                if (!WiFiServer.optima && !WiFiServer.subiekt)
                {
                    db.SqlCmd("UPDATE bazy SET wyslana = 1", DB.serverConn);
                }
                if (WiFiServer.optima)
                {
                    db.SqlCmd("UPDATE bazy SET wyslana = 1 WHERE status = 1", DB.serverConn);
                }

                if (WiFiServer.subiekt)
                {
                    db.SqlCmd("UPDATE bazy SET wyslana = 1 WHERE rodzaj = 4", DB.serverConn);
                  }
            
            }

            // For a server rodzaj of 2, the base and its products are deleted from the server once
            // copied. With PIDBazy -1 baza has no usable row and the catch leaves 0.
            int bazRodzaj = 0;
            try {
                bazRodzaj = (int)baza["rodzaj"];
            } catch { }

            if (bazRodzaj == 2)
            {
                db.SqlCmd("DELETE FROM produkty WHERE id=" + PIDBazy, DB.serverConn);
                db.SqlCmd("DELETE FROM bazy WHERE id=" + PIDBazy, DB.serverConn);
            }

            return true;
        }


        /// <summary>
        /// Sends finished documents from raldanex to the server: all documents of the configured
        /// rodzaj when pidDoc is 0, otherwise the one document. Each document with items becomes a
        /// new server dokumenty row with poz_dok and opakowania rows and is then deleted locally. A
        /// single rodzaj-1 document skips that copy, and its new or changed articles go to produkty
        /// through NewArticle. New multi-codes are then pushed, signals raised, and the three
        /// outcome flags stored in static DB fields.
        /// </summary>
        public bool ExportDoc(int pidDoc)
        {
            bool nowe_d = false;
            bool newKomplet = false;
            bool newArticle = false;
            int IDSer;

            WiFiServer.IsRuning = true;
            WiFiServer.DTEnd = DateTime.Now;

            string strSQL;
            int rodzaj = 0;

            // For pidDoc 0 the kind to export comes from the server's rodzaj option.
            if (pidDoc == 0)
            {
                rodzaj = db.GetKonfigInt("rodzaj", DB.serverConn);
            }
            
            if (pidDoc == 0)
            {
                strSQL = "SELECT * FROM dokumenty WHERE rodzaj = " + rodzaj;
            }
            else
            {
                strSQL = "SELECT * FROM dokumenty WHERE pid = " + pidDoc;
            }

            DataTable dtDokumenty = db.GetDTFromDB(strSQL, DB.raldanexConn);

            WiFiServer.IsRuning = true;
            WiFiServer.DTEnd = DateTime.Now;

            bool inv = false;
            string strSQL2 = "";

            // With pidDoc 0 the joins fetch the items and packages of all documents of that kind
            // at once, and each document takes its share by Select below; with a pidDoc only that
            // document's rows are read.
            if (pidDoc == 0)
            {
                if (rodzaj == 2)
                {
                    strSQL = "SELECT * FROM dokumenty INNER JOIN pozycje ON dokumenty.pid = pozycje.id WHERE (dokumenty.rodzaj = " + rodzaj + ") ORDER BY pozycje.pid";
                    strSQL2 = "SELECT * FROM dokumenty INNER JOIN opakowania ON dokumenty.pid = opakowania.pid_dok WHERE (dokumenty.rodzaj = " + rodzaj + ") ORDER BY opakowania.pid";
                }
                else
                {
                    strSQL = "SELECT * FROM dokumenty INNER JOIN pozycje ON dokumenty.pid = pozycje.id WHERE (dokumenty.rodzaj = " + rodzaj + ") ORDER BY pozycje.pid";
                    strSQL2 = "SELECT * FROM dokumenty INNER JOIN opakowania ON dokumenty.pid = opakowania.pid_dok WHERE (dokumenty.rodzaj = " + rodzaj + ") ORDER BY opakowania.pid";
                }
            }
            else
            {
                // inv is true only for a single rodzaj-1 document, which skips the copy loop and
                // goes straight to the article step.
                inv = (Convert.ToInt32(db.GetValueSQL("SELECT rodzaj FROM dokumenty WHERE pid = " + pidDoc, DB.raldanexConn)) == 1);
                strSQL = "SELECT * FROM pozycje WHERE id = " + pidDoc + " ORDER BY pid";
                strSQL2 = "SELECT * FROM opakowania WHERE pid_dok = " + pidDoc + " ORDER BY pid";
            }
            
            if (!inv)
            {
                DataTable dtPozycje = db.GetDTFromDB(strSQL, DB.raldanexConn);
                DataTable dtOpakowania = db.GetDTFromDB(strSQL2, DB.raldanexConn);
                String nazwaTerminala = db.GetKonfigStr("terminal", DB.serverConn);
                // nr_paczki is one above the highest number this terminal already has on the
                // server, or 1 when it has none; a maximum of 41 gives 42, and every document in
                // this call shares it.
                Object nr_paczki = db.GetValueSQL("SELECT MAX(nr_paczki) FROM dokumenty WHERE nazwa_terminal='" + SqlText(nazwaTerminala) + "'", DB.serverConn);

                if (nr_paczki == DBNull.Value || nr_paczki == null)
                    nr_paczki = 1;
                else
                    nr_paczki = (int)nr_paczki + 1;

                for (int i = 0; i < dtDokumenty.Rows.Count; i++)
                {
                    WiFiServer.IsRuning = true;
                    WiFiServer.DTEnd = DateTime.Now;
                    DataRow[] pw = dtPozycje.Select("id=" + SqlNumber(dtDokumenty.Rows[i]["pid"]));
                    DataRow[] dw = dtOpakowania.Select("pid_dok=" + SqlNumber(dtDokumenty.Rows[i]["pid"]));

                    // A document with no items is left in raldanex untouched and is not sent.
                    if (pw.Length == 0)
                    {

                    }
                    else
                    {
                        // A rodzaj-3 document replaces any server document of the same name,
                        // together with its poz_dok and opakowania rows. When no such name exists,
                        // the cast throws and the catch skips the deletes.
                        if (Convert.ToInt32(dtDokumenty.Rows[i]["rodzaj"]) == 3)
                        {
                            newKomplet = true;
                            try
                            {
                                IDSer = (int)db.GetValueSQL("SELECT pid FROM dokumenty WHERE nazwa = '" + SqlText(dtDokumenty.Rows[i]["nazwa"]) + "'", DB.serverConn);
                                db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + IDSer, DB.serverConn);
                                db.SqlCmd("DELETE FROM poz_dok WHERE id = " + IDSer, DB.serverConn);
                                db.SqlCmd("DELETE FROM opakowania WHERE pid_dok = " + IDSer, DB.serverConn);
                            }
                            catch { }
                        }
                        else
                        {
                            nowe_d = true;
                        }

                        String kompletacjaId = "0";

                        try
                        {
                            // id_bazy_api of the source base on the server; a blank value or a
                            // failed lookup leaves "0", which goes into the insert unquoted.
                            kompletacjaId = db.GetValueSQL("SELECT id_bazy_api FROM bazy WHERE id = " + SqlNumber(dtDokumenty.Rows[i]["id_server"]), DB.serverConn).ToString().Trim();
                            if (kompletacjaId == "") kompletacjaId = "0";

                        }
                        catch { }

                        int kompletacjaKon = 0;
                        // For rodzaj 2 the local contractor pid is mapped to the server's pid by
                        // matching NIP, because the local kontrahenci rows were created with only
                        // name and NIP. Other kinds pass the stored id through, and a null leaves
                        // 0.
                        if ((int)dtDokumenty.Rows[i]["rodzaj"] == 2)
                        {
                            try
                            {
                                kompletacjaKon = (int)dtDokumenty.Rows[i]["id_kontrahe"];
                            }
                            catch { }

                            if (kompletacjaKon > 0)
                            {
                                try
                                {
                                    String nip = db.GetValueSQL("SELECT nip FROM kontrahenci WHERE pid = " + kompletacjaKon, DB.raldanexConn).ToString();
                                    kompletacjaKon = (int)db.GetValueSQL("SELECT pid FROM kontrahenci WHERE nip = '" + SqlText(nip) + "'", DB.serverConn);
                                }
                                catch { }
                            }
                        }
                        else
                        {
                            try
                            {
                                kompletacjaKon = (int)dtDokumenty.Rows[i]["id_kontrahe"];
                            }
                            catch { }
                        }

                        // kompletacja is 'true' only for rodzaj 3, a contractor id of 0 becomes
                        // null, and a blank id_mag becomes 0.
                        db.SqlCmd("INSERT INTO dokumenty (nazwa, nr_paczki, nazwa_terminal, data, id_bazy, id_bazy_api, kompletacja, typ, id_kontrah, id_mag) VALUES('" + SqlText(dtDokumenty.Rows[i]["nazwa"]) + "'," + nr_paczki + ",'" + SqlText(nazwaTerminala) + "','" + Convert.ToDateTime(dtDokumenty.Rows[i]["data"]).ToString("yyyy-MM-dd HH:mm") + "'," + SqlNumber(dtDokumenty.Rows[i]["id_server"]) + "," + kompletacjaId + "," + (Convert.ToInt32(dtDokumenty.Rows[i]["rodzaj"]) == 3 ? "'true'" : "'false'") + ",'" + SqlText(dtDokumenty.Rows[i]["typ"]) + "'," + (kompletacjaKon == 0 ? "null" : kompletacjaKon.ToString()) + "," + (dtDokumenty.Rows[i]["id_mag"].ToString() == "" ? "0" : SqlNumber(dtDokumenty.Rows[i]["id_mag"])) + ")", DB.serverConn);
                        // @@identity gives the id the server assigned to the row just inserted; it
                        // becomes the id of every poz_dok row and the pid_dok of every opakowania
                        // row below.
                        IDSer = Convert.ToInt32(db.GetValueSQL("SELECT @@identity FROM dokumenty", DB.serverConn));
                        // Items and packages commit together in one server transaction, and the
                        // local rows are deleted only after Commit succeeds.
                        using (SqlCeTransaction sqlceTran = DB.serverConn.BeginTransaction())
                        {
                            using (SqlCeCommand command = new SqlCeCommand("", DB.serverConn))
                            {
                                for (int j = 0; j < pw.Length; j++)
                                {
                                    WiFiServer.IsRuning = true;
                                    WiFiServer.DTEnd = DateTime.Now;

                                    String ilosc = SqlNumber(pw[j]["ilosc_skan"]);
                                    String cena = SqlNumber(pw[j]["cena"]);

                                    String ilosc_gm = SqlNumber(pw[j]["ilosc_gm"]);

                                    String nazwa;
                                    // In the joined rows the item's name arrives as nazwa1 because
                                    // dokumenty already supplies nazwa; the single-document query
                                    // has no nazwa1 column, so the catch reads nazwa.
                                    try
                                    {
                                        nazwa = pw[j]["nazwa1"].ToString();
                                    }
                                    catch
                                    {
                                        nazwa = pw[j]["nazwa"].ToString();
                                    }

                                    // Quotes are removed from the EAN rather than doubled, and it
                                    // is then cut to 50 characters.
                                    string ean = pw[j]["ean"].ToString().Replace("'", "");
                                    if (ean.Length > 50) ean = ean.Substring(0, 50);

                                    command.CommandText = "INSERT INTO poz_dok (ean , ilosc, cena, id, pole1, pole2, pole3, jm, nazwa, ilosc_gm, symbol) VALUES('" + ean + "'," + ilosc + "," + cena + "," + IDSer + ",'" + SqlText(pw[j]["pole1"]) + "','" + SqlText(pw[j]["pole2"]) + "','" + SqlText(pw[j]["pole3"]) + "','" + SqlText(pw[j]["jm"]) + "','" + SqlText(nazwa) + "'," + ilosc_gm + ",'" + pw[j]["symbol"].ToString().Replace("'", "''") + "')";
                             
                                    command.ExecuteNonQuery();

                                    if ((i % 20) == 0) Thread.Sleep(1);
                                    if (i % 3000 == 0 && i > 0) Thread.Sleep(5000);
                                }
                            }

                            using (SqlCeCommand command = new SqlCeCommand("", DB.serverConn))
                            {
                                for (int j = 0; j < dw.Length; j++)
                                {
                                    WiFiServer.IsRuning = true;
                                    WiFiServer.DTEnd = DateTime.Now;

                                    string ean = dw[j]["ean"].ToString().Replace("'", "");
                                    if (ean.Length > 50) ean = ean.Substring(0, 50);

                                    command.CommandText = "INSERT INTO opakowania (ean , pid_dok) VALUES('" + ean + "'," + IDSer + ")";
                                    command.ExecuteNonQuery();
                                    if ((i % 20) == 0) Thread.Sleep(1);
                                    if (i % 3000 == 0 && i > 0) Thread.Sleep(5000);
                                }
                            }
                            sqlceTran.Commit();
                        }
                        // After the commit, the document's items, packages and header are removed
                        // from raldanex so they are not sent twice.
                        db.SqlCmd("DELETE FROM pozycje WHERE id = " + SqlNumber(dtDokumenty.Rows[i]["pid"]), DB.raldanexConn);
                        db.SqlCmd("DELETE FROM opakowania WHERE pid_dok = " + SqlNumber(dtDokumenty.Rows[i]["pid"]), DB.raldanexConn);
                        db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + SqlNumber(dtDokumenty.Rows[i]["pid"]), DB.raldanexConn);
                    }
                }
            }
            strSQL = "";
            int IDDokt = 0;
            if (inv)
            {
                IDDokt = pidDoc;
            }
            else
            {
                try
                {
                    // Without inv, the article step uses the local rodzaj-1 document if there is
                    // one; when none is found or the value cannot be converted, IDDokt stays 0 and
                    // the step is skipped.
                    IDDokt = Convert.ToInt32(db.GetValueSQL("SELECT pid FROM dokumenty WHERE rodzaj = 1", DB.raldanexConn));
                }
                catch { }
            }

            if (IDDokt > 0)
            {
                // extraBaza picks whether changed articles sit in pozycje or in towary; status 1
                // or 2 marks the rows to send.
                if (db.GetKonfigBool("extraBaza", DB.serverConn))
                    strSQL = "SELECT * FROM pozycje WHERE status = 1 OR status = 2";
                else
                    strSQL = "SELECT * FROM towary WHERE status = 1 OR status = 2";

                // The document's id_server is the server base id, which NewArticle stores negated.
                int pid_baza_gm = Convert.ToInt32(db.GetValueSQL("SELECT id_server FROM dokumenty WHERE pid = " + IDDokt, DB.raldanexConn));
                dtDokumenty = db.GetDTFromDB(strSQL, DB.raldanexConn);
                // After the rows are sent they are removed from pozycje, or in towary reset to
                // status 0 for this document only, so the next pass does not send them again.
                if (NewArticle(pid_baza_gm, dtDokumenty))
                {
                    newArticle = true;
                    if (db.GetKonfigBool("extraBaza", DB.serverConn))
                        db.SqlCmd("DELETE FROM pozycje WHERE status = 1 OR status = 2", DB.raldanexConn);
                    else
                        db.SqlCmd("UPDATE towary SET status = 0 WHERE (status = 1 OR status = 2) AND id = " + IDDokt, DB.raldanexConn);
                }
            }

            // Local multi-codes with jm 'nowy' are copied to the server's wielo_kody with id 0,
            // and their jm is then cleared so each is sent once.
            DataTable dtWKod = db.GetDTFromDB("SELECT * FROM wielokody WHERE jm = 'nowy'", DB.raldanexConn);

            for (int i = 0; i < dtWKod.Rows.Count; i++)
            {
                db.SqlCmd("INSERT INTO wielo_kody (ean, ean_dod, id) VALUES('" + SqlText(dtWKod.Rows[i]["ean"]) + "','" + SqlText(dtWKod.Rows[i]["ean_dod"]) + "',0)", DB.serverConn);
                db.SqlCmd("UPDATE wielokody SET jm = '' WHERE pid = " + SqlNumber(dtWKod.Rows[i]["pid"]), DB.raldanexConn);
            }
            // With automatic documents, the subiekt flag and a logged-in session, the gm session
            // is asked to handle new multi-codes with the helper.
            if (WiFiServer.Main.autoDokumenty && WiFiServer.subiekt && WiFiServer.gm_zalogowany)
                WiFiServer.Main.gm.NoweWielokody(db);

            // The ST API is told about new articles only when NewArticle inserted at least one
            // row.
            if (newArticle)
            {
                API_ServerTerm.NoweTowary Sig = WiFiServer.Main.ST.NoweTowary();
                Sig.NewObject(WiFiServer.Main.ost);
            }

            // Documents are signalled when a plain document or a rodzaj-3 document was sent in
            // this call.
            if (nowe_d | newKomplet)
            {
                API_ServerTerm.Dokumenty Sig = WiFiServer.Main.ST.Dokumenty();
                Sig.NewObject(WiFiServer.Main.ost);
            }
            // The outcome flags are left in static DB fields for code outside this method to read.
            DB.newArticle = newArticle;
            DB.nowe_d = nowe_d;
            DB.newKomplet = newKomplet;
            return true;
        }

        /// <summary>
        /// Keeps the konfig table in step between both stores over a second server connection
        /// opened here. With pidBazy 0 the server's toServer options are replaced by raldanex's;
        /// with pidBazy above 0 the pole1 to pole3 values come from that base's konfig_bazy row. In
        /// every case raldanex's fromServer options are then replaced by the server's, and the
        /// dataInstalacji value is checked last.
        /// </summary>
        public void SetKonfig(int pidBazy)
        {
            DB serverDb = new DB();
            SqlCeConnection sqlServerConn = null;
            // Uses its own DB object and connection rather than DB.serverConn; this connection is
            // closed at the end of the method.
            serverDb.OpenDB(out sqlServerConn);

            if (pidBazy == 0)
            {
                this.db.SqlCmd("DELETE FROM konfig WHERE typ = 'toServer'",sqlServerConn);

                using (DataTable dt = new DataTable())
                {
                    using (SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT * FROM konfig WHERE typ = 'toServer'", DB.raldanexConn))
                        da.Fill(dt);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Rows[i]["typ"].ToString() == "fromServer") continue;
                        this.db.SqlCmd("INSERT INTO konfig (opcja, wartosc, typ) values('" + SqlText(dt.Rows[i]["opcja"]) + "','" + SqlText(dt.Rows[i]["wartosc"]) + "','" + SqlText(dt.Rows[i]["typ"]) + "')",sqlServerConn);
                    }
                }
            } 
   
            if (pidBazy > 0)
            {
                DataRow dr = db.GetDR("SELECT * FROM konfig_bazy WHERE nr_bazy = " + pidBazy, sqlServerConn);
                if (dr != null)
                {
                        // When Szablony_baz.IfJMDodat returns true for a field number, that pole
                        // value is blanked; otherwise it takes p1, p2 or p3 from the konfig_bazy
                        // row.
                        db.SqlCmd("update konfig set wartosc = '" + (Szablony_baz.IfJMDodat(pidBazy, 1) ? "" : SqlText(dr["p1"])) + "' where opcja = 'pole1'", sqlServerConn);
                        db.SqlCmd("update konfig set wartosc = '" + (Szablony_baz.IfJMDodat(pidBazy, 2) ? "" : SqlText(dr["p2"])) + "' where opcja = 'pole2'", sqlServerConn);
                        db.SqlCmd("update konfig set wartosc = '" + (Szablony_baz.IfJMDodat(pidBazy, 3) ? "" : SqlText(dr["p3"])) + "' where opcja = 'pole3'", sqlServerConn);
                }
            }
            this.db.SqlCmd("DELETE FROM konfig WHERE typ = 'fromServer'",DB.raldanexConn);

            using (DataTable dt = new DataTable())
            {
                using (SqlCeDataAdapter da = new SqlCeDataAdapter("SELECT * FROM konfig WHERE typ = 'fromServer'", sqlServerConn))
                    da.Fill(dt);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["typ"].ToString() == "toServer") continue;
                    this.db.SqlCmd("INSERT INTO konfig (opcja, wartosc, typ) values('" + SqlText(dt.Rows[i]["opcja"]) + "','" + SqlText(dt.Rows[i]["wartosc"]) + "','" + SqlText(dt.Rows[i]["typ"]) + "')", DB.raldanexConn);
                }
            }

            try
            {
                // The stored value is run through Code and read as a pl-PL date. If today is more
                // than 7 days after or before it (day 0 stored, today day 8), or it does not
                // parse, it is replaced by the fixed marker string. An empty value or the marker
                // itself is left alone, and any other failure is swallowed.
                string dd = this.db.GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'dataInstalacji'",DB.raldanexConn).ToString();

                if (dd != "" && dd != "@25<=!w\u00AD04")
                {
                    string tx = Code(dd);
                    CultureInfo cultureInfo = new CultureInfo("pl-PL");
                    try
                    {
                        DateTime dt = Convert.ToDateTime(tx, cultureInfo);
                        int dc = 7;
                         if (DateTime.Today > dt.AddDays(dc) || DateTime.Today < dt.AddDays(-dc))
                            this.db.SqlCmd("UPDATE konfig SET wartosc = '@25<=!w\u00AD04' WHERE opcja = 'dataInstalacji'", DB.raldanexConn);
                    }
                    catch
                    {
                        this.db.SqlCmd("UPDATE konfig SET wartosc = '@25<=!w\u00AD04' WHERE opcja = 'dataInstalacji'", DB.raldanexConn);
                    }
                }
            }
            catch { }

    
            sqlServerConn.Close();
        }

        /// <summary>
        /// Packs the base list for a client into a byte array of 93-byte records, a base id, an
        /// item count, a sent flag and a kind each, plus an optional contractor record. NumRec is
        /// the number of bases found, NumBytes the bytes actually written, which is less than the
        /// buffer when bases are skipped. Integers are written in the machine's byte order by
        /// BitConverter.
        /// </summary>
        public byte[] GetArticleDB(out int NumRec, out int NumBytes)
        {
            NumRec = 0;
            NumBytes = 0;
            byte[] Source;
            byte[] strBytes = new byte[20];

            // Returns null, with both counts 0, when the server store cannot be opened.
            if (!db.OpenDB(out DB.serverConn)) return null;
            

            // The inner join gives one row per base that has at least one product, with that
            // product count as ile_poz.
            DataTable dtBazy = db.GetDTFromDB("SELECT COUNT(produkty.pid) AS ile_poz, bazy.id_bazy_api, bazy.nazwa, bazy.id, bazy.wyslana, bazy.rodzaj FROM bazy INNER JOIN produkty ON bazy.id = produkty.id GROUP BY bazy.id_bazy_api, bazy.nazwa, bazy.id, bazy.wyslana, bazy.rodzaj", DB.serverConn);

            // Each record is 4 + 80 + 4 + 1 + 4 = 93 bytes, so 3 bases give a 372-byte buffer, one
            // record of it spare for contractors.
            NumRec = dtBazy.Rows.Count;
            // 93 bytes a record, the contractor record included
            Source = new byte[(NumRec + 1) * 93];

            int ilePozycji = 0;

            // With neither ERP flag and no bases, a single byte 1 is returned with NumBytes 1.
            if (!WiFiServer.subiekt && !WiFiServer.optima && NumRec == 0)
            {
                Source[0] = 1;
                NumBytes = 1;
                return Source;
            }

            int licznik = 0;

            UnicodeEncoding ue = new UnicodeEncoding();

            for (int i = 0; i < NumRec; i++)
            {

                // With an ERP session the count comes from the ERP when the base's odswiezanie
                // flag is set, and otherwise from ile_poz. Without one, the ST API is asked to
                // refresh all articles, and its wait result is used, falling back to ile_poz when
                // negative.
                if (WiFiServer.optima_zaloguj || WiFiServer.gm_zalogowany)
                {
                    bool odswiezanie = false;
                    try

                    {
                        odswiezanie = (bool)db.GetValueSQL("SELECT odswiezanie FROM konfig_bazy WHERE nr_bazy = " + dtBazy.Rows[i]["id"]);
                    }
                    catch { }

                    ilePozycji = 0;
                    if (WiFiServer.optima)
                    {
                        if (odswiezanie == true)
                        {
                            ilePozycji = Optima.CountRecordInGM((int)dtBazy.Rows[i]["id"]);
                            db.OpenDB();
                        }

                        if(ilePozycji == 0) ilePozycji = (int)dtBazy.Rows[i]["ile_poz"];

                    }
                    else {
                        if (odswiezanie == true) ilePozycji = WiFiServer.Main.gm.CountRecordInGM((int)dtBazy.Rows[i]["id"]);
                        if (ilePozycji == 0) ilePozycji = (int)dtBazy.Rows[i]["ile_poz"];
                    }                    
                }
                else
                {
                    BazyTow Baza = WiFiServer.Main.ST.BazyTow();
                    
                    int pidBazy = 0;
                    ilePozycji = 0;

                    try
                    {
                        pidBazy = (int)dtBazy.Rows[i]["id_bazy_api"];
                    }
                    catch 
                    { 
                        // A missing id_bazy_api sets -1, which skips the API call and falls back
                        // to ile_poz below.
                        ilePozycji = -1;
                    }

                    if (ilePozycji == 0)
                    {                
                        Baza.GetArticleFromGM(pidBazy, BazyTow.CoOdswiezyc.WszystkieTowary, WiFiServer.Main.ost);
                        ilePozycji = Baza.WaitForGM(ApiOrderForGM.Wait_3_5_sec, WiFiServer.Main.ost);
                    }

                    if (ilePozycji < 0) ilePozycji = (int)dtBazy.Rows[i]["ile_poz"];    
                }

              

                // sprawdzanie czy jest dokument inwentaryzacyjny i czy są pozycje do zinwenaryzowania
                Object pid_dok = null;
                // pid_dok first holds the base's kompletacja document; it is then reused for one
                // of that document's items whose scanned quantity differs from ilosc_gm or is
                // null.
                pid_dok = db.GetValueSQL("SELECT dokumenty.pid FROM dokumenty, bazy WHERE dokumenty.kompletacja = 'true' AND dokumenty.id_bazy = bazy.id AND bazy.id = " + dtBazy.Rows[i]["id"]); ;
                int pidDok = 0;
                //podliczanie niezinowentaryzowanych pozycji

                if (pid_dok != null && pid_dok != DBNull.Value)
                {
                    pidDok = (int)pid_dok;
                    pid_dok = db.GetValueSQL("SELECT poz_dok.pid FROM poz_dok WHERE poz_dok.id = " + pidDok + " AND ((poz_dok.ilosc <> poz_dok.ilosc_gm) OR (poz_dok.ilosc IS NULL))");
                }

                // jeżeli wystąpił dokument inwentaryzacyjny wysyłamy tylko pozycje z dokumentu
                // jeżeli nie wyślemy jeszcze raz całą bazę
                if (pidDok > 0 && (pid_dok == null || pid_dok == DBNull.Value))
                {
                    // A base with a kompletacja document but no outstanding items is left out of
                    // the buffer, though NumRec still counts it.
                    continue;
                }

                Buffer.BlockCopy(BitConverter.GetBytes((int)dtBazy.Rows[i]["id"]), 0, Source, licznik, 4);
                licznik += 4;

                // The name is trimmed and padded to 40 characters, which UnicodeEncoding turns
                // into 80 bytes; for a longer name only the first 80 bytes are copied.
                String nazwa = dtBazy.Rows[i]["nazwa"].ToString().Trim().PadRight(40, ' ');
                strBytes = ue.GetBytes(nazwa);
                Buffer.BlockCopy(strBytes, 0, Source, licznik, 80);
                licznik += 80;

                Buffer.BlockCopy(BitConverter.GetBytes(ilePozycji), 0, Source, licznik, 4);
                licznik += 4;

                byte wyslana = (bool)dtBazy.Rows[i]["wyslana"] ? (byte)1 : (byte)0;
                // Only the first byte of the Int16 is copied, which on a little-endian machine
                // holds the 0 or 1.
                Buffer.BlockCopy(BitConverter.GetBytes((Int16)wyslana), 0, Source, licznik, 1);
                licznik++;

                int rodzaj = ConverRodzaj(dtBazy.Rows[i]["rodzaj"]);
                Buffer.BlockCopy(BitConverter.GetBytes(rodzaj), 0, Source, licznik, 4);
                licznik += 4;
            }

            int ile_kontrahentow = Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pid) FROM kontrahenci", DB.serverConn));
            bool niePoberzKontrahentow = db.GetKonfigBool("niePoberzKontrahentow");
            db.CloseDB();

            // The contractor record has id 0, the name Kontrahenci and kind 5. It is written when
            // contractors are allowed and either an ERP flag is on or the server holds
            // contractors; with an ERP flag the count comes from the ERP instead.
            if (!niePoberzKontrahentow)
            {
                if (WiFiServer.subiekt || WiFiServer.optima || ile_kontrahentow > 0)
                {
                                           
                    int id = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes(id), 0, Source, licznik, 4);
                    licznik += 4;

                    String nazwa = "Kontrahenci";
                    nazwa = nazwa.PadRight(40, ' ');
                    strBytes = ue.GetBytes(nazwa);
                    Buffer.BlockCopy(strBytes, 0, Source, licznik, 80);
                    licznik += 80;

                    if (WiFiServer.subiekt || WiFiServer.optima)
                    {
                         if (WiFiServer.Main.gm != null)
                        {
                            ile_kontrahentow = WiFiServer.Main.gm.CountRecordInKontrahe();
                        }
                        else
                        {
                            ile_kontrahentow = Optima.CountRecordInKontrahe();
                        }
                    }
                          

                    Buffer.BlockCopy(BitConverter.GetBytes(ile_kontrahentow), 0, Source, licznik, 4);
                    licznik += 4;

                    byte wyslana = 0;
                    Buffer.BlockCopy(BitConverter.GetBytes((Int16)wyslana), 0, Source, licznik, 1);
                    licznik++;

                    int rodzaj = 5;
                    Buffer.BlockCopy(BitConverter.GetBytes(rodzaj), 0, Source, licznik, 4);
                    licznik += 4;

                }
            }
            NumBytes = licznik;
            return Source;
        }

      

        /// <summary>
        /// Maps a server base rodzaj to the local kind: 1, 2 and 3 all give 1, 4 gives 3, 5 stays
        /// 5, and any other value gives 0. A value Convert.ToInt32 cannot handle also gives 0,
        /// which ImportArt replaces with the konfig rodzaj.
        /// </summary>
        private int ConverRodzaj(object rodzajBazy)
        {
            int rodzajBazyRALDANEX;

            try
            {
                switch (Convert.ToInt32(rodzajBazy))
                {
                    case 1:
                        rodzajBazyRALDANEX = 1;
                        break;
                    case 3:
                        rodzajBazyRALDANEX = 1;
                        break;
                    case 2:
                        rodzajBazyRALDANEX = 1;
                        break;
                    case 4:
                        rodzajBazyRALDANEX = 3; //dok
                        break;
                    case 5:
                        rodzajBazyRALDANEX = 5;//komplet;
                        break;
                    default:
                        rodzajBazyRALDANEX = 0;
                        break; ;
                }
            }
            catch
            {
                return 0;
            }

            return rodzajBazyRALDANEX;
        }

        /// <summary>
        /// Inserts each row of dt into the server's produkty with id set to minus the base id, so
        /// base 12 gives id -12, which MakeDB later finds with id &lt;= 0. Returns true when at
        /// least one row was inserted and false for an empty table; status is copied as it is.
        /// </summary>
        private bool NewArticle(int pid_bazy_gm, DataTable dt)
        {
            bool flaga = false;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                String ean = dt.Rows[i]["ean"].ToString().Replace("'", "");
                if (ean.Length > 50) ean = ean.Substring(0, 50);

                db.SqlCmd("INSERT INTO produkty (ean, nazwa , cena, id, pole1, pole2, pole3, ilosc,symbol,status) VALUES('" + ean + "','" + SqlText(dt.Rows[i]["nazwa"]) + "'," + SqlNumber(dt.Rows[i]["cena"]) + "," + (-pid_bazy_gm) + ",'" + SqlText(dt.Rows[i]["pole1"]) + "','" + SqlText(dt.Rows[i]["pole2"]) + "','" + SqlText(dt.Rows[i]["pole3"]) + "'," + SqlNumber(dt.Rows[i]["ilosc_gm"]) + ",'" + dt.Rows[i]["symbol"].ToString().Replace("'", "''") + "'," + SqlNumber(dt.Rows[i]["status"]) + ")", DB.serverConn);

                flaga = true;
            }

            return flaga;
        }

        /// <summary>
        /// Doubles single quotes so the text fits inside a quoted SQL literal; null or DBNull
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Produces an unquoted numeric literal. A blank value gives null, and a comma is read as
        /// the decimal point, so "12,50" becomes 12.50. Text that is not a number makes
        /// decimal.Parse throw.
        /// </summary>
        private static string SqlNumber(object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            if (text == "") return "null";
            return decimal.Parse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Toggles one bit of each character's low byte, cycling by position: character 0 flips the
        /// bit of value 1, character 1 the bit of value 2, and character 8 starts again at value 1.
        /// Running it twice returns the input for characters below 256; higher characters lose
        /// their upper byte in the cast.
        /// </summary>
        private string Code(string data)
        {
            string wynik = "";
            for (byte i = 0; i < data.Length; i++)
            {
                byte B = (byte)data[i];
                NegBit(ref B, (byte)((i % 8) + 1));
                wynik += ((char)B).ToString();
            }

            return wynik;
        }


        /// <summary>
        /// N counts from 1, and N = 0 changes nothing. Subtracting the bit when it is set and
        /// adding it when clear toggles it: B = 5 with N = 1 gives 4, and B = 4 with N = 1 gives 5.
        /// </summary>
        private void NegBit(ref byte B, byte N)
        {
            byte[] p = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };
            if (N == 0) return;
            if ((B & p[N - 1]) > 0) B -= p[N - 1]; else B += p[N - 1];
        }
    }
}
