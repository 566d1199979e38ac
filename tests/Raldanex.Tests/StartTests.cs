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

            string version = null, caption = null;
            bool modules = false;
            Exception error = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Main m = Main.m;
                    if (m == null || m.opakowania == null) return;
                    timer.Stop();
                    modules = new object[] { m.dodatkowe, m.towar, m.towary, m.edycjaTowaru, m.pozycja, m.dokumenty, m.pozycjeDok,
                        m.dokument, m.kompletacje, m.pozycjeKomplet, m.sprawdzarka }.All(f => f != null);
                    version = Grid.DB.db.GetValueSQL("SELECT wartosc FROM konfig WHERE opcja = 'lastVer'").ToString();
                    using (var m2 = new Main2(true))
                        caption = m2.Controls.Find("lbVer", true)[0].Text;
                    m.Close();
                };
                timer.Start();
                try
                {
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
    }
}
