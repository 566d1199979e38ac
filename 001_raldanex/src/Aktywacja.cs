/*
 * Shows the device ID and the stored activation key, and re-checks the licence whenever a key is
 * confirmed. A key is confirmed by the on-screen keyboard's Enter or through GetEan; both end in
 * Enter, which trims the key and saves it to Opcje.o and the konfig table. Enter then sets o.demo
 * from license.IfDemo and refreshes the status text and sound. Escape, the scanner's esc result or
 * the back icon close the form.
 */
using System;
using System.Windows.Forms;

namespace raldanex
{
    /// <summary>
    /// Licence activation: shows the device number and takes the activation key, typed or scanned
    /// (scanner target 7); license.IfDemo decides whether the key fits this device.
    /// </summary>
    public class Aktywacja : Form
    {
        public Aktywacja()
        {
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            // The on-screen keyboard's Enter confirms the typed key the same way GetEan confirms a
            // scanned one.
            esKeyboard1.EnterPress = Enter;
        }

        void Aktywacja_Load(object sender, EventArgs e)
        {
            lbNumer.Text = license.GetDeviceID();
            tbKlucz.Text = Opcje.o.klucz;
            lbStan.Text = Opcje.o.demo ? msDemo.Text : msAktywny.Text;
            Laser.EnableLaser(this, 7, true);
            tbKlucz.Focus();
        }

        /// <summary>
        /// A scanned code replaces whatever was typed and is confirmed at once.
        /// </summary>
        public void GetEan(string ean)
        {
            tbKlucz.Text = ean;
            Enter();
        }

        void Enter()
        {
            Opcje.o.klucz = tbKlucz.Text.Trim();
            Opcje.SaveOption(Opcje.o.klucz, "klucz");
            Opcje.o.demo = license.IfDemo(null);
            lbStan.Text = Opcje.o.demo ? msDemo.Text : msAktywny.Text;
            system.Sound(Opcje.o.demo ? "false.wav" : "true.wav");
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            // Replaces the (this, 7) scanner target set in Aktywacja_Load with (null, 0) before
            // closing.
            Laser.EnableLaser(null, 0, true);
            Close();
        }

        private void tbKlucz_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbKlucz;
        }

        private void Aktywacja_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult res = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || res == Laser.ScanerResult.esc) pcBack_Click(null, null);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytul = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.png();
            this.lbUrzadzenie = new System.Windows.Forms.Label();
            this.lbNumer = new System.Windows.Forms.Label();
            this.lbKlucz = new System.Windows.Forms.Label();
            this.tbKlucz = new myTextBox();
            this.lbStan = new System.Windows.Forms.Label();
            this.msDemo = new System.Windows.Forms.Label();
            this.msAktywny = new System.Windows.Forms.Label();
            this.esKeyboard1 = new raldanex.keyboard();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(86, 112, 154);
            this.panel1.Controls.Add(this.lbTytul);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbTytul
            // 
            this.lbTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytul.ForeColor = System.Drawing.Color.White;
            this.lbTytul.Location = new System.Drawing.Point(40, 10);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(160, 20);
            this.lbTytul.Tag = "lbActivation";
            this.lbTytul.Text = "Aktywacja";
            this.lbTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pcBack
            // 
            this.pcBack.Image = Properties.Resources.left;
            this.pcBack.Location = new System.Drawing.Point(2, 4);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(32, 32);
            this.pcBack.Click += new System.EventHandler(this.pcBack_Click);
            // 
            // lbUrzadzenie
            // 
            this.lbUrzadzenie.Location = new System.Drawing.Point(5, 45);
            this.lbUrzadzenie.Name = "lbUrzadzenie";
            this.lbUrzadzenie.Size = new System.Drawing.Size(230, 18);
            this.lbUrzadzenie.Tag = "lbDeviceNumber";
            this.lbUrzadzenie.Text = "Numer urządzenia:";
            // 
            // lbNumer
            // 
            this.lbNumer.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lbNumer.Location = new System.Drawing.Point(5, 63);
            this.lbNumer.Name = "lbNumer";
            this.lbNumer.Size = new System.Drawing.Size(230, 20);
            this.lbNumer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbKlucz
            // 
            this.lbKlucz.Location = new System.Drawing.Point(5, 86);
            this.lbKlucz.Name = "lbKlucz";
            this.lbKlucz.Size = new System.Drawing.Size(230, 18);
            this.lbKlucz.Tag = "lbActivationKey";
            this.lbKlucz.Text = "Klucz aktywacji:";
            // 
            // tbKlucz
            // 
            this.tbKlucz.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbKlucz.Location = new System.Drawing.Point(20, 105);
            this.tbKlucz.Name = "tbKlucz";
            this.tbKlucz.Size = new System.Drawing.Size(200, 25);
            this.tbKlucz.TabIndex = 0;
            this.tbKlucz.GotFocus += new System.EventHandler(this.tbKlucz_GotFocus);
            // 
            // lbStan
            // 
            this.lbStan.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lbStan.Location = new System.Drawing.Point(5, 134);
            this.lbStan.Name = "lbStan";
            this.lbStan.Size = new System.Drawing.Size(230, 20);
            this.lbStan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // msDemo, msAktywny: texts only
            // 
            this.msDemo.Name = "msDemo";
            this.msDemo.Tag = "msDemo";
            this.msDemo.Text = "Wersja demonstracyjna";
            this.msDemo.Visible = false;
            this.msAktywny.Name = "msAktywny";
            this.msAktywny.Tag = "msActivated";
            this.msAktywny.Text = "Program aktywowany";
            this.msAktywny.Visible = false;
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            // 
            // Aktywacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.msAktywny);
            this.Controls.Add(this.msDemo);
            this.Controls.Add(this.lbStan);
            this.Controls.Add(this.tbKlucz);
            this.Controls.Add(this.lbKlucz);
            this.Controls.Add(this.lbNumer);
            this.Controls.Add(this.lbUrzadzenie);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Aktywacja";
            this.Tag = "Activation";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Aktywacja_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Aktywacja_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTytul;
        private raldanex.png pcBack;
        private System.Windows.Forms.Label lbUrzadzenie;
        private System.Windows.Forms.Label lbNumer;
        private System.Windows.Forms.Label lbKlucz;
        private myTextBox tbKlucz;
        private System.Windows.Forms.Label lbStan;
        private System.Windows.Forms.Label msDemo;
        private System.Windows.Forms.Label msAktywny;
        private raldanex.keyboard esKeyboard1;
    }
}
