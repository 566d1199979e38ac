/*
 * A form for editing three scan options: an end-of-code marker string and start and stop
 * positions. The constructor copies the current values from Opcje.o into the text boxes, calls
 * Laser.EnableLaser for this form, and focuses the marker box. Each box's GotFocus handler points
 * the on-screen keyboard at that box. GetEan lets a caller overwrite the marker text. Leaving
 * through the back icon or Escape calls Laser.EnableLaser with null, saves the values and closes
 * the form. The next icon opens Skanowanie5 without saving first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace raldanex
{
    public class Skanowanie4 : Form
    {
        #region DESIGNER
        private Panel panel1;
        private CheckablePictureBox pcBack;
        public Panel panel2;
        private Label lbSkanowanie4;
        private Label lbZnakKonca;
        private myTextBox tbZnacznikKonca;
        private myTextBox tbEndEan;
        private Label label3;
        private myTextBox tbStartEan;
        private Label label1;
        private keyboard esKeyboard1;
        private CheckablePictureBox pcNext;
        private System.ComponentModel.IContainer components = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie4));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbSkanowanie4 = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.CheckablePictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbEndEan = new raldanex.myTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbStartEan = new raldanex.myTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbZnacznikKonca = new raldanex.myTextBox();
            this.lbZnakKonca = new System.Windows.Forms.Label();
            this.esKeyboard1 = new raldanex.keyboard();
            this.pcNext = new raldanex.CheckablePictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.pcNext);
            this.panel1.Controls.Add(this.lbSkanowanie4);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbSkanowanie4
            // 
            this.lbSkanowanie4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSkanowanie4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbSkanowanie4.ForeColor = System.Drawing.Color.White;
            this.lbSkanowanie4.Location = new System.Drawing.Point(35, 10);
            this.lbSkanowanie4.Name = "lbSkanowanie4";
            this.lbSkanowanie4.Size = new System.Drawing.Size(170, 20);
            this.lbSkanowanie4.Tag = "lbScan4";
            this.lbSkanowanie4.Text = "Opcje skanowania 4";
            this.lbSkanowanie4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pcBack
            // 
            this.pcBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pcBack.Image = ((System.Drawing.Image)(resources.GetObject("pcBack.Image")));
            this.pcBack.Location = new System.Drawing.Point(2, 2);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(32, 32);
            this.pcBack.Click += new System.EventHandler(this.pcBack_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel2.Controls.Add(this.tbEndEan);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.tbStartEan);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tbZnacznikKonca);
            this.panel2.Controls.Add(this.lbZnakKonca);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 129);
            // 
            // tbEndEan
            // 
            this.tbEndEan.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.tbEndEan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbEndEan.Location = new System.Drawing.Point(164, 88);
            this.tbEndEan.MaxLength = 5;
            this.tbEndEan.myOnlyDigit = true;
            this.tbEndEan.Name = "tbEndEan";
            this.tbEndEan.Size = new System.Drawing.Size(63, 25);
            this.tbEndEan.TabIndex = 17;
            this.tbEndEan.GotFocus += new System.EventHandler(this.tbEndEan_GotFocus);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(146, 20);
            this.label3.Tag = "lbEndPosition";
            this.label3.Text = "Koniec kodu";
            // 
            // tbStartEan
            // 
            this.tbStartEan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tbStartEan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbStartEan.Location = new System.Drawing.Point(164, 52);
            this.tbStartEan.MaxLength = 5;
            this.tbStartEan.myOnlyDigit = true;
            this.tbStartEan.Name = "tbStartEan";
            this.tbStartEan.Size = new System.Drawing.Size(63, 25);
            this.tbStartEan.TabIndex = 14;
            this.tbStartEan.GotFocus += new System.EventHandler(this.tbStartEan_GotFocus);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 20);
            this.label1.Tag = "lbStartPosition";
            this.label1.Text = "Początek kodu";
            // 
            // tbZnacznikKonca
            // 
            this.tbZnacznikKonca.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tbZnacznikKonca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbZnacznikKonca.Location = new System.Drawing.Point(164, 12);
            this.tbZnacznikKonca.MaxLength = 50;
            this.tbZnacznikKonca.myOnlyDigit = false;
            this.tbZnacznikKonca.Name = "tbZnacznikKonca";
            this.tbZnacznikKonca.Size = new System.Drawing.Size(63, 25);
            this.tbZnacznikKonca.TabIndex = 8;
            this.tbZnacznikKonca.GotFocus += new System.EventHandler(this.tbZnacznikKonca_GotFocus);
            // 
            // lbZnakKonca
            // 
            this.lbZnakKonca.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.lbZnakKonca.ForeColor = System.Drawing.Color.White;
            this.lbZnakKonca.Location = new System.Drawing.Point(12, 14);
            this.lbZnakKonca.Name = "lbZnakKonca";
            this.lbZnakKonca.Size = new System.Drawing.Size(146, 20);
            this.lbZnakKonca.Tag = "lbEndChar";
            this.lbZnakKonca.Text = "Znacznik końca kodu";
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 11;
            // 
            // pcNext
            // 
            this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
            this.pcNext.Location = new System.Drawing.Point(206, 2);
            this.pcNext.Name = "pcNext";
            this.pcNext.Size = new System.Drawing.Size(32, 32);
            this.pcNext.Click += new System.EventHandler(this.pcNext_Click);
            // 
            // Skanowanie4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Skanowanie4";
            this.Tag = "Scan4Options";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie3_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public Skanowanie4()
        {
            InitializeComponent();

            system.ScaleUp(true, this);
            system.MakeColor(this);

            Grid.multilangwich.LoadLabels(this);

            this.tbZnacznikKonca.Text = Opcje.o.znacznikKoncaEan;
            this.tbStartEan.Text = Opcje.o.pozycjaStartuEan.ToString();
            this.tbEndEan.Text = Opcje.o.pozycjaStopuEan.ToString();
            Laser.EnableLaser(this, 6, true);
            this.tbZnacznikKonca.Focus();
        }

        /// <summary>
        /// Replaces the whole marker text with the given string rather than appending to it.
        /// </summary>
        public void GetEan(string ean)
        {
            this.tbZnacznikKonca.Text = ean;
        }

        private void Save()
        {
            // Empty or whitespace-only position boxes become "0" so that Convert.ToInt32 has a
            // number to parse. For example, a box holding "  " is saved as 0.
            if (this.tbStartEan.Text.Trim() == "") { this.tbStartEan.Text = "0"; }
            if (this.tbEndEan.Text.Trim() == "") { this.tbEndEan.Text = "0"; }

            // Opcje.o is set before SaveOption, so the in-memory and stored values match.
            Opcje.o.znacznikKoncaEan = this.tbZnacznikKonca.Text;
            Opcje.o.pozycjaStartuEan = Convert.ToInt32(this.tbStartEan.Text);
            Opcje.o.pozycjaStopuEan = Convert.ToInt32(this.tbEndEan.Text);
            Opcje.SaveOption(Opcje.o.znacznikKoncaEan, "znacznikKoncaEan");
            Opcje.SaveOption(Opcje.o.pozycjaStartuEan, "pozycjaStartuEan");
            Opcje.SaveOption(Opcje.o.pozycjaStopuEan, "pozycjaStopuEan");
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            Laser.EnableLaser(null, 0, true);
            Save();
            this.Close();
        }

        private void Skanowanie3_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape takes the same path as the back icon, so these values are also saved when
            // leaving by key.
            if (e.KeyCode == Keys.Escape) { pcBack_Click(null, null); }
        }


        private void tbZnacznikKonca_GotFocus(object sender, EventArgs e)
        {
            // The keyboard types into whichever box last gained focus.
            this.esKeyboard1.inputText = this.tbZnacznikKonca;
        }

        private void tbStartEan_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbStartEan;
        }

        private void tbEndEan_GotFocus(object sender, EventArgs e)
        {
            this.esKeyboard1.inputText = this.tbEndEan;
        }

        private void pcNext_Click(object sender, EventArgs e)
        {
            // Opens the next options form modally, leaving this form open with its edits still
            // unsaved.
            Skanowanie5 sk5 = new Skanowanie5();
            sk5.ShowDialog();
        }
    }
}
