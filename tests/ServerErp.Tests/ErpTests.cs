/*
 * These tests drive the server's ERP adapters against SQLite databases built from a schema file
 * plus each test's rows, and check the results in both the ERP database and the server's own
 * database. Erp builds those databases, reads single numbers, and runs a handheld sendDoc exchange
 * against the running server. Adapters are logged in first. Then the server's DB is opened and
 * SendType is called before any transfer. Static WiFiServer flags are turned on only around a step
 * and turned off again in finally blocks. All three test classes share the "server" collection, so
 * xUnit runs them one after another.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using ServerWiFi;
using ServerWiFi.Tests;
using Xunit;

namespace ServerErp.Tests
{
    /// <summary>ERP stand-in databases made from their stand-in's schema file with rows of the test;
    /// the server's database and message boxes through the server tests' helper.</summary>
    static class Erp
    {
        /// <summary>
        /// Any old file of the same name is deleted, so every call starts from the schema alone.
        /// The schema text and the rows run as one SQL script, and the path is returned for later
        /// queries.
        /// </summary>
        public static string NewErp(string name, string schema, string rows)
        {
            string path = Path.Combine(Server.Dir, name + ".db");
            if (File.Exists(path)) File.Delete(path);
            Server.Sql(path, File.ReadAllText(Path.Combine(Server.Dir, schema)) + rows);
            return path;
        }

        public static double Number(string file, string sql) { return Convert.ToDouble(Server.Value(file, sql)); }
        /// <summary>
        /// DB.activeDBPath is the server's own database, as opposed to an ERP file.
        /// </summary>
        public static double Number(string sql) { return Number(DB.activeDBPath, sql); }

        /// <summary>A handheld's sendDoc exchange holding the rows given, with gm logged in and
        /// automatic documents on; then the job, before they are off again.</summary>
        public static void SendDoc(GM gm, string rows, Action job)
        {
            // The free port is written into the settings before StartServer, so the server listens
            // where Request connects.
            int port = Server.FreePort();
            Server.Sql("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "')");
            // The handheld file carries the request in its konfig rows, followed by the test's own
            // rows.
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'sendDoc', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('sendDocPid', '0', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('rodzaj', '2', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T1', 'toServer');" + rows);
            WiFiServer.Main.gm = gm;
            // One chained assignment sets all three flags to true, and the finally block sets them
            // back to false.
            WiFiServer.subiekt = WiFiServer.gm_zalogowany = WiFiServer.Main.autoDokumenty = true;
            WiFiServer.Main.StartServer();
            try
            {
                // The job runs while the server is still started. For example, the timer tick in a
                // receipt test sees the documents the exchange delivered.
                Server.Request(port, 2, File.ReadAllBytes(hh));
                job();
            }
            finally
            {
                // The server stops and the flags are reset even when the request or the job
                // throws, so later tests in the collection start with them off.
                WiFiServer.Main.StopServer();
                WiFiServer.subiekt = WiFiServer.gm_zalogowany = WiFiServer.Main.autoDokumenty = false;
            }
        }
    }

    /// <summary>
    /// Tests in one xUnit collection never run in parallel, and these tests share WiFiServer's
    /// static state and the same database files.
    /// </summary>
    [Collection("server")]
    public class SubiektTests
    {
        /// <summary>
        /// The ERP holds one operator with a password, warehouses 1 and 2, two articles with prices
        /// and stock in warehouse 1 (10 and 5), and contractor 7, whose last column is 3.
        /// </summary>
        const string Rows = @"
INSERT INTO pd_Uzytkownik (uz_Id, uz_Nazwisko, uz_Imie, uz_IdMagazynu, uz_Haslo) VALUES (1, 'Kowalski', 'Jan', 0, 'tajne');
INSERT INTO sl_Magazyn VALUES (1, 'MAG', 'Magazyn', 1);
INSERT INTO sl_Magazyn VALUES (2, 'SKL', 'Sklep', 0);
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk) VALUES (1, 'MLEKO', 'Mleko 1l', '5900000000011');
INSERT INTO tw__Towar (tw_Id, tw_Symbol, tw_Nazwa, tw_PodstKodKresk) VALUES (2, 'CHLEB', 'Chleb', '5900000000028');
INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto0, tc_CenaBrutto1, tc_CenaNetto2) VALUES (1, 2.5, 3.2, 2.4);
INSERT INTO tw_Cena (tc_IdTowar, tc_CenaNetto0, tc_CenaBrutto1, tc_CenaNetto2) VALUES (2, 3.0, 4.1, 2.9);
INSERT INTO tw_Stan VALUES (1, 1, 10, 0);
INSERT INTO tw_Stan VALUES (2, 1, 5, 0);
INSERT INTO kh__Kontrahent VALUES (7, 'ABC', 'ABC sp. z o.o.', '1234567890', 3);";

        /// <summary>
        /// This is the ERP file path. LoggedIn and LoggedInNv set it, and the asserts query it
        /// directly.
        /// </summary>
        string erp;

        /// <summary>
        /// Each call builds a fresh server and ERP, so tests do not see each other's rows. Login
        /// must succeed before OpenDB and SendType run.
        /// </summary>
        SubiektNv2 LoggedIn()
        {
            Server.New();
            erp = Erp.NewErp("subiekt", "InsERT.schema.sql", Rows);
            SubiektNv2 gm = new SubiektNv2();
            Assert.True(gm.Login("127.0.0.1", "subiekt", "Jan Kowalski", "tajne", "sa", "", "false", 1));
            DB.db.OpenDB();
            gm.SendType(DB.db);
            return gm;
        }

        /// <summary>A handheld document as MakeDB stores it: dokumenty with its poz_dok rows.</summary>
        static int HandheldDocument(string typ, bool kompletacja, string nazwa, params string[] eanQty)
        {
            // A document gets a new pid, which is read back as max(pid) straight after the insert.
            Server.Sql("INSERT INTO dokumenty (nazwa, nazwa_terminal, typ, kompletacja, id_mag, kosz) VALUES ('" + nazwa + "', 'T1', '" + typ + "', " + (kompletacja ? 1 : 0) + ", 1, 0)");
            int pid = (int)Server.Value("SELECT max(pid) FROM dokumenty");
            // The arguments come in pairs of code and quantity. The quantity goes in unquoted as a
            // number, so ("5900000000011", "3", "5900000000028", "2.5") gives two poz_dok rows
            // with 3 and 2.5.
            for (int i = 0; i < eanQty.Length; i += 2)
                Server.Sql("INSERT INTO poz_dok (id, ean, ilosc, nazwa, symbol) VALUES (" + pid + ", '" + eanQty[i] + "', " + eanQty[i + 1] + ", '', '')");
            return pid;
        }

        /// <summary>The ERP's orders (ZK) imported through suDokum as picking orders; the handheld's
        /// list of lists then.</summary>
        static byte[] ImportPickingOrders(GM gm)
        {
            // The form is shown so its controls exist. Boxes answers the message boxes that the
            // import raises with OK, so the click does not block.
            using (suDokum s = new suDokum(gm))
            {
                s.Show();
                Server.Get<RadioButton>(s, "rbKomplet").Checked = true;
                Server.Get<ComboBox>(s, "cbTyp").SelectedValue = -8;
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(s, "btImport").PerformClick());
            }
            int ile, dl;
            // The bytes are the handheld's list of lists as makeDB builds it. The counts returned
            // through out are not checked.
            return new makeDB(new DB()).GetArticleDB(out ile, out dl);
        }

        static int TypeId(string typ) { return (int)Server.Value("SELECT id FROM typy WHERE typ = '" + typ + "'"); }

        [Fact]
        public void Login_TakesTheOperatorsPasswordOnly()
        {
            // LoggedIn already asserts that the right password works. Here a wrong password fails,
            // and so does the right password given an unknown database name.
            LoggedIn();
            Assert.False(new SubiektNv2().Login("127.0.0.1", "subiekt", "Jan Kowalski", "zle", "sa", "", "false", 1));
            Assert.False(new SubiektNv2().Login("127.0.0.1", "brak", "Jan Kowalski", "tajne", "sa", "", "false", 1));
        }

        [Fact]
        public void SubiektNv_LoginFromTheSettings_TakesTheOperatorsPasswordWithNoSqlServer_AndLogsOut()
        {
            // The adapter is set on the server window before the settings form logs in through it,
            // and the logged-in flag is checked on WiFiServer.
            WiFiServer main = Server.New();
            Erp.NewErp("subiekt", "InsERT.schema.sql", Rows);
            main.gm = new SubiektNv();
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Server.Get<TabControl>(u, "tabPage").SelectedTab = Server.Get<TabPage>(u, "logowanie");
                Server.Get<TextBox>(u, "textBox11").Text = "127.0.0.1";
                Server.Get<TextBox>(u, "BazaTextBox").Text = "subiekt";
                Server.Get<ComboBox>(u, "cbUzytkownik").Text = "Jan Kowalski";
                Server.Get<TextBox>(u, "textBox8").Text = "tajne";
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(u, "button6").PerformClick());
                Assert.True(WiFiServer.gm_zalogowany);
                // The second button logs out, which clears the flag asserted after the form is
                // disposed.
                Server.Get<Button>(u, "button7").PerformClick();
            }
            Assert.False(WiFiServer.gm_zalogowany);
        }

        [Fact]
        public void SendArticle_CopiesTheErpArticlesWithStockAndPriceIntoTheList()
        {
            SubiektNv2 gm = LoggedIn();
            // List 1 draws on the ERP with warehouse 1, so both articles count. List 2 has no ERP
            // database name and counts 0.
            Server.Sql("INSERT INTO bazy (id, nazwa, status) VALUES (1, 'Subiekt', 1); INSERT INTO konfig_bazy (nr_bazy, zrodlo, stany_ujemne, stany_zerowe, stany_dodatnie, cena, baza_gm, pole1, pole2, pole3) VALUES (1, 0, 1, 1, 1, 1, 'subiekt', 0, 0, 0); INSERT INTO konfig_magazyny VALUES (1, 1);");
            Assert.Equal(2, gm.CountRecordInGM(1));
            Server.Sql("INSERT INTO konfig_bazy (nr_bazy, cena, pole1, pole2, pole3) VALUES (2, 1, 0, 0, 0)");
            Assert.Equal(0, gm.CountRecordInGM(2));
            Assert.True(gm.SendArticle(1));
            // Milk's stock of 10 in warehouse 1 is copied into the list.
            Assert.Equal(10.0, Erp.Number("SELECT ilosc FROM produkty WHERE id = 1 AND ean = '5900000000011'"));
            // Bread gets 4.1, the value from its tw_Cena row's tc_CenaBrutto1 column.
            Assert.Equal(4.1, Erp.Number("SELECT cena FROM produkty WHERE id = 1 AND symbol = 'CHLEB'"));
        }

        [Fact]
        public void Exchange_HandheldGetsTheErpsArticlesOfItsListAndItsWarehouses()
        {
            SubiektNv2 gm = LoggedIn();
            Server.Sql("INSERT INTO bazy (id, nazwa, status, rodzaj) VALUES (1, 'Subiekt', 1, 1); INSERT INTO konfig_bazy (nr_bazy, zrodlo, stany_ujemne, stany_zerowe, stany_dodatnie, cena, baza_gm, pole1, pole2, pole3) VALUES (1, 0, 1, 1, 1, 1, 'subiekt', 0, 0, 0); INSERT INTO konfig_magazyny VALUES (1, 1);");
            int port = Server.FreePort();
            Server.Sql("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "')");
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'getData', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('getDataPid', '1', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T1', 'toServer');");
            WiFiServer.Main.gm = gm;
            WiFiServer.subiekt = WiFiServer.gm_zalogowany = true;
            WiFiServer.Main.StartServer();
            try
            {
                // The response overwrites the handheld file so the asserts below can query what
                // the handheld received.
                File.WriteAllBytes(hh, Server.Request(port, 2, File.ReadAllBytes(hh)));
            }
            finally
            {
                WiFiServer.Main.StopServer();
                WiFiServer.subiekt = WiFiServer.gm_zalogowany = false;
            }
            Assert.Equal(10.0, Erp.Number(hh, "SELECT ilosc_gm FROM towary WHERE ean = '5900000000011'"));
            Assert.Equal(4.1, Erp.Number(hh, "SELECT cena FROM towary WHERE ean = '5900000000028'"));
            // Warehouse 2 reaches the handheld with the name "SKL - Sklep", built from the symbol
            // and name of its sl_Magazyn row.
            Assert.Equal(2, Server.Value(hh, "SELECT id FROM magazyny WHERE nazwa = 'SKL - Sklep'"));
        }

        [Fact]
        public void MakeDokument_ReceiptBecomesAnErpDocumentWithItsPositionsAndStock()
        {
            SubiektNv2 gm = LoggedIn();
            // The receipt carries 3 milk and 2.5 bread, and contractor 7 is passed as a parameter.
            int pid = HandheldDocument("PZ", false, "PZ z kolektora", "5900000000011", "3", "5900000000028", "2.5");
            int id = gm.MakeDokument(TypeId("PZ"), 1, 0, 0, pid, true, false, 7, true, "T1");
            Assert.True(id > -1);
            Assert.Equal(10, Server.Value(erp, "SELECT dok_Typ FROM dok__Dokument WHERE dok_Id = " + id));
            Assert.Equal(7, Server.Value(erp, "SELECT dok_PlatnikId FROM dok__Dokument WHERE dok_Id = " + id));
            Assert.Equal(2.5, Erp.Number(erp, "SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = " + id + " AND ob_TowId = 2"));
            // Milk's stock rises from 10 to 13 by the received 3.
            Assert.Equal(13.0, Erp.Number(erp, "SELECT st_Stan FROM tw_Stan WHERE st_TowId = 1 AND st_MagId = 1"));
        }

        [Fact]
        public void MakeDokument_StockTakingSetsTheCountedStock()
        {
            SubiektNv2 gm = LoggedIn();
            int pid = HandheldDocument("IW", false, "Inwentaryzacja", "5900000000011", "4");
            Assert.True(gm.MakeDokument(TypeId("IW"), 1, 0, 0, pid, true, false, 0, true, "T1") > -1);
            // Stock taking replaces milk's stock of 10 with the counted 4 instead of adding to it.
            Assert.Equal(4.0, Erp.Number(erp, "SELECT st_Stan FROM tw_Stan WHERE st_TowId = 1 AND st_MagId = 1"));
            Assert.Equal(29, Server.Value(erp, "SELECT dok_Typ FROM dok__Dokument"));
        }

        [Fact]
        public void MakeDok_PriceLevel_GrossAndNetNumbersGiveTheLevelAndTheContractorsLevelWins()
        {
            SubiektNv2 gm = LoggedIn();
            int pid = HandheldDocument("WZ", false, "WZ", "5900000000011", "1");
            // One handheld document is posted several times, changing only the contractor and the
            // fourth argument.
            int bez = gm.MakeDokument(TypeId("WZ"), 1, 0, 12, pid, true, false, 0, true, "T1");
            int zKontrahentem = gm.MakeDokument(TypeId("WZ"), 1, 0, 12, pid, true, false, 7, true, "T1");
            int brutto = gm.MakeDokument(TypeId("WZ"), 1, 0, 1, pid, true, false, 0, true, "T1");
            int inw = gm.MakeDokument(TypeId("IW"), 1, 0, 12, HandheldDocument("IW", false, "IW", "5900000000011", "4"), true, false, 0, true, "T1");
            Assert.Equal(2, Server.Value(erp, "SELECT dok_PoziomCenyId FROM dok__Dokument WHERE dok_Id = " + bez));
            // With contractor 7, whose row ends in 3, the document's price level is 3 even though
            // the same fourth argument gives 2 without it.
            Assert.Equal(3, Server.Value(erp, "SELECT dok_PoziomCenyId FROM dok__Dokument WHERE dok_Id = " + zKontrahentem));
            Assert.Equal(1, Server.Value(erp, "SELECT dok_PoziomCenyId FROM dok__Dokument WHERE dok_Id = " + brutto));
            Assert.Equal(2, Server.Value(erp, "SELECT dok_PoziomCenyId FROM dok__Dokument WHERE dok_Id = " + inw));
        }

        [Fact]
        public void AutoDocumentsTimer_PostsTheServersDocumentsStockTakingAndRwPwAndRemovesThem()
        {
            SubiektNv2 gm = LoggedIn();
            int inw = HandheldDocument("IW", false, "Inwentaryzacja", "5900000000011", "1");
            int pid = HandheldDocument("PW", false, "PW z kolektora", "5900000000028", "6");
            int rwpw = HandheldDocument("RW+PW", false, "RW+PW", "5900000000028", "8");
            WiFiServer.Main.gm = gm;
            WiFiServer.gm_zalogowany = WiFiServer.Main.autoDokumenty = true;
            try
            {
                // Boxes answers with OK every message box that the timer's posting raises.
                Server.Boxes(DialogResult.OK, () => Server.Call(WiFiServer.Main, "timer5_Tick", null, EventArgs.Empty));
            }
            finally
            {
                WiFiServer.gm_zalogowany = WiFiServer.Main.autoDokumenty = false;
            }
            Assert.Equal(1.0, Erp.Number(erp, "SELECT st_Stan FROM tw_Stan WHERE st_TowId = 1 AND st_MagId = 1"));
            Assert.Equal(8.0, Erp.Number(erp, "SELECT st_Stan FROM tw_Stan WHERE st_TowId = 2 AND st_MagId = 1"));
            // Each of the three documents is moved to the bin once it has been posted, so kosz
            // sums to 3.
            Assert.Equal(3, Server.Value("SELECT sum(kosz) FROM dokumenty WHERE pid IN (" + inw + ", " + pid + ", " + rwpw + ")"));
        }

        [Fact]
        public void DocumentImport_TakesTheErpsDocumentsAsPickingOrdersOfTheHandheld_AndDokKomSendsThemBackCounted()
        {
            SubiektNv2 gm = LoggedIn();
            int pid = HandheldDocument("ZK", false, "ZK", "5900000000011", "2");
            int id = gm.MakeDokument(TypeId("ZK"), 1, 0, 0, pid, true, false, 7, true, "T1");
            // The ERP document's full number is the picking order's name that the import must
            // produce.
            string numer = (string)Server.Value(erp, "SELECT dok_NrPelny FROM dok__Dokument WHERE dok_Id = " + id);
            WiFiServer.Main.gm = gm;
            // the only extra field is a price (gross 1), read for each article
            Server.Sql("INSERT INTO konfig_bazy (nr_bazy, cena, baza_gm, pole1, pole2, pole3) VALUES (0, 1, 'subiekt', 2, 0, 0)");
            byte[] lista = ImportPickingOrders(gm);
            // The list bytes hold the order's number as UTF-16 text in 80 bytes starting at offset
            // 4, padded so that Trim is needed.
            Assert.Equal(numer, System.Text.Encoding.Unicode.GetString(lista, 4, 80).Trim());
            Assert.Equal(3, BitConverter.ToInt32(lista, 89));
            // The list's milk line gets the ordered 2, and in extra field 1 it gets 3.20, milk's
            // gross price from tw_Cena.
            Assert.Equal("2|3.20", Server.Value("SELECT ilosc || '|' || pole1 FROM produkty INNER JOIN bazy ON bazy.id = produkty.id WHERE bazy.nazwa = '" + numer + "' AND ean = '5900000000011'"));

            int kompletacja = HandheldDocument("ZK", true, numer, "5900000000011", "5");
            // The picking order carries the ERP order's number as its name and 5 counted. DokKom
            // writes 5 back onto the ERP line and bins the handheld document.
            gm.DokKom(kompletacja);
            Assert.Equal(5.0, Erp.Number(erp, "SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = " + id));
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE pid = " + kompletacja));
        }

        [Fact]
        public void Exchange_WithAutomaticDocuments_TheHandheldsNewArticleAndExtraCodeReachTheErp()
        {
            SubiektNv2 gm = LoggedIn();
            Server.Sql("INSERT INTO bazy (id, nazwa, status, rodzaj) VALUES (1, 'Subiekt GL', 1, 1)");
            Erp.SendDoc(gm, "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('getDataPid', '1', 'toServer');" +
                "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status) VALUES ('Subiekt GL', '', 1, '2026-01-02 10:00', 1, 0);" +
                "INSERT INTO towary (id, ean, nazwa, ilosc_gm, cena, status) VALUES (1, '5909999999994', 'Mleko owsiane', 0, 8.99, 1);" +
                "INSERT INTO wielokody (ean, ean_dod, jm) VALUES ('5900000000011', '5909999999987', 'nowy');", () => { });
            Assert.Equal("Mleko owsiane", Server.Value(erp, "SELECT tw_Nazwa FROM tw__Towar WHERE tw_PodstKodKresk = '5909999999994'"));
            // No list rows with an id of zero or below are left on the server.
            Assert.Equal(0, Server.Value("SELECT count(*) FROM produkty WHERE id <= 0"));
            // The handheld's extra code is added to article 1, the one whose main code it was
            // entered under.
            Assert.Equal(1, Server.Value(erp, "SELECT count(*) FROM tw_KodKreskowy WHERE kk_IdTowar = 1 AND kk_Kod = '5909999999987'"));
        }

        /// <summary>Subiekt Nv logged in on the server's window, with today's order ZK 7/2026 (MLEKO 4,
        /// CHLEB 6) in the ERP.</summary>
        WiFiServer LoggedInNv()
        {
            WiFiServer main = Server.New();
            // The order's date is today's local date, taken from SQLite's date('now', 'localtime')
            // so that the test does not depend on a fixed date.
            erp = Erp.NewErp("subiekt", "InsERT.schema.sql", Rows + @"
INSERT INTO dok__Dokument (dok_Id, dok_Typ, dok_Nr, dok_NrPelny, dok_MagId, dok_PlatnikId, dok_DataWyst) VALUES (1, 16, 7, 'ZK 7/2026', 1, 7, date('now', 'localtime'));
INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_Ilosc, ob_Jm) VALUES (1, 1, 1, 4, 'szt.');
INSERT INTO dok_Pozycja (ob_DokHanId, ob_Lp, ob_TowId, ob_Ilosc, ob_Jm) VALUES (1, 2, 2, 6, 'szt.');");
            main.gm = new SubiektNv();
            Assert.True(main.gm.Login("127.0.0.1", "subiekt", "Jan Kowalski", "tajne", "sa", "", "false", 1));
            DB.db.OpenDB();
            main.gm.SendType(DB.db);
            // The window is shown so that its tabs, buttons and timer handlers can be driven.
            main.Show();
            return main;
        }

        [Fact]
        public void SubiektNv_DocumentImport_TakesTheErpsOrderAsAPickingOrderOfTheHandheld()
        {
            WiFiServer main = LoggedInNv();
            byte[] lista = ImportPickingOrders(main.gm);
            Assert.Equal("ZK 7/2026", System.Text.Encoding.Unicode.GetString(lista, 4, 80).Trim());
            Assert.Equal(3, BitConverter.ToInt32(lista, 89));
            // Bread's ordered quantity of 6 becomes the picking order's quantity.
            Assert.Equal(6.0, Erp.Number("SELECT ilosc FROM produkty WHERE ean = '5900000000028'"));
            main.Close();
        }

        [Fact]
        public void SubiektNv_SentPickingOrderReceiptAndStockTakingReachTheErpAndTheBin()
        {
            WiFiServer main = LoggedInNv();
            // The picking order counts 3 milk, less than the 4 ordered, and 6 bread.
            int kompletacja = HandheldDocument("ZK", true, "ZK 7/2026", "5900000000011", "3", "5900000000028", "6");
            int pz = HandheldDocument("PZ", false, "PZ z kolektora", "5900000000011", "5");
            int iw = HandheldDocument("IW", false, "Inwentaryzacja", "5900000000028", "40");
            // the handheld's lines carry the names of its list, which came from the ERP
            Server.Sql("UPDATE poz_dok SET nazwa = CASE ean WHEN '5900000000011' THEN 'Mleko 1l' ELSE 'Chleb' END;" +
                "INSERT INTO kontrahenci (nazwa, nip, id) VALUES ('ABC', '1234567890', 7); UPDATE dokumenty SET id_kontrah = last_insert_rowid() WHERE pid = " + pz);
            WiFiServer.gm_zalogowany = true;
            try
            {
                // The counter is incremented before the tick, and the sends then go through the
                // window's own buttons.
                WiFiServer.StateOfThread++;
                Server.Get<TabControl>(main, "tabControl1").SelectedTab = Server.Get<TabPage>(main, "tpKompl");
                Server.Call(main, "timer1_Tick", null, EventArgs.Empty);
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(main, "btWyslijKompl").PerformClick());
                Server.Get<TabControl>(main, "tabControl1").SelectedTab = Server.Get<TabPage>(main, "tpDok");
                // The button is clicked twice, once for the receipt and once for the stock taking.
                for (int i = 0; i < 2; i++)
                    Server.Boxes(DialogResult.OK, () => Server.Get<Button>(main, "btWyslijDok").PerformClick());
            }
            finally
            {
                WiFiServer.gm_zalogowany = false;
            }
            // The ERP order's milk line is changed from 4 to the counted 3.
            Assert.Equal(3.0, Erp.Number(erp, "SELECT ob_Ilosc FROM dok_Pozycja WHERE ob_DokHanId = 1 AND ob_TowId = 1"));
            // The receipt reaches the ERP under contractor 7, matched through the server
            // contractor that the handheld document was linked to.
            Assert.Equal(5.0, Erp.Number(erp, "SELECT ob_Ilosc FROM dok_Pozycja INNER JOIN dok__Dokument ON dok_Id = ob_DokHanId WHERE dok_Typ = 10 AND dok_PlatnikId = 7"));
            Assert.Equal(40.0, Erp.Number(erp, "SELECT st_Stan FROM tw_Stan WHERE st_TowId = 2 AND st_MagId = 1"));
            Assert.Equal(3, Server.Value("SELECT sum(kosz) FROM dokumenty WHERE pid IN (" + kompletacja + ", " + pz + ", " + iw + ")"));

            // With the ERP's warehouses gone, sending the next picking order shows the error.
            HandheldDocument("ZK", true, "ZK 7/2026", "5900000000011", "1");
            // Renaming the warehouses table makes the next send fail inside the ERP step.
            Server.Sql(erp, "ALTER TABLE sl_Magazyn RENAME TO sl_Magazyn_stary");
            WiFiServer.gm_zalogowany = true;
            try
            {
                Server.Get<TabControl>(main, "tabControl1").SelectedTab = Server.Get<TabPage>(main, "tpKompl");
                Server.Call(main, "timer1_Tick", null, EventArgs.Empty);
                int shown = Server.Shown;
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(main, "btWyslijKompl").PerformClick());
                // Exactly one more message box is shown, which carries the error.
                Assert.Equal(shown + 1, Server.Shown);
            }
            finally
            {
                WiFiServer.gm_zalogowany = false;
            }
            main.Close();
        }

        [Fact]
        public void SubiektNv_SendArticle_CopiesTheChosenWarehousesArticlesWithNameEndAndSymbolFields()
        {
            WiFiServer main = LoggedInNv();
            Server.Sql("INSERT INTO bazy (id, nazwa, status) VALUES (1, 'Subiekt', 1); INSERT INTO konfig_bazy (nr_bazy, zrodlo, stany_ujemne, stany_zerowe, stany_dodatnie, cena, baza_gm, pole1, pole2, pole3) VALUES (1, 0, 1, 1, 1, 1, 'subiekt', 39, 20, 0); INSERT INTO konfig_magazyny VALUES (1, 1);");
            Assert.True(main.gm.SendArticle(1));
            // With these field settings, extra field 1 gets the article's name and extra field 2
            // gets its symbol.
            Assert.Equal("10|Mleko 1l|MLEKO", Server.Value("SELECT ilosc || '|' || pole1 || '|' || pole2 FROM produkty WHERE id = 1 AND ean = '5900000000011'"));
            main.Close();
        }
    }

    [Collection("server")]
    public class NexoTests
    {
        /// <summary>
        /// The ERP holds a user with the login "jan", a warehouse, contractor 5, price list 3 with
        /// milk at 2.6 and 3.2, a registered price of 2.5, and a stock of 10.
        /// </summary>
        const string Rows = @"
INSERT INTO Uzytkownicy (Id, Nazwa, Login, Haslo, Osoba_Id) VALUES (1, 'Jan Kowalski', 'jan', 'tajne', 1);
INSERT INTO Magazyny VALUES (1, 'MAG', 'Magazyn');
INSERT INTO Podmioty VALUES (5, 'ABC', '1234567890');
INSERT INTO PoziomyCen VALUES (1, 'Detaliczna');
INSERT INTO Cenniki VALUES (3, 1);
INSERT INTO JednostkiMiar VALUES (1, 'szt.');
INSERT INTO Asortymenty (Id, Symbol, Nazwa, CenaEwidencyjna) VALUES (1, 'MLEKO', 'Mleko 1l', 2.5);
INSERT INTO JednostkiMiarAsortymentow VALUES (11, 1, 1, 1);
INSERT INTO KodyKreskowe VALUES (1, '5900000000011', 11);
INSERT INTO PozycjeCennika VALUES (1, 3, 1, 2.6, 3.2);
INSERT INTO StanyMagazynowe (Asortyment_Id, Magazyn_Id, IloscDostepna) VALUES (1, 1, 10);";

        /// <summary>
        /// These two fields are static, so the ERP file and the one NexoGM outlive each test
        /// instance.
        /// </summary>
        static string erp;

        static NexoGM gm;

        /// <summary>One NexoGM, as in the server: it keeps its log file open.</summary>
        static NexoGM LoggedIn()
        {
            Server.New();
            // The ERP and the adapter are made only once, and the environment variable is set
            // before the constructor runs. Each test still logs in again and rebuilds the server's
            // database.
            if (gm == null)
            {
                erp = Erp.NewErp("nexo", "InsERT.Moria.schema.sql", Rows);
                Environment.SetEnvironmentVariable("NEXO_PODMIOT", erp);
                gm = new NexoGM();
            }
            Assert.True(gm.Login("", "", "jan", "tajne", "", "", "false", 1));
            DB.db.OpenDB();
            gm.SendType(DB.db);
            return gm;
        }

        [Fact]
        public void SendArticle_CopiesTheErpArticlesWithPriceListPriceIntoTheList()
        {
            NexoGM gm = LoggedIn();
            Server.Sql("INSERT INTO bazy (id, nazwa, status) VALUES (1, 'nexo', 1); INSERT INTO konfig_bazy (nr_bazy, zrodlo, stany_ujemne, stany_zerowe, stany_dodatnie, cena, baza_gm, pole1, pole2, pole3) VALUES (1, 1, 1, 1, 1, 2000003, '', 0, 0, 0);");
            Assert.Equal(1, gm.CountRecordInGM(1));
            Assert.True(gm.SendArticle(1));
            // The list price is 3.2, taken from the milk row of price list 3.
            Assert.Equal(3.2, Erp.Number("SELECT cena FROM produkty WHERE id = 1 AND ean = '5900000000011'"));

            // only articles with a code, and the registered price, a column with commas in it, as extra field 1
            WiFiServer.Main.tylko_z_ean = true;
            Server.Sql("UPDATE konfig_bazy SET pole1 = 1 WHERE nr_bazy = 1;");
            Assert.Equal(1, gm.CountRecordInGM(1));
            Assert.True(gm.SendArticle(1));
            // The registered price of 2.5 is stored in the extra field as text with two decimals.
            Assert.Equal("2.50", Server.Value("SELECT pole1 FROM produkty WHERE id = 1 AND ean = '5900000000011'"));
        }

        [Fact]
        public void HandheldReceipt_BecomesAnErpReceiptOfItsContractorOnTheTimer()
        {
            NexoGM gm = LoggedIn();
            // The server knows two contractors, and only ABC carries the ERP's id 5.
            Server.Sql("INSERT INTO kontrahenci (nazwa, nip, id) VALUES ('XYZ', '999', 9); INSERT INTO kontrahenci (nazwa, nip, id) VALUES ('ABC', '1234567890', 5);");
            // The handheld's document points to its own contractor row 1, which is ABC with ABC's
            // NIP.
            Erp.SendDoc(gm, "INSERT INTO kontrahenci (nazwa, nip) VALUES ('ABC', '1234567890');" +
                "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status, id_kontrahe, id_mag) VALUES ('PZ 1', 'PZ', 2, '2026-01-02 10:00', 0, 0, 1, 1);" +
                "INSERT INTO pozycje (id, ean, nazwa, ilosc_skan, ilosc_gm, cena, symbol) VALUES (1, '5900000000011', 'Mleko 1l', 4, 0, 2.5, 'MLEKO');",
                () => Server.Call(WiFiServer.Main, "timer5_Tick", null, EventArgs.Empty));
            // The ERP receipt carries the scanned 4 and is issued to contractor 5.
            Assert.Equal(4.0, Erp.Number(erp, "SELECT Ilosc FROM PozycjeDokumentu INNER JOIN Dokumenty ON Dokumenty.Id = Dokument_Id WHERE Symbol = 'PZ' AND Podmiot_Id = 5"));
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE nazwa = 'PZ 1'"));
        }
    }

    [Collection("server")]
    public class OptimaTests
    {
        [Fact]
        public void XmlImport_TakesADocumentFromTheFolderSavedInTheSettingsAsAListShownInTheWindow()
        {
            WiFiServer main = Server.New();
            main.Show();
            Erp.NewErp("optima", "MelnoRio.schema.sql", @"
INSERT INTO Operatorzy VALUES ('ADMIN', 'tajne');
INSERT INTO Kontrahenci VALUES (9, 'ABC', 'ABC sp. z o.o.', '');
INSERT INTO Towary (Twr_TwrId, Twr_Kod, Twr_Nazwa, Twr_EAN) VALUES (1, 'MLEKO', 'Mleko 1l', '5900000000011');
INSERT INTO TwrZasoby VALUES (1, 1, 7);");
            // A wrong password is refused before the right one logs in.
            Assert.False(Optima.Zaloguj("ADMIN", "zle", "optima"));
            Assert.True(Optima.Zaloguj("ADMIN", "tajne", "optima"));
            // A fresh folder for each run means no XML file is left over from an earlier run.
            string dir = Path.Combine(Path.GetTempPath(), "optima_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "fa.xml"), "<ROOT><DOKUMENT><NUMER_PELNY>FA/1/2026</NUMER_PELNY><ODBIORCA><KOD>ABC</KOD></ODBIORCA><POZYCJE><POZYCJA><KOD>MLEKO</KOD><NAZWA>Mleko 1l</NAZWA><EAN>5900000000011</EAN><PO_RABACIE_WAL_DOKUMENTU>3.20</PO_RABACIE_WAL_DOKUMENTU><ILOSC>2</ILOSC></POZYCJA></POZYCJE></DOKUMENT></ROOT>");
            File.WriteAllText(Path.Combine(dir, "fb.xml"), "<ROOT><DOKUMENT><NUMER_PELNY>FA/2/2026</NUMER_PELNY><ODBIORCA><KOD>ABC</KOD></ODBIORCA><POZYCJE><POZYCJA><KOD>MLEKO</KOD><NAZWA>Mleko 1l</NAZWA><EAN>5900000000011</EAN><PO_RABACIE_WAL_DOKUMENTU></PO_RABACIE_WAL_DOKUMENTU><ILOSC>2</ILOSC></POZYCJA></POZYCJE></DOKUMENT></ROOT>");
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Server.Get<TextBox>(u, "textBox14").Text = dir;
                // button5 saves the folder typed into the settings as the import folder.
                Server.Boxes(DialogResult.OK, () => Server.Call(u, "button5_Click", null, EventArgs.Empty));
            }
            Server.Call(main, "timer1_Tick", null, EventArgs.Empty);
            // The first passes import fa.xml and then delete it. fb.xml fails because its line has
            // no price.
            for (int i = 0; i < 3; i++) OptimaXmlImport.ImportDokument();
            // a document whose line has no price fails and is kept; the next pass tries it again
            OptimaXmlImport.ImportDokument();
            Assert.True(File.Exists(Path.Combine(dir, "fb.xml")));
            Assert.Null(Server.Value("SELECT id FROM bazy WHERE nazwa = 'FA/2/2026'"));
            // the window's timer shows the imported list
            Server.Call(main, "timer1_Tick", null, EventArgs.Empty);
            // The first row of the window's list grid is the imported document.
            Assert.Equal("FA/1/2026", ((DataTable)Server.Get<DataGridView>(main, "dgBazy").DataSource).Rows[0]["nazwa"]);
            Assert.False(File.Exists(Path.Combine(dir, "fa.xml")));
            // The buyer's code ABC matches contractor 9 in the ERP.
            Assert.Equal(9, Server.Value("SELECT id_kontrah FROM bazy WHERE nazwa = 'FA/1/2026'"));
            Assert.Equal(2.0, Erp.Number("SELECT ilosc FROM produkty INNER JOIN bazy ON bazy.id = produkty.id WHERE bazy.nazwa = 'FA/1/2026' AND ean = '5900000000011'"));
            // Extra field 3 holds "7", the value of the article's TwrZasoby row.
            Assert.Equal("7", Server.Value("SELECT pole3 FROM produkty WHERE ean = '5900000000011'"));
            main.Close();
        }
    }
}
