namespace raldanex
{
    partial class PozycjeDok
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
            this.lbPozycji = new System.Windows.Forms.Label();
            this.muUsun = new System.Windows.Forms.Label();
            this.muUsunWszystkie = new System.Windows.Forms.Label();
            this.muAnuluj = new System.Windows.Forms.Label();
            this.msUsun = new System.Windows.Forms.Label();
            this.lbTotal = new System.Windows.Forms.Label();
            this.muOtworz = new System.Windows.Forms.Label();
            this.msUsunWszystko = new System.Windows.Forms.Label();
            this.msPowtorzonyEan = new System.Windows.Forms.Label();
            this.msObcyTowar = new System.Windows.Forms.Label();
            this.msPrzekroczonaIlosc = new System.Windows.Forms.Label();
            this.lista = new raldanex.Listy.Lista();
            this.SuspendLayout();
            // 
            // lbPozycji
            // 
            this.lbPozycji.Location = new System.Drawing.Point(68, 268);
            this.lbPozycji.Name = "lbPozycji";
            this.lbPozycji.Size = new System.Drawing.Size(100, 20);
            this.lbPozycji.Tag = "lbItems";
            this.lbPozycji.Text = "Pozycja:";
            this.lbPozycji.Visible = false;
            // 
            // muUsun
            // 
            this.muUsun.Location = new System.Drawing.Point(3, 72);
            this.muUsun.Name = "muUsun";
            this.muUsun.Size = new System.Drawing.Size(100, 20);
            this.muUsun.Tag = "muDelete";
            this.muUsun.Text = "Usuń";
            this.muUsun.Visible = false;
            // 
            // muUsunWszystkie
            // 
            this.muUsunWszystkie.Location = new System.Drawing.Point(3, 92);
            this.muUsunWszystkie.Name = "muUsunWszystkie";
            this.muUsunWszystkie.Size = new System.Drawing.Size(100, 20);
            this.muUsunWszystkie.Tag = "muRemoveAll";
            this.muUsunWszystkie.Text = "Usuń wszystkie";
            this.muUsunWszystkie.Visible = false;
            // 
            // muAnuluj
            // 
            this.muAnuluj.Location = new System.Drawing.Point(3, 112);
            this.muAnuluj.Name = "muAnuluj";
            this.muAnuluj.Size = new System.Drawing.Size(100, 20);
            this.muAnuluj.Tag = "muCancel";
            this.muAnuluj.Text = "Anuluj";
            this.muAnuluj.Visible = false;
            // 
            // msUsun
            // 
            this.msUsun.Location = new System.Drawing.Point(124, 215);
            this.msUsun.Name = "msUsun";
            this.msUsun.Size = new System.Drawing.Size(100, 20);
            this.msUsun.Tag = "msDeleteItem";
            this.msUsun.Text = "Czy usunąć pozycję?";
            this.msUsun.Visible = false;
            // 
            // lbTotal
            // 
            this.lbTotal.Location = new System.Drawing.Point(68, 288);
            this.lbTotal.Name = "lbTotal";
            this.lbTotal.Size = new System.Drawing.Size(100, 20);
            this.lbTotal.Tag = "lbTotal";
            this.lbTotal.Text = "Razem:";
            this.lbTotal.Visible = false;
            // 
            // muOtworz
            // 
            this.muOtworz.Location = new System.Drawing.Point(3, 52);
            this.muOtworz.Name = "muOtworz";
            this.muOtworz.Size = new System.Drawing.Size(100, 20);
            this.muOtworz.Tag = "muOpen";
            this.muOtworz.Text = "Otwórz";
            this.muOtworz.Visible = false;
            // 
            // msUsunWszystko
            // 
            this.msUsunWszystko.Location = new System.Drawing.Point(124, 235);
            this.msUsunWszystko.Name = "msUsunWszystko";
            this.msUsunWszystko.Size = new System.Drawing.Size(100, 20);
            this.msUsunWszystko.Tag = "msRemoveAll";
            this.msUsunWszystko.Text = "Czy usunąć wszystkie pozycje?";
            this.msUsunWszystko.Visible = false;
            // 
            // msPowtorzonyEan
            // 
            this.msPowtorzonyEan.Location = new System.Drawing.Point(124, 184);
            this.msPowtorzonyEan.Name = "msPowtorzonyEan";
            this.msPowtorzonyEan.Size = new System.Drawing.Size(100, 20);
            this.msPowtorzonyEan.Tag = "msBarcodeRepeated";
            this.msPowtorzonyEan.Text = "Powtórzony kod kreskowy!";
            this.msPowtorzonyEan.Visible = false;
            // 
            // msObcyTowar
            // 
            this.msObcyTowar.Location = new System.Drawing.Point(124, 151);
            this.msObcyTowar.Name = "msObcyTowar";
            this.msObcyTowar.Size = new System.Drawing.Size(100, 20);
            this.msObcyTowar.Tag = "msStrangeArticle";
            this.msObcyTowar.Text = "Obcy kod kreskowy!";
            this.msObcyTowar.Visible = false;
            // 
            // msPrzekroczonaIlosc
            // 
            this.msPrzekroczonaIlosc.Location = new System.Drawing.Point(48, 184);
            this.msPrzekroczonaIlosc.Name = "msPrzekroczonaIlosc";
            this.msPrzekroczonaIlosc.Size = new System.Drawing.Size(100, 20);
            this.msPrzekroczonaIlosc.Tag = "msOverflowQty";
            this.msPrzekroczonaIlosc.Text = "Przekroczona ilość";
            this.msPrzekroczonaIlosc.Visible = false;
            // 
            // lista
            // 
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            this.lista.Tag = "DocumentItems";
            // 
            // PozycjeDok
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.msPrzekroczonaIlosc);
            this.Controls.Add(this.msObcyTowar);
            this.Controls.Add(this.msPowtorzonyEan);
            this.Controls.Add(this.msUsunWszystko);
            this.Controls.Add(this.lbTotal);
            this.Controls.Add(this.msUsun);
            this.Controls.Add(this.muAnuluj);
            this.Controls.Add(this.muUsunWszystkie);
            this.Controls.Add(this.muUsun);
            this.Controls.Add(this.muOtworz);
            this.Controls.Add(this.lbPozycji);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PozycjeDok";
            this.Tag = "DocumentItems";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PozycjeDok_KeyDown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbPozycji;
        private System.Windows.Forms.Label muUsun;
        private System.Windows.Forms.Label muUsunWszystkie;
        private System.Windows.Forms.Label muAnuluj;
        private System.Windows.Forms.Label msUsun;
        private System.Windows.Forms.Label lbTotal;
        private System.Windows.Forms.Label muOtworz;
        private System.Windows.Forms.Label msUsunWszystko;
        private System.Windows.Forms.Label msPowtorzonyEan;
        private System.Windows.Forms.Label msObcyTowar;
        private System.Windows.Forms.Label msPrzekroczonaIlosc;
    }
}
