/*
 * Shows the article list as a form that is shown again and again: Show1 resets the result fields
 * and rebuilds the list, Selected and Plus handle taps and "+", and Zakoncz hides the form.
 * Callers set the public flags before Show1, then read pid and retType once end is set. While an
 * edit or card form is open, the list is suspended and Czekaj pumps messages on the UI thread
 * until that form's end is set.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Grid;
using raldanex.Listy;

namespace raldanex
{
    /// <summary>
    /// The article list. articlesDB: browse and edit the base (a tap edits the article), else and
    /// with onlySelect: pick one (pid, retType; 0 = none). mustEscape: a tap shows the article
    /// card, only Back leaves. filtr and MyCustomFiltr are applied when it opens.
    /// </summary>
    public class Towary : Form
    {
        /// <summary>
        /// Tells the caller how pid was reached: an existing article was picked, or one was created
        /// through "+" and then picked.
        /// </summary>
        public enum ArticleOperationType { WybranyTowar, NowyTowar }

        /// <summary>
        /// Show1 resets this and Zakoncz sets it, so a waiting loop can poll it.
        /// </summary>
        public bool end = false;
        public bool articlesDB;
        public bool onlySelect;
        public bool mustEscape;
        public int pid;
        public string filtr;
        public ArticleOperationType retType;
        public ListEngine.DCustomFiltr MyCustomFiltr;

        private Lista lista;
        private Label etTytul;
        private Label etPozycji;
        private System.ComponentModel.IContainer components = null;

        public Towary()
        {
            InitializeComponent();
        }

        public Towary(bool b)
        {
            // As in the other screens, the window is made before the designer places it.
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            multilangwich.LoadLabels(this);
            lista.Footer.PngLeftEvent = new EventHandler(Plus);
        }

        public void Show1()
        {
            // Result fields are reset on every showing because the same instance is reused.
            pid = 0;
            retType = ArticleOperationType.WybranyTowar;
            end = false;

            // Init returns the list that replaces the field, so the header, footer and engine
            // settings below apply to that list.
            lista = lista.Init(false, new itemTowar(true), new ListEngine.DTotal(Total), this, false);
            lista.Header1.PngLeft = Properties.Resources.left;
            lista.Header1.PngLeftEvent = new EventHandler(Back);
            lista.Header1.BigCenter1 = etTytul.Text;
            lista.Footer.PngLeft = Properties.Resources.maly_plus;
            lista.Footer.Mid_1_1 = etPozycji.Text;
            lista.engine.SelectedItem = new ListEngine.DSelectedItem(Selected);
            lista.engine.CustomFiltr = MyCustomFiltr;
            lista.engine.Filtr = filtr;

            Laser.EnableLaser(lista, 1, true);
            Show();
        }

        /// <summary>
        /// Hides instead of closing so the form can be shown again; mustEscape is cleared, so card
        /// mode must be set again before each Show1.
        /// </summary>
        void Zakoncz()
        {
            lista.Stop();
            mustEscape = false;
            end = true;
            Hide();
        }

        private void Back(object sender, EventArgs e)
        {
            pid = 0;
            Zakoncz();
        }

        /// <summary>
        /// The picked article is put into the in-memory towary table, where the callers look it up.
        /// </summary>
        void Wybierz(int pid)
        {
            if (!DB.db.raldanex.towary.Any(r => r.pid == pid))
            {
                DataRow dr = DB.db.GetDR("SELECT * FROM towary WHERE pid = " + pid);
                // A pid not found in the database returns without picking, so pid keeps its old
                // value and the list stays open.
                if (dr == null) return;
                DB.db.raldanex.towary.AddtowaryRow(lista.engine.grid.itemList.CreateRowTowary(dr));
                // AcceptChanges marks the row Unchanged rather than Added, so it counts as already
                // stored.
                DB.db.raldanex.towary.AcceptChanges();
            }
            this.pid = pid;
            Zakoncz();
        }

        private void Selected(int pid, ListEngine.WhoSeleckted whoSelected, string ean)
        {
            if (pid <= 0) return;
            if (!articlesDB || onlySelect)
            {
                Wybierz(pid);
                return;
            }
            // The list stays suspended while the other form runs and is resumed by Go once that
            // form's end is set.
            lista.Suspend();
            if (mustEscape)
            {
                Towar t = Main.m.towar;
                if (!DB.db.raldanex.towary.Any(r => r.pid == pid))
                    DB.db.raldanex.towary.AddtowaryRow(lista.engine.grid.itemList.CreateRowTowary(DB.db.GetDR("SELECT * FROM towary WHERE pid = " + pid)));
                t.pid = pid;
                t.end = false;
                t.Show1();
                Czekaj(() => t.end);
            }
            else
            {
                var towar = DB.db.raldanex.towary.FirstOrDefault(r => r.pid == pid);
                if (towar == null)
                {
                    towar = lista.engine.grid.itemList.CreateRowTowary(DB.db.GetDR("SELECT * FROM towary WHERE pid = " + pid));
                    DB.db.raldanex.towary.AddtowaryRow(towar);
                    towar.AcceptChanges();
                }
                EdycjaTowaru et = Main.m.edycjaTowaru;
                et.pid = pid;
                et.towar = towar;
                et.ean = towar.ean;
                et.articleDB = true;
                et.end = false;
                et.Show1(lista);
                Czekaj(() => et.end);
                DB.db.towary.Update(towar);
            }
            lista.Go();
            // Reloads the list and moves to the article just opened, whose data may have changed.
            lista.engine.RefreshAndGo(pid);
        }

        /// <summary>
        /// "+": a new article; when picking, it is the one picked.
        /// </summary>
        private void Plus(object sender, EventArgs e)
        {
            lista.Suspend();
            EdycjaTowaru et = Main.m.edycjaTowaru;
            et.pid = 0;
            et.ean = null;
            et.id = lista.engine.grid.itemList.pidTowar;
            et.articleDB = true;
            // The new article is meant for a document only when picking; the flag is cleared after
            // the form ends so later edits do not inherit it.
            et.nowyTowarDoDokumentu = !articlesDB || onlySelect;
            et.end = false;
            et.Show1(lista);
            Czekaj(() => et.end);
            et.nowyTowarDoDokumentu = false;
            lista.Go();
            // An et.pid above 0 means an article was saved. When picking, that article becomes the
            // result; otherwise the list refreshes and moves to it.
            if (et.pid > 0 && (!articlesDB || onlySelect))
            {
                Wybierz(et.pid);
                retType = ArticleOperationType.NowyTowar;
                return;
            }
            lista.engine.RefreshAndGo(et.pid);
        }

        /// <summary>
        /// Pumps messages every millisecond so the other form can run on this thread, and returns
        /// once koniec reports true.
        /// </summary>
        static void Czekaj(Func<bool> koniec)
        {
            while (!koniec())
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
        }

        void Total(int totalItems, int selectedItem)
        {
            // With 25 items, the footer shows "25" when nothing is selected and "3/25" when item 3
            // is selected.
            if (selectedItem == 0)
                lista.Footer.Mid_1_2 = totalItems.ToString();
            else
                lista.Footer.Mid_1_2 = selectedItem + "/" + totalItems;
        }

        private void Towary_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape on the keypad and the scanner's escape result both act as Back.
            Laser.ScanerResult scanerResult = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || scanerResult == Laser.ScanerResult.esc)
                Back(null, null);
        }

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
            this.lista = new raldanex.Listy.Lista();
            this.etTytul = new System.Windows.Forms.Label();
            this.etPozycji = new System.Windows.Forms.Label();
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
            this.etTytul.Tag = "lbArticles";
            this.etTytul.Text = "Towary";
            this.etTytul.Visible = false;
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
            // Towary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.etTytul);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Towary";
            this.Tag = "Articles";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Towary_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
