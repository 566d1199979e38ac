namespace raldanex.Listy
{
    partial class itemPozycjaKomplet
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private myLabel dbnazwa_;
        private myLabel dbean_;
        private myLabel dbilosc_skan;
        private System.Windows.Forms.Label dbilosc_gm;
        private myLabel dbpole3_;
        private myLabel dbpole2_;
        private myLabel dbpole1_;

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
            this.components = new System.ComponentModel.Container();
            this.dbnazwa_ = new raldanex.myLabel(this.components);
            this.dbean_ = new raldanex.myLabel(this.components);
            this.dbilosc_skan = new raldanex.myLabel(this.components);
            this.dbilosc_gm = new System.Windows.Forms.Label();
            this.dbpole3_ = new raldanex.myLabel(this.components);
            this.dbpole2_ = new raldanex.myLabel(this.components);
            this.dbpole1_ = new raldanex.myLabel(this.components);
            this.SuspendLayout();
            // 
            // dbnazwa_
            // 
            this.dbnazwa_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbnazwa_.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.dbnazwa_.ForeColor = System.Drawing.Color.Black;
            this.dbnazwa_.Location = new System.Drawing.Point(5, 5);
            this.dbnazwa_.Name = "dbnazwa_";
            this.dbnazwa_.Size = new System.Drawing.Size(123, 18);
            this.dbnazwa_.Tag = "ttName";
            this.dbnazwa_.Text = "Towar";
            // 
            // dbean_
            // 
            this.dbean_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbean_.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dbean_.ForeColor = System.Drawing.Color.Black;
            this.dbean_.Location = new System.Drawing.Point(5, 23);
            this.dbean_.Name = "dbean_";
            this.dbean_.Size = new System.Drawing.Size(230, 15);
            this.dbean_.Tag = "";
            // 
            // dbilosc_skan
            // 
            this.dbilosc_skan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbilosc_skan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.dbilosc_skan.ForeColor = System.Drawing.Color.Black;
            this.dbilosc_skan.Location = new System.Drawing.Point(129, 5);
            this.dbilosc_skan.Name = "dbilosc_skan";
            this.dbilosc_skan.Size = new System.Drawing.Size(54, 18);
            this.dbilosc_skan.Tag = "ttQty1";
            this.dbilosc_skan.Text = "Ilość";
            this.dbilosc_skan.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dbilosc_gm
            // 
            this.dbilosc_gm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbilosc_gm.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.dbilosc_gm.ForeColor = System.Drawing.Color.Black;
            this.dbilosc_gm.Location = new System.Drawing.Point(184, 5);
            this.dbilosc_gm.Name = "dbilosc_gm";
            this.dbilosc_gm.Size = new System.Drawing.Size(51, 18);
            this.dbilosc_gm.Tag = "ttQty2";
            this.dbilosc_gm.Text = "Pobr.";
            this.dbilosc_gm.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dbpole3_
            // 
            this.dbpole3_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbpole3_.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dbpole3_.ForeColor = System.Drawing.Color.Black;
            this.dbpole3_.Location = new System.Drawing.Point(5, 88);
            this.dbpole3_.Name = "dbpole3_";
            this.dbpole3_.Size = new System.Drawing.Size(230, 15);
            this.dbpole3_.Tag = "";
            // 
            // dbpole2_
            // 
            this.dbpole2_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbpole2_.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dbpole2_.ForeColor = System.Drawing.Color.Black;
            this.dbpole2_.Location = new System.Drawing.Point(5, 64);
            this.dbpole2_.Name = "dbpole2_";
            this.dbpole2_.Size = new System.Drawing.Size(230, 15);
            this.dbpole2_.Tag = "";
            // 
            // dbpole1_
            // 
            this.dbpole1_.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dbpole1_.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.dbpole1_.ForeColor = System.Drawing.Color.Black;
            this.dbpole1_.Location = new System.Drawing.Point(5, 40);
            this.dbpole1_.Name = "dbpole1_";
            this.dbpole1_.Size = new System.Drawing.Size(230, 15);
            this.dbpole1_.Tag = "";
            // 
            // itemPozycjaKomplet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dbpole3_);
            this.Controls.Add(this.dbpole2_);
            this.Controls.Add(this.dbpole1_);
            this.Controls.Add(this.dbilosc_gm);
            this.Controls.Add(this.dbilosc_skan);
            this.Controls.Add(this.dbean_);
            this.Controls.Add(this.dbnazwa_);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "itemPozycjaKomplet";
            this.Size = new System.Drawing.Size(240, 109);
            this.Tag = "hdCompletingItem";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
