/*
 * Lays out a list item with a name label, a count label and a read-only checkbox, and supplies its
 * data from documents of kind 3. The constructor taking a bool registers Init as the factory for a
 * DList, and Init builds items through the parameterless constructor, which sets the paint
 * delegate that OnPaint calls. InDB left-joins documents to positions, groups and counts them, and
 * copies the results into DataTable rows.
 */
using Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace raldanex.Listy
{
    public class itemKompletWyslij : ItemList
    {
        private myLabel dbnazwa;
        private System.Windows.Forms.Label dbile_poz;
        private System.Windows.Forms.CheckBox dbstatus;
        private System.ComponentModel.IContainer components = null;

        public itemKompletWyslij(bool b)
        {
            InitializeComponent();
            
            // Init is passed as the factory, so each item the list creates comes from the
            // parameterless constructor, not this one.
            listN = new DList(Init);
            multilangwich.LoadLabels(this);
            system.ScaleUp(false, this);
        }

        private new ItemList Init()
        {
            return new itemKompletWyslij();
        }

        public itemKompletWyslij()
        {
            components = null;
            this.InitializeComponent();

            onPaint = this.ItemList_onPaint;
            system.ScaleUp(false, this);
        }
        public override IEnumerable<DataRow> InDB()
        {
           
            // This is a left join, so a document whose pid matches no position id still yields one
            // pair, with poz null.
            var query =
                from dok in db.raldanex.dokumenty.Where(dok => dok.rodzaj == 3)
                join poz in db.raldanex.pozycje on dok.pid equals poz.id into w
                from poz in w.DefaultIfEmpty()
                select new { dok, poz };
            // The key holds the position id, or 0 when poz is null, so an unmatched document gets
            // ile_poz 0 instead of a count of 1 for its single null entry; a document matched by 3
            // position rows gets 3.
            var groupByquery =
                from a in query
                group a.poz by new { a.dok.pid , a.dok.nazwa, a.dok.typ, a.dok.status,  id = a.poz == null ? 0 : a.poz.id } into g
                orderby g.Key.pid
                select new { pid = g.Key.pid, ile_poz = g.Key.id == 0 ? 0 : g.Count(), g.Key.nazwa, g.Key.typ, g.Key.status };


            DataTable tab = new DataTable();


            tab.Columns.Add("pid", typeof(int));
            tab.Columns.Add("ile_poz", typeof(int));
            tab.Columns.Add("nazwa", typeof(string));
            tab.Columns.Add("typ", typeof(string));
            tab.Columns.Add("status", typeof(bool));

            foreach (var a in groupByquery)
            {
                DataRow row = tab.NewRow();
                row["pid"] = a.pid;
                row["ile_poz"] = a.ile_poz;
                row["nazwa"] = a.nazwa;
                row["typ"] = a.typ;
                row["status"] = a.status;
                tab.Rows.Add(row);
            }
            return tab.AsEnumerable();
        }

        public override int GetHeightItem()
        {
            return Size.Height;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The delegate runs after base painting and is assigned in the parameterless
            // constructor.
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
            this.dbnazwa = new myLabel();
            this.dbile_poz = new System.Windows.Forms.Label();
            this.dbstatus = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // dbnazwa
            // 
            this.dbnazwa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbnazwa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.dbnazwa.ForeColor = System.Drawing.Color.Black;
            this.dbnazwa.Location = new System.Drawing.Point(54, 13);
            this.dbnazwa.Name = "dbnazwa";
            this.dbnazwa.Size = new System.Drawing.Size(139, 22);
            this.dbnazwa.Tag = "ttName";
            this.dbnazwa.Text = "Nazwa";
            // 
            // dbile_poz
            // 
            this.dbile_poz.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbile_poz.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.dbile_poz.ForeColor = System.Drawing.Color.Black;
            this.dbile_poz.Location = new System.Drawing.Point(195, 12);
            this.dbile_poz.Name = "dbile_poz";
            this.dbile_poz.Size = new System.Drawing.Size(44, 22);
            this.dbile_poz.Tag = "ttQtyItems";
            this.dbile_poz.Text = "Poz.";
            this.dbile_poz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dbstatus
            // 
            this.dbstatus.Enabled = false;
            this.dbstatus.Location = new System.Drawing.Point(15, 14);
            this.dbstatus.Name = "dbstatus";
            this.dbstatus.Size = new System.Drawing.Size(24, 20);
            this.dbstatus.TabIndex = 3;
            this.dbstatus.Tag = "ttStatus";
            this.dbstatus.Text = "Status";
            // 
            // itemKompletWyslij
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dbstatus);
            this.Controls.Add(this.dbile_poz);
            this.Controls.Add(this.dbnazwa);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "itemKompletWyslij";
            this.Size = new System.Drawing.Size(240, 43);
            this.Tag = "hdCompletingSend";
            this.ResumeLayout(false);

        }
    }
}
