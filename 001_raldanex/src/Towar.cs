/*
 * Shows one record from the towary table in a borderless, maximized form and lets the user go back
 * or print labels for it. A caller sets pid and then calls Show1, which fills the labels and shows
 * the form. The back button, Escape, a scanner escape or GetEan each hide the form and set end;
 * GetEan also keeps the scanned code in ean.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace raldanex
{
    public class Towar : Form
    {
        private Panel panel1;

        private CheckablePictureBox pcBack;

        private Label etTytul;

        public Panel panel2;

        private Label etNazwa;

        private Label lbNazwa;

        private Label label1;

        private Label etCena;

        private Label etKod;

        private Label lbIlosc;

        private Label lbEan;

        private Label lbPole3;

        private Label lbPole2;

        private Label lbPole1;

        private CheckablePictureBox pcPrinter;

        private Panel panel3;

        private Label lbp1;

        private Label lbp2;

        private Label lbDodatkowe;

        private Label lbp3;

        private Label lbCena;

        /// <summary>
        /// Key of the towary row to display. It must be set before Show1, whose First call throws
        /// when no row matches.
        /// </summary>
        public int pid;

        /// <summary>
        /// Set to true each time the form is hidden through the back path; nothing here resets it
        /// to false.
        /// </summary>
        public bool end;

        /// <summary>
        /// Code passed to GetEan. Show1 clears it to null, so a value here came from the current
        /// showing.
        /// </summary>
        public string ean;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Towar));
            this.panel1 = new Panel();
            this.etTytul = new Label();
            this.panel2 = new Panel();
            this.lbCena = new Label();
            this.lbIlosc = new Label();
            this.lbEan = new Label();
            this.lbNazwa = new Label();
            this.label1 = new Label();
            this.etCena = new Label();
            this.etKod = new Label();
            this.etNazwa = new Label();
            this.lbPole3 = new Label();
            this.lbPole2 = new Label();
            this.lbPole1 = new Label();
            this.panel3 = new Panel();
            this.lbDodatkowe = new Label();
            this.lbp3 = new Label();
            this.lbp2 = new Label();
            this.lbp1 = new Label();
            this.pcPrinter = new CheckablePictureBox();
            this.pcBack = new CheckablePictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pcPrinter).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pcBack).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.pcPrinter);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Controls.Add(this.etTytul);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 40);
            // 
            // etTytul
            // 
            this.etTytul.Anchor = AnchorStyles.None;
            this.etTytul.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.etTytul.ForeColor = Color.White;
            this.etTytul.Location = new Point(61, 10);
            this.etTytul.Name = "etTytul";
            this.etTytul.Size = new Size(118, 20);
            this.etTytul.Tag = "lbArticle";
            this.etTytul.Text = "Towar";
            this.etTytul.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(86, 112, 154);
            this.panel2.Controls.Add(this.lbCena);
            this.panel2.Controls.Add(this.lbIlosc);
            this.panel2.Controls.Add(this.lbEan);
            this.panel2.Controls.Add(this.lbNazwa);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.etCena);
            this.panel2.Controls.Add(this.etKod);
            this.panel2.Controls.Add(this.etNazwa);
            this.panel2.Location = new Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(240, 156);
            // 
            // lbCena
            // 
            this.lbCena.Anchor = AnchorStyles.None;
            this.lbCena.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lbCena.ForeColor = Color.White;
            this.lbCena.Location = new Point(55, 102);
            this.lbCena.Name = "lbCena";
            this.lbCena.Size = new Size(100, 20);
            this.lbCena.Text = "3.99";
            // 
            // lbIlosc
            // 
            this.lbIlosc.Anchor = AnchorStyles.Bottom;
            this.lbIlosc.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lbIlosc.ForeColor = Color.White;
            this.lbIlosc.Location = new Point(55, 134);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new Size(176, 21);
            this.lbIlosc.Text = "20";
            // 
            // lbEan
            // 
            this.lbEan.Anchor = AnchorStyles.None;
            this.lbEan.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lbEan.ForeColor = Color.White;
            this.lbEan.Location = new Point(54, 70);
            this.lbEan.Name = "lbEan";
            this.lbEan.Size = new Size(176, 20);
            this.lbEan.Text = "1234567890123";
            // 
            // lbNazwa
            // 
            this.lbNazwa.Anchor = AnchorStyles.Top;
            this.lbNazwa.Font = new Font("Segoe UI", 11f, FontStyle.Bold);
            this.lbNazwa.ForeColor = Color.White;
            this.lbNazwa.Location = new Point(55, 8);
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Size = new Size(176, 58);
            this.lbNazwa.Text = "Ser tylżycki 250g";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(5, 136);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 15);
            this.label1.Tag = "lbQty";
            this.label1.Text = "Ilość:";
            // 
            // etCena
            // 
            this.etCena.Anchor = AnchorStyles.Left;
            this.etCena.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.etCena.ForeColor = Color.White;
            this.etCena.Location = new Point(5, 104);
            this.etCena.Name = "etCena";
            this.etCena.Size = new Size(45, 15);
            this.etCena.Tag = "lbPrice";
            this.etCena.Text = "Cena:";
            // 
            // etKod
            // 
            this.etKod.Anchor = AnchorStyles.Left;
            this.etKod.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.etKod.ForeColor = Color.White;
            this.etKod.Location = new Point(5, 72);
            this.etKod.Name = "etKod";
            this.etKod.Size = new Size(45, 15);
            this.etKod.Tag = "lbBarcode";
            this.etKod.Text = "Kod:";
            // 
            // etNazwa
            // 
            this.etNazwa.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.etNazwa.ForeColor = Color.White;
            this.etNazwa.Location = new Point(5, 9);
            this.etNazwa.Name = "etNazwa";
            this.etNazwa.Size = new Size(50, 15);
            this.etNazwa.Tag = "lbName";
            this.etNazwa.Text = "Nazwa:";
            // 
            // lbPole3
            // 
            this.lbPole3.Anchor = AnchorStyles.Bottom;
            this.lbPole3.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            this.lbPole3.ForeColor = Color.White;
            this.lbPole3.Location = new Point(54, 92);
            this.lbPole3.Name = "lbPole3";
            this.lbPole3.Size = new Size(183, 20);
            this.lbPole3.Text = "Pole3";
            // 
            // lbPole2
            // 
            this.lbPole2.Anchor = AnchorStyles.None;
            this.lbPole2.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            this.lbPole2.ForeColor = Color.White;
            this.lbPole2.Location = new Point(54, 55);
            this.lbPole2.Name = "lbPole2";
            this.lbPole2.Size = new Size(184, 37);
            this.lbPole2.Text = "Pole2";
            // 
            // lbPole1
            // 
            this.lbPole1.Anchor = AnchorStyles.Top;
            this.lbPole1.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            this.lbPole1.ForeColor = Color.White;
            this.lbPole1.Location = new Point(54, 18);
            this.lbPole1.Name = "lbPole1";
            this.lbPole1.Size = new Size(184, 37);
            this.lbPole1.Text = "Pole1";
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(86, 112, 154);
            this.panel3.Controls.Add(this.lbDodatkowe);
            this.panel3.Controls.Add(this.lbp3);
            this.panel3.Controls.Add(this.lbp2);
            this.panel3.Controls.Add(this.lbPole3);
            this.panel3.Controls.Add(this.lbPole1);
            this.panel3.Controls.Add(this.lbPole2);
            this.panel3.Controls.Add(this.lbp1);
            this.panel3.Location = new Point(0, 200);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(240, 120);
            // 
            // lbDodatkowe
            // 
            this.lbDodatkowe.Anchor = AnchorStyles.Top;
            this.lbDodatkowe.Font = new Font("Segoe UI", 8f, FontStyle.Regular);
            this.lbDodatkowe.ForeColor = Color.White;
            this.lbDodatkowe.Location = new Point(83, 0);
            this.lbDodatkowe.Name = "lbDodatkowe";
            this.lbDodatkowe.Size = new Size(68, 11);
            this.lbDodatkowe.Tag = "lbExtra";
            this.lbDodatkowe.Text = "Dodatkowe ";
            this.lbDodatkowe.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbp3
            // 
            this.lbp3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbp3.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.lbp3.ForeColor = Color.White;
            this.lbp3.Location = new Point(5, 93);
            this.lbp3.Name = "lbp3";
            this.lbp3.Size = new Size(50, 15);
            this.lbp3.Tag = "";
            this.lbp3.Text = "Pole3:";
            // 
            // lbp2
            // 
            this.lbp2.Anchor = AnchorStyles.Left;
            this.lbp2.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.lbp2.ForeColor = Color.White;
            this.lbp2.Location = new Point(5, 57);
            this.lbp2.Name = "lbp2";
            this.lbp2.Size = new Size(50, 15);
            this.lbp2.Tag = "";
            this.lbp2.Text = "Pole2:";
            // 
            // lbp1
            // 
            this.lbp1.Font = new Font("Segoe UI", 10f, FontStyle.Regular);
            this.lbp1.ForeColor = Color.White;
            this.lbp1.Location = new Point(5, 20);
            this.lbp1.Name = "lbp1";
            this.lbp1.Size = new Size(50, 15);
            this.lbp1.Tag = "";
            this.lbp1.Text = "Pole1:";
            // 
            // pcPrinter
            // 
            this.pcPrinter.Anchor = AnchorStyles.Right;
            this.pcPrinter.Image = (Image)resources.GetObject("pcPrinter.Image");
            this.pcPrinter.Location = new Point(206, 2);
            this.pcPrinter.Name = "pcPrinter";
            this.pcPrinter.Size = new Size(32, 32);
            this.pcPrinter.Click += new EventHandler(this.pcPrinter_Click);
            // 
            // pcBack
            // 
            this.pcBack.Anchor = AnchorStyles.Left;
            this.pcBack.Image = (Image)resources.GetObject("pcBack.Image");
            this.pcBack.Location = new Point(2, 2);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new Size(32, 32);
            this.pcBack.Click += new EventHandler(this.pcBack_Click);
            // 
            // Towar
            // 
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new Point(0, 0);
            this.Name = "Towar";
            this.Tag = "Article";
            this.Text = "Dodatkowe";
            this.WindowState = FormWindowState.Maximized;
            this.KeyDown += new KeyEventHandler(this.Towar_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.pcPrinter).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pcBack).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        public Towar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// MakeColor runs before the two price-label color assignments, so those assignments win
        /// over any color it set. LoadLabels runs after InitializeComponent so that the labels
        /// already exist.
        /// </summary>
        public Towar(bool nic)
        {
            system.ClearMessages(this);
            this.InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            this.lbCena.BackColor = Grid.def.colorBack;
            this.lbCena.ForeColor = Grid.def.colorFore;
            Grid.multilangwich.LoadLabels(this);
            this.lbIlosc.Text = system.FormatDecimal(this.lbIlosc.Text);
        }

        public void Show1()
        {
            this.ean = null;
            var row = Grid.DB.db.raldanex.towary.Where(q => q.pid == pid).First();
            lbNazwa.Text = row.nazwa;
            lbEan.Text = row.ean;
            lbCena.Text = row.IscenaNull() ? "" : row.cena.ToString();
            this.lbIlosc.Text = row.Isilosc_gmNull() ? "" : row.ilosc_gm.ToString();
            this.lbIlosc.Text = system.FormatDecimal(this.lbIlosc.Text);
            this.lbPole1.Text = row.Ispole1Null() ? "" : row.pole1;
            this.lbPole2.Text = row.Ispole2Null() ? "" : row.pole2;
            this.lbPole3.Text = row.Ispole3Null() ? "" : row.pole3;
            this.lbp1.Text = Opcje.o.pole1;
            this.lbp2.Text = Opcje.o.pole2;
            this.lbp3.Text = Opcje.o.pole3;
            // A comma-decimal value such as "-12,5" becomes "-12.5". Values with more than six
            // integer digits, more than five fraction digits or any other character are left as
            // stored.
            if (System.Text.RegularExpressions.Regex.IsMatch(lbPole1.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                lbPole1.Text = lbPole1.Text.Replace(',', '.');
            if (System.Text.RegularExpressions.Regex.IsMatch(lbPole2.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                lbPole2.Text = lbPole2.Text.Replace(',', '.');
            if (System.Text.RegularExpressions.Regex.IsMatch(lbPole3.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                lbPole3.Text = lbPole3.Text.Replace(',', '.');
            this.lbCena.Text = system.FormatDecimal(this.lbCena.Text, 2);
            Laser.EnableLaser(this, 10, true);
            this.Show();
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            this.end = true;
            this.Hide();
        }

        private void pcPrinter_Click(object sender, EventArgs e)
        {
            // Without a barcode there is nothing to print, so the dialog is not opened.
            if (this.lbEan.Text.Trim() == string.Empty)
                return;
            printQty pQ = new printQty();
            pQ.ProductName = this.lbNazwa.Text.Trim();
            pQ.Barcode = this.lbEan.Text.Trim();
            pQ.cena = this.lbCena.Text.Trim();
            pQ.pole1 = this.lbPole1.Text;
            pQ.pole2 = this.lbPole2.Text;
            pQ.pole3 = this.lbPole3.Text;
            // Quantity starts at 1 and then comes from the displayed stock. Text that is not a
            // whole number, such as "2.5" or "", throws and keeps 1; a zero stock also becomes 1.
            pQ.Quantity = 1;
            try
            {
                pQ.Quantity = Convert.ToInt32(this.lbIlosc.Text);
            }
            catch
            {
            }
            if (pQ.Quantity == 0)
                pQ.Quantity = 1;
            pQ.ShowDialog();
        }

        private void Towar_KeyDown(object sender, KeyEventArgs e)
        {
            var r = Laser.IfScanerReading(e.KeyValue, false);
            // KeyPreview is on, so keys reach this handler even when a child control has focus.
            if (e.KeyCode == Keys.Escape || r == Laser.ScanerResult.esc)
                this.pcBack_Click(null, null);

        }

        /// <summary>
        /// The code is kept in ean and the form hides through the back path, so the caller sees end
        /// set and can read ean.
        /// </summary>
        public void GetEan(string ean)
        {
            this.ean = ean;
            this.pcBack_Click(null, null);
        }

    }
}
