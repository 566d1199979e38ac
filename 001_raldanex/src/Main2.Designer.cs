namespace raldanex
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class Main2
    {
        private Panel panel1;
        private Panel btWczytywanie;
        private Label klWczytywanie;
        private Panel btOpcje;
        private Label klOpcje;
        private Panel btWysylanie;
        private Label klWysylanie;
        private Panel btWyjscie;
        private Label klWyjscie;
        private Label msLoginError;

        private Label lbVer;

        private CheckablePictureBox pcBack;
        private CheckablePictureBox png4;
        private CheckablePictureBox png1;
        private CheckablePictureBox png2;
        private CheckablePictureBox png3;

        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(Main2));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbVer = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.CheckablePictureBox();
            this.btWczytywanie = new System.Windows.Forms.Panel();
            this.png4 = new raldanex.CheckablePictureBox();
            this.klWczytywanie = new System.Windows.Forms.Label();
            this.btOpcje = new System.Windows.Forms.Panel();
            this.png2 = new raldanex.CheckablePictureBox();
            this.msLoginError = new System.Windows.Forms.Label();
            this.klOpcje = new System.Windows.Forms.Label();
            this.btWysylanie = new System.Windows.Forms.Panel();
            this.png1 = new raldanex.CheckablePictureBox();
            this.klWysylanie = new System.Windows.Forms.Label();
            this.btWyjscie = new System.Windows.Forms.Panel();
            this.png3 = new raldanex.CheckablePictureBox();
            this.klWyjscie = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.btWczytywanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png4)).BeginInit();
            this.btOpcje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png2)).BeginInit();
            this.btWysylanie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png1)).BeginInit();
            this.btWyjscie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.lbVer);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbVer
            // 
            this.lbVer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbVer.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbVer.ForeColor = System.Drawing.Color.White;
            this.lbVer.Location = new System.Drawing.Point(36, 10);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(204, 20);
            this.lbVer.Text = "TELNELIX Kolektor CE ";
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
            // btWczytywanie
            // 
            this.btWczytywanie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btWczytywanie.Controls.Add(this.png4);
            this.btWczytywanie.Controls.Add(this.klWczytywanie);
            this.btWczytywanie.Location = new System.Drawing.Point(0, 42);
            this.btWczytywanie.Name = "btWczytywanie";
            this.btWczytywanie.Size = new System.Drawing.Size(119, 138);
            this.btWczytywanie.Click += new System.EventHandler(this.btWczytywanie_Click);
            // 
            // png4
            // 
            this.png4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png4.Image = ((System.Drawing.Image)(resources.GetObject("png4.Image")));
            this.png4.Location = new System.Drawing.Point(27, 37);
            this.png4.Name = "png4";
            this.png4.NoBeep = true;
            this.png4.Size = new System.Drawing.Size(64, 64);
            this.png4.Click += new System.EventHandler(this.btWczytywanie_Click);
            // 
            // klWczytywanie
            // 
            this.klWczytywanie.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klWczytywanie.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klWczytywanie.ForeColor = System.Drawing.Color.White;
            this.klWczytywanie.Location = new System.Drawing.Point(12, 103);
            this.klWczytywanie.Name = "klWczytywanie";
            this.klWczytywanie.Size = new System.Drawing.Size(95, 20);
            this.klWczytywanie.Tag = "btRecieve";
            this.klWczytywanie.Text = "Wczytywanie";
            this.klWczytywanie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btOpcje
            // 
            this.btOpcje.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btOpcje.Controls.Add(this.png2);
            this.btOpcje.Controls.Add(this.msLoginError);
            this.btOpcje.Controls.Add(this.klOpcje);
            this.btOpcje.Location = new System.Drawing.Point(0, 182);
            this.btOpcje.Name = "btOpcje";
            this.btOpcje.Size = new System.Drawing.Size(119, 138);
            this.btOpcje.Click += new System.EventHandler(this.btOpcje_Click);
            // 
            // png2
            // 
            this.png2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png2.Image = ((System.Drawing.Image)(resources.GetObject("png2.Image")));
            this.png2.Location = new System.Drawing.Point(27, 36);
            this.png2.Name = "png2";
            this.png2.NoBeep = true;
            this.png2.Size = new System.Drawing.Size(64, 64);
            this.png2.Click += new System.EventHandler(this.btOpcje_Click);
            // 
            // msLoginError
            // 
            this.msLoginError.Location = new System.Drawing.Point(32, 47);
            this.msLoginError.Name = "msLoginError";
            this.msLoginError.Size = new System.Drawing.Size(25, 20);
            this.msLoginError.Tag = "msLoginError";
            this.msLoginError.Text = "Zły kod dostępu";
            this.msLoginError.Visible = false;
            // 
            // klOpcje
            // 
            this.klOpcje.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klOpcje.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klOpcje.ForeColor = System.Drawing.Color.White;
            this.klOpcje.Location = new System.Drawing.Point(26, 103);
            this.klOpcje.Name = "klOpcje";
            this.klOpcje.Size = new System.Drawing.Size(66, 20);
            this.klOpcje.Tag = "btSettings";
            this.klOpcje.Text = "Opcje";
            this.klOpcje.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btWysylanie
            // 
            this.btWysylanie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btWysylanie.Controls.Add(this.png1);
            this.btWysylanie.Controls.Add(this.klWysylanie);
            this.btWysylanie.Location = new System.Drawing.Point(121, 42);
            this.btWysylanie.Name = "btWysylanie";
            this.btWysylanie.Size = new System.Drawing.Size(119, 138);
            this.btWysylanie.Click += new System.EventHandler(this.btWysylanie_Click);
            // 
            // png1
            // 
            this.png1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png1.Image = ((System.Drawing.Image)(resources.GetObject("png1.Image")));
            this.png1.Location = new System.Drawing.Point(27, 37);
            this.png1.Name = "png1";
            this.png1.NoBeep = true;
            this.png1.Size = new System.Drawing.Size(64, 64);
            this.png1.Click += new System.EventHandler(this.btWysylanie_Click);
            // 
            // klWysylanie
            // 
            this.klWysylanie.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klWysylanie.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klWysylanie.ForeColor = System.Drawing.Color.White;
            this.klWysylanie.Location = new System.Drawing.Point(25, 103);
            this.klWysylanie.Name = "klWysylanie";
            this.klWysylanie.Size = new System.Drawing.Size(68, 20);
            this.klWysylanie.Tag = "btSend";
            this.klWysylanie.Text = "Wysyłanie";
            this.klWysylanie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btWyjscie
            // 
            this.btWyjscie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btWyjscie.Controls.Add(this.png3);
            this.btWyjscie.Controls.Add(this.klWyjscie);
            this.btWyjscie.Location = new System.Drawing.Point(121, 182);
            this.btWyjscie.Name = "btWyjscie";
            this.btWyjscie.Size = new System.Drawing.Size(119, 138);
            this.btWyjscie.Click += new System.EventHandler(this.btWyjscie_Click);
            // 
            // png3
            // 
            this.png3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png3.Image = ((System.Drawing.Image)(resources.GetObject("png3.Image")));
            this.png3.Location = new System.Drawing.Point(27, 36);
            this.png3.Name = "png3";
            this.png3.NoBeep = true;
            this.png3.Size = new System.Drawing.Size(64, 64);
            this.png3.Click += new System.EventHandler(this.btWyjscie_Click);
            // 
            // klWyjscie
            // 
            this.klWyjscie.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klWyjscie.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klWyjscie.ForeColor = System.Drawing.Color.White;
            this.klWyjscie.Location = new System.Drawing.Point(34, 103);
            this.klWyjscie.Name = "klWyjscie";
            this.klWyjscie.Size = new System.Drawing.Size(50, 20);
            this.klWyjscie.Tag = "btExit";
            this.klWyjscie.Text = "Wyjście";
            this.klWyjscie.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Main2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btWyjscie);
            this.Controls.Add(this.btWysylanie);
            this.Controls.Add(this.btOpcje);
            this.Controls.Add(this.btWczytywanie);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Main2";
            this.Tag = "Main2";
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main2_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.btWczytywanie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png4)).EndInit();
            this.btOpcje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png2)).EndInit();
            this.btWysylanie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png1)).EndInit();
            this.btWyjscie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png3)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
