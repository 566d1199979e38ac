/*
 * List row showing a name, an item count and a taken checkbox for temporary records. The bool
 * constructor registers Init as the factory, and Init builds rows through the parameterless
 * constructor, which hooks onPaint; InDB supplies the rows and shrinks the name font to fit the
 * longest name.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grid;
using Grid.raldanexDataSetTableAdapters;

// ReSharper disable once CheckNamespace
namespace raldanex.Listy
{
    public class itemKompletWczytaj : ItemList
    {
        private myLabel dbnazwa;
        private Label dbile_poz;
        private CheckBox dbpobrany;
        private IContainer components = null;

        public itemKompletWczytaj(bool b)
        {
            InitializeComponent();
            // Rows made through this factory use the parameterless constructor, which is the one
            // that sets onPaint.
            listN = Init;

            multilangwich.LoadLabels(this);
            system.ScaleUp(false, this);
        }

        public itemKompletWczytaj()
        {
            components = null;
            InitializeComponent();
            system.ScaleUp(false, this);
            onPaint = ItemList_onPaint;
        }

        private ItemList Init()
        {
            return new itemKompletWczytaj();
        }

        public override System.Collections.Generic.IEnumerable<DataRow> InDB()
        {
            var rr =
             db.raldanex.tmp_bazy.Where(r => r.rodzaj == 3 | r.rodzaj == 0).OrderBy(r => r.pid);
            try
            {
                // A longest name over 13 characters gives 9 pt and over 17 gives 7 pt, the later
                // check overriding the first; e.g. 15 characters give 9 pt, 20 give 7 pt.
                if (rr.Max(q => q.nazwa.Length) > 13)
                    dbnazwa.Font = new Font(dbnazwa.Font.Name, 9, dbnazwa.Font.Style);

                if (rr.Max(q => q.nazwa.Length) > 17)
                    dbnazwa.Font = new Font(dbnazwa.Font.Name, 7, dbnazwa.Font.Style);
            }
            catch { }
            // Max throws on an empty set, and the empty catch swallows that, so the font keeps its
            // designer size and an empty array is returned.
            return rr.ToArray();
        }

        public override int GetHeightItem() => Size.Height;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            onPaint(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dbile_poz = new System.Windows.Forms.Label();
            this.dbpobrany = new System.Windows.Forms.CheckBox();
            this.dbnazwa = new myLabel(this.components);
            this.SuspendLayout();
            // 
            // dbile_poz
            // 
            this.dbile_poz.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dbile_poz.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.dbile_poz.ForeColor = System.Drawing.Color.Black;
            this.dbile_poz.Location = new System.Drawing.Point(195, 12);
            this.dbile_poz.Name = "dbile_poz";
            this.dbile_poz.Size = new System.Drawing.Size(44, 22);
            this.dbile_poz.Tag = "ttQtyItems";
            this.dbile_poz.Text = "Poz.";
            this.dbile_poz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dbpobrany
            // 
            this.dbpobrany.Enabled = false;
            this.dbpobrany.Location = new System.Drawing.Point(6, 12);
            this.dbpobrany.Name = "dbpobrany";
            this.dbpobrany.Size = new System.Drawing.Size(20, 20);
            this.dbpobrany.TabIndex = 2;
            this.dbpobrany.Tag = "ttTaked";
            this.dbpobrany.Text = "Pobrany";
            // 
            // dbnazwa
            // 
            this.dbnazwa.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dbnazwa.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.dbnazwa.ForeColor = System.Drawing.Color.Black;
            this.dbnazwa.Location = new System.Drawing.Point(27, 15);
            this.dbnazwa.Name = "dbnazwa";
            this.dbnazwa.Size = new System.Drawing.Size(166, 22);
            this.dbnazwa.Tag = "ttName";
            this.dbnazwa.Text = "Nazwa";
            this.dbnazwa.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // itemKompletWczytaj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dbpobrany);
            this.Controls.Add(this.dbile_poz);
            this.Controls.Add(this.dbnazwa);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "itemKompletWczytaj";
            this.Size = new System.Drawing.Size(240, 43);
            this.Tag = "hdCompletingRecieve";
            this.ResumeLayout(false);

        }
    }
}
