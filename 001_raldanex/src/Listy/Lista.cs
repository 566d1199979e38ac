/*
 * Hosts a scrollable list screen: one or two top bars, a clickable column header, a grid, a footer
 * bar and a hidden popup menu grid, all driven by a ListEngine built over the grid. Init must run
 * before anything else, because it creates the engine and wires sorting, filtering, the Enter key,
 * the running total and the unit-multiplier probe. Scanned or typed codes go through GetEan, which
 * moves the grid to the matching row and raises the engine's selection callback, or calls NoEan
 * when nothing matches. Suspend and Go pause and resume both the grid and the scanner around other
 * screens and dialogs.
 */
using System;
using System.Windows.Forms;
using Grid;
using static Grid.DB;

namespace raldanex.Listy
{
    public class Lista : UserControl
    {
        #region Zmienne
        /// <summary>
        /// Pixel gap between stacked bars, which lets the control's BackColor show as a dividing
        /// line; with one header the items move up by ucHeader2's height plus this gap, e.g. 40 + 2
        /// = 42.
        /// </summary>
        const int line = 2;
        /// <summary>
        /// Null until Init, which replaces it on every call; Filtr, GetEan, Suspend, Go and Enter
        /// all dereference it.
        /// </summary>
        public ListEngine engine;           // musi być public, bo inaczej nie ruszam
        /// <summary>
        /// Copied to the footer inside Init, so a handler assigned after Init never reaches the
        /// footer.
        /// </summary>
        public System.EventHandler SmoolLabel1Event = null;
        public System.EventHandler SmoolLabel2Event = null;
        public delegate void DMenuAction();
        public delegate void DNoEan(string ean);
        /// <summary>
        /// Receives the code exactly as scanned, before CutEan shortens it, once both the direct
        /// search and the extra-barcode search fail.
        /// </summary>
        public DNoEan NoEan = null;
        public delegate bool DCustomFiltr();
        /// <summary>
        /// Asked first by Filtr; returning true skips the built-in filter dialog and toggle
        /// entirely.
        /// </summary>
        public DCustomFiltr CustomFiltr = null;
        /// <summary>
        /// Reset to 1 on every GetEan and changed only when the row was found through an extra
        /// barcode while saPrzeliczniki is true.
        /// </summary>
        public decimal przelicznikJM = 1;
        /// <summary>
        /// Recomputed on each Init from the wielokody table; GetEan queries a multiplier only when
        /// this is true.
        /// </summary>
        public bool saPrzeliczniki = false;
        #endregion

        #region Deklaracje kontrolek 
        private Pasek ucHeader1;
        private Pasek ucHeader2;
        private Grid.Grid ucGrid;
        private Header ucItemHeader;
        private Pasek ucFooter;
        private Grid.Grid ucMenu;
        private Button btDebugLaser;
        private TextBox tbDebugEan;
        private System.ComponentModel.IContainer components = null;
        #endregion

        /// <summary>
        /// Scaling is skipped when either system.kwadratWM or system.kwadratCE is set.
        /// </summary>
        public Lista()
        {
            InitializeComponent();
            this.BackColor = def.colorLine;
            if (!system.kwadratWM && !system.kwadratCE) system.ScaleUp(false, this);
        }

        #region Kolumny przewijane
        /// <summary>
        /// Widest menu item seen so far; AddMenuItem sizes ucMenu to this width.
        /// </summary>
        private int menuWidth = 0;
        /// <summary>
        /// Number given to the next menu item, so items are numbered 1, 2, 3 in the order they are
        /// added.
        /// </summary>
        private int menuLp = 1;
        /// <summary>
        /// Returns this so the call can be chained after construction. The bar left on top gets the
        /// up arrow and the grid link, and the footer gets the down arrow, the filter icon and the
        /// filter handler. A menu is attached only when menu is true.
        /// </summary>
        public Lista Init(bool twoHeaders, ItemList itemList, ListEngine.DTotal total, Form parentForm, bool menu)
        {
            if (twoHeaders == false)
            {
                // firstTime keeps the upward shift from being applied again when Init is called a
                // second time on the same control.
                if (firstTime)
                {
                    firstTime = false;
                    ucHeader2.Visible = false;
                    // Using the designer sizes, the item header moves from y 84 to 42 and the grid
                    // from 102 to 60, growing from 178 to 220 so it still ends at 280, where the
                    // footer starts.
                    ucItemHeader.Location = new System.Drawing.Point(ucItemHeader.Location.X, ucItemHeader.Location.Y - ucHeader2.Size.Height - line);
                    ucGrid.Location = new System.Drawing.Point(ucGrid.Location.X, ucGrid.Location.Y - ucHeader2.Size.Height - line);
                    ucGrid.Size = new System.Drawing.Size(ucGrid.Size.Width, ucGrid.Size.Height + ucHeader2.Size.Height + line);
                }
                ucHeader1.PngRight = Properties.Resources.up;
                ucHeader1.grid = ucGrid;
                ucHeader1.header = true;
            }
            else
            {
                ucHeader2.PngRight = Properties.Resources.up;
                ucHeader2.grid = ucGrid;
                ucHeader2.header = true;
            }

            ucGrid.itemList = itemList;
            engine = new ListEngine(ucGrid);
            ucGrid.engine.Total = total;
            ucGrid.parentForm = parentForm;

            if (menu)
            {
                ucGrid.EnableMenu = EnableMenu;
                ucGrid.EnableContexMenu();
            }

            ucItemHeader.Init(itemList);
            ucItemHeader.click = Sort;

            ucFooter.PngRight = Properties.Resources.down;
            ucFooter.PngFiltr = Properties.Resources.lejek_on;
            ucFooter.grid = ucGrid;
            // The grid's Plusik is set only if the footer's left-icon handler was assigned before
            // Init.
            if (ucFooter.PngLeftEvent != null) engine.grid.Plusik = ucFooter.PngLeftEvent;
            ucFooter.header = false;
            ucFooter.PngFiltrEvent = Filtr;

            ucFooter.SmoolLabel1Event = SmoolLabel1Event;
            ucFooter.SmoolLabel2Event = SmoolLabel2Event;
                        
            // Only for these three item-list types, and only when Opcje.o.sort1 is on, the initial
            // sort field becomes the field of column Opcje.o.linia1.
            if (itemList is itemTowar || itemList is itemPozycjaDok || itemList is itemPozycjaKomplet)
            {
                int noSortCol = -1;
                if (Opcje.o.sort1 == true) noSortCol = Opcje.o.linia1;
                if (noSortCol > -1) engine.Sort = engine.grid.itemList.GetFieldName(noSortCol);
            }

            engine.grid.Enter = Enter;
            engine.grid.Filtruj = Filtr;

            ucGrid.Start();
            // The total is reported once here; after this, ChangeLp repeats it each time the
            // engine reports a new selection.
            if (engine.Total != null) engine.Total(engine.grid.GetNoItemsDB(), engine.grid.GetLp());
            engine.ChangeSelected = ChangeLp;

            try
            {
                // A missing row yields null, which Convert.ToDecimal turns into 0, so the flag
                // stays false; any exception also leaves it false.
                object eani = Grid.DB.db.GetValueSQL("SELECT przelicznik FROM wielokody WHERE przelicznik <> 1 LIMIT 1");
                decimal licznik = Convert.ToDecimal(eani);
                if (Convert.ToDecimal(eani) > 1) saPrzeliczniki = true;
            }
            catch
            {
                saPrzeliczniki = false;
            }

            //dodatkowy ean
            engine.szukajTezPolem1 = Opcje.o.skanujPole1;
            return this;
        }
        /// <summary>
        /// Restarts only the grid; none of the wiring done in Init is repeated.
        /// </summary>
        public void Start()
        {
            ucGrid.Start();
        }
        private void ChangeLp(int lp)
        {
            if(engine.Total != null) engine.Total(engine.grid.GetNoItemsDB(), engine.grid.GetLp());
        }
        /// <summary>
        /// Turns off the scanner first, then stops the grid.
        /// </summary>
        public void Stop()
        {
            // Stop skanera
            Laser.EnableLaser(null, 0, true);
            ucGrid.Stop();
        }
        /// <summary>
        /// Go undoes each step here; clearing Filtruj keeps the filter key inert while another
        /// screen is on top.
        /// </summary>
        public void Suspend()
        {
            // Wyłączenie skanera
            Laser.EnableLaser(null, 0, true);
            // filtruj jest return u góry
            engine.grid.Filtruj = null;
            ucGrid.Suspend();
        }
        /// <summary>
        /// The scanner is re-enabled with this control as its target, and the filter handler is put
        /// back.
        /// </summary>
        public void Go()
        {
            ucGrid.Go();
            // Włączenie skanera
            Laser.EnableLaser(this, 1, true);
            engine.grid.Filtruj = Filtr;
            // The list's screen takes the keys back from the screen hidden above it (under Mono no
            // window manager hands them back, and the next scan key reached the hidden editor).
            ParentForm.Focus();
        }
        public Pasek Header1 { get { return ucHeader1; } set { ucHeader1 = value; } }
        public Pasek Header2 { get { return ucHeader2; } set { ucHeader2 = value; } }
        public Pasek Footer { get { return ucFooter; } set { ucFooter = value; } }
        #endregion

        /// <summary>
        /// Acts as a toggle. With no active filter (null, empty or "empty ean"), the list is
        /// suspended around a modal Filtr dialog, so scans cannot reach it, and a non-empty result
        /// becomes the engine's WHERE filter with the lejek_off icon shown. With an active filter,
        /// the filter is cleared and the icon goes back to lejek_on. An empty dialog result leaves
        /// the list unfiltered.
        /// </summary>
        public void Filtr(object sender, System.EventArgs e)
        {
            if (CustomFiltr != null)
            {
                if (CustomFiltr()) return;
            }
            if (engine.Filtr == null || engine.Filtr == "" || engine.Filtr == "empty ean")
            {
                //ekran wpisywania filtra jak jest lejek włączony. Wyrażenie może być puste
                if (engine.Filtr == "empty ean") engine.CustomFiltr = null;
                Suspend();
				Filtr f = new Filtr();
			    f.ShowDialog();
                Go();
                if (!string.IsNullOrEmpty(f.filtr))
                {
                    //włączenie WHERE
                    engine.Filtr = f.filtr;
                    ucFooter.PngFiltr = Properties.Resources.lejek_off;
                }
            }
            else
            {
                //wyłączenie WHERE
                engine.Filtr = "";
                ucFooter.PngFiltr = Properties.Resources.lejek_on;
            }
        }
        /// <summary>
        /// The clicked column label's Tag holds the field name; sender must be a pLabel with a
        /// non-null Tag.
        /// </summary>
        private void Sort(object sender, EventArgs e)
        {
            engine.Sort = (((pLabel)sender).Tag).ToString();
        }
        /// <summary>
        /// The original code is kept because CutEan and FindExtraBarcode may rewrite ean, while
        /// callbacks and the multiplier query need what was actually scanned. Lookup order: the cut
        /// code first, then the extra barcode, and only the first match is used.
        /// </summary>
        public void GetEan(string ean)
        {
            string oryginalny = ean;
            Laser.CutEan(ref ean);
            Footer.PngFiltr = Properties.Resources.lejek_on;
            przelicznikJM = 1;
            // jak nie ma na liście to nie odczytuje
            int no = engine.FindItem(ean);      // a co jak jest wiele eanów - to pierwszy

            if (no == -1)
            {
                {
                    // jak nie ma to szuka ean opakowania zbiorczego
                    if (Laser.FindExtraBarcode(ref ean))
                    {
                        //jest ean opakowania zbiorczeg - idę do wielokody
                        no = engine.FindItem(ean);
                        // odczytuje przelicznik
                        if (saPrzeliczniki)
                        {
                            try
                            {
                                // Single quotes are doubled so the scanned text stays inside the
                                // SQL literal, e.g. O'K becomes O''K; a failing query leaves the
                                // multiplier at 1.
                                przelicznikJM = Convert.ToDecimal(db.GetValueSQL("SELECT przelicznik FROM wielokody WHERE ean_dod = '" + (oryginalny ?? "").Replace("'", "''") + "'"));
                            }
                            catch {}
                        }
                    }
                }
            }
            // On a hit the grid moves to the row, a confirmation sound plays, and SelectedItem
            // receives the current pid, the laser as source and the original code.
            if (no > -1)
            {
                engine.GoToItem(no);
                system.Sound("true.wav");
                if (engine.SelectedItem != null) engine.SelectedItem(engine.GetCurrPid(), ListEngine.WhoSeleckted.laser, oryginalny);
            }
            else
            {
                // Brak towaru w bazie - proste
                if (NoEan != null) NoEan(oryginalny);
            }
        }
        /// <summary>
        /// Treats the typed key buffer exactly like a scan, returns true only when there was text,
        /// and empties the buffer afterwards.
        /// </summary>
        bool Enter()
        {
            if (string.IsNullOrEmpty(engine.grid.keyBufor)) return false;      // jak nie ma wpisanej wartości to opuszczam
            GetEan(engine.grid.keyBufor);
            engine.grid.keyBufor = "";                                  // czyszczę pole wpisania
            return true;
        }

        /// <summary>
        /// Set to false by Init after the single-header layout shift has been applied.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// The menu's height is the item height times the number of controls, e.g. three 22-pixel
        /// items give 66. The first item added also becomes ucMenu.itemList.
        /// </summary>
        public void AddMenuItem(menuItem menuItem)
        {
            if (menuItem.Size.Width > menuWidth) menuWidth = menuItem.Size.Width;
            menuItem.lp = menuLp;
            menuLp++;
            ucMenu.AddItem(menuItem);
            if (ucMenu.itemList == null) ucMenu.itemList = menuItem;        // z definicji pierwszy obiekt w gridzie musi być !=null
            ucMenu.DisableMenu = DisableMenu;
            ucMenu.Size = new System.Drawing.Size(menuWidth, menuItem.Size.Height * ucMenu.GetNoControls());
        }
        /// <summary>
        /// Passed to the menu grid by AddMenuItem; it hides the menu and repaints it.
        /// </summary>
        private void DisableMenu()
        {
            ucMenu.Visible = false;
            ucMenu.Refresh();
        }
        /// <summary>
        /// Passed to the grid by Init when menu is true; it does nothing until at least one item
        /// has been added.
        /// </summary>
        private void EnableMenu()
        {
            if (ucMenu.GetNoControls() == 0) return;
            ucMenu.Visible = true;
            ucMenu.Refresh();
        }

        //DEBUG
        private void btDebugLaser_Click(object sender, EventArgs e)
        {
            // The button and text box are hidden by default; when shown, they send the typed text
            // through the same path as a scan.
            GetEan(tbDebugEan.Text);
        }

        #region Windows Form Designer generated code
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucMenu = new Grid.Grid();
            this.ucGrid = new Grid.Grid();
            this.btDebugLaser = new System.Windows.Forms.Button();
            this.tbDebugEan = new System.Windows.Forms.TextBox();
            this.ucFooter = new Pasek();
            this.ucItemHeader = new Header();
            this.ucHeader2 = new Pasek();
            this.ucHeader1 = new Pasek();
            this.SuspendLayout();
            // 
            // ucMenu
            // 
            this.ucMenu.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ucMenu.Location = new System.Drawing.Point(85, 30);
            this.ucMenu.Name = "ucMenu";
            this.ucMenu.Size = new System.Drawing.Size(44, 66);
            this.ucMenu.TabIndex = 5;
            this.ucMenu.Visible = false;
            // 
            // ucGrid
            // 
            this.ucGrid.Location = new System.Drawing.Point(0, 102);
            this.ucGrid.Name = "ucGrid";
            this.ucGrid.Size = new System.Drawing.Size(240, 178);
            this.ucGrid.TabIndex = 2;
            // 
            // btDebugLaser
            // 
            this.btDebugLaser.Location = new System.Drawing.Point(35, 0);
            this.btDebugLaser.Name = "btDebugLaser";
            this.btDebugLaser.Size = new System.Drawing.Size(14, 20);
            this.btDebugLaser.TabIndex = 6;
            this.btDebugLaser.Text = "Laser";
            this.btDebugLaser.Visible = false;
            this.btDebugLaser.Click += new System.EventHandler(this.btDebugLaser_Click);
            // 
            // tbDebugEan
            // 
            this.tbDebugEan.Location = new System.Drawing.Point(180, 3);
            this.tbDebugEan.Name = "tbDebugEan";
            this.tbDebugEan.Size = new System.Drawing.Size(20, 21);
            this.tbDebugEan.TabIndex = 7;
            this.tbDebugEan.Text = "01";
            this.tbDebugEan.Visible = false;
            // 
            // ucFooter
            // 
            this.ucFooter.Location = new System.Drawing.Point(0, 280);
            this.ucFooter.Name = "ucFooter";
            this.ucFooter.Size = new System.Drawing.Size(240, 40);
            this.ucFooter.TabIndex = 4;
            // 
            // ucItemHeader
            // 
            this.ucItemHeader.Location = new System.Drawing.Point(0, 84);
            this.ucItemHeader.Name = "ucItemHeader";
            this.ucItemHeader.Size = new System.Drawing.Size(240, 18);
            this.ucItemHeader.TabIndex = 3;
            // 
            // ucHeader2
            // 
            this.ucHeader2.Location = new System.Drawing.Point(0, 42);
            this.ucHeader2.Name = "ucHeader2";
            this.ucHeader2.Size = new System.Drawing.Size(240, 40);
            this.ucHeader2.TabIndex = 1;
            // 
            // ucHeader1
            // 
            this.ucHeader1.Location = new System.Drawing.Point(0, 0);
            this.ucHeader1.Name = "ucHeader1";
            this.ucHeader1.Size = new System.Drawing.Size(240, 40);
            this.ucHeader1.TabIndex = 0;
            // 
            // Lista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbDebugEan);
            this.Controls.Add(this.btDebugLaser);
            this.Controls.Add(this.ucMenu);
            this.Controls.Add(this.ucFooter);
            this.Controls.Add(this.ucItemHeader);
            this.Controls.Add(this.ucGrid);
            this.Controls.Add(this.ucHeader2);
            this.Controls.Add(this.ucHeader1);
            this.Name = "Lista";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
