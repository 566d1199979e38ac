// Stand-in for the ERP's COM automation library "InsERT" (the Navireo / Subiekt sales system
// API), with only the members that the server's adapters SubiektNv and SubiektNv2 call. The ERP
// program can't be had here: this stand-in keeps the ERP's data in a SQLite file (schema in
// schema.sql beside it) named by the database argument of Zaloguj, and hands the adapters an
// ADODB stand-in connection over the same file for their own SQL. Windows the ERP would show
// (a document, a product card, the document list) can't be shown: Wyswietl takes the object
// as the user would accept it, and the document list selects every document its filters match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace InsERT
{
    /// <summary>
    /// Keeps the ERP's data in a SQLite file that Navireo.Zaloguj opens after checking the
    /// operator's password against pd_Uzytkownik; it also takes the main warehouse as MagazynId,
    /// and Zaloguj must run first, since every manager it hands out reaches the file through the
    /// session's ErpDb. Products, documents and stock-taking sheets stay in memory until Zapisz or
    /// Wyswietl writes them. A document save runs in one transaction: it numbers a new document
    /// within its type, undoes the stock effect of positions already saved, rewrites all positions
    /// and moves stock in tw_Stan by the sign from Znak, recording a delivery for incoming
    /// documents and drawing down the chosen delivery for outgoing ones. A stock-taking sheet
    /// overwrites the stock with the counted quantities instead.
    /// </summary>
    public enum AutentykacjaEnum { gtaAutentykacjaWindows = 0, gtaAutentykacjaMieszana = 1 }
    public enum FiltrOkresEnum { foWszystkie = 0, foDowolny = 0, foDzisiaj = 1, foToday = 1 }
    public enum FiltrSuDokumentEnum { }
    public enum FiltrSuDokumentOpcjeEnum { }
    public enum SubiektDokumentEnum { }

    /// <summary>The ERP database file of one signed-in session.</summary>
    internal class ErpDb
    {
        public SQLiteConnection conn;

        public SQLiteCommand Cmd(string sql, params object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        public object Scalar(string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Cmd(sql, args))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : StandIn.TSql.Value(o);
            }
        }

        public void Exec(string sql, params object[] args)
        {
            using (SQLiteCommand cmd = Cmd(sql, args)) cmd.ExecuteNonQuery();
        }

        public List<Dictionary<string, object>> Rows(string sql, params object[] args)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            using (SQLiteCommand cmd = Cmd(sql, args))
            using (SQLiteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    Dictionary<string, object> row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < r.FieldCount; i++) row[r.GetName(i)] = r.IsDBNull(i) ? null : StandIn.TSql.Value(r.GetValue(i));
                    list.Add(row);
                }
            return list;
        }

        public int NextId(string table, string key)
        {
            return Convert.ToInt32(Scalar("SELECT ifnull(max(" + key + "),0)+1 FROM " + table));
        }
    }

    public class Baza
    {
        public ADODB.Connection Polaczenie { get; internal set; }
    }

    public class Navireo
    {
        internal ErpDb db;
        Baza baza;

        /// <summary>Opens the ERP database named by Baza (a SQLite file; a bare name is looked for
        /// beside the program with ".db") and signs the operator in: the operator's password must
        /// match the one the ERP holds, for the operator uzId or, without one, for any active operator.</summary>
        public void Zaloguj(object Serwer, AutentykacjaEnum Autentykacja, object Uzytkownik, object UzytkownikHaslo, object Baza, object p6, object p7, AutentykacjaEnum AutentykacjaOperatora, object OperatorId, object OperatorHaslo)
        {
            string file = Baza == null ? "" : Baza.ToString();
            if (!Path.IsPathRooted(file)) file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file + (Path.HasExtension(file) ? "" : ".db"));
            if (!File.Exists(file)) throw new COMExceptionStandIn("Nie można połączyć z bazą danych: " + Baza);
            ErpDb d = new ErpDb { conn = new SQLiteConnection("Data Source=" + file) };
            d.conn.Open();
            object ok = OperatorId == null
                ? d.Scalar("SELECT count(*) FROM pd_Uzytkownik WHERE uz_Status = 1 AND uz_Haslo = @p0", Convert.ToString(OperatorHaslo))
                : d.Scalar("SELECT count(*) FROM pd_Uzytkownik WHERE uz_Status = 1 AND uz_Id = @p0 AND uz_Haslo = @p1", OperatorId, Convert.ToString(OperatorHaslo));
            if (Convert.ToInt32(ok) == 0)
            {
                d.conn.Close();
                throw new COMExceptionStandIn("Błędne hasło operatora");
            }
            db = d;
            ADODB.Connection c = new ADODB.Connection();
            c.Open("Data Source=" + file);
            baza = new Baza { Polaczenie = c };
            MagazynId = Convert.ToInt32(db.Scalar("SELECT mag_Id FROM sl_Magazyn ORDER BY mag_Glowny DESC, mag_Id") ?? 0);
        }

        public bool Zajeta { get { return false; } }

        public void Zakoncz()
        {
            if (baza != null && baza.Polaczenie.State != 0) baza.Polaczenie.Close();
            if (db != null) db.conn.Close();
            db = null;
        }

        public object MagazynId { get; set; }
        public Baza Baza { get { return baza; } }
        public TowaryManager TowaryManager { get { return new TowaryManager { nav = this }; } }
        public SuDokumentyManager SuDokumentyManager { get { return new SuDokumentyManager { nav = this }; } }
        public KontrahenciManager KontrahenciManager { get { return new KontrahenciManager { nav = this }; } }
        public InwentaryzacjaManager InwentaryzacjaManager { get { return new InwentaryzacjaManager { nav = this }; } }
    }

    public class NavireoClass : Navireo { }

    /// <summary>What the COM server throws; a plain exception here.</summary>
    public class COMExceptionStandIn : Exception
    {
        public COMExceptionStandIn(string message) : base(message) { }
    }

    public class Iterator : IEnumerable
    {
        internal IEnumerable items;
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    // ---------------------------------------------------------------- products

    public class TowaryManager
    {
        internal Navireo nav;

        internal int Znajdz(object kod)
        {
            if (kod is int) return Convert.ToInt32(nav.db.Scalar("SELECT count(*) FROM tw__Towar WHERE tw_Id = @p0", kod)) > 0 ? (int)kod : 0;
            object id = nav.db.Scalar("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = @p0", Convert.ToString(kod))
                     ?? nav.db.Scalar("SELECT tw_Id FROM tw__Towar WHERE tw_PodstKodKresk = @p0", Convert.ToString(kod));
            return id == null ? 0 : Convert.ToInt32(id);
        }

        public bool Istnieje(object kod) { return Znajdz(kod) > 0; }

        public object Wczytaj(object kod)
        {
            int id = Znajdz(kod);
            if (id == 0) throw new COMExceptionStandIn("Nie znaleziono towaru: " + kod);
            Dictionary<string, object> r = nav.db.Rows("SELECT * FROM tw__Towar WHERE tw_Id = @p0", id)[0];
            Towar t = new Towar { nav = nav, Identyfikator = id, Symbol = r["tw_Symbol"], Nazwa = r["tw_Nazwa"], Opis = r["tw_Opis"], PKWiU = r["tw_PKWiU"], SymbolUDostawcy = r["tw_DostSymbol"], Uwagi = r["tw_Uwagi"], CenaKartotekowa = r["tw_CenaKartotekowa"], Aktywny = Convert.ToBoolean(r["tw_Aktywny"]) };
            t.KodyKreskowe.Podstawowy = r["tw_PodstKodKresk"];
            foreach (Dictionary<string, object> k in nav.db.Rows("SELECT kk_Kod FROM tw_KodKreskowy WHERE kk_IdTowar = @p0 ORDER BY kk_Id", id))
                t.KodyKreskowe.kody.Add(new TwKodKreskowy { Kod = k["kk_Kod"] });
            return t;
        }

        public Towar DodajTowar() { return new Towar { nav = nav, Nazwa = "", Aktywny = true, CenaKartotekowa = 0m }; }
    }

    public class TwKodKreskowy
    {
        public object Kod { get; set; }
    }

    public class TwKodyKreskowe
    {
        internal List<TwKodKreskowy> kody = new List<TwKodKreskowy>();
        public object Podstawowy { get; set; }
        public int Liczba { get { return kody.Count; } }
        public object Wczytaj(int i) { return kody[i - 1]; }

        public object Dodaj(object kod)
        {
            TwKodKreskowy k = new TwKodKreskowy { Kod = kod };
            kody.Add(k);
            return k;
        }
    }

    public class TwCena
    {
        public object Brutto { get; internal set; }
    }

    public class TwCeny
    {
        internal Towar towar;

        public object Wczytaj(int poziom)
        {
            object b = towar.nav.db.Scalar("SELECT tc_CenaBrutto" + Convert.ToInt32(poziom) + " FROM tw_Cena WHERE tc_IdTowar = @p0", towar.Identyfikator);
            return new TwCena { Brutto = b ?? 0m };
        }
    }

    public class Towar
    {
        internal Navireo nav;
        public object Identyfikator { get; internal set; }
        public object Symbol { get; set; }
        public object Nazwa { get; set; }
        public object Opis { get; set; }
        public object PKWiU { get; set; }
        public object SymbolUDostawcy { get; set; }
        public object Uwagi { get; set; }
        public object CenaKartotekowa { get; set; }
        public object Aktywny { get; set; }
        public TwKodyKreskowe KodyKreskowe { get; } = new TwKodyKreskowe();
        public TwCeny Ceny { get { return new TwCeny { towar = this }; } }

        public void Wyswietl(bool modalnie) { Zapisz(); }

        public void Zapisz()
        {
            if (string.IsNullOrEmpty(Convert.ToString(Symbol))) throw new COMExceptionStandIn("Towar musi mieć symbol");
            ErpDb db = nav.db;
            if (Identyfikator == null)
            {
                Identyfikator = db.NextId("tw__Towar", "tw_Id");
                db.Exec("INSERT INTO tw__Towar (tw_Id) VALUES (@p0)", Identyfikator);
                db.Exec("INSERT INTO tw_Cena (tc_IdTowar) VALUES (@p0)", Identyfikator);
            }
            db.Exec("UPDATE tw__Towar SET tw_Symbol=@p1, tw_Nazwa=@p2, tw_Opis=@p3, tw_PKWiU=@p4, tw_DostSymbol=@p5, tw_Uwagi=@p6, tw_CenaKartotekowa=@p7, tw_Aktywny=@p8, tw_PodstKodKresk=@p9 WHERE tw_Id=@p0",
                Identyfikator, Convert.ToString(Symbol), Convert.ToString(Nazwa), Convert.ToString(Opis ?? ""), Convert.ToString(PKWiU ?? ""), Convert.ToString(SymbolUDostawcy ?? ""), Convert.ToString(Uwagi ?? ""),
                Convert.ToDecimal(CenaKartotekowa ?? 0m), Convert.ToBoolean(Aktywny ?? true), Convert.ToString(KodyKreskowe.Podstawowy ?? ""));
            db.Exec("DELETE FROM tw_KodKreskowy WHERE kk_IdTowar = @p0", Identyfikator);
            foreach (TwKodKreskowy k in KodyKreskowe.kody)
                db.Exec("INSERT INTO tw_KodKreskowy (kk_IdTowar, kk_Kod) VALUES (@p0, @p1)", Identyfikator, Convert.ToString(k.Kod));
        }

        public void Zamknij() { }
    }

    // ---------------------------------------------------------------- contractors

    public class Kontrahent
    {
        public object Identyfikator { get; internal set; }
        public object Nazwa { get; internal set; }
        public object NIP { get; internal set; }
        public object Symbol { get; internal set; }
        public object PoziomCenPrzySprzedazyId { get; internal set; }
    }

    public class KontrahenciKolekcja : IEnumerable
    {
        internal List<Kontrahent> lista;
        public object Liczba { get { return lista.Count; } }
        public IEnumerator GetEnumerator() { return lista.GetEnumerator(); }
    }

    public class KontrahenciManager
    {
        internal Navireo nav;

        static Kontrahent Z(Dictionary<string, object> r)
        {
            return new Kontrahent { Identyfikator = r["kh_Id"], Nazwa = r["kh_Nazwa"] ?? "", NIP = r["kh_Nip"] ?? "", Symbol = r["kh_Symbol"] ?? "", PoziomCenPrzySprzedazyId = r["kh_PoziomCen"] ?? 0 };
        }

        public object Wczytaj(object id)
        {
            List<Dictionary<string, object>> r = nav.db.Rows("SELECT * FROM kh__Kontrahent WHERE kh_Id = @p0", id);
            if (r.Count == 0) throw new COMExceptionStandIn("Nie znaleziono kontrahenta: " + id);
            return Z(r[0]);
        }

        public KontrahenciKolekcja OtworzKolekcje(object filtr, object sortowanie)
        {
            return new KontrahenciKolekcja { lista = nav.db.Rows("SELECT * FROM kh__Kontrahent ORDER BY kh_Id").ConvertAll(Z) };
        }
    }

    // ---------------------------------------------------------------- documents

    public class SuDostawa
    {
        public object KodDostawy { get; internal set; }
        public object Stan { get; internal set; }
        public object DostawaId { get; internal set; }
    }

    public class SuDostawy
    {
        public Iterator Dostawy { get; internal set; }
    }

    public class SuPozycja
    {
        internal SuDokument dok;
        public object TowarId { get; internal set; }
        public object Lp { get; internal set; }
        public object Ilosc { get { return IloscJm; } set { IloscJm = value; } }
        public object IloscJm { get; set; } = 1m;
        public object Jm { get; set; }
        public object Opis { get; set; } = "";
        public object KodDostawy { get; set; } = "";
        public object CenaNettoPrzedRabatem { get; set; }
        public object CenaBruttoPrzedRabatem { get; set; }

        public void Usun() { dok.Pozycje.lista.Remove(this); dok.Pozycje.Numeruj(); }

        /// <summary>Deliveries of this product still in stock in the document's warehouse.</summary>
        public SuDostawy PodajDostepneDostawy()
        {
            List<SuDostawa> l = dok.nav.db.Rows("SELECT mr_Id, mr_Pozostalo, ob_NumerSeryjny FROM dok_MagRuch INNER JOIN dok_Pozycja ON mr_PozId = ob_Id WHERE ob_TowId = @p0 AND mr_MagId = @p1 AND mr_Pozostalo > 0", TowarId, dok.magId)
                .ConvertAll(r => new SuDostawa { DostawaId = r["mr_Id"], Stan = Convert.ToDecimal(r["mr_Pozostalo"]), KodDostawy = r["ob_NumerSeryjny"] ?? "" });
            return new SuDostawy { Dostawy = new Iterator { items = l } };
        }

        internal int dostawaId;

        public void Dysponuj(object dostawaId, object ilosc)
        {
            this.dostawaId = Convert.ToInt32(dostawaId);
            IloscJm = ilosc;
        }
    }

    public class SuPozycjeElement
    {
        internal SuPozycje pozycje;
        public object this[object lp] { get { return pozycje.get_Element(lp); } }
    }

    public class SuPozycje
    {
        internal SuDokument dok;
        internal List<SuPozycja> lista = new List<SuPozycja>();
        public int Liczba { get { return lista.Count; } }
        public object get_Element(object lp) { return lista[Convert.ToInt32(lp) - 1]; }
        /// <summary>The COM indexed property Element[lp], as C# reaches it.</summary>
        public SuPozycjeElement Element { get { return new SuPozycjeElement { pozycje = this }; } }
        public object Wczytaj(object lp) { return get_Element(lp); }

        internal void Numeruj()
        {
            for (int i = 0; i < lista.Count; i++) lista[i].Lp = i + 1;
        }

        public object Dodaj(object towarId)
        {
            int id = Convert.ToInt32(towarId);
            List<Dictionary<string, object>> t = dok.nav.db.Rows("SELECT tw_JednMiary, tc_CenaNetto0, tc_CenaBrutto1 FROM tw__Towar LEFT JOIN tw_Cena ON tc_IdTowar = tw_Id WHERE tw_Id = @p0", id);
            if (t.Count == 0) throw new COMExceptionStandIn("Nie znaleziono towaru: " + towarId);
            SuPozycja p = new SuPozycja { dok = dok, TowarId = id, Jm = t[0]["tw_JednMiary"], CenaNettoPrzedRabatem = t[0]["tc_CenaNetto0"] ?? 0m, CenaBruttoPrzedRabatem = t[0]["tc_CenaBrutto1"] ?? 0m };
            lista.Add(p);
            Numeruj();
            return p;
        }
    }

    public class SuDokument
    {
        internal Navireo nav;
        internal string symbol;
        internal int magId;
        Dictionary<string, object> atrybuty = new Dictionary<string, object>();

        public SuDokument() { Pozycje = new SuPozycje { dok = this }; }

        public object Identyfikator { get; internal set; }
        public int Typ { get; internal set; }
        public object Numer { get; internal set; }
        public object NumerPelny { get; internal set; }
        public object NumerOryginalny { get; set; } = "";
        public object KontrahentId { get; set; }
        public object OdbiorcaId { get; set; }
        public object PoziomCenyId { get; set; } = 0;
        public object LiczonyOdCenNetto { get; set; } = false;
        public object Uwagi { get; set; } = "";
        public object DataWystawienia { get; internal set; } = DateTime.Today;
        public SuPozycje Pozycje { get; private set; }

        /// <summary>A document with a stock effect that is saved has it; PZ, PW, FZ add stock.</summary>
        public object SkutekMagazynowy { get { return Identyfikator != null && Znak != 0; } }

        internal int Znak
        {
            get
            {
                switch (Typ)
                {
                    case 1: case 10: case 12: return 1;
                    case 2: case 9: case 11: case 13: case 21: return -1;
                }
                return 0;
            }
        }

        public object get_Atrybut(object nazwa)
        {
            object v;
            if (!atrybuty.TryGetValue(nazwa.ToString(), out v)) throw new COMExceptionStandIn("Brak atrybutu: " + nazwa);
            return v;
        }

        public void set_Atrybut(object nazwa, object wartosc) { atrybuty[nazwa.ToString()] = wartosc; }

        public void Wyswietl(bool modalnie) { Zapisz(); }

        public void Zapisz()
        {
            ErpDb db = nav.db;
            using (SQLiteTransaction tr = db.conn.BeginTransaction())
            {
                if (Identyfikator == null)
                {
                    Numer = Convert.ToInt32(db.Scalar("SELECT ifnull(max(dok_Nr),0)+1 FROM dok__Dokument WHERE dok_Typ = @p0", Typ));
                    NumerPelny = symbol + " " + Numer + "/" + DateTime.Today.Year;
                    Identyfikator = db.NextId("dok__Dokument", "dok_Id");
                    db.Exec("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_MagId, dok_DataWyst) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", Identyfikator, Typ, Numer, NumerPelny, magId, DateTime.Today);
                }
                else
                    foreach (Dictionary<string, object> r in db.Rows("SELECT ob_Id, ob_TowId, ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = @p0", Identyfikator))
                    {
                        ZmienStan(db, r["ob_TowId"], -Znak * Convert.ToDecimal(r["ob_Ilosc"]));
                        db.Exec("DELETE FROM dok_MagRuch WHERE mr_PozId = @p0", r["ob_Id"]);
                    }
                db.Exec("UPDATE dok__Dokument SET dok_NrPelnyOryg=@p1, dok_OdbiorcaId=@p2, dok_PlatnikId=@p3, dok_PoziomCenyId=@p4, dok_CenyNettoBrutto=@p5, dok_Uwagi=@p6, dok_Atrybut=@p7 WHERE dok_Id=@p0",
                    Identyfikator, Convert.ToString(NumerOryginalny), OdbiorcaId, KontrahentId, Convert.ToInt32(PoziomCenyId), Convert.ToBoolean(LiczonyOdCenNetto), Convert.ToString(Uwagi),
                    atrybuty.ContainsKey("obbedex1") ? Convert.ToString(atrybuty["obbedex1"]) : "");
                db.Exec("DELETE FROM dok_Pozycja WHERE ob_DokHanId = @p0", Identyfikator);
                foreach (SuPozycja p in Pozycje.lista)
                {
                    decimal ilosc = Convert.ToDecimal(p.IloscJm);
                    int obId = db.NextId("dok_Pozycja", "ob_Id");
                    db.Exec("INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_Lp, ob_TowId, ob_Ilosc, ob_Jm, ob_CenaNetto, ob_CenaBrutto, ob_Opis, ob_NumerSeryjny) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9)",
                        obId, Identyfikator, p.Lp, p.TowarId, ilosc, Convert.ToString(p.Jm), Convert.ToDecimal(p.CenaNettoPrzedRabatem ?? 0m), Convert.ToDecimal(p.CenaBruttoPrzedRabatem ?? 0m), Convert.ToString(p.Opis), Convert.ToString(p.KodDostawy));
                    ZmienStan(db, p.TowarId, Znak * ilosc);
                    if (Znak > 0)
                        db.Exec("INSERT INTO dok_MagRuch (mr_PozId, mr_MagId, mr_Ilosc, mr_Pozostalo) VALUES (@p0, @p1, @p2, @p2)", obId, magId, ilosc);
                    else if (p.dostawaId > 0)
                        db.Exec("UPDATE dok_MagRuch SET mr_Pozostalo = mr_Pozostalo - @p1 WHERE mr_Id = @p0", p.dostawaId, ilosc);
                }
                tr.Commit();
            }
        }

        void ZmienStan(ErpDb db, object towId, decimal zmiana)
        {
            if (zmiana == 0) return;
            db.Exec("INSERT OR IGNORE INTO tw_Stan (st_TowId, st_MagId, st_Stan) VALUES (@p0, @p1, 0)", towId, magId);
            db.Exec("UPDATE tw_Stan SET st_Stan = st_Stan + @p2 WHERE st_TowId = @p0 AND st_MagId = @p1", towId, magId, zmiana);
        }

        public void Zamknij() { }
    }

    public class SuDokumentyLista
    {
        internal Navireo nav;
        public FiltrSuDokumentOpcjeEnum FiltrTypOpcje { get; set; }
        public FiltrSuDokumentEnum FiltrTyp { get; set; }
        public FiltrOkresEnum FiltrOkres { get; set; }
        public bool MultiSelekcja { get; set; }
        List<SuDokument> zaznaczone = new List<SuDokument>();

        /// <summary>The list window: every document of the filtered type (a type filter below 1
        /// lists all types) and period is taken as selected.</summary>
        public void Wyswietl()
        {
            SuDokumentyManager m = new SuDokumentyManager { nav = nav };
            zaznaczone.Clear();
            foreach (Dictionary<string, object> r in nav.db.Rows("SELECT dok_Id, dok_DataWyst FROM dok__Dokument WHERE (@p0 < 1 OR dok_Typ = @p0) ORDER BY dok_Id", (int)FiltrTyp))
                if (FiltrOkres != FiltrOkresEnum.foToday || Convert.ToDateTime(r["dok_DataWyst"]).Date == DateTime.Today)
                    zaznaczone.Add((SuDokument)m.Wczytaj(r["dok_Id"]));
        }

        public Iterator ZaznaczoneDokumenty() { return new Iterator { items = zaznaczone }; }
    }

    public class SuDokumentyManager
    {
        internal Navireo nav;

        SuDokument Nowy(int typ, string symbol)
        {
            return new SuDokument { nav = nav, Typ = typ, symbol = symbol, magId = Convert.ToInt32(nav.MagazynId) };
        }

        public SuDokument DodajFZ() { return Nowy(1, "FZ"); }
        public SuDokument DodajFS() { return Nowy(2, "FS"); }
        public SuDokument DodajMM() { return Nowy(9, "MM"); }
        public SuDokument DodajPZ() { return Nowy(10, "PZ"); }
        public SuDokument DodajWZ() { return Nowy(11, "WZ"); }
        public SuDokument DodajPW() { return Nowy(12, "PW"); }
        public SuDokument DodajRW() { return Nowy(13, "RW"); }
        public SuDokument DodajZW() { return Nowy(14, "ZW"); }
        public SuDokument DodajZD() { return Nowy(15, "ZD"); }
        public SuDokument DodajZK() { return Nowy(16, "ZK"); }
        public SuDokument DodajPA() { return Nowy(21, "PA"); }
        public SuDokument DodajRS() { return Nowy(28, "RS"); }
        public SuDokument DodajRZ() { return Nowy(29, "RZ"); }
        public SuDokument DodajRR() { return Nowy(35, "RR"); }
        public SuDokument DodajPZv() { return Nowy(43, "PZv"); }
        public SuDokument DodajWZv() { return Nowy(45, "WZv"); }
        public SuDokument DodajDokumentDefiniowalny(object id) { return Nowy(Math.Abs(Convert.ToInt32(id)), "DD"); }

        /// <summary>Loads a saved document by its id or its full number; null when there is none.</summary>
        public object Wczytaj(object dokument)
        {
            List<Dictionary<string, object>> r = dokument is int
                ? nav.db.Rows("SELECT * FROM dok__Dokument WHERE dok_Id = @p0", dokument)
                : nav.db.Rows("SELECT * FROM dok__Dokument WHERE dok_NrPelny = @p0", Convert.ToString(dokument));
            if (r.Count == 0) return null;
            Dictionary<string, object> h = r[0];
            SuDokument d = new SuDokument { nav = nav, Identyfikator = h["dok_Id"], Typ = Convert.ToInt32(h["dok_Typ"]), Numer = h["dok_Nr"], NumerPelny = h["dok_NrPelny"], NumerOryginalny = h["dok_NrPelnyOryg"] ?? "", magId = Convert.ToInt32(h["dok_MagId"] ?? 0),
                OdbiorcaId = h["dok_OdbiorcaId"], KontrahentId = h["dok_PlatnikId"], PoziomCenyId = h["dok_PoziomCenyId"] ?? 0, LiczonyOdCenNetto = Convert.ToBoolean(h["dok_CenyNettoBrutto"] ?? false), Uwagi = h["dok_Uwagi"] ?? "", DataWystawienia = h["dok_DataWyst"] };
            string nr = Convert.ToString(h["dok_NrPelny"]);
            d.symbol = nr.Contains(" ") ? nr.Substring(0, nr.IndexOf(' ')) : nr;
            if (!string.IsNullOrEmpty(Convert.ToString(h["dok_Atrybut"]))) d.set_Atrybut("obbedex1", h["dok_Atrybut"]);
            foreach (Dictionary<string, object> p in nav.db.Rows("SELECT * FROM dok_Pozycja WHERE ob_DokHanId = @p0 ORDER BY ob_Lp", d.Identyfikator))
                d.Pozycje.lista.Add(new SuPozycja { dok = d, TowarId = p["ob_TowId"], Lp = p["ob_Lp"], IloscJm = Convert.ToDecimal(p["ob_Ilosc"]), Jm = p["ob_Jm"], Opis = p["ob_Opis"] ?? "", KodDostawy = p["ob_NumerSeryjny"] ?? "", CenaNettoPrzedRabatem = p["ob_CenaNetto"], CenaBruttoPrzedRabatem = p["ob_CenaBrutto"] });
            return d;
        }

        public SuDokumentyLista Wybierz() { return new SuDokumentyLista { nav = nav }; }
    }

    // ---------------------------------------------------------------- stock-taking

    public class IWcPozycja
    {
        public object TowarId { get; internal set; }
        public object StanFaktyczny { get; set; } = 0m;
        public object KodDostawy { get; set; } = "";
        public object CenaNetto { get; set; }
    }

    public class IWcPozycje
    {
        internal IWcDokument dok;
        internal List<IWcPozycja> lista = new List<IWcPozycja>();

        public object Dodaj(object towarId)
        {
            object cena = dok.nav.db.Scalar("SELECT tc_CenaNetto0 FROM tw_Cena WHERE tc_IdTowar = @p0", towarId);
            if (Convert.ToInt32(dok.nav.db.Scalar("SELECT count(*) FROM tw__Towar WHERE tw_Id = @p0", towarId)) == 0) throw new COMExceptionStandIn("Nie znaleziono towaru: " + towarId);
            IWcPozycja p = new IWcPozycja { TowarId = Convert.ToInt32(towarId), CenaNetto = cena ?? 0m };
            lista.Add(p);
            return p;
        }

        /// <summary>Sets each position's price from the document's price level.</summary>
        public void PrzeliczWedlugPoziomuCen()
        {
            foreach (IWcPozycja p in lista)
                p.CenaNetto = dok.nav.db.Scalar("SELECT tc_CenaNetto" + Convert.ToInt32(dok.PoziomCenyId) % 10 + " FROM tw_Cena WHERE tc_IdTowar = @p0", p.TowarId) ?? 0m;
        }
    }

    /// <summary>A stock-taking sheet: saved as a document of type 29 (IW); the counted stock
    /// becomes the warehouse's stock.</summary>
    public class IWcDokument
    {
        internal Navireo nav;
        internal DateTime data;
        public IWcDokument() { Pozycje = new IWcPozycje { dok = this }; }
        public object PoziomCenyId { get; set; } = 0;
        public IWcPozycje Pozycje { get; private set; }
        public object Identyfikator { get; private set; }

        public void Wyswietl(bool modalnie)
        {
            ErpDb db = nav.db;
            int mag = Convert.ToInt32(nav.MagazynId);
            using (SQLiteTransaction tr = db.conn.BeginTransaction())
            {
                int nr = Convert.ToInt32(db.Scalar("SELECT ifnull(max(dok_Nr),0)+1 FROM dok__Dokument WHERE dok_Typ = 29"));
                Identyfikator = db.NextId("dok__Dokument", "dok_Id");
                db.Exec("INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_MagId, dok_PoziomCenyId, dok_DataWyst) VALUES (@p0, 29, @p1, @p2, @p3, @p4, @p5)", Identyfikator, nr, "IW " + nr + "/" + data.Year, mag, Convert.ToInt32(PoziomCenyId), data);
                int lp = 1;
                foreach (IWcPozycja p in Pozycje.lista)
                {
                    decimal stan = Convert.ToDecimal(p.StanFaktyczny);
                    db.Exec("INSERT INTO dok_Pozycja (ob_Id, ob_DokHanId, ob_Lp, ob_TowId, ob_Ilosc, ob_CenaNetto, ob_NumerSeryjny) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                        db.NextId("dok_Pozycja", "ob_Id"), Identyfikator, lp++, p.TowarId, stan, Convert.ToDecimal(p.CenaNetto ?? 0m), Convert.ToString(p.KodDostawy));
                    db.Exec("INSERT OR IGNORE INTO tw_Stan (st_TowId, st_MagId, st_Stan) VALUES (@p0, @p1, 0)", p.TowarId, mag);
                    db.Exec("UPDATE tw_Stan SET st_Stan = @p2 WHERE st_TowId = @p0 AND st_MagId = @p1", p.TowarId, mag, stan);
                }
                tr.Commit();
            }
        }

        public void Zamknij() { }
    }

    public class InwentaryzacjaManager
    {
        internal Navireo nav;
        public IWcDokument Dodaj(DateTime data) { return new IWcDokument { nav = nav, data = data }; }
    }
}
