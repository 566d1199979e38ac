/*
 * Shows a full-screen PIN prompt with its own on-screen keyboard and leaves the outcome in pin for
 * the caller to read after the form closes. The keyboard's Enter, the Enter key, and the back
 * arrow or Escape each set pin and close the form.
 */
using System;
using System.Windows.Forms;

namespace raldanex
{
    /// <summary>
    /// Asks for the settings PIN. pin: the code when it matches, null when it does not, "" when
    /// the user went back.
    /// </summary>
    public class Pin : Form
    {
        public string pin = "";
        string oczekiwany;

        public Pin()
        {
            InitializeComponent();
        }

        public Pin(string oczekiwany)
        {
            this.oczekiwany = oczekiwany;
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            // The on-screen keyboard's Enter runs the same check as the hardware Enter key.
            esKeyboard1.EnterPress = Enter;
            tbPin.Focus();
        }

        void Enter()
        {
            // The match is exact and case-sensitive: with oczekiwany "1234", typing "1234" leaves
            // "1234" and typing "123" leaves null.
            pin = tbPin.Text == oczekiwany ? tbPin.Text : null;
            Close();
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            pin = "";
            Close();
        }

        private void tbPin_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbPin;
        }

        private void Pin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) pcBack_Click(null, null);
            if (e.KeyCode == Keys.Enter) Enter();
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytul = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.png();
            this.lbWpisz = new System.Windows.Forms.Label();
            this.tbPin = new myTextBox();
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
            this.lbTytul.Tag = "lbPin";
            this.lbTytul.Text = "PIN";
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
            // lbWpisz
            // 
            this.lbWpisz.Location = new System.Drawing.Point(3, 60);
            this.lbWpisz.Name = "lbWpisz";
            this.lbWpisz.Size = new System.Drawing.Size(234, 20);
            this.lbWpisz.Tag = "lbEnterPin";
            this.lbWpisz.Text = "Wpisz PIN i użyj enter";
            this.lbWpisz.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbPin
            // 
            this.tbPin.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbPin.Location = new System.Drawing.Point(46, 90);
            this.tbPin.Name = "tbPin";
            this.tbPin.PasswordChar = '*';
            this.tbPin.Size = new System.Drawing.Size(148, 25);
            this.tbPin.TabIndex = 0;
            this.tbPin.GotFocus += new System.EventHandler(this.tbPin_GotFocus);
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            // 
            // Pin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.tbPin);
            this.Controls.Add(this.lbWpisz);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Pin";
            this.Tag = "Pin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Pin_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTytul;
        private raldanex.png pcBack;
        private System.Windows.Forms.Label lbWpisz;
        private myTextBox tbPin;
        private raldanex.keyboard esKeyboard1;
    }
}
