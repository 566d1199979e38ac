/*
 * A list-item control with four bold grey labels, plus a query that builds the rows such items are
 * listed from. The constructor taking a bool registers Init as the grid's item factory and loads
 * localized labels. The parameterless constructor, which Init uses, wires painting to the base
 * list handler. InDB left-joins documents of rodzaj 2 to positions and returns one DataTable row
 * per group, ordered by pid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace raldanex.Listy
{
    public class itemDokument : Grid.ItemList
    {
        private myLabel dbtyp;
        private myLabel dbnazwa;
        private Label dbile_poz;
        private myLabel dbsztuk;
        #region Construct
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stores Init in listN so the grid can create further items, then passes this control to
        /// LoadLabels before scaling it.
        /// </summary>
        public itemDokument(bool b)
        {
            InitializeComponent();
            listN = Init;
            Grid.multilangwich.LoadLabels(this);
            system.ScaleUp(false, this);
        }

        public itemDokument()
        {
            components = null;
            InitializeComponent();
            system.ScaleUp(false, this);
            // OnPaint calls this delegate unconditionally, so items created here always have a
            // paint handler.
            onPaint = new EventHandler(base.ItemList_onPaint);
        }

        #endregion

        /// <summary>
        /// Items built through the parameterless constructor get onPaint set but do not go through
        /// LoadLabels.
        /// </summary>
        private Grid.ItemList Init()
        {
            Grid.ItemList i = new itemDokument();
            return i;
        }

        public override System.Collections.Generic.IEnumerable<DataRow> InDB()
        {
            var pairs = from s in db.raldanex.dokumenty
                        where s.rodzaj == 2
                        join p in db.raldanex.pozycje
                        on s.pid equals p.id into w
                        from j in w.DefaultIfEmpty()
                        select new { s, j };
            // Documents without a matching position carry a null j and get key id 0, so ile
            // becomes 0 rather than the group's count of 1. For example, pid 5 with two positions
            // of id 5 forms one group with ile 2.
            var rs = from r in pairs
                     group r.j by new { 
                         r.s.pid,
                         r.s.nazwa,
                         r.s.typ,
                         id = r.j == null ? 0 : r.j.id }
                         into g
                         orderby g.Key.pid ascending
                         select new { 
                             pid = g.Key.pid,
                             ile = g.Key.id == 0 ? 0 : g.Count(),
                             nazwa = g.Key.nazwa,
                             typ = g.Key.typ
                         };
            System.Data.DataTable tmp = new DataTable();
            tmp.Columns.Add("pid", Type.GetType("System.Int32"));
            tmp.Columns.Add("ile_poz", Type.GetType("System.Int32"));
            tmp.Columns.Add("nazwa", Type.GetType("System.String"));
            tmp.Columns.Add("typ", Type.GetType("System.String"));
            tmp.Columns.Add("sztuk", Type.GetType("System.Int32"));
            foreach (var r in rs)
            {
                System.Data.DataRow rb = tmp.NewRow();
                rb["pid"] = r.pid;
                rb["ile_poz"] = r.ile;
                rb["nazwa"] = r.nazwa;
                rb["typ"] = r.typ;
                // Runs a separate query per group, summing ilosc_skan over positions whose id
                // equals the document's pid; Convert.ToInt32 narrows the summed value for the
                // Int32 column.
                rb["sztuk"] = Convert.ToInt32(db.raldanex.pozycje.Where(p => p.id == r.pid).Sum(q => q.ilosc_skan));
                tmp.Rows.Add(rb);
            }

            // The rows keep the pid order of the grouped query.
            return tmp.AsEnumerable();
        }

        public override int GetHeightItem()
        {
            // Reports the control's current height, which the designer sets to 43 before ScaleUp
            // adjusts it.
            return Size.Height;
        }

        #region protected

        /// <summary>
        /// Zasoby używane przez element są czyszczone 
        /// </summary>
        /// <param name="disposing">Prawda, jeżeli zasoby zarządzane
        /// powinny zostać zwolnione; Fałsz - w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            // Runs after the base painting, so whatever the delegate draws appears over the
            // default rendering.
            onPaint(this, e);
        }

        #endregion

        #region Designer generated members

        /// <summary>
        /// Metoda wymagana do obsługi projektanta - nie należy modyfikować jej zawartości
        /// z wykorzystaniem edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            dbtyp = new myLabel();
            dbnazwa = new myLabel();
            dbile_poz = new System.Windows.Forms.Label();
            dbsztuk = new myLabel();

            SuspendLayout();

            dbtyp.BackColor = Color.FromArgb(224, 224, 224);
            dbtyp.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dbtyp.ForeColor = Color.Black;
            dbtyp.Location = new Point(5, 12);
            dbtyp.Name = "dbtyp";
            dbtyp.Size = new Size(41, 22);
            dbtyp.Tag = "ttType";
            dbtyp.Text = "Typ";

            dbnazwa.BackColor = Color.FromArgb(224, 224, 224);
            dbnazwa.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dbnazwa.ForeColor = Color.Black;
            dbnazwa.Location = new Point(51, 12);
            dbnazwa.Name = "dbnazwa";
            dbnazwa.Size = new Size(96, 22);
            dbnazwa.Tag = "ttName";
            dbnazwa.Text = "Nazwa";

            dbile_poz.BackColor = Color.FromArgb(224, 224, 224);
            dbile_poz.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dbile_poz.ForeColor = Color.Black;
            dbile_poz.Location = new Point(195, 12);
            dbile_poz.Name = "dbile_poz";
            dbile_poz.Size = new Size(44, 22);
            dbile_poz.Tag = "ttQtyItems";
            dbile_poz.Text = "Poz.";
            dbile_poz.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            dbsztuk.BackColor = Color.FromArgb(224, 224, 224);
            dbsztuk.Font = new Font("Segoe UI", 11, FontStyle.Bold);
            dbsztuk.ForeColor = Color.Black;
            dbsztuk.Location = new Point(150, 12);
            dbsztuk.Name = "dbsztuk";
            dbsztuk.Size = new Size(44, 22);
            dbsztuk.Tag = "ttQty";
            dbsztuk.Text = "sztuk";
            dbsztuk.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Controls.Add(dbsztuk);
            Controls.Add(dbile_poz);
            Controls.Add(dbnazwa);
            Controls.Add(dbtyp);
            ForeColor = Color.Black;
            Name = "itemDokument";
            Size = new Size(240, 43);
            Tag = "hdItemDocum";
            ResumeLayout(false);

        }

        #endregion
    }

}
