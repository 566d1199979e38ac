/*
 * Defines the symbology settings form that the shared Common object shows and disposes. The
 * constructor builds the controls and, on WinCE or Unix platform IDs, points the configurator
 * control at the application's EXM configuration file. Closing from the menu saves the control's
 * settings, tells the Decode form to apply them, and asks Common.DisplayForm to switch back to
 * Decode. That call then disposes this form through CloseForm, and Dispose saves and applies the
 * settings a second time. Errors at each step appear in a message box and are not rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using MiveRix.SmartDevice;

namespace MiveRix.SmartDevice
{
    /// <summary>
    /// Startup.BaseForm supplies the mnuBase menu, to which InitializeComponent adds the Close
    /// item.
    /// </summary>
    public class Symbology : Startup.BaseForm
    {
        // Designer Variables
        private System.Windows.Forms.MenuItem mnuitmClose;
        private System.ComponentModel.IContainer components;
        private MiveRix.Embedded.Decoding.SymbologyConfiguratorUserControl
                ctlSymbologyConfigurator;


        /// <summary>
        /// Sets up the configurator control with an empty ExmFilePathName. The constructor fills it
        /// in afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuitmClose = new System.Windows.Forms.MenuItem();
            this.ctlSymbologyConfigurator = new MiveRix.Embedded.Decoding.SymbologyConfiguratorUserControl();
            this.SuspendLayout();
            // 
            // mnuBase
            // 
            this.mnuBase.MenuItems.Add(this.mnuitmClose);
            // 
            // mnuitmClose
            // 
            this.mnuitmClose.Text = "Close";
            this.mnuitmClose.Click += new System.EventHandler(this.mnuitmClose_Click);
            // 
            // ctlSymbologyConfigurator
            // 
            this.ctlSymbologyConfigurator.ExmFilePathName = "";
            this.ctlSymbologyConfigurator.Location = new System.Drawing.Point(10, 35);
            this.ctlSymbologyConfigurator.Name = "ctlSymbologyConfigurator";
            this.ctlSymbologyConfigurator.Size = new System.Drawing.Size(220, 224);
            this.ctlSymbologyConfigurator.TabIndex = 2;
            // 
            // Symbology
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.ControlBox = false;
            this.Controls.Add(this.ctlSymbologyConfigurator);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Name = "Symbology";
            this.Load += new System.EventHandler(this.Symbology_Load);
            this.Controls.SetChildIndex(this.ctlSymbologyConfigurator, 0);
            this.ResumeLayout(false);

        }


        #region Constructor, Destructor, and Dispose
        //---------------------------------------------------------------------
        // Method:  Symbology Constructor
        // Purpose: This method initializes the form
        //---------------------------------------------------------------------
        public Symbology()
        {
            try
            {
                // This must run first, because it creates ctlSymbologyConfigurator, which the next
                // step assigns to.
                InitializeComponent();

                // Set the path to the EXM used by DLR for Windows CE
                if (Environment.OSVersion.Platform == PlatformID.WinCE || Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // On any other platform ID, the path stays as the empty string set by the
                    // designer code.
                    ctlSymbologyConfigurator.ExmFilePathName = Startup.Common.AppConfigExm;
                }
            }
            catch (Exception ex)
            {
                // Construction errors are only reported, so the caller still gets a form, which
                // may be partly initialised.
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //---------------------------------------------------------------------
        // Method:  Dispose Destructor
        // Purpose: This method disposes of form resources
        //---------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The components container is disposed only on an explicit dispose with a non-null
                // container. The save and apply steps below run whatever the value of disposing.
                if (disposing && (components != null))
                {
                    components.Dispose();

                    ReleaseResources();
                }

                // Save symbology settings
                this.ctlSymbologyConfigurator.PersistSymbologySettings();

                // Update the Decode form to use the new symbology settings
                Startup.frmDecode.ApplySymbologySettings();

                // base.Dispose is reached only if saving and applying succeed. An exception shows
                // a message and skips the base disposal.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //---------------------------------------------------------------------
        // Method:  ReleaseResources
        // Purpose: This method unloads resources.
        //---------------------------------------------------------------------
        private void ReleaseResources()
        {
        }
        #endregion

        #region Form Event Handlers
        //---------------------------------------------------------------------
        // Method:  Symbology_Load
        // Purpose:  This method gets called when the form gets loaded.
        //---------------------------------------------------------------------
        private void Symbology_Load(object sender, EventArgs e)
        {
            try
            {
                GetResourceFileStrings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Menu Event Handlers
        //---------------------------------------------------------------------
        // Method:  mnuitmClose_Click
        // Purpose: This method closes the symbology form.
        //---------------------------------------------------------------------
        private void mnuitmClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Save symbology settings
                this.ctlSymbologyConfigurator.PersistSymbologySettings();

                // Update the Decode form to use the new symbology settings
                Startup.frmDecode.ApplySymbologySettings();

                // DisplayForm acts only when Decode is not already active. It shows frmDecode and
                // then disposes this form through CloseForm.
                Startup.Common.DisplayForm(Common.ApplicationForm.Decode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #region Resource File Methods
        //---------------------------------------------------------------------
        // Method:  GetResourceFileStrings
        // Purpose: This method calls the locale object to retrieve all strings
        //          used within the form.
        //---------------------------------------------------------------------
        private void GetResourceFileStrings()
        {
            try
            {
                // The localised title replaces the form text at load time, and the resource string
                // replaces the designer's "Close" menu caption.
                this.Text = Startup.Common.ApplicationTitle;

                mnuitmClose.Text = Startup.Locale.GetResourceFileString("Symbology_mnuitmClose");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
    } //Symbology
} //MiveRix.SmartDevice
