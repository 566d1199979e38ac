/*
 * Collects documents from the local SQL Server CE tables and hands them to overrides that issue
 * them in a warehouse program. MakeAutoDokuments works out, for each document not in the trash,
 * its type, source and target warehouse, price number and contractor from the settings and from
 * the tables. It then calls MakeDokument, which reads the header and items and sends them by type
 * to MakeRWPW, INWcz or MakeDok. A result above -1 leads to the local document being removed.
 * MakeDocuments separately fills the shared dokumenty list. The virtual members here return false,
 * null, 0, "" or -1 until a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

namespace ServerWiFi
{
    /// <summary>
    /// Klasa bazowa programu magazynowego (GM). Adaptery nadpisują metody wirtualne.
    /// </summary>
    public abstract class GM
    {
        public string nazwaGM = "";
        public bool podzialCen;
        public bool tworzenieDokumentow;
        /// <summary>
        /// Connection and login values kept for subclasses; nothing in this class reads or writes
        /// them.
        /// </summary>
        protected string nazwaSerwera = "";
        protected string nazwaBazy = "";
        protected string nazwaOperatora = "";
        protected string hasloOperatora = "";
        protected string nazwaUzytkownika = "";
        protected string nazwaUzytkownikaHaslo = "";
        protected bool nazwaAuten;

        /// <summary>
        /// Dokument z kolektora czekający na wystawienie w GM
        /// </summary>
        public class Document
        {
            /// <summary>
            /// Local dokumenty.pid, the key MakeDocuments uses to skip documents it has already
            /// listed.
            /// </summary>
            public int pid;
            public string typ;
            public int id_mag;
            /// <summary>
            /// 0 when the query gave NULL, for example when the LEFT JOIN found no contractor row.
            /// </summary>
            public int id_kontrah;
            public List<DocItem> pozycje = new List<DocItem>();
            public bool zrobiony;
        }

        public class DocItem
        {
            public string symbol;
            public decimal ilosc;
        }

        /// <summary>
        /// Grows across calls. MakeDocuments only appends to it and nothing here removes entries,
        /// so a document already listed keeps the items read the first time.
        /// </summary>
        public List<Document> dokumenty = new List<Document>();

        /// <summary>
        /// Buduje listę dokumentów z tabel dokumenty/poz_dok, dopisując tylko nowe
        /// </summary>
        public void MakeDocuments()
        {
            DB baza = new DB();
            // If OpenDB fails, the method returns and the list stays as it was.
            if (!baza.OpenDB()) return;
            // id_kontrah: the ERP's id of the contractor (kontrahenci.id; a picking order holds it already)
            DataTable dt = baza.GetDTFromDB("SELECT dokumenty.pid, dokumenty.typ, dokumenty.id_mag, CASE WHEN dokumenty.kompletacja = 1 THEN dokumenty.id_kontrah ELSE kontrahenci.id END AS id_kontrah FROM dokumenty LEFT JOIN kontrahenci ON kontrahenci.pid = dokumenty.id_kontrah WHERE dokumenty.kosz = 0");
            foreach (DataRow dr in dt.Rows)
            {
                int pid = Convert.ToInt32(dr["pid"]);
                // De-duplicates by pid: a second call over the same rows adds nothing and re-reads
                // no items.
                if (dokumenty.Exists(p => p.pid == pid)) continue;
                // NULL id_mag and id_kontrah become 0.
                Document doc = new Document
                {
                    pid = pid,
                    typ = dr["typ"].ToString(),
                    id_mag = dr["id_mag"] == DBNull.Value ? 0 : Convert.ToInt32(dr["id_mag"]),
                    id_kontrah = dr["id_kontrah"] == DBNull.Value ? 0 : Convert.ToInt32(dr["id_kontrah"])
                };
                // Runs one items query per new document. The pid is an int, so only a number is
                // concatenated into the SQL; a NULL ilosc becomes 0.
                foreach (DataRow p in baza.GetDTFromDB("SELECT symbol, ilosc FROM poz_dok WHERE id = " + pid).Rows)
                    doc.pozycje.Add(new DocItem { symbol = p["symbol"].ToString(), ilosc = p["ilosc"] == DBNull.Value ? 0 : Convert.ToDecimal(p["ilosc"]) });
                dokumenty.Add(doc);
            }
            baza.CloseDB();
        }

        /// <summary>
        /// MagazynyGM returns null in the base class, and MakeAutoDokuments stops its whole run
        /// when it gets null here.
        /// </summary>
        public DataTable GetMagazyny()
        {
            return MagazynyGM();
        }

        /// <summary>
        /// Wysłanie zakończonej kompletacji do GM
        /// </summary>
        public void DokKom(int pidDok)
        {
            // Processes only document pidDok; a value of 0 or less would make MakeAutoDokuments
            // process every non-trash document.
            MakeAutoDokuments(pidDok);
        }

        /// <summary>
        /// Wystawia w GM dokument z pozycji poz_dok; wynik > -1 oznacza sukces
        /// </summary>
        public int MakeDokument(int typ, int magSkad, int magDoc, int nrCeny, int pidDok, bool wczytajNowe, bool netto, int kontrah, bool auto, string terminal)
        {
            DB baza = new DB();
            SqlCeConnection conn;
            // Header and items are read over one connection, which is closed before dispatch, so
            // the overrides get only the filled DataTable.
            if (!baza.OpenDB(out conn)) return -1;
            DataRow dok = baza.GetDR("SELECT nazwa, kompletacja FROM dokumenty WHERE pid = " + pidDok, conn);
            DataTable dt = baza.GetDTFromDB("SELECT poz_dok.pid, poz_dok.ean, poz_dok.nazwa, poz_dok.ilosc, poz_dok.cena, poz_dok.pole1, poz_dok.pole2, poz_dok.pole3, dokumenty.id_bazy, poz_dok.jm, poz_dok.symbol FROM poz_dok INNER JOIN dokumenty ON dokumenty.pid = poz_dok.id WHERE poz_dok.id = " + pidDok + " ORDER BY poz_dok.pid", conn);
            baza.CloseDB();
            // A missing header gives -1 before any override runs, even though the items were
            // already read.
            if (dok == null) return -1;
            // Type 101 goes to MakeRWPW with zerujStan false, and -25 goes to INWcz. Every other
            // type, including 100 (the default in MakeAutoDokuments), goes to MakeDok.
            switch (typ)
            {
                case 101:
                    return MakeRWPW(magSkad, dt, nrCeny, false, wczytajNowe);
                case -25:
                    return INWcz(magSkad, dt, nrCeny, wczytajNowe);
                default:
                    // kompletacja is true only when the column holds a boxed true; DBNull or
                    // another type gives false.
                    return MakeDok(typ, magSkad, magDoc, nrCeny, dt, wczytajNowe, netto, kontrah, dok["kompletacja"] is bool && (bool)dok["kompletacja"], dok["nazwa"].ToString(), auto, terminal);
            }
        }

        /// <summary>
        /// Nazwa pola z wyrażenia SQL: z aliasem - alias po "AS", bez aliasu - samo wyrażenie
        /// </summary>
        public static string GetFieldName(string expr, bool alias)
        {
            // The lazy first group takes the text before the first " AS token" that ends the
            // string. Example: "ISNULL(x, 0) AS cen" gives "cen" with alias and "ISNULL(x, 0)"
            // without it. "  Twr_Kod " has no match, so both cases return "Twr_Kod".
            Match m = Regex.Match(expr, @"^(.*?)\s+AS\s+(\S+)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) return expr.Trim();
            return alias ? m.Groups[2].Value : m.Groups[1].Value.Trim();
        }

        /// <summary>
        /// These defaults report failure or emptiness. For example, without a MakeDok override
        /// MakeDokument returns -1 and MakeAutoDokuments leaves the document in place.
        /// </summary>
        public virtual bool Login(string srv, string db, string op, string opPwd, string user, string userPwd, string winAuth, int idMag) { return false; }
        public virtual void Logout() { }
        public virtual bool SetSubGT() { return false; }
        public virtual DataTable MagazynyGM() { return null; }
        public virtual DataTable GrupyGM() { return null; }
        public virtual DataTable CenyGM() { return null; }
        public virtual DataTable WszystkieCenyNaDokument() { return null; }
        public virtual DataTable DajUzytkownikow() { return null; }
        public virtual void SendMagazyny(DB db) { }
        public virtual void SendType(DB db) { }
        public virtual void SendKontrahe(DB db) { }
        public virtual void NoweWielokody(DB db) { }
        public virtual bool SendArticle(int idBazy) { return false; }
        public virtual void NewArticle(DataTable dt, bool auto) { }
        public virtual void GetAllExtraFields(Dictionary<int, string> field) { }
        public virtual string GetExtraField(int i) { return ""; }
        public virtual int MakeDok(int typ, int pid_mag, int pid_mag_doc, int nr_ceny, DataTable DT, bool wczytajNowe, bool netto, int id_kontrahe, bool kompletacja, string nazwaDok, bool auto, string nazwaTerminala) { return -1; }
        public virtual int MakeRWPW(int pid_mag, DataTable DT, int nr_ceny, bool zerujStan, bool wczytajNowe) { return -1; }
        public virtual int INWcz(int pid_mag, DataTable DT, int nr_ceny, bool wczytajNowe) { return -1; }
        public virtual bool ShowDocs(bool komplet, bool dzis, bool tylkoOtwarte, int typDok, int idMag) { return false; }
        public virtual int CountRecordInGM(int idBazy) { return 0; }
        public virtual int CountRecordInKontrahe() { return 0; }

        // metoda automatycznie tworzy dokumenty

        public virtual void MakeAutoDokuments(int pidKompletacji)
        {
            // Declared outside the loop, so a failed type lookup keeps the previous document's
            // type, or 100 for the first document.
            int idType = 100;
            int idPrice = 0;
            SqlCeConnection conn = null;
            DB baza = new DB();
            baza.OpenDB(out conn);
            Ustawienia ust = new Ustawienia();
            // whichPrice "2" makes MakeDokument receive netto false; any other value gives true.
            // osKtoreSkad and osKtoreDleKogoDoDoc are row indexes into the warehouse table.
            // osKtoreDoDoc is a row index into the price list sorted by pid descending.
            string whichPrice = ust.z_ustawien("subiekt_jakie_ceny");
            string osKtoreSkad = ust.z_ustawien("subiekt_magazyny");

            string osKtoreDoDoc = ust.z_ustawien("subiekt_ceny");
            string osKtoreDleKogoDoDoc = ust.z_ustawien("subiekt_magazyny_docelowy");
            DataTable dataT = baza.GetDTFromDB("SELECT pid FROM dokumenty WHERE kosz = 0", conn);

            for (int i = 0; i < dataT.Rows.Count; i++)
            {
                int idDok = (int)dataT.Rows[i]["pid"];
                // With pidKompletacji above 0 only that document is processed; with 0 or less all
                // are.
                if (pidKompletacji > 0 && (idDok != pidKompletacji))
                    continue;
                // typ dokumentu
                try
                {
                    // The empty catch keeps the previous idType when the lookup or conversion
                    // fails.
                    idType = Convert.ToInt32(baza.GetValueSQL("SELECT typy.id AS id FROM typy, dokumenty WHERE typy.typ = dokumenty.typ AND dokumenty.pid = " + idDok, conn));
                }
                catch
                {
                }
                // magazyn z ktorego jest dokument
                int idKtoreSkad = 0;
                try
                {
                    idKtoreSkad = Convert.ToInt32(baza.GetValueSQL("SELECT id_mag FROM dokumenty WHERE dokumenty.pid = " + idDok, conn));
                }
                catch
                {
                }
                // Stays "" when the lookup fails or gives no row.
                string terminalName = "";
                try
                {
                    terminalName = baza.GetValueSQL("SELECT nazwa_terminal FROM dokumenty WHERE dokumenty.pid = " + idDok, conn).ToString();
                }
                catch
                {
                }

                // Read again for every document; a null result closes the connection and ends the
                // whole run, including documents not yet processed.
                DataTable magDT = GetMagazyny();
                if (magDT == null)
                {
                    baza.CloseDB();
                    return;
                }
                // jesli niepoprawnie ustawiony domyslny mag do WZ rozchodowych to daj pierwszy jaki jest
                if (idKtoreSkad == 0)
                {
                    try
                    {
                        idKtoreSkad = (int)magDT.Rows[Convert.ToInt32(osKtoreSkad)]["pid"];
                    }
                    catch { }
                }
                if (idKtoreSkad == 0)
                {
                    idKtoreSkad = (int)magDT.Rows[0][0];
                }


                // magazyn ktory bedzie do docelowego dokumentu
                int idKtoreDoDoc = 0;

                // The target falls back in this order: the row at the setting index, then the
                // second row, then the setting value parsed as an id. Example: one warehouse row
                // and setting "7" makes both Rows[7] and Rows[1] throw, so the target is 7.
                try
                {
                    idKtoreDoDoc = (int)magDT.Rows[Convert.ToInt32(osKtoreDleKogoDoDoc)]["pid"];
                }
                catch
                { }
                if (idKtoreDoDoc == 0)
                {
                    try
                    {
                        idKtoreDoDoc = (int)magDT.Rows[1][0];
                    }
                    catch
                    { }
                }
                if (idKtoreDoDoc == 0)
                {
                    try
                    {
                        idKtoreDoDoc = Convert.ToInt32(osKtoreDleKogoDoDoc);
                    }
                    catch
                    { }
                }

                // jaka cena ma byc wstawiona do docelowego dokumentu w subiekcie
                int idKtoreDoDoc2 = 0;
                // The prices are sorted by pid descending before indexing. Example: pids 1, 2, 3
                // with setting "0" give 3. Any failure, including a null table from the base
                // class, leaves 0.
                try
                {
                    DataTable dt = WszystkieCenyNaDokument();
                    DataView dv = dt.DefaultView;
                    dv.Sort = "pid desc";
                    idKtoreDoDoc2 = Convert.ToInt32((dv.ToTable()).Rows[Convert.ToInt32(osKtoreDoDoc)]["pid"]);
                }
                catch { }

                // Unboxed directly, so this relies on the column holding a bool.
                bool kompletacja = (bool)baza.GetValueSQL("SELECT kompletacja FROM dokumenty WHERE pid = " + idDok, conn);
                int kontrah = 0;
                // A picking order already stores the ERP contractor id. Other documents store a
                // local kontrahenci.pid, which is mapped to kontrahenci.id through the join.
                if (!kompletacja)
                {
                    // kontrahent
                    try
                    {
                        kontrah = Convert.ToInt32(baza.GetValueSQL("SELECT kontrahenci.id AS id FROM kontrahenci, dokumenty WHERE kontrahenci.pid = dokumenty.id_kontrah AND dokumenty.pid = " + idDok, conn));
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        kontrah = Convert.ToInt32(baza.GetValueSQL("SELECT id_kontrah FROM dokumenty WHERE dokumenty.pid = " + idDok, conn));
                    }
                    catch
                    {
                    }
                }
                // jesli nie ma danego kontrahenta to bez kontrahenta id=0;

                // utworz dokument
                if (MakeDokument(idType, idKtoreSkad, idKtoreDoDoc, idKtoreDoDoc2, idDok, true, whichPrice != "2", kontrah, true, terminalName) > -1)
                {
                    // Reached only when MakeDokument returned more than -1. A failed document is
                    // not removed and is tried again on a later run.
                    Dokument dok = new Dokument(null, 0);
                    dok.usunDok(idDok);
                }
            }
            baza.CloseDB();
        }

        public virtual void CloseLog() { }
    }
}
