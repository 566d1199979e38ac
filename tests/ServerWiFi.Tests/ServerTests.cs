/*
 * End-to-end tests of the WiFi server. Each test gets a fresh upgraded database from Server.New
 * and seeds it with SQL. It then either starts the listener and exchanges handheld databases over
 * loopback, or drives the main and settings windows by choosing tabs, setting grid cells and
 * pressing buttons while Server.Boxes answers confirmations. Assertions read back the server or
 * handheld database, files written to a temporary current directory, or the printer file named in
 * settings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Import_eksport;
using Xunit;

namespace ServerWiFi.Tests
{
    /// <summary>
    /// All tests share the static database path, and some change the process's current directory,
    /// so they run one after another in one collection.
    /// </summary>
    [Collection("server")]
    public class ServerTests
    {
        /// <summary>
        /// Lista A is the first row of a fresh bazy, and both its products carry id 1 to belong to
        /// it; later tests count on it being id 1.
        /// </summary>
        const string Lista = "INSERT INTO bazy (nazwa, rodzaj, status, wyslana, typ) VALUES ('Lista A', 1, 0, 0, 'PZ');" +
            "INSERT INTO produkty (id, ean, nazwa, ilosc, cena) VALUES (1, '5900000000011', 'Mleko', 0, 2.5);" +
            "INSERT INTO produkty (id, ean, nazwa, ilosc, cena) VALUES (1, '5900000000028', 'Chleb', 0, 3);";

        /// <summary>
        /// Document pid 1 with two lines under id 1; the quantities 4 and 1.5 are what kody.ok is
        /// expected to hold.
        /// </summary>
        const string Dokument = "INSERT INTO dokumenty (nazwa, nr_paczki, nazwa_terminal, data, id_bazy, kompletacja, typ, kosz) VALUES ('PZ 1', 1, 'T1', '2024-01-02 10:00', 0, 0, 'PZ', 0);" +
            "INSERT INTO poz_dok (id, ean, nazwa, ilosc, ilosc_gm, cena) VALUES (1, '5900000000011', 'Mleko', 4, 0, 2.5);" +
            "INSERT INTO poz_dok (id, ean, nazwa, ilosc, ilosc_gm, cena) VALUES (1, '5900000000028', 'Chleb', 1.5, 0, 3);";

        const string Dokument2 = "INSERT INTO dokumenty (nazwa, nr_paczki, nazwa_terminal, data, id_bazy, kompletacja, typ, kosz) VALUES ('WZ 2', 2, 'T1', '2024-01-03 10:00', 0, 0, 'WZ', 0);" +
            "INSERT INTO poz_dok (id, ean, nazwa, ilosc, ilosc_gm, cena) VALUES (2, '111', 'Cukier', 2, 0, 4);";

        [Fact]
        public void Start_UpgradesShippedDatabaseAndOpensMainAndSettingsWindows()
        {
            WiFiServer main = Server.New();
            // The version is stored as text, so it is compared as "23".
            Assert.Equal("23", Server.Value("SELECT wartosc FROM ustawienia WHERE nazwa = 'verDB'"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM opakowania"));
            main.Show();
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                // The test expects one item per entry of IE.Kolumny.
                Assert.Equal(IE.Kolumny.Length, Server.Get<ComboBox>(u, "comboKol1").Items.Count);
            }
            main.Close();
        }

        [Fact]
        public void Exchange_HandheldGetsTheChosenListBackOverLoopback()
        {
            WiFiServer main = Server.New();
            Server.Sql(Lista);
            int port = Server.FreePort();
            // The port setting is written before StartServer, which the test expects to listen on
            // it.
            Server.Sql("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "')");
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'getData', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('getDataPid', '1', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T1', 'toServer');");
            // every unsent list at once (pid -1) comes as picking lists; a product with no price keeps its line
            string all = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'getData', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('getDataPid', '-1', 'toServer');");
            main.StartServer();
            try
            {
                // Command 1 with no payload answers with one 93-byte record for Lista A: its name
                // as 80 bytes of UTF-16 from offset 4, and the int 2 at offset 84.
                byte[] lista = Server.Request(port, 1, null);
                Assert.Equal(93, lista.Length);
                Assert.Equal("Lista A", Encoding.Unicode.GetString(lista, 4, 80).Trim());
                Assert.Equal(2, BitConverter.ToInt32(lista, 84));

                // Command 2 carries the whole handheld file and the reply replaces it, so the
                // later queries read the database the handheld would keep.
                File.WriteAllBytes(hh, Server.Request(port, 2, File.ReadAllBytes(hh)));
                // Lista B is added only after the first exchange, so only the pid -1 handheld can
                // receive it.
                Server.Sql("INSERT INTO bazy (nazwa, rodzaj, status, wyslana, typ) VALUES ('Lista B', 3, 0, 0, 'WZ'); INSERT INTO produkty (id, ean, nazwa, ilosc) VALUES (2, '111', 'Cukier', 5)");
                File.WriteAllBytes(all, Server.Request(port, 2, File.ReadAllBytes(all)));
            }
            finally
            {
                // Stopping in finally frees the port even when a request throws; the handheld
                // files are read only after the listener is down.
                main.StopServer();
            }
            // id_server 1 ties the received document to Lista A, and the test expects both its
            // products in towary.
            Assert.Equal("Lista A", Server.Value(hh, "SELECT nazwa FROM dokumenty WHERE id_server = 1 AND rodzaj = 1"));
            Assert.Equal(2, Server.Value(hh, "SELECT COUNT(*) FROM towary"));
            Assert.Equal("fromServer", Server.Value(hh, "SELECT typ FROM konfig WHERE opcja = 'pole1'"));
            // Cukier's ilosc 5 arrives as ilosc_gm.
            Assert.Equal(5.0, Convert.ToDouble(Server.Value(all, "SELECT ilosc_gm FROM pozycje WHERE ean = '111' AND cena IS NULL")));
        }

        [Fact]
        public void Exchange_HandheldDocumentsLandInServerTables()
        {
            WiFiServer main = Server.New();
            int port = Server.FreePort();
            Server.Sql("INSERT INTO ustawienia (nazwa, wartosc) VALUES ('port', '" + port + "')");
            // The handheld holds one WZ document with id_server 0 and one line scanned 3 times; T7
            // is the terminal name expected on the server's copy.
            string hh = Server.Handheld("INSERT INTO konfig (opcja, wartosc, typ) VALUES ('order', 'sendDoc', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('sendDocPid', '0', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('rodzaj', '2', 'toServer');" +
                "INSERT INTO konfig (opcja, wartosc, typ) VALUES ('terminal', 'T7', 'toServer');" +
                "INSERT INTO dokumenty (nazwa, typ, rodzaj, data, id_server, status) VALUES ('WZ 5', 'WZ', 2, '2024-01-02 10:00', 0, 0);" +
                "INSERT INTO pozycje (id, ean, nazwa, ilosc_skan, ilosc_gm, cena) VALUES (1, '111', 'Cukier', 3, 0, 4.2);");
            main.StartServer();
            try
            {
                // Only a non-empty reply is required here; the real checks read the server tables
                // after the listener stops.
                Assert.NotEmpty(Server.Request(port, 2, File.ReadAllBytes(hh)));
            }
            finally
            {
                main.StopServer();
            }
            Assert.Equal("T7", Server.Value("SELECT nazwa_terminal FROM dokumenty WHERE nazwa = 'WZ 5' AND kompletacja = 0"));
            // ilosc_skan 3 is expected as the server line's ilosc; comparing as decimal does not
            // depend on how SQLite typed the value.
            Assert.Equal(3m, Convert.ToDecimal(Server.Value("SELECT ilosc FROM poz_dok WHERE ean = '111'")));
        }

        [Fact]
        public void ArticleListReply_HasContractorsRecordAndSingleByteWhenEmpty()
        {
            Server.New();
            int ile, dl;
            // With no lists the reply is the single byte 1, and dl is 1.
            byte[] b = new makeDB(new DB()).GetArticleDB(out ile, out dl);
            Assert.Equal(1, dl);
            Assert.Equal(1, b[0]);

            Server.Sql(Lista + "INSERT INTO kontrahenci (nazwa, nip) VALUES ('ABC', '123');" +
                string.Concat(Enumerable.Range(2, 600).Select(i => "INSERT INTO bazy (nazwa, rodzaj) VALUES ('L" + i + "', 4);INSERT INTO produkty (id, ean) VALUES (" + i + ", 'x');")));
            b = new makeDB(new DB()).GetArticleDB(out ile, out dl);
            // Records run Lista A, the 600 added lists, then one Kontrahenci record at index 601:
            // 602 × 93 = 55986 bytes. The record at offset 93 is L2, whose int at offset 89 is
            // expected to be 3.
            Assert.Equal(602 * 93, dl);
            Assert.Equal(3, BitConverter.ToInt32(b, 93 + 89));
            // The Kontrahenci record starts at 601 × 93 = 55893 with the int 0, has its name from
            // offset 4 and the int 5 at offset 89.
            Assert.Equal(0, BitConverter.ToInt32(b, 601 * 93));
            Assert.Equal("Kontrahenci", Encoding.Unicode.GetString(b, 601 * 93 + 4, 80).Trim());
            Assert.Equal(5, BitConverter.ToInt32(b, 601 * 93 + 89));
        }

        [Fact]
        public void MakeKody_WritesKodyOkAndNoweOkAndRefusesWhileKodyOkExists()
        {
            Server.New();
            // Product id -1 with ean 222 is expected in nowe.ok with its name and price.
            Server.Sql(Dokument + "INSERT INTO produkty (id, ean, nazwa, cena) VALUES (-1, '222', 'Nowy', 1.5);");
            string cwd = Directory.GetCurrentDirectory();
            // kody.ok and nowe.ok are written to the current directory, so a fresh one is used and
            // the old one restored in finally.
            Directory.SetCurrentDirectory(Server.NewDir());
            try
            {
                Assert.True(IE.makeKody("1", true));
                // Each line is ean, tab, quantity, with 1.5 written with a dot.
                Assert.Equal(new[] { "5900000000011\t4", "5900000000028\t1.5" }, File.ReadAllLines("kody.ok"));
                Assert.Equal(new[] { "222\tNowy\t1.5" }, File.ReadAllLines("nowe.ok"));
                Assert.False(IE.makeKody("1", true));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void MakeKody_WritesSpreadsheetWhenSettingsChooseExcel()
        {
            Server.New();
            // radioButton4 stored as 'True' makes makeKody write kody.xml.
            Server.Sql(Dokument + "INSERT INTO ustawienia (nazwa, wartosc) VALUES ('radioButton4', 'True');");
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Server.NewDir());
            try
            {
                Assert.True(IE.makeKody("1", true));
                string xml = File.ReadAllText("kody.xml");
                // kody.xml uses the Office spreadsheet XML namespace and holds the product names
                // and a RAZEM: row.
                Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", xml);
                Assert.Contains("Mleko", xml);
                Assert.Contains("RAZEM:", xml);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void RecycleBin_RestoresDeletesCheckedAndEmptiesWithPositionsAndPackaging()
        {
            WiFiServer main = Server.New();
            // All three documents are in the bin; pid 2 and pid 3 each have one poz_dok line and
            // one opakowania row, so their removal can be checked.
            Server.Sql(Dokument + "UPDATE dokumenty SET kosz = 1;" +
                "INSERT INTO dokumenty (nazwa, kompletacja, typ, kosz) VALUES ('WZ 2', 0, 'WZ', 1);" +
                "INSERT INTO poz_dok (id, ean, ilosc) VALUES (2, '9', 1); INSERT INTO opakowania (ean, pid_dok) VALUES ('op', 2);" +
                "INSERT INTO dokumenty (nazwa, kompletacja, typ, kosz) VALUES ('WZ 3', 0, 'WZ', 1);" +
                "INSERT INTO poz_dok (id, ean, ilosc) VALUES (3, '8', 1); INSERT INTO opakowania (ean, pid_dok) VALUES ('op', 3);");
            main.Show();
            DataGridView kosz = Server.Get<DataGridView>(main, "dgDokumentyKosz");
            // Entering the tab fills the bin grid; the handler is called as the event would call
            // it.
            Server.Call(main, "tbKosz_Enter", null, EventArgs.Empty);
            Assert.Equal(3, kosz.RowCount);
            // Row 0 is pid 1; once restored it leaves the grid.
            kosz.Rows[0].Selected = true;
            Server.Call(main, "btPrzywroc_Click", null, EventArgs.Empty);
            Assert.Equal(0, Server.Value("SELECT kosz FROM dokumenty WHERE pid = 1"));
            Assert.Equal(2, kosz.RowCount);

            // After the restore, row 0 is pid 2, ticked by setting its check cell to "1".
            kosz["check2", 0].Value = "1";
            // Yes answers the delete confirmation; only the ticked row goes, with its lines and
            // packaging.
            Server.Boxes(DialogResult.Yes, () => Server.Call(main, "btUsunKosz_Click", null, EventArgs.Empty));
            Assert.Equal(1, kosz.RowCount);
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM poz_dok WHERE id = 2"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM opakowania WHERE pid_dok = 2"));

            Server.Call(main, "tbKosz_Enter", null, EventArgs.Empty);
            // Emptying after a fresh tbKosz_Enter removes pid 3, the last binned document, with
            // its line and the remaining packaging row.
            Server.Boxes(DialogResult.Yes, () => Server.Call(main, "btOproznij_Click", null, EventArgs.Empty));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM dokumenty WHERE pid = 3"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM poz_dok WHERE id = 3"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM opakowania"));
            main.Close();
        }

        [Fact]
        public void RecycleBin_ChosenThirdRowIsRestoredAndHandTickedRowDeletedThroughButtons()
        {
            WiFiServer main = Server.New();
            // The UPDATE runs after every insert, so pid 1 to 3 all start in the bin.
            Server.Sql(Dokument + Dokument2 + "INSERT INTO dokumenty (nazwa, kompletacja, typ, kosz) VALUES ('WZ 3', 0, 'WZ', 1); UPDATE dokumenty SET kosz = 1;");
            main.Show();
            DataGridView kosz = Tab(main, "tbKosz", "dgDokumentyKosz");
            // Here the row is chosen through CurrentCell, not through Selected as in the test
            // above.
            kosz.CurrentCell = kosz["clNazwaKosz", 2];
            Press(main, "btPrzywroc");
            Assert.Equal(0, Server.Value("SELECT kosz FROM dokumenty WHERE pid = 3"));
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE pid = 1"));

            // After pid 3 is restored, the grid holds pid 1 and pid 2, so row 1 is pid 2.
            Tick(kosz, "check2", 1);
            Server.Boxes(DialogResult.Yes, () => Press(main, "btUsunKosz"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM dokumenty WHERE pid = 2"));
            Assert.Equal(1, Server.Value("SELECT COUNT(*) FROM dokumenty WHERE pid = 1"));
            main.Close();
        }

        [Fact]
        public void Documents_ChosenSecondDocumentIsSentAndMovedToTheBinThroughButtons()
        {
            WiFiServer main = Server.New();
            Server.Sql(Dokument + Dokument2);
            main.Show();
            DataGridView dok = Tab(main, "tpDok", "dgDokum");
            // Row 1 is WZ 2, pid 2.
            dok.CurrentCell = dok["clNazwaDok", 1];
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Server.NewDir());
            try
            {
                // Focus moves to the positions grid before the press, so the test checks that
                // sending follows the documents grid's current row; kody.ok then holds only WZ 2's
                // line.
                Server.Get<DataGridView>(main, "dgPozDok").Select();
                Press(main, "btWyslijDok");
                Assert.Equal(new[] { "111\t2" }, File.ReadAllLines("kody.ok"));
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            // Row 1 is chosen again before deleting.
            dok.CurrentCell = dok["clNazwaDok", 1];
            Server.Boxes(DialogResult.Yes, () => Press(main, "btUsun"));
            Assert.Equal(1, Server.Value("SELECT kosz FROM dokumenty WHERE pid = 2"));
            Assert.Equal(0, Server.Value("SELECT kosz FROM dokumenty WHERE pid = 1"));
            main.Close();
        }

        [Fact]
        public void ArticleLists_HandTickedSecondListIsPrintedAndDeletedThroughButtons()
        {
            WiFiServer main = Server.New();
            // A plain file path serves as the printer name; the labels are written into it and
            // read back.
            string printer = Path.Combine(Server.NewDir(), "zebra2824");
            Server.Sql(Lista + "INSERT INTO bazy (nazwa, rodzaj, status, wyslana, typ) VALUES ('Lista B', 1, 0, 0, 'PZ');" +
                "INSERT INTO produkty (id, ean, nazwa, ilosc, cena) VALUES (2, '5900000000035', 'Maslo', 0, 7);" +
                "INSERT INTO ustawienia (nazwa, wartosc) VALUES ('nazwaDrukarki', '" + printer + "');");
            main.Show();
            DataGridView bazy = Tab(main, "tpBazy", "dgBazy");
            // Only Lista B, row 1, is ticked, so only its product's EAN may appear.
            Tick(bazy, "clCheckBazy", 1);
            Server.Boxes(DialogResult.Yes, () => Press(main, "btPrint"));
            Assert.Contains("\"5900000000035\"", File.ReadAllText(printer));
            Assert.DoesNotContain("\"5900000000011\"", File.ReadAllText(printer));

            // The list is not ticked again, so the tick left from printing decides what is
            // deleted.
            Server.Boxes(DialogResult.Yes, () => Press(main, "btUsunBazy"));
            Assert.Equal(0, Server.Value("SELECT COUNT(*) FROM bazy WHERE id = 2"));
            Assert.Equal(1, Server.Value("SELECT COUNT(*) FROM bazy WHERE id = 1"));
            main.Close();
        }

        /// <summary>Chooses the tab as the user does and returns its grid.</summary>
        static DataGridView Tab(WiFiServer main, string tab, string grid)
        {
            // The grid is filled by the form's own handling of the tab change before it is
            // returned.
            Server.Get<TabControl>(main, "tabControl1").SelectedTab = Server.Get<TabPage>(main, tab);
            return Server.Get<DataGridView>(main, grid);
        }

        /// <summary>A click on the row's check box, as the grid passes it on.</summary>
        static void Tick(DataGridView grid, string column, int row)
        {
            // Focus goes to the grid first, then the cell's protected OnContentClick is invoked
            // with its column and row, instead of a mouse event.
            grid.Select();
            grid.CurrentCell = grid[column, row];
            Server.Call(grid.CurrentCell, "OnContentClick", new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row));
        }

        /// <summary>The focus moves to the button, which is then pressed.</summary>
        static void Press(Form form, string button)
        {
            Button b = Server.Get<Button>(form, button);
            // Select moves focus to the button before PerformClick, as a mouse press would.
            b.Select();
            b.PerformClick();
        }

        [Fact]
        public void Labels_ForCheckedListGoRawToThePrinterNamedInSettings()
        {
            WiFiServer main = Server.New();
            string printer = Path.Combine(Server.NewDir(), "zebra2824");
            Server.Sql(Lista + "INSERT INTO ustawienia (nazwa, wartosc) VALUES ('nazwaDrukarki', '" + printer + "');");
            main.Show();
            // odswiez_bazy fills dgBazy directly instead of through the tab.
            main.odswiez_bazy();
            DataGridView bazy = Server.Get<DataGridView>(main, "dgBazy");
            bazy["clCheckBazy", 0].Value = true;
            Server.Boxes(DialogResult.Yes, () => Server.Call(main, "btPrint_Click", null, EventArgs.Empty));
            // The printer file is read as code page 1250 so that zł decodes.
            string epl = File.ReadAllText(printer, Encoding.GetEncoding(1250));
            // One P1 line per label: two for Lista A's two products.
            Assert.Equal(2, epl.Split('\n').Count(l => l.StartsWith("P1")));
            // Mleko's EAN in a barcode line, the width q400 and the price 2.5 as "2,50 zł" are all
            // expected.
            Assert.Contains("B10,65,0,E30,2,4,50,B,\"5900000000011\"", epl);
            Assert.Contains("q400", epl);
            Assert.Contains("\"2,50 zł\"", epl);
            main.Close();
        }

        [Fact]
        public void Settings_ServerAndExportValuesShowAgainAfterReopening()
        {
            Server.New();
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Server.Get<TextBox>(u, "textBox1").Text = "6001";
                // The port box and the export choices are saved by separate buttons, each
                // confirming with an OK box.
                Server.Boxes(DialogResult.OK, () => Server.Call(u, "ButtonSaveConfig_Click", null, EventArgs.Empty));
                Server.Get<RadioButton>(u, "radioButton4").Checked = true;
                Server.Get<ComboBox>(u, "comboSep").SelectedItem = "średnik";
                Server.Boxes(DialogResult.OK, () => Server.Call(u, "button9_Click", null, EventArgs.Empty));
            }
            // A new window has to read every value back from the database.
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Assert.Equal("6001", Server.Get<TextBox>(u, "textBox1").Text);
                Assert.True(Server.Get<RadioButton>(u, "radioButton4").Checked);
                Assert.Equal("średnik", Server.Get<ComboBox>(u, "comboSep").Text);
            }
        }

        [Fact]
        public void Settings_DodatkoweNumbersShowAgainAfterReopening()
        {
            Server.New();
            string[] pola = { "tbP2Kodu", "tbP1Wagi1", "tbP2Wagi1", "tbP1Wagi2", "tbP2Wagi2" };
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Server.Get<TabControl>(u, "tabPage").SelectedTab = Server.Get<TabPage>(u, "tpDodatkowe");
                // Values 7 to 11 are all different, so two swapped fields would fail the check.
                for (int i = 0; i < pola.Length; i++) Server.Get<NumericUpDown>(u, pola[i]).Value = 7 + i;
                // one digit typed into the precision box: its text box changes as under a key
                Server.Get<NumericUpDown>(u, "tbPrecyzjaIlosci").Controls.OfType<TextBox>().Single().Text = "2";
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(u, "button18").PerformClick());
            }
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                for (int i = 0; i < pola.Length; i++) Assert.Equal(7m + i, Server.Get<NumericUpDown>(u, pola[i]).Value);
                Assert.Equal(2m, Server.Get<NumericUpDown>(u, "tbPrecyzjaIlosci").Value);
            }
        }

        [Fact]
        public void Settings_DodatkoweNumberTypedAboveItsMaximumIsSavedAndSentAsTheMaximum()
        {
            Server.New();
            using (Ustawienia u = new Ustawienia())
            {
                u.Show();
                Server.Get<TabControl>(u, "tabPage").SelectedTab = Server.Get<TabPage>(u, "tpDodatkowe");
                // typed into the precision box (at most 3): under Mono the box keeps the text as typed
                Server.Get<NumericUpDown>(u, "tbPrecyzjaIlosci").Controls.OfType<TextBox>().Single().Text = "10";
                Server.Boxes(DialogResult.OK, () => Server.Get<Button>(u, "button18").PerformClick());
            }
            // The maximum, not the typed 10, is stored both in the settings and in konfig under
            // ilePoPrzec.
            Assert.Equal("3", Server.Value("SELECT wartosc FROM ustawienia WHERE nazwa = 'tbPrecyzjaIlosci'"));
            Assert.Equal("3", Server.Value("SELECT wartosc FROM konfig WHERE opcja = 'ilePoPrzec'"));
        }

        [Fact]
        public void EdytujIlosc_StoresTheNewQuantity()
        {
            Server.New();
            Server.Sql(Dokument);
            // pid 2 is Dokument's second line, Chleb at 1.5, the ilosc the window starts with.
            using (EdytujIlosc e = new EdytujIlosc { pid = 2, ilosc = 1.5m })
            {
                e.Show();
                Server.Get<NumericUpDown>(e, "nudIlosc").Value = 7;
                // The press must update both e.ilosc and the poz_dok row; both are checked.
                Server.Get<Button>(e, "btOk").PerformClick();
                Assert.Equal(7m, e.ilosc);
            }
            Assert.Equal(7m, Convert.ToDecimal(Server.Value("SELECT ilosc FROM poz_dok WHERE pid = 2")));
        }
    }
}
