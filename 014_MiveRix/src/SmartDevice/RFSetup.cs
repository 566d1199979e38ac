/*
 * The constructor builds the controls, sets their localized texts and fills the address and port
 * from the settings file. The auto-send box comes from the Decode form's current flag. Any
 * exception there is shown in a message box and the form stays as far as it got. On Close, the IP
 * is checked first and then the port. Each must be non-blank after trimming. A failure shows a
 * localized message and keeps the screen open.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace MiveRix.SmartDevice
{
    /// <summary>
    /// RF settings screen of the scan demo: the host address and TCP port that decoded data is
    /// sent to (the 'ScanDemo' section of DemoRfSettings.exm) and the automatic send flag.
    /// Close saves them, hands them to the Decode form and returns to it.
    /// </summary>
    public class RFSetup : Startup.BaseForm
    {
        const string RfSection = "ConfigDoc/Section[@name='ScanDemo']";

        private System.Windows.Forms.MenuItem mnuitmRFClose;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.Label lblTCPPort;
        private System.Windows.Forms.TextBox txtTCPPort;
        private System.Windows.Forms.CheckBox chkAutoSend;

        /// <summary>
        /// The close item goes into mnuBase, after the File menu that BaseForm has already put
        /// there.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuitmRFClose = new System.Windows.Forms.MenuItem();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.lblTCPPort = new System.Windows.Forms.Label();
            this.txtTCPPort = new System.Windows.Forms.TextBox();
            this.chkAutoSend = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.mnuBase.MenuItems.Add(this.mnuitmRFClose);
            this.mnuitmRFClose.Click += new System.EventHandler(this.mnuitmRFClose_Click);
            this.lblIPAddress.Location = new System.Drawing.Point(10, 35);
            this.lblIPAddress.Size = new System.Drawing.Size(200, 20);
            this.txtIPAddress.Location = new System.Drawing.Point(10, 55);
            this.txtIPAddress.Size = new System.Drawing.Size(200, 22);
            this.lblTCPPort.Location = new System.Drawing.Point(10, 85);
            this.lblTCPPort.Size = new System.Drawing.Size(200, 20);
            this.txtTCPPort.Location = new System.Drawing.Point(10, 105);
            this.txtTCPPort.Size = new System.Drawing.Size(200, 22);
            this.chkAutoSend.Location = new System.Drawing.Point(10, 135);
            this.chkAutoSend.Size = new System.Drawing.Size(200, 22);
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.lblTCPPort);
            this.Controls.Add(this.txtTCPPort);
            this.Controls.Add(this.chkAutoSend);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Name = "RFSetup";
            this.ResumeLayout(false);
        }

        public RFSetup()
        {
            try
            {
                InitializeComponent();
                GetResourceFileStrings();

                NameValueCollection rfSettings = Startup.Common.ReadSection(Common.ExmFileTypes.RfSettings, RfSection);
                // Get returns null for an absent key, which leaves the box empty, and the close
                // check then asks for a value.
                txtIPAddress.Text = rfSettings.Get("IPAddress");
                txtTCPPort.Text = rfSettings.Get("TCPPort");
                // The auto-send flag is read from the Decode form, not from the settings file.
                chkAutoSend.Checked = Startup.frmDecode.RF_AutoSend;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void GetResourceFileStrings()
        {
            lblIPAddress.Text = Startup.Locale.GetResourceFileString("RFSetup_lblIPAddress");
            lblTCPPort.Text = Startup.Locale.GetResourceFileString("RFSetup_lblTCPPort");
            chkAutoSend.Text = Startup.Locale.GetResourceFileString("RFSetup_chkAutoSend");
            mnuitmRFClose.Text = Startup.Locale.GetResourceFileString("RFSetup_mnuitmRFClose");
        }

        private void mnuitmRFClose_Click(object sender, EventArgs e)
        {
            string missing = null;
            // Whitespace counts as blank, and if both fields are blank only the IP message
            // appears.
            if (txtIPAddress.Text.Trim().Length == 0)
            {
                missing = "RFSetup_MissingRFIP";
            }
            else if (txtTCPPort.Text.Trim().Length == 0)
            {
                missing = "RFSetup_MissingRFPort";
            }
            if (missing != null)
            {
                // The message text comes from the key chosen above and the caption from
                // RFSetup_RFConfigError.
                MessageBox.Show(Startup.Locale.GetResourceFileString(missing), Startup.Locale.GetResourceFileString("RFSetup_RFConfigError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            Startup.Common.WriteSetting(Common.ExmFileTypes.RfSettings, RfSection + "/Key[@id='IPAddress']", txtIPAddress.Text.Trim());
            Startup.Common.WriteSetting(Common.ExmFileTypes.RfSettings, RfSection + "/Key[@id='TCPPort']", txtTCPPort.Text.Trim());
            Startup.frmDecode.RF_IP_Address = txtIPAddress.Text.Trim();
            Startup.frmDecode.RF_TCP_Port = txtTCPPort.Text.Trim();
            // The auto-send flag is passed only to the Decode form; nothing here writes it to the
            // file.
            Startup.frmDecode.RF_AutoSend = chkAutoSend.Checked;

            Startup.Common.DisplayForm(Common.ApplicationForm.Decode);
        }
    }
}
