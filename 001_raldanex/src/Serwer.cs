/*
 * Edits the terminal server settings held in Opcje.o: the terminal name, the timeout, and the
 * server address, which is picked from the stored konfig entries whose opcja starts with
 * "configIP". The constructor fills the controls from the current options, and Save writes them
 * back when the form is left with the back image or Escape. The plus and minus images add or
 * delete stored address entries, and each time the combo list is rebuilt from the konfig table.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grid;
using static Grid.DB;
using static System.Convert;

namespace raldanex
{
    public class Serwer : Form
    {
        private myTextBox tbNazwa;
        private Panel panel1;
        private png pcBack;
        public Panel panel2;
        private Label lb1;
        private keyboard esKeyboard1;
        private Label lbSkanowanie1;
        private Label lb4;
        private Label lb2;
        private myTextBox tbTimeout;
        private Label label1;
        private myTextBox tbPort;
        private ComboBox cbIPServers;
        private png btMinus;
        private png btPlus;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Serwer));
            this.panel1 = new Panel();
            this.lbSkanowanie1 = new System.Windows.Forms.Label();
            this.pcBack = new raldanex.png();
            this.panel2 = new Panel();
            this.btPlus = new raldanex.png();
            this.btMinus = new raldanex.png();
            this.cbIPServers = new System.Windows.Forms.ComboBox();
            this.tbTimeout = new raldanex.myTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPort = new raldanex.myTextBox();
            this.lb4 = new System.Windows.Forms.Label();
            this.lb2 = new System.Windows.Forms.Label();
            this.lb1 = new System.Windows.Forms.Label();
            this.tbNazwa = new raldanex.myTextBox();
            this.esKeyboard1 = new raldanex.keyboard();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btPlus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMinus)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.lbSkanowanie1);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbSkanowanie1
            // 
            this.lbSkanowanie1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSkanowanie1.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            this.lbSkanowanie1.ForeColor = System.Drawing.Color.White;
            this.lbSkanowanie1.Location = new System.Drawing.Point(35, 10);
            this.lbSkanowanie1.Name = "lbSkanowanie1";
            this.lbSkanowanie1.Size = new System.Drawing.Size(170, 20);
            this.lbSkanowanie1.Tag = "lbScan1";
            this.lbSkanowanie1.Text = "Serwer terminali";
            this.lbSkanowanie1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            this.panel2.Controls.Add(this.btPlus);
            this.panel2.Controls.Add(this.btMinus);
            this.panel2.Controls.Add(this.cbIPServers);
            this.panel2.Controls.Add(this.tbTimeout);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.tbPort);
            this.panel2.Controls.Add(this.lb4);
            this.panel2.Controls.Add(this.lb2);
            this.panel2.Controls.Add(this.lb1);
            this.panel2.Controls.Add(this.tbNazwa);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 117);
            // 
            // btPlus
            // 
            this.btPlus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top)));
            this.btPlus.Image = ((System.Drawing.Image)(resources.GetObject("btPlus.Image")));
            this.btPlus.Location = new System.Drawing.Point(211, 11);
            this.btPlus.Name = "btPlus";
            this.btPlus.Size = new System.Drawing.Size(25, 25);
            this.btPlus.Click += new System.EventHandler(this.btPlus_Click);
            // 
            // btMinus
            // 
            this.btMinus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btMinus.Image = ((System.Drawing.Image)(resources.GetObject("btMinus.Image")));
            this.btMinus.Location = new System.Drawing.Point(27, 11);
            this.btMinus.Name = "btMinus";
            this.btMinus.Size = new System.Drawing.Size(25, 25);
            this.btMinus.Click += new System.EventHandler(this.btMinus_Click);
            // 
            // cbIPServers
            // 
            this.cbIPServers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbIPServers.Font = new Font("Segoe UI", 8F, FontStyle.Regular);
            this.cbIPServers.Location = new System.Drawing.Point(55, 14);
            this.cbIPServers.Name = "cbIPServers";
            this.cbIPServers.Size = new System.Drawing.Size(153, 22);
            this.cbIPServers.TabIndex = 13;
            // 
            // tbTimeout
            // 
            this.tbTimeout.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tbTimeout.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.tbTimeout.Location = new System.Drawing.Point(180, 51);
            this.tbTimeout.MaxLength = 4;
            this.tbTimeout.myOnlyDigit = true;
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(52, 25);
            this.tbTimeout.TabIndex = 8;
            this.tbTimeout.GotFocus += new System.EventHandler(this.tbTimeout_GotFocus);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(115, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 20);
            this.label1.Tag = "lbTimeout";
            this.label1.Text = "Timeout";
            // 
            // tbPort
            // 
            this.tbPort.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbPort.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.tbPort.Location = new System.Drawing.Point(46, 51);
            this.tbPort.MaxLength = 4;
            this.tbPort.myOnlyDigit = true;
            this.tbPort.Name = "tbPort";
            this.tbPort.Size = new System.Drawing.Size(52, 25);
            this.tbPort.TabIndex = 6;
            this.tbPort.GotFocus += new System.EventHandler(this.tbPort_GotFocus);
            // 
            // lb4
            // 
            this.lb4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lb4.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            this.lb4.ForeColor = System.Drawing.Color.White;
            this.lb4.Location = new System.Drawing.Point(5, 93);
            this.lb4.Name = "lb4";
            this.lb4.Size = new System.Drawing.Size(106, 20);
            this.lb4.Tag = "lbTerminalName";
            this.lb4.Text = "Nazwa terminala";
            // 
            // lb2
            // 
            this.lb2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lb2.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            this.lb2.ForeColor = System.Drawing.Color.White;
            this.lb2.Location = new System.Drawing.Point(5, 52);
            this.lb2.Name = "lb2";
            this.lb2.Size = new System.Drawing.Size(35, 20);
            this.lb2.Tag = "lbPort";
            this.lb2.Text = "Port";
            // 
            // lb1
            // 
            this.lb1.Font = new Font("Segoe UI", 10F, FontStyle.Regular);
            this.lb1.ForeColor = System.Drawing.Color.White;
            this.lb1.Location = new System.Drawing.Point(5, 13);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(21, 20);
            this.lb1.Tag = "lbServerIP";
            this.lb1.Text = "IP ";
            // 
            // tbNazwa
            // 
            this.tbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNazwa.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            this.tbNazwa.Location = new System.Drawing.Point(115, 88);
            this.tbNazwa.MaxLength = 20;
            this.tbNazwa.myOnlyDigit = false;
            this.tbNazwa.Name = "tbNazwa";
            this.tbNazwa.Size = new System.Drawing.Size(117, 25);
            this.tbNazwa.TabIndex = 0;
            this.tbNazwa.GotFocus += new System.EventHandler(this.tbNazwa_GotFocus);
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 7;
            // 
            // Serwer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Serwer";
            this.Tag = "ServerOptions";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Serwer_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btPlus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btMinus)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        public Serwer()
        {
            InitializeComponent();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            multilangwich.LoadLabels(this);

            cbIPServers.DataSource = db.raldanex.konfig.Where(p => p.opcja.IndexOf("configIP") == 0 ).Select(q => q.wartosc).ToList();
            // Binding a non-empty list selects its first item, so the selection is cleared here;
            // if no entry matches below, nothing stays selected.
            cbIPServers.SelectedIndex = -1;

            for(int i=0; i < cbIPServers.Items.Count; i++)
            {
                // Each entry's second space-separated token is compared with the current
                // "ip:port".
                if (cbIPServers.Items[i].ToString().Split(' ')[1] == Opcje.o.ip + ":" + Opcje.o.port)
                {
                    cbIPServers.SelectedIndex = i;
                    break;
                }
            }

            // If no entry matches the full "ip:port", the second pass accepts an entry whose
            // second token is the bare IP.
            if(cbIPServers.SelectedIndex == -1)
            {
                for (int i = 0; i < cbIPServers.Items.Count; i++)
                {
                    if (cbIPServers.Items[i].ToString().Split(' ')[1] == Opcje.o.ip)
                    {
                        cbIPServers.SelectedIndex = i;
                        break;
                    }
                }
            }

            tbNazwa.Text = Opcje.o.terminal;
            tbPort.Text = Opcje.o.port.ToString();
            tbTimeout.Text = Opcje.o.timeout.ToString();
            cbIPServers.Focus();
        }

        /// <summary>
        /// The name and timeout are saved before the address is parsed, so they persist even if
        /// parsing fails.
        /// </summary>
        void Save()
        {
            Opcje.o.terminal = tbNazwa.Text;
            // An empty timeout box keeps the previous timeout.
            if (tbTimeout.Text.Length > 0) Opcje.o.timeout = ToInt32(tbTimeout.Text);

            Opcje.SaveOption(Opcje.o.terminal, "terminal");
            Opcje.SaveOption(Opcje.o.timeout, "timeout");

            try
            {
                Opcje.o.ip = WiFi.GetIP(cbIPServers.SelectedItem.ToString());
                Opcje.o.port = WiFi.GetPort(cbIPServers.SelectedItem.ToString());
                // A port of zero from the entry falls back to the Port box.
                if (Opcje.o.port == 0) Opcje.o.port = ToInt32(tbPort.Text);
            }
            catch
            {
                // Any failure, including having no selected entry, blanks the IP but keeps the old
                // port, and both are still saved below.
                Opcje.o.ip = "";
            }



            Opcje.SaveOption(Opcje.o.ip, "ip");
            Opcje.SaveOption(Opcje.o.port, "port");

        }


        private void pcBack_Click(object sender, EventArgs e)
        {
            Save();
            
            Close();
        }

        /// <summary>
        /// Each focus handler points the on-screen keyboard at the box that got focus, so its keys
        /// type into that box.
        /// </summary>
        private void tbTimeout_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbTimeout;
        }

        private void tbPort_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbPort;
        }

        private void tbNazwa_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbNazwa;
        }

        private void Serwer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                pcBack_Click(null, null);
            }
        }

        private void btPlus_Click(object sender, EventArgs e)
        {
            IP dlg = new IP();
            dlg.ShowDialog();
            var t = db.raldanex.konfig.Where(p => p.opcja.IndexOf("configIP") == 0).Select(q => q.wartosc).ToList();
            cbIPServers.DataSource = t;
            // Selects the last entry of the reloaded list; when the list is empty this is -1,
            // which clears the selection.
            cbIPServers.SelectedIndex = cbIPServers.Items.Count - 1;
        }

        private void btMinus_Click(object sender, EventArgs e)
        {
            try
            {
                // First throws when no row has opcja exactly "configIP" with the selected text;
                // the empty catch then leaves the list unchanged.
                var t = db.raldanex.konfig.Where(p => p.opcja == "configIP" && p.wartosc == cbIPServers.SelectedItem.ToString()).First();
                db.SqlCmd("DELETE FROM konfig WHERE pid = " + t.pid);
                // The row is deleted from the database and also from the in-memory table, so the
                // rebuilt list no longer shows it.
                db.raldanex.konfig.RemovekonfigRow(t);

                cbIPServers.DataSource = db.raldanex.konfig.Where(p => p.opcja.IndexOf("configIP") == 0).Select(q => q.wartosc).ToList();
            }
            catch { }
        }

        

    }
}
