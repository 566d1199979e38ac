/*
 * Works the options screens reached from `Main2` as a user would, checking that scan settings
 * survive a restart, that a wrong activation key leaves demo mode on, and that a wrong pin keeps
 * the options closed. `Options` queues the tap on `Main2`'s options button. `Back` queues leaving
 * `Opcje`, then `Main2`, then calls `pcNext_Click` on `main`, which opens `Main2` and so runs
 * every step queued before it.
 */
using System.Linq;
using System.Windows.Forms;
using raldanex;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>The settings reached from Main2's options button, as the user taps them.</summary>
    public class Settings : Job
    {
        /// <summary>
        /// Returns the first visible open form of type T, or null.
        /// </summary>
        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        /// <summary>Main → Main2 → options button; the steps queued before run in what it opens.</summary>
        void Options()
        {
            When(() => Open<Main2>() != null, () => Call(Open<Main2>(), "btOpcje_Click", null, null));
        }

        void Back()
        {
            // Waits until the scanning and activation subforms are closed, so `Opcje` is not left
            // while one of them is still working.
            When(() => Open<Opcje>() != null && Open<Skanowanie1>() == null && Open<Aktywacja>() == null, () => Call(Open<Opcje>(), "pcBack_Click", null, null));
            When(() => Open<Opcje>() == null, () => Call(Open<Main2>(), "pcBack_Click", null, null));
            // Every step queued so far runs inside the form that this call opens.
            Call(main, "pcNext_Click", null, null);
        }

        [Fact]
        public void ScanOptions_SavedAndReadBackAfterRestart()
        {
            Start();
            Options();
            When(() => Open<Opcje>() != null, () => Call(Open<Opcje>(), "btSkanowanie_Click", null, null));
            When(() => Open<Skanowanie1>() != null, () =>
            {
                var f = Open<Skanowanie1>();
                // The quick-scan box and quantity 3 are set and then saved by leaving the form.
                Get<png>(f, "cbSzybkieSkan").SetCheckBox(true);
                Get<myTextBox>(f, "tbIlosc").Text = "3";
                Call(f, "pcBack_Click", null, null);
            });
            Back();

            // The second `Start` reloads the options, so the assertions read the saved values.
            Start();
            Assert.True(Opcje.o.szybkie);
            Assert.Equal(3m, Opcje.o.ilosc);
        }

        [Fact]
        public void Activation_WrongKeyIsRefusedAndDemoStays()
        {
            Start();
            Assert.True(Opcje.o.demo);
            string stan = null;
            Options();
            When(() => Open<Opcje>() != null, () => Call(Open<Opcje>(), "btAktywacja_Click", null, null));
            When(() => Open<Aktywacja>() != null, () =>
            {
                var f = Open<Aktywacja>();
                // The wrong key is kept in konfig under 'klucz', but the status label still shows
                // "Wersja demonstracyjna".
                Get<myTextBox>(f, "tbKlucz").Text = "1234567890";
                Call(f, "Enter");
                stan = Get<Label>(f, "lbStan").Text;
                Call(f, "pcBack_Click", null, null);
            });
            Back();

            Assert.Equal("Wersja demonstracyjna", stan);
            Assert.True(Opcje.o.demo);
            Assert.True(license.IfDemo(null));
            Assert.Equal("1234567890", Value("SELECT wartosc FROM konfig WHERE opcja = 'klucz'"));
        }

        [Fact]
        public void Pin_WrongPinKeepsOptionsClosed()
        {
            // Set before `Start` so that the options button asks for a pin.
            Option("pincode", "4321");
            Start();
            bool opened = false;
            Options();
            When(() => Open<Pin>() != null, () =>
            {
                Get<myTextBox>(Open<Pin>(), "tbPin").Text = "1111";
                Call(Open<Pin>(), "Enter");
            });
            // Waits for the pin form to close with a message, then records whether `Opcje` opened.
            // Exactly one message is expected.
            When(() => Open<Pin>() == null && messages.Count > 0, () =>
            {
                opened = Open<Opcje>() != null;
                Call(Open<Main2>(), "pcBack_Click", null, null);
            });
            // `Back` is not used here because `Opcje` never opens.
            Call(main, "pcNext_Click", null, null);

            Assert.False(opened);
            Assert.Single(messages);
        }
    }
}
