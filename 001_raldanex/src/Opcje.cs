/*
 * Keeps every program option in the static o and moves it between memory and the konfig table by
 * field name, using reflection. Opcje(true) fills each Wartosci field from the last konfig row
 * whose opcja matches, then hands the line settings to ItemList. SaveOption writes one value back,
 * and Ustaw parses text into a field. Opcje(false) shows a menu of five buttons that open the
 * option pages. OpcjeStrona builds such a page from triples of field name, label tag and label
 * text, loads the values from o and saves them on close.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grid;

namespace raldanex
{
    /// <summary>
    /// The program's options: o holds them, loaded from the konfig table by Opcje(true) and written
    /// one by one by SaveOption (rows of typ 'toServer', which the server reads too). Opcje(false)
    /// is the settings menu.
    /// </summary>
    public class Opcje : Form
    {
        /// <summary>
        /// Each public field name is the opcja key in konfig, so renaming a field orphans its
        /// stored value; the initialisers are the values used when no row exists.
        /// </summary>
        public class Wartosci
        {
            public bool szybkie, skanujPole1, niePoberzKontrahentow, iloscWeEAN, blokujEan, wagowe, nieSklejaj, jmPomoc,
                sort1, noweBez, kasujZero, dzwiek, blokujObce, wibrator, tylkoMag, UsunZeroweKompletacje, noweWkompletacji,
                wyswietlPole1, ukryjIloscKompletacje, snKodDostawcy, findPole1, demo, dodatkowe;
            // The weight-code positions start as the server's settings do (its Dodatkowe tab sends them).
            public decimal ilosc = 1;
            public int trybRFID, freqRFRID, cena, cenaZak, port = 8080, timeout = 50, papier, drukarka, predkosc, ilePoPrzec,
                linia1 = 1, linia2 = 2, linia3, linia4, linia5, pozycjaStartuEan, pozycjaStopuEan, p2Kodu = 6, p1Wagi1 = 8,
                p2Wagi1 = 9, p1Wagi2 = 10, p2Wagi2 = 12, ostatniNumerDok;
            public string ip = "", pole1 = "", pole2 = "", pole3 = "", wymiary = "", sygnatura = "27", prefiks = "", sufix = "",
                dataInstalacji = "", terminal = "", klucz = "", znacznikKoncaEan = "", randomSN = "", sn2 = "",
                domyslnaNazwa = "", com = "", pincode = "";
        }

        /// <summary>
        /// Shared by every form; the static initialiser provides the defaults until Opcje(true)
        /// runs.
        /// </summary>
        public static Wartosci o = new Wartosci();
        public static bool isRFID;

        public Opcje()
        {
            InitializeComponent();
        }

        /// <summary>
        /// true: loads o from konfig, no screen; false: the settings menu.
        /// </summary>
        public Opcje(bool load)
        {
            if (load)
            {
                // Every public field is tried, but only fields with a non-null stored value
                // change.
                foreach (FieldInfo f in typeof(Wartosci).GetFields())
                {
                    // LastOrDefault means that when opcja rows are duplicated, the last one wins;
                    // this is the same row SaveOption would update.
                    var row = DB.db.raldanex.konfig.LastOrDefault(r => r.opcja == f.Name);
                    if (row == null || row.IswartoscNull()) continue;
                    Ustaw(f, row.wartosc);
                }
                // Must follow the loop so that ItemList gets the loaded line numbers rather than
                // the defaults 1, 2, 0, 0, 0.
                ItemList.SetLines(o.linia1, o.linia2, o.linia3, o.linia4, o.linia5);
                return;
            }
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);
        }

        /// <summary>
        /// Sets an option of o from its stored text; text that is no value of the field leaves it.
        /// </summary>
        public static void Ustaw(FieldInfo f, string value)
        {
            try
            {
                // Trimmed text is converted with the invariant culture, so decimals use a dot and
                // "1.5" sets ilosc to 1.5. Text such as "abc" for an int field throws and is
                // swallowed. Bool fields take "True" or "false" in any letter case.
                f.SetValue(o, Convert.ChangeType(value.Trim(), f.FieldType, CultureInfo.InvariantCulture));
            }
            catch { }
        }

        public static void SaveOption(string value, string name)
        {
            var konfig = DB.db.raldanex.konfig;
            // This is the same last-matching row that Opcje(true) reads; a missing row is created
            // so the option exists afterwards.
            var row = konfig.LastOrDefault(r => r.opcja == name);
            if (row == null)
            {
                row = konfig.NewkonfigRow();
                row.opcja = name;
                konfig.AddkonfigRow(row);
            }
            // Null is written as empty text; a string field reads that back as empty, while other
            // fields keep their current value.
            row.wartosc = value ?? "";
            row.typ = "toServer";
            DB.db.konfig.Update(row);
            // A new row keeps the dataset's negative pid; it is read back as the database numbered it.
            if (row.pid < 0) DB.db.konfig.Fill(konfig);
        }

        public static void SaveOption(bool value, string name)
        {
            // bool.ToString gives "True" or "False", which Ustaw reads back through
            // Convert.ChangeType.
            SaveOption(value.ToString(), name);
        }

        public static void SaveOption(int value, string name)
        {
            SaveOption(value.ToString(CultureInfo.InvariantCulture), name);
        }

        public static void SaveOption(decimal value, string name)
        {
            // Writing invariant text means a comma-decimal culture on the device does not change
            // what is stored and later parsed.
            SaveOption(value.ToString(CultureInfo.InvariantCulture), name);
        }

        void Otworz(Form f)
        {
            system.Sound("klawisz.wav");
            // Blocks until the page closes; only then are this menu's messages cleared.
            f.ShowDialog();
            system.ClearMessages(this);
        }

        void btSkanowanie_Click(object sender, EventArgs e) { Otworz(new Skanowanie1()); }
        void btTowary_Click(object sender, EventArgs e)
        {
            Otworz(new TowaryO());
            // Re-applies the line settings after the articles page closes, using the same call
            // Opcje(true) makes at load, so a changed linia1..linia5 reaches ItemList without a
            // restart.
            ItemList.SetLines(o.linia1, o.linia2, o.linia3, o.linia4, o.linia5);
        }
        void btSerwer_Click(object sender, EventArgs e) { Otworz(new Serwer()); }
        void btAktywacja_Click(object sender, EventArgs e) { Otworz(new Aktywacja()); }
        void btDrukarka_Click(object sender, EventArgs e) { Otworz(new Drukarka()); }

        void pcBack_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            Close();
        }

        void Opcje_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) pcBack_Click(null, null);
        }

        #region Designer
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbOpcje = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.png();
            this.btSkanowanie = new System.Windows.Forms.Label();
            this.btTowary = new System.Windows.Forms.Label();
            this.btSerwer = new System.Windows.Forms.Label();
            this.btAktywacja = new System.Windows.Forms.Label();
            this.btDrukarka = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.lbOpcje);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbOpcje
            // 
            this.lbOpcje.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbOpcje.ForeColor = System.Drawing.Color.White;
            this.lbOpcje.Location = new System.Drawing.Point(40, 10);
            this.lbOpcje.Name = "lbOpcje";
            this.lbOpcje.Size = new System.Drawing.Size(160, 20);
            this.lbOpcje.Tag = "lbSettings";
            this.lbOpcje.Text = "Opcje";
            this.lbOpcje.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pcBack
            // 
            this.pcBack.Image = Properties.Resources.left;
            this.pcBack.Location = new System.Drawing.Point(2, 4);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(32, 32);
            this.pcBack.Click += new System.EventHandler(this.pcBack_Click);
            Przycisk(this.btSkanowanie, "btSkanowanie", "btScanOptions", "Skanowanie", 48, this.btSkanowanie_Click);
            Przycisk(this.btTowary, "btTowary", "btArticlesOptions", "Towary", 103, this.btTowary_Click);
            Przycisk(this.btSerwer, "btSerwer", "btServerOptions", "Serwer", 158, this.btSerwer_Click);
            Przycisk(this.btAktywacja, "btAktywacja", "btActivation", "Aktywacja", 213, this.btAktywacja_Click);
            Przycisk(this.btDrukarka, "btDrukarka", "btPrinterOptions", "Drukarka", 268, this.btDrukarka_Click);
            // 
            // Opcje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Opcje";
            this.Tag = "Options";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Opcje_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Menu buttons are labels, 220x45 at x 10. Their y values of 48, 103, 158, 213 and 268
        /// step by 55, leaving a 10 px gap, and the last button ends at 313 inside the 320 px form.
        /// </summary>
        void Przycisk(System.Windows.Forms.Label l, string name, string tag, string text, int y, EventHandler click)
        {
            l.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            l.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            l.ForeColor = System.Drawing.Color.White;
            l.Location = new System.Drawing.Point(10, y);
            l.Name = name;
            l.Size = new System.Drawing.Size(220, 45);
            l.Tag = tag;
            l.Text = text;
            l.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            l.Click += click;
            this.Controls.Add(l);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbOpcje;
        private raldanex.png pcBack;
        private System.Windows.Forms.Label btSkanowanie;
        private System.Windows.Forms.Label btTowary;
        private System.Windows.Forms.Label btSerwer;
        private System.Windows.Forms.Label btAktywacja;
        private System.Windows.Forms.Label btDrukarka;
        #endregion
    }

    /// <summary>
    /// An options page (Skanowanie5, Towary2, Drukarka): one check box per yes/no option field
    /// of Opcje.o, a text box with the on-screen keyboard per other field, saved on Back or Escape.
    /// </summary>
    public class OpcjeStrona : Form
    {
        /// <summary>
        /// Parallel arrays: pola[i] is the Wartosci field, and pola_cb[i] is its png check box or
        /// myTextBox.
        /// </summary>
        FieldInfo[] pola;
        Control[] pola_cb;

        /// <param name="opcje">field name, label Tag, label text; three strings per option</param>
        protected OpcjeStrona(string tag, string tytulTag, string tytul, params string[] opcje)
        {
            // The first string of each triple must name a public Wartosci field; integer division
            // drops a trailing incomplete triple, so 16 strings give 5 options.
            pola = Enumerable.Range(0, opcje.Length / 3).Select(i => typeof(Opcje.Wartosci).GetField(opcje[3 * i])).ToArray();
            pola_cb = new Control[pola.Length];
            // A single non-bool field switches the whole page to the compact layout: 23 px rows, a
            // 116 px panel ending at y 158 and the keyboard below it. All-bool pages use 45 px
            // rows and a 278 px panel, with no keyboard.
            bool tekst = pola.Any(p => p.FieldType != typeof(bool));
            int krok = tekst ? 23 : 45;
            keyboard esKeyboard1 = new keyboard();
            Panel panel1 = new Panel(), panel2 = new Panel();
            panel1.BackColor = panel2.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            panel1.Size = new System.Drawing.Size(240, 40);
            panel2.Location = new System.Drawing.Point(0, 42);
            panel2.Size = new System.Drawing.Size(240, tekst ? 116 : 278);
            png pcBack = new png();
            pcBack.Image = Properties.Resources.left;
            pcBack.Location = new System.Drawing.Point(2, 4);
            pcBack.Name = "pcBack";
            pcBack.Size = new System.Drawing.Size(32, 32);
            pcBack.Click += new EventHandler(pcBack_Click);
            panel1.Controls.Add(pcBack);
            panel1.Controls.Add(Etykieta("lbTytul", tytulTag, tytul, 35, 10, 170, 11F));
            for (int i = 0; i < pola.Length; i++)
            {
                // For Drukarka's five text options the labels land at y 4, 27, 50, 73 and 96, and
                // are 130 px wide so the text boxes at x 135 fit beside them.
                panel2.Controls.Add(Etykieta("lb" + pola[i].Name, opcje[3 * i + 1], opcje[3 * i + 2], 5, tekst ? 4 + krok * i : 20 + 45 * i, tekst ? 130 : 190, 10F));
                if (pola[i].FieldType == typeof(bool))
                {
                    png cb = new png();
                    cb.CheckBoxIcon = true;
                    cb.Location = new System.Drawing.Point(200, 10 + krok * i);
                    cb.Name = "cb" + pola[i].Name;
                    cb.Size = new System.Drawing.Size(32, 32);
                    pola_cb[i] = cb;
                }
                else
                {
                    myTextBox tb = new myTextBox();
                    tb.Location = new System.Drawing.Point(135, 2 + krok * i);
                    tb.Name = "tb" + pola[i].Name;
                    tb.Size = new System.Drawing.Size(100, 21);
                    // tb is declared inside the loop, so each handler points the keyboard at its
                    // own text box.
                    tb.GotFocus += (s, e) => esKeyboard1.inputText = tb;
                    pola_cb[i] = tb;
                }
                panel2.Controls.Add(pola_cb[i]);
            }
            if (tekst)
            {
                esKeyboard1.Location = new System.Drawing.Point(0, 158);
                esKeyboard1.Size = new System.Drawing.Size(240, 162);
                this.Controls.Add(esKeyboard1);
            }
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(panel1);
            this.Controls.Add(panel2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Tag = tag;
            this.WindowState = FormWindowState.Maximized;
            this.KeyDown += new KeyEventHandler(OpcjeStrona_KeyDown);

            system.ScaleUp(true, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);
            // Values are filled in after scaling and label loading; non-bool values are shown as
            // invariant text, matching how Ustaw parses them back.
            for (int i = 0; i < pola.Length; i++)
            {
                object v = pola[i].GetValue(Opcje.o);
                if (v is bool) ((png)pola_cb[i]).SetCheckBox((bool)v);
                else pola_cb[i].Text = Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        static Label Etykieta(string name, string tag, string text, int x, int y, int w, float size)
        {
            Label l = new Label();
            l.Font = new System.Drawing.Font("Segoe UI", size, size > 10F ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            l.ForeColor = System.Drawing.Color.White;
            l.Location = new System.Drawing.Point(x, y);
            l.Name = name;
            l.Size = new System.Drawing.Size(w, 20);
            l.Tag = tag;
            l.Text = text;
            return l;
        }

        void pcBack_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < pola.Length; i++)
            {
                // Read as Opcje(true) reads it after a restart.
                string wartosc = pola_cb[i] is png ? ((png)pola_cb[i]).GetCheckBoxState().ToString() : pola_cb[i].Text.Trim();
                // Text that does not convert leaves o unchanged but is still stored, so the next
                // Opcje(true) also skips it.
                Opcje.Ustaw(pola[i], wartosc);
                Opcje.SaveOption(wartosc, pola[i].Name);
            }
            Close();
        }

        void OpcjeStrona_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape saves the values too, just like the back icon.
            if (e.KeyCode == Keys.Escape) pcBack_Click(null, null);
        }
    }
}
