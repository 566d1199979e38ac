/*
 * A full-screen form that asks how many labels to print for one product and sends the request
 * through Print.PrintBluetooth. The caller fills ProductName, Barcode, the price, the three extra
 * fields and Quantity before showing the form. Load puts these on screen and ties the on-screen
 * keyboard's Enter to the print action, so both Enter and the printer icon print. Escape, or the
 * scanner's escape result, closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace raldanex
{
	public class printQty : System.Windows.Forms.Form
	{
        public String ProductName, Barcode, cena, pole1, pole2, pole3;
        public int Quantity;


        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbTytul;
        private CheckablePictureBox pcBack;
        public System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbTyp;
        private myTextBox tbIle;
        private CheckablePictureBox pcPrinter;
        private keyboard esKeyboard1;
        public myLabel lbErrorMsg;
		private System.ComponentModel.IContainer components = null;

		public printQty()
		{
            system.ClearMessages(this);
			// The scaling, colouring and label-loading calls run after InitializeComponent, so the
			// controls they reach through the form already exist.
			InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            lbErrorMsg.ForeColor = new Grid.def.ColorCompliedOverflow().back;
		}

        private void pcBack_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void tbNazwa_GotFocus(object sender, System.EventArgs e)
        {
            esKeyboard1.inputText = tbIle;
        }

        private void pcPrinter_Click_1(object sender, System.EventArgs e)
        {
            lbErrorMsg.Text = "";
            Print dk = new Print(ProductName, Barcode, cena, pole1, pole2, pole3, Main.m);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            Int32 ile = 1;
            // Any text that is not a valid integer, such as empty text or a value beyond the Int32
            // range, falls back to 1, while "0" passes through as 0.
            try { ile = Convert.ToInt32(tbIle.Text); } catch { ile = 1; };
            dk.pQ = this;
            dk.PrintBluetooth(ile);
            lbErrorMsg.Refresh();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void printQty_Load(object sender, System.EventArgs e)
        {
            lbTytul.Text = ProductName;
            esKeyboard1.EnterPress = new keyboard.DEnterPress(Enter);
            // Replaces the designer's placeholder text with the caller's Quantity.
            tbIle.Text = Quantity.ToString();
            tbIle.Focus();
        }

        private void Enter()
        {
            pcPrinter_Click_1(null, null);
        }

        /// <summary>
        /// KeyPreview is set, so this handler sees keys before the focused text box does.
        /// </summary>
        private void Dokument_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Laser.ScanerResult scanerResult = Laser.IfScanerReading(e.KeyValue, false);

            if (e.KeyCode == Keys.Escape || scanerResult == Laser.ScanerResult.esc)
            {
                pcBack_Click(null, null);
            }
        }

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(printQty));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTytul = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbTyp = new System.Windows.Forms.Label();
            this.esKeyboard1 = new raldanex.keyboard();
            this.lbErrorMsg = new raldanex.myLabel(this.components);
            this.tbIle = new raldanex.myTextBox();
            this.pcPrinter = new raldanex.CheckablePictureBox();
            this.pcBack = new raldanex.CheckablePictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel1.Controls.Add(this.pcPrinter);
            this.panel1.Controls.Add(this.pcBack);
            this.panel1.Controls.Add(this.lbTytul);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 40);
            // 
            // lbTytul
            // 
            this.lbTytul.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbTytul.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lbTytul.ForeColor = System.Drawing.Color.White;
            this.lbTytul.Location = new System.Drawing.Point(40, 10);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(171, 20);
            this.lbTytul.Tag = "";
            this.lbTytul.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(112)))), ((int)(((byte)(154)))));
            this.panel2.Controls.Add(this.lbErrorMsg);
            this.panel2.Controls.Add(this.tbIle);
            this.panel2.Controls.Add(this.lbTyp);
            this.panel2.Location = new System.Drawing.Point(0, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 116);
            // 
            // lbTyp
            // 
            this.lbTyp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTyp.ForeColor = System.Drawing.Color.White;
            this.lbTyp.Location = new System.Drawing.Point(5, 45);
            this.lbTyp.Name = "lbTyp";
            this.lbTyp.Size = new System.Drawing.Size(122, 20);
            this.lbTyp.Tag = "lbQty";
            this.lbTyp.Text = "Ile drukowac metek:";
            // 
            // esKeyboard1
            // 
            this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
            this.esKeyboard1.Name = "esKeyboard1";
            this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
            this.esKeyboard1.TabIndex = 9;
            // 
            // lbErrorMsg
            // 
            this.lbErrorMsg.Location = new System.Drawing.Point(14, 77);
            this.lbErrorMsg.Name = "lbErrorMsg";
            this.lbErrorMsg.Size = new System.Drawing.Size(212, 20);
            this.lbErrorMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbIle
            // 
            this.tbIle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbIle.myOnlyDigit = true;
            this.tbIle.myUpper = false;
            this.tbIle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.tbIle.Location = new System.Drawing.Point(133, 43);
            this.tbIle.Name = "tbIle";
            this.tbIle.Size = new System.Drawing.Size(62, 20);
            this.tbIle.TabIndex = 24;
            this.tbIle.Text = "y";
            this.tbIle.GotFocus += new System.EventHandler(this.tbNazwa_GotFocus);
            // 
            // pcPrinter
            // 
            this.pcPrinter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pcPrinter.Image = ((System.Drawing.Image)(resources.GetObject("pcPrinter.Image")));
            this.pcPrinter.Location = new System.Drawing.Point(206, 2);
            this.pcPrinter.Name = "pcPrinter";
            this.pcPrinter.Size = new System.Drawing.Size(32, 32);
            this.pcPrinter.Click += new System.EventHandler(this.pcPrinter_Click_1);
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
            // printQty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.esKeyboard1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "printQty";
            this.Tag = "QtyLabels";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.printQty_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dokument_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
