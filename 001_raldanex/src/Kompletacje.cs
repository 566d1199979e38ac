/*
 * Shows a full-screen list of completion documents and runs the actions chosen from its menu, each
 * working on the list's current pid. The list is set up in Show1; the menu items are registered in
 * the bool constructor, so that constructor is the one the menu needs. Opening positions or
 * packaging suspends the list and runs a nested message loop until the child form sets its end
 * flag. Back sets this form's own end flag so a caller can wait on it the same way. Deleting
 * removes rows both from the in-memory dataset and from the database through SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using raldanex.Properties;

namespace raldanex
{
    public class Kompletacje : Form
    {
        /// <summary>
        /// Replaced in Show1 by the value that Init returns, so the list must not be used by other
        /// members before Show1 runs.
        /// </summary>
        raldanex.Listy.Lista lista;
        /// <summary>
        /// The labels below are never made visible; their Text serves as titles, menu captions and
        /// message texts.
        /// </summary>
        System.Windows.Forms.Label etTytul;
        System.Windows.Forms.Label etPozycji;
        System.Windows.Forms.Label muOtworz;
        System.Windows.Forms.Label muZakoncz;
        System.Windows.Forms.Label muUsun;
        System.Windows.Forms.Label muWyslij;
        System.Windows.Forms.Label muAnuluj;
        System.Windows.Forms.Label msUsun;
        System.Windows.Forms.Label msStatus;
        System.Windows.Forms.Label muWyslijWszysko;
        System.Windows.Forms.Label muOpakowania;

        void InitializeComponent()
        {
            this.lista = new raldanex.Listy.Lista();
            this.etTytul = new System.Windows.Forms.Label();
            this.etPozycji = new System.Windows.Forms.Label();
            this.muOtworz = new System.Windows.Forms.Label();
            this.muZakoncz = new System.Windows.Forms.Label();
            this.muUsun = new System.Windows.Forms.Label();
            this.muWyslij = new System.Windows.Forms.Label();
            this.muAnuluj = new System.Windows.Forms.Label();
            this.msUsun = new System.Windows.Forms.Label();
            this.msStatus = new System.Windows.Forms.Label();
            this.muWyslijWszysko = new System.Windows.Forms.Label();
            this.muOpakowania = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lista
            // 
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            // 
            // etTytul
            // 
            this.etTytul.Location = new System.Drawing.Point(69, 20);
            this.etTytul.Name = "etTytul";
            this.etTytul.Size = new System.Drawing.Size(100, 20);
            this.etTytul.Tag = "lbCompleting";
            this.etTytul.Text = "Kompletacje";
            this.etTytul.Visible = false;
            // 
            // etPozycji
            // 
            this.etPozycji.Location = new System.Drawing.Point(69, 288);
            this.etPozycji.Name = "etPozycji";
            this.etPozycji.Size = new System.Drawing.Size(100, 20);
            this.etPozycji.Tag = "lbItems";
            this.etPozycji.Text = "Pozycja:";
            this.etPozycji.Visible = false;
            // 
            // muOtworz
            // 
            this.muOtworz.Location = new System.Drawing.Point(3, 97);
            this.muOtworz.Name = "muOtworz";
            this.muOtworz.Size = new System.Drawing.Size(100, 20);
            this.muOtworz.Tag = "muOpen";
            this.muOtworz.Text = "Otwórz";
            this.muOtworz.Visible = false;
            // 
            // muZakoncz
            // 
            this.muZakoncz.Location = new System.Drawing.Point(3, 117);
            this.muZakoncz.Name = "muZakoncz";
            this.muZakoncz.Size = new System.Drawing.Size(100, 20);
            this.muZakoncz.Tag = "muComplied";
            this.muZakoncz.Text = "Zakoncz";
            this.muZakoncz.Visible = false;
            // 
            // muUsun
            // 
            this.muUsun.Location = new System.Drawing.Point(3, 137);
            this.muUsun.Name = "muUsun";
            this.muUsun.Size = new System.Drawing.Size(100, 20);
            this.muUsun.Tag = "muDelete";
            this.muUsun.Text = "Usuń";
            this.muUsun.Visible = false;
            // 
            // muWyslij
            // 
            this.muWyslij.Location = new System.Drawing.Point(3, 157);
            this.muWyslij.Name = "muWyslij";
            this.muWyslij.Size = new System.Drawing.Size(100, 20);
            this.muWyslij.Tag = "muSend";
            this.muWyslij.Text = "Wyślij";
            this.muWyslij.Visible = false;
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new System.Drawing.Point(3, 215);
            this.muAnuluj.Name = "muAnuluj";
            this.muAnuluj.Size = new System.Drawing.Size(100, 20);
            this.muAnuluj.Tag = "muCancel";
            this.muAnuluj.Text = "Anuluj";
            this.muAnuluj.Visible = false;
            // 
            // msUsun
            // 
            this.msUsun.Location = new System.Drawing.Point(124, 215);
            this.msUsun.Name = "msUsun";
            this.msUsun.Size = new System.Drawing.Size(100, 35);
            this.msUsun.Tag = "msDeleteCompleting";
            this.msUsun.Text = "Czy usunąć kompletację?";
            this.msUsun.Visible = false;
            // 
            // msStatus
            // 
            this.msStatus.Location = new System.Drawing.Point(124, 177);
            this.msStatus.Name = "msStatus";
            this.msStatus.Size = new System.Drawing.Size(100, 35);
            this.msStatus.Tag = "msAlreadyFinished";
            this.msStatus.Text = "Kompletacja już zakończona";
            this.msStatus.Visible = false;
            // 
            // muWyslijWszysko
            // 
            this.muWyslijWszysko.Location = new System.Drawing.Point(0, 172);
            this.muWyslijWszysko.Name = "muWyslijWszysko";
            this.muWyslijWszysko.Size = new System.Drawing.Size(100, 20);
            this.muWyslijWszysko.Tag = "muSendAll";
            this.muWyslijWszysko.Text = "Wyślij wszystko";
            this.muWyslijWszysko.Visible = false;
            // 
            // muOpakowania
            // 
            this.muOpakowania.Location = new System.Drawing.Point(3, 192);
            this.muOpakowania.Name = "muOpakowania";
            this.muOpakowania.Size = new System.Drawing.Size(100, 20);
            this.muOpakowania.Tag = "muColli";
            this.muOpakowania.Text = "Opakowania";
            this.muOpakowania.Visible = false;
            // 
            // Kompletacje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.muOpakowania);
            this.Controls.Add(this.muWyslijWszysko);
            this.Controls.Add(this.msStatus);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muWyslij);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.muZakoncz);
            this.Controls.Add(this.muOtworz);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.etTytul);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Kompletacje";
            this.Tag = "Completings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Kompletacje_KeyDown);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls only; no menu items are added, so the menu actions are unreachable
        /// through this constructor.
        /// </summary>
        public Kompletacje()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu items are created after LoadLabels has run on the form, so they take the label
        /// texts as they stand at that point; they are added in the order written.
        /// </summary>
        public Kompletacje(bool nic)
        {
            system.ClearMessages(this);

            InitializeComponent();

            system.ScaleUp(false, this);

            Grid.multilangwich.LoadLabels(this);

            var menuOtworz = new raldanex.Listy.menuItem(muOtworz.Text, lista.engine);
            menuOtworz.menuAction = this.Otworz;
            lista.AddMenuItem(menuOtworz);

            var menuZakoncz = new raldanex.Listy.menuItem(muZakoncz.Text, lista.engine);
            menuZakoncz.menuAction = this.Zakoncz;
            lista.AddMenuItem(menuZakoncz);

            var menuUsun = new raldanex.Listy.menuItem(muUsun.Text, lista.engine);
            menuUsun.menuAction = this.Usun;
            lista.AddMenuItem(menuUsun);

            var menuWyslij = new raldanex.Listy.menuItem(muWyslij.Text, lista.engine);
            menuWyslij.menuAction = this.Wyslij;
            lista.AddMenuItem(menuWyslij);

            var menuWyslijWszystko = new raldanex.Listy.menuItem(muWyslijWszysko.Text, lista.engine);
            menuWyslijWszystko.menuAction = this.WyslijWszystko;
            lista.AddMenuItem(menuWyslijWszystko);

            var menuOpakowania = new raldanex.Listy.menuItem(muOpakowania.Text, lista.engine);
            menuOpakowania.menuAction = this.Opakowania;
            lista.AddMenuItem(menuOpakowania);

            var menuAnuluj = new raldanex.Listy.menuItem(muAnuluj.Text, lista.engine);
            menuAnuluj.menuAction = this.Anuluj;
            lista.AddMenuItem(menuAnuluj);
        }

        /// <summary>
        /// Set to true only by Back; callers poll it, as this form does for its child forms.
        /// </summary>
        public bool end;

        /// <summary>
        /// The Selected callback is attached to the list returned by Init, not to the list it
        /// replaces.
        /// </summary>
        public void Show1()
        {
            lista = lista.Init(false, new raldanex.Listy.itemKompletacja(true), Total, this, true);

            lista.engine.SelectedItem = Selected;

            lista.Header1.PngLeft = Resources.left;
            lista.Header1.PngLeftEvent = Back;
            lista.Header1.BigCenter1 = etTytul.Text;

            lista.Footer.PngLeft = Resources.maly_plus;
            lista.Footer.Mid_1_1 = etPozycji.Text;
            lista.Footer.PngLeftEvent = Plus;

            Laser.EnableLaser(lista, 1, true);

            Show();
        }

        /// <summary>
        /// Hides rather than closes, so the same instance can be shown again through Show1.
        /// </summary>
        void Back(Object sender, EventArgs e)
        {
            lista.Stop();
            end = true;
            Hide();
        }

        /// <summary>
        /// When license.IfDemo(null) is true and the list already holds more than one item, nothing
        /// is imported; with two items in demo mode the method returns at once.
        /// </summary>
        private void Plus(object sender, EventArgs e)
        {
            if (license.IfDemo(null) && lista.engine.GetNoAllItems() > 1)
                return;

            WiFi wiFi = new WiFi(Komunikacja.RodzajDokumentu.KompletacjeWczytanie);
            wiFi.ShowDialog();
            // A positive retPid moves the list to that document; otherwise it is refreshed at pid
            // 0.
            if (wiFi.retPid > 0)
            {
                lista.engine.RefreshAndGo(wiFi.retPid);
            }
            else
            {
                lista.engine.RefreshAndGo(0);
            }
        }

        /// <summary>
        /// The child form's end flag is reset after its Show1 returns, and the loop pumps events
        /// with a 1 ms sleep until the child sets the flag; RefreshItem then redraws the current
        /// row with any changes made there.
        /// </summary>
        void Selected(int pid, Grid.ListEngine.WhoSeleckted whoSelected, string ean)
        {
            lista.Suspend();

            var pozycjeKomplet = Main.m.pozycjeKomplet;

            pozycjeKomplet.pid = pid;
            pozycjeKomplet.Show1();

            pozycjeKomplet.end = false;
            while (!pozycjeKomplet.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            lista.Go();
            lista.engine.RefreshItem();
        }

        /// <summary>
        /// With 12 items and none selected the footer shows "12"; with item 3 selected it shows
        /// "3/12".
        /// </summary>
        void Total(int totalItems, int selectedItem)
        {
            if (selectedItem == 0)
            {
                lista.Footer.Mid_1_2 = totalItems.ToString();
            }
            else
            {
                lista.Footer.Mid_1_2 = selectedItem + "/" + totalItems;
            }
        }

        /// <summary>
        /// Passes pid 0 with 3 as the second argument, while Wyslij passes the current pid with 0.
        /// </summary>
        void WyslijWszystko()
        {
            WiFi wiFi = new WiFi(Komunikacja.RodzajDokumentu.Unknow);
            wiFi.SavePidBaseToSend(0, 3);
            wiFi.ShowDialog();
            lista.engine.RefreshAndGo(0);
        }

        void Otworz()
        {
            var pid = lista.engine.GetCurrPid();
            if (pid == -1)
                return;

            lista.Suspend();

            var pozycjeKomplet = Main.m.pozycjeKomplet;

            pozycjeKomplet.pid = pid;
            pozycjeKomplet.Show1();

            pozycjeKomplet.end = false;
            while (!pozycjeKomplet.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            lista.Go();
        }

        /// <summary>
        /// First throws if no document has the current pid; a true status means the document is
        /// already finished and is left unchanged.
        /// </summary>
        void Zakoncz()
        {
            if (lista.engine.GetCurrPid() == -1)
                return;

            var dok = Grid.DB.db.raldanex.dokumenty.Where(d => d.pid == lista.engine.GetCurrPid()).First();

            if (dok.status)
            {
                MessageBox.Show(msStatus.Text);
            }
            else
            {
                dok.status = true;
                Grid.DB.db.dokumenty.Update(dok);
                lista.engine.RefreshItem();
            }
        }

        /// <summary>
        /// The list index is taken before deletion so FindNearest can choose where the list lands
        /// afterwards.
        /// </summary>
        void Usun()
        {
            int mid;
            System.Data.EnumerableRowCollection<Grid.raldanexDataSet.pozycjeRow> poz;
            int cnt;
            int i;

            int pid = lista.engine.GetCurrPid();
            if (pid == -1)
                return;

            if (MessageBox.Show
                (msUsun.Text, "",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                   DialogResult.No)
                return;

            mid = lista.engine.FindItem(pid);
            poz = Grid.DB.db.raldanex.pozycje.Where(r => r.id == pid);
            cnt = poz.Count() - 1;
            // poz is a lazy query over the table, so rows are removed from the highest index down;
            // with 3 rows it removes index 2, then 1, then 0, keeping the lower indices valid.
            for (i = cnt; i >= 0; i--)
            {
                Grid.DB.db.raldanex.pozycje.RemovepozycjeRow(poz.ElementAt(i));
            }

            // The matching rows are deleted from the database only after they have been removed
            // from the dataset, and the document row is handled the same way in the other order.
            Grid.DB.db.SqlCmd("delete from pozycje where id = " + pid);

            var dok = Grid.DB.db.raldanex.dokumenty.Where(r => r.pid == pid).First();
            Grid.DB.db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + dok.pid);
            Grid.DB.db.raldanex.dokumenty.RemovedokumentyRow(dok);

            pid = lista.engine.FindNearest(mid);

            lista.engine.RefreshAndGo(pid);
        }

        /// <summary>
        /// The index is remembered before sending so the list can move to the nearest remaining
        /// item after the dialog closes.
        /// </summary>
        void Wyslij()
        {
            var pid = lista.engine.GetCurrPid();

            if (pid == -1)
                return;

            int mid = lista.engine.FindItem(pid);

            WiFi wiFi = new WiFi(Komunikacja.RodzajDokumentu.Unknow);
            wiFi.SavePidBaseToSend(lista.engine.GetCurrPid(), 0);
            wiFi.ShowDialog();

            pid = lista.engine.FindNearest(mid);

            lista.engine.RefreshAndGo(pid);
        }

        void Anuluj()
        {
        }

        /// <summary>
        /// Uses the same suspend, wait and resume pattern as Otworz, with the packaging form.
        /// </summary>
        void Opakowania()
        {
            var pid = lista.engine.GetCurrPid();
            if (pid == -1)
                return;

            lista.Suspend();

            var opakowania = Main.m.opakowania;

            opakowania.pid = pid;
            opakowania.Show1();

            opakowania.end = false;
            while (!opakowania.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            lista.Go();
        }

        /// <summary>
        /// KeyPreview is set, so the form sees keys before the list; Escape or an esc result from
        /// the scanner check acts like the back button.
        /// </summary>
        private void Kompletacje_KeyDown(object sender, KeyEventArgs e)
        {
            var ret = Laser.IfScanerReading(e.KeyValue, false);

            if (e.KeyCode == Keys.Escape ||
                ret == Laser.ScanerResult.esc)
            {
                Back(null, null);
            }
        }
    }
}
