/*
 * Each job runs the whole program through Job. Start opens Main, and When queues steps with their
 * ready conditions. The main menu's click handler is called last because it does not return until
 * the queued steps have closed the screens it opened. Steps run from Job's timer inside those
 * screens' wait loops, and a failing assertion in a step is stored as the failure that Dispose
 * reports. The database then shows what the job saved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Grid;
using raldanex;
using raldanex.Listy;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>One test a job, each run from the main menu's tile as the user taps it.</summary>
    public class Jobs : Job
    {
        /// <summary>
        /// Visible form of type T, or null; used for dialogs that Main keeps no field for.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        [Fact]
        public void Articles_ScannedArticleIsEditedAndSaved()
        {
            Start();
            When(() => main.towary.Visible, () => Scan("5900000000017"));
            When(() => main.edycjaTowaru.Visible, () =>
            {
                Get<myTextBox>(main.edycjaTowaru, "tbNazwa").Text = "Chleb razowy";
                Call(main.edycjaTowaru, "Save");
            });
            When(() => !main.edycjaTowaru.Visible, () => Call(main.towary, "Back", null, null));
            // Called after every step is queued, since it does not return until towary goes back.
            Call(main, "btTowary_Click", null, null);

            Assert.Equal("Chleb razowy", Value("SELECT nazwa FROM towary WHERE ean = '5900000000017'"));
        }

        [Fact]
        public void Documents_NewHeaderThenScansAddLines()
        {
            // Inserted before Start because options are read on start.
            Option("szybkie", "True");
            Start();
            When(() => main.dokumenty.Visible, () => Call(main.dokumenty, "Plus", null, null));
            When(() => main.dokument.Visible, () =>
            {
                // Index 0 of the types is expected to be PZ, and the new document's name to be
                // "1", as the query below looks for.
                Get<ComboBox>(main.dokument, "cbTyp").SelectedIndex = 0;
                Call(main.dokument, "Save");
            });
            When(() => main.pozycjeDok.Visible, () =>
            {
                // Two Chleb scans and one Mleko 1L scan should give two lines, Chleb with a
                // scanned quantity of 2.
                Scan("5900000000017");
                Scan("5900000000017");
                Scan("5901234123457");
                Call(main.pozycjeDok, "Back", null, null);
            });
            When(() => !main.pozycjeDok.Visible, () => Call(main.dokumenty, "Back", null, null));
            Call(main, "btDokumenty_Click", null, null);

            // SQLite returns integers as Int64, hence the cast to long.
            long doc = (long)Value("SELECT pid FROM dokumenty WHERE rodzaj = 2 AND typ = 'PZ' AND nazwa = '1'");
            Assert.Equal(2m, Convert.ToDecimal(Value("SELECT ilosc_skan FROM pozycje WHERE id = @p0 AND ean = '5900000000017'", doc)));
            Assert.Equal(2L, Value("SELECT COUNT(*) FROM pozycje WHERE id = @p0", doc));
        }

        [Fact]
        public void Documents_HeaderTakesContractorFromPicker()
        {
            Start();
            When(() => main.dokumenty.Visible, () => Call(main.dokumenty, "Plus", null, null));
            When(() => main.dokument.Visible, () => Call(main.dokument, "pcPlus_Click", null, null));
            When(() => Open<Kontrahenci>() != null, () =>
            {
                var lista = Get<Lista>(Open<Kontrahenci>(), "lista");
                // Picking the current item as a mouse choice is expected to close the picker; ACME
                // is the only seeded contractor.
                lista.engine.SelectedItem(lista.engine.GetCurrPid(), ListEngine.WhoSeleckted.Mouse, "");
            });
            When(() => Open<Kontrahenci>() == null, () =>
            {
                // Index 1 is expected to be WZ, the type the final query looks for.
                Get<ComboBox>(main.dokument, "cbTyp").SelectedIndex = 1;
                Call(main.dokument, "Save");
            });
            When(() => main.pozycjeDok.Visible, () => Call(main.pozycjeDok, "Back", null, null));
            When(() => !main.pozycjeDok.Visible, () => Call(main.dokumenty, "Back", null, null));
            Call(main, "btDokumenty_Click", null, null);

            Assert.Equal("ACME", Value("SELECT k.nazwa FROM dokumenty d JOIN kontrahenci k ON k.pid = d.id_kontrahe WHERE d.typ = 'WZ'"));
        }

        [Fact]
        public void Lines_TapOpensQuantityEditorThatReplacesQuantity()
        {
            Option("szybkie", "True");
            Start();
            // Rows inserted after Start reach the screens only once the typed tables are refilled
            // below.
            long doc = Insert("INSERT INTO dokumenty (nazwa, typ, rodzaj, id_server, status) VALUES ('5', 'PZ', 2, 1, 0)");
            Insert("INSERT INTO pozycje (nazwa, ean, ilosc_skan, ilosc_gm, id, cena, status, pole1, pole2, pole3) VALUES ('Chleb', '5900000000017', 5, 5, @p0, 4.2, 0, 'C-02', '', '')", doc);
            db.pozycje.Fill(db.raldanex.pozycje);
            db.dokumenty.Fill(db.raldanex.dokumenty);
            main.pozycjeDok.pid = (int)doc;
            main.pozycjeDok.Show1();
            var lista = Get<Lista>(main.pozycjeDok, "lista");
            // Queued before the selection below, which is expected to open the quantity editor and
            // wait; the Assert inside fails the job through Job's stored failure.
            When(() => main.pozycja.Visible, () =>
            {
                Assert.Equal("5", Get<TextBox>(main.pozycja, "tbIlosc").Text);
                Get<TextBox>(main.pozycja, "tbIlosc").Text = "7";
                Call(main.pozycja, "Save");
            });
            lista.engine.SelectedItem(lista.engine.GetCurrPid(), ListEngine.WhoSeleckted.Mouse, "");

            Assert.Equal(7m, Convert.ToDecimal(Value("SELECT ilosc_skan FROM pozycje WHERE id = @p0", doc)));
        }

        [Fact]
        public void Picking_ScanningToTargetFinishesOrder()
        {
            Option("szybkie", "True");
            Start();
            // Otworz opens the seeded ZK 7 order, whose lines ask for two Mleko 1L and one Chleb;
            // the three scans match them exactly.
            When(() => main.kompletacje.Visible, () => Call(main.kompletacje, "Otworz"));
            When(() => main.pozycjeKomplet.Visible, () =>
            {
                Scan("5901234123457");
                Scan("5901234123457");
                Scan("5900000000017");
                Call(main.pozycjeKomplet, "Back", null, null);
            });
            When(() => !main.pozycjeKomplet.Visible, () => Call(main.kompletacje, "Back", null, null));
            Call(main, "btKompletacja_Click", null, null);

            Assert.Equal(true, Value("SELECT status FROM dokumenty WHERE pid = @p0", zk));
            // The message box text is kept by Job's timer, which answers the box with Yes.
            Assert.Contains("Dokument skompletowano", messages);
        }

        [Fact]
        public void Packages_ScannedPackageCodeIsKeptWithOrder()
        {
            Start();
            When(() => main.kompletacje.Visible, () => Call(main.kompletacje, "Opakowania"));
            When(() => main.opakowania.Visible, () =>
            {
                Scan("PAL0001");
                Call(main.opakowania, "Back", null, null);
            });
            When(() => !main.opakowania.Visible, () => Call(main.kompletacje, "Back", null, null));
            Call(main, "btKompletacja_Click", null, null);

            // The package code must be stored against the open order's pid.
            Assert.Equal(zk, Convert.ToInt32(Value("SELECT pid_dok FROM opakowania WHERE ean = 'PAL0001'")));
        }

        [Fact]
        public void Checker_ExtraCodeShowsArticleCard()
        {
            Start();
            string shown = null;
            // An extra code from wielokody, mapped to Mleko 1L with a multiplier of 6; the card is
            // expected to show the main article and its price, formatted under the invariant
            // culture that Start sets.
            When(() => main.sprawdzarka.Visible, () => Scan("5901234000006"));
            When(() => main.towar.Visible, () =>
            {
                shown = Get<Label>(main.towar, "lbNazwa").Text + " " + Get<Label>(main.towar, "lbCena").Text;
                Call(main.towar, "pcBack_Click", null, null);
            });
            When(() => !main.towar.Visible, () => Call(main.sprawdzarka, "pcBack_Click_1", null, null));
            Call(main, "btSprawdzarka_Click", null, null);

            Assert.Equal("Mleko 1L 3.50", shown);
        }

        [Fact]
        public void Filter_TypedTextNarrowsArticleList()
        {
            Start();
            int shown = 0;
            // Filtr(null, null) opens the filter dialog; "mleko" in lower case is expected to
            // match both Mleko articles of the four seeded.
            When(() => main.towary.Visible, () => Get<Lista>(main.towary, "lista").Filtr(null, null));
            When(() => Open<Filtr>() != null, () =>
            {
                Get<TextBox>(Open<Filtr>(), "tbFiltr").Text = "mleko";
                Call(Open<Filtr>(), "btFiltruj_Click", null, null);
            });
            When(() => Open<Filtr>() == null, () =>
            {
                shown = Get<Lista>(main.towary, "lista").engine.GetNoAllItems();
                Call(main.towary, "Back", null, null);
            });
            Call(main, "btTowary_Click", null, null);

            Assert.Equal(2, shown);
        }

        [Fact]
        public void ArticleOptions_SavedLinesAreReadBackAfterRestart()
        {
            Start();
            // The options page is built directly, and pcBack_Click saves the chosen line. The
            // restart resets Opcje.o, so the 2 read afterwards has to come from the stored
            // options.
            var o = new TowaryO();
            Get<ComboBox>(o, "cbLinia1").SelectedIndex = 2;
            Call(o, "pcBack_Click", null, null);
            main.Close();
            Start();

            Assert.Equal(2, Opcje.o.linia1);
        }
    }
}
