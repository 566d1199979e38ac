namespace raldanex
{
    partial class Kontrahenci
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
            if(disposing && (components != null))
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
            this.lista = new raldanex.Listy.Lista();
            this.lbKontrahenci = new System.Windows.Forms.Label();
            this.etPozycji = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lista
            // 
            this.lista.Location = new System.Drawing.Point(0, 0);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(240, 320);
            this.lista.TabIndex = 0;
            // 
            // lbKontrahenci
            // 
            this.lbKontrahenci.Location = new System.Drawing.Point(69, 20);
            this.lbKontrahenci.Name = "lbKontrahenci";
            this.lbKontrahenci.Size = new System.Drawing.Size(100, 20);
            this.lbKontrahenci.Tag = "lbTitle";
            this.lbKontrahenci.Text = "Kontrahenci";
            this.lbKontrahenci.Visible = false;
            // 
            // etPozycji
            // 
            this.etPozycji.Location = new System.Drawing.Point(69, 288);
            this.etPozycji.Name = "etPozycji";
            this.etPozycji.Size = new System.Drawing.Size(100, 20);
            this.etPozycji.Tag = "lbItems";
            this.etPozycji.Text = "Pozycja:";
            this.etPozycji.Visible = false;
            // 
            // Kontrahenci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.etPozycji);
            this.Controls.Add(this.lbKontrahenci);
            this.Controls.Add(this.lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Kontrahenci";
            this.Tag = "Customers";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Kontrahenci_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private raldanex.Listy.Lista lista;
        private System.Windows.Forms.Label lbKontrahenci;
        private System.Windows.Forms.Label etPozycji;
    }
}
