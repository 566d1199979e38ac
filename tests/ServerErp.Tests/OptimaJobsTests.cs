/*
 * Runs the server with `WiFiServer.optima` set against an ERP database built from a schema plus
 * `Rows`. It checks the exchange of handheld files, the article list reply, a document sent with a
 * new article, and the sending of a finished picking order. The constructor makes the server and
 * the ERP, logs in and sets the flag. `Dispose` clears the flags and the login so that later tests
 * in the "server" collection start without them. `Exchange` writes a free port into the settings,
 * starts the server, sends the handheld file and stops the server in `finally`.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ServerWiFi;
using ServerWiFi.Tests;
using Xunit;

namespace ServerErp.Tests
{
    /// <summary>The server in Optima mode (no GM adapter) with the operator logged in to the stand-in.</summary>
    [Collection("server")]
    public class OptimaJobsTests : IDisposable
    {
        /// <summary>
        /// Seeds contractor 9, warehouse 1 and three articles. Articles 1 and 2 have prices,
        /// article 1 has stock 7, article 2 has stock -1, and article 3 has no stock row.
        /// </summary>
        const string Rows = @"
INSERT INTO Operatorzy VALUES ('ADMIN', 'tajne');
INSERT INTO Kontrahenci VALUES (9, 'ABC', 'ABC sp. z o.o.', '1234567890');
INSERT INTO Magazyny VALUES (1, 'MAG', 'Magazyn');
INSERT INTO Towary (Twr_TwrId, Twr_Kod, Twr_Nazwa, Twr_EAN) VALUES (1, 'MLEKO', 'Mleko 1l', '5900000000011');
INSERT INTO Towary (Twr_TwrId, Twr_Kod, Twr_Nazwa, Twr_EAN) VALUES (2, 'CHLEB', 'Chleb', '5900000000028');
INSERT INTO Towary (Twr_TwrId, Twr_Kod, Twr_Nazwa, Twr_EAN) VALUES (3, 'SOL', 'Sol', '5900000000035');
INSERT INTO TwrCeny VALUES (1, 1, 3.2);
INSERT INTO TwrCeny VALUES (2, 1, 4.1);
INSERT INTO TwrZasoby VALUES (1, 1, 7);
INSERT INTO TwrZasoby VALUES (2, 1, -1);";

        readonly WiFiServer main;
        readonly string erp;

        public OptimaJobsTests()
        {
            main = Server.New();
            erp = Erp.NewErp("optima", "MelnoRio.schema.sql", Rows);
            // The login has to succeed before the Optima flag is set.
            Assert.True(Optima.Zaloguj("ADMIN", "tajne", "optima"));
            WiFiServer.optima = true;
        }

        public void Dispose()
        {
            // Clears both flags and the login, which are static and would otherwise carry into
            // later tests.
            WiFiServer.optima = WiFiServer.optima_zaloguj = false;
            Optima.Login = null;
        }

        /// <summary>List 1 over warehouse 1 with the stock states of the template (negative, zero, positive).</summary>
        static void List(int ujemne, int zerowe, int dodatnie)
        {
            // The three stock flags are inlined as 0 or 1 into `konfig_bazy` for base 1. The base
            // is linked to warehouse 1.
            Server.Sql("INSERT INTO bazy (id, nazwa, status, rodzaj) VALUES (1, 'Optima', 1, 1); INSERT INTO produkty (id, ean, nazwa) VALUES (1, '1', 'stary');" +
                "INSERT INTO konfig_bazy (nr_bazy, zrodlo, stany_ujemne, stany_zerowe, stany_dodatnie, cena, odswiezanie, pole1, pole2, pole3) VALUES (1, 0, " + ujemne + ", " + zerowe + ", " + dodatnie + ", 1, 1, 0, 0, 0); INSERT INTO konfig_magazyny VALUES (1, 1);");
        }

        byte[] Exchange(string hh)
        {
            int port = Server.FreePort();
            // Replaces any earlier port setting, so that `StartServer` listens on the port just
            // found.
            Server.Sql("DELETE FROM ustawienia WHERE nazwa = 'port'; INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "')");
            main.StartServer();
            try
            {
                return Server.Request(port, 2, File.ReadAllBytes(hh));
            }
            finally
            {
                // The server is stopped even when the request throws, so no listener is left for
                // the next test.
                main.StopServer();
            }
        }

        [Fact]
        public void Exchange_HandheldGetsOptimasArticlesTypesWarehousesAndContractors()
        {
            // All three stock states are included, so all three articles reach the handheld.
            List(1, 1, 1);
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'getData', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('getDataPid', '1', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T1', 'toServer');");
            // The reply is written over the handheld file, and the assertions read that file.
            File.WriteAllBytes(hh, Exchange(hh));
            Assert.Equal(7.0, Erp.Number(hh, "SELECT ilosc_gm FROM towary WHERE ean = '5900000000011'"));
            Assert.Equal(4.1, Erp.Number(hh, "SELECT cena FROM towary WHERE ean = '5900000000028'"));
            Assert.Equal(3, Server.Value(hh, "SELECT count(*) FROM towary"));
            Assert.Equal(307, Server.Value(hh, "SELECT id FROM typy WHERE typ = 'PZ'"));
            Assert.Equal(1, Server.Value(hh, "SELECT id FROM magazyny WHERE nazwa = 'MAG - Magazyn'"));

            // A second exchange with `getDataPid` 0 brings the contractors. NIP and short name
            // arrive joined as "1234567890, ABC".
            Server.Sql(hh, "UPDATE konfig SET wartosc = '0' WHERE opcja = 'getDataPid'");
            File.WriteAllBytes(hh, Exchange(hh));
            Assert.Equal("1234567890, ABC", Server.Value(hh, "SELECT nip FROM kontrahenci WHERE nazwa = 'ABC sp. z o.o.'"));
        }

        [Fact]
        public void ListReply_CountsOptimasArticlesInTheTemplatesStockStatesAndItsContractors()
        {
            // Only positive stock is included, so article 2 (-1) and article 3 (no stock row) are
            // left out. The reply is expected to hold two 93-byte records, with the Int32 at byte
            // 84 of each equal to 1.
            List(0, 0, 1);
            int ile, dl;
            byte[] b = new makeDB(new DB()).GetArticleDB(out ile, out dl);
            Assert.Equal(2 * 93, dl);
            Assert.Equal(1, BitConverter.ToInt32(b, 84));
            Assert.Equal(1, BitConverter.ToInt32(b, 93 + 84));
        }

        [Fact]
        public void Exchange_HandheldDocumentWithANewArticleBecomesAnOptimaDocumentOfItsType()
        {
            // Types and contractors are sent into the local database before the exchange.
            DB.db.OpenDB();
            Optima.SendType(DB.db);
            Optima.SendKontrahe(DB.db);
            DB.db.CloseDB();
            // Kawa is held with a negative id. After the exchange no negative-id rows may remain,
            // and the ERP must hold a Kawa element.
            Server.Sql("INSERT INTO produkty (id, ean, nazwa, ilosc, cena, symbol, status) VALUES (-1, '5900000000099', 'Kawa', 0, 0, '', 1)");
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'sendDoc', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('sendDocPid', '0', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('rodzaj', '2', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T1', 'toServer');" +
                "INSERT INTO kontrahenci (nazwa, nip) VALUES ('ABC sp. z o.o.', '1234567890, ABC');" +
                "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status, id_kontrahe, id_mag) VALUES ('PZ 5', 'PZ', 2, '2026-01-02 10:00', 0, 0, 1, 1);" +
                "INSERT INTO pozycje (id, ean, nazwa, ilosc_skan, ilosc_gm, cena) VALUES (1, '5900000000011', 'Mleko 1l', 3, 0, 2.5);" +
                "INSERT INTO pozycje (id, ean, nazwa, ilosc_skan, ilosc_gm, cena) VALUES (1, '5900000000099', 'Kawa', 2, 0, 9);");
            // With `autoDokumenty` on, the assertions right after the exchange expect the document
            // already written to the ERP.
            main.autoDokumenty = true;
            Exchange(hh);
            // The header carries type 307, number "PZ 5", contractor 9 and warehouse 1.
            Assert.Equal("307 PZ 5 9 1", Server.Value(erp, "SELECT TrN_TypDokumentu || ' ' || TrN_NumerPelny || ' ' || TrN_PodID || ' ' || TrN_MagZrdId FROM TraNag"));
            Assert.Equal(3.0, Erp.Number(erp, "SELECT TrE_Ilosc FROM TraElem WHERE TrE_TwrId = 1"));
            Assert.Equal(2.0, Erp.Number(erp, "SELECT TrE_Ilosc FROM TraElem INNER JOIN Towary ON Twr_TwrId = TrE_TwrId WHERE Twr_EAN = '5900000000099'"));
            Assert.Equal(0, Server.Value("SELECT count(*) FROM produkty WHERE id < 0"));
            // The sent document has kosz 1.
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE nazwa = 'PZ 5'"));
        }

        [Fact]
        public void SendingAFinishedPickingOrder_WritesItsPickedPositionsForTheOrdersContractor()
        {
            Server.Sql("INSERT INTO dokumenty (nazwa, nazwa_terminal, kompletacja, id_kontrah, id_mag, kosz) VALUES ('ZO/1/2026', 'T1', 1, 9, 1, 0)");
            int pid = (int)Server.Value("SELECT max(pid) FROM dokumenty");
            // Mleko is picked 2 and Chleb 0. Only "1 2" is expected in the ERP, so the unpicked
            // line is not written.
            Server.Sql("INSERT INTO poz_dok (id, ean, ilosc, ilosc_gm, nazwa, symbol) VALUES (" + pid + ", '5900000000011', 2, 2, '', 'MLEKO');" +
                "INSERT INTO poz_dok (id, ean, ilosc, ilosc_gm, nazwa, symbol) VALUES (" + pid + ", '5900000000028', 0, 1, '', 'CHLEB')");
            // The form is shown so that its grids and buttons can be used, and it is hidden again
            // in `finally`.
            main.Show();
            try
            {
                queryDB.RefreshKompletHeaderGrid(Server.Get<DataGridView>(main, "dgHeaderKompl"), Server.Get<DataGridView>(main, "dgItemsKompl"), Server.Get<CheckBox>(main, "cbKomplAll"));
                // Any message box raised by the send is answered with OK.
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(main, "btWyslijKompl").PerformClick());
            }
            finally
            {
                main.Hide();
            }
            // The order becomes a type 306 document under its own name for contractor 9, and its
            // row gets kosz 1.
            Assert.Equal("306 ZO/1/2026 9", Server.Value(erp, "SELECT TrN_TypDokumentu || ' ' || TrN_NumerPelny || ' ' || TrN_PodID FROM TraNag"));
            Assert.Equal("1 2", Server.Value(erp, "SELECT group_concat(TrE_TwrId || ' ' || TrE_Ilosc) FROM TraElem"));
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE pid = " + pid));
        }
    }
}
