/*
 * Drives a full-screen picking list for one document: it shows the positions whose id equals pid
 * and counts each one scanned until it reaches its required quantity. Show1 wires the list, its
 * header and footer, and the scanner callbacks. From there, a scan or tap goes to Selected. A
 * barcode not on the list goes to NoEan, and the plus button goes to Plus; both create positions
 * through NewItem. Child screens such as the goods list and the position editor are shown by
 * suspending the list and pumping events until their end flag turns true. Back sets the document
 * status, closes the screen and sets end.
 */
using System;
using System.Linq;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using raldanex.Listy;
using Grid;

namespace raldanex
{
    public class PozycjeKomplet : Form
    {
        /// <summary>
        /// Document pid whose positions are listed; positions point to it through their id column.
        /// It must be set before Show1.
        /// </summary>
        public int pid;
        /// <summary>
        /// Set to true by Back once the screen has closed.
        /// </summary>
        public bool end;
        /// <summary>
        /// True while the list shows only incomplete positions; Pozostalo toggles it, and Show1
        /// resets it to false.
        /// </summary>
        bool pozostalo;
        DB db = DB.db;
        Lista lista;
        private Label lbSkompletowano;
        private Label lbPozostalo;
        private Label muAnuluj;
        private Label muUsun;
        private Label msPowtorzonyEan;
        private Label msUsun;
        private IContainer components = null;

        public PozycjeKomplet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full setup path. LoadLabels runs before muUsun.Text is read, so the delete menu item
        /// gets the translated caption.
        /// </summary>
        public PozycjeKomplet(bool nic)
        {
            system.ClearMessages(this);
            InitializeComponent();

            system.ScaleUp(false, this);
            multilangwich.LoadLabels(this); 

            lista.Footer.PngLeftEvent = new EventHandler(Plus);
            menuItem m;
            m = new menuItem(muUsun.Text, lista.engine);
            m.menuAction = new Lista.DMenuAction(Usun);
            lista.AddMenuItem(m);


        }

        public void Show1()
        {
            // Init returns the list that is used from here on. The Total callback fills the footer
            // counters.
            lista = lista.Init(false, new itemPozycjaKomplet(pid), new ListEngine.DTotal(Total), this, true);
            lista.Header1.PngLeft = Properties.Resources.left;
            lista.Header1.PngLeftEvent = new EventHandler(Back);
            // First throws when no document has this pid.
            lista.Header1.BigCenter1 = DB.db.raldanex.dokumenty.Where(p => p.pid == pid).First().nazwa;
            lista.Footer.PngLeft = Properties.Resources.maly_plus;
            lista.Footer.SmallLeft_1_1 = lbSkompletowano.Text;
            lista.Footer.SmallLeft_2_1 = lbPozostalo.Text;
            // Tapping the second footer counter toggles the incomplete-only filter.
            lista.Footer.SmoolLabel2Event = new EventHandler(Pozostalo);
            lista.Footer.PngFiltrEvent = new EventHandler(Filtr);
            lista.engine.SelectedItem = new ListEngine.DSelectedItem(Selected);
            lista.NoEan = new Lista.DNoEan(NoEan);
            Laser.EnableLaser(lista, 1, true);

            pozostalo = false;

            Show();
        }

        void Filtr(object sender, EventArgs e)
        {
            // Turns the incomplete-only filter off first, which clears CustomFiltr and the filter
            // text, before the list's own filter runs.
            if (pozostalo) Pozostalo(sender,e);
            lista.Filtr(sender, e);
        }

        /// <summary>
        /// Resolves a barcode that matches no listed position to a goods row, then creates a
        /// position for it. Any exception, including the one thrown when nothing matches, ends in
        /// the failure sound.
        /// </summary>
        void NoEan(string ean)
        {
            string ean2 = ean;
            decimal ilosc = 0;
            string jm = "";
            try
            {
                raldanexDataSet.towaryRow t = null;
                // The trimmed copy is used only for the first lookup; the untrimmed ean goes to
                // FindExtraBarcode.
                Laser.CutEan(ref ean2);
                if (Opcje.o.noweWkompletacji)
                {
                    // The lookup by barcode or by pole1 runs only when new positions are allowed
                    // in picking.
                    t = lista.engine.grid.itemList.GetTowarRow(ean2, Opcje.o.skanujPole1);
                }
                if (t == null)
                {
                    // As a fallback, FindExtraBarcode can rewrite ean and supply the unit jm.
                    if (Laser.FindExtraBarcode(ref ean, out jm))
                    {
                        t = lista.engine.grid.itemList.GetTowarRow(ean);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }


                system.Sound("true.wav");

                Laser.CutEan(ref ean);
                // Quotes are doubled in the SQL literal. More than one goods row with this barcode
                // makes the user pick one.
                DataTable dt = db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + ean.Replace("'", "''") + "'");
                if (dt.Rows.Count > 1)
                {
                    Main.m.towary.articlesDB = true;
                    Main.m.towary.end = false;
                    Main.m.towary.filtr = ean;
                    Main.m.towary.onlySelect = true;

                    lista.Suspend();
                    Main.m.towary.Show1();
                    // Waits for the goods screen while keeping messages flowing; the list is
                    // suspended so it does not react in the meantime.
                    while (!Main.m.towary.end)
                    {
                        Thread.Sleep(1);
                        Application.DoEvents();
                    }
                    lista.Go();
                    Main.m.towary.onlySelect = false;
                    // A pid of 0 means nothing was chosen, and no position is added.
                    if (Main.m.towary.pid == 0) return;
                    raldanexDataSet.towaryRow t0 = db.raldanex.towary.Where(r => r.pid == Main.m.towary.pid).First();
                    t = t0;
                }
                // Presets the quantity to the unit converter only if all of these hold: the list
                // has converters, fast mode is on, unit help is off, the goods multiplier is 1 and
                // the converter is not 1. For example, a converter of 6 gives ilosc 6. Otherwise
                // ilosc stays 0 and NewItem applies its defaults.
                if (lista.saPrzeliczniki)
                    if (Opcje.o.szybkie)
                        if (!Opcje.o.jmPomoc)
                            if (t.mnoznik == 1)
                                if (lista.przelicznikJM != 1)
                                    ilosc = lista.przelicznikJM;


                NewItem(t, Towary.ArticleOperationType.WybranyTowar, ilosc, ListEngine.WhoSeleckted.Lister, null, jm);
            }
            catch
            {
                system.Sound("false.wav");
                return;
            }
         
        }

        /// <summary>
        /// Toggles the filter that hides positions whose scanned quantity matches the required one.
        /// </summary>
        void Pozostalo(object sender, EventArgs e)
        {
            if (pozostalo)
            {
                pozostalo = false;
                lista.engine.CustomFiltr = null;
                lista.engine.Filtr = null;
                EventHandler h = lista.Footer.SmoolLabel2Event;
                lista.Footer.SmoolLabel2Event = null;
                lista.Footer.SmoolLabel2Event = h;
            }
            else
            {
                pozostalo = true;
                lista.engine.CustomFiltr = new ListEngine.DCustomFiltr(PozostaloFiltr);
                // PozostaloFiltr ignores this text.
                lista.engine.Filtr = "1";
                lista.Footer.PngFiltr = Properties.Resources.lejek_on;
            }
        }

        /// <summary>
        /// Keeps a row when either quantity is empty (DBNull turns into "") or when the two differ.
        /// For example, 3 of 5 is shown, 5 of 5 is hidden, and 6 of 5 is shown.
        /// </summary>
        private bool PozostaloFiltr(DataRow dr, string filtr)
        {
            if (dr["ilosc_skan"].ToString() == "") return true;
            if (dr["ilosc_gm"].ToString() == "") return true;
            return ((decimal)dr["ilosc_skan"] != (decimal)dr["ilosc_gm"]);
        }

        /// <summary>
        /// A position counts as complete when its scanned quantity is not null, is above 0 and
        /// equals the required one. If every position is complete, the document is marked done
        /// once, with a sound and a message. Otherwise a done status is cleared. A document with no
        /// positions counts as complete (0 == 0).
        /// </summary>
        void Back(object sender, EventArgs e)
        {
            int cPozycje = db.raldanex.pozycje.Where(poz => poz.id == pid).Count();
            int cPlus = db.raldanex.pozycje.Where(poz => poz.id == pid && !poz.Isilosc_skanNull() && poz.ilosc_gm == poz.ilosc_skan && poz.ilosc_skan > 0).Count();
            raldanexDataSet.dokumentyRow d = Grid.DB.db.raldanex.dokumenty.Where(dok => dok.pid == pid).First();

            if (cPozycje == cPlus)
            {
                 if (!d.status)
                {                   
                    d.status = true;
                    Grid.DB.db.dokumenty.Update(d);
                    system.Sound("all_kompl_ok.wav");
                    MessageBox.Show("Dokument skompletowano");
                }
            }
            else
            {
                 if (d.status)
                {                   
                    d.status = false;
                    Grid.DB.db.dokumenty.Update(d);
                }
            }
            // end is set before the list stops and the form hides.
            end = true;
            lista.Stop();
            this.Hide();
        }

        /// <summary>
        /// A pid of -1 means no row. In fast mode, a scanner selection adds its quantity directly;
        /// any other selection opens the position editor.
        /// </summary>
        void Selected(int pid, ListEngine.WhoSeleckted whoSelected, string ean)
        {
             if (pid == -1) return;
            raldanexDataSet.pozycjeRow poz = db.raldanex.pozycje.Where(r => r.pid == pid).First();
            if (Opcje.o.szybkie && whoSelected == ListEngine.WhoSeleckted.Lister)
            {
                // An empty result means the barcode carries no weight. A weight, when present, is
                // added as it is.
                string waga = Laser.GetWeight(poz.ean);
                decimal mn = 1;
                if (waga == "")
                {
                    if (poz.Isilosc_skanNull())
                    {
                        // The configured quantity is multiplied by the converter and then by the
                        // multiplier. For example, ilosc 1, converter 6 and multiplier 2 give 12
                        // on the first scan. A second scan computes 12/2 = 6, adds 6 to get 12,
                        // and multiplies by 2 to get 24.
                        poz.ilosc_skan = System.Convert.ToDecimal(Opcje.o.ilosc*lista.przelicznikJM);
                        mn = System.Convert.ToDecimal(poz.mnoznik);
                       poz.ilosc_skan *= mn;
                    }
                    else
                    {
                        mn = System.Convert.ToDecimal(poz.mnoznik);
                        poz.ilosc_skan /= mn;
                        poz.ilosc_skan += System.Convert.ToDecimal(Opcje.o.ilosc *lista.przelicznikJM);
                         mn = System.Convert.ToDecimal(poz.mnoznik);
                        poz.ilosc_skan *= mn;
                    }
                    // Going over the required quantity only warns; the value is kept.
                    if (poz.ilosc_skan > poz.ilosc_gm)
                    {
                        system.Sound("false.wav");
                        MessageBox.Show("Przekroczono zadaną ilość: " + poz.nazwa);
                    }
                }
                else
                {
                    poz.ilosc_skan = (poz.Isilosc_skanNull() ? 0 : poz.ilosc_skan) + Convert.ToDecimal(System.Convert.ToDecimal(waga));
                }
                // Only configured extra fields that are still empty are filled, from the goods row
                // with the same barcode. When no such row exists, Rows[0] throws, the exception is
                // swallowed and the fields stay empty.
                if ((string.IsNullOrEmpty(Opcje.o.pole1) || !string.IsNullOrEmpty(poz.pole1)) && (string.IsNullOrEmpty(Opcje.o.pole2) || !string.IsNullOrEmpty(poz.pole2)) && (string.IsNullOrEmpty(Opcje.o.pole3) || !string.IsNullOrEmpty(poz.pole3)))
                { }
                else
                {
                    try
                    {
                        DataRow dr = db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + poz.ean.Replace("'", "''") + "'").Rows[0];
                        if (!string.IsNullOrEmpty(Opcje.o.pole1) && string.IsNullOrEmpty(poz.pole1)) poz.pole1 = dr["pole1"].ToString();
                        if (!string.IsNullOrEmpty(Opcje.o.pole2) && string.IsNullOrEmpty(poz.pole2)) poz.pole2 = dr["pole2"].ToString();
                        if (!string.IsNullOrEmpty(Opcje.o.pole3) && string.IsNullOrEmpty(poz.pole3)) poz.pole3 = dr["pole3"].ToString();
                    }
                    catch
                    { }
                }

                // A quantity embedded in the barcode is added and then reset, so it is counted
                // only once.
                if (Opcje.o.iloscWeEAN)
                {
                    if (Laser.iloscWeEAN > 0)
                    {
                        poz.ilosc_skan += Laser.iloscWeEAN;
                        Laser.iloscWeEAN = 0;
                    }
                }

                // Writes the position to the database and redraws its row.
                db.pozycje.Update(poz);
                lista.engine.RefreshItem();
            }
            else
            {
                // The editor receives the required quantity. The row is refreshed only if the
                // editor leaves a positive pid.
                lista.Suspend();
                Pozycja p = Main.m.pozycja;
                p.pid = pid;
                p.end = false;
                p.iloscKomplet = System.Convert.ToDecimal(poz.ilosc_gm);
                p.Show1(lista,whoSelected);
                while (!p.end)
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                }
                lista.Go();
                if (p.pid > 0) lista.engine.RefreshItem();
            }
            
            // The completion sound plays when the quantities match. With the incomplete-only
            // filter on, RefreshAndGo refreshes the list so the row can drop out.
            if (!poz.Isilosc_skanNull() && poz.ilosc_skan > 0 && poz.ilosc_skan == poz.ilosc_gm)
            {              
                system.Sound("kompl_ok.wav");
                if (pozostalo)
                {
                    lista.engine.RefreshAndGo(pid);                    
                }
            }
       
        }
        /// <summary>
        /// Adds a position chosen from the goods screen. In demo mode, more than 9 items blocks
        /// adding.
        /// </summary>
        void Plus(object sender, EventArgs e)
        {
            if (!Opcje.o.noweWkompletacji)
            {
                MessageBox.Show("Włącz opcję w Opcje/Skanowanie5 - Nowe pozycje w kompletacji");
                return;
            }

            if (license.IfDemo(null)) if (lista.engine.GetNoAllItems() > 9) return;
          
            lista.Suspend();

            Towary t = Main.m.towary;
            t.articlesDB = false;
            t.onlySelect = true;
            t.Show1();
            t.end = false;
            while (!t.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            lista.Go();

            raldanexDataSet.towaryRow tRow = null;

            if (t.pid > 0)
            {
                // The converter is reset to 1, so an earlier scan's unit does not carry over to a
                // manual pick.
                lista.przelicznikJM = 1;
                tRow = db.raldanex.towary.Where(r => r.pid == t.pid).First();
                
                NewItem(tRow,t.retType,0,ListEngine.WhoSeleckted.Grid,null,"");
            }
        }

        /// <summary>
        /// Builds an unsaved position for this document from a goods row. It saves at once in fast
        /// mode or for new goods; otherwise it opens the position editor.
        /// </summary>
        void NewItem(raldanexDataSet.towaryRow pt, Towary.ArticleOperationType type, decimal ilosc, ListEngine.WhoSeleckted whoSelected, string pole1, string jm)
        {      
            // When enabled, a barcode already present in this document is rejected.
            if (Opcje.o.blokujEan)
            {             
                if (db.raldanex.pozycje.Where(r => r.id == pid && r.ean == pt.ean).Count() > 0)
                {
                    System.Windows.Forms.MessageBox.Show(msPowtorzonyEan.Text, "");
                    return;
                }
            }

            raldanexDataSet.pozycjeRow p = db.raldanex.pozycje.NewpozycjeRow();
            // Copies values by column index, so the first columns of the position table must line
            // up with the goods table.
            for (int i = 0 ; i < pt.ItemArray.Count(); i++ ) p[i] = pt[i];
            if (pole1 != null) p.pole1 = pole1;
            // A pid of -1 marks the row as unsaved; id ties it to the document.
            p["pid"] = -1;
            p.id = pid;
            p.mnoznik = 1;
            p.jm = jm;
            // A chosen existing good starts with status 0. Its required quantity is set equal to
            // the scanned one, so any quantity above 0 counts as complete at once. Other types get
            // status 1, and with ilosc 0 the scanned quantity copies ilosc_gm.
            if (type == Towary.ArticleOperationType.WybranyTowar)
            {
                p.status = 0;
                if (ilosc == 0)
                {
                    p.ilosc_skan = Opcje.o.szybkie ? (decimal)Opcje.o.ilosc : 0;
                    if (Opcje.o.szybkie && Opcje.o.iloscWeEAN)
                    {
                        if (Laser.iloscWeEAN > 0)
                        {
                            p.ilosc_skan = Laser.iloscWeEAN;
                            Laser.iloscWeEAN = 0;
                        }
                    }

                }
                else
                {
                    p.ilosc_skan = ilosc;
                }
                p.ilosc_skan *= p.mnoznik;
                p.ilosc_gm = p.ilosc_skan;
            }
            else
            {
                p.status = 1;
                if (ilosc == 0)
                {
                    p.ilosc_skan = pt.ilosc_gm;
                }
                else 
                {
                    p.ilosc_skan = ilosc;
                }

            }
            db.raldanex.pozycje.AddpozycjeRow(p);
            // Fast mode or new goods: cenaZak 1 to 3 selects which extra field holds the price. A
            // comma becomes a dot, and text that cannot be converted leaves the copied price.
            if (Opcje.o.szybkie || type == Towary.ArticleOperationType.NowyTowar)
            {
                switch (Opcje.o.cenaZak)
                {
                    case 1:
                        try
                        {
                            p.cena = System.Convert.ToDecimal(p.pole1.Replace(',', '.'));
                        }
                        catch
                        {
                        }
                        break;
                    case 2:
                        try
                        {
                            p.cena = System.Convert.ToDecimal(p.pole2.Replace(',', '.'));
                        }
                        catch
                        {
                        }
                        break;
                    case 3:
                        try
                        {
                            p.cena = System.Convert.ToDecimal(p.pole3.Replace(',', '.'));
                        }
                        catch
                        {
                        }
                        break;
                }
                // After the update, the in-memory row is removed and the pid returned by
                // SetLastPid is selected.
                db.pozycje.Update(p);
                db.raldanex.pozycje.RemovepozycjeRow(p);
                int pid = db.SetLastPid(db.raldanex.pozycje);
                lista.engine.RefreshAndGo(pid);
            }
            else
            {
                // The editor works on the unsaved row. If it ends without a positive pid, the
                // temporary row is removed.
                Pozycja pz = Main.m.pozycja;
                lista.Suspend();
                pz.pid = -1;
                Main.m.edycjaTowaru.towar = null;
                Main.m.edycjaTowaru.pozycja = p;
                pz.end = false;
                pz.kompletacja = true;
                pz.iloscKomplet = 0;
                pz.Show1(lista,whoSelected);
                while (!pz.end)
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                }
                lista.Go();
                if (pz.pid > 0)
                {
                    lista.engine.RefreshAndGo(pz.pid);
                }
                else
                {
                    db.raldanex.pozycje.RemovepozycjeRow(p);
                }
            }
        }

        /// <summary>
        /// The incoming totalItems is replaced by a count of this document's positions. For
        /// example, 3 complete out of 8 shows "3/8" and a remaining count of 5.
        /// </summary>
        void Total(int totalItems, int selectedItem)
        {
            var d = db.raldanex.pozycje.Where(poz => poz.id == pid && !poz.Isilosc_skanNull() && poz.ilosc_skan > 0 && poz.ilosc_skan == poz.ilosc_gm);
            totalItems = db.raldanex.pozycje.Where(poz => poz.id == pid).Count();
            lista.Footer.SmallLeft_1_2 = d.Count().ToString() + "/" + totalItems;
            lista.Footer.SmallLeft_2_2 = (totalItems - d.Count()).ToString();
        }

        private void PozycjeKomplet_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult b = Laser.IfScanerReading(e.KeyValue, false);

            // Escape, or the scanner's escape code, acts like the back arrow.
            if (e.KeyCode == Keys.Escape || b == Laser.ScanerResult.esc)
            {
                Back(null, null);
            }

        }

        /// <summary>
        /// Asks for confirmation, then deletes the current position from the database and the
        /// dataset. The index is read before removal so FindNearest can select a neighbouring row.
        /// </summary>
        private void Usun()
        {
            int pid = lista.engine.GetCurrPid();
            if (pid == -1) return;

            if (MessageBox.Show(msUsun.Text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;

            int index = lista.engine.FindItem(pid);
            raldanexDataSet.pozycjeRow p = DB.db.raldanex.pozycje.Where(r => r.pid == pid).First();
            DB.db.SqlCmd("DELETE FROM pozycje WHERE pid = " + p.pid);
            Grid.DB.db.raldanex.pozycje.RemovepozycjeRow(p);
            pid = lista.engine.FindNearest(index);
            lista.engine.RefreshAndGo(pid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbSkompletowano = new Label();
            this.lbPozostalo = new Label();
            this.lista = new Lista();
            this.muAnuluj = new Label();
            this.muUsun = new Label();
            this.msPowtorzonyEan = new Label();
            this.msUsun = new Label();
            this.SuspendLayout();
            // 
            // lbSkompletowano
            // 
            this.lbSkompletowano.Location = new Point(68, 268);
            this.lbSkompletowano.Name = "lbSkompletowano";
            this.lbSkompletowano.Size = new Size(100, 20);
            this.lbSkompletowano.Tag = "lbComplited";
            this.lbSkompletowano.Text = "Komplet:";
            this.lbSkompletowano.Visible = false;
            // 
            // lbPozostalo
            // 
            this.lbPozostalo.Location = new Point(68, 288);
            this.lbPozostalo.Name = "lbPozostalo";
            this.lbPozostalo.Size = new Size(100, 20);
            this.lbPozostalo.Tag = "lbRemain";
            this.lbPozostalo.Text = "Pozostało:";
            this.lbPozostalo.Visible = false;
            // 
            // lista
            // 
            this.lista.Location = new Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new Size(240, 320);
            this.lista.TabIndex = 0;
            this.lista.Tag = "DocumentItems";
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new Point(19, 87);
            this.muAnuluj.Name = "muAnuluj";
            this.muAnuluj.Size = new Size(100, 20);
            this.muAnuluj.Tag = "muCancel";
            this.muAnuluj.Text = "Anuluj";
            this.muAnuluj.Visible = false;
            // 
            // muUsun
            // 
            this.muUsun.Location = new Point(19, 67);
            this.muUsun.Name = "muUsun";
            this.muUsun.Size = new Size(100, 20);
            this.muUsun.Tag = "muDelete";
            this.muUsun.Text = "Usuń";
            this.muUsun.Visible = false;
            // 
            // msPowtorzonyEan
            // 
            this.msPowtorzonyEan.Location = new Point(68, 181);
            this.msPowtorzonyEan.Name = "msPowtorzonyEan";
            this.msPowtorzonyEan.Size = new Size(100, 20);
            this.msPowtorzonyEan.Tag = "msBarcodeRepeated";
            this.msPowtorzonyEan.Text = "Powtórzony kod kreskowy!";
            this.msPowtorzonyEan.Visible = false;
            // 
            // msUsun
            // 
            this.msUsun.Location = new Point(105, 127);
            this.msUsun.Name = "msUsun";
            this.msUsun.Size = new Size(100, 20);
            this.msUsun.Tag = "msDeleteItem";
            this.msUsun.Text = "Czy usunąć pozycję?";
            this.msUsun.Visible = false;
            // 
            // PozycjeKomplet
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.msPowtorzonyEan);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.lbPozostalo);
            this.Controls.Add(this.lbSkompletowano);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "PozycjeKomplet";
            this.Tag = "CompltetingItems";
            this.WindowState = FormWindowState.Maximized;
            this.KeyDown += new KeyEventHandler(this.PozycjeKomplet_KeyDown);
            this.ResumeLayout(false);
        }

    }
}
