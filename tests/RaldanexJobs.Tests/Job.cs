using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Grid;
using raldanex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldanexJobs.Tests
{
    /// <summary>
    /// Starts the handheld program as its start does (device adapter, options, Main on a data
    /// folder) on a database seeded with articles, documents and a picking order, and drives its
    /// screens: steps run from a timer inside the screens' own wait loops, message boxes are
    /// answered and their texts kept.
    /// </summary>
    public abstract class Job : IDisposable
    {
        // One folder a run: the language file's path is fixed at its first use.
        protected static readonly string dir = Path.Combine(Path.GetTempPath(), "jobs-" + Guid.NewGuid().ToString("N"));
        protected Main main;
        protected readonly List<string> messages = new List<string>();
        protected DialogResult answer = DialogResult.Yes;
        readonly Queue<KeyValuePair<Func<bool>, Action>> steps = new Queue<KeyValuePair<Func<bool>, Action>>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 30 };
        protected int baza, zk;

        protected DB db => DB.db;

        static Job()
        {
            // The screens are laid out for the handheld's 240x320 display: the tests run on a
            // display of that size of their own.
            int n = 300 + System.Diagnostics.Process.GetCurrentProcess().Id % 600;
            var x = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("Xvfb", ":" + n + " -screen 0 240x320x24 -nolisten tcp -terminate") { UseShellExecute = false });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { x.Kill(); } catch { } };
            for (int i = 0; i < 100 && !File.Exists("/tmp/.X11-unix/X" + n); i++) Thread.Sleep(50);
            Environment.SetEnvironmentVariable("DISPLAY", ":" + n);
            // An exception in a screen or a step fails the test instead of opening the error dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        protected Job()
        {
            Directory.CreateDirectory(dir);
            File.Delete(Path.Combine(dir, "raldanex.db"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "raldanex.start"), Path.Combine(dir, "raldanex.start"));
            var seed = new DB(dir);
            seed.OpenDB();
            baza = Insert("INSERT INTO dokumenty (nazwa, typ, rodzaj, id_server, status) VALUES ('Baza', '', 1, 1, 0)");
            Article("Mleko 1L", "5901234123457", 20m, 3.5m, "M-01");
            Article("Chleb", "5900000000017", 5m, 4.2m, "C-02");
            Article("Mleko 2L", "5901234123464", 0m, 6m, "M-02");
            Article("Ser zolty", "2700001", 3m, 30m, "S-01");
            Insert("INSERT INTO wielokody (ean, ean_dod, przelicznik) VALUES ('5901234123457', '5901234000006', 6)");
            Insert("INSERT INTO typy (typ, nazwa) VALUES ('PZ', 'Przyjecie'), ('WZ', 'Wydanie')");
            Insert("INSERT INTO kontrahenci (nazwa, nip) VALUES ('ACME', '1234567890')");
            zk = Insert("INSERT INTO dokumenty (nazwa, typ, rodzaj, id_server, status) VALUES ('ZK 7', 'ZK', 3, 7, 0)");
            Insert("INSERT INTO pozycje (nazwa, ean, ilosc_gm, id, cena, status, pole1, pole2, pole3) VALUES ('Mleko 1L', '5901234123457', 2, @p0, 3.5, 0, '', '', ''), ('Chleb', '5900000000017', 1, @p0, 4.2, 0, '', '', '')", zk);
            foreach (var o in new[] { "wagowe=True", "sygnatura=27", "p2Kodu=7", "p1Wagi1=8", "p2Wagi1=9", "p1Wagi2=10", "p2Wagi2=12", "pole1=Indeks" })
                Option(o.Split('=')[0], o.Split('=')[1]);
            timer.Tick += Tick;
        }

        protected int Insert(string sql, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, DB.Conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
            return Convert.ToInt32(DB.db.GetValueSQL("SELECT last_insert_rowid()"));
        }

        protected void Article(string nazwa, string ean, decimal stan, decimal cena, string pole1)
        {
            Insert("INSERT INTO towary (nazwa, ean, ilosc_gm, id, pole1, pole2, pole3, cena, status) VALUES (@p0, @p1, @p2, @p3, @p4, '', '', @p5, 0)", nazwa, ean, stan, baza, pole1, cena);
        }

        /// <summary>A konfig row as the options page or the server writes it; read on start.</summary>
        protected void Option(string name, string value)
        {
            Insert("INSERT INTO konfig (opcja, wartosc, typ) VALUES (@p0, @p1, 'toServer')", name, value);
        }

        /// <summary>The start: device adapter, options with their defaults, Main on the folder.</summary>
        protected void Start()
        {
            DB.db.CloseDB();
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            new app.hardware();
            Opcje.o = new Opcje.Wartosci();
            deadline = DateTime.Now.AddSeconds(30);
            timer.Start();
            main = new Main(dir);
            main.Show();
            Pump(() => main.sprawdzarka != null, 30000);
        }

        /// <summary>Runs act from the timer once ready holds, after the steps queued before it.</summary>
        protected void When(Func<bool> ready, Action act)
        {
            steps.Enqueue(new KeyValuePair<Func<bool>, Action>(ready, act));
        }

        DateTime deadline;
        bool posted;
        protected string failure;

        void Tick(object sender, EventArgs e)
        {
            // A screen left waiting, or a failed step, lets every screen end so the test returns.
            if (failure == null && DateTime.Now > deadline)
                failure = "timed out, steps left: " + steps.Count + ", messages: " + string.Join(" | ", messages);
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (f.GetType().Name != "MessageBoxForm" || !f.Visible) continue;
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                f.DialogResult = answer;
                return;
            }
            if (failure != null)
            {
                foreach (var field in typeof(Main).GetFields().Where(x => typeof(Form).IsAssignableFrom(x.FieldType)))
                {
                    var form = field.GetValue(main);
                    var end = form == null ? null : form.GetType().GetField("end");
                    if (end != null) end.SetValue(form, true);
                }
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.Close();
                return;
            }
            // Posted, not run here: a step that waits in a screen's loop would hold the timer.
            if (!posted && steps.Count > 0 && steps.Peek().Key())
            {
                posted = true;
                Action act = steps.Dequeue().Value;
                main.BeginInvoke((Action)(() =>
                {
                    posted = false;
                    try { act(); }
                    catch (Exception ex) { if (failure == null) failure = ex.ToString(); }
                }));
            }
        }

        protected static void Pump(Func<bool> done, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            Assert.True(done(), "timed out");
        }

        /// <summary>A code read by the scanner, handed on as the device adapter does.</summary>
        protected static void Scan(string code)
        {
            Laser.ActiveForm(code);
        }

        /// <summary>A key of the handheld pressed and let go on the display, as the user presses it.</summary>
        protected static void Key(string key)
        {
            Xdotool("key " + key);
        }

        /// <summary>A tap on the middle of the control, as the user's finger gives it.</summary>
        protected static void Tap(Control c)
        {
            var p = c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2));
            Xdotool("mousemove " + p.X + " " + p.Y + " click 1");
        }

        static void Xdotool(string args)
        {
            using (var x = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", args) { UseShellExecute = false })) x.WaitForExit();
        }

        protected static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        protected static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        protected object Value(string sql, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, DB.Conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            timer.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
            if (DB.Conn != null) DB.Conn.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(failure == null, failure);
        }
    }
}
