namespace raldanex {
  partial class Pozycja {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pozycja));
      this.panel1 = new System.Windows.Forms.Panel();
      this.pcBack = new png();
      this.pcNext = new png();
      this.lbTitle = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lbStan = new System.Windows.Forms.Label();
      this.lbPole1 = new System.Windows.Forms.Label();
      this.tbCena = new myTextBox();
      this.lbIloscGM = new System.Windows.Forms.Label();
      this.cbJM = new System.Windows.Forms.ComboBox();
      this.lbIloscSuma = new System.Windows.Forms.Label();
      this.btPlus = new png();
      this.plPlus = new System.Windows.Forms.Panel();
      this.btMinus = new png();
      this.lbEan = new System.Windows.Forms.Label();
      this.lbNazwa = new System.Windows.Forms.Label();
      this.tbIlosc = new myTextBox();
      this.plMinus = new System.Windows.Forms.Panel();
      this.tmPlus = new System.Windows.Forms.Timer();
      this.tmMinus = new System.Windows.Forms.Timer();
      this.tmColorComplet = new System.Windows.Forms.Timer();
      this.tmSelectAll = new System.Windows.Forms.Timer();
      this.tmColorDocs = new System.Windows.Forms.Timer();
      this.keyboard1 = new keyboard();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.btPlus)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btMinus)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
      this.panel1.Controls.Add(this.pcBack);
      this.panel1.Controls.Add(this.pcNext);
      this.panel1.Controls.Add(this.lbTitle);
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
      // pcNext
      // 
      this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
      this.pcNext.Location = new System.Drawing.Point(206, 2);
      this.pcNext.Name = "pcNext";
      this.pcNext.Size = new System.Drawing.Size(32, 32);
      this.pcNext.Tag = "EditItem";
      this.pcNext.Click += new System.EventHandler(this.pcNext_Click);
      // 
      // lbTitle
      // 
      this.lbTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lbTitle.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
      this.lbTitle.ForeColor = System.Drawing.Color.White;
      this.lbTitle.Location = new System.Drawing.Point(61, 10);
      this.lbTitle.Name = "lbTitle";
      this.lbTitle.Size = new System.Drawing.Size(118, 20);
      this.lbTitle.Tag = "lbArticle";
      this.lbTitle.Text = "Towar";
      this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
      this.panel2.Controls.Add(this.lbStan);
      this.panel2.Controls.Add(this.lbPole1);
      this.panel2.Controls.Add(this.tbCena);
      this.panel2.Controls.Add(this.lbIloscGM);
      this.panel2.Controls.Add(this.cbJM);
      this.panel2.Controls.Add(this.lbIloscSuma);
      this.panel2.Controls.Add(this.btPlus);
      this.panel2.Controls.Add(this.plPlus);
      this.panel2.Controls.Add(this.btMinus);
      this.panel2.Controls.Add(this.lbEan);
      this.panel2.Controls.Add(this.lbNazwa);
      this.panel2.Controls.Add(this.tbIlosc);
      this.panel2.Controls.Add(this.plMinus);
      this.panel2.Location = new System.Drawing.Point(0, 42);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(240, 116);
      // 
      // lbStan
      // 
      this.lbStan.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.lbStan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.lbStan.ForeColor = System.Drawing.Color.White;
      this.lbStan.Location = new System.Drawing.Point(181, 50);
      this.lbStan.Name = "lbStan";
      this.lbStan.Size = new System.Drawing.Size(57, 20);
      this.lbStan.Tag = "";
      this.lbStan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.lbStan.Visible = false;
      // 
      // lbPole1
      // 
      this.lbPole1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbPole1.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Bold);
      this.lbPole1.ForeColor = System.Drawing.Color.White;
      this.lbPole1.Location = new System.Drawing.Point(5, 38);
      this.lbPole1.Name = "lbPole1";
      this.lbPole1.Size = new System.Drawing.Size(144, 15);
      this.lbPole1.Tag = "";
      this.lbPole1.Text = "Pole1";
      this.lbPole1.Visible = false;
      // 
      // tbCena
      // 
      this.tbCena.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
      this.tbCena.Location = new System.Drawing.Point(180, 36);
      this.tbCena.myAfterComma = 2;
      this.tbCena.myCommaAllowed = true;
      this.tbCena.myOnlyDigit = true;
      this.tbCena.Name = "tbCena";
      this.tbCena.Size = new System.Drawing.Size(57, 20);
      this.tbCena.TabIndex = 4;
      this.tbCena.GotFocus += new System.EventHandler(this.tbCena_GotFocus);
      // 
      // lbIloscGM
      // 
      this.lbIloscGM.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbIloscGM.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
      this.lbIloscGM.ForeColor = System.Drawing.Color.White;
      this.lbIloscGM.Location = new System.Drawing.Point(5, 53);
      this.lbIloscGM.Name = "lbIloscGM";
      this.lbIloscGM.Size = new System.Drawing.Size(79, 15);
      this.lbIloscGM.Tag = "";
      this.lbIloscGM.Text = "Stan:";
      // 
      // cbJM
      // 
      this.cbJM.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.cbJM.Location = new System.Drawing.Point(184, 45);
      this.cbJM.Name = "cbJM";
      this.cbJM.Size = new System.Drawing.Size(53, 22);
      this.cbJM.TabIndex = 8;
      this.cbJM.SelectedIndexChanged += new System.EventHandler(this.cbJM_SelectedIndexChanged);
      // 
      // lbIloscSuma
      // 
      this.lbIloscSuma.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.lbIloscSuma.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
      this.lbIloscSuma.ForeColor = System.Drawing.Color.White;
      this.lbIloscSuma.Location = new System.Drawing.Point(92, 52);
      this.lbIloscSuma.Name = "lbIloscSuma";
      this.lbIloscSuma.Size = new System.Drawing.Size(57, 15);
      this.lbIloscSuma.Tag = "";
      this.lbIloscSuma.Text = "100";
      this.lbIloscSuma.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // btPlus
      // 
      this.btPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btPlus.Image = ((System.Drawing.Image)(resources.GetObject("btPlus.Image")));
      this.btPlus.Location = new System.Drawing.Point(194, 73);
      this.btPlus.Name = "btPlus";
      this.btPlus.Size = new System.Drawing.Size(40, 40);
      this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
      this.btPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPlus_MouseDown);
      this.btPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btPlus_MouseUp);
      // 
      // plPlus
      // 
      this.plPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.plPlus.Location = new System.Drawing.Point(192, 71);
      this.plPlus.Name = "plPlus";
      this.plPlus.Size = new System.Drawing.Size(44, 44);
      // 
      // btMinus
      // 
      this.btMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btMinus.Image = ((System.Drawing.Image)(resources.GetObject("btMinus.Image")));
      this.btMinus.Location = new System.Drawing.Point(7, 73);
      this.btMinus.Name = "btMinus";
      this.btMinus.Size = new System.Drawing.Size(40, 40);
      this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
      this.btMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btMinus_MouseDown);
      this.btMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btMinus_MouseUp);
      // 
      // lbEan
      // 
      this.lbEan.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbEan.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.lbEan.ForeColor = System.Drawing.Color.White;
      this.lbEan.Location = new System.Drawing.Point(144, 18);
      this.lbEan.Name = "lbEan";
      this.lbEan.Size = new System.Drawing.Size(100, 20);
      this.lbEan.Tag = "";
      this.lbEan.Text = "1234567890123";
      // 
      // lbNazwa
      // 
      this.lbNazwa.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.lbNazwa.ForeColor = System.Drawing.Color.White;
      this.lbNazwa.Location = new System.Drawing.Point(5, 4);
      this.lbNazwa.Name = "lbNazwa";
      this.lbNazwa.Size = new System.Drawing.Size(233, 29);
      this.lbNazwa.Tag = "";
      this.lbNazwa.Text = "Ser tylżycki tłusty zawartość tłuszczu 40%";
      // 
      // tbIlosc
      // 
      this.tbIlosc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.tbIlosc.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
      this.tbIlosc.Location = new System.Drawing.Point(55, 71);
      this.tbIlosc.MaxLength = 6;
      this.tbIlosc.Multiline = true;
      this.tbIlosc.myEnterNotAllowed = true;
      this.tbIlosc.myOnlyDigit = true;
      this.tbIlosc.Name = "tbIlosc";
      this.tbIlosc.Size = new System.Drawing.Size(130, 44);
      this.tbIlosc.TabIndex = 3;
      this.tbIlosc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.tbIlosc.GotFocus += new System.EventHandler(this.tbIlosc_GotFocus);
      // 
      // plMinus
      // 
      this.plMinus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.plMinus.Location = new System.Drawing.Point(5, 71);
      this.plMinus.Name = "plMinus";
      this.plMinus.Size = new System.Drawing.Size(44, 44);
      // 
      // tmPlus
      // 
      this.tmPlus.Interval = 50;
      this.tmPlus.Tick += new System.EventHandler(this.tmPlus_Tick);
      // 
      // tmMinus
      // 
      this.tmMinus.Interval = 50;
      this.tmMinus.Tick += new System.EventHandler(this.tmMinuis_Tick);
      // 
      // tmColorComplet
      // 
      this.tmColorComplet.Interval = 50;
      this.tmColorComplet.Tick += new System.EventHandler(this.tmColorComplet_Tick);
      // 
      // tmSelectAll
      // 
      this.tmSelectAll.Interval = 10;
      this.tmSelectAll.Tick += new System.EventHandler(this.tmSelectAll_Tick);
      // 
      // tmColorDocs
      // 
      this.tmColorDocs.Interval = 300;
      this.tmColorDocs.Tick += new System.EventHandler(this.tmColorDocs_Tick);
      // 
      // keyboard1
      // 
      this.keyboard1.Location = new System.Drawing.Point(0, 158);
      this.keyboard1.Name = "keyboard1";
      this.keyboard1.Size = new System.Drawing.Size(240, 162);
      this.keyboard1.TabIndex = 0;
      // 
      // Pozycja
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Controls.Add(this.keyboard1);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panel2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "Pozycja";
      this.Tag = "Item";
      this.Text = "Item";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Pozycja_KeyUp);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Pozycja_KeyDown);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.btPlus)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btMinus)).EndInit();
      this.ResumeLayout(false);

    }

    private myTextBox tbIlosc;
    private System.Windows.Forms.Panel panel1;
    private png pcNext;
    private System.Windows.Forms.Label lbTitle;
    private png pcBack;
    public System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lbEan;
    private System.Windows.Forms.Label lbNazwa;
    private png btMinus;
    private System.Windows.Forms.Panel plMinus;
    private png btPlus;
    private System.Windows.Forms.Panel plPlus;
    private System.Windows.Forms.Timer tmPlus;
    private System.Windows.Forms.Timer tmMinus;
    private System.Windows.Forms.Timer tmColorComplet;
    private keyboard keyboard1;
    private System.Windows.Forms.Timer tmSelectAll;
    private System.Windows.Forms.Label lbIloscSuma;
    private System.Windows.Forms.ComboBox cbJM;
    private System.Windows.Forms.Label lbStan;
    private System.Windows.Forms.Label lbIloscGM;
    private myTextBox tbCena;
    private System.Windows.Forms.Timer tmColorDocs;
    private System.Windows.Forms.Label lbPole1;
  }
}
