namespace raldanex
{
    partial class CoPokazac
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
            this.allButton = new System.Windows.Forms.Panel();
            this.lbp2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.noCodeButton = new System.Windows.Forms.Panel();
            this.lab232 = new System.Windows.Forms.Label();
            this.btZalozNowy = new System.Windows.Forms.Panel();
            this.l121 = new System.Windows.Forms.Label();
            this.btAnuluj = new System.Windows.Forms.Panel();
            this.l32323 = new System.Windows.Forms.Label();
            this.allButton.SuspendLayout();
            this.panel1.SuspendLayout();
            this.noCodeButton.SuspendLayout();
            this.btZalozNowy.SuspendLayout();
            this.btAnuluj.SuspendLayout();
            this.SuspendLayout();
            // 
            // allButton
            // 
            this.allButton.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.allButton.Controls.Add(this.lbp2);
            this.allButton.Location = new System.Drawing.Point(0, 47);
            this.allButton.Name = "btWszystkie";
            this.allButton.Size = new System.Drawing.Size(240, 69);
            this.allButton.Click += new System.EventHandler(this.btWszystkie_Click);
            // 
            // lbp2
            // 
            this.lbp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbp2.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lbp2.ForeColor = System.Drawing.Color.White;
            this.lbp2.Location = new System.Drawing.Point(71, 20);
            this.lbp2.Name = "lbp2";
            this.lbp2.Size = new System.Drawing.Size(99, 29);
            this.lbp2.Tag = "btAll";
            this.lbp2.Text = "Wszystkie";
            this.lbp2.Click += new System.EventHandler(this.btWszystkie_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 45);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(38, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 21);
            this.label1.Tag = "lbWhichArticleDisplay";
            this.label1.Text = "Które towary wyświetlić";
            // 
            // noCodeButton
            // 
            this.noCodeButton.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.noCodeButton.Controls.Add(this.lab232);
            this.noCodeButton.Location = new System.Drawing.Point(0, 118);
            this.noCodeButton.Name = "btBezKodu";
            this.noCodeButton.Size = new System.Drawing.Size(240, 69);
            this.noCodeButton.Click += new System.EventHandler(this.btBezKodu_Click);
            // 
            // lab232
            // 
            this.lab232.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lab232.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.lab232.ForeColor = System.Drawing.Color.White;
            this.lab232.Location = new System.Drawing.Point(71, 20);
            this.lab232.Name = "lab232";
            this.lab232.Size = new System.Drawing.Size(99, 29);
            this.lab232.Tag = "btWithoutBarcode";
            this.lab232.Text = "Bez kodu";
            this.lab232.Click += new System.EventHandler(this.btBezKodu_Click);
            // 
            // btZalozNowy
            // 
            this.btZalozNowy.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.btZalozNowy.Controls.Add(this.l121);
            this.btZalozNowy.Location = new System.Drawing.Point(0, 189);
            this.btZalozNowy.Name = "btZalozNowy";
            this.btZalozNowy.Size = new System.Drawing.Size(240, 69);
            this.btZalozNowy.Click += new System.EventHandler(this.btZalozNowy_Click);
            // 
            // l121
            // 
            this.l121.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.l121.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.l121.ForeColor = System.Drawing.Color.White;
            this.l121.Location = new System.Drawing.Point(63, 20);
            this.l121.Name = "l121";
            this.l121.Size = new System.Drawing.Size(115, 29);
            this.l121.Tag = "btCreateNew";
            this.l121.Text = "Załóż nowy";
            this.l121.Click += new System.EventHandler(this.btZalozNowy_Click);
            // 
            // btAnuluj
            // 
            this.btAnuluj.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.btAnuluj.Controls.Add(this.l32323);
            this.btAnuluj.Location = new System.Drawing.Point(0, 259);
            this.btAnuluj.Name = "btAnuluj";
            this.btAnuluj.Size = new System.Drawing.Size(240, 61);
            this.btAnuluj.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // l32323
            // 
            this.l32323.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.l32323.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.l32323.ForeColor = System.Drawing.Color.White;
            this.l32323.Location = new System.Drawing.Point(85, 16);
            this.l32323.Name = "l32323";
            this.l32323.Size = new System.Drawing.Size(70, 29);
            this.l32323.Tag = "btCancel";
            this.l32323.Text = "Anuluj";
            this.l32323.Click += new System.EventHandler(this.btAnuluj_Click);
            // 
            // CoPokazac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btAnuluj);
            this.Controls.Add(this.btZalozNowy);
            this.Controls.Add(this.noCodeButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.allButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CoPokazac";
            this.Tag = "ChoiceArticle";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Towar_KeyDown);
            this.allButton.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.noCodeButton.ResumeLayout(false);
            this.btZalozNowy.ResumeLayout(false);
            this.btAnuluj.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel allButton;
        private System.Windows.Forms.Label lbp2;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Panel noCodeButton;
        private System.Windows.Forms.Label lab232;
        public System.Windows.Forms.Panel btZalozNowy;
        private System.Windows.Forms.Label l121;
        public System.Windows.Forms.Panel btAnuluj;
        private System.Windows.Forms.Label l32323;
    }
}
