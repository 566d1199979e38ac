namespace raldanex
{
  partial class Skanowanie1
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

    #region Kod generowany przez Projektanta formularzy systemu Windows

    /// <summary>
    /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
    /// jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie1));
      this.panel1 = new System.Windows.Forms.Panel();
      this.lbSkanowanie1 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lbDefaultQty = new System.Windows.Forms.Label();
      this.lbQuickScan = new System.Windows.Forms.Label();
      this.lbBlockDuplicateBarcode = new System.Windows.Forms.Label();
      this.esKeyboard1 = new raldanex.keyboard();
      this.pcBack = new raldanex.png();
      this.pcNext = new raldanex.png();
      this.cbSzybkieSkan = new raldanex.png();
      this.cbblokujEan = new raldanex.png();
      this.tbIlosc = new raldanex.myTextBox();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbSzybkieSkan)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbblokujEan)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
      this.panel1.Controls.Add(this.lbSkanowanie1);
      this.panel1.Controls.Add(this.pcBack);
      this.panel1.Controls.Add(this.pcNext);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(240, 40);
      // 
      // lbSkanowanie1
      // 
      this.lbSkanowanie1.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.lbSkanowanie1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
      this.lbSkanowanie1.ForeColor = System.Drawing.Color.White;
      this.lbSkanowanie1.Location = new System.Drawing.Point(35, 10);
      this.lbSkanowanie1.Name = "lbSkanowanie1";
      this.lbSkanowanie1.Size = new System.Drawing.Size(170, 20);
      this.lbSkanowanie1.Tag = "lbScan1";
      this.lbSkanowanie1.Text = "Opcje skanowania 1";
      this.lbSkanowanie1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
      this.panel2.Controls.Add(this.cbSzybkieSkan);
      this.panel2.Controls.Add(this.cbblokujEan);
      this.panel2.Controls.Add(this.lbDefaultQty);
      this.panel2.Controls.Add(this.lbQuickScan);
      this.panel2.Controls.Add(this.lbBlockDuplicateBarcode);
      this.panel2.Controls.Add(this.tbIlosc);
      this.panel2.Location = new System.Drawing.Point(0, 42);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(240, 122);
      // 
      // lbDefaultQty
      // 
      this.lbDefaultQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lbDefaultQty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
      this.lbDefaultQty.ForeColor = System.Drawing.Color.White;
      this.lbDefaultQty.Location = new System.Drawing.Point(5, 97);
      this.lbDefaultQty.Name = "lbDefaultQty";
      this.lbDefaultQty.Size = new System.Drawing.Size(146, 20);
      this.lbDefaultQty.Tag = "lbDefaultQty";
      this.lbDefaultQty.Text = "Ilość domyślna";
      // 
      // lbQuickScan
      // 
      this.lbQuickScan.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lbQuickScan.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.lbQuickScan.ForeColor = System.Drawing.Color.White;
      this.lbQuickScan.Location = new System.Drawing.Point(5, 53);
      this.lbQuickScan.Name = "lbQuickScan";
      this.lbQuickScan.Size = new System.Drawing.Size(155, 20);
      this.lbQuickScan.Tag = "lbQuickScan";
      this.lbQuickScan.Text = "Szybkie skanowanie";
      // 
      // lbBlockDuplicateBarcode
      // 
      this.lbBlockDuplicateBarcode.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
      this.lbBlockDuplicateBarcode.ForeColor = System.Drawing.Color.White;
      this.lbBlockDuplicateBarcode.Location = new System.Drawing.Point(5, 10);
      this.lbBlockDuplicateBarcode.Name = "lbBlockDuplicateBarcode";
      this.lbBlockDuplicateBarcode.Size = new System.Drawing.Size(174, 20);
      this.lbBlockDuplicateBarcode.Tag = "lbBlockDuplicateBarcode";
      this.lbBlockDuplicateBarcode.Text = "Blokuj powtórzenia kodu";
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
      // pcNext
      // 
      this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
      this.pcNext.Location = new System.Drawing.Point(206, 2);
      this.pcNext.Name = "pcNext";
      this.pcNext.Size = new System.Drawing.Size(32, 32);
      this.pcNext.Click += new System.EventHandler(this.pcNext_Click);
      // 
      // cbSzybkieSkan
      // 
      this.cbSzybkieSkan.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.cbSzybkieSkan.CheckBoxIcon = true;
      this.cbSzybkieSkan.Image = ((System.Drawing.Image)(resources.GetObject("cbSzybkieSkan.Image")));
      this.cbSzybkieSkan.Location = new System.Drawing.Point(200, 47);
      this.cbSzybkieSkan.Name = "cbSzybkieSkan";
      this.cbSzybkieSkan.ResizeXY = true;
      this.cbSzybkieSkan.Size = new System.Drawing.Size(32, 32);
      // 
      // cbblokujEan
      // 
      this.cbblokujEan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cbblokujEan.CheckBoxIcon = true;
      this.cbblokujEan.Location = new System.Drawing.Point(200, 5);
      this.cbblokujEan.Name = "cbblokujEan";
      this.cbblokujEan.ResizeXY = true;
      this.cbblokujEan.Size = new System.Drawing.Size(32, 32);
      // 
      // tbIlosc
      // 
      this.tbIlosc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.tbIlosc.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
      this.tbIlosc.Location = new System.Drawing.Point(188, 90);
      this.tbIlosc.MaxLength = 3;
      this.tbIlosc.myOnlyDigit = true;
      this.tbIlosc.Name = "tbIlosc";
      this.tbIlosc.Size = new System.Drawing.Size(49, 25);
      this.tbIlosc.TabIndex = 0;
      this.tbIlosc.GotFocus += new System.EventHandler(this.tbEan_GotFocus);
      // 
      // Skanowanie1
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
      this.Name = "Skanowanie1";
      this.Tag = "Scan1Options";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie1_KeyDown);
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbSzybkieSkan)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbblokujEan)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private png pcNext;
    private png pcBack;
    private myTextBox tbIlosc;
    private System.Windows.Forms.Panel panel1;
    public System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lbBlockDuplicateBarcode;
    private keyboard esKeyboard1;
    private System.Windows.Forms.Label lbSkanowanie1;
    private System.Windows.Forms.Label lbDefaultQty;
    private System.Windows.Forms.Label lbQuickScan;
    private png cbblokujEan;
    private png cbSzybkieSkan;
  }
}
