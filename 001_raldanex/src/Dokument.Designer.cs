namespace raldanex
{
    partial class Dokument
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dokument));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pcBack = new raldanex.png();
            this.lbTytul = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbMagazyny = new System.Windows.Forms.ComboBox();
            this.lbKontrah = new System.Windows.Forms.Label();
            this.pcPlus = new raldanex.png();
            this.lbKontrahent = new System.Windows.Forms.Label();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.lbTyp = new System.Windows.Forms.Label();
            this.lbNazwa = new System.Windows.Forms.Label();
            this.tbNazwa = new raldanex.myTextBox();
            this.msPowtorzonaNazwa = new System.Windows.Forms.Label();
            this.msPustaNazwa = new System.Windows.Forms.Label();
            this.msPustyTyp = new System.Windows.Forms.Label();
            this.esKeyboard1 = new raldanex.keyboard();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcPlus)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Controls.Add(this.lbTytul);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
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
            // lbTytul
            // 
            this.lbTytul.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytul.ForeColor = System.Drawing.Color.White;
            this.lbTytul.Location = new System.Drawing.Point(40, 10);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(171, 20);
            this.lbTytul.Tag = "";
            this.lbTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel2.Controls.Add(this.cbMagazyny);
            this.panel2.Controls.Add(this.lbKontrah);
            this.panel2.Controls.Add(this.pcPlus);
            this.panel2.Controls.Add(this.lbKontrahent);
            this.panel2.Controls.Add(this.cbTyp);
            this.panel2.Controls.Add(this.lbTyp);
            this.panel2.Controls.Add(this.lbNazwa);
            this.panel2.Controls.Add(this.tbNazwa);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 116);
            // 
            // cbMagazyny
            // 
            this.cbMagazyny.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbMagazyny.BackColor = System.Drawing.Color.White;
            this.cbMagazyny.DisplayMember = "nazwa";
            this.cbMagazyny.ForeColor = System.Drawing.Color.Black;
            this.cbMagazyny.Location = new System.Drawing.Point(113, 14);
            this.cbMagazyny.Name = "cbMagazyny";
            this.cbMagazyny.Size = new System.Drawing.Size(119, 22);
            this.cbMagazyny.TabIndex = 19;
            this.cbMagazyny.ValueMember = "id";
            this.cbMagazyny.GotFocus += new System.EventHandler(this.cbMagazyny_GotFocus);
            // 
            // lbKontrah
            // 
            this.lbKontrah.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbKontrah.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lbKontrah.ForeColor = System.Drawing.Color.White;
            this.lbKontrah.Location = new System.Drawing.Point(76, 84);
            this.lbKontrah.Name = "lbKontrah";
            this.lbKontrah.Size = new System.Drawing.Size(122, 20);
            this.lbKontrah.Tag = "";
            this.lbKontrah.Text = "wybierz";
            // 
            // pcPlus
            // 
            this.pcPlus.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcPlus.Image = ((System.Drawing.Image)(resources.GetObject("pcPlus.Image")));
            this.pcPlus.Location = new System.Drawing.Point(204, 79);
            this.pcPlus.Name = "pcPlus";
            this.pcPlus.Size = new System.Drawing.Size(28, 28);
            this.pcPlus.Click += new System.EventHandler(this.pcPlus_Click);
            // 
            // lbKontrahent
            // 
            this.lbKontrahent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbKontrahent.ForeColor = System.Drawing.Color.White;
            this.lbKontrahent.Location = new System.Drawing.Point(8, 85);
            this.lbKontrahent.Name = "lbKontrahent";
            this.lbKontrahent.Size = new System.Drawing.Size(67, 20);
            this.lbKontrahent.Tag = "lbCustomer";
            this.lbKontrahent.Text = "Kontrahent";
            // 
            // cbTyp
            // 
            this.cbTyp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbTyp.BackColor = System.Drawing.Color.White;
            this.cbTyp.DisplayMember = "typ";
            this.cbTyp.ForeColor = System.Drawing.Color.Black;
            this.cbTyp.Location = new System.Drawing.Point(53, 14);
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.Size = new System.Drawing.Size(57, 22);
            this.cbTyp.TabIndex = 16;
            this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
            // 
            // lbTyp
            // 
            this.lbTyp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTyp.ForeColor = System.Drawing.Color.White;
            this.lbTyp.Location = new System.Drawing.Point(5, 16);
            this.lbTyp.Name = "lbTyp";
            this.lbTyp.Size = new System.Drawing.Size(51, 20);
            this.lbTyp.Tag = "lbType";
            this.lbTyp.Text = "Typ/Ma";
            // 
            // lbNazwa
            // 
            this.lbNazwa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNazwa.ForeColor = System.Drawing.Color.White;
            this.lbNazwa.Location = new System.Drawing.Point(5, 51);
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Size = new System.Drawing.Size(42, 20);
            this.lbNazwa.Tag = "lbName";
            this.lbNazwa.Text = "Nazwa";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbNazwa.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbNazwa.Location = new System.Drawing.Point(53, 51);
            this.tbNazwa.myUpper = false;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(179, 20);
            this.tbNazwa.TabIndex = 0;
            this.tbNazwa.Text = "y";
            this.tbNazwa.GotFocus += new System.EventHandler(this.tbNazwa_GotFocus);
            // 
            // msPowtorzonaNazwa
            // 
            this.msPowtorzonaNazwa.Location = new System.Drawing.Point(113, 220);
            this.msPowtorzonaNazwa.Name = "msPowtorzonaNazwa";
            this.msPowtorzonaNazwa.Size = new System.Drawing.Size(36, 20);
            this.msPowtorzonaNazwa.Tag = "msDuplicateName";
            this.msPowtorzonaNazwa.Text = "Powtórzona nazwa dokumentu";
            this.msPowtorzonaNazwa.Visible = false;
            // 
            // msPustaNazwa
            // 
            this.msPustaNazwa.Location = new System.Drawing.Point(175, 220);
            this.msPustaNazwa.Name = "msPustaNazwa";
            this.msPustaNazwa.Size = new System.Drawing.Size(36, 20);
            this.msPustaNazwa.Tag = "msEmptyName";
            this.msPustaNazwa.Text = "Uzupełnij nazwę";
            this.msPustaNazwa.Visible = false;
            // 
            // msPustyTyp
            // 
            this.msPustyTyp.Location = new System.Drawing.Point(162, 183);
            this.msPustyTyp.Name = "msPustyTyp";
            this.msPustyTyp.Size = new System.Drawing.Size(36, 20);
            this.msPustyTyp.Tag = "msEmptyType";
            this.msPustyTyp.Text = "Uzupełnij typ dokumentu";
            this.msPustyTyp.Visible = false;
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 7;
            // 
            // Dokument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.msPustyTyp);
            this.Controls.Add(this.msPustaNazwa);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.msPowtorzonaNazwa);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Dokument";
            this.Tag = "DocumentHeader";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dokument_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcPlus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private myTextBox tbNazwa;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbNazwa;
        private keyboard esKeyboard1;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Label lbTyp;
        private System.Windows.Forms.Label lbKontrahent;
        private png pcPlus;
        private System.Windows.Forms.Label lbKontrah;
        private System.Windows.Forms.Label msPowtorzonaNazwa;
        private System.Windows.Forms.Label msPustaNazwa;
        private System.Windows.Forms.Label msPustyTyp;
        private png pcBack;
        private System.Windows.Forms.Label lbTytul;
        private System.Windows.Forms.ComboBox cbMagazyny;
    }
}
