using System;
using System.Drawing;
using System.Windows.Forms;
namespace raldanex
{
    partial class Main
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

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pcNext = new raldanex.png();
            this.lbVer = new System.Windows.Forms.Label();
            this.btDokumenty = new System.Windows.Forms.Panel();
            this.png1 = new raldanex.png();
            this.klDokumenty = new System.Windows.Forms.Label();
            this.btKompletacja = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.png3 = new raldanex.png();
            this.klKompletacja = new System.Windows.Forms.Label();
            this.btTowary = new System.Windows.Forms.Panel();
            this.png2 = new raldanex.png();
            this.klTowary = new System.Windows.Forms.Label();
            this.btSprawdzarka = new System.Windows.Forms.Panel();
            this.png4 = new raldanex.png();
            this.msBrakBazy = new System.Windows.Forms.Label();
            this.klSprawdzarka = new System.Windows.Forms.Label();
            this.tmNext = new System.Windows.Forms.Timer();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
            this.btDokumenty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png1)).BeginInit();
            this.btKompletacja.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png3)).BeginInit();
            this.btTowary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png2)).BeginInit();
            this.btSprawdzarka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.png4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.pcNext);
            this.panel1.Controls.Add(this.lbVer);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // pcNext
            // 
            this.pcNext.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcNext.Image = ((System.Drawing.Image)(resources.GetObject("pcNext.Image")));
            this.pcNext.Location = new System.Drawing.Point(206, 2);
            this.pcNext.Name = "pcNext";
            this.pcNext.Size = new System.Drawing.Size(32, 32);
            this.pcNext.Visible = false;
            this.pcNext.Click += new System.EventHandler(this.pcNext_Click);
            // 
            // lbVer
            // 
            this.lbVer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbVer.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbVer.ForeColor = System.Drawing.Color.White;
            this.lbVer.Location = new System.Drawing.Point(3, 10);
            this.lbVer.Name = "lbVer";
            this.lbVer.Size = new System.Drawing.Size(201, 20);
            this.lbVer.Text = "TELNELIX Kolektor CE ";
            // 
            // btDokumenty
            // 
            this.btDokumenty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btDokumenty.Controls.Add(this.png1);
            this.btDokumenty.Controls.Add(this.klDokumenty);
            this.btDokumenty.Enabled = false;
            this.btDokumenty.Location = new System.Drawing.Point(0, 42);
            this.btDokumenty.Name = "btDokumenty";
            this.btDokumenty.Size = new System.Drawing.Size(119, 138);
            this.btDokumenty.Click += new System.EventHandler(this.btDokumenty_Click);
            // 
            // png1
            // 
            this.png1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png1.Enabled = false;
            this.png1.Image = ((System.Drawing.Image)(resources.GetObject("png1.Image")));
            this.png1.Location = new System.Drawing.Point(27, 35);
            this.png1.Name = "png1";
            this.png1.NoBeep = true;
            this.png1.Size = new System.Drawing.Size(64, 64);
            this.png1.Click += new System.EventHandler(this.btDokumenty_Click);
            // 
            // klDokumenty
            // 
            this.klDokumenty.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klDokumenty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klDokumenty.ForeColor = System.Drawing.Color.White;
            this.klDokumenty.Location = new System.Drawing.Point(16, 103);
            this.klDokumenty.Name = "klDokumenty";
            this.klDokumenty.Size = new System.Drawing.Size(87, 20);
            this.klDokumenty.Tag = "btDocuments";
            this.klDokumenty.Text = "Dokumenty";
            this.klDokumenty.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btKompletacja
            // 
            this.btKompletacja.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btKompletacja.Controls.Add(this.button2);
            this.btKompletacja.Controls.Add(this.textBox1);
            this.btKompletacja.Controls.Add(this.button1);
            this.btKompletacja.Controls.Add(this.png3);
            this.btKompletacja.Controls.Add(this.klKompletacja);
            this.btKompletacja.Enabled = false;
            this.btKompletacja.Location = new System.Drawing.Point(0, 182);
            this.btKompletacja.Name = "btKompletacja";
            this.btKompletacja.Size = new System.Drawing.Size(119, 138);
            this.btKompletacja.Click += new System.EventHandler(this.btKompletacja_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(80, 80);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(36, 20);
            this.button2.TabIndex = 4;
            this.button2.Text = "kasuj";
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(17, 110);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(52, 21);
            this.textBox1.TabIndex = 3;
            this.textBox1.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(75, 115);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(36, 20);
            this.button1.TabIndex = 2;
            this.button1.Text = "gen";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // png3
            // 
            this.png3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png3.Enabled = false;
            this.png3.Image = ((System.Drawing.Image)(resources.GetObject("png3.Image")));
            this.png3.Location = new System.Drawing.Point(27, 36);
            this.png3.Name = "png3";
            this.png3.NoBeep = true;
            this.png3.Size = new System.Drawing.Size(64, 64);
            this.png3.Click += new System.EventHandler(this.btKompletacja_Click);
            // 
            // klKompletacja
            // 
            this.klKompletacja.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klKompletacja.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klKompletacja.ForeColor = System.Drawing.Color.White;
            this.klKompletacja.Location = new System.Drawing.Point(11, 103);
            this.klKompletacja.Name = "klKompletacja";
            this.klKompletacja.Size = new System.Drawing.Size(96, 20);
            this.klKompletacja.Tag = "btCompleting";
            this.klKompletacja.Text = "Kompletacja";
            this.klKompletacja.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btTowary
            // 
            this.btTowary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btTowary.Controls.Add(this.png2);
            this.btTowary.Controls.Add(this.klTowary);
            this.btTowary.Enabled = false;
            this.btTowary.Location = new System.Drawing.Point(121, 42);
            this.btTowary.Name = "btTowary";
            this.btTowary.Size = new System.Drawing.Size(119, 138);
            this.btTowary.Click += new System.EventHandler(this.btTowary_Click);
            // 
            // png2
            // 
            this.png2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png2.Enabled = false;
            this.png2.Image = ((System.Drawing.Image)(resources.GetObject("png2.Image")));
            this.png2.Location = new System.Drawing.Point(27, 36);
            this.png2.Name = "png2";
            this.png2.NoBeep = true;
            this.png2.Size = new System.Drawing.Size(64, 64);
            this.png2.Click += new System.EventHandler(this.btTowary_Click);
            // 
            // klTowary
            // 
            this.klTowary.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klTowary.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klTowary.ForeColor = System.Drawing.Color.White;
            this.klTowary.Location = new System.Drawing.Point(22, 103);
            this.klTowary.Name = "klTowary";
            this.klTowary.Size = new System.Drawing.Size(75, 20);
            this.klTowary.Tag = "btArticles";
            this.klTowary.Text = "Towary";
            this.klTowary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btSprawdzarka
            // 
            this.btSprawdzarka.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btSprawdzarka.Controls.Add(this.png4);
            this.btSprawdzarka.Controls.Add(this.msBrakBazy);
            this.btSprawdzarka.Controls.Add(this.klSprawdzarka);
            this.btSprawdzarka.Enabled = false;
            this.btSprawdzarka.Location = new System.Drawing.Point(121, 182);
            this.btSprawdzarka.Name = "btSprawdzarka";
            this.btSprawdzarka.Size = new System.Drawing.Size(119, 138);
            this.btSprawdzarka.Click += new System.EventHandler(this.btSprawdzarka_Click);
            // 
            // png4
            // 
            this.png4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.png4.Enabled = false;
            this.png4.Image = ((System.Drawing.Image)(resources.GetObject("png4.Image")));
            this.png4.Location = new System.Drawing.Point(27, 36);
            this.png4.Name = "png4";
            this.png4.NoBeep = true;
            this.png4.Size = new System.Drawing.Size(64, 64);
            this.png4.Click += new System.EventHandler(this.btSprawdzarka_Click);
            // 
            // msBrakBazy
            // 
            this.msBrakBazy.Location = new System.Drawing.Point(94, 42);
            this.msBrakBazy.Name = "msBrakBazy";
            this.msBrakBazy.Size = new System.Drawing.Size(25, 20);
            this.msBrakBazy.Tag = "msDBNotExist";
            this.msBrakBazy.Text = "Brak bazy danych - ";
            this.msBrakBazy.Visible = false;
            // 
            // klSprawdzarka
            // 
            this.klSprawdzarka.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.klSprawdzarka.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
            this.klSprawdzarka.ForeColor = System.Drawing.Color.White;
            this.klSprawdzarka.Location = new System.Drawing.Point(14, 103);
            this.klSprawdzarka.Name = "klSprawdzarka";
            this.klSprawdzarka.Size = new System.Drawing.Size(90, 20);
            this.klSprawdzarka.Tag = "btChecker";
            this.klSprawdzarka.Text = "Sprawdzarka";
            this.klSprawdzarka.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tmNext
            // 
            this.tmNext.Interval = 50;
            this.tmNext.Tick += new System.EventHandler(this.tmNext_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.btSprawdzarka);
            this.Controls.Add(this.btTowary);
            this.Controls.Add(this.btKompletacja);
            this.Controls.Add(this.btDokumenty);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Main";
            this.Tag = "Main";
            this.Text = "raldanex";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
            this.btDokumenty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png1)).EndInit();
            this.btKompletacja.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png3)).EndInit();
            this.btTowary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png2)).EndInit();
            this.btSprawdzarka.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.png4)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbVer;
        private png pcNext;
        private System.Windows.Forms.Panel btDokumenty;
        private System.Windows.Forms.Label klDokumenty;
        private System.Windows.Forms.Panel btKompletacja;
        private System.Windows.Forms.Label klKompletacja;
        private System.Windows.Forms.Panel btTowary;
        private System.Windows.Forms.Label klTowary;
        private System.Windows.Forms.Panel btSprawdzarka;
        private System.Windows.Forms.Label klSprawdzarka;
        private System.Windows.Forms.Label msBrakBazy;
        private png png1;
        private png png3;
        private png png2;
        private png png4;
        private System.Windows.Forms.Timer tmNext;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button2;




    }
}
