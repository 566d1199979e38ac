/*
 * Test support for the server: New copies the shipped server database into a fresh temporary
 * directory and points the static DB.activeDBPath and DB.db at it, and Handheld builds a handheld
 * database in its own directory. Sql and Value run statements against either file. Request speaks
 * the listener's length-prefixed framing over loopback. Boxes, Get and Call let tests drive forms
 * without a user, closing message boxes from a timer and reaching private fields and handlers by
 * reflection.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using ServerWiFi;
using Xunit;

namespace ServerWiFi.Tests
{
    /// <summary>A fresh server database (the shipped one, upgraded at start as the program does),
    /// handheld databases made by the handheld's own Grid.DB, and access to the forms' controls.</summary>
    static class Server
    {
        /// <summary>
        /// The shipped terminal_pc.sdf and raldanex.start are copied from here, so they must sit
        /// beside the test assembly.
        /// </summary>
        public static string Dir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static string NewDir()
        {
            // The GUID in N format is 32 hex digits with no hyphens, so no two calls share a
            // directory; nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "srv_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>New server database; returns the main window in driver mode (no listener, no tray).</summary>
        public static WiFiServer New()
        {
            string path = Path.Combine(NewDir(), "terminal_pc.sdf");
            File.Copy(Path.Combine(Dir, "terminal_pc.sdf"), path);
            // These statics are process-wide, so each New replaces the database that every later
            // call in any test uses.
            DB.activeDBPath = path;
            DB.db = new DB();
            // Every message box the conversion shows is answered OK, and the test fails at once if
            // ConverOldToNew returns false.
            Boxes(DialogResult.OK, () => Assert.True(new Convert_bazy().ConverOldToNew()));
            return new WiFiServer(true);
        }

        public static void Sql(string file, string sql)
        {
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + file))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static object Value(string file, string sql)
        {
            using (SQLiteConnection c = new SQLiteConnection("Data Source=" + file))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, c))
            {
                c.Open();
                object o = cmd.ExecuteScalar();
                // SQLite gives integers back as long; turning them into int lets Assert.Equal(0,
                // ...) compare equal boxed values. Strings, and null when no row matches, pass
                // through unchanged.
                return o is long ? (object)Convert.ToInt32(o) : o;
            }
        }

        public static void Sql(string sql) { Sql(DB.activeDBPath, sql); }
        public static object Value(string sql) { return Value(DB.activeDBPath, sql); }

        /// <summary>The handheld's database as the handheld makes it (raldanex.start upgraded by Grid.DB).</summary>
        public static string Handheld(string konfig)
        {
            string dir = NewDir();
            File.Copy(Path.Combine(Dir, "raldanex.start"), Path.Combine(dir, "raldanex.start"));
            Grid.DB hh = new Grid.DB(dir);
            Assert.True(hh.OpenDB());
            hh.CloseDB();
            string path = Path.Combine(dir, "raldanex.db");
            Sql(path, konfig);
            return path;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port; it is released again so the
            // server under test can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>One request to the listener in the handheld's framing (001_raldanex/src/WiFi.cs).</summary>
        public static byte[] Request(int port, byte cmd, byte[] data)
        {
            using (TcpClient c = new TcpClient())
            {
                c.Connect(IPAddress.Loopback, port);
                NetworkStream ns = c.GetStream();
                // Framing: one command byte, then, only when data is given, a 4-byte BitConverter
                // length and the bytes. The reply is a 4-byte length and that many bytes; a
                // negative length reads nothing.
                ns.WriteByte(cmd);
                if (data != null)
                {
                    ns.Write(BitConverter.GetBytes(data.Length), 0, 4);
                    ns.Write(data, 0, data.Length);
                }
                byte[] len = Read(ns, 4);
                return Read(ns, Math.Max(0, BitConverter.ToInt32(len, 0)));
            }
        }

        static byte[] Read(NetworkStream ns, int n)
        {
            byte[] b = new byte[n];
            // Loops because Read may return fewer bytes than asked; a 0 means the peer closed
            // early. For n = 0 nothing is read.
            for (int i = 0, k; i < n; i += k)
                if ((k = ns.Read(b, i, n - i)) == 0) throw new IOException("closed");
            return b;
        }

        /// <summary>Message boxes answered by Boxes so far.</summary>
        public static int Shown;

        /// <summary>Runs a job on this thread, answering every message box it shows.</summary>
        public static void Boxes(DialogResult answer, Action job)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it only runs while job
            // pumps messages, as a modal box does; the using disposes it even if job throws.
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += (s, e) =>
                {
                    // ToArray copies the collection because closing a form removes it from
                    // OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Modal && f.GetType().Name.Contains("MessageBox")) { f.DialogResult = answer; f.Close(); Shown++; }
                };
                t.Start();
                job();
            }
        }

        public static T Get<T>(object form, string name)
        {
            // Finds public or non-public instance fields of the runtime type; an unknown name
            // gives a null FieldInfo and so a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        public static void Call(object form, string method, params object[] args)
        {
            // An overloaded method name makes GetMethod throw AmbiguousMatchException.
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(form, args);
        }
    }
}
