/*
 * Reads its working settings from the settings table, picks a warehouse-program adapter and,
 * unless started as a driver, opens a log, fills the grids, starts the TCP server, a background
 * XML import thread and two timers. The server thread polls its listeners, handles one connection
 * at a time and reports only through the static Msg and StateOfThread. timer1_Tick, on the UI
 * thread, copies each new message to the status bar and log file and then refreshes the grids.
 * Every grid load opens a DB, runs one query, binds the resulting DataTable and closes the DB.
 * Closing the window hides it to the tray; only CloseProgramWithoutAsk really closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Import_eksport;
using API_ServerTerm;
using ServerWiFi.Properties;

namespace ServerWiFi
{
    public partial class WiFiServer
    {
        #region Stan serwera
        /// <summary>
        /// Set to the form in the constructor, giving static code a handle to the most recently
        /// created window.
        /// </summary>
        public static WiFiServer Main;
        /// <summary>Ostatni komunikat; StateOfThread zwiększa się z każdym nowym</summary>
        public static string Msg = "";
        /// <summary>
        /// timer1_Tick compares it with lastState, so only the latest Msg is shown; messages logged
        /// between two ticks are skipped.
        /// </summary>
        public static int StateOfThread;
        /// <summary>
        /// True while the Listen loop runs, false once its listeners have been stopped.
        /// </summary>
        public static bool IsRuning;
        /// <summary>
        /// Time the last connection ended, set in Listen's finally block whether or not the
        /// exchange failed.
        /// </summary>
        public static DateTime DTEnd = DateTime.Now;
        public static bool DB_PC_updated;
        /// <summary>
        /// optima is set for the "Optima" setting, subiekt when a GM adapter was created;
        /// gm_zalogowany gates the document import and sending through gm.
        /// </summary>
        public static bool optima, subiekt, optima_zaloguj, gm_zalogowany;
        /// <summary>Trwa wymiana z kolektorem</summary>
        public static bool tranmisja;
        /// <summary>Zatrzymanie wątków serwera</summary>
        public static bool Stop = true;
        #endregion

        /// <summary>
        /// Adapter chosen from the "gm" setting; it stays null for Optima or for any other name.
        /// </summary>
        public GM gm;
        public ServerTerm ST = new ServerTerm();
        public object ost;
        /// <summary>
        /// The first flags are filled by z_ustawien(); Driver comes from the constructor argument
        /// and, when true, skips the server, log, tray icon and timers.
        /// </summary>
        public bool autoDokumenty, usunKompletacje, exportToTerminal, RefreshGridBazy, tylko_z_ean, kod_jak_pusty_ean, optima_exp_dll, Driver, check_click2;
        public string OptimaXmlDir = "";
        public StreamWriter SWLog;
        public string m_curent_directory;
        /// <summary>
        /// Used when the port or timeout setting is missing or not an integer; the timeout is in
        /// seconds.
        /// </summary>
        public const int DomyslnyPort = 8080, DomyslnyTimeout = 50;

        /// <summary>
        /// StateOfThread value already shown; a different value means a new message is waiting.
        /// </summary>
        int lastState;
        /// <summary>
        /// Set by CloseProgramWithoutAsk so FormClosing lets the close through instead of hiding
        /// the window.
        /// </summary>
        bool zamknij;
        Thread serverThread;
        /// <summary>
        /// Only Obsluz takes this lock, around all of its database work.
        /// </summary>
        readonly object dbLock = new object();

        public WiFiServer(bool driver)
        {
            InitializeComponent();
            Driver = driver;
            Main = this;
            m_curent_directory = Directory.GetCurrentDirectory();
            Icon = notifyIcon1.Icon = Resources.ikona;
            Text = Resources.Title;
            // Settings are read before the adapter switch and before the server starts, which both
            // depend on the DB.
            z_ustawien();
            // Program magazynowy z ustawień (gm): Optima albo adapter GM o tej nazwie
            switch (z_ustawien("gm"))
            {
                case "Optima": optima = true; break;
                case "Navireo": gm = new SubiektNv2(); break;
                case "Subiekt Nv": gm = new SubiektNv(); break;
                case "Subiekt nexo": gm = new NexoGM(); break;
            }
            subiekt = gm != null;
            // Driver mode shows only the completion tab and returns before any server, log or
            // timer is set up.
            if (Driver)
            {
                tabControl1.SelectedTab = tpKompl;
                queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
                return;
            }
            // Log lines are appended to ServerWiFi.log in the database folder; AutoFlush writes
            // each line out at once.
            SWLog = new StreamWriter(Path.Combine(DB.GetDBDir(), "ServerWiFi.log"), true);
            SWLog.AutoFlush = true;
            notifyIcon1.Visible = true;
            odswiez_bazy();
            odswiez_nowe();
            // Anything but the exact text "False", including a missing setting, starts the server.
            if (z_ustawien("serwerWlaczony") != "False") StartServer();
            // A background thread, so it does not keep the process alive after the form closes.
            new Thread(OptimaXmlImport.StartXMLImport) { IsBackground = true }.Start();
            timer1.Enabled = true;
            timer5.Enabled = true;
        }

        /// <summary>
        /// Odczyt ustawienia z tabeli ustawienia ("" gdy brak)
        /// </summary>
        public string z_ustawien(string nazwa)
        {
            return DB.z_ustawien(nazwa);
        }

        /// <summary>
        /// Odczyt ustawień pracy okna
        /// </summary>
        public void z_ustawien()
        {
            // Settings are stored as text; only the exact "True" gives true, and a missing setting
            // gives false.
            autoDokumenty = z_ustawien("cbAutoDokumenty") == "True";
            usunKompletacje = z_ustawien("cbUsunKompletacje") == "True";
            tylko_z_ean = z_ustawien("cbTylkoZEan") == "True";
            kod_jak_pusty_ean = z_ustawien("cbKodJakPustyEan") == "True";
            // makeConfigFile writes "False" here, so after the next reload this flag becomes
            // false.
            optima_exp_dll = z_ustawien("radioButton9") == "True";
            OptimaXmlDir = z_ustawien("textBox14");
        }

        #region Serwer TCP
        /// <summary>
        /// Port, limit czasu [s] i adresy nasłuchu z ustawień
        /// </summary>
        public static void UstawieniaSerwera(out int port, out int timeout, out string[] adresy)
        {
            // Static and opens its own DB, so it needs no form instance.
            DB baza = new DB();
            baza.OpenDB();
            if (!int.TryParse(baza.GetUstawStr("port"), out port)) port = DomyslnyPort;
            if (!int.TryParse(baza.GetUstawStr("timeout"), out timeout)) timeout = DomyslnyTimeout;
            adresy = baza.GetUstawStr("adresyIP").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (adresy.Length == 0) adresy = new[] { IPAddress.Loopback.ToString() };
            baza.CloseDB();
        }

        public void StartServer()
        {
            // A second call while the thread is alive does nothing.
            if (serverThread != null && serverThread.IsAlive) return;
            // Cleared before the thread starts, otherwise Listen would leave its loop at once.
            Stop = false;
            int port, timeout;
            string[] adresy;
            UstawieniaSerwera(out port, out timeout, out adresy);
            List<TcpListener> listeners = new List<TcpListener>();
            // All or nothing: if any address fails to parse or bind, the listeners already started
            // are stopped and the server stays off.
            try
            {
                foreach (string a in adresy)
                {
                    TcpListener l = new TcpListener(IPAddress.Parse(a.Trim()), port);
                    l.Start();
                    listeners.Add(l);
                }
            }
            catch (Exception e)
            {
                listeners.ForEach(l => l.Stop());
                Stop = true;
                Log(TextDictionary.GetText("port_is_occupied") + " (" + e.Message + ")");
                return;
            }
            // Seconds become milliseconds for the socket timeouts: the default 50 gives 50000 ms.
            serverThread = new Thread(() => Listen(listeners, timeout * 1000));
            serverThread.IsBackground = true;
            serverThread.Start();
            Log("Serwer włączony: " + string.Join(", ", adresy) + " port " + port);
        }

        /// <summary>
        /// Listen sees Stop only between connections, so a transfer in progress can outlast the
        /// 3-second wait; the thread reference is dropped either way.
        /// </summary>
        public void StopServer()
        {
            Stop = true;
            if (serverThread != null) serverThread.Join(3000);
            serverThread = null;
        }

        public bool ServerRunning { get { return serverThread != null && serverThread.IsAlive; } }

        /// <summary>
        /// Only sets static fields, so the server thread can call it; the UI is updated later by
        /// timer1_Tick.
        /// </summary>
        static void Log(string text)
        {
            Msg = DateTime.Now + " " + text;
            StateOfThread++;
        }

        /// <summary>
        /// Polling Pending instead of blocking in AcceptTcpClient lets one thread serve every
        /// address and check Stop at least every 50 ms while idle.
        /// </summary>
        void Listen(List<TcpListener> listeners, int timeout)
        {
            IsRuning = true;
            while (!Stop)
            {
                TcpListener l = listeners.FirstOrDefault(p => p.Pending());
                if (l == null)
                {
                    Thread.Sleep(50);
                    continue;
                }
                // One request per connection; the client is disposed after it is handled.
                using (TcpClient client = l.AcceptTcpClient())
                {
                    try
                    {
                        // While this is true, timer1_Tick leaves the grids alone.
                        tranmisja = true;
                        client.ReceiveTimeout = client.SendTimeout = timeout;
                        Obsluz(client.GetStream(), client.Client.RemoteEndPoint.ToString());
                    }
                    catch (Exception e)
                    {
                        // A failed exchange is logged and the loop goes on to the next connection.
                        Log("Błąd transmisji: " + e.Message);
                    }
                    finally
                    {
                        tranmisja = false;
                        DTEnd = DateTime.Now;
                    }
                }
            }
            listeners.ForEach(p => p.Stop());
            IsRuning = false;
            Log("Serwer zatrzymany");
        }

        /// <summary>
        /// Jedno żądanie kolektora (format w 001_raldanex/src/WiFi.cs): 1 - lista baz, 2 - wymiana bazy raldanex.db
        /// </summary>
        void Obsluz(NetworkStream ns, string adres)
        {
            // The first byte is the command; ReadByte gives -1 on a closed stream, which matches
            // no command, so the reply is a zero length.
            int cmd = ns.ReadByte();
            byte[] odp = null;
            int dl = 0;
            lock (dbLock)
            {
                if (cmd == 1)
                {
                    Log("Lista baz dla " + adres);
                    int ile;
                    // Command 1: the reply is the article database built by makeDB, with its
                    // length in dl.
                    odp = new makeDB(new DB()).GetArticleDB(out ile, out dl);
                }
                else if (cmd == 2)
                {
                    string path = Path.Combine(Application.StartupPath, "raldanex.db");
                    // Command 2: a 4-byte length read with BitConverter (machine byte order), then
                    // that many bytes, overwriting raldanex.db in the startup folder.
                    File.WriteAllBytes(path, Czytaj(ns, BitConverter.ToInt32(Czytaj(ns, 4), 0)));
                    Log("Odebrano bazę od " + adres);
                    // The processed file is sent back only when MakeDB reports success; otherwise
                    // odp stays null.
                    if (new makeDB(new DB()).MakeDB())
                    {
                        odp = File.ReadAllBytes(path);
                        dl = odp.Length;
                    }
                }
            }
            // Every reply starts with a 4-byte length; zero means no payload, e.g. failed
            // processing or an unknown command.
            if (odp == null) dl = 0;
            ns.Write(BitConverter.GetBytes(dl), 0, 4);
            if (dl > 0) ns.Write(odp, 0, dl);
            ns.Flush();
            if (cmd == 2) Log(dl > 0 ? "Wysłano bazę do " + adres : "Błąd przetwarzania bazy od " + adres);
        }

        /// <summary>
        /// Read may return fewer bytes than asked, so it loops until dl bytes arrive; a zero-byte
        /// read means the peer closed, and the IOException ends the exchange in Listen.
        /// </summary>
        static byte[] Czytaj(NetworkStream ns, int dl)
        {
            byte[] b = new byte[dl];
            for (int i = 0, n; i < dl; i += n)
                if ((n = ns.Read(b, i, dl - i)) == 0) throw new IOException("Połączenie przerwane");
            return b;
        }
        #endregion

        #region Okno
        /// <summary>
        /// Runs every second on the UI thread and is the only place that shows server messages.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!tranmisja && IE.ImportOk()) Log("Wczytano pliki sterownika z folderu importu");
            // RefreshGridBazy is cleared again by odswiez_bazy.
            if (!tranmisja && RefreshGridBazy) odswiez_bazy(); // lista dodana przez import lub program magazynowy
            // The rest runs only when Log has been called since the last tick.
            if (lastState == StateOfThread) return;
            lastState = StateOfThread;
            lbStatus.Text = Msg;
            if (SWLog != null) SWLog.WriteLine(Msg);
            // During a transfer the message is shown, but the grids wait for the next message
            // after it ends.
            if (tranmisja) return;
            odswiez_bazy();
            odswiez_nowe();
            if (tabControl1.SelectedTab == tpDok) tpDok_Enter(null, null);
            if (tabControl1.SelectedTab == tpKompl) queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
        }

        private void WiFiServer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Zamknięcie okna chowa serwer do zasobnika; kończy go menu Zakończ
            if (!Driver && !zamknij && e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the server running with the window hidden in the tray.
                e.Cancel = true;
                Hide();
                return;
            }
            // In driver mode none of the resources below were created.
            if (Driver) return;
            StopServer();
            notifyIcon1.Visible = false;
            if (gm != null) gm.CloseLog();
            if (SWLog != null) SWLog.Close();
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void zakonczToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(TextDictionary.GetText("question_end_app"), Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                CloseProgramWithoutAsk();
        }

        public void CloseProgramWithoutAsk()
        {
            zamknij = true;
            Close();
        }

        /// <summary>
        /// Zapisuje ustawienia pracy z OPT!MA przez API (bez DLL) po nieudanym wysłaniu
        /// </summary>
        public void makeConfigFile()
        {
            // Sets radioButton9 to "False" and radioButton10 to "True"; the working flags change
            // only when z_ustawien() runs again.
            DB baza = new DB();
            baza.OpenDB();
            baza.update_ustaw("radioButton9", "False");
            baza.update_ustaw("radioButton10", "True");
            baza.CloseDB();
        }

        private void ustawieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flags are reloaded after the dialog; the server is not restarted here, so port and
            // address changes need StartServer after StopServer.
            using (Ustawienia u = new Ustawienia()) u.ShowDialog(this);
            z_ustawien();
        }

        private void importDokumentowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The import dialog needs both an adapter and a logged-in session.
            if (gm == null || !gm_zalogowany)
            {
                MessageBox.Show(TextDictionary.GetText("warning_user_is_not_logged"), Resources.Title);
                return;
            }
            using (suDokum s = new suDokum(gm)) s.ShowDialog(this);
            odswiez_bazy();
        }
        #endregion

        #region Bazy i nowe towary
        public void odswiez_bazy()
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            // The LEFT JOIN keeps bases without products, with ile_poz 0; RefreshGridBazy is
            // cleared only when the DB opened.
            dgBazy.DataSource = baza.GetDTFromDB("SELECT bazy.id, bazy.nazwa, bazy.data, bazy.rodzaj, bazy.wyslana, COUNT(produkty.pid) AS ile_poz FROM bazy LEFT JOIN produkty ON produkty.id = bazy.id GROUP BY bazy.id, bazy.nazwa, bazy.data, bazy.rodzaj, bazy.wyslana ORDER BY bazy.id");
            baza.CloseDB();
            RefreshGridBazy = false;
        }

        public void odswiez_nowe()
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            // Products whose base id is zero or less form the new-products list.
            dgNowe.DataSource = baza.GetDTFromDB("SELECT pid, ean, nazwa, ilosc, cena FROM produkty WHERE id <= 0 ORDER BY pid");
            baza.CloseDB();
        }

        /// <summary>
        /// Bazy nie można usunąć, gdy ma nie wysłaną kompletację
        /// </summary>
        public bool DelAllowed(int idBazy)
        {
            // Counts completion documents of this base that are not in the trash; if the DB will
            // not open, deletion is refused.
            DB baza = new DB();
            if (!baza.OpenDB()) return false;
            object o = baza.GetValueSQL("SELECT COUNT(pid) FROM dokumenty WHERE kompletacja = 1 AND kosz = 0 AND id_bazy = " + idBazy);
            baza.CloseDB();
            return Convert.ToInt32(o) == 0;
        }

        private void tpBazy_Enter(object sender, EventArgs e)
        {
            odswiez_bazy();
        }

        private void tpNowe_Enter(object sender, EventArgs e)
        {
            odswiez_nowe();
        }

        /// <summary>
        /// Siatki zakładki odświeża jej wybór (Enter strony przychodzi pod Mono przy każdym przejściu
        /// fokusu w niej i gubił wybrany wiersz i zaznaczenia)
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tpBazy) tpBazy_Enter(sender, e);
            if (tabControl1.SelectedTab == tpNowe) tpNowe_Enter(sender, e);
            if (tabControl1.SelectedTab == tpDok) tpDok_Enter(sender, e);
            if (tabControl1.SelectedTab == tbKosz) tbKosz_Enter(sender, e);
        }

        private void dgBazy_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once, so the cell Value already holds the new state when
            // btUsunBazy reads it.
            if (dgBazy.IsCurrentCellDirty) dgBazy.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgBazy_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            // Shows the products of the base in the row just entered.
            produktyDataGridView.DataSource = baza.GetDTFromDB("SELECT * FROM produkty WHERE id = " + Convert.ToInt32(dgBazy["id_baz", e.RowIndex].Value) + " ORDER BY pid");
            baza.CloseDB();
        }

        private void btUsunBazy_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean gives false for a null cell, so unchecked and never-touched rows
            // are both skipped.
            List<int> ids = (from DataGridViewRow r in dgBazy.Rows where Convert.ToBoolean(r.Cells["clCheckBazy"].Value) select Convert.ToInt32(r.Cells["id_baz"].Value)).ToList();
            // With nothing checked the question is not even asked.
            if (ids.Count == 0 || MessageBox.Show(TextDictionary.GetText("question_delete_marked_documents"), Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            DB.db.OpenDB();
            // Bases refused by DelAllowed are skipped without a message; for the others the
            // products, multi-codes, configuration and finally the base row are deleted.
            foreach (int id in ids.Where(DelAllowed))
            {
                DB.db.SqlCmd("DELETE FROM produkty WHERE id = " + id);
                DB.db.SqlCmd("DELETE FROM wielo_kody WHERE id = " + id);
                DB.db.SqlCmd("DELETE FROM konfig_bazy WHERE nr_bazy = " + id);
                DB.db.SqlCmd("DELETE FROM bazy WHERE id = " + id);
            }
            DB.db.CloseDB();
            cbCheckBazy.Checked = false;
            odswiez_bazy();
        }

        private void btUsunNowe_Click(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit so the last click is counted.
            dgNowe.EndEdit();
            List<int> pids = (from DataGridViewRow r in dgNowe.Rows where Convert.ToBoolean(r.Cells["clCheckNowe"].Value) select Convert.ToInt32(r.Cells["clPidNowe"].Value)).ToList();
            DB.db.OpenDB();
            foreach (int pid in pids) DB.db.SqlCmd("DELETE FROM produkty WHERE pid = " + pid);
            DB.db.CloseDB();
            cbCheckNowe.Checked = false;
            odswiez_nowe();
        }
        #endregion

        #region Dokumenty i kompletacje
        /// <summary>
        /// Pozycje dokumentu z wiersza row siatki dokumentów (-1: brak)
        /// </summary>
        public void wybor_dokumentu(int row)
        {
            // A row out of range loads positions for pid 0 instead.
            dgPozDok.DataSource = Pozycje(row < 0 || row >= dgDokum.RowCount ? 0 : Convert.ToInt32(dgDokum["clPidDok", row].Value));
        }

        /// <summary>
        /// Pozycje dokumentu z wiersza row kosza (-1: brak)
        /// </summary>
        public void wybor_dokumentu2(int row)
        {
            dgPozKosz.DataSource = Pozycje(row < 0 || row >= dgDokumentyKosz.RowCount ? 0 : Convert.ToInt32(dgDokumentyKosz["pid2", row].Value));
        }

        static DataTable Pozycje(int pid)
        {
            DB baza = new DB();
            // Returning null when the DB will not open unbinds the positions grid.
            if (!baza.OpenDB()) return null;
            DataTable dt = baza.GetDTFromDB("SELECT * FROM poz_dok WHERE id = " + pid + " ORDER BY pid");
            baza.CloseDB();
            return dt;
        }

        private void dgDokum_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            wybor_dokumentu(e.RowIndex);
        }

        private void btWyslijDok_Click(object sender, EventArgs e)
        {
            if (dgDokum.CurrentRow == null) return;
            int pid = Convert.ToInt32(dgDokum.CurrentRow.Cells["clPidDok"].Value);
            // Sent through the adapter only when logged in and document creation is on; otherwise
            // exported by IE.makeKody.
            if (gm != null && gm_zalogowany && gm.tworzenieDokumentow)
                gm.DokKom(pid);
            else
                IE.makeKody(pid.ToString(), false);
            tpDok_Enter(null, null);
        }

        /// <summary>
        /// Przeniesienie do kosza: bieżącego dokumentu, a wywołane bez nadawcy - wszystkich
        /// (wyeksportowanych) kompletacji
        /// </summary>
        private void btUsun_Click(object sender, EventArgs e)
        {
            List<int> pids = new List<int>();
            // Called without a sender it takes every row of the completion header grid, with no
            // question asked.
            if (sender == null)
                pids.AddRange(from DataGridViewRow r in dgHeaderKompl.Rows select Convert.ToInt32(r.Cells["dok_pid"].Value));
            else if (dgDokum.CurrentRow != null && MessageBox.Show(TextDictionary.GetText("question_delete_marked_documents"), Resources.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                pids.Add(Convert.ToInt32(dgDokum.CurrentRow.Cells["clPidDok"].Value));
            // This Dokument object is used only to move documents to the trash by pid.
            Dokument dok = new Dokument(null, 0);
            foreach (int pid in pids) dok.usunDok(pid);
            tpDok_Enter(null, null);
            queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
        }

        /// <summary>
        /// Tryb sterownika: usunięcie (do kosza) dokumentu właśnie wysłanego do pliku
        /// </summary>
        public void UsunDokum()
        {
            // Does nothing when no completion header row is selected.
            if (dgHeaderKompl.CurrentRow == null) return;
            new Dokument(null, 0).usunDok(Convert.ToInt32(dgHeaderKompl.CurrentRow.Cells["dok_pid"].Value));
        }

        private void tpKompl_Enter(object sender, EventArgs e)
        {
            queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
        }

        private void dgHeaderKompl_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // With all positions shown, a header click does not change the items grid, so no
            // refresh is needed.
            if (!cbKomplAll.Checked) queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
        }

        private void cbKomplAll_CheckedChanged(object sender, EventArgs e)
        {
            queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl, cbKomplAll);
        }
        #endregion
    }
}
