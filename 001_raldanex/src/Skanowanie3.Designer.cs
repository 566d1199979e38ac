namespace raldanex
{
    partial class Skanowanie3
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Skanowanie3));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbSkanowanie3 = new System.Windows.Forms.Label();
            this.pcNext = new raldanex.png();
            this.pcBack = new raldanex.png();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbNieSklejaj = new raldanex.png();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPole1Skan = new raldanex.png();
            this.lb123 = new System.Windows.Forms.Label();
            this.cbNoweBezNazwy = new raldanex.png();
            this.label1 = new System.Windows.Forms.Label();
            this.cbWagowe = new raldanex.png();
            this.cbWibrator = new raldanex.png();
            this.cbDzwiek = new raldanex.png();
            this.lb3 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbNieSklejaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPole1Skan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNoweBezNazwy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWagowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWibrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDzwiek)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.lbSkanowanie3);
            this.panel1.Controls.Add(this.pcNext);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbSkanowanie3
            // 
            this.lbSkanowanie3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSkanowanie3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbSkanowanie3.ForeColor = System.Drawing.Color.White;
            this.lbSkanowanie3.Location = new System.Drawing.Point(35, 10);
            this.lbSkanowanie3.Name = "lbSkanowanie3";
            this.lbSkanowanie3.Size = new System.Drawing.Size(170, 20);
            this.lbSkanowanie3.Tag = "lbScan3";
            this.lbSkanowanie3.Text = "Opcje skanowania 3";
            this.lbSkanowanie3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pcNext
            // 
            this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
            this.pcNext.Location = new System.Drawing.Point(206, 2);
            this.pcNext.Name = "pcNext";
            this.pcNext.Size = new System.Drawing.Size(32, 32);
            this.pcNext.Click += new System.EventHandler(this.pcNext_Click_1);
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
            this.panel2.Controls.Add(this.cbNieSklejaj);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cbPole1Skan);
            this.panel2.Controls.Add(this.lb123);
            this.panel2.Controls.Add(this.cbNoweBezNazwy);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbWagowe);
            this.panel2.Controls.Add(this.cbWibrator);
            this.panel2.Controls.Add(this.cbDzwiek);
            this.panel2.Controls.Add(this.lb3);
            this.panel2.Controls.Add(this.lb2);
            this.panel2.Controls.Add(this.lb1);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 278);
            // 
            // cbNieSklejaj
            // 
            this.cbNieSklejaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNieSklejaj.CheckBoxIcon = true;
            this.cbNieSklejaj.Image = ((System.Drawing.Image)(resources.GetObject("cbNieSklejaj.Image")));
            this.cbNieSklejaj.Location = new System.Drawing.Point(200, 230);
            this.cbNieSklejaj.Name = "cbNieSklejaj";
            this.cbNieSklejaj.ResizeXY = true;
            this.cbNieSklejaj.Size = new System.Drawing.Size(32, 32);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(5, 240);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(177, 20);
            this.label2.Tag = "lbNewItem";
            this.label2.Text = "Załóż nową pozycję";
            // 
            // cbPole1Skan
            // 
            this.cbPole1Skan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbPole1Skan.CheckBoxIcon = true;
            this.cbPole1Skan.Image = ((System.Drawing.Image)(resources.GetObject("cbPole1Skan.Image")));
            this.cbPole1Skan.Location = new System.Drawing.Point(200, 186);
            this.cbPole1Skan.Name = "cbPole1Skan";
            this.cbPole1Skan.ResizeXY = true;
            this.cbPole1Skan.Size = new System.Drawing.Size(32, 32);
            // 
            // lb123
            // 
            this.lb123.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb123.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lb123.ForeColor = System.Drawing.Color.White;
            this.lb123.Location = new System.Drawing.Point(5, 196);
            this.lb123.Name = "lb123";
            this.lb123.Size = new System.Drawing.Size(177, 20);
            this.lb123.Tag = "lbScanField1";
            this.lb123.Text = "Skanuj również pole1";
            // 
            // cbNoweBezNazwy
            // 
            this.cbNoweBezNazwy.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbNoweBezNazwy.CheckBoxIcon = true;
            this.cbNoweBezNazwy.Image = ((System.Drawing.Image)(resources.GetObject("cbNoweBezNazwy.Image")));
            this.cbNoweBezNazwy.Location = new System.Drawing.Point(200, 142);
            this.cbNoweBezNazwy.Name = "cbNoweBezNazwy";
            this.cbNoweBezNazwy.ResizeXY = true;
            this.cbNoweBezNazwy.Size = new System.Drawing.Size(32, 32);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 152);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 20);
            this.label1.Tag = "lbNewNoName";
            this.label1.Text = "Nowe towary bez nazwy";
            // 
            // cbWagowe
            // 
            this.cbWagowe.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbWagowe.CheckBoxIcon = true;
            this.cbWagowe.Image = ((System.Drawing.Image)(resources.GetObject("cbWagowe.Image")));
            this.cbWagowe.Location = new System.Drawing.Point(200, 98);
            this.cbWagowe.Name = "cbWagowe";
            this.cbWagowe.ResizeXY = true;
            this.cbWagowe.Size = new System.Drawing.Size(32, 32);
            // 
            // cbWibrator
            // 
            this.cbWibrator.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbWibrator.CheckBoxIcon = true;
            this.cbWibrator.Image = ((System.Drawing.Image)(resources.GetObject("cbWibrator.Image")));
            this.cbWibrator.Location = new System.Drawing.Point(200, 54);
            this.cbWibrator.Name = "cbWibrator";
            this.cbWibrator.ResizeXY = true;
            this.cbWibrator.Size = new System.Drawing.Size(32, 32);
            // 
            // cbDzwiek
            // 
            this.cbDzwiek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDzwiek.CheckBoxIcon = true;
            this.cbDzwiek.Location = new System.Drawing.Point(200, 10);
            this.cbDzwiek.Name = "cbDzwiek";
            this.cbDzwiek.ResizeXY = true;
            this.cbDzwiek.Size = new System.Drawing.Size(32, 32);
            // 
            // lb3
            // 
            this.lb3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lb3.ForeColor = System.Drawing.Color.White;
            this.lb3.Location = new System.Drawing.Point(3, 108);
            this.lb3.Name = "lb3";
            this.lb3.Size = new System.Drawing.Size(146, 20);
            this.lb3.Tag = "lbWeightBarcode";
            this.lb3.Text = "Czytaj kody wagowe";
            // 
            // lb2
            // 
            this.lb2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lb2.ForeColor = System.Drawing.Color.White;
            this.lb2.Location = new System.Drawing.Point(5, 64);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(155, 20);
            this.lb2.Tag = "lbVibrator";
            this.lb2.Text = "Wibracje przy odczycie";
            // 
            // lb1
            // 
            this.lb1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lb1.ForeColor = System.Drawing.Color.White;
            this.lb1.Location = new System.Drawing.Point(5, 18);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(189, 24);
            this.lb1.Tag = "lbScanBeep";
            this.lb1.Text = "Dźwięk przy odczycie";
            // 
            // Skanowanie3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Skanowanie3";
            this.Tag = "Scan3Options";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Skanowanie3_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbNieSklejaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPole1Skan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNoweBezNazwy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWagowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbWibrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDzwiek)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private raldanex.png pcBack;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Label lb3;
        private System.Windows.Forms.Label lb2;
        private raldanex.png cbDzwiek;
        private raldanex.png cbWibrator;
        private raldanex.png cbWagowe;
        private raldanex.png pcNext;
        private System.Windows.Forms.Label lbSkanowanie3;
        private raldanex.png cbNoweBezNazwy;
        private System.Windows.Forms.Label label1;
        private raldanex.png cbPole1Skan;
        private System.Windows.Forms.Label lb123;
        private raldanex.png cbNieSklejaj;
        private System.Windows.Forms.Label label2;
    }
}
