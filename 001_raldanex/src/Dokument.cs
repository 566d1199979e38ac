/*
 * Edits the header of a stock document row (type, warehouse, name, contractor) and writes it to
 * the database. Show1 resets the fields, fills the type list, either loads the row for pid or
 * prepares a new detached row in p, routes the on-screen keyboard's Enter to Save, and shows the
 * form. Save validates, fills p, updates the database and hides the form with end set;
 * pcBack_Click hides it with pid cleared. Changing or focusing the type and warehouse combos
 * refills the warehouses through FillMagi.
 */
using System;
using System.Linq;
using System.Data;
using System.CodeDom.Compiler;
using System.Data.SQLite;
using System.Data.OleDb;

using System.Windows.Forms;
using Grid;

namespace raldanex
{
    public partial class Dokument : Form
    {
        DB db = DB.db;
        public int pid;
        public bool end;
        /// <summary>
        /// Row being edited. For a new document it comes from NewdokumentyRow and is only added to
        /// the table inside Save.
        /// </summary>
        Grid.raldanexDataSet.dokumentyRow p;
        /// <summary>
        /// Contractor picked in this session; 0 means none picked, and Show1 resets it.
        /// </summary>
        int pid_kontrah;
        public Dokument()
        {
            InitializeComponent();
        }
        public Dokument(bool nic)
        {
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: empty type (only when the type list
        /// has entries), empty name, then a duplicate of the trimmed name with the same type.
        /// </summary>
        void Save()
        {
            if (string.IsNullOrEmpty(cbTyp.Text) && cbTyp.Items.Count > 0) { MessageBox.Show(msPustyTyp.Text); return; }
            if (string.IsNullOrEmpty(tbNazwa.Text)) { MessageBox.Show(msPustaNazwa.Text); return; }

            if (pid > 0)
            {
                // The row's own pid is excluded, so saving an existing document with its name
                // unchanged is not a duplicate.
                if (db.raldanex.dokumenty.Where(q => q.pid != pid && q.nazwa == tbNazwa.Text.Trim() && q.typ == cbTyp.Text).Count() > 0) { MessageBox.Show(msPowtorzonaNazwa.Text); return; }
            }
            else
            {
                if (db.raldanex.dokumenty.Where(q => q.nazwa == tbNazwa.Text.Trim() && q.typ == cbTyp.Text).Count() > 0) { MessageBox.Show(msPowtorzonaNazwa.Text); return; }
            }
            p.typ = cbTyp.Text;
            p.nazwa = tbNazwa.Text.Trim();
            p.data = DateTime.Now;
            p.rodzaj = 2;
            p.status = false;
            try
            {
                // A null or non-integer SelectedValue makes the cast throw, and the catch stores 0
                // instead.
                p.id_mag = (int)cbMagazyny.SelectedValue;
            }
            catch
            {
                p.id_mag = 0;
            }
            // The contractor is written only when one was picked now, so editing keeps the stored
            // id_kontrahe otherwise.
            if (pid_kontrah > 0)
            {
                p.id_kontrahe = pid_kontrah;
            }
            // A new row must be in the table for Update to write it; afterwards it is removed
            // again and pid is taken from SetLastPid.
            if (pid == 0)
            {
                db.raldanex.dokumenty.AdddokumentyRow(p);

            }
            db.dokumenty.Update(p);
            if (pid == 0)
            {
                db.raldanex.dokumenty.RemovedokumentyRow(p);
                pid = db.SetLastPid(db.raldanex.dokumenty);

            }
            // The counter moves on by one and is stored; Show1 proposes counter + 1 as the next
            // name.
            Opcje.SaveOption(++Opcje.o.ostatniNumerDok, "ostatniNumerDok");
            end = true;
            Laser.EnableLaser(null, 0, true);
            Hide();
        }

        /// <summary>
        /// pid 0 together with end true marks the form as closed without saving.
        /// </summary>
        private void pcBack_Click(object sender, EventArgs e)
        {
            pid = 0;
            end = true;
            Hide();
        }

        /// <summary>
        /// Keys from the on-screen keyboard go to the name box.
        /// </summary>
        private void tbNazwa_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbNazwa;
        }

        /// <summary>
        /// Opens the contractor picker modally and keeps the warehouse index so it can be restored
        /// afterwards.
        /// </summary>
        private void pcPlus_Click(object sender, EventArgs e)
        {
            int l = cbMagazyny.SelectedIndex;
            Kontrahenci k = new Kontrahenci(true);
            k.ShowDialog();
            if (k.pid > 0)
            {
                pid_kontrah = k.pid;
                lbKontrah.Text = db.raldanex.kontrahenci.Where(q => q.pid == k.pid).First().nazwa;
            }
            cbMagazyny.SelectedIndex = l;
            // p is fetched again for an existing document; otherwise a fresh row replaces it, with
            // id_server copied from the first rodzaj 1 row, or 0 if there is none.
            if (pid > 0)
            {
                this.p = db.raldanex.dokumenty.Where(q => q.pid == pid).First();
            }
            else
            {
                p.Delete();
                p = db.raldanex.dokumenty.NewdokumentyRow();
                try
                {
                    p.id_server = db.raldanex.dokumenty.Where(q => q.rodzaj == 1).First().id_server;
                }
                catch
                {
                    p.id_server = 0;
                }
            }
        }

        public void Show1()
        {
            pid_kontrah = 0;
            tbNazwa.Text = "";
            lbKontrah.Text = "";

            tbNazwa.Focus();
            try
            {
                // Only types linked to a warehouse in mag_dok are offered. The full type list is
                // used only when that gives nothing and mag_dok is empty, so an unmatched mag_dok
                // leaves the list empty and Save then accepts an empty type.
                DataTable dg = db.GetDTFromDB("SELECT DISTINCT(typy.typ) AS typ FROM typy,mag_dok WHERE TRIM(typy.typ) = TRIM(mag_dok.typ) ORDER BY typy.pid");
                if (dg.Rows.Count == 0)
                {
                    object kk = db.GetValueSQL("SELECT COUNT(pid) FROM mag_dok");
                    if (kk == null || Convert.ToInt32(kk) == 0) dg = db.GetDTFromDB("SELECT DISTINCT(typy.typ) AS typ FROM typy ORDER BY typy.pid");

                }
                if (dg.Rows.Count > 0) cbTyp.Focus();
                cbTyp.DataSource = dg;
                // No type is preselected, so FillMagi below runs with an empty type and lists
                // every warehouse.
                cbTyp.SelectedIndex = -1;
            }
            catch { }

            try
            {
                FillMagi(cbTyp.Text);
                cbMagazyny.SelectedIndex = 0;
            }
            catch { }


            if (pid > 0)
            {
                this.p = db.raldanex.dokumenty.Where(q => q.pid == pid).First();
                try
                {
                    raldanexDataSet.kontrahenciRow k = db.raldanex.kontrahenci.Where(q => q.pid == p.id_kontrahe).First();
                    lbKontrah.Text = k.nazwa;
                }
                catch
                {
                }
                cbTyp.Text = p.typ;
                tbNazwa.Text = p.nazwa;
                lbTytul.Text = p.nazwa;
                cbMagazyny.SelectedValue = p.id_mag;
            }
            else
            {
                p = db.raldanex.dokumenty.NewdokumentyRow();
                try
                {
                    p.id_server = db.raldanex.dokumenty.Where(q => q.rodzaj == 1).First().id_server;
                }
                catch
                {
                    p.id_server = 0;
                }
            }
            esKeyboard1.EnterPress = Save;

            Laser.EnableLaser(this, 9, true);
            // The default name is the counter plus one: with ostatniNumerDok 41 the box shows
            // "42", and a successful Save stores 42.
            if (tbNazwa.Text.Trim() == "")
            {
                tbNazwa.Text = (Opcje.o.ostatniNumerDok + 1).ToString();
            }

            Show();
        }
        /// <summary>
        /// With a type, lists warehouses linked to it in mag_dok (quotes doubled for the SQL),
        /// keeps the previous selection by name and selects the only entry when there is exactly
        /// one. Without a type, lists every warehouse by pid, and if mag_dok has a single row
        /// selects its type, which raises cbTyp_SelectedIndexChanged and refills through the first
        /// branch.
        /// </summary>
        void FillMagi(string typ)
        {
            if (typ != "")
            {
                try
                {
                    DataTable mg = db.GetDTFromDB("SELECT magazyny.nazwa AS nazwa, magazyny.id AS id FROM magazyny, mag_dok WHERE magazyny.id = mag_dok.id_mag AND TRIM(mag_dok.typ) = '" + typ.Trim().Replace("'", "''") + "' ORDER BY magazyny.nazwa");
                    string dd = cbMagazyny.Text;
                    cbMagazyny.DataSource = mg;
                    cbMagazyny.SelectedIndex = system.FindIndexInComboBox(cbMagazyny, dd);
                    if (mg.Rows.Count == 1)
                    {
                        dd = mg.Rows[0]["nazwa"].ToString();
                        cbMagazyny.SelectedIndex = system.FindIndexInComboBox(cbMagazyny, dd);
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    var mlm = db.raldanex.magazyny.OrderBy(r => r.pid);
                    cbMagazyny.DataSource = mlm.CopyToDataTable();
                    if (db.raldanex.mag_dok.Count == 1)
                    {
                        cbTyp.SelectedIndex = system.FindIndexInComboBox(cbTyp, db.raldanex.mag_dok.First().typ.Trim());
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Escape, or a scanner result of esc, backs out. Enter saves unless the type combo has
        /// focus.
        /// </summary>
        private void Dokument_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult ret = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || ret == Laser.ScanerResult.esc)
            {
                pcBack_Click(null, null);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (cbTyp.Focused) return;
                Save();
            }
        }
        /// <summary>
        /// A scanned code replaces the document name.
        /// </summary>
        public void GetEan(string ean)
        {
            tbNazwa.Text = ean;
        }

        private void cbMagazyny_GotFocus(object sender, EventArgs e)
        {
            try
            {
                FillMagi(cbTyp.Text);
            }
            catch
            {
            }
        }

        private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillMagi(cbTyp.Text);
            }
            catch
            {
            }
        }
    }
}
