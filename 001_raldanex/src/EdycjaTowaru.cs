/*
 * A form for adding or editing one product, either as a product-table row (towar) or as a document
 * line (pozycja), depending on articleDB. The caller sets pid, id, ean, articleDB and the row
 * fields, then calls Show1, which fills the text boxes and binds the scanner to the form. Save
 * validates the boxes and writes them into the row. For a new entry it adds the row to the dataset
 * table, updates the database through the adapter, removes the row again and reads back the new
 * pid. Both Save and the back button set end and hide the form. pcNext opens the shared
 * extra-fields form for pole2 and pole3 and waits for it in a message-pumping loop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Grid;
using System.Threading;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace raldanex
{
    public class EdycjaTowaru : System.Windows.Forms.Form
    {
        DB db = DB.db;
        /// <summary>
        /// pid selects the mode: 0 means a new entry, a positive value edits a product, and -1
        /// edits a document line. Save replaces 0 with the value from SetLastPid, and the back
        /// button resets it to 0.
        /// </summary>
        public int pid, id;
        /// <summary>
        /// A scanned code passed in by the caller. Show1 reads it in both modes, and Laser.CutEan
        /// may shorten it in place.
        /// </summary>
        public string ean;
        /// <summary>
        /// Used only when articleDB is true; Show1 creates a fresh row here for a new entry.
        /// </summary>
        public raldanexDataSet.towaryRow towar;
        /// <summary>
        /// Used only when articleDB is false; Show1 creates a fresh row here for a new entry.
        /// </summary>
        public raldanexDataSet.pozycjeRow pozycja;
        /// <summary>
        /// Set to true by Save and by the back button just before the form hides.
        /// </summary>
        public bool end;
        public bool articleDB;
        /// <summary>
        /// A shared form whose save flag and Pole2/Pole3 texts carry the extra fields between
        /// pcNext and Save.
        /// </summary>
        Dodatkowe dodatkowe = Main.m.dodatkowe;
        /// <summary>
        /// When true, a new product row also gets the default quantity that document lines get.
        /// </summary>
        public bool nowyTowarDoDokumentu = false;

        private raldanex.Listy.Lista list; // wskaznik na liste z ktorej towar jest dodany

        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbTytulModify;
        private System.Windows.Forms.Label etNazwa;
        private System.Windows.Forms.Label etKod;
        private System.Windows.Forms.Label etCena;
        private System.Windows.Forms.Label etIlosc;
        private System.Windows.Forms.Label lbTytulNew;
        private System.Windows.Forms.Label msPowtorzEan;
        private System.Windows.Forms.Label msPustyEan;
        private System.Windows.Forms.Label msPustaIlosc;
        private System.Windows.Forms.Label lbPole1;

        private png pcBack;
        private png pcNext;

        private myTextBox tbEan;
        private myTextBox tbNazwa;
        private myTextBox tbIlosc;
        private myTextBox tbCena;
        private myTextBox tbPole1;

        private keyboard esKeyboard1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public EdycjaTowaru()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The bool argument only selects this constructor; its value is not read. Unlike the
        /// parameterless constructor, this one also scales, colours and translates the form.
        /// </summary>
        public EdycjaTowaru(bool nic)
        {
            system.ClearMessages(this);
           
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            system.ScaleUp(false, this);
            system.MakeColor(this);

            multilangwich.LoadLabels(this);

            // Enter on the on-screen keyboard is the path by which Save runs.
            this.esKeyboard1.EnterPress = new raldanex.keyboard.DEnterPress(this.Save);
        }

        /// <summary>
        /// A scan goes into Pole1 when that box has focus, otherwise into the code box. If CutEan
        /// recognises a weight code, the box gets the shortened code and the quantity box gets the
        /// weight.
        /// </summary>
        public void GetEan(string ean)
        {
            if (tbPole1.Focused)
            {
                this.tbPole1.Text = ean;
                system.Sound("true.wav");
            }
            else
            {
                // The code box is filled before the cut, so an uncut code stays as scanned.
                this.tbEan.Text = ean;
                if (Laser.CutEan(ref ean))
                {
                    this.tbEan.Text = ean;
                    this.tbIlosc.Text = Laser.GetWeight(ean); ;
                    system.FormatDecimal(tbIlosc);
                }
                system.Sound("true.wav");
            }
        }

        public void Show1(raldanex.Listy.Lista list)
        {
            this.list = list;

            this.tbCena.Text = "";
            this.tbEan.Text = "";
            this.tbNazwa.Text = "";
            this.tbIlosc.Text = "";
            tbIlosc.Enabled = true;
            this.lbTytulNew.Visible = true;
            lbPole1.Text = raldanex.Opcje.o.pole1;
            // Extra fields from an earlier entry are not written unless the extra-fields form is
            // saved again for this one.
            dodatkowe.save = false;

            Laser.EnableLaser(this, 5, true);

            if (pid > 0 || pid == -1) // edycja towaru // -1 => edycja pozycji
            {
                pcNext.Visible = true;
                lbTytulNew.Visible = false;
                lbTytulModify.Visible = true;

                this.tbEan.Text = articleDB ? towar.ean : pozycja.ean;
                this.tbNazwa.Text = articleDB ? towar.nazwa : pozycja.nazwa;

                if (articleDB)
                    this.tbIlosc.Text = towar.Isilosc_gmNull() ? "" : towar.ilosc_gm.ToString();
                else
                    this.tbIlosc.Text = pozycja.Isilosc_gmNull() ? "" : pozycja.ilosc_gm.ToString();

                // This reads the ean field set by the caller, not the row's stored code, so a
                // weight scan can override the stored quantity.
                if (Laser.CutEan(ref ean))
                {
                    this.tbIlosc.Text = Laser.GetWeight(ean); ;
                    system.FormatDecimal(tbIlosc);
                }

                if (articleDB)
                    this.tbCena.Text = towar.IscenaNull() ? "" : towar.cena.ToString();
                else
                    this.tbCena.Text = pozycja.IscenaNull() ? "" : pozycja.cena.ToString();

                tbPole1.Text = articleDB ? towar.pole1 : pozycja.pole1;
                // A comma decimal with an optional minus, 1 to 6 integer digits and 1 to 5
                // fraction digits, gets a dot instead. For example "-12,5" becomes "-12.5", while
                // "1234567,1" is left as it is.
                if (System.Text.RegularExpressions.Regex.IsMatch(tbPole1.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                    tbPole1.Text = tbPole1.Text.Replace(',', '.');

            }
            else // nowy towar
            {
                pcNext.Visible = false;
                lbTytulModify.Visible = false;
                tbPole1.Text = "";

                // The default quantity from the options applies to new lines, and to new products
                // only when nowyTowarDoDokumentu is set.
                if (!articleDB || nowyTowarDoDokumentu)
                    this.tbIlosc.Text = raldanex.Opcje.o.ilosc.ToString();
                if (ean != null)
                {
                    this.tbEan.Text = ean;
                    if (Laser.CutEan(ref ean))
                    {
                        this.tbEan.Text = ean;
                        this.tbIlosc.Text = Laser.GetWeight(ean); ;
                        system.FormatDecimal(tbIlosc);
                    }
                }
                this.tbNazwa.Text = raldanex.Opcje.o.domyslnaNazwa;
                // The new row is only created here; Save adds it to its table.
                if (articleDB)
                    towar = db.raldanex.towary.NewtowaryRow();
                else
                    pozycja = db.raldanex.pozycje.NewpozycjeRow();
            }

            system.FormatDecimal(tbIlosc);

            // A line starts on the quantity box. A product starts on the code box when the code is
            // empty, otherwise on the name box.
            if (!articleDB)
            {
                tbIlosc.Focus();
                tbIlosc.SelectAll();
            }
            else
            {
                if (tbEan.Text == "")
                    tbEan.Focus();
                else
                    tbNazwa.Focus();
            }
            Show();
        }

        private void Save()
        {
            // Quantity is required only for document lines; for products an empty box stores null.
            if (!articleDB && String.IsNullOrEmpty(tbIlosc.Text))
            {
                MessageBox.Show(msPustaIlosc.Text);
                return;
            }

            if (string.IsNullOrEmpty(tbEan.Text))
            {
                MessageBox.Show(msPustyEan.Text);
                return;
            }

            string newEan = tbEan.Text;
            // Typed codes are cut the same way as scanned ones, and the weight overwrites the
            // quantity.
            if (Laser.CutEan(ref newEan))
            {
                this.tbIlosc.Text = Laser.GetWeight(newEan); ;
                system.FormatDecimal(tbIlosc);
            }

            this.tbEan.Text = newEan;

            if (articleDB)
            {
                towar.ean = newEan;
                towar.mnoznik = 1;
            }
            else
                pozycja.ean = newEan;

            // Quotes are doubled before the code goes into the query. Any match rejects a new
            // entry. An edit is rejected only when a row with a different pid has the code, so
            // editing pid 7 with a code held only by row 7 passes.
            if (articleDB && tbEan.Text.Trim() != "")
            {
                string safeEan = tbEan.Text.Trim().Replace("'", "''");
                DataTable dt = DB.db.GetDTFromDB("SELECT * FROM towary WHERE ean = '" + safeEan + "'");
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (pid == 0)
                    {
                        MessageBox.Show(this.msPowtorzEan.Text);
                        return;
                    }

                    if (dt.Select("ean = '" + safeEan + "' AND pid <> " + pid).Count() > 0)
                    {
                        MessageBox.Show(this.msPowtorzEan.Text);
                        return;
                    }
                }
            }

            // The same comma-to-dot rule as in Show1, applied to the text the user typed.
            if (System.Text.RegularExpressions.Regex.IsMatch(this.tbPole1.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                this.tbPole1.Text = this.tbPole1.Text.Replace(',','.');


            // A new entry's pole2 and pole3 start empty; an edited one keeps its own. Both are
            // replaced only when the extra-fields form asked to save them.
            if (articleDB)
            {
                towar.nazwa = this.tbNazwa.Text;
                towar.pole1 = this.tbPole1.Text;
                if (pid == 0) towar.pole2 = towar.pole3 = "";
            }
            else
            {
                pozycja.nazwa = this.tbNazwa.Text;
                pozycja.pole1 = this.tbPole1.Text;
                if (pid == 0) pozycja.pole2 = pozycja.pole3 = "";
            }


            // The save flag is set by the extra-fields form, so pole2 and pole3 change only after
            // it was opened and saved.
            if (dodatkowe.save)
            {
                if (articleDB)
                {
                    towar.pole2 = dodatkowe.Pole2.Text;
                    towar.pole3 = dodatkowe.Pole3.Text;
                }
                else
                {
                    pozycja.pole2 = dodatkowe.Pole2.Text;
                    pozycja.pole3 = dodatkowe.Pole3.Text;
                }
            }

            // An empty box becomes null. Otherwise Convert.ToDecimal reads the text in the current
            // culture and throws on text it cannot parse.
            if (tbIlosc.Text.Trim() == "")
            {
                if (articleDB)
                    towar.Setilosc_gmNull();
                else
                    pozycja.Setilosc_gmNull();
            }
            else
            {
                if (articleDB)
                    towar.ilosc_gm = Convert.ToDecimal(tbIlosc.Text);
                else
                    pozycja.ilosc_gm = Convert.ToDecimal(tbIlosc.Text);
            }

            if (tbCena.Text.Trim() == "")
            {
                if (articleDB)
                    towar.SetcenaNull();
                else
                    pozycja.SetcenaNull();
            }
            else
            {
                if (articleDB)
                    towar.cena = Convert.ToDecimal(tbCena.Text);
                else
                    pozycja.cena = Convert.ToDecimal(tbCena.Text);
            }

            // Edited rows were changed in place above and are not written to the database here.
            if (pid == 0) // nowy towar
            {
                if (articleDB)
                {
                    towar.id = id;
                    towar.status = 1;
                    db.raldanex.towary.AddtowaryRow(towar);
                    // After the adapter writes the row, the row is removed from the in-memory
                    // table, and the new pid is then taken from SetLastPid.
                    db.towary.Update(towar);
                    // Only the product path raises the list's row count, and only when a list was
                    // passed to Show1.
                    if (list != null) list.engine.grid.itemList.countDB++;
                    db.raldanex.towary.RemovetowaryRow(towar);
                    pid = db.SetLastPid(db.raldanex.towary);
                }
                else
                {
                    pozycja.id = id;
                    pozycja.status = 1;
                    db.raldanex.pozycje.AddpozycjeRow(pozycja);
                    db.pozycje.Update(pozycja);
                    db.raldanex.pozycje.RemovepozycjeRow(pozycja);
                    pid = db.SetLastPid(db.raldanex.pozycje);
                }
            }

            end = true;
            // The scanner is released from this form before it hides.
            Laser.EnableLaser(null, 0, true);
            Hide();
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            // pid 0 tells the caller that nothing was saved.
            pid = 0; // 0 => brak wpisu

            // CancelEdit rolls back edits still pending on the row.
            if (articleDB)
                towar.CancelEdit();
            else
                pozycja.CancelEdit();

            end = true;
            Laser.EnableLaser(null, 0, true);
            Hide();
        }

        private void tbEan_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbEan;
        }

        private void tbNazwa_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbNazwa;
        }

        private void tbIlosc_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbIlosc;
        }

        private void tbCena_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbCena;
        }

        private void pcNext_Click(object sender, EventArgs e)
        {

            // Reading a typed-dataset column that holds DBNull throws, and the catch then shows
            // both extra fields empty.
            try
            {
                if (articleDB)
                {
                    dodatkowe.Pole2.Text = towar.pole2;
                    dodatkowe.Pole3.Text = towar.pole3;
                }
                else
                {
                   dodatkowe.Pole2.Text = pozycja.pole2;
                   dodatkowe.Pole3.Text = pozycja.pole3;
                }
            }
            catch
            {
                if (articleDB)
                {
                    this.dodatkowe.Pole2.Text = "";
                    this.dodatkowe.Pole3.Text = "";
                }
                else
                {
                    this.dodatkowe.Pole2.Text = "";
                    this.dodatkowe.Pole3.Text = "";
                }
            }

            // The extra-fields form sets end when it closes. This loop sleeps and pumps messages
            // until then, so this form stays responsive while it waits.
            dodatkowe.end = false;
            dodatkowe.Show1();

            while (!dodatkowe.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            // Messages queued while the extra-fields form was open are dropped, and the laser is
            // bound to this form again.
            system.ClearMessages(this);
            Laser.EnableLaser(this, 5, true);
        }

        private void tbPole1_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbPole1;
        }

        /// <summary>
        /// With KeyPreview on, Escape, or the scanner's esc result, acts like the back button.
        /// </summary>
        private void Towar_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Laser.ScanerResult res = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == System.Windows.Forms.Keys.Escape || res == Laser.ScanerResult.esc)
                pcBack_Click(null, null);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdycjaTowaru));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytulModify = new System.Windows.Forms.Label();
            this.pcBack = new png();
            this.pcNext = new png();
            this.lbTytulNew = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbPole1 = new System.Windows.Forms.Label();
            this.tbPole1 = new myTextBox();
            this.etCena = new System.Windows.Forms.Label();
            this.tbCena = new myTextBox();
            this.etIlosc = new System.Windows.Forms.Label();
            this.etKod = new System.Windows.Forms.Label();
            this.etNazwa = new System.Windows.Forms.Label();
            this.tbIlosc = new myTextBox();
            this.tbNazwa = new myTextBox();
            this.tbEan = new myTextBox();
            this.msPowtorzEan = new System.Windows.Forms.Label();
            this.msPustyEan = new System.Windows.Forms.Label();
            this.msPustaIlosc = new System.Windows.Forms.Label();
            this.esKeyboard1 = new keyboard();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.lbTytulModify);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Controls.Add(this.pcNext);
            this.panel1.Controls.Add(this.lbTytulNew);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbTytulModify
            // 
            this.lbTytulModify.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTytulModify.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytulModify.ForeColor = System.Drawing.Color.White;
            this.lbTytulModify.Location = new System.Drawing.Point(61, 10);
            this.lbTytulModify.Name = "lbTytulModify";
            this.lbTytulModify.Size = new System.Drawing.Size(118, 20);
            this.lbTytulModify.Tag = "lbEditItem";
            this.lbTytulModify.Text = "Edycja pozycji";
            this.lbTytulModify.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pcBack
            // 
            this.pcBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pcBack.Image = ((System.Drawing.Image)(resources.GetObject("pcBack.Image")));
            this.pcBack.Location = new System.Drawing.Point(2, 2);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(32, 32);
            this.pcBack.Click += new System.EventHandler(this.pcBack_Click);
            // 
            // pcNext
            // 
            this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
            this.pcNext.Location = new System.Drawing.Point(206, 2);
            this.pcNext.Name = "pcNext";
            this.pcNext.Size = new System.Drawing.Size(32, 32);
            this.pcNext.Click += new System.EventHandler(this.pcNext_Click);
            // 
            // lbTytulNew
            // 
            this.lbTytulNew.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTytulNew.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytulNew.ForeColor = System.Drawing.Color.White;
            this.lbTytulNew.Location = new System.Drawing.Point(61, 10);
            this.lbTytulNew.Name = "lbTytulNew";
            this.lbTytulNew.Size = new System.Drawing.Size(118, 20);
            this.lbTytulNew.Tag = "lbNewArticle";
            this.lbTytulNew.Text = "Nowy towar";
            this.lbTytulNew.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel2.Controls.Add(this.lbPole1);
            this.panel2.Controls.Add(this.tbPole1);
            this.panel2.Controls.Add(this.etCena);
            this.panel2.Controls.Add(this.tbCena);
            this.panel2.Controls.Add(this.etIlosc);
            this.panel2.Controls.Add(this.etKod);
            this.panel2.Controls.Add(this.etNazwa);
            this.panel2.Controls.Add(this.tbIlosc);
            this.panel2.Controls.Add(this.tbNazwa);
            this.panel2.Controls.Add(this.tbEan);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 119);
            // 
            // lbPole1
            // 
            this.lbPole1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPole1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.lbPole1.ForeColor = System.Drawing.Color.White;
            this.lbPole1.Location = new System.Drawing.Point(5, 90);
            this.lbPole1.Name = "lbPole1";
            this.lbPole1.Size = new System.Drawing.Size(45, 20);
            this.lbPole1.Tag = "";
            this.lbPole1.Text = "Pole1:";
            // 
            // tbPole1
            // 
            this.tbPole1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tbPole1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbPole1.Location = new System.Drawing.Point(54, 89);
            this.tbPole1.MaxLength = 50;
            this.tbPole1.Name = "tbPole1";
            this.tbPole1.Size = new System.Drawing.Size(180, 20);
            this.tbPole1.TabIndex = 15;
            this.tbPole1.GotFocus += new System.EventHandler(this.tbPole1_GotFocus);
            // 
            // etCena
            // 
            this.etCena.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.etCena.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.etCena.ForeColor = System.Drawing.Color.White;
            this.etCena.Location = new System.Drawing.Point(123, 64);
            this.etCena.Name = "etCena";
            this.etCena.Size = new System.Drawing.Size(45, 20);
            this.etCena.Tag = "lbPrice";
            this.etCena.Text = "Cena:";
            // 
            // tbCena
            // 
            this.tbCena.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbCena.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbCena.Location = new System.Drawing.Point(168, 61);
            this.tbCena.MaxLength = 6;
            this.tbCena.myAfterComma = 2;
            this.tbCena.myCommaAllowed = true;
            this.tbCena.myOnlyDigit = true;
            this.tbCena.Name = "tbCena";
            this.tbCena.Size = new System.Drawing.Size(66, 20);
            this.tbCena.TabIndex = 10;
            this.tbCena.GotFocus += new System.EventHandler(this.tbCena_GotFocus);
            // 
            // etIlosc
            // 
            this.etIlosc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.etIlosc.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.etIlosc.ForeColor = System.Drawing.Color.White;
            this.etIlosc.Location = new System.Drawing.Point(5, 64);
            this.etIlosc.Name = "etIlosc";
            this.etIlosc.Size = new System.Drawing.Size(40, 20);
            this.etIlosc.Tag = "lbQty";
            this.etIlosc.Text = "Ilość:";
            // 
            // etKod
            // 
            this.etKod.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.etKod.ForeColor = System.Drawing.Color.White;
            this.etKod.Location = new System.Drawing.Point(5, 10);
            this.etKod.Name = "etKod";
            this.etKod.Size = new System.Drawing.Size(48, 20);
            this.etKod.Tag = "lbBarcode";
            this.etKod.Text = "Kod:";
            // 
            // etNazwa
            // 
            this.etNazwa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.etNazwa.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.etNazwa.ForeColor = System.Drawing.Color.White;
            this.etNazwa.Location = new System.Drawing.Point(5, 34);
            this.etNazwa.Name = "etNazwa";
            this.etNazwa.Size = new System.Drawing.Size(45, 20);
            this.etNazwa.Tag = "lbName";
            this.etNazwa.Text = "Nazwa:";
            // 
            // tbIlosc
            // 
            this.tbIlosc.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbIlosc.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbIlosc.Location = new System.Drawing.Point(54, 61);
            this.tbIlosc.MaxLength = 6;
            this.tbIlosc.myOnlyDigit = true;
            this.tbIlosc.Name = "tbIlosc";
            this.tbIlosc.Size = new System.Drawing.Size(53, 20);
            this.tbIlosc.TabIndex = 3;
            this.tbIlosc.GotFocus += new System.EventHandler(this.tbIlosc_GotFocus);
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbNazwa.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbNazwa.Location = new System.Drawing.Point(54, 34);
            this.tbNazwa.MaxLength = 50;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(180, 20);
            this.tbNazwa.TabIndex = 2;
            this.tbNazwa.GotFocus += new System.EventHandler(this.tbNazwa_GotFocus);
            // 
            // tbEan
            // 
            this.tbEan.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbEan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbEan.Location = new System.Drawing.Point(54, 8);
            this.tbEan.MaxLength = 50;
            this.tbEan.Name = "tbEan";
            this.tbEan.Size = new System.Drawing.Size(180, 20);
            this.tbEan.TabIndex = 0;
            this.tbEan.GotFocus += new System.EventHandler(this.tbEan_GotFocus);
            // 
            // msPowtorzEan
            // 
            this.msPowtorzEan.Location = new System.Drawing.Point(168, 218);
            this.msPowtorzEan.Name = "msPowtorzEan";
            this.msPowtorzEan.Size = new System.Drawing.Size(10, 20);
            this.msPowtorzEan.Tag = "msEanReapeted";
            this.msPowtorzEan.Text = "Powtórzony kod";
            this.msPowtorzEan.Visible = false;
            // 
            // msPustyEan
            // 
            this.msPustyEan.Location = new System.Drawing.Point(206, 187);
            this.msPustyEan.Name = "msPustyEan";
            this.msPustyEan.Size = new System.Drawing.Size(10, 20);
            this.msPustyEan.Tag = "msEmptyEan";
            this.msPustyEan.Text = "Uzupełnij kod";
            this.msPustyEan.Visible = false;
            // 
            // msPustaIlosc
            // 
            this.msPustaIlosc.Location = new System.Drawing.Point(134, 187);
            this.msPustaIlosc.Name = "msPustaIlosc";
            this.msPustaIlosc.Size = new System.Drawing.Size(10, 20);
            this.msPustaIlosc.Tag = "msEmptyQty";
            this.msPustaIlosc.Text = "Uzupełnij ilość";
            this.msPustaIlosc.Visible = false;
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 7;
            // 
            // EdycjaTowaru
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.msPustaIlosc);
            this.Controls.Add(this.msPustyEan);
            this.Controls.Add(this.msPowtorzEan);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "EdycjaTowaru";
            this.Tag = "EditArticle";
            this.Text = "Item";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Towar_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
