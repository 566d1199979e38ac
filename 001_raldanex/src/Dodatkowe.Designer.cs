using Grid;

namespace raldanex
{
    partial class Dodatkowe
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dodatkowe));
            this.panel1 = new System.Windows.Forms.Panel();
            this.etTytul = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.l3 = new System.Windows.Forms.Label();
            this.l2 = new System.Windows.Forms.Label();
            this.esKeyboard1 = new keyboard();
            this.tbPole3 = new myTextBox();
            this.tbPole2 = new myTextBox();
            this.pcBack = new png();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Controls.Add(this.etTytul);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // etTytul
            // 
            this.etTytul.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.etTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.etTytul.ForeColor = System.Drawing.Color.White;
            this.etTytul.Location = new System.Drawing.Point(61, 10);
            this.etTytul.Name = "etTytul";
            this.etTytul.Size = new System.Drawing.Size(118, 20);
            this.etTytul.Tag = "lbTitle";
            this.etTytul.Text = "Dodatkowe";
            this.etTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel2.Controls.Add(this.l3);
            this.panel2.Controls.Add(this.l2);
            this.panel2.Controls.Add(this.tbPole3);
            this.panel2.Controls.Add(this.tbPole2);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 119);
            // 
            // l3
            // 
            this.l3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.l3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.l3.ForeColor = System.Drawing.Color.White;
            this.l3.Location = new System.Drawing.Point(4, 80);
            this.l3.Name = "l3";
            this.l3.Size = new System.Drawing.Size(50, 20);
            this.l3.Text = "Pole3";
            // 
            // l2
            // 
            this.l2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular);
            this.l2.ForeColor = System.Drawing.Color.White;
            this.l2.Location = new System.Drawing.Point(4, 22);
            this.l2.Name = "l2";
            this.l2.Size = new System.Drawing.Size(50, 16);
            this.l2.Text = "Pole2";
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 8;
            // 
            // tbPole3
            // 
            this.tbPole3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tbPole3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbPole3.Location = new System.Drawing.Point(54, 78);
            this.tbPole3.MaxLength = 50;
            this.tbPole3.myOnlyDigit = false;
            this.tbPole3.Name = "tbPole3";
            this.tbPole3.Size = new System.Drawing.Size(180, 20);
            this.tbPole3.TabIndex = 3;
            this.tbPole3.GotFocus += new System.EventHandler(this.tbPole3_GotFocus);
            // 
            // tbPole2
            // 
            this.tbPole2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tbPole2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbPole2.Location = new System.Drawing.Point(54, 20);
            this.tbPole2.MaxLength = 50;
            this.tbPole2.Name = "tbPole2";
            this.tbPole2.Size = new System.Drawing.Size(180, 20);
            this.tbPole2.TabIndex = 2;
            this.tbPole2.GotFocus += new System.EventHandler(this.tbPole2_GotFocus);
            // 
            // pcBack
            // 
            this.pcBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pcBack.Image = ((System.Drawing.Image)(resources.GetObject("pcBack.Image")));
            this.pcBack.Location = new System.Drawing.Point(2, 2);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(32, 32);
            this.pcBack.Click += new System.EventHandler(this.pcBack_Click_1);
            // 
            // Dodatkowe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Dodatkowe";
            this.Tag = "Extra";
            this.Text = "Dodatkowe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dodatkowe_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private png pcBack;
        private System.Windows.Forms.Label etTytul;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label l3;
        private System.Windows.Forms.Label l2;
        private myTextBox tbPole3;
        private myTextBox tbPole2;
        private keyboard esKeyboard1;
    }
}
