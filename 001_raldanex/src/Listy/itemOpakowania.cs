/*
 * Shows the packaging rows of one document as grid list items. InDB selects rows of the opakowania
 * table whose pid_dok equals pid, ordered by pid, and further item controls are created through
 * the Init factory handed to DList. The parameterless constructor also wires the paint handler and
 * loads translated labels, while the int constructor only records the document key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Grid.raldanexDataSetTableAdapters;
using Grid;

namespace raldanex.Listy
{
    public class itemOpakowania : Grid.ItemList
    {
        /// <summary>
        /// Document key that InDB filters on; only the int constructor sets it, so items built by
        /// Init keep 0.
        /// </summary>
        public int pid;
        private myLabel dbean;

        #region Init
        public itemOpakowania()
        {
            components = null;
            InitializeComponent();
            listN = new DList(Init);
            onPaint = new EventHandler(ItemList_onPaint);
            Grid.multilangwich.LoadLabels(this);
            system.ScaleUp(false, this);
        }
        private System.ComponentModel.IContainer components = null;
        public itemOpakowania(int pid)
        {
            this.pid = pid;
            InitializeComponent();
            listN = new DList(Init);
            system.ScaleUp(false, this);
        }
        /// <summary>
        /// Factory given to DList; it uses the parameterless constructor, so new items get the
        /// paint handler and labels but not pid.
        /// </summary>
        Grid.ItemList Init()
        {
            return new itemOpakowania();
        }
        #endregion

        public override System.Collections.Generic.IEnumerable<DataRow> InDB()
        {
            // ToArray runs the query right away instead of deferring it to enumeration.
            return (from r in db.raldanex.opakowania
                             where r.pid_dok == pid                             
                             orderby r.pid                             
                             select r).ToArray();
        }

        public override int GetHeightItem()
        {
            return Size.Height;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            onPaint(this, e);
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dbean = new myLabel(this.components);
            this.SuspendLayout();
            // 
            // dbean
            // 
            this.dbean.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbean.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.dbean.ForeColor = System.Drawing.Color.Black;
            this.dbean.Location = new System.Drawing.Point(0, 12);
            this.dbean.Name = "dbean";
            this.dbean.Size = new System.Drawing.Size(237, 22);
            this.dbean.Tag = "ttEan";
            this.dbean.Text = "Kod";
            // 
            // itemOpakowania
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dbean);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "itemOpakowania";
            this.Size = new System.Drawing.Size(240, 43);
            this.Tag = "hdItemDocum";
            this.ResumeLayout(false);

        }
    }
}
