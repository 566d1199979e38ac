namespace raldanex
{
    partial class Sprawdzarka
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sprawdzarka));
            this.panel1 = new System.Windows.Forms.Panel();
            this.etTytul = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.etWprowadz = new System.Windows.Forms.Label();
            this.tmRed = new System.Windows.Forms.Timer();
            this.esKeyboard1 = new raldanex.keyboard();
            this.tbEan = new raldanex.myTextBox();
            this.pcBack = new raldanex.png();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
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
            this.etTytul.Tag = "lbChecker";
            this.etTytul.Text = "Sprawdzarka";
            this.etTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel2.Controls.Add(this.etWprowadz);
            this.panel2.Controls.Add(this.tbEan);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 116);
            // 
            // etWprowadz
            // 
            this.etWprowadz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.etWprowadz.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.etWprowadz.ForeColor = System.Drawing.Color.White;
            this.etWprowadz.Location = new System.Drawing.Point(9, 31);
            this.etWprowadz.Name = "etWprowadz";
            this.etWprowadz.Size = new System.Drawing.Size(222, 15);
            this.etWprowadz.Tag = "lbEnterBarcode";
            this.etWprowadz.Text = "Wprowadź kod lub nazwę";
            // 
            // tmRed
            // 
            this.tmRed.Interval = 1000;
            this.tmRed.Tick += new System.EventHandler(this.tmRed_Tick);
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 8;
            // 
            // tbEan
            // 
            this.tbEan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbEan.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.tbEan.Location = new System.Drawing.Point(9, 49);
            this.tbEan.Name = "tbEan";
            this.tbEan.Size = new System.Drawing.Size(222, 30);
            this.tbEan.TabIndex = 0;
            this.tbEan.GotFocus += new System.EventHandler(this.tbPole1_GotFocus);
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
            // Sprawdzarka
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
            this.Name = "Sprawdzarka";
            this.Tag = "Checker";
            this.Text = "Dodatkowe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Sprawdzarka_KeyDown);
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
        private System.Windows.Forms.Label etWprowadz;
        private myTextBox tbEan;
        private keyboard esKeyboard1;
        private System.Windows.Forms.Timer tmRed;
    }
}
