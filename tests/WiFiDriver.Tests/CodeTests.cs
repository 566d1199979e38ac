/*
 * Runs the warehouse-side driver, Code, against files copied from data/. Export turns its .txt
 * files into .ok files for the server, and import turns the server's .ok files, or a document
 * chosen in the server's window, into .txt files. Each test gets a fresh temporary folder as its
 * current directory. A static Idle handler answers every modal window so that nothing waits for a
 * user.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ServerWiFi;
using Xunit;

namespace WiFiDriver.Tests
{
    // Code works in the current directory, so the tests of this class run one at a time, each in
    // its own folder holding copies of data/ (Windows-1250 text, as the warehouse program writes).
    public class CodeTests : IDisposable
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        readonly string before = Directory.GetCurrentDirectory();
        readonly string dir = Path.Combine(Path.GetTempPath(), "wifidriver-" + Guid.NewGuid().ToString("N"));

        static CodeTests()
        {
            // Every message box the driver shows is answered "Yes" at once; in the server's window
            // the user sends the chosen document.
            Application.Idle += (s, e) =>
            {
                // ToArray takes a copy first, because closing a form by setting DialogResult
                // changes OpenForms during the loop. The server's window has its private send
                // button clicked through reflection.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    if (f is WiFiServer) ((Button)typeof(WiFiServer).GetField("btWyslijKompl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
                    else f.DialogResult = DialogResult.Yes;
            };
        }

        public CodeTests()
        {
            // The folder is made current before the test so that relative names such as
            // produkty.ok resolve inside it.
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
        }

        public void Dispose()
        {
            // The old directory is restored before the delete, so the removed folder is never left
            // as current; true removes everything the test wrote.
            Directory.SetCurrentDirectory(before);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Copies the named files from data/ into folder under the same names.
        /// </summary>
        static void Take(string folder, params string[] names)
        {
            foreach (string name in names) File.Copy(Path.Combine(Data, name), Path.Combine(folder, name));
        }

        static void Ini(string folder, string text) => File.WriteAllText(Path.Combine(folder, "WiFiDriver.ini"), text);

        [Fact]
        public void ExportHandsTheFilesToTheServerAsOkFiles()
        {
            Take(dir, "WiFiDriver.ini", "produkty.txt", "wielokod.txt", "kontrahenci.txt");

            // A zero ErrLevel means success. The .ok files must be byte copies, kontrahenci.txt
            // must be gone, and no $$$ file may be left behind.
            Assert.Equal(0, new Code(new[] { "/e", "x" }).ErrLevel);

            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "produkty.txt")), File.ReadAllBytes("produkty.ok"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "wielokod.txt")), File.ReadAllBytes("wielokod.ok"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "kontrahenci.txt")), File.ReadAllBytes("kontrahenci.ok"));
            Assert.False(File.Exists("kontrahenci.txt"));
            Assert.Empty(Directory.GetFiles(dir, "*.$$$"));
        }

        [Fact]
        public void ExportIsRefusedWhileTheServerHasNotTakenTheLastOne()
        {
            Take(dir, "WiFiDriver.ini", "produkty.txt");
            // A leftover produkty.ok stands for an export the server has not taken yet; the driver
            // returns -1 and must leave that file untouched.
            File.WriteAllText("produkty.ok", "previous");

            Assert.Equal(-1, new Code(new[] { "/e", "x" }).ErrLevel);
            Assert.Equal("previous", File.ReadAllText("produkty.ok"));
        }

        [Fact]
        public void MultiBaseExportWritesFilesNamedByTheTime()
        {
            Take(dir, "produkty.txt", "wielokod.txt");
            // With this ini there is no server handoff: the data stays as time-named .txt copies,
            // the originals remain, and no .ok file appears.
            Ini(dir, "y\nn\n");

            Assert.Equal(0, new Code(new[] { "/e", "x" }).ErrLevel);

            string produkty = Directory.GetFiles(dir, "produkty_*.txt").Single();
            Assert.Equal(File.ReadAllBytes("produkty.txt"), File.ReadAllBytes(produkty));
            Assert.Single(Directory.GetFiles(dir, "wielokod_*.txt"));
            Assert.False(File.Exists("produkty.ok"));
        }

        [Fact]
        public void ImportTurnsTheServersKodyOkAndNoweOkIntoText()
        {
            Take(dir, "kody.ok", "nowe.ok");

            Assert.Equal(0, new Code(new[] { "/i" }).ErrLevel);

            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "kody.ok")), File.ReadAllBytes("kody.txt"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "nowe.ok")), File.ReadAllBytes("nowe.txt"));
            Assert.False(File.Exists("nowe.ok"));
            Assert.False(File.Exists("kody.ok"));   // "Yes": the document is taken, the server's file goes
        }

        [Fact]
        public void WithoutKodyOkTheServersWindowSendsTheChosenDocumentAndDeletesIt()
        {
            // Points the server's static DB at a copy of the shipped database in the test folder
            // before anything uses DB.
            DB.activeDBPath = Path.Combine(dir, "terminal_pc.sdf");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "terminal_pc.sdf"), DB.activeDBPath);
            DB.db = new DB();
            // The server upgrades the shipped database at its start (Convert_bazy is internal to it).
            object convert = Activator.CreateInstance(typeof(DB).Assembly.GetType("ServerWiFi.Convert_bazy"));
            Assert.True((bool)convert.GetType().GetMethod("ConverOldToNew").Invoke(convert, null));
            // The connection stays open while the driver runs, so the same command can read kosz
            // afterwards. Meanwhile the Idle handler clicks send in the server's window.
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + DB.activeDBPath))
            using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO dokumenty (nazwa, kompletacja, typ, kosz) VALUES ('PZ 1', 0, 'PZ', 0);" +
                "INSERT INTO poz_dok (id, ean, nazwa, ilosc, ilosc_gm) VALUES (1, '5901234123457', 'Mąka', 4, 4)", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
                Assert.Equal(0, new Code(new[] { "/i" }).ErrLevel);
                cmd.CommandText = "SELECT kosz FROM dokumenty";
                Assert.Equal(1L, Convert.ToInt64(cmd.ExecuteScalar()));   // "Yes": UsunDokum put it in the bin
            }
            // The document position comes out as EAN, a tab, then the quantity.
            Assert.Equal(new[] { "5901234123457\t4" }, File.ReadAllLines("kody.txt"));
            Assert.False(File.Exists("kody.ok"));
        }

        // The mode comes from the program's own folder, so this runs the built program from a
        // DCOLL folder, on a display of its own where Enter answers each message box.
        [Fact]
        public void StartedFromDcollTheDriverUsesTheWarehouseFileNames()
        {
            string dcoll = Path.Combine(dir, "DCOLL");
            Directory.CreateDirectory(dcoll);
            // GetFiles is not recursive, so data/ is not copied, and the ini is added by Take.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(dcoll, Path.GetFileName(file)));
            Take(dcoll, "WiFiDriver.ini");
            // The source goes in under the warehouse name mgs_a.txt. The export must still produce
            // produkty.ok and remove the source.
            File.Copy(Path.Combine(Data, "produkty.txt"), Path.Combine(dcoll, "mgs_a.txt"));

            Run("/e x");
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "produkty.txt")), File.ReadAllBytes(Path.Combine(dcoll, "produkty.ok")));
            Assert.False(File.Exists(Path.Combine(dcoll, "mgs_a.txt")));

            // kody.ok goes into the working folder dir, while the result is expected in DCOLL as
            // mgr_a.txt.
            Take(dir, "kody.ok");
            Run("/i");
            Assert.Equal(File.ReadAllBytes(Path.Combine(Data, "kody.ok")), File.ReadAllBytes(Path.Combine(dcoll, "mgr_a.txt")));
        }

        void Run(string args)
        {
            // -a tries another display if the random -n one is busy, and -noreset keeps the X
            // server running. The loop presses Return each second while the driver lives, and wait
            // $! passes back the driver's exit status.
            ProcessStartInfo start = new ProcessStartInfo("xvfb-run", "-a -s -noreset -n " + new Random().Next(200, 2000) + " bash -c 'mono DCOLL/WiFiDriver.exe " + args +
                " & while kill -0 $! 2>/dev/null; do sleep 1; xdotool key Return; done; wait $!'")
            { WorkingDirectory = dir, UseShellExecute = false };
            using (Process run = Process.Start(start))
            {
                // Allows sixty seconds at most, after which the test fails instead of hanging.
                Assert.True(run.WaitForExit(60000));
                Assert.Equal(0, run.ExitCode);
            }
        }
    }
}
