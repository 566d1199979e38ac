/*
 * Lets the user attach the code passed in (ean) to an article, either one picked from the full
 * list, one picked from articles with a blank code, or a new one made in the edit form. Each pick
 * handler opens another form, hides this one and pumps messages until that form sets end, then
 * copies that form's pid into the public pid field and closes. If the user cancels, pid stays at
 * 0.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static Grid.DB;
using System.Linq;
using Grid;

namespace raldanex
{
    public partial class CoPokazac : Form
    {
        /// <summary>
        /// Wybrany towar.
        /// </summary>
        public Int32 pid;
        /// <summary>
        /// The code to attach: ZmienEan writes it onto the chosen article, and btZalozNowy_Click
        /// passes it to the edit form.
        /// </summary>
        private string ean;
        /// <summary>
        /// Passed to the edit form as its id when a new article is created.
        /// </summary>
        private Int32 pid_bazy_tow;
        private raldanex.Listy.Lista lista;

        public CoPokazac(string ean, Int32 pid_bazy_tow, raldanex.Listy.Lista lista, bool noweOkno)
        {
            this.ean = ean;
            this.pid_bazy_tow = pid_bazy_tow;
            this.lista = lista;
            this.noweOkno = noweOkno;
            system.ClearMessages(this);
            InitializeComponent();
            // ScaleUp, MakeColor and LoadLabels run after InitializeComponent so the controls it
            // creates already exist.
            system.ScaleUp(false, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);
        }

        private void Towar_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult scanerResult = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || scanerResult == Laser.ScanerResult.esc)
                Close();
        }

        /// <summary>
        /// Both pick handlers set this to true before reading it, so each opens its own Towary
        /// window and closes it when done.
        /// </summary>
        bool noweOkno;
        private void btWszystkie_Click(object sender, EventArgs e)
        {
            noweOkno = true;
            Towary towary;
            if (noweOkno)
                towary = new Towary(true);
            else
                towary = Main.m.towary;

            towary.onlySelect = true;
            towary.articlesDB = true;
            towary.Show1();

            // end is reset after Show1, and the loop below waits for the Towary form to set it
            // back to true.
            towary.end = false;
            towary.Refresh();
            

            Hide();
            // Sleep(1) with DoEvents keeps the message loop running, so the Towary form stays
            // usable while this method blocks. Without DoEvents the loop would freeze the UI.
            while (!towary.end)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents();
            }

            // Only a positive pid counts as a choice and gets the code. The pid is copied either
            // way.
            if (towary.pid > 0)
                ZmienEan(towary.pid);

            pid = towary.pid;


            if (noweOkno)
                towary.Close();


            Close();
        }

        private void btBezKodu_Click(object sender, EventArgs e)
        {
            noweOkno = true;
            Towary towary;
            if (noweOkno)
                towary = new Towary(true);
            else
                towary = Main.m.towary;

            towary.onlySelect = true;
            towary.articlesDB = true;
            // CustomFiltr keeps only rows whose ean is blank after trimming.
            towary.MyCustomFiltr = CustomFiltr;
            towary.filtr = "empty ean";
            towary.Show1();
            Hide();
            towary.end = false;
            while (!towary.end)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents();
            }

            // The filter is cleared once the choice is made.
            towary.MyCustomFiltr = null;
            towary.filtr = null;

            if (towary.pid > 0)
                ZmienEan(towary.pid);

            pid = towary.pid;


            if (noweOkno)
                towary.Close();

            Close();
        }

        private void btZalozNowy_Click(object sender, EventArgs e)
        {
            // This edit form is a shared instance, so its pid, ean, id and flags are set here.
            // nowyTowarDoDokumentu is reset once it ends, so later uses do not inherit it.
            EdycjaTowaru et = Main.m.edycjaTowaru;
            et.pid = 0;
            et.ean = ean;
            et.id = pid_bazy_tow;
            et.end = false;
            et.articleDB = true;
            et.nowyTowarDoDokumentu = true;
            
            et.Show1(lista);
            
            Hide();
            while (!et.end)
            {
                System.Threading.Thread.Sleep(1);
                Application.DoEvents();
            }

            et.nowyTowarDoDokumentu = false;
            pid = et.pid;
            Close();
        }

        bool CustomFiltr(DataRow dr, string filtr)
        {
            // A DBNull value gives "" from ToString, so rows with a null ean match, as do rows of
            // only spaces.
            return dr["ean"].ToString().Trim() == "";
        }

        void ZmienEan(int pid)
        {
            // Single quotes are doubled because the value sits inside a quoted SQL literal, so O'K
            // becomes O''K. A null ean becomes "".
            string safeEan = (ean ?? "").Replace("'", "''");
            // The code is written only when the article's ean is currently empty. A result of 0 is
            // read as meaning the article already has a code.
            int s = db.SqlCmd("UPDATE towary SET status = 2, ean = '" + safeEan + "' WHERE ean = '' AND pid = " + pid);

            if (s == 0)
            {
                // In that case the article keeps its code, and a wielokody row pairs its existing
                // code g1 with the new ean.
                db.SqlCmd("UPDATE towary SET status = 2 WHERE pid = " + pid);
                string g1 = db.GetValueSQL("SELECT ean FROM towary WHERE pid = " + pid).ToString();
                var t = db.raldanex.wielokody.AddwielokodyRow(g1, ean, "nowy", 1);
                db.wielokody.Update(t);
            }
            else
            {
                try
                {
                    // The in-memory towary row is brought in line with the database. If no cached
                    // row has that pid, First throws and the cache is left as it is.
                    var rr = from r in db.raldanex.towary where r.pid == pid select r;
                    var r1 = rr.First();
                    r1.ean = ean;
                    r1.status = 2;
                    db.towary.Update(r1);
                }
                catch
                {
                }
            }
        }

        private void btAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
