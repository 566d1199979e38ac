/*
 * Looks up a product by a scanned or typed code, or by part of its name, and opens the matching
 * product view, a filtered product list or a new-product dialog. The keyboard's Enter callback and
 * the scanner feed the text to Enter, which passes new non-blank text to GetEan. GetEan loops
 * through lookups: exact ean, a one-time extra-barcode retry, the optional pole1 column, then a
 * name search for non-numeric text. Other forms are shown while GetEan polls their end flags with
 * DoEvents. The back icon or Escape resets state and hides the form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Text.RegularExpressions;
using Grid;

namespace raldanex
{
    public partial class Sprawdzarka : Form
    {
        DB db = DB.db;
        public Sprawdzarka()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one creates itemList and wires the keyboard's
        /// Enter callback, both of which Enter and GetEan depend on.
        /// </summary>
        public Sprawdzarka(bool nic)
        {
            system.ClearMessages(this);
            InitializeComponent();
            // Scaling, colouring and label loading run after InitializeComponent because they work
            // on the controls it creates.
            system.ScaleUp(false, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);

            itemList = new ItemList();
            esKeyboard1.EnterPress = Enter;
        }
        public void Show1()
        {
            // Each time the form is shown, scanning is re-enabled for it, the field is emptied and
            // any red error colour is reset.
            Laser.EnableLaser(this, 2, true);

            tbEan.Focus();
            tbEan.Text = "";
            tbEan.BackColor = def.colorFore;
            this.Show();
        }
        private void Enter()
        {
            if (tbEan.Text.Trim() == "")
                return;
            // Repeating the last looked-up text does nothing; for example, entering "590" twice in
            // a row runs only one lookup.
            if (oldEan == tbEan.Text)
                return;
            oldEan = tbEan.Text;
            GetEan(tbEan.Text);
        }
        private void pcBack_Click_1(object sender, EventArgs e)
        {
            // Clearing oldEan lets the same code be looked up again after the form is reopened.
            oldEan = "";
            Laser.EnableLaser(null, 0, true);
            tmRed.Enabled = false;
            end = true;
            this.Hide();
        }
        private void tbPole1_GotFocus(object sender, EventArgs e)
        {
            // Points the on-screen keyboard at the code field while it has focus.
            esKeyboard1.inputText = tbEan;
        }
        private static string EscapeSql(string value)
        {
            // Doubles single quotes so the value can sit inside an SQL string literal, turning
            // O'Brien into O''Brien; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
        public void GetEan(string ean)
        {
            // dorozrobienia marks that more than one product matched, and wIndeksie limits the
            // extra-barcode retry to once per code.
            bool dorozrobienia = false;
            int i = 0;
            int pid = 0;
            bool wIndeksie = false;
            Laser.CutEan(ref ean);
            tbEan.Text = ean;
            // The loop reruns the lookup after an extra-barcode remap, after a new product is
            // created, or when the product view hands back a new ean. It ends only through break
            // or return.
            while (true)
            {
                try
                {
                    DataTable reader = db.GetDTFromDB("SELECT * FROM towary WHERE (ean = '" + EscapeSql(ean) + "')");
                    if (reader.Rows.Count == 0)
                    {
                        // FindExtraBarcode may rewrite ean, and continue then queries again with
                        // the new value.
                        bool ex = Laser.FindExtraBarcode(ref ean);
                        if (ex && ean != "" && !wIndeksie)
                        {
                            wIndeksie = true;
                            continue;
                        }
                        if (Opcje.o.skanujPole1)
                        {
                            reader = db.GetDTFromDB("SELECT * FROM towary WHERE (pole1 = '" + EscapeSql(ean) + "')");
                            if (reader.Rows.Count == 0)
                            {
                                // Any exception in this block, including these throws, falls
                                // through to the name search below.
                                throw new Exception();
                            }
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }
                    // A single match is cached in db.raldanex.towary unless its pid is already
                    // present there. Several matches, including from pole1, go to the product
                    // list.
                    if (reader.Rows.Count == 1)
                    {
                        pid = Convert.ToInt32(reader.Rows[0]["pid"]);
                        if (db.raldanex.towary.Where(q => q.pid == pid).Count() == 0)
                            db.raldanex.towary.AddtowaryRow(itemList.CreateRowTowary(reader.Rows[0]));
                    }
                    else
                        dorozrobienia = true;
                }
                catch
                {
                    try
                    {
                        // Text of only digits, 1 to 50 of them, skips the name search. "12345"
                        // goes straight to not-found handling, while "mleko" searches names
                        // containing it.
                        Regex rEan = new Regex(@"^[0-9]{1,50}$");
                        if (rEan.IsMatch(ean))
                        {
                            throw new Exception();
                        }

                        DataTable reader = db.GetDTFromDB("SELECT * FROM towary WHERE (nazwa LIKE '%" + EscapeSql(ean) + "%')");
                        if (reader.Rows.Count == 0)
                        {
                            throw new Exception();
                        }
                        if (reader.Rows.Count == 1)
                        {
                            pid = Convert.ToInt32(reader.Rows[0]["pid"]);
                            try{
                                // Errors from adding the row are ignored here, because this path
                                // doesn't check first whether the pid is already cached.
                                db.raldanex.towary.AddtowaryRow(itemList.CreateRowTowary(reader.Rows[0]));
                            }
                            catch { }
                        }
                        else
                            dorozrobienia = true;
                    }
                    catch
                    {
                        system.Sound("false.wav");

                        tbEan.BackColor = Color.Red;
                        // tmRed_Tick clears the red colour after about one second.
                        tmRed.Enabled = true;

                        i = 0;
                        try
                        {
                            i = Convert.ToInt32(Grid.DB.db.GetValueSQL("SELECT COUNT(pid) FROM towary"));
                        }
                        catch { }

                        // In demo mode with more than 15 products, the dialog isn't offered. If
                        // the count fails, i stays 0.
                        if (license.IfDemo(null) && i > 15)
                            return;
                        int kwzDef = 0;
                        try
                        {
                            // Uses the pid of the first dokumenty row with rodzaj 1, or 0 if there
                            // is none or the query fails.
                            kwzDef = Convert.ToInt32(Grid.DB.db.raldanex.dokumenty.Where(p => p.rodzaj == 1).First().pid);
                        }
                        catch { }
                        Nowy nowy = new Nowy(ean, kwzDef, null, false);
                        nowy.ShowDialog();
                        Laser.EnableLaser(this, 2, true);
                        // If a product was created, the loop repeats the lookup with the same ean.
                        if (nowy.pid > 0)
                        {
                            continue;
                        }
                        else
                            return;
                    }
                }
                if (dorozrobienia)
                {
                    //jest tych artykulow wiecej, poszukaj w tablicy
                    Main.m.towary.articlesDB = true;
                    Main.m.towary.end = false;
                    Main.m.towary.filtr = ean;
                    Main.m.towary.mustEscape = true;

                    Main.m.towary.Show1();
                    // This polling wait keeps messages flowing while the list form stays open.
                    while (Main.m.towary.end == false)
                    {
                        Thread.Sleep(1);
                        Application.DoEvents();
                    }
                    Laser.EnableLaser(this, 2, true);
                    return;
                }
                //znaleziono artykul
                system.Sound("true.wav");

                Towar towar2 = Main.m.towar;
                towar2.pid = pid;
                towar2.Show1();
                towar2.end = false;
                while (towar2.end == false)
                {
                    Thread.Sleep(1);
                    Application.DoEvents();
                }
                // An empty ean from the product view ends the loop. Otherwise the new code is
                // trimmed and looked up, with the extra-barcode retry allowed again.
                if (string.IsNullOrEmpty(towar2.ean))
                {
                    break;
                }
                else
                {
                    ean = towar2.ean;
                    Laser.CutEan(ref ean);
                    wIndeksie = false;
                    continue;
                }
            }
            Laser.EnableLaser(this, 2, true);
        }
        private string oldEan;
        public bool end = false;
        ItemList itemList;
        private void tmRed_Tick(object sender, EventArgs e)
        {
            // The timer disables itself, so each error flash ticks only once.
            tmRed.Enabled = false;
            tbEan.BackColor = def.colorFore;
        }
        private void Sprawdzarka_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult b = Laser.IfScanerReading(e.KeyValue, false);
            // Either the Escape key or a scanner escape result acts like the back icon.
            if (e.KeyCode == Keys.Escape || b == Laser.ScanerResult.esc)
            {
                pcBack_Click_1(null, null);
                return;
            }
        }

    }
}
