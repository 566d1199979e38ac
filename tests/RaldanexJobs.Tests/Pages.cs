/*
 * Each test walks the options menu's settings pages by invoking their non-public handlers through
 * reflection, fills in fields, backs out, and then calls Start again to check that the saved
 * Opcje.o values or database rows come back. Page opens a page from Main2 and the options, and
 * Leave backs out of both again. Leave ends with the call on main that starts the walk, so every
 * When step a test sets up comes before that call. Back is what saves a page: it runs the page's
 * own pcBack_Click, or OpcjeStrona's when the page has none.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using raldanex;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>The settings pages that the options menu opens, and the article's extra fields.</summary>
    public class Pages : Job
    {
        /// <summary>
        /// Only visible forms count, so a page that is hidden but still listed in OpenForms already
        /// reads as null, and that is what the "== null" conditions wait for.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        /// <summary>Main → Main2 → options → the page behind the button.</summary>
        void Page(string button)
        {
            // The button names the options handler to invoke, for example "btSerwer_Click", so one
            // helper reaches every page.
            When(() => Open<Main2>() != null, () => Call(Open<Main2>(), "btOpcje_Click", null, null));
            When(() => Open<Opcje>() != null, () => Call(Open<Opcje>(), button, null, null));
        }

        /// <summary>Once the page is closed: back out of the options and Main2.</summary>
        void Leave<T>() where T : Form
        {
            // These steps run in order: the page goes away, then the options close, then Main2
            // closes. Each one waits for the step before it.
            When(() => Open<T>() == null, () => Call(Open<Opcje>(), "pcBack_Click", null, null));
            When(() => Open<Opcje>() == null, () => Call(Open<Main2>(), "pcBack_Click", null, null));
            // This call on main starts the walk, so it must come after all the When steps that
            // Page and the test have set up.
            Call(main, "pcNext_Click", null, null);
        }

        /// <summary>A page's back button: it saves the page and closes it.</summary>
        static void Back(Form f)
        {
            // GetMethod on the page's own type does not return a private method declared on a base
            // class. A page with no pcBack_Click of its own therefore falls back to the one
            // declared on OpcjeStrona, which is invoked on the page.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            (f.GetType().GetMethod("pcBack_Click", flags) ?? typeof(OpcjeStrona).GetMethod("pcBack_Click", flags)).Invoke(f, new object[] { null, null });
        }

        /// <summary>
        /// The search goes through nested controls. Single throws when no control, or more than
        /// one, has the name, so a renamed checkbox fails the test at once.
        /// </summary>
        static png Box(Form f, string name) => (png)f.Controls.Find(name, true).Single();

        [Fact]
        public void Server_AddedServerPortTerminalTimeoutShownAfterRestart()
        {
            // The first run adds a server through the IP dialog and sets the terminal name and
            // timeout. The second run reads them back.
            Start();
            Page("btSerwer_Click");
            When(() => Open<Serwer>() != null, () => Call(Open<Serwer>(), "btPlus_Click", null, null));
            When(() => Open<IP>() != null, () =>
            {
                Get<myTextBox>(Open<IP>(), "tbIP").Text = "127.0.0.1:8090";
                Get<myTextBox>(Open<IP>(), "tbNazwa").Text = "lokalny";
                Call(Open<IP>(), "Enter");
            });
            When(() => Open<IP>() == null, () =>
            {
                Get<myTextBox>(Open<Serwer>(), "tbNazwa").Text = "T1";
                Get<myTextBox>(Open<Serwer>(), "tbTimeout").Text = "30";
                // Backing out of Serwer saves the new server entry together with its name and
                // timeout.
                Back(Open<Serwer>());
            });
            Leave<Serwer>();

            Start();
            // This stays null if the Serwer step never runs, so the assert below fails instead of
            // passing silently.
            string shown = null;
            Page("btSerwer_Click");
            When(() => Open<Serwer>() != null, () =>
            {
                var f = Open<Serwer>();
                shown = Get<ComboBox>(f, "cbIPServers").SelectedItem + "|" + Get<myTextBox>(f, "tbPort").Text + "|" + Get<myTextBox>(f, "tbNazwa").Text + "|" + Get<myTextBox>(f, "tbTimeout").Text;
                // a cleared timeout keeps the saved one
                Get<myTextBox>(f, "tbTimeout").Text = "";
                Back(f);
            });
            Leave<Serwer>();

            Assert.Equal("lokalny 127.0.0.1:8090|8090|T1|30", shown);
            // The timeout is still 30 even though the second run cleared the box before saving.
            Assert.Equal(30, Opcje.o.timeout);
            Assert.Equal("127.0.0.1", Opcje.o.ip);
            Assert.Equal(8090, Opcje.o.port);
        }

        [Fact]
        public void ScanPages2To5_EachOpensTheNextAndSavesOnBack()
        {
            // Each page's next button opens the following page, from 1 to 5. The back steps then
            // close them in reverse order, and each one waits for the later page to go.
            Start();
            Page("btSkanowanie_Click");
            When(() => Open<Skanowanie1>() != null, () => Call(Open<Skanowanie1>(), "pcNext_Click", null, null));
            When(() => Open<Skanowanie2>() != null, () =>
            {
                Get<png>(Open<Skanowanie2>(), "cbKasujZero").SetCheckBox(true);
                Get<myTextBox>(Open<Skanowanie2>(), "tbPrefix").Text = "5";
                Call(Open<Skanowanie2>(), "pcNext_Click", null, null);
            });
            When(() => Open<Skanowanie3>() != null, () =>
            {
                Get<png>(Open<Skanowanie3>(), "cbNieSklejaj").SetCheckBox(true);
                Call(Open<Skanowanie3>(), "pcNext_Click_1", null, null);
            });
            When(() => Open<Skanowanie4>() != null, () =>
            {
                Get<myTextBox>(Open<Skanowanie4>(), "tbStartEan").Text = "2";
                Call(Open<Skanowanie4>(), "pcNext_Click", null, null);
            });
            When(() => Open<Skanowanie5>() != null, () =>
            {
                Box(Open<Skanowanie5>(), "cbnoweWkompletacji").SetCheckBox(true);
                Back(Open<Skanowanie5>());
            });
            When(() => Open<Skanowanie5>() == null, () => Back(Open<Skanowanie4>()));
            When(() => Open<Skanowanie4>() == null, () => Back(Open<Skanowanie3>()));
            When(() => Open<Skanowanie3>() == null, () => Back(Open<Skanowanie2>()));
            When(() => Open<Skanowanie2>() == null, () => Back(Open<Skanowanie1>()));
            Leave<Skanowanie1>();

            // Start reloads the options, so these asserts see what the pages saved rather than the
            // values still held in memory.
            Start();
            Assert.True(Opcje.o.kasujZero);
            Assert.Equal("5", Opcje.o.prefiks);
            Assert.True(Opcje.o.nieSklejaj);
            Assert.Equal(2, Opcje.o.pozycjaStartuEan);
            Assert.True(Opcje.o.noweWkompletacji);
        }

        [Fact]
        public void ArticlePage2_OptionsSavedAndReadBackAfterRestart()
        {
            Start();
            Page("btTowary_Click");
            When(() => Open<TowaryO>() != null, () => Call(Open<TowaryO>(), "pcNext_Click_1", null, null));
            When(() => Open<Towary2>() != null, () =>
            {
                Box(Open<Towary2>(), "cbfindPole1").SetCheckBox(true);
                Box(Open<Towary2>(), "cbwyswietlPole1").SetCheckBox(true);
                Back(Open<Towary2>());
            });
            // TowaryO saves only after Towary2 has closed.
            When(() => Open<Towary2>() == null, () => Back(Open<TowaryO>()));
            Leave<TowaryO>();

            Start();
            Assert.True(Opcje.o.findPole1);
            Assert.True(Opcje.o.wyswietlPole1);
            // jmPomoc is never touched, so saving page 2 must leave it false.
            Assert.False(Opcje.o.jmPomoc);
        }

        [Fact]
        public void ExtraFields_SavedIntoTheEditedArticleOnly()
        {
            // The second article gets its own values first, so the last assert can show that
            // editing the first article did not overwrite them.
            Insert("UPDATE towary SET pole2 = 'B2', pole3 = 'B3' WHERE ean = '5900000000017'");
            Start();
            When(() => main.towary.Visible, () => Scan("5901234123457"));
            When(() => main.edycjaTowaru.Visible, () => Call(main.edycjaTowaru, "pcNext_Click", null, null));
            When(() => main.dodatkowe.Visible, () =>
            {
                main.dodatkowe.Pole2.Text = "X2";
                main.dodatkowe.Pole3.Text = "X3";
                Call(main.dodatkowe, "Enter");
            });
            // Back on the edit form, once it takes scans again, a scan fills the code.
            When(() => !main.dodatkowe.Visible && Laser.FormAct == main.edycjaTowaru, () =>
            {
                // The code box is emptied so that the assert below shows it was the scan that
                // filled it.
                Get<TextBox>(main.edycjaTowaru, "tbEan").Text = "";
                Scan("5901234123457");
                Assert.Equal("5901234123457", Get<TextBox>(main.edycjaTowaru, "tbEan").Text);
                Call(main.edycjaTowaru, "Save");
            });
            // The next article is edited without opening its extra fields, once the list takes scans again.
            When(() => !main.edycjaTowaru.Visible && Laser.FormAct != null, () => Scan("5900000000017"));
            When(() => main.edycjaTowaru.Visible, () => Call(main.edycjaTowaru, "Save"));
            When(() => !main.edycjaTowaru.Visible, () => Call(main.towary, "Back", null, null));
            Call(main, "btTowary_Click", null, null);

            // The edited article holds the values typed into the extra fields.
            Assert.Equal("X2|X3", Value("SELECT pole2 || '|' || pole3 FROM towary WHERE ean = '5901234123457'"));
            // The other article, saved without opening its extra fields, keeps B2 and B3.
            Assert.Equal("B2|B3", Value("SELECT pole2 || '|' || pole3 FROM towary WHERE ean = '5900000000017'"));
        }
    }
}
