/*
 * Options form for article lists. The constructor copies values from Opcje.o into checkbox images
 * and five line combo boxes, and Save writes them back to Opcje.o and persists each one with
 * Opcje.SaveOption. Closing through the back image or Escape saves only when at least one line
 * combo has a non-blank choice; otherwise the text of the hidden msBrakLini label is shown as a
 * message. The forward image opens Towary2 modally without saving.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace raldanex
{
    public class TowaryO : Form
    {
        Panel panel1;
        png pcBack;
        public Panel panel2;
        Label lb1;
        Label lbTowary;
        png cbTylkoMag;
        Label label1;
        ComboBox cbLinia1;
        ComboBox cbLinia2;
        Label lbEan;
        Label lbNazwa;
        png cbSort1;
        Label label2;
        ComboBox cbLinia3;
        ComboBox cbLinia5;
        ComboBox cbLinia4;
        Label msBrakLini;
        png pcNext;
        png cbPobKon;
        Label label3;
        png cbKasujKompletacjeZerowe;
        Label label4;
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Labels are loaded before the SetCombo calls, because SetCombo copies the lbNazwa and
        /// lbEan texts into the combo items.
        /// </summary>
        public TowaryO()
        {
            InitializeComponent();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            cbTylkoMag.SetCheckBox(Opcje.o.tylkoMag);
            cbPobKon.SetCheckBox(Opcje.o.niePoberzKontrahentow);
            SetCombo(cbLinia1, Opcje.o.linia1);
            SetCombo(cbLinia2, Opcje.o.linia2);
            SetCombo(cbLinia3, Opcje.o.linia3);
            SetCombo(cbLinia4, Opcje.o.linia4);
            SetCombo(cbLinia5, Opcje.o.linia5);
            cbSort1.SetCheckBox(Opcje.o.sort1);
            cbKasujKompletacjeZerowe.SetCheckBox(Opcje.o.UsunZeroweKompletacje);
        }
        /// <summary>
        /// Every control is read into Opcje.o before anything is persisted; dodatkowe is saved with
        /// whatever value it already holds, since no control on this form sets it.
        /// </summary>
        void Save()
        {
            Opcje.o.tylkoMag = cbTylkoMag.GetCheckBoxState();
            Opcje.o.niePoberzKontrahentow = cbPobKon.GetCheckBoxState();
            Opcje.o.linia1 = cbLinia1.SelectedIndex;
            Opcje.o.linia2 = cbLinia2.SelectedIndex;
            Opcje.o.linia3 = cbLinia3.SelectedIndex;
            Opcje.o.linia4 = cbLinia4.SelectedIndex;
            Opcje.o.linia5 = cbLinia5.SelectedIndex;
            Opcje.o.sort1 = cbSort1.GetCheckBoxState();
            Opcje.o.UsunZeroweKompletacje = cbKasujKompletacjeZerowe.GetCheckBoxState();

            Opcje.SaveOption(Opcje.o.dodatkowe, "dodatkowe");
            Opcje.SaveOption(Opcje.o.tylkoMag, "tylkoMag");
            Opcje.SaveOption(Opcje.o.linia1, "linia1");
            Opcje.SaveOption(Opcje.o.linia2, "linia2");
            Opcje.SaveOption(Opcje.o.linia3, "linia3");
            Opcje.SaveOption(Opcje.o.linia4, "linia4");
            Opcje.SaveOption(Opcje.o.linia5, "linia5");
            Opcje.SaveOption(Opcje.o.sort1, "sort1");
            Opcje.SaveOption(Opcje.o.niePoberzKontrahentow, "niePoberzKontrahentow");
            Opcje.SaveOption(Opcje.o.UsunZeroweKompletacje, "UsunZeroweKompletacje");
        }
        private void pcBack_Click(object sender, EventArgs e)
        {
            // Index 0 is the blank entry and -1 means no selection, so the form closes only when
            // some combo shows a field.
            if ((cbLinia1.SelectedIndex <= 0) &&
                (cbLinia2.SelectedIndex <= 0) &&
                (cbLinia3.SelectedIndex <= 0) &&
                (cbLinia4.SelectedIndex <= 0) &&
                (cbLinia5.SelectedIndex <= 0))
                MessageBox.Show(msBrakLini.Text);
            else
            {
                Save();
                this.Close();
            }
        }

        /// <summary>
        /// Escape runs the same check as the back image, with null sender and arguments, which
        /// pcBack_Click does not read.
        /// </summary>
        private void TowaryO_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                pcBack_Click(null, null);
        }
        /// <summary>
        /// Items are blank, name, barcode, then each non-empty pole1 to pole3, so a stored index is
        /// a position in this list; an empty pole shifts later ones down, e.g. pole1 empty and
        /// pole2 set puts pole2 at index 3.
        /// </summary>
        void SetCombo(ComboBox cb, int linia)
        {
            cb.Items.Add("");
            cb.Items.Add(lbNazwa.Text);
            cb.Items.Add(lbEan.Text);
            if (!string.IsNullOrEmpty(Opcje.o.pole1)) cb.Items.Add(Opcje.o.pole1);
            if (!string.IsNullOrEmpty(Opcje.o.pole2)) cb.Items.Add(Opcje.o.pole2);
            if (!string.IsNullOrEmpty(Opcje.o.pole3)) cb.Items.Add(Opcje.o.pole3);

            // An index past the item count throws from SelectedIndex and the catch leaves the
            // combo unselected, e.g. linia 5 with only pole1 set gives four items, indices 0 to 3.
            try
            {
                cb.SelectedIndex = linia;
            }
            catch { }
        }

        /// <summary>
        /// Changes made on this form are not saved before Towary2 opens.
        /// </summary>
        private void pcNext_Click_1(object sender, EventArgs e)
        {
            Towary2 windows = new Towary2();
            windows.ShowDialog();
        }
        #region Windows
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TowaryO));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pcNext = new raldanex.png();
            this.lbTowary = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.png();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbPobKon = new raldanex.png();
            this.label3 = new System.Windows.Forms.Label();
            this.msBrakLini = new System.Windows.Forms.Label();
            this.cbLinia5 = new System.Windows.Forms.ComboBox();
            this.cbLinia4 = new System.Windows.Forms.ComboBox();
            this.cbLinia3 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSort1 = new raldanex.png();
            this.lbEan = new System.Windows.Forms.Label();
            this.lbNazwa = new System.Windows.Forms.Label();
            this.cbLinia2 = new System.Windows.Forms.ComboBox();
            this.cbLinia1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTylkoMag = new raldanex.png();
            this.lb1 = new System.Windows.Forms.Label();
            this.cbKasujKompletacjeZerowe = new raldanex.png();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbPobKon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSort1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTylkoMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKasujKompletacjeZerowe)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.pcNext);
            this.panel1.Controls.Add(this.lbTowary);
            this.panel1.Controls.Add(this.pcBack);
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
            this.pcNext.Click += new System.EventHandler(this.pcNext_Click_1);
            // 
            // lbTowary
            // 
            this.lbTowary.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTowary.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTowary.ForeColor = System.Drawing.Color.White;
            this.lbTowary.Location = new System.Drawing.Point(35, 10);
            this.lbTowary.Name = "lbTowary";
            this.lbTowary.Size = new System.Drawing.Size(170, 20);
            this.lbTowary.Tag = "lbArticlesOptions1";
            this.lbTowary.Text = "Opcje towarów 1";
            this.lbTowary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.panel2.Controls.Add(this.cbKasujKompletacjeZerowe);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.cbPobKon);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.msBrakLini);
            this.panel2.Controls.Add(this.cbLinia5);
            this.panel2.Controls.Add(this.cbLinia4);
            this.panel2.Controls.Add(this.cbLinia3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.cbSort1);
            this.panel2.Controls.Add(this.lbEan);
            this.panel2.Controls.Add(this.lbNazwa);
            this.panel2.Controls.Add(this.cbLinia2);
            this.panel2.Controls.Add(this.cbLinia1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbTylkoMag);
            this.panel2.Controls.Add(this.lb1);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 278);
            // 
            // cbPobKon
            // 
            this.cbPobKon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbPobKon.CheckBoxIcon = true;
            this.cbPobKon.Location = new System.Drawing.Point(200, 62);
            this.cbPobKon.Name = "cbPobKon";
            this.cbPobKon.ResizeXY = true;
            this.cbPobKon.Size = new System.Drawing.Size(32, 32);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(6, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(189, 22);
            this.label3.Tag = "lbDonotReceiveCustomers";
            this.label3.Text = "Nie pobieraj kontrahentów";
            // 
            // msBrakLini
            // 
            this.msBrakLini.Font = new System.Drawing.Font("Tahoma", 8F);
            this.msBrakLini.Location = new System.Drawing.Point(161, 226);
            this.msBrakLini.Name = "msBrakLini";
            this.msBrakLini.Size = new System.Drawing.Size(72, 41);
            this.msBrakLini.Tag = "msNoLinesOnList";
            this.msBrakLini.Text = "Wybierz co ma być na liście";
            this.msBrakLini.Visible = false;
            // 
            // cbLinia5
            // 
            this.cbLinia5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLinia5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbLinia5.Location = new System.Drawing.Point(21, 214);
            this.cbLinia5.Name = "cbLinia5";
            this.cbLinia5.Size = new System.Drawing.Size(123, 22);
            this.cbLinia5.TabIndex = 21;
            // 
            // cbLinia4
            // 
            this.cbLinia4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLinia4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbLinia4.Location = new System.Drawing.Point(21, 192);
            this.cbLinia4.Name = "cbLinia4";
            this.cbLinia4.Size = new System.Drawing.Size(123, 22);
            this.cbLinia4.TabIndex = 20;
            // 
            // cbLinia3
            // 
            this.cbLinia3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLinia3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbLinia3.Location = new System.Drawing.Point(21, 170);
            this.cbLinia3.Name = "cbLinia3";
            this.cbLinia3.Size = new System.Drawing.Size(123, 22);
            this.cbLinia3.TabIndex = 19;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(171, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 20);
            this.label2.Tag = "lbSort";
            this.label2.Text = "Sortuj ";
            // 
            // cbSort1
            // 
            this.cbSort1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbSort1.CheckBoxIcon = true;
            this.cbSort1.Location = new System.Drawing.Point(174, 122);
            this.cbSort1.Name = "cbSort1";
            this.cbSort1.ResizeXY = true;
            this.cbSort1.Size = new System.Drawing.Size(32, 32);
            // 
            // lbEan
            // 
            this.lbEan.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbEan.Location = new System.Drawing.Point(196, 162);
            this.lbEan.Name = "lbEan";
            this.lbEan.Size = new System.Drawing.Size(37, 20);
            this.lbEan.Tag = "lbBarcode";
            this.lbEan.Text = "Kod kreskowy";
            this.lbEan.Visible = false;
            // 
            // lbNazwa
            // 
            this.lbNazwa.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbNazwa.Location = new System.Drawing.Point(161, 192);
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Size = new System.Drawing.Size(72, 34);
            this.lbNazwa.Tag = "lbNameOfArticle";
            this.lbNazwa.Text = "Nazwa towaru";
            this.lbNazwa.Visible = false;
            // 
            // cbLinia2
            // 
            this.cbLinia2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLinia2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbLinia2.Location = new System.Drawing.Point(21, 148);
            this.cbLinia2.Name = "cbLinia2";
            this.cbLinia2.Size = new System.Drawing.Size(123, 22);
            this.cbLinia2.TabIndex = 13;
            // 
            // cbLinia1
            // 
            this.cbLinia1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbLinia1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbLinia1.Location = new System.Drawing.Point(21, 126);
            this.cbLinia1.Name = "cbLinia1";
            this.cbLinia1.Size = new System.Drawing.Size(123, 22);
            this.cbLinia1.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(6, 100);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.Tag = "lbWhatIsApearInItem";
            this.label1.Text = "Wyświetlać na liście:";
            // 
            // cbTylkoMag
            // 
            this.cbTylkoMag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTylkoMag.CheckBoxIcon = true;
            this.cbTylkoMag.Location = new System.Drawing.Point(200, 16);
            this.cbTylkoMag.Name = "cbTylkoMag";
            this.cbTylkoMag.ResizeXY = true;
            this.cbTylkoMag.Size = new System.Drawing.Size(32, 32);
            // 
            // lb1
            // 
            this.lb1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lb1.ForeColor = System.Drawing.Color.White;
            this.lb1.Location = new System.Drawing.Point(5, 16);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(189, 38);
            this.lb1.Tag = "lbLoadOnlyStock";
            this.lb1.Text = "Pobierz tylko towary dostępne w magazynie";
            // 
            // cbKasujKompletacjeZerowe
            // 
            this.cbKasujKompletacjeZerowe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbKasujKompletacjeZerowe.CheckBoxIcon = true;
            this.cbKasujKompletacjeZerowe.Location = new System.Drawing.Point(200, 235);
            this.cbKasujKompletacjeZerowe.Name = "cbKasujKompletacjeZerowe";
            this.cbKasujKompletacjeZerowe.ResizeXY = true;
            this.cbKasujKompletacjeZerowe.Size = new System.Drawing.Size(32, 32);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(6, 242);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(189, 22);
            this.label4.Tag = "lbDeleteEmptyComplet";
            this.label4.Text = "Usuń zerowe kompletacje";
            // 
            // TowaryO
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
            this.Name = "TowaryO";
            this.Tag = "ArticlesOptions";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TowaryO_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbPobKon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSort1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTylkoMag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKasujKompletacjeZerowe)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
