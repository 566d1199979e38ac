/*
 * Runs the handheld client and the WiFi server in one process over loopback. The constructor seeds
 * the server database, starts its listener, then resets the handheld database from its start file
 * and points the client options at the server. Each test drives the handheld's WiFi dialog through
 * Run: an optional request call, then ShowDialog, while a timer finds the list-choice form and
 * makes the choice on it. Results are read back with SQL against both databases; Server.Value and
 * Server.Sql take the handheld path as their first argument when they target the handheld.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using raldanex;
using ServerWiFi;
using ServerWiFi.Tests;
using Xunit;

namespace Exchange.Tests
{
    /// <summary>
    /// The handheld (001) and the server (015) in one process over loopback: the server's own
    /// listener and makeDB, the handheld's WiFi dialog with its Komunikacja choice and Opcje rows.
    /// </summary>
    public class ExchangeTests : IDisposable
    {
        // One handheld folder a run: the language file's path is fixed at its first use.
        static readonly string dir = Server.NewDir();
        /// <summary>
        /// A fresh server and port for each test. The port reaches the server through the
        /// ustawienia row and the handheld through Opcje.o.port.
        /// </summary>
        readonly WiFiServer server = Server.New();
        readonly int port = Server.FreePort();

        public ExchangeTests()
        {
            // The bazy rows take ids 1 to 3 in insert order, and produkty.id names the list: list
            // 1 has Mleko and Chleb, list 2 Mleko, list 3 Chleb. Tests depend on 'Magazyn Łódź'
            // being id 1 and the ZK lists having rodzaj 4.
            Server.Sql("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "');" +
                "INSERT INTO bazy (nazwa, rodzaj, typ) VALUES ('Magazyn Łódź', 1, 'PZ'), ('ZK 1', 4, 'ZK'), ('ZK 2', 4, 'ZK');" +
                "INSERT INTO produkty (id, ean, nazwa, ilosc, cena) VALUES (1, '111', 'Mleko', 5, 3.5), (1, '222', 'Chleb', 2, 4), (2, '111', 'Mleko', 1, 3.5), (3, '222', 'Chleb', 3, 4);" +
                "INSERT INTO kontrahenci (nazwa, nip) VALUES ('ACME', '123');");
            // Seeding comes first, so the port row already exists when the server starts.
            server.StartServer();

            // dir is shared by the whole run, so the old handheld database is deleted and the
            // start file copied over. Without this, rows from earlier tests would remain when
            // OpenDB runs.
            File.Delete(Path.Combine(dir, "raldanex.db"));
            File.Copy(Path.Combine(Server.Dir, "raldanex.start"), Path.Combine(dir, "raldanex.start"), true);
            Assert.True(new Grid.DB(dir).OpenDB());
            // new Opcje(true) fills the static Opcje.o, and its address, port and terminal name
            // are then overridden for the loopback server.
            new Opcje(true);
            Opcje.o.ip = "127.0.0.1";
            Opcje.o.port = port;
            Opcje.o.terminal = "T1";
        }

        public void Dispose()
        {
            server.StopServer();
            Grid.DB.db.CloseDB();
        }

        static string Handheld { get { return Grid.DB.db.path; } }

        /// <summary>The WiFi dialog in a mode, after the request; the choice is made on its Komunikacja.</summary>
        static WiFi Run(Komunikacja.RodzajDokumentu mode, Action<Komunikacja> choice, Action<WiFi> request = null)
        {
            WiFi w = new WiFi(mode);
            // The request runs before the dialog opens, so the dialog starts with the documents
            // already queued for sending.
            if (request != null) request(w);
            // This is the Forms timer, so its ticks run on the UI thread inside ShowDialog's
            // message loop. It polls every 100 ms for a visible Komunikacja and stops on the first
            // one, so the choice runs once. With a null choice it keeps polling until it is
            // disposed.
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    Komunikacja k = Application.OpenForms.OfType<Komunikacja>().FirstOrDefault(f => f.Visible);
                    if (k != null && choice != null) { t.Stop(); choice(k); }
                };
                t.Start();
                Server.Boxes(DialogResult.OK, () => w.ShowDialog());
            }
            return w;
        }

        static Action<Komunikacja> Pick(string nazwa)
        {
            // The lookup runs only when the choice fires, after the dialog has loaded the list
            // into tmp_bazy. It calls the form's Selected by name with that row's pid, the default
            // WhoSeleckted value and an empty string.
            return k => Server.Call(k, "Selected", (int)Grid.DB.db.raldanex.tmp_bazy.First(r => r.nazwa == nazwa).pid, default(Grid.ListEngine.WhoSeleckted), "");
        }

        [Fact]
        public void ArticleListPickedOnHandheldArrivesThroughServer()
        {
            Run(Komunikacja.RodzajDokumentu.BazyTowaroweKontrahWczytanie, Pick("Magazyn Łódź"));

            Assert.Equal("Magazyn Łódź", Server.Value(Handheld, "SELECT nazwa FROM dokumenty WHERE rodzaj = 1 AND id_server = 1"));
            Assert.Equal(2, Server.Value(Handheld, "SELECT COUNT(*) FROM towary"));
            Assert.Equal(0, Server.Value(Handheld, "SELECT COUNT(*) FROM kontrahenci"));
            // ORDER BY opcja DESC gives terminal, order, getDataPid, so the concatenation reads
            // "T1 getData 1".
            Assert.Equal("T1 getData 1", Server.Value(Handheld, "SELECT group_concat(wartosc, ' ') FROM (SELECT wartosc FROM konfig WHERE typ = 'toServer' AND opcja IN ('order', 'getDataPid', 'terminal') ORDER BY opcja DESC)"));
            // The server marks list 1 as sent.
            Assert.True(Convert.ToBoolean(Server.Value("SELECT wyslana FROM bazy WHERE id = 1")));
        }

        [Fact]
        public void ListRecordsOfServerAreReadByHandheld()
        {
            // Marked as sent on the server so it arrives as pobrany True.
            Server.Sql("UPDATE bazy SET wyslana = 1 WHERE id = 1");
            int ile, dl;
            // Only the first dl bytes of the buffer are passed on. ZapiszBazy stores 4 entries:
            // the three lists plus a Kontrahenci entry with id_server 0 and rodzaj 5. Server
            // rodzaj 4 arrives as 3, as in "2|ZK 1|1|False|3".
            byte[] b = new makeDB(new ServerWiFi.DB()).GetArticleDB(out ile, out dl);

            Assert.Equal(4, WiFi.ZapiszBazy(b.Take(dl).ToArray()));
            var rows = Grid.DB.db.GetDTFromDB("SELECT id_server, nazwa, ile_poz, pobrany, rodzaj FROM tmp_bazy ORDER BY pid").Rows.Cast<System.Data.DataRow>()
                .Select(r => string.Join("|", r.ItemArray)).ToArray();
            Assert.Equal(new[] { "1|Magazyn Łódź|2|True|1", "2|ZK 1|1|False|3", "3|ZK 2|1|False|3", "0|Kontrahenci|1|False|5" }, rows);
        }

        [Fact]
        public void SendOneDocumentThenAllDocumentsThenAllPickingOrders()
        {
            // Two WZ documents (rodzaj 2) and one ZK (rodzaj 3); pozycje.id ties each position to
            // a document pid 1 to 3.
            Server.Sql(Handheld, "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status) VALUES ('WZ 1', 'WZ', 2, '2024-01-02 10:00', 1, 0), ('WZ 2', 'WZ', 2, '2024-01-02 10:00', 1, 0), ('ZK 9', 'ZK', 3, '2024-01-02 10:00', 2, 1);" +
                "INSERT INTO pozycje (id, ean, nazwa, ilosc_skan, ilosc_gm, cena, status) VALUES (1, '111', 'Mleko', 2, 0, 3.5, 0), (2, '222', 'Chleb', 1, 0, 4, 0), (3, '111', 'Mleko', 1, 1, 3.5, 1);");
            Func<string> arrived = () => (string)Server.Value("SELECT group_concat(nazwa || ':' || kompletacja || ':' || nazwa_terminal, ' ') FROM dokumenty");

            // (1, 0) sends document pid 1 only. (0, 2) then sends the remaining rodzaj 2 document,
            // because sent documents leave the handheld and WZ 1 is not sent twice. (0, 3) sends
            // picking orders, which arrive with kompletacja 1. Every document carries terminal T1.
            Run(Komunikacja.RodzajDokumentu.Unknow, null, w => w.SavePidBaseToSend(1, 0));
            Assert.Equal("WZ 1:0:T1", arrived());
            Run(Komunikacja.RodzajDokumentu.Unknow, null, w => w.SavePidBaseToSend(0, 2));
            Assert.Equal("WZ 1:0:T1 WZ 2:0:T1", arrived());
            Run(Komunikacja.RodzajDokumentu.Unknow, null, w => w.SavePidBaseToSend(0, 3));
            Assert.Equal("WZ 1:0:T1 WZ 2:0:T1 ZK 9:1:T1", arrived());

            // The server quantity is ilosc_skan 2 of WZ 1's Mleko.
            Assert.Equal(2m, Convert.ToDecimal(Server.Value("SELECT ilosc FROM poz_dok WHERE id = 1")));
            Assert.Equal(0, Server.Value(Handheld, "SELECT COUNT(*) FROM dokumenty WHERE rodzaj IN (2, 3)"));
        }

        [Fact]
        public void PickingOrderReceivedIsSelectedByRetPidAndAllTakesTheUnsent()
        {
            // Picking ZK 2 (server list 3, Chleb quantity 3) stores it as a rodzaj 3 document; the
            // dialog returns its pid in retPid.
            WiFi w = Run(Komunikacja.RodzajDokumentu.KompletacjeWczytanie, Pick("ZK 2"));
            Assert.Equal(Server.Value(Handheld, "SELECT pid FROM dokumenty WHERE rodzaj = 3 AND nazwa = 'ZK 2'"), w.retPid);
            Assert.Equal(1, Server.Value(Handheld, "SELECT COUNT(*) FROM dokumenty WHERE rodzaj = 3"));
            Assert.Equal(3m, Convert.ToDecimal(Server.Value(Handheld, "SELECT ilosc_gm FROM pozycje WHERE ean = '222'")));

            // WyslijWszystko fetches the unsent lists. ZK 1 is added, ZK 2 is not duplicated, and
            // retPid is the newest pid.
            w = Run(Komunikacja.RodzajDokumentu.KompletacjeWczytanie, k => Server.Call(k, "WyslijWszystko"));
            Assert.Equal(Server.Value(Handheld, "SELECT MAX(pid) FROM dokumenty WHERE rodzaj = 3"), w.retPid);
            Assert.Equal(1, Server.Value(Handheld, "SELECT COUNT(*) FROM dokumenty WHERE rodzaj = 3 AND nazwa = 'ZK 1'"));
            Assert.Equal(1, Server.Value(Handheld, "SELECT COUNT(*) FROM dokumenty WHERE rodzaj = 3 AND nazwa = 'ZK 2'"));
        }

        [Fact]
        public void ContractorsOnlyLeaveTheArticlesAsTheyWere()
        {
            // An existing article that the contractors-only mode must keep.
            Server.Sql(Handheld, "INSERT INTO towary (id, ean, nazwa, ilosc_gm, cena, status) VALUES (1, '999', 'Stary', 1, 1, 0)");
            Run(Komunikacja.RodzajDokumentu.TylkoKontrahenciWczytanie, Pick("Kontrahenci"));

            Assert.Equal("ACME 123", Server.Value(Handheld, "SELECT nazwa || ' ' || nip FROM kontrahenci"));
            Assert.Equal("Stary", Server.Value(Handheld, "SELECT group_concat(nazwa) FROM towary"));
            // 0 matches the Kontrahenci entry's id_server.
            Assert.Equal("0", Server.Value(Handheld, "SELECT wartosc FROM konfig WHERE opcja = 'getDataPid'"));
        }

        [Fact]
        public void SendWithServerStoppedReportsAndKeepsTheDocuments()
        {
            // With the server stopped, the send fails. The status label must show the dialog's
            // error text, and the document stays on the handheld.
            server.StopServer();
            Server.Sql(Handheld, "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status) VALUES ('WZ 1', 'WZ', 2, '2024-01-02 10:00', 1, 0)");

            WiFi w = Run(Komunikacja.RodzajDokumentu.Unknow, null, x => x.SavePidBaseToSend(0, 2));

            Assert.Equal(Server.Get<Label>(w, "msBlad").Text, Server.Get<Label>(w, "lbStan").Text);
            Assert.Equal("WZ 1", Grid.DB.db.raldanex.dokumenty.Single(r => r.rodzaj == 2).nazwa);
        }

        [Fact]
        public void WeightCodeSetOnServerCutsTheHandheldsScanAfterTheNextList()
        {
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                // Sets the server's weight-code values: signature "28", 5 in tbP2Kodu and suffix
                // "X". The next list download carries them to the handheld, where new Opcje(true)
                // reloads them before weight codes are turned on.
                Server.Get<TextBox>(u, "tbSygnatura").Text = "28";
                Server.Get<NumericUpDown>(u, "tbP2Kodu").Value = 5;
                Server.Get<TextBox>(u, "tbSufix").Text = "X";
                Server.Boxes(DialogResult.OK, () => Server.Call(u, "button18_Click", null, EventArgs.Empty));
            }
            Run(Komunikacja.RodzajDokumentu.BazyTowaroweKontrahWczytanie, Pick("Magazyn Łódź"));
            new Opcje(true);
            Opcje.o.wagowe = true;

            // CutEan keeps the first five characters, the value set on the server, and appends X,
            // giving "28000X". The digits 34567 of the original scan come back as 34.567.
            string ean = "2800012345678";
            Assert.True(Laser.CutEan(ref ean));
            Assert.Equal("28000X", ean);
            Assert.Equal("34.567", Laser.GetWeight(ean));
        }

        [Fact]
        public void ServerEntrySplitsIntoIpAndPortAndANewOptionCanBeChangedAgain()
        {
            // An entry is a name, a space and ip:port; without a port, GetPort returns 0.
            Assert.Equal("127.0.0.1", WiFi.GetIP("pc 127.0.0.1:8080"));
            Assert.Equal(8080, WiFi.GetPort("pc 127.0.0.1:8080"));
            Assert.Equal(0, WiFi.GetPort("pc 127.0.0.1"));

            // Saving the same option twice updates its one row, so only T3 remains.
            Opcje.SaveOption("T2", "terminal");
            Opcje.SaveOption("T3", "terminal");
            Assert.Equal("T3", Server.Value(Handheld, "SELECT group_concat(wartosc) FROM konfig WHERE opcja = 'terminal'"));
        }
    }
}
