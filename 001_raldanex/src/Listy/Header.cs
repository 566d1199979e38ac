/*
 * Builds a clickable header strip from the child controls of an ItemList. Init adds one bold label
 * per control with non-blank text, taking width and X from that control and height, Y and anchor
 * from the hidden template pl1. Clicks on these labels play a sound and go to the public click
 * handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Grid;

namespace raldanex.Listy
{
    public class Header : UserControl
    {
        /// <summary>
        /// The sender is the clicked label, whose Tag is the source control's name minus its first
        /// two characters.
        /// </summary>
        public EventHandler click;        
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hidden template label that serves only as a size and position pattern.
        /// </summary>
        private pLabel pl1;

        public Header()
        {
            InitializeComponent();
            system.MakeColor(this);
            system.ScaleUp(false, this);
        }

        public  void Init(ItemList itemList)
        {
            int pl = 1;
            
            Graphics g = this.CreateGraphics();
            
            foreach (Control lb in itemList.Controls)
            {
                // Controls with empty or whitespace-only text get no header label.
                if (lb.Text.Trim() == "")
                    continue;

                pLabel lab = new pLabel();
                lab.BackColor = def.colorBack;
                lab.ForeColor = def.colorFore;

                lab.Text1 = lb.Text;
                lab.Tag = lb.Name.Substring(2);

                lab.Size = new Size(lb.Size.Width, pl1.Size.Height);
                lab.Location = new Point(lb.Location.X, pl1.Location.Y);

                lab.Font = new Font("Segoe UI", 9f, FontStyle.Bold);

                lab.Name = "pl" + pl;

                try
                {
                    // The cast throws for any control that is not a Label.
                    lab.TextAlign = (((Label)lb).TextAlign);
                }
                catch
                {
                    // For non-Label controls the label sits at X 0, with its width set to the
                    // measured text width plus 3 pixels.
                    lab.TextAlign = ContentAlignment.TopCenter;

                    lab.Location = new Point(0, pl1.Location.Y);
                    lab.Size = new Size((int)g.MeasureString(lb.Text, lab.Font).Width + 3, pl1.Size.Height);
                }

                lab.Anchor = pl1.Anchor;
                lab.Click += new EventHandler(pl_Click);
                this.panel1.Controls.Add(lab);
            }

            g.Dispose();
            
        }

        void pl_Click(object sender, EventArgs e)
        {

            // With no handler assigned, clicks are ignored and no sound plays.
            if (click != null)
            {
                system.Sound("klawisz.wav");
                click(sender, e);
            }
        }


        #region Kod wygenerowany przez Projektanta składników

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pl1 = new pLabel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pl1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 20);
            // 
            // pl1
            // 
            this.pl1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pl1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.pl1.Location = new System.Drawing.Point(0, 2);
            this.pl1.Name = "pl1";
            this.pl1.Size = new System.Drawing.Size(42, 18);
            this.pl1.TabIndex = 0;
            this.pl1.Text1 = "to tylko wzór sizei locate";
            this.pl1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.pl1.Visible = false;
            // 
            // Header
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(240, 20);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
