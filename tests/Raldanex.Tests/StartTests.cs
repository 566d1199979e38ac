/*
 * Runs two checks on fresh temp data folders holding only the shipped raldanex.start. The first
 * runs the non-public Program.Main on its own STA thread. There a WinForms timer waits for Main.m
 * and its opakowania form, records the module forms, the stored version and Main2's caption, then
 * closes Main so that Main returns. The second opens the database directly and feeds
 * WiFi.ZapiszBazy records built by Rekord.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using raldanex;
using Xunit;

namespace Raldanex.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The program's own start (Program.Main) on a fresh data folder holding only the shipped
        /// raldanex.start: Main builds its module forms, the database is converted to the newest
        /// version, and with no licence key Main2's caption shows demo mode.
        /// </summary>
        [Fact]
        public void StartBuildsMainAndModulesInDemoMode()
        {
            string dir = Path.Combine(Path.GetTempPath(), "raldanex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raldanex.start"), Path.Combine(dir, "raldanex.start"));

            // Written on the program's thread and read only after Join returns.
            string version = null, caption = null;
            bool modules = false;
            Exception error = null;
            var thread = new Thread(() =>
            {
                // A WinForms timer ticks only while a message loop runs on the thread that created
                // it, here the loop inside the invoked Main.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Main m = Main.m;
                    // Main.m set but opakowania still null means the start has not finished, so
                    // the next tick checks again.
                    if (m == null || m.opakowania == null) return;
                    timer.Stop();
                    modules = new object[] { m.dodatkowe, m.towar, m.towary, m.edycjaTowaru, m.pozycja, m.dokumenty, m.pozycjeDok,
                        m.dokument, m.kompletacje, m.pozycjeKomplet, m.sprawdzarka }.All(f => f != null);
                    version = Grid.DB.db.GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'lastVer'").ToString();
                    using (var m2 = new Main2(true))
                        caption = m2.Controls.Find("lbVer", true)[0].Text;
                    // Closing Main ends its message loop, so Main returns and the thread finishes.
                    m.Close();
                };
                timer.Start();
                try
                {
                    // Main is static, non-public and takes string[]; the array goes inside
                    // object[] so that it arrives as one argument, the data folder.
                    typeof(Main).Assembly.GetType("raldanex.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { new[] { dir } });
                }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the program did not finish");
            Assert.Null(error);

            Assert.True(modules);
            Assert.Equal("10", version);
            Assert.True(File.Exists(Path.Combine(dir, "raldanex.db")));
            Assert.Equal("Demo", caption.Trim());
        }
    
        /// <summary>
        /// Builds one 93-byte record in machine byte order: 4-byte id, the name padded to 40 UTF-16
        /// characters (80 bytes), 4-byte count, one flag byte, 4-byte kind, so 4+80+4+1+4 = 93.
        /// </summary>
        static byte[] Rekord(int id, string nazwa, int ile, bool wyslana, int rodzaj)
        {
            return BitConverter.GetBytes(id).Concat(System.Text.Encoding.Unicode.GetBytes(nazwa.PadRight(40)))
                .Concat(BitConverter.GetBytes(ile)).Concat(new[] { (byte)(wyslana ? 1 : 0) }).Concat(BitConverter.GetBytes(rodzaj)).ToArray();
        }

        /// <summary>
        /// The server's list of article lists (93-byte records, or the single byte 1 for none)
        /// fills tmp_bazy, which the transfer picker lists.
        /// </summary>
        [Fact]
        public void ListOfArticleListsFillsTmpBazy()
        {
            string dir = Path.Combine(Path.GetTempPath(), "raldanex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raldanex.start"), Path.Combine(dir, "raldanex.start"));
            var db = new Grid.DB(dir);
            Assert.True(db.OpenDB());

            byte[] odp = Rekord(5, "Baza główna", 120, true, 1).Concat(Rekord(0, "Kontrahenci", 2, false, 5)).ToArray();
            Assert.Equal(2, WiFi.ZapiszBazy(odp));
            var rows = db.GetDTFromDB("SELECT id_server, nazwa, ile_poz, pobrany, rodzaj FROM tmp_bazy ORDER BY pid").Rows;
            // The padded name is expected back as "Baza główna", and Norm makes numbers compare as
            // long whatever numeric type the reader returns.
            Assert.Equal(new object[] { 5L, "Baza główna", 120L, true, 1L }, rows[0].ItemArray.Select(Norm));
            Assert.Equal(new object[] { 0L, "Kontrahenci", 2L, false, 5L }, rows[1].ItemArray.Select(Norm));

            // The single byte 1 means no lists: zero rows are reported, and the rows stored above
            // must be gone.
            Assert.Equal(0, WiFi.ZapiszBazy(new byte[] { 1 }));
            Assert.Equal(0L, Convert.ToInt64(db.GetValueSQL("SELECT COUNT(*) FROM tmp_bazy")));
            db.CloseDB();
        }

        static object Norm(object o)
        {
            return o is string || o is bool ? o : (object)Convert.ToInt64(o);
        }
}
}
