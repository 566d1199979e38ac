/*
 * A 240×40 bar with three optional image buttons and several bold text labels, all hidden until a
 * setter gives them content. The image setters show or hide their picture box depending on whether
 * the bitmap is null. The text setters in each "_1"/"_2" pair place the "_2" label 2 px right of
 * its "_1" partner, using the partner's current width, so setting "_1" before "_2" keeps each pair
 * on one line. Clicks are forwarded to the public EventHandler fields. The right image (pc2)
 * instead raises a grid key flag while it is held, whenever a grid is attached.
 */
using raldanex;
using Grid;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace raldanex.Listy
{
    public class Pasek : UserControl
    {
        public EventHandler PngLeftEvent = null;
        public EventHandler PngRightEvent = null;
        public EventHandler PngFiltrEvent = null;
        public Grid.Grid grid = null;
        private bool _header = false;
        private EventHandler smoolLabel1Event = null;
        private EventHandler smoolLabel2Event = null;

        private CheckablePictureBox pc1;
        private pLabel lb1BigCenter;
        private CheckablePictureBox pc2;
        private CheckablePictureBox pc3;
        private pLabel lb1_1_SmallLeft;
        private pLabel lb2_1_SmallLeft;
        private pLabel lb1_2_SmallLeft;
        private pLabel lb2_2_SmallLeft;
        private pLabel lbMid1_1;
        private pLabel lbMid1_2;
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Anchors change only when system.kwadratCE is false: both branches pin pc1 top-left and
        /// pc2 top-right, and only the non-header branch also anchors pc3 to the top. _header also
        /// decides whether pc2 drives grid.upKey or grid.downKey.
        /// </summary>
        public bool header { get { return _header; } set
            {
                _header = value;

                if (!system.kwadratCE)
                {
                    if (_header)
                    {
                        pc1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        pc2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    }
                    else
                    {
                        pc1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        pc2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                        pc3.Anchor = AnchorStyles.Top;
                    }
                }
            } }

        public Pasek()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that MakeColor and ScaleUp reach the child
            // controls that now exist; scaling is skipped when system.kwadratWM is true.
            system.MakeColor(this);
            if (!system.kwadratWM) system.ScaleUp(false, this);
        }
        /// <summary>
        /// Assigning a handler resets the label to colorFore, so the first click in
        /// lb1_1_SmallLeft_Click always switches it to colorClickedLabel.
        /// </summary>
        public EventHandler SmoolLabel1Event { get { return smoolLabel1Event; } set { lb1_1_SmallLeft.ForeColor = Grid.def.colorFore; smoolLabel1Event = value; } }
        public EventHandler SmoolLabel2Event { get { return smoolLabel2Event; } set { lb2_1_SmallLeft.ForeColor = Grid.def.colorFore; smoolLabel2Event = value; } }

        /// <summary>
        /// Null hides pc1; any other bitmap is passed through resizeBitmap before it is shown.
        /// </summary>
        public Bitmap PngLeft { set
            {
                if (value == null)
                {
                    pc1.Visible = false;
                }
                else
                {
                    pc1.Visible = true;
                    pc1.Image = pc1.resizeBitmap(value);
                }
            } }

        public Bitmap PngRight
        {
            set
            {
                if (value == null)
                {
                    pc2.Visible = false;
                }
                else
                {
                    pc2.Visible = true;
                    pc2.Image = pc3.resizeBitmap(value);
                }
            }
        }
        public Bitmap PngFiltr
        {
            set
            {
                if (value == null)
                {
                    pc3.Visible = false;
                }
                else
                {
                    pc3.Visible = true;
                    pc3.Image = pc3.resizeBitmap(value);
                }
            }
        }
        public string BigCenter1 { set { lb1BigCenter.Visible = true; lb1BigCenter.Text1 = value; } }

        /// <summary>
        /// The label's width becomes the measured text width, truncated to int, and its height is
        /// kept; the temporary Graphics is disposed at the end. For example, with the label at X 40
        /// and text measuring 30.7 px, the width becomes 30 and lb1_2_SmallLeft moves to X 40 + 30
        /// + 2 = 72.
        /// </summary>
        public string SmallLeft_1_1 { set
            {
                Graphics g = this.CreateGraphics();
                lb1_1_SmallLeft.Size = new Size((int)g.MeasureString(value, lb1_1_SmallLeft.Font).Width, lb1_1_SmallLeft.Size.Height);

                lb1_1_SmallLeft.Visible = true; lb1_1_SmallLeft.Text1 = value;
                lb1_2_SmallLeft.Location = new Point(lb1_1_SmallLeft.Location.X + lb1_1_SmallLeft.Size.Width + 2, lb1_2_SmallLeft.Location.Y);
                g.Dispose();
            } }
        public string SmallLeft_1_2
        {
            set
            {
                // Uses lb1_1_SmallLeft's current width, so if SmallLeft_1_1 was never set, the
                // designer width of 45 puts this label at X 87.
                lb1_2_SmallLeft.Location = new Point(lb1_1_SmallLeft.Location.X + lb1_1_SmallLeft.Size.Width + 2, lb1_2_SmallLeft.Location.Y);
                lb1_2_SmallLeft.Visible = true; lb1_2_SmallLeft.Text1 = value; 
            }
            
        }
        /// <summary>
        /// Same measure-and-shift as SmallLeft_1_1, applied to the second row at Y 21.
        /// </summary>
        public string SmallLeft_2_1 { set
            {                
                Graphics g = this.CreateGraphics();
                lb2_1_SmallLeft.Size = new Size((int)g.MeasureString(value, lb2_1_SmallLeft.Font).Width, lb2_1_SmallLeft.Size.Height);

                lb2_1_SmallLeft.Visible = true; lb2_1_SmallLeft.Text1 = value;
                lb2_2_SmallLeft.Location = new Point(lb2_1_SmallLeft.Location.X + lb2_1_SmallLeft.Size.Width + 2, lb2_2_SmallLeft.Location.Y);
                g.Dispose();
            }
        }
        public string SmallLeft_2_2
        {
            set
            {
                lb2_2_SmallLeft.Location = new Point(lb2_1_SmallLeft.Location.X + lb2_1_SmallLeft.Size.Width + 2, lb2_2_SmallLeft.Location.Y);
                lb2_2_SmallLeft.Visible = true; lb2_2_SmallLeft.Text1 = value;
            }
        }
         /// <summary>
         /// Same measure-and-shift as the left pairs; the Refresh makes the moved lbMid1_2 repaint
         /// at its new position.
         /// </summary>
         public string Mid_1_1 { set
            {
                Graphics g = this.CreateGraphics();
                lbMid1_1.Size = new Size((int)g.MeasureString(value, lbMid1_1.Font).Width, lbMid1_1.Size.Height);

                lbMid1_1.Visible = true; lbMid1_1.Text1 = value;
                lbMid1_2.Location = new Point(lbMid1_1.Location.X + lbMid1_1.Size.Width + 2, lbMid1_2.Location.Y);
                lbMid1_2.Refresh();
                g.Dispose();
                
            }
        }
        public string Mid_1_2
        {
            set
            {
                lbMid1_2.Location = new Point(lbMid1_1.Location.X + lbMid1_1.Size.Width + 2, lbMid1_2.Location.Y);
                lbMid1_2.Visible = true; lbMid1_2.Text1 = value;
                lbMid1_2.Refresh();
            }
        }
        /// <summary>
        /// Each label that has a handler flips its colour and invokes that handler with null sender
        /// and args; a label without a handler is left unchanged.
        /// </summary>
        public void RefreshColors()
        {
            lb2_1_SmallLeft_Click(null, null);
            lb1_1_SmallLeft_Click(null, null);
        }
        

        void pc1_Click(object sender, EventArgs e)
        {
            if (PngLeftEvent != null) PngLeftEvent(sender, e);
        }

        void pc2_Click(object sender, EventArgs e)
        {
            // With a grid attached, pc2 works as press-and-hold through MouseDown/MouseUp, so its
            // click is not forwarded.
            if (grid != null) return;
            if (PngRightEvent != null) PngRightEvent(sender, e);
        }
        void pc3_Click(object sender, EventArgs e)
        {
            if (PngFiltrEvent != null) PngFiltrEvent(sender, e);
        }
        
        void pc2_MouseDown(object sender, MouseEventArgs e)
        {
            // MouseUp clears the flag chosen by the current header value, so changing header while
            // pc2 is held leaves the original flag set.
            if (grid != null) { if (_header) { grid.upKey = true; } else { grid.downKey = true; } }
        }

        void pc2_MouseUp(object sender, MouseEventArgs e)
        {
            if (grid != null) { if (_header) { grid.upKey = false; } else { grid.downKey = false; } }
        }

        private void lb1_1_SmallLeft_Click(object sender, EventArgs e)
        {
            if (smoolLabel1Event != null) 
            {
                // Any colour other than colorClickedLabel becomes colorClickedLabel. The colour is
                // flipped before the handler runs, so the handler sees the new state.
                if (lb1_1_SmallLeft.ForeColor == Grid.def.colorClickedLabel) lb1_1_SmallLeft.ForeColor = Grid.def.colorFore; else lb1_1_SmallLeft.ForeColor = Grid.def.colorClickedLabel;
                smoolLabel1Event(sender, e); 
            }            
        }
        private void lb2_1_SmallLeft_Click(object sender, EventArgs e)
        {
            if (smoolLabel2Event != null)
            {
                if (lb2_1_SmallLeft.ForeColor == Grid.def.colorClickedLabel) lb2_1_SmallLeft.ForeColor = Grid.def.colorFore; else lb2_1_SmallLeft.ForeColor = Grid.def.colorClickedLabel;
                smoolLabel2Event(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes components only on an explicit Dispose, not from the finalizer path;
            // base.Dispose then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every child starts hidden with Anchor None until a setter or header reveals or pins it.
        /// panel1 is added last, which puts it at the back of the z-order behind the labels and
        /// images.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pc1 = new CheckablePictureBox();
            this.pc3 = new CheckablePictureBox();
            this.pc2 = new CheckablePictureBox();
            this.lbMid1_2 = new pLabel();
            this.lbMid1_1 = new pLabel();
            this.lb2_2_SmallLeft = new pLabel();
            this.lb1_2_SmallLeft = new pLabel();
            this.lb2_1_SmallLeft = new pLabel();
            this.lb1_1_SmallLeft = new pLabel();
            this.lb1BigCenter = new pLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pc1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 40);
            // 
            // pc1
            // 
            this.pc1.Anchor = AnchorStyles.None;
            this.pc1.Location = new Point(2, 4);
            this.pc1.Name = "pc1";
            this.pc1.Size = new Size(32, 32);
            this.pc1.Visible = false;
            this.pc1.Click += new EventHandler(this.pc1_Click);
            // 
            // pc3
            // 
            this.pc3.Anchor = AnchorStyles.None;
            this.pc3.Location = new Point(168, 4);
            this.pc3.Name = "pc3";
            this.pc3.Size = new Size(32, 32);
            this.pc3.Visible = false;
            this.pc3.Click += new EventHandler(this.pc3_Click);
            // 
            // pc2
            // 
            this.pc2.Anchor = AnchorStyles.None;
            this.pc2.Location = new Point(206, 4);
            this.pc2.Name = "pc2";
            this.pc2.Size = new Size(32, 32);
            this.pc2.Visible = false;
            this.pc2.Click += new EventHandler(this.pc2_Click);
            this.pc2.MouseDown += new MouseEventHandler(this.pc2_MouseDown);
            this.pc2.MouseUp += new MouseEventHandler(this.pc2_MouseUp);
            // 
            // lbMid1_2
            // 
            this.lbMid1_2.Anchor = AnchorStyles.None;
            this.lbMid1_2.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lbMid1_2.Location = new Point(83, 14);
            this.lbMid1_2.Name = "lbMid1_2";
            this.lbMid1_2.Size = new Size(154, 13);
            this.lbMid1_2.TabIndex = 3;
            this.lbMid1_2.Visible = false;
            // 
            // lbMid1_1
            // 
            this.lbMid1_1.Anchor = AnchorStyles.None;
            this.lbMid1_1.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lbMid1_1.Location = new Point(40, 14);
            this.lbMid1_1.Name = "lbMid1_1";
            this.lbMid1_1.Size = new Size(37, 13);
            this.lbMid1_1.TabIndex = 4;
            this.lbMid1_1.Visible = false;
            // 
            // lb2_2_SmallLeft
            // 
            this.lb2_2_SmallLeft.Anchor = AnchorStyles.None;
            this.lb2_2_SmallLeft.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            this.lb2_2_SmallLeft.Location = new Point(90, 21);
            this.lb2_2_SmallLeft.Name = "lb2_2_SmallLeft";
            this.lb2_2_SmallLeft.Size = new Size(143, 13);
            this.lb2_2_SmallLeft.TabIndex = 5;
            this.lb2_2_SmallLeft.Visible = false;
            // 
            // lb1_2_SmallLeft
            // 
            this.lb1_2_SmallLeft.Anchor = AnchorStyles.None;
            this.lb1_2_SmallLeft.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            this.lb1_2_SmallLeft.Location = new Point(90, 6);
            this.lb1_2_SmallLeft.Name = "lb1_2_SmallLeft";
            this.lb1_2_SmallLeft.Size = new Size(147, 15);
            this.lb1_2_SmallLeft.TabIndex = 6;
            this.lb1_2_SmallLeft.Visible = false;
            // 
            // lb2_1_SmallLeft
            // 
            this.lb2_1_SmallLeft.Anchor = AnchorStyles.None;
            this.lb2_1_SmallLeft.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            this.lb2_1_SmallLeft.Location = new Point(40, 21);
            this.lb2_1_SmallLeft.Name = "lb2_1_SmallLeft";
            this.lb2_1_SmallLeft.Size = new Size(45, 13);
            this.lb2_1_SmallLeft.TabIndex = 7;
            this.lb2_1_SmallLeft.Visible = false;
            this.lb2_1_SmallLeft.Click += new EventHandler(this.lb2_1_SmallLeft_Click);
            // 
            // lb1_1_SmallLeft
            // 
            this.lb1_1_SmallLeft.Anchor = AnchorStyles.None;
            this.lb1_1_SmallLeft.Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            this.lb1_1_SmallLeft.Location = new Point(40, 6);
            this.lb1_1_SmallLeft.Name = "lb1_1_SmallLeft";
            this.lb1_1_SmallLeft.Size = new Size(45, 15);
            this.lb1_1_SmallLeft.TabIndex = 8;
            this.lb1_1_SmallLeft.Visible = false;
            this.lb1_1_SmallLeft.Click += new EventHandler(this.lb1_1_SmallLeft_Click);
            // 
            // lb1BigCenter
            // 
            this.lb1BigCenter.Anchor = AnchorStyles.None;
            this.lb1BigCenter.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.lb1BigCenter.ForeColor = Color.White;
            this.lb1BigCenter.Location = new Point(3, 10);
            this.lb1BigCenter.Name = "lb1BigCenter";
            this.lb1BigCenter.Size = new Size(234, 20);
            this.lb1BigCenter.TabIndex = 9;
            this.lb1BigCenter.TextAlign = ContentAlignment.TopCenter;
            this.lb1BigCenter.Visible = false;
            // 
            // Pasek
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pc1);
            this.Controls.Add(this.pc3);
            this.Controls.Add(this.pc2);
            this.Controls.Add(this.lbMid1_2);
            this.Controls.Add(this.lbMid1_1);
            this.Controls.Add(this.lb2_2_SmallLeft);
            this.Controls.Add(this.lb1_2_SmallLeft);
            this.Controls.Add(this.lb2_1_SmallLeft);
            this.Controls.Add(this.lb1_1_SmallLeft);
            this.Controls.Add(this.lb1BigCenter);
            this.Controls.Add(this.panel1);
            this.Name = "Pasek";
            this.Size = new Size(240, 40);
            ((System.ComponentModel.ISupportInitialize)(this.pc1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pc2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
