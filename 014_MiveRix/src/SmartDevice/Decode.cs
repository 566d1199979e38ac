/*
 * A Windows Forms screen that drives a barcode decoder through a DecodeAssembly object, shows each
 * read in a text box, and can send it over TCP. Settings come from an XML settings file through
 * Startup.Common. The constructor reads the general and decode settings, Load creates and
 * configures the decoder, and the menu handlers write each toggle back with WriteSetting. A scan
 * starts from the PrintScreen trigger key in manual mode, from oTimer in automatic mode, or from
 * oAimerTimer after the aimer has been lit. Each of these is answered by
 * oDecodeAssembly_DecodeEvent, which plays sounds, updates statistics and re-arms the automatic
 * timer. The scan mode, the KeyDown subscription and the LED state are shared by these paths, so
 * handlers that switch between them unsubscribe and resubscribe KeyDown and reset the LEDs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Net.Sockets;
using System.Net;
using System.Reflection;
using System.Threading;
using MiveRix.Embedded.Decoding;
using MiveRix.Embedded.Hardware;
using MiveRix.Embedded.Utility;
namespace MiveRix.SmartDevice
{
    /// <summary>
    /// Main decode form. It inherits mnuBase and mnuitmFile from Startup.BaseForm and adds its own
    /// Scan, Setup and Help menus, plus a hidden panel for editing the auto-scan delay.
    /// </summary>
    public class Decode : Startup.BaseForm
    {
        #region Enumerations
        /// <summary>
        /// Selects how scans are started. In Automatic, oTimer starts a scan after each result; in
        /// Manual, the trigger key starts one.
        /// </summary>
        public enum ScanModeType
        {
            /// <summary>
            /// Set when the AutoScan setting reads "true". The ScanMode setter then sets an
            /// unlimited scan timeout and enables oTimer.
            /// </summary>
            Automatic,
            /// <summary>
            /// The trigger key starts each scan, and the timeout read from the settings file
            /// applies.
            /// </summary>
            Manual
        }
        #endregion
        #region Member Declarations
        // Control declarations.
        private System.Windows.Forms.MenuItem mnuitmScan;
        /// <summary>
        /// Its check mark mirrors the scan mode and is written to the AutoScan setting by the
        /// ScanMode setter.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuitmScanAutomatic;
        /// <summary>
        /// Toggled by its click handler. While it is checked, a successful read immediately starts
        /// the next scan if the trigger is still held. It is disabled in automatic mode.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuitmScanContinuous;
        private System.Windows.Forms.MenuItem mnuitmSetup;
        private System.Windows.Forms.MenuItem mnuitmSeparator3;
        private System.Windows.Forms.MenuItem mnuitmSetupSymbology;
        private System.Windows.Forms.MenuItem mnuitmHelp;
        private System.Windows.Forms.MenuItem mnuitmHelpAbout;
        private System.Windows.Forms.MenuItem mnuitmSeparator1;
        private System.Windows.Forms.MenuItem mnuitmFileClear;
        /// <summary>
        /// Read-only display for decoded data, statistics and error text. Its KeyPress handler
        /// swallows all typed characters.
        /// </summary>
        private System.Windows.Forms.TextBox txtBarcodeData;
        private System.Windows.Forms.MenuItem mnuitmSetupViewStatistics;
        /// <summary>
        /// Opens pnlAutoScanDelayConfig, where the delay between automatic scans is edited in
        /// seconds.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuitmSetupAutoScanDelay;
        private System.Windows.Forms.MenuItem mnuitmSetupRF;
        /// <summary>
        /// Overlay panel for the auto-scan delay. While it is visible, the menus and the trigger
        /// key handlers are disabled by SetAutoScanDelayControlState.
        /// </summary>
        private System.Windows.Forms.Panel pnlAutoScanDelayConfig;
        private System.Windows.Forms.Panel pnlAutoScanDelayHeader;
        private System.Windows.Forms.Panel pnlAutoScanDelayLine;
        private System.Windows.Forms.PictureBox picAutoScanDelaySave;
        private System.Windows.Forms.PictureBox picAutoScanDelayCancel;
        private System.Windows.Forms.Label lblAutoScanDelay;
        private System.Windows.Forms.Panel pnlAutoScanDelaySetting;
        /// <summary>
        /// Delay in whole seconds, from 0 to 120. It is converted to milliseconds by
        /// SetAutoScanDelay.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nupdnSeconds;
        private System.Windows.Forms.Label lblSeconds;
        private System.Windows.Forms.MenuItem mnuitmSeparator2;
        private System.Windows.Forms.MenuItem mnuitmFileRestoreDefaults;
        private System.Windows.Forms.MenuItem mnuitmFileWriteConfigLog;
        private System.Windows.Forms.MenuItem mnuitmSoundOptions;
        private System.Windows.Forms.MenuItem mnuitmSetupSound;
        private System.Windows.Forms.MenuItem mnuitmSetupWaveFiles;
        private System.Windows.Forms.MenuItem menuItemGoodRead;
        private System.Windows.Forms.MenuItem menuItemNoDecode;
        private System.Windows.Forms.OpenFileDialog openWaveFileDlg;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItemDefaultSounds;
        private System.Windows.Forms.MenuItem mnuitmSeparator4;
        /// <summary>
        /// Toggles m_RF_AutoSend and persists it. When it is checked, each successful read is
        /// passed to TransmitRFData.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuitmFileAutoSend;
        /// <summary>
        /// When it is checked, a successful read pulses the vibrator for 100 ms.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuitmVibrate;
        // Member object declarations.
        System.ComponentModel.IContainer components;
        /// <summary>
        /// The decoder and device wrapper. It is created in DecodeAssemblyInitialize and is
        /// recreated by a restore of defaults. Most handlers dereference it without a null check,
        /// so any exception is caught by their try blocks and shown in a message box.
        /// </summary>
        DecodeAssembly oDecodeAssembly;
        /// <summary>
        /// Automatic-scan timer. Its Interval holds the auto-scan delay in milliseconds. Each tick
        /// disables the timer and starts one scan, and the decode event re-enables it, so scans run
        /// one at a time with the delay between them.
        /// </summary>
        System.Windows.Forms.Timer oTimer = null;
        /// <summary>
        /// One-shot timer used after the aimer is switched on. Its tick starts the scan once
        /// m_AimerDuration milliseconds have passed.
        /// </summary>
        System.Windows.Forms.Timer oAimerTimer = null;
        // Member variable declarations.
        string m_ImageEngineSeries = null;
        /// <summary>
        /// Set when the trigger is pressed in automatic mode; the next trigger release consumes it
        /// to start a scan right away.
        /// </summary>
        bool m_ResumeAutoScan = false;
        /// <summary>
        /// Name of a DecodeModes enum field, read from the settings file and resolved by reflection
        /// in SetDecodeMode.
        /// </summary>
        string m_CurrentDecodeModeEnum = null;
        string m_CurrentOcrMode = null;
        /// <summary>
        /// Scan timeout read from the settings file. It is applied to the decoder only when
        /// switching to manual mode; automatic mode uses Int32.MaxValue instead.
        /// </summary>
        int m_ScanTimeout;
        /// <summary>
        /// Path of a custom good-read wave file, or null to use the built-in GoodBeep sound.
        /// </summary>
        string m_strSuccessWave = null;
        /// <summary>
        /// Path of a custom no-decode wave file, or null to use the built-in NoDecode sound.
        /// </summary>
        string m_strFailureWave = null;
        /// <summary>
        /// Environment.TickCount in milliseconds at the moment a scan is started. It is subtracted
        /// from m_DecodeStopTime to give the decode time.
        /// </summary>
        int m_DecodeStartTime = 0;
        /// <summary>
        /// TickCount of the last decode result. Decode_KeyDown compares it with m_AimerDelay to
        /// decide whether the aimer is shown first.
        /// </summary>
        int m_DecodeStopTime = 0;
        /// <summary>
        /// Number of successful reads counted while statistics are shown. It is the divisor for the
        /// average time.
        /// </summary>
        int m_DecodeCount = 0;
        int m_DecodeTotalTime = 0;
        /// <summary>
        /// Reset to Int32.MaxValue by ResetDecodeStatistics, so that the first measured time always
        /// replaces it.
        /// </summary>
        int m_DecodeMinTime = 0;
        int m_DecodeMaxTime = 0;
        /// <summary>
        /// How long, in milliseconds, the aimer stays on before the scan starts. A value of 0,
        /// which is also what a missing setting converts to, turns the aimer step off.
        /// </summary>
        int m_AimerDuration = 0;
        /// <summary>
        /// Minimum idle time in milliseconds since the last result before a trigger press shows the
        /// aimer again.
        /// </summary>
        int m_AimerDelay = 0;
        string m_RF_IP_Address;
        string m_RF_TCP_Port;
        /// <summary>
        /// Mirrors mnuitmFileAutoSend.Checked, except after a failed send: there, answering Yes
        /// clears only this field.
        /// </summary>
        bool m_RF_AutoSend = false;
        /// <summary>
        /// Backing field for ScanMode. It is assigned before the mode-specific work, so code run
        /// from the setter already sees the new mode.
        /// </summary>
        ScanModeType m_ScanMode;
        #endregion
        #region Initialization Methods
        /// <summary>
        /// Designer-generated layout. The menu texts set here are placeholders that
        /// GetResourceFileStrings replaces with localized strings at Load. The vibrate item is
        /// wired to menuItem2_Click, and the auto-scan panel starts hidden. The trigger key
        /// handlers Decode_KeyDown and Decode_KeyUp are subscribed here once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Decode));
            this.mnuitmSeparator1 = new System.Windows.Forms.MenuItem();
            this.mnuitmFileClear = new System.Windows.Forms.MenuItem();
            this.mnuitmScan = new System.Windows.Forms.MenuItem();
            this.mnuitmScanAutomatic = new System.Windows.Forms.MenuItem();
            this.mnuitmScanContinuous = new System.Windows.Forms.MenuItem();
            this.mnuitmSetup = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupAutoScanDelay = new System.Windows.Forms.MenuItem();
            this.mnuitmSoundOptions = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupSound = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupWaveFiles = new System.Windows.Forms.MenuItem();
            this.menuItemGoodRead = new System.Windows.Forms.MenuItem();
            this.menuItemNoDecode = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemDefaultSounds = new System.Windows.Forms.MenuItem();
            this.mnuitmVibrate = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupViewStatistics = new System.Windows.Forms.MenuItem();
            this.mnuitmSeparator3 = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupRF = new System.Windows.Forms.MenuItem();
            this.mnuitmSetupSymbology = new System.Windows.Forms.MenuItem();
            this.mnuitmHelp = new System.Windows.Forms.MenuItem();
            this.mnuitmHelpAbout = new System.Windows.Forms.MenuItem();
            this.txtBarcodeData = new System.Windows.Forms.TextBox();
            this.pnlAutoScanDelayConfig = new System.Windows.Forms.Panel();
            this.pnlAutoScanDelayHeader = new System.Windows.Forms.Panel();
            this.pnlAutoScanDelayLine = new System.Windows.Forms.Panel();
            this.picAutoScanDelaySave = new System.Windows.Forms.PictureBox();
            this.picAutoScanDelayCancel = new System.Windows.Forms.PictureBox();
            this.lblAutoScanDelay = new System.Windows.Forms.Label();
            this.pnlAutoScanDelaySetting = new System.Windows.Forms.Panel();
            this.nupdnSeconds = new System.Windows.Forms.NumericUpDown();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.mnuitmSeparator2 = new System.Windows.Forms.MenuItem();
            this.mnuitmFileRestoreDefaults = new System.Windows.Forms.MenuItem();
            this.mnuitmFileWriteConfigLog = new System.Windows.Forms.MenuItem();
            this.openWaveFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.mnuitmSeparator4 = new System.Windows.Forms.MenuItem();
            this.mnuitmFileAutoSend = new System.Windows.Forms.MenuItem();
            this.pnlAutoScanDelayConfig.SuspendLayout();
            this.pnlAutoScanDelayHeader.SuspendLayout();
            this.pnlAutoScanDelaySetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuBase
            // 
            this.mnuBase.MenuItems.Add(this.mnuitmScan);
            this.mnuBase.MenuItems.Add(this.mnuitmSetup);
            this.mnuBase.MenuItems.Add(this.mnuitmHelp);
            // 
            // mnuitmFile
            // 
            this.mnuitmFile.MenuItems.Add(this.mnuitmSeparator1);
            this.mnuitmFile.MenuItems.Add(this.mnuitmFileClear);
            this.mnuitmFile.MenuItems.Add(this.mnuitmSeparator2);
            this.mnuitmFile.MenuItems.Add(this.mnuitmFileRestoreDefaults);
            this.mnuitmFile.MenuItems.Add(this.mnuitmFileWriteConfigLog);
            this.mnuitmFile.MenuItems.Add(this.mnuitmSeparator4);
            this.mnuitmFile.MenuItems.Add(this.mnuitmFileAutoSend);
            // 
            // mnuitmSeparator1
            // 
            this.mnuitmSeparator1.Text = "-";
            // 
            // mnuitmFileClear
            // 
            this.mnuitmFileClear.Text = "mnuitmFileClear";
            this.mnuitmFileClear.Click += new System.EventHandler(this.mnuitmFileClear_Click);
            // 
            // mnuitmScan
            // 
            this.mnuitmScan.MenuItems.Add(this.mnuitmScanAutomatic);
            this.mnuitmScan.MenuItems.Add(this.mnuitmScanContinuous);
            this.mnuitmScan.Text = "mnuitmScan";
            // 
            // mnuitmScanAutomatic
            // 
            this.mnuitmScanAutomatic.Text = "mnuitmScanAutomatic";
            this.mnuitmScanAutomatic.Click += new System.EventHandler(this.mnuitmScanAutomatic_Click);
            // 
            // mnuitmScanContinuous
            // 
            this.mnuitmScanContinuous.Text = "mnuitmScanContinuous";
            this.mnuitmScanContinuous.Click += new System.EventHandler(this.mnuitmScanContinuous_Click);
            // 
            // mnuitmSetup
            // 
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSetupAutoScanDelay);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSoundOptions);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmVibrate);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSetupViewStatistics);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSeparator3);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSetupRF);
            this.mnuitmSetup.MenuItems.Add(this.mnuitmSetupSymbology);
            this.mnuitmSetup.Text = "mnuitmSetup";
            // 
            // mnuitmSetupAutoScanDelay
            // 
            this.mnuitmSetupAutoScanDelay.Text = "mnuitmSetupAutoScanDelay";
            this.mnuitmSetupAutoScanDelay.Click += new System.EventHandler(this.mnuitmSetupAutoScanDelay_Click);
            // 
            // mnuitmSoundOptions
            // 
            this.mnuitmSoundOptions.MenuItems.Add(this.mnuitmSetupSound);
            this.mnuitmSoundOptions.MenuItems.Add(this.mnuitmSetupWaveFiles);
            this.mnuitmSoundOptions.Text = "mnuitmSoundOptions";
            // 
            // mnuitmSetupSound
            // 
            this.mnuitmSetupSound.Text = "mnuitmSetupSound";
            this.mnuitmSetupSound.Click += new System.EventHandler(this.mnuitmSetupSound_Click);
            // 
            // mnuitmSetupWaveFiles
            // 
            this.mnuitmSetupWaveFiles.MenuItems.Add(this.menuItemGoodRead);
            this.mnuitmSetupWaveFiles.MenuItems.Add(this.menuItemNoDecode);
            this.mnuitmSetupWaveFiles.MenuItems.Add(this.menuItem1);
            this.mnuitmSetupWaveFiles.MenuItems.Add(this.menuItemDefaultSounds);
            this.mnuitmSetupWaveFiles.Text = "mnuitmSetupWaveFiles";
            // 
            // menuItemGoodRead
            // 
            this.menuItemGoodRead.Text = "menuItemGoodRead";
            this.menuItemGoodRead.Click += new System.EventHandler(this.menuItemGoodRead_Click);
            // 
            // menuItemNoDecode
            // 
            this.menuItemNoDecode.Text = "menuItemNoDecode";
            this.menuItemNoDecode.Click += new System.EventHandler(this.menuItemNoDecode_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItemDefaultSounds
            // 
            this.menuItemDefaultSounds.Text = "menuItemDefaultSounds";
            this.menuItemDefaultSounds.Click += new System.EventHandler(this.menuItemDefaultSounds_Click);
            // 
            // mnuitmVibrate
            // 
            this.mnuitmVibrate.Text = "mnuitmVibrate";
            this.mnuitmVibrate.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // mnuitmSetupViewStatistics
            // 
            this.mnuitmSetupViewStatistics.Text = "mnuitmSetupViewStatistics";
            this.mnuitmSetupViewStatistics.Click += new System.EventHandler(this.mnuitmSetupViewStatistics_Click);
            // 
            // mnuitmSeparator3
            // 
            this.mnuitmSeparator3.Text = "-";
            // 
            // mnuitmSetupRF
            // 
            this.mnuitmSetupRF.Text = "mnuitmSetupRF";
            this.mnuitmSetupRF.Click += new System.EventHandler(this.mnuitmSetupRF_Click);
            // 
            // mnuitmSetupSymbology
            // 
            this.mnuitmSetupSymbology.Text = "mnuitmSetupSymbology";
            this.mnuitmSetupSymbology.Click += new System.EventHandler(this.mnuitmSetupSymbology_Click);
            // 
            // mnuitmHelp
            // 
            this.mnuitmHelp.MenuItems.Add(this.mnuitmHelpAbout);
            this.mnuitmHelp.Text = "mnuitmHelp";
            // 
            // mnuitmHelpAbout
            // 
            this.mnuitmHelpAbout.Text = "mnuitmHelpAbout";
            this.mnuitmHelpAbout.Click += new System.EventHandler(this.mnuitmHelpAbout_Click);
            // 
            // txtBarcodeData
            // 
            this.txtBarcodeData.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtBarcodeData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBarcodeData.Location = new System.Drawing.Point(0, 25);
            this.txtBarcodeData.Multiline = true;
            this.txtBarcodeData.Name = "txtBarcodeData";
            this.txtBarcodeData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBarcodeData.Size = new System.Drawing.Size(76, 51);
            this.txtBarcodeData.TabIndex = 2;
            this.txtBarcodeData.TabStop = false;
            this.txtBarcodeData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarcodeData_KeyPress);
            // 
            // pnlAutoScanDelayConfig
            // 
            this.pnlAutoScanDelayConfig.BackColor = System.Drawing.Color.OrangeRed;
            this.pnlAutoScanDelayConfig.Controls.Add(this.pnlAutoScanDelayHeader);
            this.pnlAutoScanDelayConfig.Controls.Add(this.pnlAutoScanDelaySetting);
            this.pnlAutoScanDelayConfig.Location = new System.Drawing.Point(20, 77);
            this.pnlAutoScanDelayConfig.Name = "pnlAutoScanDelayConfig";
            this.pnlAutoScanDelayConfig.Size = new System.Drawing.Size(190, 73);
            this.pnlAutoScanDelayConfig.Visible = false;
            // 
            // pnlAutoScanDelayHeader
            // 
            this.pnlAutoScanDelayHeader.Controls.Add(this.pnlAutoScanDelayLine);
            this.pnlAutoScanDelayHeader.Controls.Add(this.picAutoScanDelaySave);
            this.pnlAutoScanDelayHeader.Controls.Add(this.picAutoScanDelayCancel);
            this.pnlAutoScanDelayHeader.Controls.Add(this.lblAutoScanDelay);
            this.pnlAutoScanDelayHeader.Location = new System.Drawing.Point(5, 5);
            this.pnlAutoScanDelayHeader.Name = "pnlAutoScanDelayHeader";
            this.pnlAutoScanDelayHeader.Size = new System.Drawing.Size(180, 20);
            // 
            // pnlAutoScanDelayLine
            // 
            this.pnlAutoScanDelayLine.BackColor = System.Drawing.Color.Black;
            this.pnlAutoScanDelayLine.Location = new System.Drawing.Point(0, 18);
            this.pnlAutoScanDelayLine.Name = "pnlAutoScanDelayLine";
            this.pnlAutoScanDelayLine.Size = new System.Drawing.Size(180, 2);
            // 
            // picAutoScanDelaySave
            // 
            this.picAutoScanDelaySave.Image = ((System.Drawing.Image)(resources.GetObject("picAutoScanDelaySave.Image")));
            this.picAutoScanDelaySave.Location = new System.Drawing.Point(0, -1);
            this.picAutoScanDelaySave.Name = "picAutoScanDelaySave";
            this.picAutoScanDelaySave.Size = new System.Drawing.Size(20, 20);
            this.picAutoScanDelaySave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAutoScanDelaySave.Click += new System.EventHandler(this.picAutoScanDelaySave_Click);
            // 
            // picAutoScanDelayCancel
            // 
            this.picAutoScanDelayCancel.Image = ((System.Drawing.Image)(resources.GetObject("picAutoScanDelayCancel.Image")));
            this.picAutoScanDelayCancel.Location = new System.Drawing.Point(19, -1);
            this.picAutoScanDelayCancel.Name = "picAutoScanDelayCancel";
            this.picAutoScanDelayCancel.Size = new System.Drawing.Size(20, 20);
            this.picAutoScanDelayCancel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAutoScanDelayCancel.Click += new System.EventHandler(this.picAutoScanDelayCancel_Click);
            // 
            // lblAutoScanDelay
            // 
            this.lblAutoScanDelay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblAutoScanDelay.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblAutoScanDelay.Location = new System.Drawing.Point(42, 2);
            this.lblAutoScanDelay.Name = "lblAutoScanDelay";
            this.lblAutoScanDelay.Size = new System.Drawing.Size(138, 15);
            this.lblAutoScanDelay.Text = "Auto Scan Delay";
            // 
            // pnlAutoScanDelaySetting
            // 
            this.pnlAutoScanDelaySetting.AutoScroll = true;
            this.pnlAutoScanDelaySetting.BackColor = System.Drawing.Color.Linen;
            this.pnlAutoScanDelaySetting.Controls.Add(this.nupdnSeconds);
            this.pnlAutoScanDelaySetting.Controls.Add(this.lblSeconds);
            this.pnlAutoScanDelaySetting.Location = new System.Drawing.Point(5, 25);
            this.pnlAutoScanDelaySetting.Name = "pnlAutoScanDelaySetting";
            this.pnlAutoScanDelaySetting.Size = new System.Drawing.Size(180, 43);
            // 
            // nupdnSeconds
            // 
            this.nupdnSeconds.Location = new System.Drawing.Point(16, 9);
            this.nupdnSeconds.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nupdnSeconds.Name = "nupdnSeconds";
            this.nupdnSeconds.Size = new System.Drawing.Size(55, 22);
            this.nupdnSeconds.TabIndex = 1;
            // 
            // lblSeconds
            // 
            this.lblSeconds.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSeconds.Location = new System.Drawing.Point(73, 12);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(106, 20);
            this.lblSeconds.Text = "Second(s)";
            // 
            // mnuitmSeparator2
            // 
            this.mnuitmSeparator2.Text = "-";
            // 
            // mnuitmFileRestoreDefaults
            // 
            this.mnuitmFileRestoreDefaults.Text = "mnuitmFileRestoreDefaults";
            this.mnuitmFileRestoreDefaults.Click += new System.EventHandler(this.mnuitmFileRestoreDefaults_Click);
            // 
            // mnuitmFileWriteConfigLog
            // 
            this.mnuitmFileWriteConfigLog.Text = "mnuitmFileWriteConfigLog";
            this.mnuitmFileWriteConfigLog.Click += new System.EventHandler(this.mnuitmFileWriteConfigLog_Click);
            // 
            // openWaveFileDlg
            // 
            this.openWaveFileDlg.Filter = "Wave Files|*.wav";
            // 
            // mnuitmSeparator4
            // 
            this.mnuitmSeparator4.Text = "-";
            // 
            // mnuitmFileAutoSend
            // 
            this.mnuitmFileAutoSend.Text = "mnuitmFileAutoSend";
            this.mnuitmFileAutoSend.Click += new System.EventHandler(this.mnuitmFileAutoSend_Click);
            // 
            // Decode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlAutoScanDelayConfig);
            this.Controls.Add(this.txtBarcodeData);
            this.Name = "Decode";
            this.Load += new System.EventHandler(this.Decode_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Decode_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Decode_KeyDown);
            this.pnlAutoScanDelayConfig.ResumeLayout(false);
            this.pnlAutoScanDelayHeader.ResumeLayout(false);
            this.pnlAutoScanDelaySetting.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Properties
        /// <summary>
        /// Links a trigger press to the following release in automatic mode. Decode_KeyDown sets it
        /// instead of scanning, and Decode_KeyUp clears it and starts the scan together with the
        /// timer.
        /// </summary>
        public bool ResumeAutoScanFlag
        {
            get { return m_ResumeAutoScan; }
            set { m_ResumeAutoScan = value; }
        }

        /// <summary>
        /// Host that TransmitRFData sends to. It is loaded from the ScanDemo section of the RF
        /// settings file.
        /// </summary>
        public string RF_IP_Address
        {
            get { return m_RF_IP_Address; }
            set { m_RF_IP_Address = value; }
        }

        /// <summary>
        /// Kept as text. It is converted with Convert.ToInt32 only at send time, so a bad value
        /// surfaces as a send error rather than at load.
        /// </summary>
        public string RF_TCP_Port
        {
            get { return m_RF_TCP_Port; }
            set { m_RF_TCP_Port = value; }
        }

        /// <summary>
        /// Keeps the menu check, the field and the stored AutoSend setting in step.
        /// </summary>
        public bool RF_AutoSend
        {
            get { return m_RF_AutoSend; }
            // If the new value differs from the menu check, the click handler is invoked to flip
            // the check and persist it. The field is then set to the same value, so setting the
            // value it already has writes nothing.
            set { if (value != mnuitmFileAutoSend.Checked) mnuitmFileAutoSend_Click(this, EventArgs.Empty); m_RF_AutoSend = value; }
        }

        /// <summary>
        /// Switches between manual and automatic scanning and persists the choice.
        /// </summary>
        public ScanModeType ScanMode
        {
            get { return m_ScanMode; }
            // Changing the mode always cancels a scan in progress first, so the old mode's scan
            // cannot report into the new one. Both branches require oDecodeAssembly and oTimer to
            // exist; otherwise the exception is caught and shown.
            set
            {
                try
                {
                    m_ScanMode = value;
                    // Stop any scan that may be in progress.
                    if (oDecodeAssembly.ScanInProgress)
                    {
                        oDecodeAssembly.CancelScanBarcode();
                    }
                    // Manual: stop the timer, restore the configured timeout, and make continuous
                    // scanning available again.
                    if (value == ScanModeType.Manual)
                    {
                        oTimer.Enabled = false;
                        oDecodeAssembly.ScanTimeout = m_ScanTimeout;
                        this.mnuitmScanAutomatic.Checked = false;
                        this.mnuitmScanContinuous.Enabled = true;
                        // Switching to manual subscribes KeyDown again, removed first so that
                        // it is never subscribed twice.
                        this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                        this.KeyDown += new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                    }
                    else
                    {
                        // Automatic mode takes no trigger KeyDown; Decode_KeyDown is unsubscribed
                        // so that trigger presses do not start extra scans.
                        this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                        // Continuous scanning is not available in automatic mode.
                        if (this.mnuitmScanContinuous.Checked)
                        {
                            // Invoking the click handler flips the check off and also writes the
                            // ContinuousScan setting as false.
                            mnuitmScanContinuous_Click(null, EventArgs.Empty);
                        }
                        this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                        // With no real timeout, an automatic scan waits until it reads something
                        // or is cancelled, instead of ending repeatedly with timeouts.
                        oDecodeAssembly.ScanTimeout = Int32.MaxValue;
                        this.mnuitmScanContinuous.Enabled = false;
                        this.mnuitmScanAutomatic.Checked = true;
                        oTimer.Enabled = true;
                    }
                    // The stored value comes from the menu check set in either branch, lower-cased
                    // to "true" or "false" to match how ReadGeneralSettings compares it.
                    Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='AutoScan']", this.mnuitmScanAutomatic.Checked.ToString().ToLower());
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion
        #region Constructor and Destructor
        /// <summary>
        /// Builds the controls and both timers before any settings are read, because
        /// ReadGeneralSettings writes into menu checks and oTimer.Interval. The decoder itself is
        /// not created until Load.
        /// </summary>
        public Decode()
        {
            try
            {
                InitializeComponent();
                // Place any constructor customizations here.
                oTimer = new System.Windows.Forms.Timer();
                // Each automatic tick starts one scan; see oTimer_Tick.
                oTimer.Tick += new EventHandler(oTimer_Tick);
                // Set the aimer duration.
                oAimerTimer = new System.Windows.Forms.Timer();
                // Starts the scan after the aimer has been on for m_AimerDuration milliseconds.
                oAimerTimer.Tick += new EventHandler(oAimer_Tick);
                // The trigger handler sets the interval before enabling this timer.

                // Settings are read on Windows CE and on this machine.
                if (System.Environment.OSVersion.Platform == System.PlatformID.WinCE || System.Environment.OSVersion.Platform == System.PlatformID.Unix)
                {
                    // if backup configuration file doesn't exists then disable.
                    if (File.Exists(Path.Combine(Startup.Common.ExeDirectory, Startup.Common.AppConfigExmName + ".default")) == false)
                    {
                        // Restore Defaults copies the ".default" file next to the executable over
                        // the settings file, so the item is greyed out when that file is absent.
                        this.mnuitmFileRestoreDefaults.Enabled = false;
                    }
                    // General settings must be read before property settings, because the
                    // ViewStatistics toggle in ReadGeneralSettings clears and resets statistics
                    // state.
                    ReadGeneralSettings();
                    ReadPropertySettings();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Stops the decoder and turns both LEDs off before disposing. The decoder and timer are
        /// only released through ReleaseResources when disposing is true and the designer container
        /// exists. Any exception, including one thrown when the decoder was never created, is shown
        /// and stops base.Dispose from running.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Cancel the scan (if applicable) and turn off any continuous LEDs.
                this.oDecodeAssembly.CancelScanBarcode();
                // LED state 0 switches the LED off; the scan paths use 1 to switch it on.
                this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 0);
                this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                // Clean up any resources being used.
                if (disposing && (components != null))
                {
                    components.Dispose();
                    this.ReleaseResources();
                }
                base.Dispose(disposing);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region Events
        /// <summary>
        /// Sizes the text box to the screen, applies localized strings, creates the decoder, and
        /// then backs up the settings file.
        /// </summary>
        private void Decode_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Set the form and control attributes.
                this.txtBarcodeData.Left = 0;
                // The text box spans the full working width. Its top and height depend on the
                // platform: on Pocket PC it starts at 0 and leaves 26 pixels; elsewhere it starts
                // at 28 and leaves 52.
                this.txtBarcodeData.Width = Screen.PrimaryScreen.WorkingArea.Width;
                if (Startup.Common.Platform == Common.OS_Platform.PocketPC)
                {
                    this.txtBarcodeData.Top = 0;
                    this.txtBarcodeData.Height = Screen.PrimaryScreen.WorkingArea.Height - 26;
                }
                else
                {
                    this.txtBarcodeData.Top = 28;
                    this.txtBarcodeData.Height = Screen.PrimaryScreen.WorkingArea.Height - 52;
                }
                // Localized texts are applied here rather than in the constructor, so they
                // overwrite the designer placeholders after InitializeComponent has run.
                GetResourceFileStrings();

                // Initialize the DecodeAssembly object.
                DecodeAssemblyInitialize();

                // Backup the xml settings file.
                File.Copy(Startup.Common.AppConfigExm, Startup.Common.AppConfigExm + ".tmp", true);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles a trigger press. It unsubscribes itself first, so that key auto-repeat cannot
        /// start a second scan while the key is held. Decode_KeyUp subscribes it again on release.
        /// </summary>
        private void Decode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.PrintScreen) // Trigger Key
                {
                    this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                    // The aimer is shown first only when the last result is older than
                    // m_AimerDelay and a duration is set. For example, with a delay of 2000, a
                    // stop time of 50000 and a current TickCount of 53000, the gap of 3000 exceeds
                    // 2000, so the aimer lights and the scan starts m_AimerDuration ms later from
                    // oAimer_Tick. This branch is checked before the scan mode.
                    if ((System.Environment.TickCount - m_DecodeStopTime) > m_AimerDelay && m_AimerDuration > 0)
                    {
                        oDecodeAssembly.Device.AimerOn(true);
                        oAimerTimer.Interval = m_AimerDuration;
                        oAimerTimer.Enabled = true;
                    }
                    else if (this.ScanMode == ScanModeType.Automatic)
                    {
                        // In automatic mode the press only marks a pending scan; the scan itself
                        // is started on key release in Decode_KeyUp.
                        ResumeAutoScanFlag = true;
                    }
                    else
                    {
                        // Manual scan: clear the old output, note the start time for statistics,
                        // start the scan, and show red while it runs.
                        mnuitmFileClear_Click(null, EventArgs.Empty);
                        m_DecodeStartTime = System.Environment.TickCount;
                        this.oDecodeAssembly.ScanBarcode();
                        this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                        this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 1);
                    }
                    // Marks the trigger key as consumed, so other handlers do not see it.
                    e.Handled = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles a trigger release. A pending automatic resume starts a scan and restarts the
        /// timer. Otherwise the release ends the current scan, stops automatic scanning, turns both
        /// LEDs off, and resubscribes Decode_KeyDown.
        /// </summary>
        private void Decode_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.PrintScreen) // Trigger Key
                {
                    // Check for the Auto Scan Delay and resume sacn
                    if (this.ResumeAutoScanFlag)
                    {
                        this.ResumeAutoScanFlag = false;
                        mnuitmFileClear_Click(null, EventArgs.Empty);
                        m_DecodeStartTime = System.Environment.TickCount;
                        this.oDecodeAssembly.ScanBarcode();
                        this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                        this.oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 1);
                        // Enabling the timer here while the scan runs means a tick can start
                        // another scan once the delay passes, independently of the decode event.
                        oTimer.Enabled = true;
                        // Returns before the cancel and LED-off steps below, so the scan just
                        // started keeps running.
                        return;
                    }
                    // Cancel the scan (if applicable) and turn off any continuous LEDs.
                    if (oDecodeAssembly.ScanInProgress)
                    {
                        this.oDecodeAssembly.CancelScanBarcode();
                    }
                    // Stop the timer if in Automatic mode.
                    if (this.ScanMode == ScanModeType.Automatic)
                    {
                        oTimer.Enabled = false;
                    }
                    oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 0);
                    oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                    // Pairs with the unsubscribe at the start of Decode_KeyDown, so the next press
                    // is heard again.
                    this.KeyDown += new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Empties the output box. The trigger, timer and statistics paths call it directly with a
        /// null sender before writing new output.
        /// </summary>
        private void mnuitmFileClear_Click(object sender, System.EventArgs e)
        {
            UtilMethods.GetPartNumber();
            try
            {
                this.txtBarcodeData.Text = string.Empty;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// After confirmation, replaces the settings file with the ".default" copy, re-reads it,
        /// and rebuilds the decoder so that the restored values take effect.
        /// </summary>
        private void mnuitmFileRestoreDefaults_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Startup.Common.ConfirmAction(Common.Action.RestoreDefaults) == true)
                {
                    // Switching to manual first cancels any running scan and stops oTimer before
                    // the decoder is disposed.
                    if (this.mnuitmScanAutomatic.Checked)
                    {
                        this.ScanMode = ScanModeType.Manual;
                    }
                    File.Copy(Path.Combine(Startup.Common.ExeDirectory, Startup.Common.AppConfigExmName + ".default"), Startup.Common.AppConfigExm, true);
                    FileInfo appConfigExm = new FileInfo(Startup.Common.AppConfigExm);
                    // The copied file may keep the read-only attribute of its source. XOR clears
                    // the flag only because it has just been tested as set; applied
                    // unconditionally, it would set it instead.
                    if ((appConfigExm.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        appConfigExm.Attributes ^= FileAttributes.ReadOnly;
                    }
                    // Reading the settings again updates the menu checks, the timer interval and
                    // m_ScanTimeout. DecodeAssemblyInitialize then applies the restored AutoScan
                    // check through ScanMode.
                    ReadGeneralSettings();
                    ReadPropertySettings();
                    // Reinitialize the DecodeAssembly object.
                    oDecodeAssembly.Dispose();
                    DecodeAssemblyInitialize();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Saves the decoder's last captured image in bitmap format, then confirms with a localized
        /// message.
        /// </summary>
        private void mnuitmFileSaveLastImage_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.oDecodeAssembly.SaveLastImage(DecodeAssembly.IqImageFileFormats.Bitmap);
                // Display a save complete message.
                MessageBox.Show(Startup.Locale.GetResourceFileString("SaveLastImage"), Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Appends a report of software versions, the Symbology section of the settings file and
        /// the current decoder properties to a text log. Sections that only apply to laser engines
        /// are skipped for other engine types.
        /// </summary>
        private void mnuitmFileWriteConfigLog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The log file sits in the settings folder. An existing log is appended to rather
                // than replaced.
                string configLogName = Path.Combine(Startup.Common.IpsmDirectory, "ScanDemo.Config.txt");
                // The ternary picks CreateText when the file does not exist and AppendText
                // otherwise; in both cases the using block closes the writer.
                using (StreamWriter configLog = !File.Exists(configLogName) ? File.CreateText(configLogName) : File.AppendText(configLogName))
                {
                    DecodeVersionInfo decodeVersion = new DecodeVersionInfo();
                    // Every detail line is prefixed with this local time stamp, formatted as
                    // month-day-year with a 12-hour clock and AM/PM marker, and followed by "-> ".
                    string curDT = DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss tt -> ");
                    
                    // Write headers
                    configLog.WriteLine("================================================================================");
                    configLog.WriteLine("=== Begin Scan Demo Config                                                   ===");
                    configLog.WriteLine("================================================================================");
                    configLog.WriteLine();

                    // Write version information.
                    configLog.WriteLine("<--- Software Version Information --->");
                    // The application's name and version come from the executing assembly's
                    // metadata.
                    configLog.WriteLine(curDT + "   Application: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + " v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
                    configLog.WriteLine(curDT + " Decode Engine: v" + decodeVersion.GetDecodeVersion(MiveRix.Embedded.Decoding.DecodeVersionInfo.DecodeLayer.DecodeEngine));
                    // The scan driver version is only queried for laser engines.
                    if (oDecodeAssembly.Device.Imager.EngineType == Imager.EngineTypes.Laser)
                    {
                        configLog.WriteLine(curDT + "   Scan Driver: v" + decodeVersion.GetDecodeVersion(MiveRix.Embedded.Decoding.DecodeVersionInfo.DecodeLayer.ScanDriver));
                    }
                    configLog.WriteLine();

                    // Write device info.
                    configLog.WriteLine("<--- Device Information --->");

                    // write Symbology Settings xml contents to log
                    configLog.WriteLine("<--- Symbology Settings (Flags & Range) --->");
                    // Comments and whitespace are skipped, so every Read lands on an element or
                    // text node and empty text can mark the end of a section.
                    XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
                    xmlReaderSettings.CloseInput = true;
                    xmlReaderSettings.ConformanceLevel = ConformanceLevel.Document;
                    xmlReaderSettings.IgnoreComments = true;
                    xmlReaderSettings.IgnoreWhitespace = true;
                    using (XmlReader xmlReader = XmlReader.Create(Startup.Common.AppConfigExm, xmlReaderSettings))
                    {
                        // The outer loop advances to each "Section" element and only acts on the
                        // one named "Symbology".
                        while (xmlReader.Read())
                        {
                            xmlReader.ReadToFollowing("Section");
                            // process Symbology defaults
                            if (xmlReader.GetAttribute("name") == "Symbology")
                            {
                                // Each nested Section inside Symbology becomes a header line taken
                                // from its id attribute.
                                while (xmlReader.ReadToFollowing("Section"))
                                {
                                    string settingHeader = xmlReader.GetAttribute("id");
                                    configLog.WriteLine(curDT + settingHeader);
                                    // Each following node's id attribute and text are logged as
                                    // "id : value". The first node whose text is empty ends that
                                    // section, and the loop moves on to the next Section.
                                    while (xmlReader.Read())
                                    {
                                        string settingID = xmlReader.GetAttribute("id");
                                        string settingValue = xmlReader.ReadString();
                                        if (settingValue.Length == 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            configLog.WriteLine(curDT + "    " + settingID + " : " + settingValue);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    configLog.WriteLine();

                    // write OCR settings to log
                    if (oDecodeAssembly.Device.Imager.EngineType == Imager.EngineTypes.Laser)
                    {
                        configLog.WriteLine("<--- SYM_OCR Settings --->");
                        MiveRix.Embedded.Decoding.SymbologyConfigurator.OCRFonts ocrMode = MiveRix.Embedded.Decoding.SymbologyConfigurator.OCRFonts.Off;
                        string ocrTemplate = string.Empty;
                        string ocrGroupH = string.Empty;
                        string ocrGroupG = string.Empty;
                        string ocrCheckChar = string.Empty;
                        oDecodeAssembly.GetOcr(ref ocrMode, ref ocrTemplate, ref ocrGroupG, ref ocrGroupH, ref ocrCheckChar);

                        configLog.WriteLine(curDT + "      Mode: " + ocrMode.ToString());
                        configLog.WriteLine(curDT + "  Template: " + ocrTemplate);
                        configLog.WriteLine(curDT + "    GroupG: " + ocrGroupG);
                        configLog.WriteLine(curDT + "    GroupH: " + ocrGroupH);
                        configLog.WriteLine(curDT + "Check Char: " + ocrCheckChar);
                        configLog.WriteLine();
                    }


                    // write Decode Properties to log
                    configLog.WriteLine("<--- Decode Settings --->");
                    // These four values are logged for every engine type.
                    configLog.WriteLine(curDT + "        API Revision: " + oDecodeAssembly.ApiRevision);
                    configLog.WriteLine(curDT + "Decode Attempt Limit: " + oDecodeAssembly.DecodeAttemptLimit.ToString());
                    configLog.WriteLine(curDT + "   Max Message Chars: " + oDecodeAssembly.MaxMessageChars.ToString());
                    configLog.WriteLine(curDT + "        Scan Timeout: " + oDecodeAssembly.ScanTimeout.ToString());
                    // The extra decoder properties below are only written for laser engines.
                    if (oDecodeAssembly.Device.Imager.EngineType == Imager.EngineTypes.Laser)
                    {
                        configLog.WriteLine(curDT + "Scan Driver Revision: " + oDecodeAssembly.ScanDriverRevision);
                        configLog.WriteLine(curDT + "         Decode Mode: " + oDecodeAssembly.DecodeMode);
                        configLog.WriteLine(curDT + "       Exposure Mode: " + oDecodeAssembly.ExposureMode);
                        configLog.WriteLine(curDT + "        Linear Range: " + oDecodeAssembly.LinearRange);
                        configLog.WriteLine(curDT + "        Print Weight: " + oDecodeAssembly.PrintWeight);
                        configLog.WriteLine(curDT + "   Search Time Limit: " + oDecodeAssembly.SearchTimeLimit);
                        configLog.WriteLine(curDT + "       Video Reverse: " + oDecodeAssembly.VideoReverse);
                    }
                    configLog.WriteLine();

                    // write Decode Centering Window to log
                    if (oDecodeAssembly.Device.Imager.EngineType == Imager.EngineTypes.Laser)
                    {
                        configLog.WriteLine("<--- Decode Centering Window --->");

                        // read the centering window attributes
                        bool enable = false;
                        // The window object starts at all zeros and is passed to
                        // GetDecodeCenteringWindow together with the enable flag. Its four edges
                        // are logged afterwards.
                        DecodeAssembly.CenteringWindow oCenteringWindow = new DecodeAssembly.CenteringWindow(0,0,0,0);
                        oDecodeAssembly.GetDecodeCenteringWindow(DecodeAssembly.SetupTypes.Int, ref enable, oCenteringWindow);

                        //check the settings
                        if (enable == true)
                        {
                            configLog.WriteLine(curDT + "       Centering Enabled");
                        }
                        else
                        {
                            configLog.WriteLine(curDT + "      Centering Disabled");
                        }

                        configLog.WriteLine(curDT + "                Left: " + oCenteringWindow.Left);
                        configLog.WriteLine(curDT + "                 Top: " + oCenteringWindow.Top);
                        configLog.WriteLine(curDT + "               Right: " + oCenteringWindow.Right);
                        configLog.WriteLine(curDT + "              Bottom: " + oCenteringWindow.Bottom);

                        configLog.WriteLine();
                    }

                    // write footers
                    configLog.WriteLine("================================================================================");
                    configLog.WriteLine("=== End Scan Demo Config                                                     ===");
                    configLog.WriteLine("================================================================================");
                    configLog.WriteLine();
                    configLog.WriteLine();
                    configLog.WriteLine();
                    // Disposed inside the using block, after the last write, while the log writer
                    // is still open.
                    decodeVersion.Dispose();

                    // display results to user
                    string writeConfigMsg = Startup.Locale.GetResourceFileString("Decode_WriteConfig");
                    MessageBox.Show(writeConfigMsg, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Flips the auto-send check, copies it into m_RF_AutoSend, and stores it as "true" or
        /// "false". The RF_AutoSend property also calls this handler to change the value.
        /// </summary>
        private void mnuitmFileAutoSend_Click(object sender, System.EventArgs e)
        {
            mnuitmFileAutoSend.Checked = !mnuitmFileAutoSend.Checked;
            m_RF_AutoSend = mnuitmFileAutoSend.Checked;
            Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='AutoSend']", mnuitmFileAutoSend.Checked.ToString().ToLower());
        }

        /// <summary>
        /// Toggles the mode through the ScanMode setter, which handles the timer, the timeout, the
        /// key subscription and persistence.
        /// </summary>
        private void mnuitmScanAutomatic_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Toggle between manual scan and automatic scan.
                this.ScanMode = (this.ScanMode == ScanModeType.Manual) ? ScanModeType.Automatic : ScanModeType.Manual;
                // Leaving automatic mode may leave the red "scanning" LED lit from a timer-started
                // scan.
                if (this.ScanMode == ScanModeType.Manual)
                {
                    // Turn off any continuous scanning LEDs.
                    oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 0);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Toggles continuous scanning and persists it. The menu item is disabled in automatic
        /// mode, but the ScanMode setter also calls this handler to clear the check.
        /// </summary>
        private void mnuitmScanContinuous_Click(object sender, System.EventArgs e)
        {
            try
            {
                mnuitmScanContinuous.Checked = !mnuitmScanContinuous.Checked;
                Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='ContinuousScan']", mnuitmScanContinuous.Checked.ToString().ToLower());
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Disables the menus and trigger handlers, loads the current delay, and shows the edit
        /// panel.
        /// </summary>
        private void mnuitmSetupAutoScanDelay_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Display AutoScan Delay settings
                this.SetAutoScanDelayControlState(false);
                // Integer division converts milliseconds to whole seconds: an interval of 5000
                // shows 5, and the 1 ms minimum used for a zero delay shows 0.
                this.nupdnSeconds.Value = oTimer.Interval / 1000;
                this.pnlAutoScanDelayConfig.Visible = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Checks the menu item that raised the event, which must be a MenuItem or the cast throws.
        /// It then writes the value already held in m_CurrentDecodeModeEnum and applies it to the
        /// decoder through SetDecodeMode.
        /// </summary>
        private void mnuitmSetupDecodeModeOption_Click(object sender, System.EventArgs e)
        {
            try
            {
                MenuItem decodeModeOption = (MenuItem)sender;
                decodeModeOption.Checked = true;
                Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='Property']/Section[@name='Decode']/Key[@id='DecodeMode']", m_CurrentDecodeModeEnum);
                this.SetDecodeMode();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Toggles sound and persists it. PlayDemoSound receives the check as its bsound argument
        /// on every result.
        /// </summary>
        private void mnuitmSetupSound_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.mnuitmSetupSound.Checked = !this.mnuitmSetupSound.Checked;
                Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='Sound']", this.mnuitmSetupSound.Checked.ToString().ToLower());
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Lets the user choose a custom good-read wave file.
        /// </summary>
        private void menuItemGoodRead_Click(object sender, EventArgs e)
        {
            this.SelectWaveFile(true);
        }

        /// <summary>
        /// Lets the user choose a custom no-decode wave file.
        /// </summary>
        private void menuItemNoDecode_Click(object sender, EventArgs e)
        {
            this.SelectWaveFile(false);
        }

        /// <summary>
        /// Clearing both paths returns PlayDemoSound to the built-in sounds. Only the in-memory
        /// fields change; the GoodWav and BadWav settings are not written here.
        /// </summary>
        private void menuItemDefaultSounds_Click(object sender, EventArgs e)
        {
            m_strSuccessWave = null;
            m_strFailureWave = null;
        }

        /// <summary>
        /// Toggles the statistics display and clears the output. Statistics restart from zero
        /// whenever the display is switched on.
        /// </summary>
        private void mnuitmSetupViewStatistics_Click(object sender, System.EventArgs e)
        {
            try
            {
                mnuitmSetupViewStatistics.Checked = !mnuitmSetupViewStatistics.Checked;
                mnuitmFileClear_Click(null, EventArgs.Empty);
                if (mnuitmSetupViewStatistics.Checked)
                {
                    ResetDecodeStatistics();
                }
                // Only write in setup
                if (sender != null)
                {
                    Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='ViewStatistics']", mnuitmSetupViewStatistics.Checked.ToString().ToLower());
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Opens the RF setup form through Startup.Common.
        /// </summary>
        private void mnuitmSetupRF_Click(object sender, System.EventArgs e)
        {
            try
            {
                Startup.Common.DisplayForm(Common.ApplicationForm.RFSetup);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Automatic scanning is paused before the Symbology form opens; ApplySymbologySettings
        /// re-enables the timer when the AutoScan check is still set.
        /// </summary>
        private void mnuitmSetupSymbology_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Stop any scan that may be in progress.
                if (this.mnuitmScanAutomatic.Checked)
                {
                    oTimer.Enabled = false;
                    this.oDecodeAssembly.CancelScanBarcode();
                }

                Startup.Common.DisplayForm(Common.ApplicationForm.Symbology);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void mnuitmHelpAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The About box is shown modally and disposed once it closes.
                AboutBox oAboutBox = new AboutBox(Assembly.GetExecutingAssembly(),true);
                oAboutBox.ShowDialog();
                oAboutBox.Dispose();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Marks every key press as handled, so the output box cannot be edited by typing.
        /// </summary>
        private void txtBarcodeData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Suppress barcode data input to the TextBox control.
                e.Handled = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Saves the delay as the seconds text, applies it to oTimer, and then closes the panel
        /// through the cancel handler. That handler also re-enables the menus and the trigger
        /// handlers.
        /// </summary>
        private void picAutoScanDelaySave_Click(object sender, EventArgs e)
        {
            try
            {
                string AutoScanDelay = this.nupdnSeconds.Value.ToString();
                Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='AutoScanDelay']", AutoScanDelay);
                this.SetAutoScanDelay(AutoScanDelay);
                this.picAutoScanDelayCancel_Click(null, EventArgs.Empty);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Hides the panel without saving, re-enables the menus and the text box, and resubscribes
        /// both trigger key handlers.
        /// </summary>
        private void picAutoScanDelayCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Exit without changes
                this.SetAutoScanDelayControlState(true);
                this.pnlAutoScanDelayConfig.Visible = false;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region User Methods
        /// <summary>
        /// One automatic scan. The timer disables itself first, so no further tick fires until the
        /// decode event re-enables it after the result. This is what keeps automatic scans one at a
        /// time.
        /// </summary>
        private void oTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                oTimer.Enabled = false;
                this.m_DecodeStartTime = System.Environment.TickCount;
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                // Red on and green off signal a scan in progress; a successful manual read
                // reverses them.
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 1);
                this.oDecodeAssembly.ScanBarcode();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Fires once, after the aimer has been on for m_AimerDuration milliseconds. It disables
        /// its timer and starts the scan, timing it from this moment rather than from the key
        /// press.
        /// </summary>
        private void oAimer_Tick(object sender, EventArgs e)
        {
            try
            {
                oAimerTimer.Enabled = false;
                this.m_DecodeStartTime = System.Environment.TickCount;
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 1);
                this.oDecodeAssembly.ScanBarcode();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Receives every scan result. On success it plays feedback, displays the data with or
        /// without statistics, restarts a continuous scan, and optionally sends the text. On a
        /// decode exception it plays the failure sound or shows the error. A cancelled scan returns
        /// early; every other outcome re-enables oTimer in automatic mode.
        /// </summary>
        private void oDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            try
            {
                m_DecodeStopTime = System.Environment.TickCount;
                // Elapsed milliseconds from the recorded start. For example, a start of 10000 and
                // a stop of 10250 give 250.
                int DecodeTime = (m_DecodeStopTime - this.m_DecodeStartTime);
                // Reset the statistics if a really big number is displayed.
                if (m_DecodeCount >= Int32.MaxValue)
                {
                    ResetDecodeStatistics();
                }
                if (e.ResultCode == DecodeAssembly.ResultCodes.SUCCESS)
                {
                    // The good-read sound is played even when sound is off; PlayDemoSound passes
                    // the on/off flag on to Sound.Play.
                    PlayDemoSound(true, this.mnuitmSetupSound.Checked);
                    if (mnuitmVibrate.Checked)
                    {
                        oDecodeAssembly.Device.VibratorOn(true);
                        // The 100 ms pulse blocks the UI thread while it runs.
                        Thread.Sleep(100);
                        oDecodeAssembly.Device.VibratorOn(false);
                    }
                    // Turn off any continuous scanning LEDs.
                    if (!mnuitmScanAutomatic.Checked)
                    {
                        oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 0);
                        oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 1);
                    }

                    // The builder holds exactly what is shown, and the same text is what
                    // TransmitRFData sends, statistics included when they are displayed.
                    StringBuilder sbDecodeData = new StringBuilder();
                    // Verify that detailed decode data should be displayed.
                    if (!mnuitmSetupViewStatistics.Checked)
                    {
                        // Append the barcode data to the StringBuilder object.
                        sbDecodeData.Append(e.Message);
                        // Display the barcode data in the TextBox control.
                        txtBarcodeData.Text = sbDecodeData.ToString();
                    }
                    else
                    {
                        // Increment the statistics variables.
                        m_DecodeCount++;
                        m_DecodeTotalTime += DecodeTime;
                        // The minimum starts at Int32.MaxValue after a reset, so the first read
                        // always sets it. For example, times of 300, 200 and 250 end with a
                        // minimum of 200 and a maximum of 300.
                        m_DecodeMinTime = (DecodeTime < m_DecodeMinTime) ? DecodeTime : m_DecodeMinTime;
                        m_DecodeMaxTime = (DecodeTime > m_DecodeMaxTime) ? DecodeTime : m_DecodeMaxTime;

                        // Build the decode data string including the statistics.
                        sbDecodeData.Append(e.Message);
                        sbDecodeData.Append("\r\n=======================\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Symbology"));
                        sbDecodeData.Append(" :: ");
                        string CodeId = e.CodeId;
                        string SymbologyCode = string.Empty;
                        UnicodeEncoding oUniCode = new UnicodeEncoding();
                        // The resource key is built from the UTF-16 little-endian bytes of CodeId,
                        // each written as a decimal number. A one-character id "A" gives bytes 65
                        // and 0, so the key becomes "SymbologyCode_650".
                        Byte[] oBytes = oUniCode.GetBytes(CodeId);
                        foreach (Byte codeByte in oBytes)
                        {
                            SymbologyCode += codeByte.ToString();
                        }
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("SymbologyCode_" + SymbologyCode));
                        sbDecodeData.Append(" (" + CodeId + "/" + e.AimId + ")");
                        sbDecodeData.Append("\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Length"));
                        sbDecodeData.Append(" :: ");
                        sbDecodeData.Append(e.Length);
                        sbDecodeData.Append("\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Count"));
                        sbDecodeData.Append(" :: ");
                        sbDecodeData.Append(m_DecodeCount.ToString());
                        sbDecodeData.Append("\r\n=======================\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Time"));
                        sbDecodeData.Append(" :: ");
                        sbDecodeData.Append(DecodeTime.ToString());
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Millisecond"));
                        sbDecodeData.Append("\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_AvgTime"));
                        sbDecodeData.Append(" :: ");
                        // Integer average: a total of 750 ms over 3 reads shows 250. Because the
                        // count was just incremented, it is at least 1 here.
                        sbDecodeData.Append(Convert.ToString(m_DecodeTotalTime / m_DecodeCount));
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Millisecond"));
                        sbDecodeData.Append("\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_MinTime"));
                        sbDecodeData.Append(" :: ");
                        sbDecodeData.Append(m_DecodeMinTime.ToString());
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Millisecond"));
                        sbDecodeData.Append("\r\n");
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_MaxTime"));
                        sbDecodeData.Append(" :: ");
                        sbDecodeData.Append(m_DecodeMaxTime.ToString());
                        sbDecodeData.Append(Startup.Locale.GetResourceFileString("DecodeData_Millisecond"));
                        // Display the barcode data in the TextBox control.
                        txtBarcodeData.Text = sbDecodeData.ToString();
                        // Forces a repaint immediately, so the text appears even if a continuous
                        // rescan or an RF send below holds up the UI thread.
                        txtBarcodeData.Refresh();
                    }
                    // Automatically restart the scanner if in continuous scan mode.
                    if (this.mnuitmScanContinuous.Checked)
                    {
                        // In continuous mode the next scan is timed from now. It is started only
                        // while the trigger key is still reported down; a zero key state cancels
                        // instead.
                        this.m_DecodeStartTime = System.Environment.TickCount;
                        short keyState = WinAPI.sysGetAsyncKeyState((int)Keys.PrintScreen);
                        if (keyState == 0)
                        {
                            this.oDecodeAssembly.CancelScanBarcode();
                        }
                        else
                        {
                            this.oDecodeAssembly.ScanBarcode();
                        }
                    }
                    // Auto-send happens after display, so the user sees the data even when the
                    // send fails and its prompt appears.
                    if (m_RF_AutoSend)
                    {
                        TransmitRFData(sbDecodeData);
                    }
                }
                // Check for a decode exception.
                else if (e.DecodeException != null)
                {
                    switch (e.DecodeException.ResultCode)
                    {
                        // A cancelled scan also stops a pending aimer scan. Returning here skips
                        // the automatic restart below, so cancelling through the trigger release
                        // or a mode change does not restart the loop.
                        case DecodeAssembly.ResultCodes.USERCANCELED:
                            {
                                // as the decode exception has been reported do nothing but exit
                                oAimerTimer.Enabled = false;
                                return;
                            }
                        // A read attempt that found nothing plays the no-decode sound, subject to
                        // the sound setting. The display is left unchanged.
                        case DecodeAssembly.ResultCodes.NODECODE:
                            {
                                PlayDemoSound(false, this.mnuitmSetupSound.Checked);
                                break;
                            }
                        default:
                            {
                                // Display the Decode exception.
                                txtBarcodeData.Text = string.Format("{0}\r\n\r\n{1}", e.DecodeException.ResultCode, e.DecodeException.Message);
                                break;
                            }
                    }
                }
                // There must have been an error.
                else
                {
                    // Display the Exception message.
                    txtBarcodeData.Text = e.Exception.Message;
                }
                // If in Automatic mode then restart the scanner.
                if (this.ScanMode == ScanModeType.Automatic)
                {
                    // Re-arming here, after any non-cancelled result, is what continues the
                    // automatic loop after oTimer_Tick disabled the timer.
                    oTimer.Enabled = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Gets the localized string values from the resource file and populates the controls.
        /// </summary>
        private void GetResourceFileStrings()
        {
            try
            {
                // Set the application title.
                this.Text = Startup.Common.ApplicationTitle;
                // Every visible text is looked up under a key of the form "Decode_" plus the
                // control name.
                this.mnuitmFileClear.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmFileClear");
                this.mnuitmScan.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmScan");
                this.mnuitmScanAutomatic.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmScanAutomatic");
                this.mnuitmScanContinuous.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmScanContinuous");
                this.mnuitmSetup.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetup");
                this.mnuitmSetupAutoScanDelay.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupAutoScanDelay");
                this.mnuitmSetupSound.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupSound");
                this.mnuitmSoundOptions.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSoundOptions");
                this.mnuitmVibrate.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmVibrate");
                this.mnuitmSetupWaveFiles.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupWaveFiles");
                this.mnuitmSetupViewStatistics.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupViewStatistics");
                this.mnuitmSetupRF.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupRF");
                this.mnuitmSetupSymbology.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmSetupSymbology");
                this.menuItemGoodRead.Text = Startup.Locale.GetResourceFileString("Decode_menuItemGoodRead");
                this.menuItemNoDecode.Text = Startup.Locale.GetResourceFileString("Decode_menuItemNoDecode");
                this.menuItemDefaultSounds.Text = Startup.Locale.GetResourceFileString("Decode_menuItemDefaultSounds");
                this.mnuitmFileAutoSend.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmFileAutoSend");
                this.mnuitmHelp.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmHelp");
                this.mnuitmHelpAbout.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmHelpAbout");
                this.mnuitmFileRestoreDefaults.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmFileRestoreDefaults");
                this.mnuitmFileWriteConfigLog.Text = Startup.Locale.GetResourceFileString("Decode_mnuitmFileWriteConfigLog");
                this.lblAutoScanDelay.Text = Startup.Locale.GetResourceFileString("Decode_lblAutoScanDelay");
                this.lblSeconds.Text = Startup.Locale.GetResourceFileString("Decode_lblSeconds");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Gets application attributes from the settings file.
        /// </summary>
        private void ReadGeneralSettings()
        {
            try
            {
                System.Collections.Specialized.NameValueCollection nameValue;
                // Configuration attributes './General'
                nameValue = Startup.Common.ReadSection(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']");
                // Convert.ToInt32 turns a missing key into 0, which disables the aimer step.
                this.m_AimerDuration = Convert.ToInt32(nameValue.Get("AimerDuration"));
                this.m_AimerDelay = Convert.ToInt32(nameValue.Get("AimerDelay"));
                // Flags are true only for the exact lower-case text "true", matching what the menu
                // handlers write; any other text, or a missing key, gives false.
                this.mnuitmFileAutoSend.Checked = (nameValue.Get("AutoSend") == "true") ? true : false;
                this.m_RF_AutoSend = mnuitmFileAutoSend.Checked;
                mnuitmScanAutomatic.Checked = (nameValue.Get("AutoScan") == "true") ? true : false;
                // Must come after the constructor has created oTimer, because it sets
                // oTimer.Interval.
                this.SetAutoScanDelay(nameValue.Get("AutoScanDelay"));
                mnuitmScanContinuous.Checked = (nameValue.Get("ContinuousScan") == "true") ? true : false;
                mnuitmSetupSound.Checked = (nameValue.Get("Sound") == "true") ? true : false;
                mnuitmVibrate.Checked = (nameValue.Get("Vibrate") == "true") ? true : false;
                m_strSuccessWave = nameValue.Get("GoodWav");
                m_strFailureWave = nameValue.Get("BadWav");
                // An empty path is stored as null, so that PlayDemoSound falls back to the
                // built-in sound.
                if (m_strFailureWave.Length == 0)
                {
                    m_strFailureWave = null;
                }
                if (m_strSuccessWave.Length == 0)
                {
                    m_strSuccessWave = null;
                }
                // The check is set to the opposite of the stored value, and the click handler
                // called next flips it back. That call also clears the output and resets
                // statistics when the final state is on, without writing the setting, because the
                // sender is null.
                mnuitmSetupViewStatistics.Checked = (nameValue.Get("ViewStatistics") == "true") ? false : true;
                mnuitmSetupViewStatistics_Click(null, EventArgs.Empty);

                // Configuration settings stored in other location (RfSettings.exm)
                nameValue = Startup.Common.ReadSection(Common.ExmFileTypes.RfSettings, "ConfigDoc/Section[@name='ScanDemo']");
                // Both values are kept as strings; the port is only converted when a send is
                // attempted.
                m_RF_IP_Address = nameValue.Get("IPAddress");
                m_RF_TCP_Port = nameValue.Get("TCPPort");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Gets barcode reading properties from the settings file.
        /// </summary>
        private void ReadPropertySettings()
        {
            try
            {
                System.Collections.Specialized.NameValueCollection nameValue;

                nameValue = Startup.Common.ReadSection(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='Property']/Section[@name='Decode']");
                m_CurrentDecodeModeEnum = nameValue.Get("DecodeMode");
                // A missing ScanTimeout key converts to 0.
                m_ScanTimeout = Convert.ToInt32(nameValue.Get("ScanTimeout"));
                nameValue.Clear();

                // Configuration attributes './Property/Device'
                nameValue = Startup.Common.ReadSection(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='Property']/Section[@name='Device']");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Configures DecodeAssembly from './Property' settings.
        /// </summary>
        private void ApplyPropertySettings()
        {
            try
            {
                oDecodeAssembly.ConfigureFromExm(ref oDecodeAssembly,Startup.Common.AppConfigExm, ExmDecodeSection.Property);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Configures DecodeAssembly from './Symbology' and SYM_OCR settings.
        /// </summary>
        internal void ApplySymbologySettings()
        {
            try
            {
                oDecodeAssembly.ConfigureFromExm(ref oDecodeAssembly, Startup.Common.AppConfigExm,ExmDecodeSection.Symbology);
                // If Automatic scanning is enabled then start proceess again
                if (this.mnuitmScanAutomatic.Checked)
                {
                    this.oTimer.Enabled = true;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles the initialization on the DecodeAssembly.
        /// </summary>
        private void DecodeAssemblyInitialize()
        {
            try
            {
                // Create a new DecodeAssembly object.
                oDecodeAssembly = new DecodeAssembly();

                // A DecodeException from configuration shows two messages but does not stop
                // initialization, so the event subscription and scan mode below still run with
                // whatever configuration was applied.
                try
                {
                    // Allow the DecodeAssembly object to configure itself according to
                    // the settings file.
                    if (oDecodeAssembly.Device.Imager.EngineType == Imager.EngineTypes.Laser)
                    {
                        oDecodeAssembly.ConfigureFromExm(ref oDecodeAssembly, Startup.Common.AppConfigExm, ExmDecodeSection.Symbology);
                        // Retrieve the current scan timeout from the settings file.
                        StringBuilder scanTimeoutXpath = new StringBuilder();
                        scanTimeoutXpath.Append("ConfigDoc/Section[@name='Property']/Section[@name='Decode']/Key[@id='ScanTimeout']");
                        // Read directly from the settings file; a missing key converts to 0.
                        int scanTimeout = Convert.ToInt32(Startup.Common.ReadSetting(Common.ExmFileTypes.Application, scanTimeoutXpath.ToString()));
                        //set scan timeout
                        oDecodeAssembly.ScanTimeout = scanTimeout;
                    }
                    else
                    {
                        oDecodeAssembly.ConfigureFromExm(ref oDecodeAssembly, Startup.Common.AppConfigExm, ExmDecodeSection.All);
                    
                    }
                }
                catch (DecodeException err)
                {
                    MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    string msg = Startup.Locale.GetResourceFileString("Decode_ExmError");
                    MessageBox.Show(msg, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }

                // Register for the DecodeEvent event.
                oDecodeAssembly.DecodeEvent += new DecodeAssembly.DecodeEventHandler(oDecodeAssembly_DecodeEvent);
                // Toggle between manual scan and automatic scan.
                this.ScanMode = (this.mnuitmScanAutomatic.Checked) ? ScanModeType.Automatic : ScanModeType.Manual;
                // Turn off any continuous scanning LEDs.
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Red, 0);
                oDecodeAssembly.Device.SetLED(MiveRix.Embedded.Hardware.Device.LedColor.Green, 0);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Handles the release of the DecodeAssembly.
        /// </summary>
        private void DecodeAssemblyRelease()
        {
            try
            {
                // Unregister for the DecodeEvent event.
                oDecodeAssembly.DecodeEvent -= new DecodeAssembly.DecodeEventHandler(oDecodeAssembly_DecodeEvent);
                oDecodeAssembly.Dispose();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Zeroes the count, the total and the maximum, and sets the minimum to Int32.MaxValue, so
        /// the next read defines all three times.
        /// </summary>
        private void ResetDecodeStatistics()
        {
            try
            {
                m_DecodeCount = 0;
                m_DecodeTotalTime = 0;
                m_DecodeMinTime = Int32.MaxValue;
                m_DecodeMaxTime = 0;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Takes the delay in seconds as text. A null argument converts to 0 and becomes the 1 ms
        /// minimum; non-numeric text throws, and the error is shown.
        /// </summary>
        private void SetAutoScanDelay(string l_AutoScanDelay)
        {
            try
            {
                // The delay is converted from seconds to milliseconds; the dialog's maximum of 120
                // becomes 120000. A value of 0 scans again at once (a timer needs at least 1 ms).
                oTimer.Interval = Math.Max(1, Convert.ToInt32(l_AutoScanDelay) * 1000);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Enables or disables all top menus and the output box, and adds or removes both trigger
        /// key handlers to match. The auto-scan panel passes false to lock the form while it is
        /// open and true to unlock it.
        /// </summary>
        private void SetAutoScanDelayControlState(bool l_State)
        {
            try
            {
                this.mnuitmFile.Enabled = l_State;
                this.mnuitmScan.Enabled = l_State;
                this.mnuitmSetup.Enabled = l_State;
                this.mnuitmHelp.Enabled = l_State;
                this.txtBarcodeData.Enabled = l_State;
                if (l_State)
                {
                    this.KeyDown += new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                    this.KeyUp += new System.Windows.Forms.KeyEventHandler(Decode_KeyUp);
                }
                else
                {
                    this.KeyDown -= new System.Windows.Forms.KeyEventHandler(Decode_KeyDown);
                    this.KeyUp -= new System.Windows.Forms.KeyEventHandler(Decode_KeyUp);
                }
            }
            catch (Exception err)
            {
                // Rethrows to the calling click handler, whose catch block shows the message.
                throw err;
            }
        }

        /// <summary>
        /// Resolves the stored mode name to a DecodeModes enum value by reflection and assigns it
        /// to the decoder's DecodeMode property. A name that matches no field makes GetField return
        /// null, and the resulting exception is shown.
        /// </summary>
        private void SetDecodeMode()
        {
            try
            {
                Type decodeModeType = typeof(DecodeAssembly.DecodeModes);
                FieldInfo decodeModeFieldInfo = decodeModeType.GetField(m_CurrentDecodeModeEnum);
                Type decodeAssemblyType = typeof(DecodeAssembly);
                PropertyInfo decodeModePropertyInfo = decodeAssemblyType.GetProperty("DecodeMode");
                decodeModePropertyInfo.SetValue(oDecodeAssembly, (DecodeAssembly.DecodeModes)decodeModeFieldInfo.GetValue(null), null);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Sends the text to RF_IP_Address and RF_TCP_Port. On failure it asks whether auto-send
        /// should be turned off.
        /// </summary>
        private void TransmitRFData(StringBuilder l_Data)
        {
            try
            {
                SocketCommunication oSocketSession = new SocketCommunication();
                string strErrorMsg = string.Empty;
                // The string "\0" is a single NUL character appended to the data as a terminator
                // before sending. It modifies the caller's StringBuilder.
                l_Data.Append("\0");
                // A refused or failed socket connection gets a localized message. Any other error,
                // including a port that is not a number, shows its own message.
                try
                {
                    oSocketSession.SendMsgViaSocket(l_Data.ToString(), RF_IP_Address, Convert.ToInt32(RF_TCP_Port));
                }
                catch (SocketException)
                {
                    strErrorMsg = Startup.Locale.GetResourceFileString("Decode_RFSocketRefused");
                }
                catch (Exception err)
                {
                    strErrorMsg = err.Message;
                }
                if (strErrorMsg != string.Empty)
                {
                    // The default button is No. Yes clears only m_RF_AutoSend; the menu check and
                    // the stored AutoSend setting are not changed here.
                    DialogResult ok = MessageBox.Show(strErrorMsg, Startup.Common.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (ok == DialogResult.Yes)
                    {
                        this.m_RF_AutoSend = false;
                    }
                }
                oSocketSession.Dispose();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Stops and disposes the automatic timer, then unsubscribes from and disposes the decoder.
        /// </summary>
        private void ReleaseResources()
        {
            try
            {
                // Release the timer instance.
                oTimer.Enabled = false;
                oTimer.Dispose();
                // Release the DecodeAssembly instance.
                DecodeAssemblyRelease();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Startup.Common.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Shows the wave file dialog. On OK it stores the path for a good read or a no-decode
        /// result and persists it, returning true; if the dialog is dismissed, nothing changes and
        /// it returns false.
        /// </summary>
        private bool SelectWaveFile(bool bGoodRead)
        {
            bool bResult = false;
            if (openWaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                if (bGoodRead)
                {
                    m_strSuccessWave = openWaveFileDlg.FileName;
                    Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='GoodWav']", m_strSuccessWave);
                }
                else
                {
                    m_strFailureWave = openWaveFileDlg.FileName;
                    Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='BadWav']", m_strFailureWave);
                }
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Chooses between a custom wave file and the built-in sound for success or failure. bsound
        /// is passed to every Play call unchanged.
        /// </summary>
        private void PlayDemoSound(bool bSuccess, bool bsound)
        {
            if (bSuccess)
            {
                if (m_strSuccessWave == null)
                {
                    oDecodeAssembly.Sound.Play(Sound.SoundTypes.GoodBeep, bsound);
                    return;
                }
                else
                {
                    oDecodeAssembly.Sound.Play(m_strSuccessWave, bsound);
                    return;
                }
            }
            if (m_strFailureWave == null)
            {
                oDecodeAssembly.Sound.Play(Sound.SoundTypes.NoDecode, bsound);
                return;
            }
            oDecodeAssembly.Sound.Play(m_strFailureWave, bsound);
        }
        #endregion

        /// <summary>
        /// Toggles the vibrate check and persists it as "true" or "false".
        /// oDecodeAssembly_DecodeEvent reads the check on each successful read.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            this.mnuitmVibrate.Checked = !mnuitmVibrate.Checked;
            Startup.Common.WriteSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='Vibrate']", this.mnuitmVibrate.Checked.ToString().ToLower());
        }
    }
}
