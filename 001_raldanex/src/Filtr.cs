/*
 * Collects a filter string from the user and hands it back through the public filtr field when the
 * form closes. The text can be typed through the on-screen keyboard control bound to the text box,
 * or filled in by GetEan. Filtruj, the keyboard's Enter and Escape all close the form. Only
 * Filtruj and Enter store the trimmed text, while Escape stores an empty string. The two star
 * labels flip static flags on Grid.ListEngine and recolour themselves, so their state is shared
 * with other code and outlives this form.
 */
using System;
using System.Windows.Forms;
using Grid;

namespace raldanex
{
	public class Filtr : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private keyboard esKeyboard1;
		private System.Windows.Forms.Panel btFiltruj;
		private System.Windows.Forms.Label klFiltruj;
		private myTextBox tbFiltr;
		private System.Windows.Forms.Panel panel2;
		private CheckablePictureBox pcBack;
		private pLabel lbRightStar;
		private pLabel lbLeftStar;
	
		/// <summary>
		/// Stays null until Filtruj, Enter or Escape assigns it; the back image and a scanner
		/// escape close the form without touching it.
		/// </summary>
		public string filtr;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filtr));
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbRightStar = new pLabel();
			this.lbLeftStar = new pLabel();
			this.tbFiltr = new myTextBox();
			this.btFiltruj = new System.Windows.Forms.Panel();
			this.klFiltruj = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pcBack = new CheckablePictureBox();
			this.esKeyboard1 = new keyboard();
			this.panel1.SuspendLayout();
			this.btFiltruj.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcBack)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(96)), ((System.Byte)(165)));
			this.panel1.Controls.Add(this.lbRightStar);
			this.panel1.Controls.Add(this.lbLeftStar);
			this.panel1.Controls.Add(this.tbFiltr);
			this.panel1.Location = new System.Drawing.Point(0, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 46);
			// 
			// lbRightStar
			// 
			this.lbRightStar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lbRightStar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbRightStar.Location = new System.Drawing.Point(216, 17);
			this.lbRightStar.Name = "lbRightStar";
			this.lbRightStar.Size = new System.Drawing.Size(20, 20);
			this.lbRightStar.TabIndex = 0;
			this.lbRightStar.Text1 = "*";
			this.lbRightStar.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lbRightStar.Click += new System.EventHandler(lbRightStar_Click);
			// 
			// lbLeftStar
			// 
			this.lbLeftStar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lbLeftStar.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbLeftStar.Location = new System.Drawing.Point(3, 17);
			this.lbLeftStar.Name = "lbLeftStar";
			this.lbLeftStar.Size = new System.Drawing.Size(20, 20);
			this.lbLeftStar.TabIndex = 1;
			this.lbLeftStar.Text1 = "*";
			this.lbLeftStar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbLeftStar.Click += new System.EventHandler(lbLeftStar_Click);
			// 
			// tbFiltr
			// 
			this.tbFiltr.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tbFiltr.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular);
			this.tbFiltr.Location = new System.Drawing.Point(22, 13);
			this.tbFiltr.Name = "tbFiltr";
			this.tbFiltr.Size = new System.Drawing.Size(195, 20);
			this.tbFiltr.TabIndex = 0;
			// 
			// btFiltruj
			// 
			this.btFiltruj.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(9)), ((System.Byte)(96)), ((System.Byte)(165)));
			this.btFiltruj.Controls.Add(this.klFiltruj);
			this.btFiltruj.Location = new System.Drawing.Point(0, 90);
			this.btFiltruj.Name = "btFiltruj";
			this.btFiltruj.Size = new System.Drawing.Size(240, 66);
			this.btFiltruj.Click += new System.EventHandler(btFiltruj_Click);
			// 
			// klFiltruj
			// 
			this.klFiltruj.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.klFiltruj.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
			this.klFiltruj.ForeColor = System.Drawing.Color.White;
			this.klFiltruj.Location = new System.Drawing.Point(90, 21);
			this.klFiltruj.Name = "klFiltruj";
			this.klFiltruj.Size = new System.Drawing.Size(60, 20);
			this.klFiltruj.Tag = "btFiltr";
			this.klFiltruj.Text = "Filtruj";
			this.klFiltruj.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.klFiltruj.Click += new System.EventHandler(btFiltruj_Click);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(86)), ((System.Byte)(112)), ((System.Byte)(154)));
			this.panel2.Controls.Add(this.pcBack);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 40);
			// 
			// pcBack
			// 
			this.pcBack.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.pcBack.Image = ((System.Drawing.Image)(resources.GetObject("pcBack.Image")));
			this.pcBack.Location = new System.Drawing.Point(2, 2);
			this.pcBack.Name = "pcBack";
			this.pcBack.Size = new System.Drawing.Size(32, 32);
			this.pcBack.Click += new System.EventHandler(this.pcBack_Click_1);
			// 
			// esKeyboard1
			// 
			this.esKeyboard1.Location = new System.Drawing.Point(0, 158);
			this.esKeyboard1.Name = "esKeyboard1";
			this.esKeyboard1.Size = new System.Drawing.Size(240, 162);
			this.esKeyboard1.TabIndex = 3;
			// 
			// Filtr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Gray;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.btFiltruj);
			this.Controls.Add(this.esKeyboard1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "Filtr";
			this.Tag = "Filtr";
			this.Text = "Filtr";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Filtr_KeyDown);
			this.panel1.ResumeLayout(false);
			this.btFiltruj.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pcBack)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
	
		public Filtr()
		{
			//
			// Required for Windows Form Designer support
			//
			raldanex.system.ClearMessages(this);
			InitializeComponent();
			raldanex.system.ScaleUp(false, this);

			raldanex.system.MakeColor(this);
			Grid.multilangwich.LoadLabels(this);
			// Keys pressed on the on-screen keyboard are written into tbFiltr.
			esKeyboard1.inputText = tbFiltr;
			this.tbFiltr.Focus();
			raldanex.Laser.EnableLaser(this, 4, true);
			

			esKeyboard1.EnterPress =  new raldanex.keyboard.DEnterPress(EnterKey);
            // Star colours start from the shared static flags, so they show the state left by
            // earlier use.
            if (Grid.ListEngine.leftStar == true)
            {
                this.lbLeftStar.ForeColor = Grid.def.colorFore;
            }
            else
            {
                this.lbLeftStar.ForeColor = Grid.def.colorNotEnabled;
            }

            if (Grid.ListEngine.rightStar == true)
            {
                this.lbRightStar.ForeColor = Grid.def.colorFore;
            }
            else
            {
                this.lbRightStar.ForeColor = Grid.def.colorNotEnabled;
            }
		}
	
		public void GetEan(string ean)
		{	
			raldanex.system.Sound("true.wav");
			this.tbFiltr.Text = ean;
		}

		private void btFiltruj_Click(object sender, System.EventArgs e)
		{
			raldanex.system.Sound("klawisz.wav");
			// Surrounding spaces are dropped, so "  590 " becomes "590".
			this.filtr = this.tbFiltr.Text.Trim();
			this.Close();
		}

		private void btAnuluj_Click(object sender, System.EventArgs e)
		{
			raldanex.system.Sound("klawisz.wav");
			this.filtr = "";
			this.Close();
		}

		private void EnterKey()
		{
			raldanex.system.Sound("klawisz.wav");
			btFiltruj_Click(null, null);
		}

		private void Filtr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
			Laser.ScanerResult res = raldanex.Laser.IfScanerReading(e.KeyValue, false);
			
			// For the Escape key both branches run: the form closes and then filtr is set to ""; a
			// scanner escape only closes the form.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape || res == Laser.ScanerResult.esc)
            {
				pcBack_Click_1(null, null);
			}
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                btAnuluj_Click(null, null);
            }
        }

		private void pcBack_Click_1(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lbLeftStar_Click(object sender, System.EventArgs e)
		{
			// The flag is static, so the toggle persists after the form closes.
			Grid.ListEngine.leftStar = !Grid.ListEngine.leftStar;
			
			if (Grid.ListEngine.leftStar == true)
			{
				lbLeftStar.ForeColor = Grid.def.colorFore;
			}
			else
			{
				lbLeftStar.ForeColor = Grid.def.colorNotEnabled;
			}
		}

		private void lbRightStar_Click(object sender, System.EventArgs e)
		{
			Grid.ListEngine.rightStar = !Grid.ListEngine.rightStar;
			
			if (Grid.ListEngine.rightStar == true)
			{
				lbRightStar.ForeColor = Grid.def.colorFore;
			}
			else
			{
				lbRightStar.ForeColor = Grid.def.colorNotEnabled;
			}
		}

	
	}
}
