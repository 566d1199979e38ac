// Stand-in for the ERP's .NET API (the InsERT.Moria.* and InsERT.Mox.* assemblies of the
// "Sfera" programming interface), with only the members that the server's Nexo, NexoGM and
// nexoDoc call. The ERP program can't be had here: this stand-in keeps the ERP's data in a SQLite
// file (schema in schema.sql beside it) and answers the adapters' LINQ reads, their SQL through
// IDbConnectionFactory (translated by StandIn.TSql), and the goods receipt (PZ) they create.
// The connection data: DanePolaczenia.Jawne names the database (a SQLite file; a bare name is
// looked for beside the program with ".db"); DanePolaczenia.Odbierz, which takes what the ERP
// hands the program, reads the file named by the environment variable NEXO_PODMIOT.
// PodajPolaczenie gives a real SqlConnection to the named server, which this machine hasn't got.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.ModelBase;

namespace InsERT.Mox.Product
{
    public enum ProductId { Nexo = 1 }
}

namespace InsERT.Mox.DatabaseAccess
{
    [Flags]
    public enum DbConnectionFlags { None = 0, OpenAuto = 1, SfPool = 2 }

    public interface IDbConnectionFactory
    {
        DbConnection CreateConnection(DbConnectionFlags flags);
    }
}

namespace InsERT.Mox.ModelBase
{
    public interface IDane<T>
    {
        IQueryable<T> Wszystkie();
    }

    public class Dane<T> : IDane<T>
    {
        internal Func<List<T>> czytaj;
        public IQueryable<T> Wszystkie() { return czytaj().AsQueryable(); }
    }
}

namespace InsERT.Mox.Validation
{
    public class BladObiektu
    {
        public Dictionary<string, string> MemberErrors { get; } = new Dictionary<string, string>();
    }
}

namespace InsERT.Mox.ObiektyBiznesowe
{
    public interface IObiektBiznesowy : IDisposable
    {
        bool Zapisz();
        IEnumerable<InsERT.Mox.Validation.BladObiektu> Bledy { get; }
    }
}

namespace InsERT.Moria.ModelWspolny
{
    public class Cena
    {
        public decimal NettoPrzedRabatem { get; set; }
    }
}

namespace InsERT.Moria.ModelDanych
{
    public class Magazyn { public int Id { get; set; } public string Symbol { get; set; } public string Nazwa { get; set; } }
    public class Podmiot { public int Id { get; set; } public string NazwaSkrocona { get; set; } public string NIP { get; set; } }
    public class Grupa { public int Id { get; set; } public string Nazwa { get; set; } }
    public class PoziomCen { public string Nazwa { get; set; } }
    public class Cennik { public int Id { get; set; } public PoziomCen PoziomCen { get; set; } }
    public class JednostkaMiary { public string Symbol { get; set; } }

    public class Asortyment
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public decimal CenaEwidencyjna { get; set; }
        public JednostkaMiary JednostkaSprzedazy { get; set; }
    }

    public class PozycjaDokumentu
    {
        public Asortyment Asortyment { get; internal set; }
        public decimal Ilosc { get; internal set; }
        public JednostkaMiary Jednostka { get; internal set; }
        public decimal CenaEwidencyjna { get; internal set; }
        public InsERT.Moria.ModelWspolny.Cena Cena { get; } = new InsERT.Moria.ModelWspolny.Cena();
    }

    /// <summary>The header data of a document.</summary>
    public class DokumentDS
    {
        public Magazyn Magazyn { get; set; }
        public Podmiot Podmiot { get; set; }
    }
}

namespace InsERT.Moria.Dokumenty
{
    public class DefinicjaDokumentu { public string Symbol { get; internal set; } }
}

namespace InsERT.Moria.Dokumenty.Asortymentowe
{
    public class PozycjeDokumentu
    {
        internal List<PozycjaDokumentu> lista = new List<PozycjaDokumentu>();

        public PozycjaDokumentu Dodaj(Asortyment asortyment, decimal ilosc, JednostkaMiary jednostka)
        {
            if (asortyment == null) throw new ArgumentNullException("asortyment");
            PozycjaDokumentu p = new PozycjaDokumentu { Asortyment = asortyment, Ilosc = ilosc, Jednostka = jednostka, CenaEwidencyjna = asortyment.CenaEwidencyjna };
            lista.Add(p);
            return p;
        }
    }
}

namespace InsERT.Moria.Dokumenty.Logistyka
{
    using InsERT.Moria.Dokumenty;
    using InsERT.Moria.Dokumenty.Asortymentowe;
    using InsERT.Mox.Validation;

    public class DaneDomyslneDokumentow
    {
        public DefinicjaDokumentu PrzyjecieZewnetrzne { get; } = new DefinicjaDokumentu { Symbol = "PZ" };
    }

    public interface IKonfiguracje
    {
        DaneDomyslneDokumentow DaneDomyslne { get; }
    }

    public interface IPrzyjecieZewnetrzne : InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy
    {
        DokumentDS Dane { get; }
        PozycjeDokumentu Pozycje { get; }
    }

    public interface IPrzyjeciaZewnetrzne
    {
        IPrzyjecieZewnetrzne Utworz(DefinicjaDokumentu definicja);
    }

    /// <summary>A goods receipt: saved into Dokumenty/PozycjeDokumentu, adding to the stock.</summary>
    internal class PrzyjecieZewnetrzne : IPrzyjecieZewnetrzne
    {
        internal InsERT.Moria.Sfera.Uchwyt sfera;
        internal DefinicjaDokumentu definicja;
        List<BladObiektu> bledy = new List<BladObiektu>();
        public DokumentDS Dane { get; } = new DokumentDS();
        public PozycjeDokumentu Pozycje { get; } = new PozycjeDokumentu();
        public IEnumerable<BladObiektu> Bledy { get { return bledy; } }

        public bool Zapisz()
        {
            bledy.Clear();
            BladObiektu b = new BladObiektu();
            if (Dane.Magazyn == null) b.MemberErrors["Magazyn"] = "Pole wymagane";
            if (Dane.Podmiot == null) b.MemberErrors["Podmiot"] = "Pole wymagane";
            if (Pozycje.lista.Count == 0) b.MemberErrors["Pozycje"] = "Dokument nie ma pozycji";
            if (b.MemberErrors.Count > 0)
            {
                bledy.Add(b);
                return false;
            }
            SQLiteConnection c = sfera.conn;
            using (SQLiteTransaction tr = c.BeginTransaction())
            {
                long nr = Convert.ToInt64(sfera.Scalar("SELECT ifnull(max(NumerWewnetrzny),0)+1 FROM Dokumenty WHERE Symbol = @p0", definicja.Symbol));
                sfera.Exec("INSERT INTO Dokumenty (Symbol, NumerWewnetrzny, Magazyn_Id, Podmiot_Id, DataWprowadzenia) VALUES (@p0, @p1, @p2, @p3, @p4)", definicja.Symbol, nr, Dane.Magazyn.Id, Dane.Podmiot.Id, DateTime.Now);
                long id = c.LastInsertRowId;
                foreach (PozycjaDokumentu p in Pozycje.lista)
                {
                    sfera.Exec("INSERT INTO PozycjeDokumentu (Dokument_Id, Asortyment_Id, Ilosc, Jednostka, CenaNettoPrzedRabatem) VALUES (@p0, @p1, @p2, @p3, @p4)", id, p.Asortyment.Id, p.Ilosc, p.Jednostka == null ? "" : p.Jednostka.Symbol, p.Cena.NettoPrzedRabatem);
                    sfera.Exec("INSERT OR IGNORE INTO StanyMagazynowe (Asortyment_Id, Magazyn_Id) VALUES (@p0, @p1)", p.Asortyment.Id, Dane.Magazyn.Id);
                    sfera.Exec("UPDATE StanyMagazynowe SET IloscDostepna = IloscDostepna + @p2 WHERE Asortyment_Id = @p0 AND Magazyn_Id = @p1", p.Asortyment.Id, Dane.Magazyn.Id, p.Ilosc);
                }
                tr.Commit();
            }
            return true;
        }

        public void Dispose() { }
    }
}

namespace InsERT.Moria.Klienci
{
    public interface IPodmioty { IDane<Podmiot> Dane { get; } }
}

namespace InsERT.Moria.ModelOrganizacyjny
{
    public interface IMagazyny { IDane<Magazyn> Dane { get; } }
}

namespace InsERT.Moria.Asortymenty
{
    public interface IAsortymenty { IDane<Asortyment> Dane { get; } }
    public interface IGrupy { IDane<Grupa> Dane { get; } }
}

namespace InsERT.Moria.CennikiICeny
{
    public interface ICenniki { IDane<Cennik> Dane { get; } }
}

namespace InsERT.Moria.API
{
    using InsERT.Mox.DatabaseAccess;

    /// <summary>Connections over the ERP's SQLite file, translating the T-SQL that the callers send.</summary>
    public class FabrykaPolaczen : IDbConnectionFactory
    {
        internal string plik;

        public DbConnection CreateConnection(DbConnectionFlags flags)
        {
            PolaczenieSfery c = new PolaczenieSfery(new SQLiteConnection("Data Source=" + plik));
            if ((flags & DbConnectionFlags.OpenAuto) != 0) c.Open();
            return c;
        }
    }

    internal class PolaczenieSfery : DbConnection
    {
        internal SQLiteConnection c;
        public PolaczenieSfery(SQLiteConnection c) { this.c = c; }
        public override string ConnectionString { get { return c.ConnectionString; } set { c.ConnectionString = value; } }
        public override string Database { get { return c.Database; } }
        public override string DataSource { get { return c.DataSource; } }
        public override string ServerVersion { get { return c.ServerVersion; } }
        public override ConnectionState State { get { return c.State; } }
        public override void ChangeDatabase(string databaseName) { c.ChangeDatabase(databaseName); }
        public override void Close() { c.Close(); }
        public override void Open() { if (c.State != ConnectionState.Open) c.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return c.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new PolecenieSfery { cmd = c.CreateCommand(), polaczenie = this }; }
        protected override void Dispose(bool disposing) { if (disposing) c.Dispose(); base.Dispose(disposing); }
    }

    internal class PolecenieSfery : DbCommand
    {
        internal SQLiteCommand cmd;
        internal PolaczenieSfery polaczenie;
        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return cmd.CommandTimeout; } set { cmd.CommandTimeout = value; } }
        public override CommandType CommandType { get { return cmd.CommandType; } set { cmd.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return cmd.UpdatedRowSource; } set { cmd.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return polaczenie; } set { polaczenie = (PolaczenieSfery)value; cmd.Connection = polaczenie.c; } }
        protected override DbParameterCollection DbParameterCollection { get { return cmd.Parameters; } }
        protected override DbTransaction DbTransaction { get { return cmd.Transaction; } set { cmd.Transaction = (SQLiteTransaction)value; } }
        public override void Cancel() { cmd.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return cmd.CreateParameter(); }
        void Tekst() { cmd.CommandText = StandIn.TSql.ToSqlite(CommandText); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Tekst(); return cmd.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { Tekst(); return cmd.ExecuteNonQuery(); }
        public override object ExecuteScalar() { Tekst(); return StandIn.TSql.Value(cmd.ExecuteScalar()); }
        protected override void Dispose(bool disposing) { if (disposing) cmd.Dispose(); base.Dispose(disposing); }
    }
}

namespace InsERT.Moria.Sfera
{
    using InsERT.Moria.API;
    using InsERT.Moria.Asortymenty;
    using InsERT.Moria.CennikiICeny;
    using InsERT.Moria.Dokumenty.Logistyka;
    using InsERT.Moria.Klienci;
    using InsERT.Moria.ModelOrganizacyjny;

    public class DanePolaczenia
    {
        internal string serwer, baza;

        /// <summary>
        /// Only the server and the database name are kept; the Windows-authentication flag, user,
        /// password and every later argument are ignored here. The ERP's own connection data uses
        /// those values to reach SQL Server.
        /// </summary>
        public static DanePolaczenia Jawne(string serwer, string baza, bool autentykacjaWindows, string uzytkownik, string haslo, bool p6, string p7, string p8, string p9, string p10, string p11, string p12)
        {
            return new DanePolaczenia { serwer = serwer, baza = baza };
        }

        public static DanePolaczenia Odbierz()
        {
            string plik = Environment.GetEnvironmentVariable("NEXO_PODMIOT");
            if (string.IsNullOrEmpty(plik)) throw new InvalidOperationException("Brak danych połączenia z podmiotem");
            return new DanePolaczenia { baza = plik };
        }
    }

    public class MenedzerPolaczen
    {
        public Uchwyt Polacz(DanePolaczenia dane, InsERT.Mox.Product.ProductId produkt)
        {
            string plik = dane.baza ?? "";
            if (!Path.IsPathRooted(plik)) plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, plik + (Path.HasExtension(plik) ? "" : ".db"));
            if (!File.Exists(plik)) throw new InvalidOperationException("Nie można połączyć z podmiotem: " + dane.baza);
            Uchwyt u = new Uchwyt { plik = plik, serwer = dane.serwer, conn = new SQLiteConnection("Data Source=" + plik) };
            u.conn.Open();
            return u;
        }
    }

    /// <summary>The handle of a started company database.</summary>
    public class Uchwyt : IDisposable, IPodmioty, IMagazyny, IAsortymenty, IGrupy, ICenniki, IKonfiguracje, IPrzyjeciaZewnetrzne
    {
        internal string plik, serwer;
        internal SQLiteConnection conn;
        bool zalogowany;

        internal SQLiteCommand Cmd(string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        internal object Scalar(string sql, params object[] args) { using (SQLiteCommand c = Cmd(sql, args)) return c.ExecuteScalar(); }
        internal void Exec(string sql, params object[] args) { using (SQLiteCommand c = Cmd(sql, args)) c.ExecuteNonQuery(); }

        internal List<T> Czytaj<T>(string sql, Func<IDataRecord, T> wiersz)
        {
            if (!zalogowany) throw new InvalidOperationException("Operator nie jest zalogowany");
            List<T> l = new List<T>();
            using (SQLiteCommand c = Cmd(sql, new object[0]))
            using (SQLiteDataReader r = c.ExecuteReader())
                while (r.Read()) l.Add(wiersz(r));
            return l;
        }

        static string S(IDataRecord r, int i) { return r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i)); }

        /// <summary>Signs the operator in: the login and password must match an operator the ERP holds.</summary>
        public bool ZalogujOperatora(string login, string haslo)
        {
            zalogowany = Convert.ToInt32(Scalar("SELECT count(*) FROM Uzytkownicy WHERE Ukryty = 0 AND Login = @p0 AND Haslo = @p1", login, haslo ?? "")) > 0;
            return zalogowany;
        }

        public SqlConnection PodajPolaczenie()
        {
            return new SqlConnection(new SqlConnectionStringBuilder { DataSource = serwer ?? "", InitialCatalog = Path.GetFileNameWithoutExtension(plik), IntegratedSecurity = true }.ConnectionString);
        }

        public T PodajObiektTypu<T>()
        {
            if (typeof(T) == typeof(InsERT.Mox.DatabaseAccess.IDbConnectionFactory)) return (T)(object)new FabrykaPolaczen { plik = plik };
            return (T)(object)this;
        }

        IDane<Podmiot> IPodmioty.Dane { get { return new Dane<Podmiot> { czytaj = () => Czytaj("SELECT Id, NazwaSkrocona, NIP FROM Podmioty", r => new Podmiot { Id = r.GetInt32(0), NazwaSkrocona = S(r, 1), NIP = S(r, 2) }) }; } }
        IDane<Magazyn> IMagazyny.Dane { get { return new Dane<Magazyn> { czytaj = () => Czytaj("SELECT Id, Symbol, Nazwa FROM Magazyny", r => new Magazyn { Id = r.GetInt32(0), Symbol = S(r, 1), Nazwa = S(r, 2) }) }; } }
        IDane<Grupa> IGrupy.Dane { get { return new Dane<Grupa> { czytaj = () => Czytaj("SELECT Id, Nazwa FROM Grupy", r => new Grupa { Id = r.GetInt32(0), Nazwa = S(r, 1) }) }; } }
        IDane<Cennik> ICenniki.Dane { get { return new Dane<Cennik> { czytaj = () => Czytaj("SELECT Cenniki.Id, PoziomyCen.Nazwa FROM Cenniki LEFT JOIN PoziomyCen ON PoziomyCen.Id = Cenniki.PoziomCen_Id", r => new Cennik { Id = r.GetInt32(0), PoziomCen = new PoziomCen { Nazwa = S(r, 1) } }) }; } }

        IDane<Asortyment> IAsortymenty.Dane
        {
            get
            {
                return new Dane<Asortyment>
                {
                    czytaj = () => Czytaj("SELECT Asortymenty.Id, Asortymenty.Symbol, Asortymenty.Nazwa, Asortymenty.CenaEwidencyjna, JednostkiMiar.Symbol FROM Asortymenty LEFT JOIN JednostkiMiarAsortymentow J ON J.AsortymentPodstawowej_Id = Asortymenty.Id LEFT JOIN JednostkiMiar ON JednostkiMiar.Id = J.JednostkaMiary_Id",
                        r => new Asortyment { Id = r.GetInt32(0), Symbol = S(r, 1), Nazwa = S(r, 2), CenaEwidencyjna = r.IsDBNull(3) ? 0m : Convert.ToDecimal(r.GetValue(3)), JednostkaSprzedazy = new JednostkaMiary { Symbol = S(r, 4) } })
                };
            }
        }

        public DaneDomyslneDokumentow DaneDomyslne { get; } = new DaneDomyslneDokumentow();

        public IPrzyjecieZewnetrzne Utworz(InsERT.Moria.Dokumenty.DefinicjaDokumentu definicja)
        {
            if (!zalogowany) throw new InvalidOperationException("Operator nie jest zalogowany");
            return new PrzyjecieZewnetrzne { sfera = this, definicja = definicja };
        }

        public void Dispose() { conn.Close(); }
    }
}
