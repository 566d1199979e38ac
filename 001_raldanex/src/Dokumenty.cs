/*
 * Lists documents in a shared list control, with a footer plus button to create one and menu
 * entries to open, edit the header, delete, send one or send all. Show1 must run before the form
 * is used: it initializes the list, its header and footer texts and the selection callback, and
 * sets the static stock flag. Child screens come from shared instances on Main.m. Each action
 * suspends the list, shows the child, then pumps messages with Application.DoEvents until the
 * child's end flag turns true, and only then resumes the list with Go and refreshes it. Back sets
 * this form's own end flag, so a caller waiting the same way regains control.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using raldanex.Listy;
using Grid;
using System.Linq;

namespace raldanex
{
    public class Dokumenty : Form
    {
        private Lista lista;
        private Label etTytul;
        private Label etPozycji;
        private Label muOtworz;
        private Label muNaglowek;
        private Label muUsun;
        private Label muWyslij;
        private Label muWyslijwszystkie;
        private Label muAnuluj;
        private Label msUsun;
        private Label lbWartosc;
        /// <summary>
        /// Set to true by Back; a caller polls it in a DoEvents loop to know this screen has
        /// closed.
        /// </summary>
        public bool end = false;
        /// <summary>
        /// Static and shared by all instances; Show1 recomputes it each time it runs.
        /// </summary>
        public static bool bazaMagazynowa = false;

        private System.ComponentModel.IContainer components = null;

        public Dokumenty()
        {

            InitializeComponent();
        }

        public Dokumenty(bool b)
            : this()
        {
            // LoadLabels must run before the menu items are built, because each menu caption is
            // read from a hidden label's Text.
            system.ScaleUp(false, this);

            // etykiety menu
            multilangwich.LoadLabels(this);

            // menu - dodaj pozycje do listy
            menuItem p;
            p = new menuItem(muOtworz.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(Otworz);
            lista.AddMenuItem(p);
            p = new menuItem(muNaglowek.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(Naglowek);
            lista.AddMenuItem(p);
            p = new menuItem(muUsun.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(Usun);
            lista.AddMenuItem(p);
            p = new menuItem(muWyslij.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(Wyslij);
            lista.AddMenuItem(p);
            p = new menuItem(muWyslijwszystkie.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(WyslijWszystko);
            lista.AddMenuItem(p);
            p = new menuItem(muAnuluj.Text, lista.engine);
            p.menuAction = new Lista.DMenuAction(Anuluj);
            lista.AddMenuItem(p);

            // The footer's left icon creates a new document through Plus.
            lista.Footer.PngLeftEvent = new EventHandler(Plus);

        }

        public void Show1()
        {
            // lista
            lista = lista.Init(false, new itemDokument(true), new Grid.ListEngine.DTotal(Total), this, true);
            lista.Header1.PngLeft = Properties.Resources.left;
            lista.Header1.PngLeftEvent = new EventHandler(Back);
            lista.Header1.BigCenter1 = etTytul.Text;

            lista.Footer.PngLeft = Properties.Resources.maly_plus;
            lista.Footer.SmallLeft_1_1 = etPozycji.Text;
            lista.Footer.SmallLeft_2_1 = lbWartosc.Text;

            // Tapping or choosing a row opens that document's items through Selected.
            lista.engine.SelectedItem = new Grid.ListEngine.DSelectedItem(Selected);

            Laser.EnableLaser(lista, 1, true);

            // baza magazynowa - czy są stany magazynowe
            DB db = Grid.DB.db;
            try
            {
                // Reads the pid of one product whose ilosc_gm is nonzero; the flag is true only
                // when that pid is positive, and any exception leaves it false.
                int i = Convert.ToInt32(db.GetValueSQL("SELECT pid FROM towary WHERE ilosc_gm <> 0 LIMIT 1"));
                bazaMagazynowa = i > 0;
            }
            catch
            {
                bazaMagazynowa = false;
            }

            Show();
        }

        private void Back(Object sender, EventArgs e)
        {
            lista.Stop();
            end = true;
            Hide();
        }

        private void Plus(Object sender, EventArgs e)
        {
            // In demo mode, adding is refused once the list holds more than one item, so with 2
            // items Plus returns at once.
            if (license.IfDemo(null) && lista.engine.GetNoAllItems() > 1) return;
            lista.Suspend();

            Dokument dokument = Main.m.dokument;
            // A pid of 0 asks the Dokument screen for a new record; after it closes, a pid above 0
            // means a document now exists.
            dokument.pid = 0;  // tworzymy nowy
            dokument.Show1();
            dokument.end = false;
            // Blocks this handler without a modal dialog: Sleep(1) yields the CPU and DoEvents
            // keeps the child screen responsive until it sets end.
            while (dokument.end == false)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            };

            lista.Go();
            if (dokument.pid > 0)
            {
                // A newly created document is selected in the list and its items screen opens at
                // once, with the list suspended again while that screen is up.
                lista.Suspend();
                lista.engine.RefreshAndGo(dokument.pid);

                // nowo utworzony dokument od razu przekazuję do pozycji
                PozycjeDok pozycjeDok = Main.m.pozycjeDok;
                pozycjeDok.pid = dokument.pid;
                pozycjeDok.end = false;
                pozycjeDok.Show1();
                while (pozycjeDok.end == false)
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                };

                lista.Go();
                lista.engine.RefreshItem();
            }
        }

        /// <summary>
        /// Runs the same wait loop as Otworz, but takes the pid from the list callback instead of
        /// the current item.
        /// </summary>
        private void Selected(int pid, Grid.ListEngine.WhoSeleckted whoSelected, string ean)
        {
            lista.Suspend();

            PozycjeDok pozycje = Main.m.pozycjeDok;
            pozycje.pid = pid;
            pozycje.end = false;
            pozycje.Show1();
            while (pozycje.end == false)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            };

            lista.Go();
            lista.engine.RefreshItem();
        }

        private void Total(int totalItems, int selectedItem)
        {
            // With no selection only the count shows; selectedItem 3 of 10 items gives "3/10".
            if (selectedItem == 0)
            {
                lista.Footer.SmallLeft_1_2 = totalItems.ToString();
            }
            else
            {
                lista.Footer.SmallLeft_1_2 = selectedItem + "/" + totalItems;
            };

            // Item rows belong to a document when their id equals the document's pid.
            int pid = lista.engine.GetCurrPid();
            var poz = from p in DB.db.raldanex.pozycje where p.id == pid select p;

            // Each row's quantity times price is rounded to 2 decimals before summing, with null
            // fields counted as 0; quantity 3 at price 1.239 adds 3.72. Math.Round here rounds
            // midpoints to even, so 0.125 becomes 0.12.
            lista.Footer.SmallLeft_2_2 = poz.Sum(
                p => Math.Round(
                        (p.Isilosc_skanNull() ? 0 : p.ilosc_skan) *
                        (p.IscenaNull() ? 0 : p.cena),
                    2)).ToString();

        }

        private void Otworz()
        {
            int pid = lista.engine.GetCurrPid();
            // GetCurrPid returns -1 when no item is current.
            if (pid == -1) return;
            lista.Suspend();

            PozycjeDok pozycje = Main.m.pozycjeDok;
            pozycje.pid = pid;
            pozycje.end = false;
            pozycje.Show1();
            while (pozycje.end == false)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            };

            lista.Go();
            lista.engine.RefreshItem();
        }

        private void Naglowek()
        {
            if (lista.engine.GetCurrPid() == -1) return;
            lista.Suspend();

            Dokument dokument = Main.m.dokument;
            dokument.pid = lista.engine.GetCurrPid();
            dokument.Show1();
            dokument.end = false;
            while (dokument.end == false)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            };

            lista.Go();
            // The row is refreshed only when the header screen leaves a positive pid.
            if (dokument.pid > 0) lista.engine.RefreshItem();
        }
        private void Usun()
        {
            int pid = lista.engine.GetCurrPid();
            if (pid == -1) return;

            if (MessageBox.Show(msUsun.Text
                                , "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                == DialogResult.No)
            {
                return;
            }

            // The list position is saved before deleting, so that FindNearest can choose which
            // item to show afterwards.
            int i = lista.engine.FindItem(pid);

            // pozycje
            var poz = from r in DB.db.raldanex.pozycje where r.id == pid select r;
            // Removes rows from last to first, because ElementAt evaluates the query again on each
            // call. Going forward, each removal would shift the later rows to lower indexes and
            // some would be skipped.
            int j = poz.Count() - 1;
            for (int k = j; k >= 0; k--)
            {
                DB.db.raldanex.pozycje.RemovepozycjeRow(poz.ElementAt(k));
            };
            // The in-memory item rows are removed first, then the same rows in the database.
            DB.db.SqlCmd("delete from pozycje where id = " + pid);

            // dokument
            var dok = (from r in DB.db.raldanex.dokumenty where r.pid == pid select r).First();
            // First throws if no document row has this pid, which stops the delete after the items
            // are already gone.
            DB.db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + dok.pid);
            DB.db.raldanex.dokumenty.RemovedokumentyRow(dok);

            // The list reloads positioned on the item nearest the deleted one's old index.
            pid = lista.engine.FindNearest(i);

            lista.engine.RefreshAndGo(pid);

        }
        private void Wyslij()
        {
            int pid = lista.engine.GetCurrPid();
            if (pid == -1) return;

            int i = lista.engine.FindItem(pid);

            // Sends the current document: its pid is passed with a second argument of 0, and the
            // list reloads near the same position after the dialog closes.
            WiFi wifi = new WiFi(Komunikacja.RodzajDokumentu.Unknow);
            wifi.SavePidBaseToSend(lista.engine.GetCurrPid(), 0);
            wifi.ShowDialog();

            pid = lista.engine.FindNearest(i);

            lista.engine.RefreshAndGo(pid);
        }
        private void WyslijWszystko()
        {
            WiFi wifi = new WiFi(Komunikacja.RodzajDokumentu.Unknow);
            // Sends all documents: pid 0 with a second argument of 2, after which the list reloads
            // from the start.
            wifi.SavePidBaseToSend(0, 2);
            wifi.ShowDialog();

            lista.engine.RefreshAndGo(0);
        }
        /// <summary>
        /// Has no body; choosing this entry runs no code in this form.
        /// </summary>
        private void Anuluj()
        {
        }

        private void Dokumenty_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult ls = Laser.IfScanerReading(e.KeyValue, false);
            // KeyPreview is set in the designer, so this handler sees keys before the list does;
            // Escape or a scanner escape acts like the back arrow.
            if (e.KeyCode == Keys.Escape || ls == Laser.ScanerResult.esc)
            {
                Back(null, null);
            };
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.etTytul = new System.Windows.Forms.Label();
            this.etPozycji = new System.Windows.Forms.Label();
            this.muOtworz = new System.Windows.Forms.Label();
            this.muNaglowek = new System.Windows.Forms.Label();
            this.muUsun = new System.Windows.Forms.Label();
            this.muWyslij = new System.Windows.Forms.Label();
            this.muWyslijwszystkie = new System.Windows.Forms.Label();
            this.muAnuluj = new System.Windows.Forms.Label();
            this.msUsun = new System.Windows.Forms.Label();
            this.lista = new raldanex.Listy.Lista();
            this.lbWartosc = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // etTytul
            // 
            this.etTytul.Location = new System.Drawing.Point(69, 20);
            this.etTytul.Name = "etTytul";
            this.etTytul.Size = new System.Drawing.Size(100, 20);
            this.etTytul.Tag = "lbDocuments";
            this.etTytul.Text = "Dokumenty";
            this.etTytul.Visible = false;
            // 
            // etPozycji
            // 
            this.etPozycji.Location = new System.Drawing.Point(69, 273);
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
            // muNaglowek
            // 
            this.muNaglowek.Location = new System.Drawing.Point(3, 117);
            this.muNaglowek.Name = "muNaglowek";
            this.muNaglowek.Size = new System.Drawing.Size(100, 20);
            this.muNaglowek.Tag = "muHeader";
            this.muNaglowek.Text = "Nagłówek";
            this.muNaglowek.Visible = false;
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
            // muWyslijwszystkie
            // 
            this.muWyslijwszystkie.Location = new System.Drawing.Point(3, 177);
            this.muWyslijwszystkie.Name = "muWyslijwszystkie";
            this.muWyslijwszystkie.Size = new System.Drawing.Size(100, 20);
            this.muWyslijwszystkie.Tag = "muSendAll";
            this.muWyslijwszystkie.Text = "Wyślij wszystkie";
            this.muWyslijwszystkie.Visible = false;
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new System.Drawing.Point(3, 197);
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
            this.msUsun.Size = new System.Drawing.Size(100, 20);
            this.msUsun.Tag = "msDeleteDocument";
            this.msUsun.Text = "Czy usunąć dokument?";
            this.msUsun.Visible = false;
            // 
            // lista
            //  
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            // 
            // lbWartosc
            // 
            this.lbWartosc.Location = new System.Drawing.Point(69, 293);
            this.lbWartosc.Name = "lbWartosc";
            this.lbWartosc.Size = new System.Drawing.Size(100, 20);
            this.lbWartosc.Tag = "lbValue";
            this.lbWartosc.Text = "Wartość:";
            this.lbWartosc.Visible = false;
            // 
            // Dokumenty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.lbWartosc);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muWyslijwszystkie);
            this.Controls.Add(this.muWyslij);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.muNaglowek);
            this.Controls.Add(this.muOtworz);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.etTytul);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Dokumenty";
            this.Tag = "Documents";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dokumenty_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
