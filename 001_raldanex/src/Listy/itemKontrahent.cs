/*
 * A Windows Forms list row for contractor records, showing a bold name label above a second label
 * bound to dbnip. The constructor that takes a bool builds the template instance: it registers
 * Init as the factory in listN and loads label texts. Init creates row instances through the
 * parameterless constructor, which wires onPaint. InDB supplies the kontrahenci rows sorted by
 * pid.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Grid;

namespace raldanex.Listy {
    public class itemKontrahent : ItemList
    {
        private myLabel dbnazwa;
        private myLabel dbnip;
       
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
            this.dbnip = new myLabel();
            this.SuspendLayout();
            // 
            // dbnazwa
            // 
            this.dbnazwa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbnazwa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.dbnazwa.ForeColor = System.Drawing.Color.Black;
            this.dbnazwa.Location = new System.Drawing.Point(5, 3);
            this.dbnazwa.Name = "dbnazwa";
            this.dbnazwa.Size = new System.Drawing.Size(233, 20);
            this.dbnazwa.Tag = "ttName";
            this.dbnazwa.Text = "Nazwa";
            // 
            // dbnip
            // 
            this.dbnip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbnip.ForeColor = System.Drawing.Color.Black;
            this.dbnip.Location = new System.Drawing.Point(5, 23);
            this.dbnip.Name = "dbnip";
            this.dbnip.Size = new System.Drawing.Size(233, 16);
            this.dbnip.Tag = "";
            // 
            // itemKontrahent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dbnip);
            this.Controls.Add(this.dbnazwa);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "itemKontrahent";
            this.Size = new System.Drawing.Size(240, 43);
            this.Tag = "hdCustomer";
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only this constructor sets listN and calls multilangwich.LoadLabels; row instances
        /// created by Init skip both steps.
        /// </summary>
        public itemKontrahent(bool b)
        {

            InitializeComponent();

            listN = new ItemList.DList(Init);

            multilangwich.LoadLabels( this);
            system.ScaleUp(false, this);

        }

        /// <summary>
        /// Row instance made by Init; it sets onPaint, which OnPaint calls without a null check.
        /// </summary>
        public itemKontrahent()
        {

            components = null;

            InitializeComponent();

            system.ScaleUp(false, this);

            onPaint = new System.EventHandler(this.ItemList_onPaint);

        }

        private ItemList Init()
        {
            return new itemKontrahent();
        }
     
        #region Process

        public override IEnumerable<DataRow> InDB()
        {
           // ToArray fixes the sorted row set when InDB is called, so later enumeration does not
           // sort the table again.
           return TypedTableBaseExtensions.OrderBy(db.raldanex.kontrahenci, c => c.pid).ToArray();            
        }
  
        #endregion

        public override int GetHeightItem()
        {
            // This is the control's current height: 43 from InitializeComponent unless it is
            // resized afterwards.
            return Size.Height;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {

            base.OnPaint(e);
            // The base painting runs first, then the row's own handler draws on top of it.
            onPaint(this, e);

        }

    }

} 
