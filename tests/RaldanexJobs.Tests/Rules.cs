/*
 * Drives the handheld app's forms through the steps a user would take and checks what lands in the
 * database and in `messages`. The rules covered are duplicate article codes, the next proposed
 * document name after a restart, how scanned codes are cut and counted, unknown codes, picking
 * orders, the checker and the demo limit. Each test queues steps with `When` before the call that
 * opens the form which runs them. `Pump` waits for the form's `end` flag, and the test then reads
 * rows back with `Value` or `Quantity`. `Document` and `Lines` share `main.pozycjeDok`, so its
 * `pid` and `end` must be reset before each `Show1`.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Grid;
using raldanex;
using raldanex.Listy;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    public class Rules : Job
    {
        /// <summary>
        /// Returns the first visible open form of type T, or null. A hidden instance counts as
        /// closed, which the `When` conditions rely on.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        int Document(string nazwa)
        {
            // Inserts the header with fixed type, rodzaj 2, id_server 1 and status 0 under the
            // given name, and returns the id that `Insert` reports.
            int doc = Insert("INSERT INTO dokumenty (nazwa, typ, rodzaj, id_server, status) VALUES (@p0, 'WZ', 2, 1, 0)", nazwa);
            // Refills the dataset so that forms reading `db.raldanex` see the row just written to
            // the database.
            db.dokumenty.Fill(db.raldanex.dokumenty);
            return doc;
        }

        /// <summary>Opens the document's lines, runs scan there and the steps that then queues.</summary>
        void Lines(int doc, Action scan, Action then = null)
        {
            // `Show1` opens the lines of the document in `pid`, so `pid` has to be set first.
            main.pozycjeDok.pid = doc;
            // The scan step is queued first, then the caller's steps, then Back. Back therefore
            // leaves the form only after everything else has run.
            When(() => main.pozycjeDok.Visible, scan);
            then?.Invoke();
            When(() => true, () => Call(main.pozycjeDok, "Back", null, null));
            // `end` is cleared before `Show1` because `Pump` waits for it. A true value left from
            // an earlier call on the same form would let `Pump` return at once, and several tests
            // call `Lines` twice.
            main.pozycjeDok.end = false;
            main.pozycjeDok.Show1();
            Pump(() => main.pozycjeDok.end);
        }

        /// <summary>
        /// Returns `ilosc_skan` of the line carrying this ean in document `doc`, converted to
        /// decimal.
        /// </summary>
        decimal Quantity(int doc, string ean) => Convert.ToDecimal(Value("SELECT ilosc_skan FROM pozycje WHERE id = @p0 AND ean = @p1", doc, ean));

        [Fact]
        public void Article_DuplicateCodeRefusedNewCodeSaved()
        {
            Start();
            // Plus on the article list opens the article editor, where the next step fills in the
            // fields.
            When(() => main.towary.Visible, () => Call(main.towary, "Plus", null, null));
            When(() => main.edycjaTowaru.Visible, () =>
            {
                // This EAN is already in the seeded table, so the first Save must be refused with
                // "Powtórzony kod".
                Get<myTextBox>(main.edycjaTowaru, "tbEan").Text = "5900000000017";
                Get<myTextBox>(main.edycjaTowaru, "tbNazwa").Text = "Bulka";
                Call(main.edycjaTowaru, "Save");
                // The refused save leaves the editor open, so the second code is typed into the
                // same editor.
                Assert.True(main.edycjaTowaru.Visible);
                Get<myTextBox>(main.edycjaTowaru, "tbEan").Text = "5900000000031";
                Call(main.edycjaTowaru, "Save");
            });
            // Once the editor hides after the accepted save, the queued Back leaves the article
            // list so that `btTowary_Click` can return.
            When(() => !main.edycjaTowaru.Visible, () => Call(main.towary, "Back", null, null));
            Call(main, "btTowary_Click", null, null);

            // Only one message is expected, so the second save raised none.
            Assert.Equal(new[] { "Powtórzony kod" }, messages);
            Assert.Equal(1L, Value("SELECT COUNT(*) FROM towary WHERE ean = '5900000000017'"));
            // The new code is saved once, under the name typed earlier, with status 1.
            Assert.Equal(1, Convert.ToInt32(Value("SELECT status FROM towary WHERE ean = '5900000000031' AND nazwa = 'Bulka'")));
        }

        [Fact]
        public void Header_ProposesNextNumberAfterRestartAndRefusesDuplicate()
        {
            Start();
            string proposed = null;
            // The first pass saves a new header with type index 1 and the proposed name left as it
            // is.
            When(() => main.dokument.Visible, () =>
            {
                Get<ComboBox>(main.dokument, "cbTyp").SelectedIndex = 1;
                Call(main.dokument, "Save");
            });
            // A `pid` of 0 opens the header form for a new document.
            main.dokument.pid = 0;
            main.dokument.end = false;
            main.dokument.Show1();
            Pump(() => main.dokument.end);
            // Closing and starting again means the proposal that follows can only come from what
            // was stored.
            main.Close();
            Start();
            When(() => main.dokument.Visible, () =>
            {
                // The proposed name is read before the next line overwrites it.
                proposed = Get<myTextBox>(main.dokument, "tbNazwa").Text;
                // Retyping "1" must be refused as a duplicate name. The assertions below expect
                // "2" to be proposed and only one rodzaj 2 document to exist.
                Get<myTextBox>(main.dokument, "tbNazwa").Text = "1";
                Get<ComboBox>(main.dokument, "cbTyp").SelectedIndex = 1;
                Call(main.dokument, "Save");
                Call(main.dokument, "pcBack_Click", null, null);
            });
            main.dokument.pid = 0;
            main.dokument.end = false;
            main.dokument.Show1();
            Pump(() => main.dokument.end);

            Assert.Equal("2", proposed);
            Assert.Equal(new[] { "Powtórzona nazwa dokumentu" }, messages);
            Assert.Equal(1L, Value("SELECT COUNT(*) FROM dokumenty WHERE rodzaj = 2"));
        }

        [Fact]
        public void Lines_WeightCodeAndPackCodeSetTheQuantity()
        {
            // Options set before `Start` are the ones in effect for the run.
            Option("szybkie", "True");
            Start();
            int doc = Document("W1");
            Lines(doc, () =>
            {
                // This weight code is stored under the ean "2700001" with quantity 1.25, as the
                // first assertion checks.
                Scan("2700001012503");
                // This scan and the pack code scan that follows together leave 7 on the
                // 5901234123457 line.
                Scan("5901234123457");
                Scan("5901234000006");
            });

            Assert.Equal(1.25m, Quantity(doc, "2700001"));
            Assert.Equal(7m, Quantity(doc, "5901234123457"));
        }

        [Fact]
        public void Lines_StartAndStopPositionsCutTheScannedCode()
        {
            Option("szybkie", "True");
            // With stop position 13, "5900000000017XY" is cut to "5900000000017", which gets a
            // line with quantity 1.
            Option("pozycjaStopuEan", "13");
            Start();
            // Set on the options object after `Start`, so that an unknown code gets a line
            // straight away.
            Opcje.o.noweBez = true;
            int doc = Document("P1");
            Lines(doc, () => Scan("5900000000017XY"));
            Assert.Equal(1m, Quantity(doc, "5900000000017"));

            // a code shorter than the start position is kept whole
            Opcje.o.pozycjaStartuEan = 3;
            // With a start of 3, the two-character code "12" is too short to cut.
            Opcje.o.pozycjaStopuEan = 0;
            Lines(doc, () => Scan("12"));
            Assert.Equal(1m, Quantity(doc, "12"));
        }

        [Fact]
        public void Lines_UnknownCodeOffersNewArticleOrBlankLine()
        {
            Option("szybkie", "True");
            Start();
            int doc = Document("U1");
            string offered = null;
            // The `Nowy` dialog shows the unknown code. Tapping `lbp2` leaves it without adding a
            // line, so the document stays at zero lines.
            Lines(doc, () => Scan("5909999999999"), () => When(() => Open<Nowy>() != null, () =>
            {
                offered = Get<Label>(Open<Nowy>(), "lbEan").Text;
                Tap(Get<Label>(Open<Nowy>(), "lbp2"));
            }));
            Assert.Equal("5909999999999", offered);
            Assert.Equal(0L, Value("SELECT COUNT(*) FROM pozycje WHERE id = @p0", doc));

            Opcje.o.noweBez = true;
            // With `noweBez` on, the same code gets a line with quantity 1, and no dialog is
            // handled.
            Lines(doc, () => Scan("5909999999999"));
            Assert.Equal(1m, Quantity(doc, "5909999999999"));
        }

        [Fact]
        public void Lines_TapOpensTheTappedLineWhenArticlesLackCodes()
        {
            Start();
            // Two articles are added with empty codes.
            Article("Torba", "", 0m, 0.5m, "");
            Article("Karton", "", 0m, 1m, "");
            int doc = Document("T1");
            // The line is written straight into the table and then refilled, so the list shows it
            // without any scan.
            Insert("INSERT INTO pozycje (nazwa, ean, ilosc_skan, id, status, pole1, pole2, pole3) VALUES ('Chleb', '5900000000017', 5, @p0, 0, '', '', '')", doc);
            db.pozycje.Fill(db.raldanex.pozycje);
            string opened = null;
            Lines(doc, () =>
            {
                var lista = Get<Lista>(main.pozycjeDok, "lista");
                // Selecting the current row as a mouse selection stands for the tap.
                lista.engine.SelectedItem(lista.engine.GetCurrPid(), ListEngine.WhoSeleckted.Mouse, "");
            }, () => When(() => main.pozycja.Visible || main.towary.Visible, () =>
            {
                // Whichever form opens is recorded, so a wrong branch fails on the assertion and
                // does not hang. Either form is then left, so Back can run.
                opened = main.pozycja.Visible ? Get<Label>(main.pozycja, "lbNazwa").Text : "Towary";
                if (main.pozycja.Visible) Call(main.pozycja, "pcBack_Click", null, null); else Call(main.towary, "Back", null, null);
            }));

            Assert.Equal("Chleb", opened);
        }

        /// <summary>
        /// The scan key (Enter: the next line of SCAN_INPUT) on the lines, Enter in the editor (an
        /// empty line, no read), then, once the line is listed, the scan key and Enter again.
        /// </summary>
        [Fact]
        public void Lines_ScanKeyAfterEditorAddsOnceOnScreenAndInDatabase()
        {
            string scans = Path.Combine(dir, "scans.txt");
            // The file alternates a code with an empty line. `SCAN_INPUT` is set before `Start`.
            File.WriteAllLines(scans, new[] { "5900000000017", "", "5900000000017", "" });
            Environment.SetEnvironmentVariable("SCAN_INPUT", scans);
            Start();
            int doc = Document("K1");
            // `Items` is taken once and read live through `shown`, which gives the first row's
            // quantity text or null when there are no rows.
            var rows = Get<Grid.Grid>(Get<Lista>(main.pozycjeDok, "lista"), "ucGrid").Items;
            Func<string> shown = () => rows.Count == 0 ? null : rows[0].Controls["dbilosc_skan"].Text;
            string last = null;
            Lines(doc, () => Key("Return"), () =>
            {
                When(() => main.pozycja.Visible, () => Key("Return"));
                When(() => shown() == "1", () => Key("Return"));
                When(() => main.pozycja.Visible, () => Key("Return"));
                // The final text is captured once the editor has closed and the row no longer
                // reads "1". The expected value is "2", so the second scan raised the quantity of
                // the same row.
                When(() => !main.pozycja.Visible && shown() != "1", () => last = shown());
            });

            Assert.Equal(2m, Quantity(doc, "5900000000017"));
            Assert.Equal("2", last);
        }

        /// <summary>
        /// A scan opens the line editor, its icon the article editor, left with Back (Escape); Enter
        /// in the line editor then saves the line and closes it.
        /// </summary>
        [Fact]
        public void Lines_EnterAfterArticleEditorSavesTheLine()
        {
            Start();
            int doc = Document("E1");
            var rows = Get<Grid.Grid>(Get<Lista>(main.pozycjeDok, "lista"), "ucGrid").Items;
            Func<string> shown = () => rows.Count == 0 ? null : rows[0].Controls["dbilosc_skan"].Text;
            string last = null;
            // Starting at `MaxValue` keeps the 300 ms delay negative until the article editor has
            // actually hidden.
            var hid = DateTime.MaxValue;
            Lines(doc, () => Scan("5900000000017"), () =>
            {
                When(() => main.pozycja.Visible, () => Tap(Get<Control>(main.pozycja, "pcNext")));
                When(() => main.edycjaTowaru.Visible, () => Key("Escape"));
                // Enter after a user's pause, once the line editor's wait loop has ended.
                When(() => !main.edycjaTowaru.Visible, () => hid = DateTime.Now);
                When(() => (DateTime.Now - hid).TotalMilliseconds > 300, () => Key("Return"));
                When(() => !main.pozycja.Visible && shown() != null, () => last = shown());
            });

            Assert.Equal(1m, Quantity(doc, "5900000000017"));
            Assert.Equal("1", last);
        }

        /// <summary>
        /// Follows the same pattern as `Lines`, applied to the picking lines of `zk`, with every
        /// code scanned in one step.
        /// </summary>
        void Picking(params string[] codes)
        {
            main.pozycjeKomplet.pid = zk;
            When(() => main.pozycjeKomplet.Visible, () => { foreach (var c in codes) Scan(c); });
            When(() => true, () => Call(main.pozycjeKomplet, "Back", null, null));
            main.pozycjeKomplet.end = false;
            main.pozycjeKomplet.Show1();
            Pump(() => main.pozycjeKomplet.end);
        }

        [Fact]
        public void Picking_OverAndUnderLeaveOrderOpen()
        {
            Option("szybkie", "True");
            Start();
            // Two scans of the same code exceed the ordered amount. This gives a single
            // "Przekroczono zadaną ilość: Chleb" message, and `zk`'s status stays false.
            Picking("5900000000017", "5900000000017");
            Assert.Equal(new[] { "Przekroczono zadaną ilość: Chleb" }, messages);
            Assert.Equal(false, Value("SELECT status FROM dokumenty WHERE pid = @p0", zk));

            var remaining = 0;
            // The form is shown again without `Pump`. `Pozostalo` filters the list, and 2 lines
            // are expected to remain.
            main.pozycjeKomplet.Show1();
            var lista = Get<Lista>(main.pozycjeKomplet, "lista");
            Call(main.pozycjeKomplet, "Pozostalo", null, null);
            remaining = lista.engine.GetNoAllItems();
            Call(main.pozycjeKomplet, "Back", null, null);
            Assert.Equal(2, remaining);
        }

        [Fact]
        public void Picking_WeightCodeAddsWeightToOrderLine()
        {
            Option("szybkie", "True");
            Start();
            // The order line holds 1.25 under the weight code's prefix, and the scan must add
            // exactly that to `ilosc_skan`.
            Insert("INSERT INTO pozycje (nazwa, ean, ilosc_gm, id, status, pole1, pole2, pole3) VALUES ('Ser zolty', '2700001', 1.25, @p0, 0, '', '', '')", zk);
            db.pozycje.Fill(db.raldanex.pozycje);
            Picking("2700001012503");

            Assert.Equal(1.25m, Convert.ToDecimal(Value("SELECT ilosc_skan FROM pozycje WHERE id = @p0 AND ean = '2700001'", zk)));
        }

        [Fact]
        public void Checker_NameHitsAndChainedExtraCodes()
        {
            Start();
            var shown = new System.Collections.Generic.List<string>();
            // The steps run in queued order. A scan in the checker shows the article. Scanning it
            // again from the article view shows it again. A text search for "mleko" lists two
            // hits. An unknown code opens `Nowy`, which shows that code.
            When(() => main.sprawdzarka.Visible, () => Scan("5901234000006"));
            When(() => main.towar.Visible, () => { shown.Add(Get<Label>(main.towar, "lbNazwa").Text); Scan("5901234000006"); });
            When(() => main.towar.Visible, () => { shown.Add(Get<Label>(main.towar, "lbNazwa").Text); Call(main.towar, "pcBack_Click", null, null); });
            When(() => !main.towar.Visible, () => main.sprawdzarka.GetEan("mleko"));
            When(() => main.towary.Visible, () =>
            {
                shown.Add(Get<Lista>(main.towary, "lista").engine.GetNoAllItems() + " in list");
                Call(main.towary, "Back", null, null);
            });
            When(() => !main.towary.Visible, () => main.sprawdzarka.GetEan("5909999999999"));
            When(() => Open<Nowy>() != null, () => { shown.Add(Get<Label>(Open<Nowy>(), "lbEan").Text); Open<Nowy>().Close(); });
            When(() => true, () => Call(main.sprawdzarka, "pcBack_Click_1", null, null));
            // This click opens the checker, which runs the queued steps until the last one leaves
            // it.
            Call(main, "btSprawdzarka_Click", null, null);

            Assert.Equal(new[] { "Mleko 1L", "Mleko 1L", "2 in list", "5909999999999" }, shown);
        }

        [Fact]
        public void Demo_DocumentsStopAtTwo()
        {
            Start();
            // Two documents are already stored, so Plus on the document list must not open the
            // header, and demo mode remains on.
            Document("D1");
            Document("D2");
            When(() => main.dokumenty.Visible, () =>
            {
                Call(main.dokumenty, "Plus", null, null);
                Assert.False(main.dokument.Visible);
                Call(main.dokumenty, "Back", null, null);
            });
            Call(main, "btDokumenty_Click", null, null);
            Assert.True(Opcje.o.demo);
        }
    }
}
