namespace raldanex
{
	using System.Drawing;
	using System.Windows.Forms;

	partial class Skanowanie2
	{
		private myTextBox tbPrefix;
		private Panel panel1;
		private png pcNext;
		private png pcBack;

		public System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lb1;
		private raldanex.keyboard esKeyboard1;
		private Label lbSkanowanie2;
		private Label lb3;
		private Label lb2;
		private png cbKasujZero;
		private png cbBlokuj;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie2));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbSkanowanie2 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lb3 = new System.Windows.Forms.Label();
			this.lb2 = new System.Windows.Forms.Label();
			this.lb1 = new System.Windows.Forms.Label();
			this.esKeyboard1 = new raldanex.keyboard();
			this.pcBack = new raldanex.png();
			this.pcNext = new raldanex.png();
			this.cbBlokuj = new raldanex.png();
			this.cbKasujZero = new raldanex.png();
			this.tbPrefix = new raldanex.myTextBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbBlokuj)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbKasujZero)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
			this.panel1.Controls.Add(this.lbSkanowanie2);
			this.panel1.Controls.Add(this.pcBack);
			this.panel1.Controls.Add(this.pcNext);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 40);
			// 
			// lbSkanowanie2
			// 
			this.lbSkanowanie2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lbSkanowanie2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
			this.lbSkanowanie2.ForeColor = System.Drawing.Color.White;
			this.lbSkanowanie2.Location = new System.Drawing.Point(35, 10);
			this.lbSkanowanie2.Name = "lbSkanowanie2";
			this.lbSkanowanie2.Size = new System.Drawing.Size(170, 20);
			this.lbSkanowanie2.Tag = "lbScan2";
			this.lbSkanowanie2.Text = "Opcje skanowania 2";
			this.lbSkanowanie2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
			this.panel2.Controls.Add(this.cbBlokuj);
			this.panel2.Controls.Add(this.cbKasujZero);
			this.panel2.Controls.Add(this.lb3);
			this.panel2.Controls.Add(this.lb2);
			this.panel2.Controls.Add(this.lb1);
			this.panel2.Controls.Add(this.tbPrefix);
			this.panel2.Location = new System.Drawing.Point(0, 42);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 124);
			// 
			// lb3
			// 
			this.lb3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lb3.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
			this.lb3.ForeColor = System.Drawing.Color.White;
			this.lb3.Location = new System.Drawing.Point(5, 97);
			this.lb3.Name = "lb3";
			this.lb3.Size = new System.Drawing.Size(146, 20);
			this.lb3.Tag = "lbPrefixEAN12";
			this.lb3.Text = "Prefiks kodu EAN12";
			// 
			// lb2
			// 
			this.lb2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lb2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
			this.lb2.ForeColor = System.Drawing.Color.White;
			this.lb2.Location = new System.Drawing.Point(5, 53);
			this.lb2.Name = "lb2";
			this.lb2.Size = new System.Drawing.Size(155, 20);
			this.lb2.Tag = "lbBlockBarcodes";
			this.lb2.Text = "Blokuj obce kody";
			// 
			// lb1
			// 
			this.lb1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
			this.lb1.ForeColor = System.Drawing.Color.White;
			this.lb1.Location = new System.Drawing.Point(5, 11);
			this.lb1.Name = "lb1";
			this.lb1.Size = new System.Drawing.Size(189, 20);
			this.lb1.Tag = "lbRemoveZeroPrefix";
			this.lb1.Text = "Kasuj zero na początku EAN13";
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
			// cbBlokuj
			// 
			this.cbBlokuj.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.cbBlokuj.CheckBoxIcon = true;
			this.cbBlokuj.Image = ((System.Drawing.Image)(resources.GetObject("cbBlokuj.Image")));
			this.cbBlokuj.Location = new System.Drawing.Point(200, 48);
			this.cbBlokuj.Name = "cbBlokuj";
			this.cbBlokuj.ResizeXY = true;
			this.cbBlokuj.Size = new System.Drawing.Size(32, 32);
			// 
			// cbKasujZero
			// 
			this.cbKasujZero.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cbKasujZero.CheckBoxIcon = true;
			this.cbKasujZero.Location = new System.Drawing.Point(200, 5);
			this.cbKasujZero.Name = "cbKasujZero";
			this.cbKasujZero.ResizeXY = true;
			this.cbKasujZero.Size = new System.Drawing.Size(32, 32);
			// 
			// tbPrefix
			// 
			this.tbPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.tbPrefix.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.tbPrefix.Location = new System.Drawing.Point(200, 90);
			this.tbPrefix.MaxLength = 4;
			this.tbPrefix.myOnlyDigit = false;
			this.tbPrefix.Name = "tbPrefix";
			this.tbPrefix.Size = new System.Drawing.Size(32, 25);
			this.tbPrefix.TabIndex = 0;
			this.tbPrefix.GotFocus += new System.EventHandler(this.tbEan_GotFocus);
			// 
			// Skanowanie2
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
			this.Name = "Skanowanie2";
			this.Tag = "Scan2Options";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie2_KeyDown);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbBlokuj)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbKasujZero)).EndInit();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components = null;

	}
}
