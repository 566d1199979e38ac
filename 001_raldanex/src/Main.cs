/*
 * Sets up the application's start screen: a header with a version label and a forward arrow, plus
 * four tiles that open the main screens. The constructor only lays out the form and starts tmNext,
 * so the first tick does the slow startup work after the form can already show a wait cursor. That
 * tick opens the database, applies or saves the language labels and builds every sub-screen before
 * enabling the tiles. Each tile click then pumps messages until its screen sets its end flag. Two
 * hidden buttons seed or wipe document rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace raldanex
{
    public partial class Main : Form
    {
        public delegate void DReCaller();

        /// <summary>
        /// Called once at the end of startup, if set, after every screen object exists and all
        /// tiles are enabled.
        /// </summary>
        public static DReCaller ReCaller;
        public bool stop;
        public string dir;
        /// <summary>
        /// Set in the constructor before InitializeComponent, so other code can reach this instance
        /// through the static field.
        /// </summary>
        public static Main m;
        public Dodatkowe dodatkowe;
        public Towary towary;
        public Towar towar;
        public EdycjaTowaru edycjaTowaru;
        public Pozycja pozycja;
        public PozycjeDok pozycjeDok;
        public Dokument dokument;
        public Kompletacje kompletacje;
        public Sprawdzarka sprawdzarka;
        public Dokumenty dokumenty;
        public PozycjeKomplet pozycjeKomplet;
        public Opakowania opakowania;
        private Grid.DB db;

        public Main(string dir)
        {
            system.ClearMessages(this);
            m = this;
            this.dir = dir;
            InitializeComponent();
            new system();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            tmNext.Enabled = true;
        }

        private void tmNext_Tick(object sender, EventArgs e)
        {
            // Turned off first so the startup body runs only once; left running, it would fire
            // every 50 ms and rebuild every screen.
            tmNext.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            db = new Grid.DB(dir);
            db.nieKontrahe = Opcje.o.niePoberzKontrahentow;
            // If the database opens but its file is missing, the form still closes, with the
            // missing path appended to the msBrakBazy text.
            if (!db.OpenDB())
            {
                MessageBox.Show("error opening database");
                Close();
            }
            else if (!File.Exists(db.path))
            {
                MessageBox.Show(msBrakBazy.Text + db.path);
                Close();
            }
            else
            {
                new Opcje(true);
                List<Control> forms;
                // The first run writes all forms, plus this one, to the language XML; later runs
                // load labels from it into this form.
                if (!Grid.multilangwich.ExistXML())
                {
                    forms = system.GetAllForms();
                    forms.Add(this);
                    Grid.multilangwich.SaveAllForms(forms);
                }
                else
                {
                    Grid.multilangwich.LoadLabels(this);
                }
                string[] ver = system.AssemblyVersion.Split('.');
                lbVer.Text = lbVer.Text + ver[0] + "." + ver[1] + "." + ver[2] + "." + ver[3];
                Opcje.o.demo = license.IfDemo(null);
                pcNext.Visible = true;
                Laser.EnableLaser(null, 0, false);
                // Each tile is enabled only after the screen objects its handler uses are created,
                // so a tap cannot reach a null field.
                dodatkowe = new Dodatkowe(true);
                towar = new Towar(true);
                towary = new Towary(true);
                edycjaTowaru = new EdycjaTowaru(true);
                btTowary.Enabled = true;
                pozycja = new Pozycja(true);
                dokumenty = new Dokumenty(true);
                pozycjeDok = new PozycjeDok(true);
                dokument = new Dokument(true);
                btDokumenty.Enabled = true;
                kompletacje = new Kompletacje(true);
                pozycjeKomplet = new PozycjeKomplet(true);
                btKompletacja.Enabled = true;
                opakowania = new Opakowania(true);
                sprawdzarka = new Sprawdzarka(true);
                btSprawdzarka.Enabled = true;
                pcNext.Visible = true;
                pcNext.Refresh();
                // The icons inside the tiles are enabled separately; their Click events go to the
                // same handlers as the tiles.
                png2.Enabled = true;
                btTowary.Refresh();
                png1.Enabled = true;
                btDokumenty.Refresh();
                png3.Enabled = true;
                btKompletacja.Refresh();
                png4.Enabled = true;
                btSprawdzarka.Refresh();
                Cursor.Current = Cursors.Default;
                if (ReCaller != null)
                    ReCaller();
                ConverDB();
                Refresh();
            }
        }

        /// <summary>
        /// Inserts one document, takes max(pid) as its id, then adds textBox1's count of positions
        /// in one transaction; e.g. 3 gives ean "00","01","02" with quantities 3,2,1. Non-numeric
        /// text throws in Convert.ToInt32.
        /// </summary>
        private void test()
        {
            int rodzaj = 2;
            db.SqlCmd("insert into dokumenty (nazwa,typ,rodzaj,status,id_server) values('PZ','PZ'," + rodzaj + ",'false',0)");
            int idDok = Convert.ToInt32(db.GetValueSQL("select max(pid) from dokumenty"));
            int ile = Convert.ToInt32(textBox1.Text);
            using (SQLiteTransaction tr = Grid.DB.Conn.BeginTransaction())
            {
                using (SQLiteCommand cmd = new SQLiteCommand(Grid.DB.Conn))
                {
                    for (int i = 0; i < ile; i++)
                    {
                        // PadLeft only pads single digits; from 10 on the index is used as is.
                        string ean = i.ToString().PadLeft(2, '0');
                        string nazwa = "Pozycja Towar " + i.ToString().PadLeft(2, '0');
                        cmd.CommandText = "insert into pozycje (ean,nazwa,id,ilosc_gm,ilosc_skan,cena,status) values(@ean,@nazwa,@id,@ilosc,0,100,0)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@ean", ean);
                        cmd.Parameters.AddWithValue("@nazwa", nazwa);
                        cmd.Parameters.AddWithValue("@id", idDok);
                        cmd.Parameters.AddWithValue("@ilosc", ile - i);
                        cmd.ExecuteNonQuery();
                    }
                }
                tr.Commit();
            }
            // Reopens the connection with the same nieKontrahe setting used at startup.
            db.CloseDB();
            db.nieKontrahe = Opcje.o.niePoberzKontrahentow;
            db.OpenDB();
            MessageBox.Show("ok");
        }

        /// <summary>
        /// Main2 runs modally; if stop was set while it was open, the start screen closes too.
        /// </summary>
        private void pcNext_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            Main2 main2 = new Main2(true);
            main2.ShowDialog();
            if (stop)
                Close();
        }

        private void btTowary_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            // The tapped tile lets the pointer go first, or Mono keeps every tap of the screen
            // opened below for it.
            if (sender is Control tile) tile.Capture = false;
            // Set before Show1, so the articles screen opens in its database mode.
            towary.articlesDB = true;
            towary.Show1();
            towary.end = false;
            // Blocks this handler while still processing UI messages, until the opened screen sets
            // end to true; the leftover queue is then cleared.
            while (!towary.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            system.ClearMessages(this);
        }

        private void btDokumenty_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            if (sender is Control tile) tile.Capture = false;
            dokumenty.Show1();
            dokumenty.end = false;
            while (!dokumenty.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            system.ClearMessages(this);
        }

        private void btSprawdzarka_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            if (sender is Control tile) tile.Capture = false;
            sprawdzarka.Show1();
            sprawdzarka.end = false;
            while (!sprawdzarka.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            system.ClearMessages(this);
        }

        private void btKompletacja_Click(object sender, EventArgs e)
        {
            system.Sound("klawisz.wav");
            if (sender is Control tile) tile.Capture = false;
            kompletacje.Show1();
            kompletacje.end = false;
            while (!kompletacje.end)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
            system.ClearMessages(this);
        }

        /// <summary>
        /// Adds a configIP row only when none exists and the configured IP is not blank. The value
        /// is stored with a leading space. Update writes the row to the database and Fill reloads
        /// the table.
        /// </summary>
        private void ConverDB()
        {
            Grid.raldanexDataSet.konfigDataTable konfig = db.raldanex.konfig;
            if (konfig.Where(p => p.opcja == "configIP").Count() == 0 && Opcje.o.ip.Trim() != "")
            {
                Grid.raldanexDataSet.konfigRow row = db.raldanex.konfig.NewkonfigRow();
                row.opcja = "configIP";
                row.wartosc = " " + Opcje.o.ip;
                row.typ = "";
                db.raldanex.konfig.AddkonfigRow(row);
                db.konfig.Update(row);
                db.konfig.Fill(db.raldanex.konfig);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            test();
        }

        /// <summary>
        /// Deletes every position and document row, then reopens the database with the startup
        /// setting.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            db.SqlCmd("delete from pozycje");
            db.SqlCmd("delete from dokumenty");
            db.CloseDB();
            db.nieKontrahe = Opcje.o.niePoberzKontrahentow;
            db.OpenDB();
            MessageBox.Show("ok");
        }
    }
}
