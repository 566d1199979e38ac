// Handheld end of the exchange with the PC server (015_ServerWiFi), over TCP to Opcje.o.ip:port.
//
// Wire format (one request per connection; ints are 4-byte little-endian):
//   handheld -> server: 1 byte command
//     1 = list of article lists: nothing follows.
//     2 = database exchange: int32 length, then that many bytes, the whole raldanex.db file.
//         The request itself is in the file's konfig table, rows of typ 'toServer' (written by
//         Opcje.SaveOption): order (getData | sendDoc), getDataPid, sendDocPid, rodzaj, terminal,
//         demo, tylkoMag, niePoberzKontrahentow, ...
//   server -> handheld: int32 length, then that many bytes:
//     for 1: makeDB.GetArticleDB's NumBytes bytes: 93-byte records (int32 id, 80 bytes of
//            UTF-16LE name padded with spaces, int32 count, 1 byte sent flag, int32 kind), or
//            the single byte 1 when there is no list;
//     for 2: the raldanex.db file after makeDB.MakeDB(); it replaces the handheld's own.
//     A length of 0 or less means the server could not do it; the handheld keeps its file.
//   The server closes the connection after its reply.
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using static Grid.DB;

namespace raldanex
{
    public class WiFi : Form
    {
        public const byte cmdBazy = 1, cmdBaza = 2;
        Komunikacja.RodzajDokumentu rodzajDok;
        bool send;
        public int retPid;

        public WiFi()
        {
            InitializeComponent();
        }

        public WiFi(Komunikacja.RodzajDokumentu rodzajDok)
        {
            system.ClearMessages(this);
            this.rodzajDok = rodzajDok;
            InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            Laser.EnableLaser(null, 0, true);
        }

        /// <summary>
        /// Request to send documents: pid > 0 one document (mode ignored), pid 0 all documents of
        /// rodzaj mode (2 documents, 3 picking orders).
        /// </summary>
        public void SavePidBaseToSend(int pid, int mode)
        {
            send = true;
            Opcje.SaveOption("sendDoc", "order");
            Opcje.SaveOption(pid, "sendDocPid");
            if (pid == 0) Opcje.SaveOption(mode, "rodzaj");
        }

        /// <summary>"name ip[:port]" -> ip</summary>
        public static string GetIP(string entry)
        {
            string adres = entry.Trim().Split(' ').Last();
            return adres.Split(':')[0];
        }

        /// <summary>"name ip[:port]" -> port, 0 when none is given</summary>
        public static int GetPort(string entry)
        {
            string[] s = entry.Trim().Split(' ').Last().Split(':');
            int port;
            return s.Length > 1 && int.TryParse(s[1], out port) ? port : 0;
        }

        void WiFi_Shown(object sender, EventArgs e)
        {
            try
            {
                if (send)
                    Wymiana();
                else
                    Wczytaj();
            }
            catch (Exception ex)
            {
                Stan(msBlad.Text, 0);
                MessageBox.Show(msBlad.Text + "\n" + ex.Message);
            }
            // Ends the modal dialog (a Close while it is being shown disposes it under Mono).
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Receive modes: the server's lists into tmp_bazy, the choice in Komunikacja, then one
        /// exchange per chosen list.
        /// </summary>
        void Wczytaj()
        {
            byte[] bazy = Polacz(cmdBazy, null);
            if (bazy == null) throw new Exception(msBrakOdp.Text);
            ZapiszBazy(bazy);
            db.raldanex.tmp_bazy.Clear();
            db.tmp_bazy.Fill(db.raldanex.tmp_bazy);

            Komunikacja k = new Komunikacja(rodzajDok);
            k.ShowDialog();
            if (k.pid < 0) return;

            int[] ids;
            if (k.pid > 0)
                ids = db.raldanex.tmp_bazy.Where(r => r.pid == k.pid).Select(r => r.id_server).ToArray();
            else if (k.completing)
                ids = new int[] { -1 };     // every picking order not yet sent
            else
                ids = db.raldanex.tmp_bazy.Where(r => r.rodzaj != 3).Select(r => r.id_server).ToArray();

            // The kind the chosen list is taken as when the server knows none: picking orders
            // from their list, else an article list.
            int rodzaj = k.completing || rodzajDok == Komunikacja.RodzajDokumentu.KompletacjeWczytanie ? 3 : 1;
            foreach (int id in ids)
            {
                Opcje.SaveOption("getData", "order");
                Opcje.SaveOption(id, "getDataPid");
                Opcje.SaveOption(rodzaj, "rodzaj");
                Wymiana();
                var dok = db.raldanex.dokumenty.Where(r => r.rodzaj == 3 && (id < 0 || (!r.IsNull("id_server") && r.id_server == id)));
                if (dok.Any()) retPid = (int)dok.Max(r => r.pid);
            }
        }

        /// <summary>
        /// Sends the database file and puts the server's answer in its place.
        /// </summary>
        void Wymiana()
        {
            Opcje.SaveOption(Opcje.o.demo, "demo");
            Opcje.SaveOption(Opcje.o.terminal, "terminal");
            string path = db.path;
            db.CloseDB();
            try
            {
                byte[] odp = Polacz(cmdBaza, File.ReadAllBytes(path));
                if (odp == null) throw new Exception(msBrakOdp.Text);

                Stan(lbZapis.Text, 100);
                File.WriteAllBytes(path + ".tmp", odp);
                File.Delete(path);
                File.Move(path + ".tmp", path);
            }
            finally
            {
                db.nieKontrahe = Opcje.o.niePoberzKontrahentow;
                db.OpenDB();
            }
            new Opcje(true);
            Stan(lbKoniec.Text, 100);
        }

        /// <summary>
        /// One request: the command, for cmdBaza the file; returns the reply, null when the server
        /// refused.
        /// </summary>
        byte[] Polacz(byte cmd, byte[] dane)
        {
            Stan(lbLaczenie.Text + " " + Opcje.o.ip + ":" + Opcje.o.port, 0);
            using (TcpClient client = new TcpClient())
            {
                int timeout = (Opcje.o.timeout > 0 ? Opcje.o.timeout : 50) * 1000;
                client.SendTimeout = timeout;
                client.ReceiveTimeout = timeout;
                IAsyncResult ar = client.BeginConnect(Opcje.o.ip, Opcje.o.port, null, null);
                while (!ar.IsCompleted)
                    Czekaj();
                client.EndConnect(ar);
                NetworkStream ns = client.GetStream();

                ns.WriteByte(cmd);
                if (dane != null)
                {
                    Stan(lbWysylanie.Text, 0);
                    ns.Write(BitConverter.GetBytes(dane.Length), 0, 4);
                    for (int i = 0; i < dane.Length; i += 8192)
                    {
                        ns.Write(dane, i, Math.Min(8192, dane.Length - i));
                        Stan(lbWysylanie.Text, (int)(100L * i / dane.Length));
                    }
                }
                ns.Flush();

                Stan(lbOczekiwanie.Text, 0);
                byte[] dl = Czytaj(ns, 4, null);
                int len = BitConverter.ToInt32(dl, 0);
                if (len <= 0) return null;
                return Czytaj(ns, len, lbOdbieranie.Text);
            }
        }

        byte[] Czytaj(NetworkStream ns, int len, string tekst)
        {
            byte[] buf = new byte[len];
            int n = 0;
            while (n < len)
            {
                IAsyncResult ar = ns.BeginRead(buf, n, len - n, null, null);
                DateTime koniec = DateTime.Now.AddMilliseconds(ns.ReadTimeout);
                while (!ar.IsCompleted)
                {
                    if (DateTime.Now > koniec) throw new TimeoutException(msBrakOdp.Text);
                    Czekaj();
                }
                int r = ns.EndRead(ar);
                if (r <= 0) throw new IOException(msBrakOdp.Text);
                n += r;
                if (tekst != null) Stan(tekst, (int)(100L * n / len));
            }
            return buf;
        }

        /// <summary>
        /// The records of makeDB.GetArticleDB into tmp_bazy (id_server, nazwa, ile_poz, pobrany,
        /// rodzaj); returns the number of records.
        /// </summary>
        public static int ZapiszBazy(byte[] bazy)
        {
            db.SqlCmd("DELETE FROM tmp_bazy");
            int n = 0;
            using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO tmp_bazy (id_server, nazwa, ile_poz, pobrany, rodzaj) VALUES (@id, @nazwa, @ile, @pobrany, @rodzaj)", Conn))
            {
                for (int i = 0; i + 93 <= bazy.Length; i += 93, n++)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@id", BitConverter.ToInt32(bazy, i));
                    cmd.Parameters.AddWithValue("@nazwa", Encoding.Unicode.GetString(bazy, i + 4, 80).Trim(' ', '\0'));
                    cmd.Parameters.AddWithValue("@ile", BitConverter.ToInt32(bazy, i + 84));
                    cmd.Parameters.AddWithValue("@pobrany", bazy[i + 88] != 0);
                    cmd.Parameters.AddWithValue("@rodzaj", BitConverter.ToInt32(bazy, i + 89));
                    cmd.ExecuteNonQuery();
                }
            }
            return n;
        }

        void Stan(string tekst, int procent)
        {
            lbStan.Text = tekst;
            pbPostep.Value = Math.Max(0, Math.Min(100, procent));
            Application.DoEvents();
        }

        void Czekaj()
        {
            System.Threading.Thread.Sleep(10);
            Application.DoEvents();
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytul = new System.Windows.Forms.Label();
            this.lbStan = new System.Windows.Forms.Label();
            this.pbPostep = new System.Windows.Forms.ProgressBar();
            this.lbLaczenie = new System.Windows.Forms.Label();
            this.lbWysylanie = new System.Windows.Forms.Label();
            this.lbOczekiwanie = new System.Windows.Forms.Label();
            this.lbOdbieranie = new System.Windows.Forms.Label();
            this.lbZapis = new System.Windows.Forms.Label();
            this.lbKoniec = new System.Windows.Forms.Label();
            this.msBlad = new System.Windows.Forms.Label();
            this.msBrakOdp = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.lbTytul);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbTytul
            // 
            this.lbTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytul.ForeColor = System.Drawing.Color.White;
            this.lbTytul.Location = new System.Drawing.Point(20, 10);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(200, 20);
            this.lbTytul.Tag = "lbTransmission";
            this.lbTytul.Text = "Transmisja";
            this.lbTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbStan
            // 
            this.lbStan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.lbStan.Location = new System.Drawing.Point(5, 120);
            this.lbStan.Name = "lbStan";
            this.lbStan.Size = new System.Drawing.Size(230, 40);
            this.lbStan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbPostep
            // 
            this.pbPostep.Location = new System.Drawing.Point(10, 170);
            this.pbPostep.Name = "pbPostep";
            this.pbPostep.Size = new System.Drawing.Size(220, 20);
            // 
            // hidden texts, translated through their Tags
            // 
            Tekst(this.lbLaczenie, "lbLaczenie", "lbConnecting", "Łączenie z");
            Tekst(this.lbWysylanie, "lbWysylanie", "lbSending", "Wysyłanie bazy...");
            Tekst(this.lbOczekiwanie, "lbOczekiwanie", "lbWaitingServer", "Serwer przetwarza bazę...");
            Tekst(this.lbOdbieranie, "lbOdbieranie", "lbReceiving", "Odbieranie bazy...");
            Tekst(this.lbZapis, "lbZapis", "lbSaving", "Zapis bazy...");
            Tekst(this.lbKoniec, "lbKoniec", "lbFinished", "Zakończono");
            Tekst(this.msBlad, "msBlad", "msTransmissionError", "Błąd transmisji");
            Tekst(this.msBrakOdp, "msBrakOdp", "msServerNoAnswer", "Serwer nie odpowiada");
            // 
            // WiFi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.pbPostep);
            this.Controls.Add(this.lbStan);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "WiFi";
            this.Tag = "WiFi";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.WiFi_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        void Tekst(System.Windows.Forms.Label l, string name, string tag, string text)
        {
            l.Name = name;
            l.Tag = tag;
            l.Text = text;
            l.Visible = false;
            this.Controls.Add(l);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTytul;
        private System.Windows.Forms.Label lbStan;
        private System.Windows.Forms.ProgressBar pbPostep;
        private System.Windows.Forms.Label lbLaczenie;
        private System.Windows.Forms.Label lbWysylanie;
        private System.Windows.Forms.Label lbOczekiwanie;
        private System.Windows.Forms.Label lbOdbieranie;
        private System.Windows.Forms.Label lbZapis;
        private System.Windows.Forms.Label lbKoniec;
        private System.Windows.Forms.Label msBlad;
        private System.Windows.Forms.Label msBrakOdp;
        #endregion
    }
}
