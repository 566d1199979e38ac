/*
 * A full-screen form shown for a scanned code, which it displays under a warning that the code is
 * missing from the goods base. OK, Escape or a scanner escape closes it. "Dodaj kod" hides the
 * form and opens CoPokazac modally with the same arguments, then copies CoPokazac's pid and
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using raldanex.Listy;
using Grid;

namespace raldanex
{
    public class Nowy : Form
    {
        public Panel btOk;
        private Panel btDodajEan;
        private Label lbp2;
        private Label lbp3;
        /// <summary>
        /// Read by the caller after closing; stays 0 unless the add-code path ran.
        /// </summary>
        public int pid = 0;
        private string ean;
        public Panel panel1;
        private Label label1;
        private int pid_bazy_tow;
        private Label lbEan;
        readonly Lista lista=null;
        private readonly bool noweOkno;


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
            this.btOk = new System.Windows.Forms.Panel();
            this.lbp2 = new System.Windows.Forms.Label();
            this.btDodajEan = new System.Windows.Forms.Panel();
            this.lbp3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lbEan = new System.Windows.Forms.Label();
            this.btOk.SuspendLayout();
            this.btDodajEan.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btOk.Controls.Add(this.lbp2);
            this.btOk.Location = new System.Drawing.Point(0, 72);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(240, 122);
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // lbp2
            // 
            this.lbp2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbp2.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.lbp2.ForeColor = System.Drawing.Color.White;
            this.lbp2.Location = new System.Drawing.Point(95, 44);
            this.lbp2.Name = "lbp2";
            this.lbp2.Size = new System.Drawing.Size(50, 35);
            this.lbp2.Tag = "btOk";
            this.lbp2.Text = "OK";
            this.lbp2.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btDodajEan
            // 
            this.btDodajEan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.btDodajEan.Controls.Add(this.lbp3);
            this.btDodajEan.Location = new System.Drawing.Point(0, 196);
            this.btDodajEan.Name = "btDodajEan";
            this.btDodajEan.Size = new System.Drawing.Size(240, 124);
            this.btDodajEan.Click += new System.EventHandler(this.btDodajEan_Click);
            // 
            // lbp3
            // 
            this.lbp3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbp3.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.lbp3.ForeColor = System.Drawing.Color.White;
            this.lbp3.Location = new System.Drawing.Point(43, 41);
            this.lbp3.Name = "lbp3";
            this.lbp3.Size = new System.Drawing.Size(154, 34);
            this.lbp3.Tag = "btAddBarcode";
            this.lbp3.Text = "Dodaj kod";
            this.lbp3.Click += new System.EventHandler(this.btDodajEan_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.lbEan);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 70);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(51, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 38);
            this.label1.Tag = "lbNoEANInDataBase";
            this.label1.Text = "Uwaga! Brak kodu w bazie towarowej";
            // 
            // lbEan
            // 
            this.lbEan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbEan.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbEan.ForeColor = System.Drawing.Color.White;
            this.lbEan.Location = new System.Drawing.Point(51, 52);
            this.lbEan.Name = "lbEan";
            this.lbEan.Size = new System.Drawing.Size(138, 17);
            this.lbEan.Tag = "";
            // 
            // Nowy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btDodajEan);
            this.Controls.Add(this.btOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Nowy";
            this.Tag = "NewEan";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Towar_KeyDown);
            this.btOk.ResumeLayout(false);
            this.btDodajEan.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private IContainer components = null;

        public Nowy(string ean, int pid_bazy_tow, Lista lista, bool noweOkno)
        {
            this.ean = ean;
            this.pid_bazy_tow = pid_bazy_tow;
            this.lista = lista;
            this.noweOkno = noweOkno;


            // ClearMessages runs before InitializeComponent. Scaling, colouring and label loading
            // run after it, once the controls exist.
            system.ClearMessages(this);
            InitializeComponent();

            system.ScaleUp(false, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);
            // lbEan exists only after InitializeComponent, so the code text is set last.
            lbEan.Text = ean;
        }

        void Towar_KeyDown(object sender, KeyEventArgs e)
        {
            var scanresult = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || scanresult == Laser.ScanerResult.esc)
            {
                Close();
            }
        }


        void btOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btDodajEan_Click(object sender, EventArgs e)
        {
            var newF = new CoPokazac(this.ean, this.pid_bazy_tow, lista, noweOkno);
            this.Hide();
            newF.ShowDialog();
            // The modal dialog has closed here, so its pid is final.
            this.pid = newF.pid;
            this.Close();
        }
    }
}
