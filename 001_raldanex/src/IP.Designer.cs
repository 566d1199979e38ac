namespace raldanex
{
    partial class IP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IP));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytul = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbWpisz = new System.Windows.Forms.Label();
            this.esKeyboard1 = new raldanex.keyboard();
            this.pcBack = new raldanex.CheckablePictureBox();
            this.tbNazwa = new raldanex.myTextBox();
            this.tbIP = new raldanex.myTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.lbTytul);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbTytul
            // 
            this.lbTytul.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytul.ForeColor = System.Drawing.Color.White;
            this.lbTytul.Location = new System.Drawing.Point(51, 10);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(139, 20);
            this.lbTytul.Tag = "lbServersIP";
            this.lbTytul.Text = "IP Serwerów";
            this.lbTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel2.Controls.Add(this.tbNazwa);
            this.panel2.Controls.Add(this.lbWpisz);
            this.panel2.Controls.Add(this.tbIP);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 116);
            // 
            // lbWpisz
            // 
            this.lbWpisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbWpisz.ForeColor = System.Drawing.Color.White;
            this.lbWpisz.Location = new System.Drawing.Point(3, 5);
            this.lbWpisz.Name = "lbWpisz";
            this.lbWpisz.Size = new System.Drawing.Size(234, 34);
            this.lbWpisz.Tag = "lbEnterIPAndName";
            this.lbWpisz.Text = "Wpisz IP lub Host przyjazną nazwę serwera i użyj enter";
            this.lbWpisz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 7;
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
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbNazwa.Location = new System.Drawing.Point(46, 85);
            this.tbNazwa.MaxLength = 10;
            this.tbNazwa.myOnlyDigit = false;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(148, 25);
            this.tbNazwa.TabIndex = 1;
            this.tbNazwa.GotFocus += new System.EventHandler(this.tbNazwa_GotFocus);
            // 
            // tbIP
            // 
            this.tbIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIP.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbIP.Location = new System.Drawing.Point(46, 48);
            this.tbIP.MaxLength = 100;
            this.tbIP.myIpFormat = false;
            this.tbIP.myOnlyDigit = false;
            this.tbIP.Name = "tbIP";
            this.tbIP.Size = new System.Drawing.Size(148, 25);
            this.tbIP.TabIndex = 0;
            this.tbIP.GotFocus += new System.EventHandler(this.tbEan_GotFocus);
            // 
            // IP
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
            this.Name = "IP";
            this.Tag = "ServersIP";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Pin_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private myTextBox tbIP;
        private System.Windows.Forms.Panel panel1;
        private CheckablePictureBox pcBack;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbWpisz;
        private keyboard esKeyboard1;
        private System.Windows.Forms.Label lbTytul;
        private myTextBox tbNazwa;
    }
}
