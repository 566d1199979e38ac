/*
 * A settings dialog for the host address and TCP port that data is sent to, plus a flag for
 * whether sending is enabled. The fields start at built-in defaults and are mirrored into the two
 * text boxes, and the property setters keep field and text box in step. Text box edits reach the
 * fields only through the Close menu path, which validates both values, may ping the host, and
 * then commits them and sets DialogResult.OK. Esc or Cancel set DialogResult.Cancel without
 * committing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using MiveRix.Embedded.Utility;

namespace MiveRix.SmartDevice
{
	public class RFSetup : System.Windows.Forms.Form
	{
		string hostAddress = "192.168.1.102";
        /// <summary>
        /// When true, the ping check and its "Host Not Found" prompt are skipped on save. This
        /// field has only a setter.
        /// </summary>
        private bool bHideWarnings = false;
		int iqImagePort = 6001;
		bool bRFEnable = true;


		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemEsc;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox txtIPAddress;
		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.TextBox txtTCPImagePort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemClose;

		public RFSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			txtIPAddress.Text = hostAddress;
			txtTCPImagePort.Text = iqImagePort.ToString();			
		}


		public string IpAddress
		{
			get
			{
				return hostAddress;
			}
			set
			{
				hostAddress = value;
				txtIPAddress.Text = hostAddress;
			}
		}

		
		public int TCPPPort
		{
			get
			{
				return (iqImagePort);
			}
			set
			{
				iqImagePort = value;
				txtTCPImagePort.Text = (iqImagePort.ToString());
			}
		}

		public bool RFEnable
		{
			get
			{
				return (bRFEnable);
			}
			set
			{
				bRFEnable = value;
			}
		}

        public bool HideWarnings
        {
            set
            {
                bHideWarnings = value;
            }
        }

		/// <summary>
		/// These focus and key handlers are wired up but empty, so the text is checked only when
		/// Close is chosen.
		/// </summary>
		private void txtIPAddress_LostFocus(object sender, EventArgs e)
		{
		}

		private void txtIPAddress_GotFocus(object sender, EventArgs e)
		{
		}

		private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void txtTCPImagePort_GotFocus(object sender, EventArgs e)
		{
		}

		private void txtTCPImagePort_LostFocus(object sender, EventArgs e)
		{
		}

		private void txtTCPImagePort_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void menuItemClose_Click(object sender, EventArgs e)
		{
			bool bRet = true;

			// Answering No skips validation and commit and just closes. Validation failures below
			// return without closing, so the dialog stays open with the bad field selected.
			if(MessageBox.Show("Save Port Config?","Signature Capture Demo",MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				string sIPAddress = txtIPAddress.Text.Trim();
				string sPattern = @"^([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}$";
				Regex myReg = new Regex(sPattern);
				if(myReg.IsMatch(sIPAddress) == false)
				{
					MessageBox.Show("Invalid IP Address","Signature Capture Demo",MessageBoxButtons.OK, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
					txtIPAddress.Focus();
					txtIPAddress.SelectAll();
					return;
				}
				string sResult = txtTCPImagePort.Text.Trim();
				// Requires a standalone run of exactly four digits, so "6001" passes while "80"
				// and "60010" fail.
				sPattern = @"\b[0-9]{4}\b";
				myReg = new Regex(sPattern);
				if (myReg.IsMatch(sResult) == false)
				{
					MessageBox.Show("Invalid Port Number","Signature Capture Demo",MessageBoxButtons.OK, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
					txtTCPImagePort.Focus();
					txtTCPImagePort.SelectAll();
					return;
				}
				// Declining leaves sending disabled, which also skips the ping check below.
				if (bRFEnable == false)
				{
					if (MessageBox.Show("RFSend Not Enabled, Enable It Now?","RFSettings",MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						bRFEnable = true;
					}
				}
                if (bRFEnable == true && bHideWarnings == false)
                {
                    SocketCommunication objSocketCommunication = new SocketCommunication();
                    // The host is pinged a second time only if the first echo gets no reply. The
                    // save-anyway prompt appears only when both pings fail, and answering No
                    // cancels the save.
                    if (objSocketCommunication.PingAddress(sIPAddress) == 0)
                        if (objSocketCommunication.PingAddress(sIPAddress) == 0)
                            if (MessageBox.Show("Host Not Found, Save Anyway?", "RFSettings", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                DialogResult = DialogResult.Cancel;
                                bRet = false;
                            }
                }
                // Fields change only here, after the checks pass, so a cancelled save leaves the
                // previous address and port in place.
                if (bRet == true)
                {
                    hostAddress = sIPAddress;
                    iqImagePort = Convert.ToInt32(txtTCPImagePort.Text);
                    DialogResult = DialogResult.OK;
                }
			}
			Close();
		}

		private void menuItem1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();		
		}

		/// <summary>
		/// Hooked to the form and both text boxes, so Esc cancels from any of them, just like the
		/// Cancel menu item.
		/// </summary>
		private void RFSetup_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				menuItem1_Click(sender,new EventArgs());
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemEsc = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemClose = new System.Windows.Forms.MenuItem();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtTCPImagePort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemFile);
            this.mainMenu1.MenuItems.Add(this.menuItemClose);
            // 
            // menuItemFile
            // 
            this.menuItemFile.MenuItems.Add(this.menuItemEsc);
            this.menuItemFile.MenuItems.Add(this.menuItem2);
            this.menuItemFile.Text = "File";
            this.menuItemFile.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // menuItemEsc
            // 
            this.menuItemEsc.Text = "<Esc> Cancel";
            this.menuItemEsc.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItemClose
            // 
            this.menuItemClose.Text = "Close";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(49, 76);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(140, 23);
            this.txtIPAddress.TabIndex = 11;
            this.txtIPAddress.WordWrap = false;
            this.txtIPAddress.LostFocus += new System.EventHandler(this.txtIPAddress_LostFocus);
            this.txtIPAddress.GotFocus += new System.EventHandler(this.txtIPAddress_GotFocus);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            this.txtIPAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RFSetup_KeyDown);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblIPAddress.Location = new System.Drawing.Point(-1, 56);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(240, 17);
            this.lblIPAddress.Text = "IP Address:";
            this.lblIPAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTCPImagePort
            // 
            this.txtTCPImagePort.Location = new System.Drawing.Point(49, 128);
            this.txtTCPImagePort.Name = "txtTCPImagePort";
            this.txtTCPImagePort.Size = new System.Drawing.Size(140, 23);
            this.txtTCPImagePort.TabIndex = 16;
            this.txtTCPImagePort.WordWrap = false;
            this.txtTCPImagePort.LostFocus += new System.EventHandler(this.txtTCPImagePort_LostFocus);
            this.txtTCPImagePort.GotFocus += new System.EventHandler(this.txtTCPImagePort_GotFocus);
            this.txtTCPImagePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTCPImagePort_KeyPress);
            this.txtTCPImagePort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RFSetup_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(-1, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 17);
            this.label1.Text = "TCP Port:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RFSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 267);
            this.ControlBox = false;
            this.Controls.Add(this.txtTCPImagePort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblIPAddress);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "RFSetup";
            this.Text = "RFSetup";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RFSetup_KeyDown);
            this.ResumeLayout(false);

		}
		#endregion
    
    }
}
