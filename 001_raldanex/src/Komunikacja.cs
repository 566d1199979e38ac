/*
 * Shows a full-screen list for one communication mode, chosen by the RodzajDokumentu passed to the
 * constructor, and hands the user's choice back to the caller through the public pid and
 * completing fields. The constructor picks the list item type, header captions, arrow buttons and
 * menu entries for that mode, taking every caption from hidden labels. Each path that closes the
 * form calls lista.Stop before Close. Next opens a nested form in the matching completion mode and
 * adopts its result when that result is not negative.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grid;
using static Grid.DB;
using static Grid.ListEngine;
using raldanex.Listy;

namespace raldanex {
    public class Komunikacja : Form {
        #region Designer
        /// <summary>
        /// Unknow matches no branch in the constructor, so only the first five values set up the
        /// list.
        /// </summary>
        public enum RodzajDokumentu { BazyTowaroweKontrahWczytanie = 0, KompletacjeWczytanie, DokumentyWysylanie, KompletacjeWysylanie, TylkoKontrahenciWczytanie, Unknow}
        /// <summary>
        /// Result the caller reads after the form closes: -1 from Back, 0 from the send-all action,
        /// otherwise the pid of the selected or current item.
        /// </summary>
        public int pid;
        /// <summary>
        /// True for a KompletacjeWczytanie list, or whenever a nested form opened by Next returns a
        /// pid of 0 or more.
        /// </summary>
        public bool completing;
        RodzajDokumentu rodzajDok;
        Lista lista;
        /// <summary>
        /// Becomes true only at the end of the mode constructor; the parameterless constructor
        /// leaves it false.
        /// </summary>
        public Boolean ok = false;
        #endregion

        public Komunikacja() {
            InitializeComponent();
        }

        public Komunikacja(RodzajDokumentu rodzajDok) {

            system.ClearMessages(this);
            
            Laser.EnableLaser(null, 0, true);
            this.rodzajDok = rodzajDok;
            // InitializeComponent creates lista and the caption labels, so it must run before any
            // of them is used below.
            InitializeComponent();
            system.ScaleUp(false, this);

            // Runs before any label Text is read, so the headers, menus and delete prompt all use
            // whatever text it leaves on the labels.
            multilangwich.LoadLabels(this);

            if (rodzajDok == RodzajDokumentu.TylkoKontrahenciWczytanie) {
                lista.Header2.BigCenter1 = lbKontrahenci.Text;
                lista.Header1.BigCenter1 = lbWczytywanie.Text;
                // Init's return value replaces lista; its last argument is false for the two
                // base-loading modes and true for the other three.
                lista = lista.Init(true, new Listy.itemBazyWczytaj(true), Total, this, false);
            }

            if (rodzajDok == RodzajDokumentu.BazyTowaroweKontrahWczytanie) {
                lista.Header2.BigCenter1 = lbBazy.Text;
                lista.Header1.BigCenter1 = lbWczytywanie.Text;
                lista = lista.Init(true, new itemBazyWczytaj(false), Total, this, false);
            }     
            
            if (rodzajDok == RodzajDokumentu.KompletacjeWczytanie) {
                lista.Header2.BigCenter1 = lbKomplet.Text;
                lista.Header1.BigCenter1 = lbWczytywanie.Text;
                lista = lista.Init(true, new itemKompletWczytaj(true), Total, this, true);
            }     
            
            if (rodzajDok == RodzajDokumentu.DokumentyWysylanie) {
                lista.Header2.BigCenter1 = lbDokumenty.Text;
                lista.Header1.BigCenter1 = lbWysylanie.Text;
                lista = lista.Init(true, new itemDokumWyslij(true), Total, this, true);
            }

            if (rodzajDok == RodzajDokumentu.KompletacjeWysylanie) {
                lista.Header2.BigCenter1 = lbKomplet.Text;
                lista.Header1.BigCenter1 = lbWysylanie.Text;
                lista = lista.Init(true, new itemKompletWyslij(true), Total, this, true);
            }
            lista.Header1.PngLeft = Properties.Resources.left;
            lista.Header1.PngLeftEvent = Back;

            // The right arrow appears only in the two modes that Next maps to a follow-up
            // completion list.
            if (rodzajDok == RodzajDokumentu.BazyTowaroweKontrahWczytanie || rodzajDok == RodzajDokumentu.DokumentyWysylanie) {
                lista.Header1.PngRight = Properties.Resources.right;
                lista.Header1.PngRightEvent = Next;
            }
            
            lista.Footer.Mid_1_1 = etPozycji.Text;

            menuItem mi;
            // The completion-loading list gets two load entries wired to the same handlers as
            // sending; every other mode gets delete, send and send-all. Cancel is appended in
            // every mode.
            if (rodzajDok == RodzajDokumentu.KompletacjeWczytanie) {
                mi = new menuItem(muWczytaj.Text, lista.engine);
                mi.menuAction = Wyslij;
                lista.AddMenuItem(mi);

                mi = new menuItem(muWczytajWszystkie.Text, lista.engine);
                mi.menuAction = WyslijWszystko;
                lista.AddMenuItem(mi);
            }
            else {
                mi = new menuItem(muUsun.Text, lista.engine);
                mi.menuAction = Usun;
                lista.AddMenuItem(mi);

                mi = new menuItem(muWyslij.Text, lista.engine);
                mi.menuAction = Wyslij;
                lista.AddMenuItem(mi);

                mi = new menuItem(muWyslijwszystkie.Text, lista.engine);
                mi.menuAction = WyslijWszystko;
                lista.AddMenuItem(mi);
            }

            mi = new menuItem(muAnuluj.Text, lista.engine);
            mi.menuAction = Anuluj;
            lista.AddMenuItem(mi);

            lista.engine.SelectedItem = Selected;

            ok = true;

        }

        void Usun() {
            // -1 means there is no current item, so nothing is asked or removed.
            int pid = lista.engine.GetCurrPid();
            if (pid == -1)
                return;
            if (MessageBox.Show(msUsun.Text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            // The item's position is taken before its rows are removed, so FindNearest can still
            // pick a neighbour afterwards.
            int index = lista.engine.FindItem(pid);

            var f = db.raldanex.pozycje.Where(r => r.id == pid);
            // Walks backwards by index over the live filter, so removing one row does not shift
            // the rows still to be visited.
            for (int i = f.Count() - 1; i >= 0; i--) {
                db.raldanex.pozycje.RemovepozycjeRow(f.ElementAt(i));
            }
            db.SqlCmd("delete from pozycje where id = " + pid);

            // First throws if no document row carries this pid.
            var dr = db.raldanex.dokumenty.Where(r => r.pid == pid).First();
            db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + dr.pid);
            db.raldanex.dokumenty.RemovedokumentyRow(dr);

            // Moves to the item nearest the old position and redraws the list.
            pid = lista.engine.FindNearest(index);

            lista.engine.RefreshAndGo(pid);
        }

        void Wyslij() {
            pid = lista.engine.GetCurrPid();
            lista.Stop();
            if (rodzajDok == RodzajDokumentu.KompletacjeWczytanie) {
                completing = true;
            }
            else {
                completing = false;
            }
            Close();
        }

        void WyslijWszystko() {
            lista.Stop();
            // 0 tells the caller to process every item rather than a single pid.
            pid = 0;
            if (rodzajDok == RodzajDokumentu.KompletacjeWczytanie) {
                completing = true;
            }
            else {
                completing = false;
            }
            Close();
        }

        void Anuluj() {

        }

        /// <summary>
        /// Picking an item ends the form at once with that item's pid, just as Wyslij does for the
        /// current item.
        /// </summary>
        void Selected(int pid, WhoSeleckted whoSelected, String ean) {
            this.pid = pid;
            if (rodzajDok == RodzajDokumentu.KompletacjeWczytanie) {
                completing = true;
            }
            else {
                completing = false;
            }
            lista.Stop();
            Close();
        }
        void Back(object sender, EventArgs e) {
            // A parent form's Next reads -1 as a back-out and stays open.
            pid = -1;
            lista.Stop();
            Close();
        }
        void Next(object sender, EventArgs e) {
            // Example: from BazyTowaroweKontrahWczytanie the nested form loads completions; from
            // DokumentyWysylanie it sends them.
            RodzajDokumentu r = rodzajDok == RodzajDokumentu.BazyTowaroweKontrahWczytanie ? RodzajDokumentu.KompletacjeWczytanie : RodzajDokumentu.KompletacjeWysylanie;
            Komunikacja N = new Komunikacja(r);
            N.ShowDialog();
            // Any pid of 0 or more closes this form too, with completing forced to true. This
            // holds even after KompletacjeWysylanie, where the nested form itself leaves
            // completing false.
            if (!(N.pid < 0)) {
                lista.Stop();
                pid = N.pid;
                completing = true;
                Close();                
            }
        }


        /// <summary>
        /// With 12 items and none selected, the footer shows 12; with item 3 selected it shows
        /// 3/12.
        /// </summary>
        void Total(int totalItems, int selectedItem) {
            if (selectedItem == 0) {
                lista.Footer.Mid_1_2 = totalItems.ToString();
            }
            else {
                lista.Footer.Mid_1_2 = selectedItem + "/" + totalItems;
            }
        }

        private void Komunikacja_KeyDown(object sender, KeyEventArgs e) {
            // Escape, whether typed or reported by the scanner, acts like the left arrow.
            // KeyPreview lets the form see keys before the list does.
            Laser.ScanerResult res = Laser.IfScanerReading(e.KeyValue, false);

            if (e.KeyCode == Keys.Escape || res == Laser.ScanerResult.esc) {
                Back(null, null);
            }
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every label is created hidden; the form reads only their Text, for captions, menu
        /// entries and the delete prompt.
        /// </summary>
        private void InitializeComponent() {
            lista = new Lista();
            lbWczytywanie = new System.Windows.Forms.Label();
            etPozycji = new System.Windows.Forms.Label();
            lbBazy = new System.Windows.Forms.Label();
            lbKomplet = new System.Windows.Forms.Label();
            lbDokumenty = new System.Windows.Forms.Label();
            muAnuluj = new System.Windows.Forms.Label();
            muWyslijwszystkie = new System.Windows.Forms.Label();
            muWyslij = new System.Windows.Forms.Label();
            muUsun = new System.Windows.Forms.Label();
            msUsun = new System.Windows.Forms.Label();
            this.lbWysylanie = new System.Windows.Forms.Label();
            this.lbKontrahenci = new System.Windows.Forms.Label();
            this.muWczytajWszystkie = new System.Windows.Forms.Label();
            this.muWczytaj = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lista
            // 
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            // 
            // lbWczytywanie
            // 
            this.lbWczytywanie.Location = new System.Drawing.Point(69, 20);
            this.lbWczytywanie.Name = "lbWczytywanie";
            this.lbWczytywanie.Size = new System.Drawing.Size(100, 20);
            this.lbWczytywanie.Tag = "lbRecieve";
            this.lbWczytywanie.Text = "Wczytywanie";
            this.lbWczytywanie.Visible = false;
            // 
            // etPozycji
            // 
            this.etPozycji.Location = new System.Drawing.Point(69, 288);
            this.etPozycji.Name = "etPozycji";
            this.etPozycji.Size = new System.Drawing.Size(100, 20);
            this.etPozycji.Tag = "lbItems";
            this.etPozycji.Text = "Pozycji:";
            this.etPozycji.Visible = false;
            // 
            // lbBazy
            // 
            this.lbBazy.Location = new System.Drawing.Point(69, 54);
            this.lbBazy.Name = "lbBazy";
            this.lbBazy.Size = new System.Drawing.Size(100, 20);
            this.lbBazy.Tag = "lbDate";
            this.lbBazy.Text = "Bazy";
            this.lbBazy.Visible = false;
            // 
            // lbKomplet
            // 
            this.lbKomplet.Location = new System.Drawing.Point(69, 74);
            this.lbKomplet.Name = "lbKomplet";
            this.lbKomplet.Size = new System.Drawing.Size(100, 20);
            this.lbKomplet.Tag = "lbCompleting";
            this.lbKomplet.Text = "Kompletacja";
            this.lbKomplet.Visible = false;
            // 
            // lbDokumenty
            // 
            this.lbDokumenty.Location = new System.Drawing.Point(69, 94);
            this.lbDokumenty.Name = "lbDokumenty";
            this.lbDokumenty.Size = new System.Drawing.Size(100, 20);
            this.lbDokumenty.Tag = "lbDocuments";
            this.lbDokumenty.Text = "Dokumenty";
            this.lbDokumenty.Visible = false;
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new System.Drawing.Point(12, 218);
            this.muAnuluj.Name = "muAnuluj";
            this.muAnuluj.Size = new System.Drawing.Size(100, 20);
            this.muAnuluj.Tag = "muCancel";
            this.muAnuluj.Text = "Anuluj";
            this.muAnuluj.Visible = false;
            // 
            // muWyslijwszystkie
            // 
            this.muWyslijwszystkie.Location = new System.Drawing.Point(12, 198);
            this.muWyslijwszystkie.Name = "muWyslijwszystkie";
            this.muWyslijwszystkie.Size = new System.Drawing.Size(100, 20);
            this.muWyslijwszystkie.Tag = "muSendAll";
            this.muWyslijwszystkie.Text = "Wyślij wszystkie";
            this.muWyslijwszystkie.Visible = false;
            // 
            // muWyslij
            // 
            this.muWyslij.Location = new System.Drawing.Point(12, 178);
            this.muWyslij.Name = "muWyslij";
            this.muWyslij.Size = new System.Drawing.Size(100, 20);
            this.muWyslij.Tag = "muSend";
            this.muWyslij.Text = "Wyślij";
            this.muWyslij.Visible = false;
            // 
            // muUsun
            // 
            this.muUsun.Location = new System.Drawing.Point(12, 158);
            this.muUsun.Name = "muUsun";
            this.muUsun.Size = new System.Drawing.Size(100, 20);
            this.muUsun.Tag = "muDelete";
            this.muUsun.Text = "Usuń";
            this.muUsun.Visible = false;
            // 
            // msUsun
            // 
            this.msUsun.Location = new System.Drawing.Point(127, 198);
            this.msUsun.Name = "msUsun";
            this.msUsun.Size = new System.Drawing.Size(100, 20);
            this.msUsun.Tag = "msDeleteDocument";
            this.msUsun.Text = "Czy usunąć dokument?";
            this.msUsun.Visible = false;
            // 
            // lbWysylanie
            // 
            this.lbWysylanie.Location = new System.Drawing.Point(69, 0);
            this.lbWysylanie.Name = "lbWysylanie";
            this.lbWysylanie.Size = new System.Drawing.Size(100, 20);
            this.lbWysylanie.Tag = "lbSend";
            this.lbWysylanie.Text = "Wysyłanie";
            this.lbWysylanie.Visible = false;
            // 
            // lbKontrahenci
            // 
            this.lbKontrahenci.Location = new System.Drawing.Point(69, 114);
            this.lbKontrahenci.Name = "lbKontrahenci";
            this.lbKontrahenci.Size = new System.Drawing.Size(100, 20);
            this.lbKontrahenci.Tag = "lbCustomers";
            this.lbKontrahenci.Text = "Kontrahenci";
            this.lbKontrahenci.Visible = false;
            // 
            // muWczytajWszystkie
            // 
            this.muWczytajWszystkie.Location = new System.Drawing.Point(12, 258);
            this.muWczytajWszystkie.Name = "muWczytajWszystkie";
            this.muWczytajWszystkie.Size = new System.Drawing.Size(134, 20);
            this.muWczytajWszystkie.Tag = "muRecieveAll";
            this.muWczytajWszystkie.Text = "Wczytaj wszystkie";
            this.muWczytajWszystkie.Visible = false;
            // 
            // muWczytaj
            // 
            this.muWczytaj.Location = new System.Drawing.Point(12, 238);
            this.muWczytaj.Name = "muWczytaj";
            this.muWczytaj.Size = new System.Drawing.Size(100, 20);
            this.muWczytaj.Tag = "muRecieve";
            this.muWczytaj.Text = "Wczytaj";
            this.muWczytaj.Visible = false;
            // 
            // Komunikacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.muWczytajWszystkie);
            this.Controls.Add(this.muWczytaj);
            this.Controls.Add(this.lbKontrahenci);
            this.Controls.Add(this.lbWysylanie);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muWyslijwszystkie);
            this.Controls.Add(this.muWyslij);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.lbDokumenty);
            this.Controls.Add(this.lbKomplet);
            this.Controls.Add(this.lbBazy);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.lbWczytywanie);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Komunikacja";
            this.Tag = "Comunication";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Komunikacja_KeyDown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbWczytywanie;
        private System.Windows.Forms.Label etPozycji;
        private System.Windows.Forms.Label lbBazy;
        private System.Windows.Forms.Label lbKomplet;
        private System.Windows.Forms.Label lbDokumenty;
        private System.Windows.Forms.Label muAnuluj;
        private System.Windows.Forms.Label muWyslijwszystkie;
        private System.Windows.Forms.Label muWyslij;
        private System.Windows.Forms.Label muUsun;
        private System.Windows.Forms.Label msUsun;
        private System.Windows.Forms.Label lbWysylanie;
        private System.Windows.Forms.Label lbKontrahenci;
        private System.Windows.Forms.Label muWczytajWszystkie;
        private System.Windows.Forms.Label muWczytaj;
        #endregion
    }
}
