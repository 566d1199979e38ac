namespace ServerWiFi
{
    partial class suDokum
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(suDokum));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbTxt = new System.Windows.Forms.RadioButton();
            this.rbKomplet = new System.Windows.Forms.RadioButton();
            this.rbDokumenty = new System.Windows.Forms.RadioButton();
            this.cbOkres = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btImport = new System.Windows.Forms.Button();
            this.cbTylkoOtwarte = new System.Windows.Forms.CheckBox();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbTxt);
            this.groupBox1.Controls.Add(this.rbKomplet);
            this.groupBox1.Controls.Add(this.rbDokumenty);
            this.groupBox1.Location = new System.Drawing.Point(44, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(176, 121);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " importuj ";
            // 
            // rbTxt
            // 
            this.rbTxt.AutoSize = true;
            this.rbTxt.Location = new System.Drawing.Point(21, 88);
            this.rbTxt.Name = "rbTxt";
            this.rbTxt.Size = new System.Drawing.Size(55, 17);
            this.rbTxt.TabIndex = 2;
            this.rbTxt.Text = "z pliku";
            this.rbTxt.UseVisualStyleBackColor = true;
            this.rbTxt.CheckedChanged += new System.EventHandler(this.rbTxt_CheckedChanged);
            // 
            // rbKomplet
            // 
            this.rbKomplet.AutoSize = true;
            this.rbKomplet.Location = new System.Drawing.Point(21, 56);
            this.rbKomplet.Name = "rbKomplet";
            this.rbKomplet.Size = new System.Drawing.Size(150, 17);
            this.rbKomplet.TabIndex = 1;
            this.rbKomplet.Text = "Dokumenty do kompletacji";
            this.rbKomplet.UseVisualStyleBackColor = true;
            // 
            // rbDokumenty
            // 
            this.rbDokumenty.AutoSize = true;
            this.rbDokumenty.Checked = true;
            this.rbDokumenty.Location = new System.Drawing.Point(21, 25);
            this.rbDokumenty.Name = "rbDokumenty";
            this.rbDokumenty.Size = new System.Drawing.Size(79, 17);
            this.rbDokumenty.TabIndex = 0;
            this.rbDokumenty.TabStop = true;
            this.rbDokumenty.Text = "Dokumenty";
            this.rbDokumenty.UseVisualStyleBackColor = true;
            // 
            // cbOkres
            // 
            this.cbOkres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOkres.FormattingEnabled = true;
            this.cbOkres.Items.AddRange(new object[] {
            "Dzisiejsze",
            "Wszystkie"});
            this.cbOkres.Location = new System.Drawing.Point(40, 234);
            this.cbOkres.Name = "cbOkres";
            this.cbOkres.Size = new System.Drawing.Size(172, 21);
            this.cbOkres.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 218);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Okres";
            // 
            // btImport
            // 
            this.btImport.Location = new System.Drawing.Point(78, 314);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(109, 38);
            this.btImport.TabIndex = 3;
            this.btImport.Text = "Importuj";
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // cbTylkoOtwarte
            // 
            this.cbTylkoOtwarte.AutoSize = true;
            this.cbTylkoOtwarte.Location = new System.Drawing.Point(40, 151);
            this.cbTylkoOtwarte.Name = "cbTylkoOtwarte";
            this.cbTylkoOtwarte.Size = new System.Drawing.Size(184, 17);
            this.cbTylkoOtwarte.TabIndex = 4;
            this.cbTylkoOtwarte.Text = "Tylko bez skutku magazynowego";
            this.cbTylkoOtwarte.UseVisualStyleBackColor = true;
            // 
            // cbTyp
            // 
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTyp.FormattingEnabled = true;
            this.cbTyp.Items.AddRange(new object[] {
            "Dzisiejsze",
            "Wszystkie"});
            this.cbTyp.Location = new System.Drawing.Point(40, 194);
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.Size = new System.Drawing.Size(172, 21);
            this.cbTyp.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Typ dokumentu";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 261);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Magazyn";
            // 
            // cbMagazyn
            // 
            this.cbMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMagazyn.FormattingEnabled = true;
            this.cbMagazyn.Items.AddRange(new object[] {
            "Dzisiejsze",
            "Wszystkie"});
            this.cbMagazyn.Location = new System.Drawing.Point(40, 277);
            this.cbMagazyn.Name = "cbMagazyn";
            this.cbMagazyn.Size = new System.Drawing.Size(172, 21);
            this.cbMagazyn.TabIndex = 7;
            // 
            // suDokum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 364);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbMagazyn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbTyp);
            this.Controls.Add(this.cbTylkoOtwarte);
            this.Controls.Add(this.btImport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOkres);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "suDokum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import dokumentów";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbTxt;
        private System.Windows.Forms.RadioButton rbKomplet;
        private System.Windows.Forms.RadioButton rbDokumenty;
        private System.Windows.Forms.ComboBox cbOkres;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.CheckBox cbTylkoOtwarte;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbMagazyn;
    }
}
