/*
 * Shows a form where the user draws a signature, saves it as an image or vector file, reloads a
 * vector file, and sends a JPEG of it to a host over TCP. On construction the form copies the
 * pad's defaults into its fields and makes sure the two settings files exist beside the
 * executable. It then reads host, port and display flags from those files and starts a one-second
 * timer that keeps the overlay text showing the current date and time. Each setting is held twice,
 * as the value read at startup and as the current value. Checkbox and menu handlers update the
 * current value, and on closing any difference leads to a prompt to write both files back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using System.Collections.Specialized;
using System.Reflection;

using MiveRix.Embedded.Utility;
using MiveRix.Embedded.SignatureUserControl;
using MiveRix.SmartDevice;
using MiveRix.SmartDevice.Component;
using System.Resources;

namespace SignatureCapture
{
	public class SignatureCapture : Form
	{
		#region Constants

		const string ipsmDirectory = @"\Honeywell";
		/// <summary>
		/// XPath selectors for sections inside the settings files. The two demo sections are tried
		/// in order by ReadExmFiles, but WriteExmFiles writes host and port only to the first.
		/// </summary>
		const string SignatureCaptureDemoSection = "ConfigDoc/Section[@name='SignatureCapture']";
		const string ImageDemoSection = "ConfigDoc/Section[@name='ImageDemo']";
		const string configSection = "ConfigDoc/Section[@name='General']";
		/// <summary>
		/// Defaults used by the field initializers, so they stay in effect for any setting the
		/// files fail to supply.
		/// </summary>
		const string defaultHostAddress = "192.168.0.1";
		const int defaultImagePort = 6001;
		const bool defaultAutoSend = false;
		const bool defaultEnableSend = true;
		const bool defaultHideWarnings = false;
		const int defaultRetryCount = 0;
		const bool defaultPlaySounds = true;
		#endregion


		/// <summary>
		/// The numeric value doubles as the save dialog's FilterIndex minus one, and the member
		/// name is used directly as the file extension when the image name is built.
		/// </summary>
		private enum ImageTypes
		{
			jpg = 0,
			png = 1,
			bmp = 2,
		};

		#region Designer Members
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MainMenu AppMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemSaveImage;
		private System.Windows.Forms.MenuItem menuItemLoadVector;
		private System.Windows.Forms.MenuItem menuItemSaveVector;
		private System.Windows.Forms.MenuItem menuItemVector;
		private System.Windows.Forms.Label labelPenWidth;
		private System.Windows.Forms.NumericUpDown PenWidthUpDown;
		private System.Windows.Forms.Button ClearButton;
		private System.Windows.Forms.CheckBox HideSignatureLineCheckBox;
		private System.Windows.Forms.CheckBox HideOverlayCheckBox;
		private System.Windows.Forms.CheckBox SignPromptAlwaysVisibleCheck;
		private SignatureControl SigCtrl;
		private System.Windows.Forms.Timer TimeAndDateTimer;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemRFSettings;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemSendCurrent;
		#endregion

		#region Data Members
		/// <summary>
		/// Tick zero is a date no real clock reaches, so the first DisplayOverlayText call always
		/// sees a change and writes the overlay text.
		/// </summary>
		private DateTime lastDateTime = new DateTime(0);
		private ImageTypes lastImageFilter = ImageTypes.jpg;
		/// <summary>
		/// The base name is taken by cutting off the last four characters, which relies on this
		/// always ending in a dot and a three-letter extension.
		/// </summary>
		private string lastImageFilename = @"\Signature.jpg";
		private string lastVectorFilename = @"\Signature.vec";
		/// <summary>
		/// Replaced with full paths under the executable's folder by VerifyExmFilesExist; these
		/// values remain only if that method fails first.
		/// </summary>
		private string exmRfFileName = @"\Honeywell\DemoRfSettings.exm";
		private string exmFileName = "\\Honeywell\\IqImageDemo.exe.config.exm";
		/// <summary>
		/// One instance is reused for every ping and send.
		/// </summary>
		private SocketCommunication socket = new SocketCommunication();
		/// <summary>
		/// Each starting/current pair is compared in OnClosing; the starting copy is set only when
		/// the settings files are read, and the current copy follows the controls and dialogs.
		/// </summary>
		private String    startingHostAddress = defaultHostAddress;
		private String    hostAddress = defaultHostAddress;
		private Int32     startingImagePort = defaultImagePort;
		private Int32     imagePort = defaultImagePort;
		private Boolean startingEnableSend = defaultEnableSend;
		private Boolean bEnableSend = defaultEnableSend;
		private Boolean startingAutoSend = defaultAutoSend;
		private Boolean bAutoSend = defaultAutoSend;
		private Boolean startingHideWarnings = defaultHideWarnings;
		private Boolean bHideWarnings = defaultHideWarnings;
		private Int32 startingRetryCount = defaultRetryCount;
		private Int32 nRetryCount = defaultRetryCount;
		private Boolean startingPlaySounds = defaultPlaySounds;
		private Boolean bPlaySounds = defaultPlaySounds;
        private Boolean bStartingSigLineVisible = true;
        private Boolean bSigLineVisible = true;
		private Boolean bStartingShowOverlayText = true;
		private Boolean bShowOverlayText = true;
		private Boolean bStartingShowPromptAlways = true;
		private Boolean bShowPromptAlways = true;
		private Int32 nStartingPenWidth = 2;
		private Int32 nPenWidth = 2;
		#endregion

		#region Construction & Destruction

		/// <summary>
		/// Order matters here: InitializeComponent must create SigCtrl before its defaults are
		/// copied, and VerifyExmFilesExist must resolve the file paths before ReadExmFiles reads
		/// them. The final DisplayOverlayText replaces the designer's overlay text with the date
		/// before the timer starts.
		/// </summary>
		public SignatureCapture()
		{
			InitializeComponent();

			bSigLineVisible = SigCtrl.HorizLineVisible;
            // Setting Checked raises CheckStateChanged when the state changes, so the handlers run
            // and write the same value back into SigCtrl and the field.
            HideSignatureLineCheckBox.Checked = !bSigLineVisible;
			bShowOverlayText = SigCtrl.ShowOverlayText;
			HideOverlayCheckBox.Checked = !bShowOverlayText;
			bShowPromptAlways = SigCtrl.PromptShowAlways;
			SignPromptAlwaysVisibleCheck.Checked = SigCtrl.PromptShowAlways;
			nPenWidth  = SigCtrl.PenWidth;
			PenWidthUpDown.Value = nPenWidth;
			// A failure here only shows a warning, so construction carries on with whatever paths
			// were set.
			VerifyExmFilesExist();
			ReadExmFiles();
			DisplayOverlayText();
			TimeAndDateTimer.Enabled = true;
		}

		///--------------------------------------------------------------------
		///<summary>
		/// Clean up any resources being used.
		///</summary>
		///--------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not during finalization.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer-built layout and event wiring. Every control's KeyDown is routed to
		/// SignatureCapture_KeyDown, so Escape closes the form whichever control has focus. The pen
		/// width spinner is limited to 1 through 20.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureCapture));
			this.AppMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemSaveImage = new System.Windows.Forms.MenuItem();
			this.menuItemVector = new System.Windows.Forms.MenuItem();
			this.menuItemLoadVector = new System.Windows.Forms.MenuItem();
			this.menuItemSaveVector = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemSendCurrent = new System.Windows.Forms.MenuItem();
			this.menuItemRFSettings = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.labelPenWidth = new System.Windows.Forms.Label();
			this.PenWidthUpDown = new System.Windows.Forms.NumericUpDown();
			this.ClearButton = new System.Windows.Forms.Button();
			this.HideSignatureLineCheckBox = new System.Windows.Forms.CheckBox();
			this.HideOverlayCheckBox = new System.Windows.Forms.CheckBox();
			this.SignPromptAlwaysVisibleCheck = new System.Windows.Forms.CheckBox();
			this.TimeAndDateTimer = new System.Windows.Forms.Timer();
			this.SigCtrl = new SignatureControl();
			this.SuspendLayout();
			// 
			// AppMenu
			// 
			this.AppMenu.MenuItems.Add(this.menuItemFile);
			this.AppMenu.MenuItems.Add(this.menuItemHelp);
			// 
			// menuItemFile
			// 
			this.menuItemFile.MenuItems.Add(this.menuItemSaveImage);
			this.menuItemFile.MenuItems.Add(this.menuItemVector);
			this.menuItemFile.MenuItems.Add(this.menuItem3);
			this.menuItemFile.MenuItems.Add(this.menuItemSendCurrent);
			this.menuItemFile.MenuItems.Add(this.menuItemRFSettings);
			this.menuItemFile.MenuItems.Add(this.menuItem2);
			this.menuItemFile.MenuItems.Add(this.menuItemExit);
			this.menuItemFile.Text = "&File";
			this.menuItemFile.Popup += new System.EventHandler(this.OnFileMenu);
			// 
			// menuItemSaveImage
			// 
			this.menuItemSaveImage.Text = "&Save Image";
			this.menuItemSaveImage.Click += new System.EventHandler(this.OnSaveImage);
			// 
			// menuItemVector
			// 
			this.menuItemVector.MenuItems.Add(this.menuItemLoadVector);
			this.menuItemVector.MenuItems.Add(this.menuItemSaveVector);
			this.menuItemVector.Text = "&Vector";
			this.menuItemVector.Popup += new System.EventHandler(this.OnVectorMenu);
			// 
			// menuItemLoadVector
			// 
			this.menuItemLoadVector.Text = "&Load";
			this.menuItemLoadVector.Click += new System.EventHandler(this.OnLoadVector);
			// 
			// menuItemSaveVector
			// 
			this.menuItemSaveVector.Text = "&Save";
			this.menuItemSaveVector.Click += new System.EventHandler(this.OnSaveVector);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// menuItemSendCurrent
			// 
			this.menuItemSendCurrent.Text = "Send";
			this.menuItemSendCurrent.Click += new System.EventHandler(this.menuItemSendCurrent_Click);
			// 
			// menuItemRFSettings
			// 
			this.menuItemRFSettings.Text = "Port Config";
			this.menuItemRFSettings.Click += new System.EventHandler(this.menuItemRFSettings_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Text = "&Exit";
			this.menuItemExit.Click += new System.EventHandler(this.OnExit);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.MenuItems.Add(this.menuItemAbout);
			this.menuItemHelp.Text = "&Help";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Text = "&About";
			this.menuItemAbout.Click += new System.EventHandler(this.OnAbout);
			// 
			// labelPenWidth
			// 
			this.labelPenWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.labelPenWidth.Location = new System.Drawing.Point(1, 177);
			this.labelPenWidth.Name = "labelPenWidth";
			this.labelPenWidth.Size = new System.Drawing.Size(61, 20);
			this.labelPenWidth.Text = "Pen Width";
			// 
			// PenWidthUpDown
			// 
			this.PenWidthUpDown.Location = new System.Drawing.Point(67, 176);
			this.PenWidthUpDown.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.PenWidthUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.PenWidthUpDown.Name = "PenWidthUpDown";
			this.PenWidthUpDown.Size = new System.Drawing.Size(48, 24);
			this.PenWidthUpDown.TabIndex = 2;
			this.PenWidthUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
			this.PenWidthUpDown.ValueChanged += new System.EventHandler(this.OnPenWidth);
			this.PenWidthUpDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(126, 177);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(111, 20);
			this.ClearButton.TabIndex = 3;
			this.ClearButton.Text = "Clear Signature";
			this.ClearButton.Click += new System.EventHandler(this.OnClear);
			this.ClearButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// HideSignatureLineCheckBox
			// 
			this.HideSignatureLineCheckBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.HideSignatureLineCheckBox.Location = new System.Drawing.Point(1, 204);
			this.HideSignatureLineCheckBox.Name = "HideSignatureLineCheckBox";
			this.HideSignatureLineCheckBox.Size = new System.Drawing.Size(179, 20);
			this.HideSignatureLineCheckBox.TabIndex = 4;
			this.HideSignatureLineCheckBox.Text = "Hide Signature Line";
			this.HideSignatureLineCheckBox.CheckStateChanged += new System.EventHandler(this.OnHideSignatureLine);
			this.HideSignatureLineCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// HideOverlayCheckBox
			// 
			this.HideOverlayCheckBox.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.HideOverlayCheckBox.Location = new System.Drawing.Point(1, 222);
			this.HideOverlayCheckBox.Name = "HideOverlayCheckBox";
			this.HideOverlayCheckBox.Size = new System.Drawing.Size(179, 20);
			this.HideOverlayCheckBox.TabIndex = 5;
			this.HideOverlayCheckBox.Text = "Hide Overlay Text";
			this.HideOverlayCheckBox.CheckStateChanged += new System.EventHandler(this.OnHideOverlayText);
			this.HideOverlayCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// SignPromptAlwaysVisibleCheck
			// 
			this.SignPromptAlwaysVisibleCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.SignPromptAlwaysVisibleCheck.Location = new System.Drawing.Point(1, 239);
			this.SignPromptAlwaysVisibleCheck.Name = "SignPromptAlwaysVisibleCheck";
			this.SignPromptAlwaysVisibleCheck.Size = new System.Drawing.Size(179, 20);
			this.SignPromptAlwaysVisibleCheck.TabIndex = 6;
			this.SignPromptAlwaysVisibleCheck.Text = "Sign Prompt Always Visible";
			this.SignPromptAlwaysVisibleCheck.CheckStateChanged += new System.EventHandler(this.OnSignPromptAlwaysVisible);
			this.SignPromptAlwaysVisibleCheck.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// TimeAndDateTimer
			// 
			this.TimeAndDateTimer.Interval = 1000;
			this.TimeAndDateTimer.Tick += new System.EventHandler(this.OnTimeAndDate);
			// 
			// SigCtrl
			// 
			this.SigCtrl.BackColor = System.Drawing.SystemColors.Info;
			this.SigCtrl.BorderColor = System.Drawing.Color.Black;
			this.SigCtrl.BorderWidth = 2;
			this.SigCtrl.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Italic);
			this.SigCtrl.HorizLineLocation = new System.Drawing.Point(-1, -1);
			this.SigCtrl.HorizLineSize = new System.Drawing.Size(-1, 2);
			this.SigCtrl.Location = new System.Drawing.Point(1, 28);
			this.SigCtrl.Name = "SigCtrl";
			this.SigCtrl.OverlayText = "Sign above the line";
			this.SigCtrl.PenColor = System.Drawing.Color.Black;
			this.SigCtrl.PromptFont = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.SigCtrl.PromptLocation = new System.Drawing.Point(-1, -1);
			this.SigCtrl.PromptShowAlways = true;
			this.SigCtrl.Size = new System.Drawing.Size(236, 142);
			this.SigCtrl.TabIndex = 0;
			this.SigCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			// 
			// SignatureCapture
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(238, 267);
			this.Controls.Add(this.SignPromptAlwaysVisibleCheck);
			this.Controls.Add(this.HideOverlayCheckBox);
			this.Controls.Add(this.HideSignatureLineCheckBox);
			this.Controls.Add(this.ClearButton);
			this.Controls.Add(this.PenWidthUpDown);
			this.Controls.Add(this.labelPenWidth);
			this.Controls.Add(this.SigCtrl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.AppMenu;
			this.MinimizeBox = false;
			this.Name = "SignatureCapture";
			this.Text = "Signature Capture";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SignatureCapture_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		private void LoadControlsFromMembers()
		{
            // Setting CheckState raises CheckStateChanged, so these assignments also push the values
            // into SigCtrl through the handlers.
            HideSignatureLineCheckBox.CheckState = (bSigLineVisible ? CheckState.Unchecked : CheckState.Checked);
			// The two Hide checkboxes store the inverse of their fields, while the prompt checkbox
			// stores its field directly.
			HideOverlayCheckBox.CheckState = (bShowOverlayText ? CheckState.Unchecked : CheckState.Checked);
			SignPromptAlwaysVisibleCheck.CheckState = (bShowPromptAlways ? CheckState.Checked : CheckState.Unchecked);
			// PenWidthUpDown throws if this value falls outside its 1 to 20 range; the caller's
			// try block catches that.
			PenWidthUpDown.Value = nPenWidth;
		}

		/// <summary>
		/// Builds a 12-hour clock string and rewrites the overlay only when the minute, hour or
		/// date differs from the last write, so the one-second timer changes the text about once a
		/// minute.
		/// </summary>
		private void DisplayOverlayText()
		{
			DateTime currentTime = DateTime.Now;
            if ((currentTime.TimeOfDay.Minutes != lastDateTime.TimeOfDay.Minutes) || (currentTime.TimeOfDay.Hours != lastDateTime.TimeOfDay.Hours) || (currentTime.Date != lastDateTime.Date))
            {
            	int hour = currentTime.TimeOfDay.Hours;
				string sAmPm = "AM";
				// Hour 0 becomes 12 AM, 12 stays 12 PM, and 13 becomes 1 PM.
				if( hour >= 12)
				{
					if( hour > 12)
						hour -= 12;
					sAmPm = "PM";
				}
				else if( hour == 0)
				{
					hour = 12;
				}
            	// The "d2" format pads minutes, so 9:05 is shown rather than 9:5.
            	SigCtrl.OverlayText = string.Format("Today is {0} {1}:{2} {3}", currentTime.Date.ToShortDateString(), hour.ToString(), currentTime.TimeOfDay.Minutes.ToString("d2"), sAmPm);
            	lastDateTime = currentTime;
            }
		}

		/// <summary>
		/// Shows a save dialog and stores the chosen name in lastVectorFilename or
		/// lastImageFilename, with the extension replaced to match the file type. Returns true only
		/// when a name was accepted.
		/// </summary>
		private bool GetSaveFilename(bool bSaveVector)
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			bool bSuccess = false;

			// set the initial path
			if(bSaveVector)
			{
				// do vector type file
				saveFileDialog.FileName = lastVectorFilename;
		        saveFileDialog.Filter = "Vector (*.vec)|*.vec";
		        saveFileDialog.FilterIndex = 1 ;
			}
			else
			{
				// do image type file
				saveFileDialog.FileName = new String(lastImageFilename.ToCharArray(), 0, lastImageFilename.Length-4);
		        saveFileDialog.Filter = "JPEG (*.jpg)|*.jpg|PNG (*.png)|*.png|Bitmap (*.bmp)|*.bmp";
		        // FilterIndex is 1-based, so jpg (0) selects the first filter entry.
		        saveFileDialog.FilterIndex = (int)lastImageFilter + (int)1 ;
			}

			// save the file
			bool bRetry = true;
			// The loop repeats only when the user answers No to the overwrite prompt. Yes keeps
			// the name, Cancel breaks out with failure, and leaving the dialog without OK ends a
			// first pass with failure.
			do
			{
				if(saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					bool bOverwrite = false;
					char[] chars = saveFileDialog.FileName.ToCharArray();

					// Scans backward for the last dot. If none is found before position 0, the
					// whole name is kept as the base.
					int index = saveFileDialog.FileName.Length - 1;
					while((index > 0) && (chars[index] != '.'))
						index--;

					String path = (index > 0 ? new String(chars, 0, index) : saveFileDialog.FileName);

					bSuccess = true;
					bRetry = true;
					if(bSaveVector)
					{
						// The stored name is updated before any overwrite prompt, so a repeated
						// dialog starts from the normalized name.
						lastVectorFilename = path + ".vec";
						if((saveFileDialog.FileName != lastVectorFilename) && File.Exists(lastVectorFilename))
						{
							bOverwrite = true;
						}
					}
					else
					{
						lastImageFilter = (ImageTypes)saveFileDialog.FilterIndex-1;
						// Formatting the enum gives its member name. Choosing "\sig.png" with the
						// JPEG filter yields base "\sig", filter jpg, and "\sig.jpg".
						lastImageFilename = string.Format("{0}.{1}", path, lastImageFilter);
						// The prompt appears only when the normalized name differs from what the
						// dialog returned and a file with that normalized name already exists.
						if((saveFileDialog.FileName != lastImageFilename) && File.Exists(lastImageFilename))
						{
							bOverwrite = true;
						}
					}

					if(bOverwrite)
					{
						DialogResult result = MessageBox.Show("File Already Exists, Overwrite?", "Save File Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						if(result != DialogResult.Yes)
						{
							bRetry = false;
							bSuccess = false;
							if(result == DialogResult.Cancel)
							{
								break;
							}
						}
					}
				}
			}
			while(!bRetry);

			return bSuccess;
		}

		/// <summary>
		/// Counts carriage returns plus one, so "a\r\nb" gives 2 and an empty string gives 1; a
		/// null string throws when its Length is read.
		/// </summary>
		private int GetNumberOfLines(string msg)
		{
			int lines = 1;
			for (int charIndex = 0; charIndex < msg.Length; ++charIndex)
			{
				if (msg[charIndex] == '\r')
				{
					lines++;
				}
			}
			return lines;
		}

		/// <summary>
		/// Loads host and port from the RF settings file, then the general flags from the main
		/// settings file, copying each value into both its starting and current fields.
		/// </summary>
		private void ReadExmFiles()
		{
			// get the RF Settings
			bool bSuccess = true;
			String section = SignatureCaptureDemoSection;
			int i = 0;
			ConfigurationManagerEXM configManagerExm = null;
			NameValueCollection nameValues = null;
			// Here bSuccess means "keep trying": it becomes false once a section is read. After a
			// failure the loop retries once with ImageDemoSection, so at most two attempts are
			// made, and if both fail host and port keep their defaults.
			do
			{
				try
				{
					// Read the RF Settings
					configManagerExm = new ConfigurationManagerEXM(exmRfFileName);
					nameValues = configManagerExm.ReadSection(section);
					// Get the RF Settings
					startingHostAddress = nameValues.Get("IPAddress");
					hostAddress = startingHostAddress;
					startingImagePort = Convert.ToInt32(nameValues.Get("TCPPort"));
					imagePort = startingImagePort;
					bSuccess = false;
				}
				catch
				{
					// try a different section
					section = ImageDemoSection;
				}
			}
			while(bSuccess && (i++ < 1));

            if (configManagerExm != null)
            {
                configManagerExm.Dispose();
            }

			// read the rest of the settings
			try
			{
				// Read the Settings for the entire Demo App
				configManagerExm = new ConfigurationManagerEXM(exmFileName);
				nameValues = configManagerExm.ReadSection(configSection);

				// Get the Autosend flag			
				startingAutoSend = (Convert.ToInt32(nameValues.Get("AutoSend")) != 0);
				bAutoSend = startingAutoSend;
				// Get the enables flag			
				startingEnableSend = (Convert.ToInt32(nameValues.Get("RFEnable")) != 0);
				bEnableSend = startingEnableSend;
				// Get the warnings flag			
				startingHideWarnings = (Convert.ToInt32(nameValues.Get("RFWarnings")) == 0);
				bHideWarnings = startingHideWarnings;
				// Get the retry count	
				startingRetryCount = Convert.ToInt32(nameValues.Get("RetryCount"));
				nRetryCount = startingRetryCount;
				// Get the sound enables flag			
				startingPlaySounds = (Convert.ToInt32(nameValues.Get("Sound")) != 0);
				bPlaySounds = startingPlaySounds;
				// Get the Sig Line Visible flag			
				bStartingSigLineVisible = (Convert.ToInt32(nameValues.Get("SignatureLine")) != 0);
                bSigLineVisible = bStartingSigLineVisible;
				// Get the Show Overlay Text flag
				bStartingShowOverlayText = (Convert.ToInt32(nameValues.Get("OverlayText")) != 0);
				bShowOverlayText = bStartingShowOverlayText;
				// Get the Show Prompt Always flag
				bStartingShowPromptAlways = (Convert.ToInt32(nameValues.Get("PromptAlways")) != 0);
				bShowPromptAlways = bStartingShowPromptAlways;
				// Get the Pen Width
				nStartingPenWidth = Convert.ToInt32(nameValues.Get("PenWidth"));
				nPenWidth = nStartingPenWidth;

				// Pushes the loaded values into the checkboxes and spinner, whose handlers apply
				// them to SigCtrl. An exception anywhere above skips this call and leaves later
				// fields at their earlier values.
				LoadControlsFromMembers();
			}
			catch
			{
			}
			if (configManagerExm != null)
			{
				configManagerExm.Dispose();
			}

			// This runs whether or not the read succeeded, so the Send item always reflects
			// bEnableSend.
			menuItemSendCurrent.Enabled = bEnableSend;
		}

		private void WriteExmFiles()
		{
			// Save the RF Settings
			ConfigurationManagerEXM exm = null;

			try
			{
				// write the exm RF Setting
				exm = new ConfigurationManagerEXM(exmRfFileName);
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", SignatureCaptureDemoSection, "IPAddress"), hostAddress);
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", SignatureCaptureDemoSection, "TCPPort"), imagePort.ToString());
			}
			catch(Exception)
			{
			}
            if (exm != null)
            {
                exm.Dispose();
            }

    		// write the exm

            try
			{
				// write the exm file
				exm = new ConfigurationManagerEXM(exmFileName);
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "AutoSend"), bAutoSend ? "1" : "0");
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "RFEnable"), bEnableSend ? "1" : "0");
				// Written inverted to match ReadExmFiles, where 0 means hide warnings.
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "RFWarnings"), bHideWarnings ? "0" : "1");
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "RetryCount"), nRetryCount.ToString());
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "Sound"), bPlaySounds ? "1" : "0");
                exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "SignatureLine"), bSigLineVisible ? "1" : "0");
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "OverlayText"), bShowOverlayText ? "1" : "0");
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "PromptAlways"), bShowPromptAlways ? "1" : "0");
				exm.WriteSetting(string.Format("{0}/Key[@id='{1}']", configSection, "PenWidth"), nPenWidth.ToString());

			}
			catch(Exception)
			{
			}
            if (exm != null)
            {
                exm.Dispose();
            }
		}


		private void VerifyExmFilesExist()
		{
			try
			{
				// verify the settings exm file exists
				string executingAssembly = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
				string assemblyPath = Path.GetDirectoryName(executingAssembly);

				string assemblyName = Assembly.GetExecutingAssembly().GetName().Name + ".exe.config.exm";
				// The settings file is named after the executable. A ".default" copy next to the
				// executable is copied over only when the file is missing, so user edits persist.
				// The IPSM folder is rooted at the executable's folder on this machine.
				string ipsmPath = Directory.CreateDirectory(Path.Combine(assemblyPath, ipsmDirectory.TrimStart('\\'))).FullName;
				exmFileName = Path.Combine(ipsmPath, assemblyName);
				if(!File.Exists(exmFileName))
					File.Copy(Path.Combine(assemblyPath, assemblyName + ".default"), exmFileName, true);

				// verify the RF Setting exm file exists
				exmRfFileName = Path.Combine(ipsmPath, "DemoRfSettings.exm");
				if(!File.Exists(exmRfFileName))
					File.Copy(Path.Combine(assemblyPath, "DemoRfSettings.exm.default"), exmRfFileName, true);
			}
			catch(Exception error)
			{
				System.Windows.Forms.MessageBox.Show(error.Message, Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		///--------------------------------------------------------------------
		///<summary>
		/// Called when application closing
		///</summary>
		///--------------------------------------------------------------------
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// check to see if the settings have changed
			if(	(startingHostAddress != hostAddress) ||
				(startingImagePort != imagePort) ||
				(startingAutoSend != bAutoSend) ||
				(startingEnableSend != bEnableSend) ||
				(startingHideWarnings != bHideWarnings) ||
				(startingRetryCount != nRetryCount) ||
				(startingPlaySounds != bPlaySounds) ||
                (bStartingSigLineVisible != bSigLineVisible) ||
				(bStartingShowOverlayText != bShowOverlayText) ||
				(nPenWidth != nStartingPenWidth) ||
				(bStartingShowPromptAlways != bShowPromptAlways)
				)
			{
				// Answering No discards the changes; the close is never cancelled here.
				if(MessageBox.Show("Save Setting Changes?", "Signature Capture Demo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					// save the changes
					WriteExmFiles();
				}
			}
		}

		///--------------------------------------------------------------------
		///<summary>
		/// The close menu item was selected
		///</summary>
		///--------------------------------------------------------------------
		private void OnExit(object sender, System.EventArgs e)
		{
			// close the form
			Close();
		}

		///--------------------------------------------------------------------
		///<summary>
		/// Key Down event handler
		/// this code was added to allow Esc key to exit app
		///</summary>
		///--------------------------------------------------------------------
		private void SignatureCapture_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Escape is handled; other keys pass through unchanged.
			if (e.KeyCode == Keys.Escape)  
			{
				// close the form
				Close();
			}
		}

		///--------------------------------------------------------------------
		///<summary>
		/// clear button was pressed
		///</summary>
		///--------------------------------------------------------------------
		private void OnClear(object sender, System.EventArgs e)
		{
			// clear the signature
			SigCtrl.Clear();
		}

		///--------------------------------------------------------------------
		///<summary>
		/// hide signature line checkbox state has changed
		///</summary>
		///--------------------------------------------------------------------
		private void OnHideSignatureLine(object sender, System.EventArgs e)
		{
            // The field is read back from SigCtrl after the assignment, so it holds what the
            // control actually kept.
            SigCtrl.HorizLineVisible = !HideSignatureLineCheckBox.Checked;
            bSigLineVisible = SigCtrl.HorizLineVisible;

			// force it to be redrawn
			Refresh();
		}

		///--------------------------------------------------------------------
		///<summary>
		/// hide overlay text checkbox state has changed
		///</summary>
		///--------------------------------------------------------------------
		private void OnHideOverlayText(object sender, System.EventArgs e)
		{
			// Unchecked means the overlay is shown.
			SigCtrl.ShowOverlayText = !HideOverlayCheckBox.Checked;
			bShowOverlayText = SigCtrl.ShowOverlayText;

			// force it to be redrawn
			Refresh();
		}

		///--------------------------------------------------------------------
		///<summary>
		/// sign prompt always visible checkbox state has changed
		///</summary>
		///--------------------------------------------------------------------
		private void OnSignPromptAlwaysVisible(object sender, System.EventArgs e)
		{
			// Unlike the two Hide boxes, this checkbox maps directly to the property.
			SigCtrl.PromptShowAlways = SignPromptAlwaysVisibleCheck.Checked;
			bShowPromptAlways = SigCtrl.PromptShowAlways;

			// force it to be redrawn
			Refresh();
		}

		private void OnPenWidth(object sender, System.EventArgs e)
		{
			// The spinner holds whole numbers in 1 to 20, so the conversion to int loses nothing.
			SigCtrl.PenWidth = decimal.ToInt32(PenWidthUpDown.Value);
			nPenWidth = SigCtrl.PenWidth;

			// force it to be redrawn
			Refresh();
		}

		///--------------------------------------------------------------------
		///<summary>
		/// Overlay text timer event handler
		///</summary>
		///--------------------------------------------------------------------
		private void OnTimeAndDate(object sender, System.EventArgs e)
		{
			// While the overlay is hidden its text is not refreshed; since lastDateTime is then
			// stale, the first tick after it is shown again rewrites it.
			if(SigCtrl.ShowOverlayText && (SigCtrl.OverlayText != ""))
			{
				// update the time and date
				DisplayOverlayText();
			}
		}

		private void OnSaveImage(object sender, System.EventArgs e)
		{
			// Saving is refused when SigCtrl reports the signature as invalid.
			if(SigCtrl.IsValid)
			{
				if(GetSaveFilename(false))
				{
					// save the image in box
					Int32 result = SigCtrl.SaveImage(lastImageFilename, (SignatureControl.ImgFormat)lastImageFilter, 80);
					// A nonzero result is treated as a failure code and shown to the user.
					if(result != 0)
					{
						string error = string.Format("Image Save Failed: {0}", result.ToString());
						MessageBox.Show(error, "Save Image Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				}
			}
			else
			{
				MessageBox.Show("Signature is Invalid", "Save Image Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Same flow as OnSaveImage, except that the vector control's failures arrive as exceptions
		/// rather than return codes.
		/// </summary>
		private void OnSaveVector(object sender, System.EventArgs e)
		{
			if(SigCtrl.IsValid)
			{
				if(GetSaveFilename(true))
				{
					// save the vector
					try
					{
						SigCtrl.SaveVector(lastVectorFilename);
					}
					catch(Exception error)
					{
						MessageBox.Show(error.Message, "Save Vector Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				}
			}
			else
			{
				MessageBox.Show("Signature is Invalid", "Save Vector Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		private void OnLoadVector(object sender, System.EventArgs e)
		{
			// load a vector file
			OpenFileDialog loadFileDialog = new OpenFileDialog();
			loadFileDialog.FileName = lastVectorFilename;
	        loadFileDialog.Filter = "Vector (*.vec)|*.vec";
	        loadFileDialog.FilterIndex = 1 ;
			if(loadFileDialog.ShowDialog() == DialogResult.OK)
			{
				char[] chars = loadFileDialog.FileName.ToCharArray();

				int index = loadFileDialog.FileName.Length - 1;
				while((index > 0) && (chars[index] != '.'))
					index--;

				// The chosen name always loses its extension and gets ".vec", so "\a\sig.txt"
				// loads "\a\sig.vec".
				String path = (index > 0 ? new String(chars, 0, index) : loadFileDialog.FileName);

				lastVectorFilename = path + ".vec";

				// load a vector file
				try
				{
					SigCtrl.LoadVector(lastVectorFilename);
				}
				catch(Exception error)
				{
					MessageBox.Show(error.Message, "Load Vector Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
			}
		}

		///--------------------------------------------------------------------
		///<summary>
		/// About item was selected
		///</summary>
		///--------------------------------------------------------------------
		private void OnAbout(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog is modal, so it can be disposed as soon as ShowDialog returns.
				AboutBox about = new AboutBox(System.Reflection.Assembly.GetExecutingAssembly(), true);
				about.ShowDialog();
				about.Dispose();
			}
			catch(Exception error)
			{
				MessageBox.Show(error.Message, "About IQ Image", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
		}

		///--------------------------------------------------------------------
		///<summary>
		/// file menu popup event handler
		///</summary>
		///--------------------------------------------------------------------
		private void OnFileMenu(object sender, System.EventArgs e)
		{
			// Enable states are recomputed each time the menu opens, so they follow the current
			// signature and send setting.
			menuItemSaveImage.Enabled   = SigCtrl.IsValid;
			menuItemSendCurrent.Enabled = bEnableSend;
		}

		///--------------------------------------------------------------------
		///<summary>
		/// vector menu popup event handler
		///</summary>
		///--------------------------------------------------------------------
		private void OnVectorMenu(object sender, System.EventArgs e)
		{
			menuItemSaveVector.Enabled = SigCtrl.IsValid;
		}

		///--------------------------------------------------------------------
		///<summary>
		/// RF Setup item was selected
		///</summary>
		///--------------------------------------------------------------------
		private void menuItemRFSettings_Click(object sender, System.EventArgs e)
		{
			// get the RF Settings
			RFSetup rfsetup = new RFSetup();
			// HideWarnings is passed in but not copied back; only address, port and the enable
			// flag are taken from the dialog on OK.
			rfsetup.IpAddress  = hostAddress;
			rfsetup.TCPPPort   = imagePort;
			rfsetup.RFEnable   = bEnableSend;
			rfsetup.HideWarnings = bHideWarnings;
			if(rfsetup.ShowDialog() == DialogResult.OK)
			{
    			hostAddress = rfsetup.IpAddress;
    			imagePort = rfsetup.TCPPPort;
				bEnableSend = rfsetup.RFEnable;
				menuItemSendCurrent.Enabled = bEnableSend;
			}
			// Disposed whether the dialog was accepted or not.
			rfsetup.Dispose();
		}

		/// <summary>
		/// Saves the signature as a temporary JPEG at quality 100, reads it into memory, and sends
		/// it to hostAddress:imagePort. The temporary file is deleted afterward.
		/// </summary>
		private void menuItemSendCurrent_Click(object sender, System.EventArgs e)
		{
			// define the file name
			String fileName = Path.Combine(Path.GetTempPath(), "SigCtrlTmp.jpg");

			bool bFileExists = false;
			// Returns before touching any file when sending is disabled.
			if(bEnableSend == false)
			{
				return;
			}

			try
			{
				// save the signature control image as a temporary file
				if(SigCtrl.SaveImage(fileName, SignatureControl.ImgFormat.jpg, 100) == 0)
				{
					bFileExists = true;
				}

				// was the temporary file saved successfully?
				if(bFileExists)
				{
					// first verify that there is a device with this ip address
					if(bHideWarnings || (socket.PingAddress(hostAddress) == 1) || (socket.PingAddress(hostAddress) == 1))
					{
						// read the entire file into one blob of data
						FileInfo fileInfo = new FileInfo(fileName);
						byte[] rgData = new byte[fileInfo.Length];
						FileStream fileStream = new System.IO.FileStream(fileName, FileMode.Open);
						// The whole file is read with one Read call into a buffer sized from
						// FileInfo.Length.
						fileStream.Read(rgData, 0, (int)fileInfo.Length);
						fileStream.Close();

						// off it goes on a wing and a prayer
						bool bSuccess = false;
						// Makes up to nRetryCount + 1 attempts, so a RetryCount of 2 allows three
						// sends, stopping at the first that returns 1.
						for(int i = 0; (i <= nRetryCount) && !bSuccess; i++)
						{
							bSuccess = (socket.SendImgViaSocket(rgData, (int)fileInfo.Length, hostAddress, imagePort) == 1) ? true : false;
						}

						// did it work?
						if(!bSuccess)
						{
							MessageBox.Show("Send Signature Image Failed");
						}
					}
					else
					{
						MessageBox.Show("Host Not Found, Check RF Settings");
					}
				}
			}
			catch(System.Net.Sockets.SocketException socketException)
			{
				MessageBox.Show(string.Format("Transfer Exception: {0}", socketException.Message));
			}
			catch(Exception exception)
		    {
				MessageBox.Show(string.Format("General Exception: {0}", exception.Message));
		    }
			finally
			{
				// Deletes the file only if this call created it; the finally block runs on every
				// path after the save attempt.
				if(bFileExists)
				{
					// delete the temporary file
					File.Delete(fileName);
				}
			}
		}
	}
}
