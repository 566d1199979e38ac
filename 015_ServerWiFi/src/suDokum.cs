/*
 * Dialog where the user picks a document import source (documents, documents for completion, or a
 * file) and its filters, and which remembers those choices through Ustawienia. The constructor
 * fills the type and stock combos from the database and from su, then restores the saved choices.
 * btImport_Click runs the chosen document import through WiFiServer.Main.gm.ShowDocs and sets the
 * public flags importSu or importTxt for the caller to read after the form closes. It then saves
 * the choices and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ServerWiFi
{
    public partial class suDokum : Form
    {
        /// <summary>
        /// btImport_Click only raises this flag for the file option; no file work happens in this
        /// form.
        /// </summary>
        public bool importTxt = false;
        /// <summary>
        /// Becomes true only when ShowDocs returns true for one of the two document options.
        /// </summary>
        public bool importSu = false;

        /// <summary>
        /// Replaces the designer captions with TextDictionary entries. The group box and the import
        /// button use the same key.
        /// </summary>
        void SetTexts()
        {
            TextDictionary.ReplaceControlText(groupBox1, TextDictionary.GetText("perform_import_2"));
            TextDictionary.ReplaceControlText(rbTxt, TextDictionary.GetText("from_file"));
            TextDictionary.ReplaceControlText(rbKomplet, TextDictionary.GetText("documents_to_completing"));
            TextDictionary.ReplaceControlText(rbDokumenty, TextDictionary.GetText("documents"));
            TextDictionary.ReplaceControlText(label1, TextDictionary.GetText("period"));
            TextDictionary.ReplaceControlText(btImport, TextDictionary.GetText("perform_import_2"));
            TextDictionary.ReplaceControlText(cbTylkoOtwarte, TextDictionary.GetText("only_without_stock_movement"));
            TextDictionary.ReplaceControlText(label2, TextDictionary.GetText("document_type"));
            TextDictionary.ReplaceControlText(label3, TextDictionary.GetText("stock"));
            TextDictionary.ReplaceControlText(this, TextDictionary.GetText("documents_import"));
        }
        public suDokum(GM su)
        {
            InitializeComponent();

            SetTexts();

            // The period defaults to the first entry, "Dzisiejsze". A saved index restored below
            // may override it.
            this.cbOkres.SelectedIndex = 0;

            cbTyp.ValueMember = "id";
            cbTyp.DisplayMember = "typ";

            cbMagazyn.ValueMember = "pid";
            cbMagazyn.DisplayMember = "string";

            DB Db = new DB();
            Db.OpenDB();
            WiFiServer.Main.gm.SendType(Db);
            // Only types with negative ids are listed. A row labelled "wszystkie" with id 0 is
            // inserted at position 0, so the first entry carries the value 0.
            DataTable t = Db.GetDTFromDB("SELECT typ,id FROM typy WHERE id < 0");
            DataRow r = t.NewRow();
            r["typ"] = "wszystkie";
            r["id"] = 0;
            t.Rows.InsertAt(r, 0);
            cbTyp.DataSource = t;
            cbMagazyn.DataSource = su.GetMagazyny();
            Db.CloseDB();
            Ustawienia u = new Ustawienia();
            // Codes 1, 2 and 3 match those written in btImport_Click. Any other value keeps the
            // designer default, rbDokumenty.
            switch (u.z_ustawien("rb_su_dokumenty"))
            {
                case "1":
                    this.rbDokumenty.Checked = true;
                    break;
                case "2":
                    this.rbKomplet.Checked = true;
                    break;
                case "3":
                    this.rbTxt.Checked = true;
                    break;
            }

            if ( u.z_ustawien("cb_su_bez_skutku") == "true")
                this.cbTylkoOtwarte.Checked = true;

            // The type is saved and restored by SelectedValue (the id), while period and stock use
            // SelectedIndex. A value that fails to convert throws, and the empty catch keeps the
            // current selection.
            string comboboxIndex = u.z_ustawien("cb_su_typ_dokumentu");
            try
            {
                cbTyp.SelectedValue = Convert.ToInt32(comboboxIndex);
            }
            catch
            {
            }

            comboboxIndex = u.z_ustawien("cb_su_okres");
            try
            {
                cbOkres.SelectedIndex = Convert.ToInt32(comboboxIndex);
            }
            catch
            {
            }

            comboboxIndex = u.z_ustawien("cb_su_magazyn");
            try
            {
                // An index outside the combo's range also throws and is ignored in the same way.
                cbMagazyn.SelectedIndex = Convert.ToInt32(comboboxIndex);
            }
            catch
            {
            }
        }

        private void btImport_Click(object sender, EventArgs e)
        {
            if (this.rbDokumenty.Checked)
            {
                // The first argument is false here and true for the completion option below. The
                // second is true when period index 0 ("Dzisiejsze") is selected.
                if (WiFiServer.Main.gm.ShowDocs(false, cbOkres.SelectedIndex == 0, cbTylkoOtwarte.Checked, (int)cbTyp.SelectedValue, (int)cbMagazyn.SelectedValue))
                    importSu = true;
            }

            if (this.rbKomplet.Checked)
            {
                if (WiFiServer.Main.gm.ShowDocs(true, cbOkres.SelectedIndex == 0, cbTylkoOtwarte.Checked, (int)cbTyp.SelectedValue, (int)cbMagazyn.SelectedValue))
                    importSu = true;
            }

            if (this.rbTxt.Checked)
            {
                importTxt = true;
            }

            // Choices are saved whatever ShowDocs returned, so the next opening restores them even
            // when nothing was imported.
            Ustawienia u = new Ustawienia();

            if (this.rbDokumenty.Checked)
            {
                u.do_ustawien("rb_su_dokumenty", "1");
            }
            if (this.rbKomplet.Checked)
            {
                u.do_ustawien("rb_su_dokumenty", "2");
            }
            if (this.rbTxt.Checked)
            {
                u.do_ustawien("rb_su_dokumenty", "3");
            }

            u.do_ustawien("cb_su_bez_skutku", cbTylkoOtwarte.Checked ? "true" : "false");
            u.do_ustawien("cb_su_typ_dokumentu", cbTyp.SelectedValue.ToString());
            u.do_ustawien("cb_su_okres", cbOkres.SelectedIndex.ToString());
            u.do_ustawien("cb_su_magazyn", cbMagazyn.SelectedIndex.ToString());

            this.Close();
        }

        /// <summary>
        /// The period combo is disabled for file import because the file branch of btImport_Click
        /// does not read it.
        /// </summary>
        private void rbTxt_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbTxt.Checked)
            {
                this.cbOkres.Enabled = false;
            }
            else
            {
                this.cbOkres.Enabled = true;
            }
        }
    }
}
