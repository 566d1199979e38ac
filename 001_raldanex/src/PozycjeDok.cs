/*
 * Shows and edits the item lines of one document, whose pid is set before Show1 runs. Scans reach
 * Selected when the list engine matches an existing line and NoEan otherwise, and the footer plus
 * button opens the article picker in Plus. All of these end in NewItem, which copies an article
 * row into a new line, fills its quantity and price from the Opcje.o settings, and either saves it
 * at once or hands it to the Pozycja editor. Child forms are shown without blocking, so each
 * caller suspends the list and loops with Sleep and DoEvents until the child sets its end flag,
 * then resumes the list. Line changes go both to the in-memory dataset db.raldanex and to the
 * database through db.SqlCmd or db.pozycje.Update.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;

using Grid;
using raldanex.Listy;
using pozycjeRow = Grid.raldanexDataSet.pozycjeRow;
using towaryRow = Grid.raldanexDataSet.towaryRow;

namespace raldanex
{
    public partial class PozycjeDok : Form
    {   
        /// <summary>
        /// pid is the open document's pid, and item lines link to it through their id column; end
        /// is set by Back so a caller polling it knows the form was left.
        /// </summary>
        public int pid;
        public bool end, eansFound;
        /// <summary>
        /// Read in Show1; NoEan only keeps a supplier code for WZ, WZv, FS, MM, PA and RW
        /// documents.
        /// </summary>
        private string typDok; //typ dokumentu podrzedniego - MM, WD,...        
        private DB db = DB.db;
        /// <summary>
        /// Pid of the first document whose rodzaj is 1, read in Show1 and passed to Nowy when an
        /// unknown code becomes a new article.
        /// </summary>
        private int pid_bazy_tow;

        private Lista lista;

        /// <summary>
        /// Builds only the controls, with no scaling, menu or footer handler.
        /// </summary>
        public PozycjeDok()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the form and wires the list menu as Open, Delete, Delete all and Cancel, in that
        /// order. Each menu item takes its caption from a hidden label, so the labels are loaded
        /// before the menu is built.
        /// </summary>
        public PozycjeDok(bool nic)
        {   
            
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            multilangwich.LoadLabels(this);

            menuItem menuItem = new menuItem(muOtworz.Text, lista.engine);
            menuItem.menuAction += new Lista.DMenuAction(Otworz);
            lista.AddMenuItem(menuItem);

            menuItem = new menuItem(muUsun.Text, lista.engine);
            menuItem.menuAction += new Lista.DMenuAction(Usun);
            lista.AddMenuItem(menuItem);
            
            menuItem = new menuItem(muUsunWszystkie.Text, lista.engine);
            menuItem.menuAction += new Lista.DMenuAction(UsunWszystkie);
            lista.AddMenuItem(menuItem);

            menuItem = new menuItem(muAnuluj.Text, lista.engine);
            menuItem.menuAction += new Lista.DMenuAction(Anuluj);
            lista.AddMenuItem(menuItem);            

            // The small plus icon in the footer adds an article through the picker.
            lista.Footer.PngLeftEvent = Plus;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example O'B becomes O''B.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Hides rather than closes, so the same instance can be shown again; the list is stopped
        /// before hiding.
        /// </summary>
        private void Back(object sender, EventArgs e)
        {
            end = true;
            lista.Stop();
            Hide();
        }

        private void Plus(object sender, EventArgs e)
        {
            // Under a demo licence, adding is refused once the list already holds 10 or more
            // items, so 9 items still allow a tenth but 10 do not.
            if (license.IfDemo(null) && lista.engine.GetNoAllItems() > 9) return;
            lista.Suspend();
            Towary t = Main.m.towary;
            t.articlesDB = false;
            t.Show1();
            t.end = false;
            // Waits for the picker while still pumping messages; the list stays suspended until
            // the picker sets end.
            while (!t.end)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents();
            }
            lista.Go();            
            // A pid above zero means an article was chosen. The unit converter is reset to 1, and
            // a quantity of 0 lets NewItem pick the default quantity.
            if (t.pid > 0)
            {
                lista.przelicznikJM = 1;  
                towaryRow towar = db.raldanex.towary.Where(r => r.pid == t.pid).First();
                NewItem(towar, t.retType, 0, ListEngine.WhoSeleckted.pozycje, null, "");
            }
        }

        /// <summary>
        /// Handles a scan or tap that matched an existing line with this pid. It resolves the code
        /// to an article and then either adds to the line's quantity in fast scan mode or opens the
        /// line in the Pozycja editor.
        /// </summary>
        private void Selected(int pid, ListEngine.WhoSeleckted whoSelected, string ean = null)
        {
            DataTable dt;
            pozycjeRow poz;
            decimal ilosc, mnoznik;
            // With the block-repeat option on, every call here is refused with the repeated-code
            // message and nothing changes.
            if (Opcje.o.blokujEan)
            {
                system.Sound("false.wav");
                MessageBox.Show(msPowtorzonyEan.Text, "");
                return;
            }
            
            if (pid != lista.engine.GetCurrPid())
            {
                lista.engine.RefreshAndGo(pid);
            }                
            // A tap hands on no code: the tapped line's own code is looked up.
            if (string.IsNullOrEmpty(ean)) ean = db.raldanex.pozycje.Where(r => r.pid == pid).First().ean;
                        
            // If no article has this code, FindExtraBarcode may rewrite ean to another code, and
            // the lookup is repeated with it.
            dt = db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + SqlText(ean) + "'");
            
            if (dt.Rows.Count == 0)
            {
                if (Laser.FindExtraBarcode(ref ean))                    
                {
                    dt = db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + SqlText(ean) + "'");
                }
            }
            
            // When several articles share the code, the picker is shown filtered to it. A line of
            // this document with the same code and the chosen name then becomes the target, and if
            // there is none, First throws and a new line is added instead.
            if (dt.Rows.Count > 1)
            {   //>1 towarów o takim samym kodzie, wyświetla towary SD
                var kc = new { ean = ean };
                    Main.m.towary.articlesDB = true;
                    Main.m.towary.end = false;
                    Main.m.towary.filtr = ean;
                    Main.m.towary.onlySelect = true;
                    lista.Suspend();
                    Main.m.towary.Show1();
                    while (!Main.m.towary.end)
                    {
                        System.Threading.Thread.Sleep(1);
                        Application.DoEvents();
                    }
                    Laser.EnableLaser(lista, 1, true);
                    lista.Go();
                    Main.m.towary.onlySelect = false;
                    // A picker pid of 0 means the picker closed with no article chosen, so nothing
                    // changes.
                    if (Main.m.towary.pid == 0) return;
                    var to = db.raldanex.towary.Where(r => r.pid == Main.m.towary.pid).First();
                    try
                    {
                        //znalezienie pozycji w bieżącym dokumencie o takim samym kodzie i nazwie                        
                        var c = db.raldanex.pozycje.Where(q => q.id == this.pid && q.ean == kc.ean && q.nazwa == to.nazwa).First();
                        pid = Convert.ToInt32(c.pid);
                        lista.engine.RefreshAndGo(pid);
                    }
                    catch //brak towarów w dokumencie o takim samym kodzie i nazwie
                    {
                        NewItem(to, Towary.ArticleOperationType.WybranyTowar, 0, ListEngine.WhoSeleckted.kodyKreskowe, null, "");
                        return;
                    }
            }
            
            // Fast mode with a scanner hit adds to the line's quantity without opening the editor;
            // with the no-merge option, each scan goes to NoEan as its own line instead.
            if (Opcje.o.szybkie && whoSelected == ListEngine.WhoSeleckted.kodyKreskowe)
            {
                if (Opcje.o.nieSklejaj)
                {
                    NoEan(ean);
                    return;
                }
                poz = db.raldanex.pozycje.Where(r => r.pid == pid).First();
                ilosc = Opcje.o.ilosc;
                mnoznik = 1;
                // The unit converter only applies when the list has converters, the unit help
                // option is off and the line's multiplier is 1; for example, a converter of 12 and
                // a default of 1 add 12.
                if (lista.saPrzeliczniki && !Opcje.o.jmPomoc && poz.mnoznik == 1)
                    ilosc *= lista.przelicznikJM;
                // When the code is recognised as a weight code, the weight read from it replaces
                // the default quantity.
                if (Laser.CutEan(ref ean))
                {
                    ilosc = Convert.ToDecimal(Laser.GetWeight(ean));
                }
                // The first scan on a line with no quantity stores the quantity times the line's
                // multiplier.
                if (poz.Isilosc_skanNull())
                {
                    poz.ilosc_skan = ilosc;
                    mnoznik = poz.mnoznik;
                    poz.ilosc_skan *= mnoznik;
                }
                else
                {
                    decimal ilosc_skanOld = poz.ilosc_skan;
                    // A quantity carried in the code is added as it stands and then consumed, by
                    // resetting it to 0, so it counts only once.
                    if (Opcje.o.iloscWeEAN && Laser.iloscWeEAN > 0)
                    {
                        poz.ilosc_skan = poz.ilosc_skan + Laser.iloscWeEAN;
                        Laser.iloscWeEAN = 0;
                    }
                    else
                    {                        
                        // Otherwise the stored total is turned back into units, the new quantity
                        // is added, and the result is scaled again; with multiplier 6, a stored 12
                        // and a quantity of 1, the steps give 12/6=2, then 3, then 18.
                        mnoznik = poz.mnoznik;
                        poz.ilosc_skan /= mnoznik;
                        poz.ilosc_skan = poz.ilosc_skan + ilosc;
                        mnoznik = poz.mnoznik;
                        poz.ilosc_skan = poz.ilosc_skan * mnoznik;
                    }
                    // A quantity whose text is longer than 7 characters is rejected and the old
                    // value restored; for example, 1234.500 has 8 characters.
                    if (poz.ilosc_skan.ToString().Length > 7)
                    {
                        MessageBox.Show(msPrzekroczonaIlosc.Text);
                        poz.ilosc_skan = ilosc_skanOld;
                    }
                }
                // Writes the changed line to the database, then redraws only the current row.
                db.pozycje.Update(poz);
                lista.engine.RefreshItem();
            }
            else
            {
                if (Opcje.o.nieSklejaj && whoSelected == ListEngine.WhoSeleckted.kodyKreskowe)
                {
                    NoEan(ean);
                    return;
                }
                pozycjeRow p = db.raldanex.pozycje.Where(r => r.pid == pid).First();
                // Keeps the line's code as it was before editing so the matching articles can be
                // found afterwards.
                string tmpEan = p.ean;

                lista.Suspend();
                    Pozycja pozycja = Main.m.pozycja;
                    pozycja.pid = pid;
                    pozycja.end = false;
                    pozycja.iloscKomplet = 0;
                    pozycja.Show1(lista, whoSelected);
                    while (!pozycja.end)
                    {
                        System.Threading.Thread.Sleep(1);
                        Application.DoEvents();
                    }                    
                lista.Go();
                pozycjeRow poz2 = db.raldanex.pozycje.Where(r => r.pid == pid).First();
                // Articles with status 1 that still carry the line's old code take the line's code
                // and name as edited.
                db.SqlCmd("UPDATE towary SET ean = '" + SqlText(poz2.ean) + "',nazwa = '" + SqlText(poz2.nazwa) + "' WHERE ean = '" + SqlText(tmpEan) + "' AND status = 1");

                lista.Go();
                if (pozycja.pid > 0)
                    lista.engine.RefreshItem();
            }
        }
        
        /// <summary>
        /// Handles a code that matched no line, or every scan in no-merge mode. It finds the
        /// article by the cut code, then by an extra barcode, and otherwise throws into the catch
        /// that deals with unknown codes.
        /// </summary>
        private void NoEan(string ean)
        {
            string s = ean;
            decimal przelicznik=0;
            string retPole1 = "";

            towaryRow t;
            try
            {                
                // s keeps the cut form of the scanned code, while ean is cut only after
                // FindExtraBarcode may have replaced it, so the two differ when the article was
                // found through an extra code.
                Laser.CutEan(ref s);
                t = lista.engine.grid.itemList.GetTowarRow(s, Opcje.o.skanujPole1);

                if (t == null)
                {
                    if (Laser.FindExtraBarcode(ref ean, out retPole1))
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
                
                string kodDostawcy = null;
                // For outgoing and transfer document types, the scanned code is stored as the
                // supplier code in pole1 when the article was found under a different code.
                if (Opcje.o.snKodDostawcy && (typDok == "WZ" || typDok == "WZv" || typDok == "FS" || typDok == "MM" || typDok == "PA" || typDok == "RW"))
                {
                    if (ean != s) kodDostawcy = s;
                }
                DataTable dt = db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + SqlText(ean) + "'");
                // When several articles share the code, the same filtered picker as in Selected is
                // used, and closing it without a choice adds nothing.
                if (dt.Rows.Count > 1)
                {
                    Main.m.towary.articlesDB = true;
                    Main.m.towary.end = false;
                    Main.m.towary.filtr = ean;
                    Main.m.towary.onlySelect = true;
                    lista.Suspend();
                    Main.m.towary.Show1();
                    while (!Main.m.towary.end)
                    {
                        System.Threading.Thread.Sleep(1);
                        Application.DoEvents();
                    }
                    lista.Go();
                    Main.m.towary.onlySelect = false;
                    if (Main.m.towary.pid == 0) return;
                    t = db.raldanex.towary.Where(r => r.pid == Main.m.towary.pid).First();
                }
                
                //jednostki miary
                //jesli jest dostepny przelicznik i szybkie wpisywanie i pomoc w ustawieniach jest odznaczona
                //i mnoznik w towarze ustawiony na 1 i przelicznik jest ustawiony rozny od 1
                //to ustaw przelicznik na lista.przelicznikJM
                if (lista.saPrzeliczniki && Opcje.o.szybkie && !Opcje.o.jmPomoc && t.mnoznik == 1 && lista.przelicznikJM != 1)
                    przelicznik = lista.przelicznikJM;
                // In fast mode a weight code gives the new line its weight.
                if (Opcje.o.szybkie && Laser.GetWeight(ean) != "") przelicznik = Convert.ToDecimal(Laser.GetWeight(ean));

                // A quantity of 0 here makes NewItem use its default quantity.
                NewItem(t, Towary.ArticleOperationType.WybranyTowar, przelicznik, ListEngine.WhoSeleckted.kodyKreskowe, kodDostawcy, retPole1);
            }
            catch
            {
                // Reached when no article was found or any step above failed. The block-unknown
                // option refuses the code with a message only, and otherwise the failure sound is
                // played.
                if (Opcje.o.blokujObce)
                {
                    MessageBox.Show(msObcyTowar.Text);
                    return;
                }
                system.Sound("false.wav");
                if (!Opcje.o.noweBez)
                {                    
                    lista.Suspend();
                    // Opens the new-article dialog for the unknown code; if an article is created,
                    // it is added with the default quantity when none was set.
                    Nowy n = new Nowy(ean, pid_bazy_tow, lista, false);
                    n.ShowDialog();
                    if (n.pid > 0)
                    {
                        if (przelicznik == 0) przelicznik = Opcje.o.ilosc;
                        t = DB.db.raldanex.towary.Where(r => r.pid == n.pid).First();
                        NewItem(t, Towary.ArticleOperationType.NowyTowar, przelicznik, ListEngine.WhoSeleckted.kodyKreskowe, null, retPole1);
                    }
                    lista.Go();
                }
                else
                {
                    // The option to add unknown codes without an article builds a bare article row
                    // that is never added to the article table. It uses the cut code, empty texts
                    // and null price and stock, and is then added like a chosen article.
                    t = db.raldanex.towary.NewtowaryRow();
                    t.SetcenaNull();
                    t.Setilosc_gmNull();
                    t.ean = s; 
                    t.id = pid;
                    t.nazwa = t.pole3 = t.pole2 = t.pole1 = "";
                    
                    NewItem(t, Towary.ArticleOperationType.WybranyTowar, przelicznik, ListEngine.WhoSeleckted.kodyKreskowe, null, retPole1);
                }
            }
        }
        
        
        /// <summary>
        /// Footer callback. The first line shows the item count, or selected/total when a row is
        /// selected. The second line shows the document's value as the sum of quantity times price
        /// for each line, each product rounded to 2 places, with nulls counted as 0; for example,
        /// 2×1.25 and 1×0.333 give 2.50+0.33 = 2.83.
        /// </summary>
        private void Total(int totalItems, int selectedItem)
        {
            if (selectedItem == 0)
                lista.Footer.SmallLeft_1_2 = "" + totalItems;
            else
                lista.Footer.SmallLeft_1_2 = selectedItem + "/" + totalItems;
            lista.Footer.SmallLeft_2_2 =
                DB.db.raldanex.pozycje.Where(p => p.id == pid).Sum(
                    p => Math.Round((p.Isilosc_skanNull() ? 0 : p.ilosc_skan) * (p.IscenaNull() ? 0 : p.cena), 2)).ToString();
        }

        /// <summary>
        /// Opens the current line in the Pozycja editor; a current pid of -1 means there is no
        /// line, and the row is redrawn only if the editor leaves a pid above zero.
        /// </summary>
        private void Otworz()
        {
            int pid = lista.engine.GetCurrPid();
            if (pid == -1) return;

                lista.Suspend();
                Pozycja pozycja = Main.m.pozycja;
                pozycja.pid = pid;
                pozycja.end = false;
                pozycja.iloscKomplet = 0;
                pozycja.Show1(lista, ListEngine.WhoSeleckted.pozycje);
                while (!pozycja.end)
                {
                    System.Threading.Thread.Sleep(1);
                    Application.DoEvents();
                }
                lista.Go();    
                if (pozycja.pid > 0) lista.engine.RefreshItem(); 
        }

        private void Usun()
        {
            int selectedItem, pid;
            
            if (lista.engine.GetCurrPid() == -1) return;
            
            // Yes is the default button here, whereas deleting all defaults to No.
            if (MessageBox.Show(msUsun.Text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
            
            // The position is read before deleting so that the nearest remaining line can be
            // selected afterwards.
            selectedItem = lista.engine.FindItem(lista.engine.GetCurrPid());
            
            var r = db.raldanex.pozycje.Where(q => q.pid == lista.engine.GetCurrPid()).First();
                // Deleted from the database first, then from the in-memory table.
                db.SqlCmd("DELETE FROM pozycje WHERE pid = " + r.pid);
                db.raldanex.pozycje.RemovepozycjeRow(r);
            pid = lista.engine.FindNearest(selectedItem);
            lista.engine.RefreshAndGo(pid);
        }

        private void UsunWszystkie()
        {
            if (MessageBox.Show(msUsunWszystko.Text, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            // r is a deferred query, so it is run again on every Count and ElementAt call.
            // Removing from the last index down keeps each index valid as the rows shrink.
            var r = db.raldanex.pozycje.Where(q => q.id == pid);
            int i = r.Count() - 1;
            for (; i >= 0; i--)
                db.raldanex.pozycje.RemovepozycjeRow(r.ElementAt(i));
            // The database rows go after the in-memory ones, then the list reloads at pid 0.
            db.SqlCmd("delete from pozycje where id = " + pid);
            lista.engine.RefreshAndGo(0);
        }

        private void Anuluj()
        {
        }

        /// <summary>
        /// Builds a line from an article row by copying columns by index, so the line table must
        /// start with the article table's columns in the same order. The line starts with pid -1,
        /// belongs to this document, has multiplier 1 and takes the given unit text.
        /// </summary>
        private void NewItem(towaryRow pt, Towary.ArticleOperationType type, decimal ilosc, ListEngine.WhoSeleckted whoSelected, string pole1 = null, string jm = "")
        {
            // With the block-repeat option, a code already present in this document is refused
            // before anything is built.
            if (Opcje.o.blokujEan)
            {
                if (db.raldanex.pozycje.Where(r => r.id == pid && r.ean == pt.ean).Count() > 0)
                {
                    MessageBox.Show(msPowtorzonyEan.Text, "");
                    return;
                }
            }

            pozycjeRow pozNowa = db.raldanex.pozycje.NewpozycjeRow();
            for (int i=0;i<pt.ItemArray.Count();i++)              
                pozNowa[i]=pt[i];
            if (pole1!=null) pozNowa.pole1 = pole1;
            
            pozNowa["pid"] = -1;
            pozNowa.id = pid;
           
            pozNowa.mnoznik = 1;
            pozNowa.jm = jm;
            // Chosen articles get status 0 and a quantity taken from the argument, the fast-mode
            // default or a quantity carried in the code. New articles get status 1 and the
            // article's ilosc_gm unless a quantity was given.
            if (type == Towary.ArticleOperationType.WybranyTowar)
            {
                pozNowa.status = 0;
                if (ilosc == 0)
                {
                    pozNowa.ilosc_skan = Opcje.o.szybkie ? Opcje.o.ilosc : 0;
                    if (Opcje.o.szybkie && Opcje.o.iloscWeEAN && Laser.iloscWeEAN > 0)
                    {
                        pozNowa.ilosc_skan = Laser.iloscWeEAN;
                        Laser.iloscWeEAN = 0;
                    }
                }
                else
                {
                    pozNowa.ilosc_skan = ilosc;                    
                }
                pozNowa.ilosc_skan *= pozNowa.mnoznik;
            }
            else
            {
                pozNowa.status = 1;
                if (ilosc == 0)
                    pozNowa.ilosc_skan = pt.ilosc_gm;
                else
                    pozNowa.ilosc_skan = ilosc;
            }
            db.raldanex.pozycje.AddpozycjeRow(pozNowa);

            // In fast mode, and for new articles, the price is taken from pole1, pole2 or pole3 as
            // set by cenaZak, with commas turned into dots. A value that fails to convert leaves
            // the price unset, and any other cenaZak sets no price.
            if (Opcje.o.szybkie || type == Towary.ArticleOperationType.NowyTowar) //wybrano lub zaimportowano towar
            {   //automatyczne przypisanie ceny z towaru
                switch (Opcje.o.cenaZak)
                {
                    case 1:
                        try
                        {
                            pozNowa.cena = Convert.ToDecimal(pozNowa.pole1.Replace(',', '.'));
                        }
                        catch { }
                        break;
                    case 2:
                        try
                        {
                            pozNowa.cena = Convert.ToDecimal(pozNowa.pole2.Replace(',', '.'));
                        }
                        catch { }
                        break;
                    case 3:
                        try
                        {
                            pozNowa.cena = Convert.ToDecimal(pozNowa.pole3.Replace(',', '.'));
                        }
                        catch { }
                        break;
                }
                // The line is saved to the database and its in-memory copy removed. The list then
                // moves to the pid returned by SetLastPid.
                db.pozycje.Update(pozNowa);
                //skopiowanie pozycji do db na dysku
                db.raldanex.pozycje.RemovepozycjeRow(pozNowa);
                int pidLast = db.SetLastPid(db.raldanex.pozycje);
                lista.engine.RefreshAndGo(pidLast);
            }
            else
            {
                // Otherwise the unsaved row goes to the editor through edycjaTowaru.pozycja, with
                // pid -1. If the editor returns no pid, the in-memory row is removed, so
                // cancelling leaves no line.
                Pozycja pozycja = Main.m.pozycja;
                lista.Suspend();
                pozycja.pid = -1;
                Main.m.edycjaTowaru.towar = null;
                Main.m.edycjaTowaru.pozycja = pozNowa;
                pozycja.end = false;
                pozycja.iloscKomplet = 0;
                pozycja.Show1(lista, whoSelected);
                while (!pozycja.end)
                {
                    System.Threading.Thread.Sleep(1);
                    Application.DoEvents();
                }
                lista.Go();
                if (pozycja.pid > 0)
                {
                    lista.engine.RefreshAndGo(pozycja.pid);
                }
                else
                    db.raldanex.pozycje.RemovepozycjeRow(pozNowa);
            }
        }

        
        /// <summary>
        /// Binds the list to the document in pid and shows the form; pid must be set first. Errors
        /// reading the document type or base pid are ignored, which leaves the earlier values in
        /// place.
        /// </summary>
        public void Show1()
        {
            try
            {
                typDok = db.raldanex.dokumenty.Where(p => p.pid == pid).First().typ;
                pid_bazy_tow = Convert.ToInt32(db.raldanex.dokumenty.Where(p => p.rodzaj == 1).First().pid);
            }
            catch { }
                        
            // Init returns the list that is used from here on, with a renderer for this document's
            // lines and Total as the footer callback.
            lista = lista.Init(false, new itemPozycjaDok(pid), Total, this, true);

            lista.Header1.PngLeft = Properties.Resources.left;
            lista.Header1.PngLeftEvent = Back;
            
            lista.Footer.PngLeft = Properties.Resources.maly_plus;

            lista.Footer.SmallLeft_1_1 = lbPozycji.Text;
            lista.Footer.SmallLeft_2_1 = lbTotal.Text;

            string nrDoc;
            // The header shows the document type and name separated by a space.
            nrDoc = db.raldanex.dokumenty.Where(p => p.pid == pid).First().typ;
            nrDoc += " ";
            nrDoc += db.raldanex.dokumenty.Where(p => p.pid == pid).First().nazwa;
            lista.Header1.BigCenter1 = nrDoc;                        
            
            // Scans that match a line go to Selected, and unmatched ones go to NoEan.
            lista.engine.SelectedItem = Selected;
            lista.NoEan = NoEan;
            
            // The search by pole1 is only offered when the findPole1 option is on.
            if (Opcje.o.findPole1)
            {
                lista.CustomFiltr = CustomFiltr;
            }

            Laser.EnableLaser(lista, 1, true);
            
            Show();            
        }
        
        /// <summary>
        /// KeyPreview lets the form see keys first; Escape, or a scanner read that returns esc,
        /// leaves the form through Back.
        /// </summary>
        private void PozycjeDok_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult sr = Laser.IfScanerReading((int)e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || sr == Laser.ScanerResult.esc)
            {
                Back(null, null);
            }
        }

        /// <summary>
        /// Asks for a pole1 value. A line of this document with that value is handled like a scan
        /// of its code, an article with that value goes to NoEan, and otherwise a message names the
        /// missing value; the method returns true in every case.
        /// </summary>
        private bool CustomFiltr()
        {
            pozycjeRow r;

            Filtr f = new Filtr();            
            f.ShowDialog();
            if (!string.IsNullOrEmpty(f.filtr))
            {
                try
                {
                    r = db.raldanex.pozycje.Where(p => p.id == pid && p.pole1 == f.filtr).First();
                    
                    Selected(Convert.ToInt32(r.pid), ListEngine.WhoSeleckted.kodyKreskowe, r.ean);
                }
                catch
                {                    
                    try
                    {
                        string ean = db.GetValueSQL("SELECT ean FROM towary WHERE pole1 = '" + SqlText(f.filtr) + "'").ToString();
                        NoEan(ean);
                    }
                    catch
                    {
                        MessageBox.Show("Nie ma takiego towaru: " + f.filtr);
                    }
                }
                
            }            
            return true;
        }
    }
}
