/*
 * Runs the main window of a GPS demo on a Windows CE device: it opens a Gps object, listens for
 * its location and device-state events, and shows the results on four tabs (Heading, Satellites,
 * Logger, Raw Data) plus a clock bar at the top and a status bar at the bottom. The event handlers
 * only store the newest position or state in a field and then queue the screen update with
 * BeginInvoke, so all control changes run on the form's own thread. The single left menu item
 * mnuAction has no fixed job: the selected tab sets its text, and its click handler decides what
 * to do from that text, either starting or stopping the Logger or pausing or resuming raw data
 * capture. Logger settings are copied from the Logger tab into the Logger when logging starts, and
 * copied back when the tab is shown. Shutdown stops the logger, waits for it to finish, and only
 * then closes the GPS.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SatelliteData;
using FenriZa;

namespace GPSdemo
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created in Form1_Load; every handler after that assumes it is not null.
        /// </summary>
        private SatelliteData.Gps oGPS;
        /// <summary>
        /// Last device state received, written by oGPS_DeviceStateChanged and read later by
        /// UpdateStateData; each event overwrites it, so a queued update always shows the newest
        /// state.
        /// </summary>
        private SatelliteData.GpsDeviceState oDeviceState;
        /// <summary>
        /// Last position received, written by oGPS_LocationChanged and read by UpdateLocationData,
        /// UpdateHeadingTab and UpdateSatelliteTab on the form thread.
        /// </summary>
        private SatelliteData.GpsPosition oPosition;
        /// <summary>
        /// Stays null if its constructor throws in Form1_Load; later uses then throw, and the
        /// shutdown paths catch that and show it as a close error.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Both delegates are built once in Form1_Load and reused by every BeginInvoke call.
        /// </summary>
        private EventHandler UpdateLocationDataHandler;
        private EventHandler UpdateStateDataHandler;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// Tab control whose pages are added as Heading, Satellites, Logger, Raw Data;
        /// oi_SelectedIndexChanged maps indexes 0 to 3 to that same order.
        /// </summary>
        private System.Windows.Forms.TabControl oi;
        private System.Windows.Forms.TabPage tabHeading;
        private System.Windows.Forms.TabPage tabSatellites;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblClock;
        private SatelliteMap.SatelliteMap satelliteMap1;
        private SignalStrength.SignalStrength signalStrength1;
        private System.Windows.Forms.Label lblSignalStrength;
        private System.Windows.Forms.TabPage tabRawData;
        private Heading.Heading heading1;
        private System.Windows.Forms.Label lblAltitude;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.Label lblAltitudeCaption;
        private System.Windows.Forms.Label lblLongitudeCaption;
        private System.Windows.Forms.Label lblLatitudeCaption;
        private System.Windows.Forms.TabPage tabLogger;
        /// <summary>
        /// Enabled at design time with a 60000 ms interval, so it ticks once a minute.
        /// </summary>
        private System.Windows.Forms.Timer timerNoSuspend;
        /// <summary>
        /// Holds the logging interval in whole seconds; StartLogger multiplies it by 1000 for the
        /// Logger, and UpdateLoggerTab divides by 1000 on the way back.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxLoggerInterval;
        private System.Windows.Forms.TextBox textBoxTrackDescription;
        private System.Windows.Forms.Label lblTrackDescription;
        private System.Windows.Forms.Label lblTrackColor;
        private System.Windows.Forms.TextBox textBoxTrackName;
        private System.Windows.Forms.Label lblTrackName;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxFilename;
        private System.Windows.Forms.Label lblFileName;
        /// <summary>
        /// The item's text is its state: "", "Start", "Stop", "Pause" or "Resume", read back by
        /// mnuAction_Click.
        /// </summary>
        private System.Windows.Forms.MenuItem mnuMenu;
        private System.Windows.Forms.MenuItem mnuMenuAbout;
        private RawData.RawData rawData1;
        private System.Windows.Forms.MenuItem mnuMenuSep1;
        private System.Windows.Forms.MenuItem mnuMenuExit;
        private System.Windows.Forms.MenuItem mnuAction;
        /// <summary>
        /// The combo text is passed as TrackColor exactly as shown, whether picked from the list or
        /// typed in.
        /// </summary>
        private System.Windows.Forms.ComboBox cboTrackColor;
        private string m_strMKSVersion = "$ProjectRevision: Last Checkpoint: 1.42 $";

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #region Win32 Stuff
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="SetSystemTime")]
        private static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="GetSystemTime")]
        private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);
        /// <summary>
        /// Called by timerNoSuspend_Tick to reset the device's idle timer, which keeps the device
        /// from suspending while the form runs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint="SystemIdleTimerReset")]
        private static extern void SystemIdleTimerReset();

        /// <summary>
        /// Field order and 16-bit sizes match the native SYSTEMTIME layout, which the call passes
        /// by reference; reordering the fields would put the values into the wrong slots.
        /// </summary>
        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }
        #endregion

        /// <summary>
        /// Sets the debug file location, creates the GPS and the logger, and wires their events.
        /// The handlers are attached before Open so that events raised once the device opens reach
        /// them.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {

            myDebug.DebugFileName = "GPSdemo_Debug.txt";
            // Debug output goes to the storage card when that folder exists, and to a fixed device
            // folder otherwise.
            if (System.IO.Directory.Exists(@"\Storage Card") == true)
            {
                myDebug.DebugFilePath = @"\Storage Card";
            }
            else
            {
                myDebug.DebugFilePath = @"\Honeywell";
            }

            // Initialize the event delegate
            UpdateLocationDataHandler = new EventHandler(UpdateLocationData);
            UpdateStateDataHandler = new EventHandler(UpdateStateData);
            // Create the GPS object
            oGPS = new Gps();
            // Add event handler for state and location changes
            oGPS.DeviceStateChanged += new DeviceStateChangedEventHandler(oGPS_DeviceStateChanged);
            oGPS.LocationChanged += new LocationChangedEventHandler(oGPS_LocationChanged);

            // Open the GPS...
            try
            {
                // If Open throws, the error is shown and loading goes on, so the logger is still
                // created.
                oGPS.Open();
                lblStatus.Text = "Searching for Satellites...";
            }
            catch (Exception gpserror)
            {
                MessageBox.Show("Error attempting to Open():" + gpserror.Message);
            }

            try 
            {
                // The logger gets the same Gps instance, which is why shutdown stops the logger
                // before closing the GPS.
                oLogger = new Logger(oGPS); 
                oLogger.ErrorMessageEvent += new ErrorEventHandler(oLogger_ErrorMessageEvent);
                oLogger.LoggerStoppedEvent += new LoggerStoppedHandler(oLogger_LoggerStoppedEvent);
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Error");
            }
            // Centre the satellite map horizontally
            satelliteMap1.Left = (this.Size.Width - satelliteMap1.Width) / 2;
        }

        private void Form1_Deactivate(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Same shutdown sequence as mnuMenuExit_Click: stop the logger, wait for it, then close
        /// the GPS, all inside one try so any failure is shown as a close error.
        /// </summary>
        private void Form1_Closed(object sender, System.EventArgs e)
        {
            try
            {
                lblStatus.Text = "Please hold while I am shutting down...";
                // Refresh paints the label right away; the polling loop below blocks the message
                // loop, so a normal repaint would not happen until it ends.
                lblStatus.Refresh();
                lblClock.Text  = "Please hold while I am shutting down...";
                lblClock.Refresh();

                if (oLogger.Enable == true)
                {
                    oLogger.Stop();
                    // Polls every 100 ms until the logger reports it is disabled, so the GPS is
                    // not closed while the logger still uses it.
                    while (oLogger.Enable == true)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }

                if (oGPS.Opened == true)
                {
                    oGPS.Close();
                }
                lblStatus.Text = "Communications Closed";
            }
            catch (Exception gpserror)
            {
                MessageBox.Show("Error attempting to Close():" + gpserror.Message);
            }
            Close();
        }

        private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // redraw the TabControl when the window enters the display
            oi.Invalidate();
        }

        /// <summary>
        /// KeyPreview is set, so the form sees Escape before the focused control and runs the menu
        /// Exit path.
        /// </summary>
        private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                mnuMenuExit_Click(null, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only stores the position and posts the update with BeginInvoke, which returns without
        /// waiting for the form thread to run it.
        /// </summary>
        private void oGPS_LocationChanged(object sender, LocationChangedEventArgs args) 
        {
            // Save our position data for use in UpdateLocationData()
            oPosition = args.Position;
            // Invoke a delegate to update our UI. This is required to prevent our app from crashing
            // if the user closes our app
            this.BeginInvoke(this.UpdateLocationDataHandler);
        }

        /// <summary>
        /// Runs on the form thread. It fills the clock from the GPS time, fills the status from
        /// satellite counts, and then refreshes the satellite and heading tabs, all only while the
        /// GPS is open.
        /// </summary>
        private void UpdateLocationData(object sender, EventArgs args) 
        {
            string strStatus = "";
            try
            {
                // Only update the control if the GPS is connected
                //-------------------------------------------------------------
                if (oGPS.Opened == true)
                {
                    strStatus = "Searching....";

                    // Month and day are printed without padding, while hour, minute and second use
                    // {0,2:00}; for example 9, 5 and 2 print as 09:05:02. Without valid time the
                    // clock shows "Searching....".
                    if(oPosition.TimeValid == true)
                    {
                        System.DateTime utc = oPosition.Time;
                        System.DateTime dt = utc.ToLocalTime();
                        // Leave date as Month/DD/YYYY
                        strStatus = dt.Month.ToString();
                        strStatus += "/" + dt.Day.ToString();
                        strStatus += "/" + dt.Year.ToString();
                        // Append Time
                        strStatus += " " + string.Format("{0,2:00}", dt.Hour);
                        strStatus += ":" + string.Format("{0,2:00}", dt.Minute);
                        strStatus += ":" + string.Format("{0,2:00}", dt.Second);
                    }
                    lblClock.Text = strStatus;
                    // With 8 satellites in view and 5 in the solution this shows "Of 8 Satellites
                    // Visible, 5 are Useful."; if the in-view count is invalid, the status keeps
                    // its previous text.
                    if(oPosition.SatellitesInViewCountValid == true)
                    {
                        strStatus = "Of " + oPosition.SatellitesInViewCount + " Satellites Visible, ";
                        if(oPosition.SatelliteCountValid == true)
                        {
                            strStatus += oPosition.SatelliteCount + " are Useful.";
                        }
                        lblStatus.Text = strStatus;
                           
                    }
                    // Both tabs are refreshed on every fix, whichever tab is showing.
                    UpdateSatelliteTab();
                    UpdateHeadingTab();
                }
            }
            catch (Exception err)
            {
                strStatus = "Location Update Event Error:" + err.Message;
            }
        }

        /// <summary>
        /// Same pattern as oGPS_LocationChanged: store the state, then queue UpdateStateData on the
        /// form thread.
        /// </summary>
        private void oGPS_DeviceStateChanged(object sender, DeviceStateChangedEventArgs args)
        {
            // Save our device state for use in UpdateStateData()
            oDeviceState = args.DeviceState;

            // Invoke a delegate to update our UI. This is required to prevent our app from crashing
            // if the user closes our app
            this.BeginInvoke(this.UpdateStateDataHandler);
        }

        /// <summary>
        /// The status text is chosen by precedence: "State Event" by default, the device state name
        /// when the GPS is open, and the "locate satellites" text whenever the state is Started,
        /// open or not.
        /// </summary>
        private void UpdateStateData(object sender, EventArgs args) 
        {
            string strStatus;

            // Display the device state      
            strStatus = "State Event";
            if (oGPS.Opened == true)
            {
                strStatus = "Device State: " + oDeviceState.DeviceState.ToString();
            }

            if(oDeviceState.DeviceState == GpsServiceState.Started)
            {
                strStatus = "Trying to locate satellites.....";
            }
            lblStatus.Text = strStatus;
        }

        private bool IsInSolution(int ID, ref Satellite[] Sats)
        {
            bool bFound = false;
            for(int i=0; i < Sats.Length; i++)
            {
                if (Sats[i].Id == ID)
                    bFound = true;
            }
            return bFound;
        }

        /// <summary>
        /// Raw data capture runs only while the Raw Data tab is selected. The action menu text is
        /// set for each tab so mnuAction_Click does the right thing.
        /// </summary>
        private void oi_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch(oi.SelectedIndex)
            {
                case 0:         //Heading tab
                    rawData1.ActivateDataCapture = false;
                    mnuAction.Text = "";
                    break;
                case 1:         //Satellites Tab
                    rawData1.ActivateDataCapture = false;
                    mnuAction.Text = "";
                    break;
                case 2:         //Logger Tab
                    rawData1.ActivateDataCapture = false;
                    // Reloads the tab's input boxes from the logger before the menu text is set
                    // from the logger's Enable flag.
                    UpdateLoggerTab();
                    mnuAction.Text = oLogger.Enable == true ? "Stop" : "Start";
                    break;
                case 3:         //RawData Tab
                    rawData1.ActivateDataCapture = true;
                    // Shows "Resume" if the raw data view is already paused, so the next click
                    // undoes the pause.
                    mnuAction.Text = rawData1.Paused == true ? "Resume" : "Pause";
                    break;
                default:
                    rawData1.ActivateDataCapture = false;
                    mnuAction.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Feeds speed and bearing to the heading control and writes latitude, longitude and
        /// altitude as text, using "-------" for any value the fix marks invalid.
        /// </summary>
        private void UpdateHeadingTab()
        {
            try
            {
                //Update speedometer, heading, and lat, long, alt
                double dSpeed = -1;
                // An invalid speed is passed on as -1; the bearing is passed without a validity
                // check.
                if (oPosition.SpeedValid == true)
                    dSpeed = oPosition.Speed;

                heading1.SpeedInKnots = dSpeed;
                heading1.Bearing      = oPosition.Heading;


                // Update Latitude
                string strVal = "";
                strVal = "-------";

                if(oPosition.LatitudeValid == true)
                {
                    // For 51 degrees, 30 minutes, 15.7 seconds north this builds "51°30min 15sec
                    // N"; the cast drops the fractional seconds.
                    DegreesMinutesSeconds dms = oPosition.LatitudeInDegreesMinutesSeconds;
                    strVal = dms.Degrees.ToString() + "°";
                    strVal += dms.Minutes.ToString() + "min ";
                    strVal += ((int)dms.Seconds).ToString() + "sec ";
                    strVal += (dms.IsPositive == true) ? "N" : "S";
                }
                lblLatitude.Text = strVal;

                // Update Longitude
                strVal = "-------";
                if (oPosition.LongitudeValid == true)
                {
                    DegreesMinutesSeconds dms = oPosition.LongitudeInDegreesMinutesSeconds;
                    strVal = dms.Degrees.ToString() + "°";
                    strVal += dms.Minutes.ToString() + "min ";
                    strVal += ((int)dms.Seconds).ToString() + "sec ";
                    strVal += (dms.IsPositive == true) ? "E" : "W";
                }
                lblLongitude.Text = strVal;

                // Update Altitude
                strVal = "-------";
                if(oPosition.SeaLevelAltitudeValid == true)
                {
                    // Multiplies by feet per metre and formats to one decimal place with a width
                    // of 5; for example 100 gives "328.1 Feet" and 10 gives " 32.8 Feet".
                    double dFeet = oPosition.SeaLevelAltitude * 3.28083989501312;
                    strVal = string.Format( "{0,5:0.0} Feet", dFeet);
                }
                lblAltitude.Text = strVal;
            }
            catch(Exception)
            {
                // Rethrows to UpdateLocationData, whose catch ends the update.
                throw;
            }
        }

        /// <summary>
        /// Gives the same in-view and in-solution arrays to both the signal bar and the sky map.
        /// </summary>
        private void UpdateSatelliteTab()
        {
            Satellite[] Sats = oPosition.GetSatellitesInView();
            Satellite[] SatsSol = oPosition.GetSatellitesInSolution();

            signalStrength1.SetSignalStrengths(ref Sats, ref SatsSol);
            satelliteMap1.SetSatellites(ref Sats, ref SatsSol);
        }

        /// <summary>
        /// Copies the logger's current settings into the Logger tab; the interval is in
        /// milliseconds and integer division turns 5500 into 5.
        /// </summary>
        private void UpdateLoggerTab()
        {
            textBoxFilename.Text          = oLogger.Filename;
            textBoxTrackName.Text         = oLogger.TrackName;
            cboTrackColor.Text            = oLogger.TrackColor;
            textBoxTrackDescription.Text  = oLogger.TrackDescription;
            int nInterval                 = oLogger.Interval / 1000;
            textBoxLoggerInterval.Text    = nInterval.ToString();
        }

        /// <summary>
        /// Runs for the Exit menu item and for Escape (sender null). It follows the same steps as
        /// Form1_Closed and then closes the form.
        /// </summary>
        private void mnuMenuExit_Click(object sender, System.EventArgs e)
        {
            try
            {
                lblStatus.Text = "Please hold while I am shutting down...";
                lblStatus.Refresh();
                lblClock.Text  = "Please hold while I am shutting down...";
                lblClock.Refresh();

                if (oLogger.Enable == true)
                {
                    oLogger.Stop();
                    while (oLogger.Enable == true)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }

                if (oGPS.Opened == true)
                {
                    oGPS.Close();
                }
                lblStatus.Text = "Communications Closed";
            }
            catch (Exception gpserror)
            {
                MessageBox.Show("Error attempting to Close():" + gpserror.Message);
            }
            Close();
        }

        private void mnuMenuAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is disposed right after the modal ShowDialog returns.
                MiveRix.Embedded.Utility.AboutBox ab = new MiveRix.Embedded.Utility.AboutBox(System.Reflection.Assembly.GetExecutingAssembly(),true);
                ab.ShowDialog();
                ab.Dispose();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "GPS Demo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Acts on the menu text set by oi_SelectedIndexChanged, StartLogger and StopLogger; an
        /// empty text, as on the Heading and Satellites tabs, matches no case and does nothing.
        /// </summary>
        private void mnuAction_Click(object sender, System.EventArgs e)
        {
            switch (mnuAction.Text)
            {
                case "Start":
                    StartLogger();
                    break;
                case "Stop":
                    StopLogger();
                    break;
                case "Pause":
                    // Pause and Resume only toggle the raw data view's flag and flip the label;
                    // the logger and GPS are not touched.
                    rawData1.PauseDataCapture = true;
                    mnuAction.Text = "Resume";
                    break;
                case "Resume":
                    rawData1.PauseDataCapture = false;
                    mnuAction.Text = "Pause";
                    break;
            }
        }

        /// <summary>
        /// Lets through backspace and the digits '0' to '9' and marks every other key handled.
        /// </summary>
        private void textBoxLoggerInterval_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //allow numeric values and backspace only.
            switch (e.KeyChar)
            {
                    //backspace
                case (char)0x08:
                    break;
                case (char)0x30:
                    break;
                case (char)0x31:
                    break;
                case (char)0x32:
                    break;
                case (char)0x33:
                    break;
                case (char)0x34:
                    break;
                case (char)0x35:
                    break;
                case (char)0x36:
                    break;
                case (char)0x37:
                    break;
                case (char)0x38:
                    break;
                case (char)0x39:
                    break;
                default:
                    e.Handled = true;
                    break;
            }

            // Once the box already holds four characters, every key except backspace is blocked,
            // so typed input stops at four digits (9999 seconds at most).
            if ((textBoxLoggerInterval.Text.Length > 3) && (e.KeyChar != (char)0x08))
            {
                e.Handled = true;
            }
        }

        private void textBoxLoggerInterval_LostFocus(object sender, System.EventArgs e)
        {
            // An empty interval is replaced with 5 seconds and focus returns to the box so the
            // value can be changed.
            if (textBoxLoggerInterval.Text.Length == 0)
            {
                MessageBox.Show("An interval value must be specified. Since no value was given a default value will be used.", "Interval Error");
                textBoxLoggerInterval.Text = "5";
                textBoxLoggerInterval.Focus();
            }
        }

        private void buttonBrowse_Click(object sender, System.EventArgs e)
        {
            try 
            {
                SaveFileDialog sfdDialog = new SaveFileDialog();
                DialogResult dlgRes;
                
                // The dialog starts from the current filename; only OK copies the chosen path
                // back, and Cancel leaves the box unchanged.
                sfdDialog.FileName = textBoxFilename.Text;
                sfdDialog.Filter = "log files (*.log)|*.log";
                sfdDialog.FilterIndex = 1;
                dlgRes = sfdDialog.ShowDialog();
                
                switch(dlgRes) 
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.OK:
                        textBoxFilename.Text = sfdDialog.FileName;
                        break;
                    default:
                        MessageBox.Show("Unxpected Save Result");
                        break;
                }
            }
            catch (Exception Err)
            {
                MessageBox.Show(Err.Message, "Error");
            }
        }

        private void timerNoSuspend_Tick(object sender, System.EventArgs e)
        {
            SystemIdleTimerReset();
        }

        private void oLogger_ErrorMessageEvent(object sender, MessageEventArgs e)
        {
            MessageBox.Show(e.Message);
        }

        /// <summary>
        /// If raised off the form thread, it calls itself again through the synchronous Invoke on
        /// the form thread; the message box and StopLogger then run there.
        /// </summary>
        private void oLogger_LoggerStoppedEvent(object sender, MessageEventArgs e)
        {
            if (this.lblStatus.InvokeRequired)
            {
                LoggerStoppedHandler theDelegate = new LoggerStoppedHandler(oLogger_LoggerStoppedEvent);
                this.Invoke(theDelegate, new Object[] {sender, e});
            }
            else
            {
                MessageBox.Show(e.Message);
                // Puts the menu back to "Start" and turns the Logger tab's inputs back on after
                // the logger stops by itself.
                StopLogger();
            }
        }

        //Update System Time
        private void SetSystemTime()
        {
            SYSTEMTIME st;

            //If GPS Time isn't valid, we won't change the time
            if (oPosition.TimeValid == true)
            {
                System.DateTime GPSDateTime = oPosition.Time.ToLocalTime();
                System.DateTime PPCDateTime = System.DateTime.Now;

                bool bChgTime = false;
                if (GPSDateTime.Year   != PPCDateTime.Year)    {bChgTime = true;}
                if (GPSDateTime.Hour   != PPCDateTime.Hour)    {bChgTime = true;}
                if (GPSDateTime.Minute != PPCDateTime.Minute)  {bChgTime = true;}

                if(bChgTime == true)
                {
                    st.wYear            = (ushort)GPSDateTime.Year;
                    st.wMonth           = (ushort)GPSDateTime.Month;
                    st.wDayOfWeek       = (ushort)(int)GPSDateTime.DayOfWeek;
                    st.wDay             = (ushort)GPSDateTime.Day;
                    st.wHour            = (ushort)GPSDateTime.Hour;
                    st.wMinute          = (ushort)GPSDateTime.Minute;
                    st.wSecond          = (ushort)GPSDateTime.Second;
                    st.wMilliseconds    = (ushort)GPSDateTime.Millisecond;
                    SetSystemTime(ref st);
                }
            }
        }

        /// <summary>
        /// true enables the logger inputs with an azure background and a deep sky blue Browse
        /// button; false disables them all and greys them out.
        /// </summary>
        private void LoggerInputState(bool BoxState)
        {
            textBoxFilename.Enabled = BoxState; 
            textBoxTrackName.Enabled = BoxState;
            textBoxTrackDescription.Enabled = BoxState;
            textBoxLoggerInterval.Enabled = BoxState;
            cboTrackColor.Enabled = BoxState;
            buttonBrowse.Enabled = BoxState;

            // Grey out the inputs while the logger is running.
            Color InputState = (BoxState == true) ? Color.Azure : Color.DimGray;

            textBoxFilename.BackColor = InputState;
            textBoxTrackName.BackColor = InputState;
            textBoxTrackDescription.BackColor = InputState;
            textBoxLoggerInterval.BackColor = InputState;
            cboTrackColor.BackColor = InputState;

            InputState = (BoxState == true) ? Color.DeepSkyBlue : Color.DimGray;
            
            buttonBrowse.BackColor = InputState;
        }

        private string StripMksFormatting(string Revision)
        {
            try
            {
                int nPos = Revision.LastIndexOf(":") + 1;
                int n1   = Revision.LastIndexOf("$");
                string strVal = Revision.Substring(nPos, n1 - nPos ).Trim();
                return strVal;
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the Logger tab into the logger, with the interval in milliseconds ("5" becomes
        /// 5000), then asks before overwriting an existing file. Choosing Cancel leaves the logger
        /// stopped and the menu on "Start".
        /// </summary>
        private bool StartLogger()
        {
            try 
            {
                oLogger.Filename = textBoxFilename.Text;
                oLogger.TrackName = textBoxTrackName.Text;
                oLogger.TrackColor = cboTrackColor.Text;
                oLogger.TrackDescription = textBoxTrackDescription.Text;
                oLogger.Interval = System.Convert.ToInt32(textBoxLoggerInterval.Text) * 1000;

                bool bFileExist = false;
                bool bDoIt      = true;

                bFileExist = System.IO.File.Exists(oLogger.Filename);

                if (bFileExist == true)
                {
                    bDoIt = (MessageBox.Show("File exist, overwrite?", 
                        "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, 
                        MessageBoxDefaultButton.Button1) == DialogResult.OK) ? true : false;
                }

                // Only after Start returns does the menu switch to "Stop" and the inputs lock, so
                // a Start that throws leaves the form as it was.
                if(bDoIt == true)
                {
                    oLogger.Start();
                    mnuAction.Text = "Stop";
                    LoggerInputState(false);
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Stops the logger, sets the menu back to "Start", unlocks the inputs and shows a note
        /// about where to use the log; any failure is shown in a message box.
        /// </summary>
        private bool StopLogger()
        {
            try 
            {
                oLogger.Stop();
                mnuAction.Text = "Start";
                LoggerInputState(true);
                MessageBox.Show("Use log created at:\n" + "www.gpsvisualizer.com/map?form=google",
                    "Log File");
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message, "Stop Logger Error");
            }

            return true;
        }

        /// <summary>
        /// Disposes the designer's component container before the base form cleanup.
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
        /// Builds the menu, the four tab pages and their controls, the clock and status bars and
        /// the idle timer, and wires every event handler named above. The order in which tabs are
        /// added here sets the indexes that oi_SelectedIndexChanged uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuAction = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.mnuMenuExit = new System.Windows.Forms.MenuItem();
            this.mnuMenuSep1 = new System.Windows.Forms.MenuItem();
            this.mnuMenuAbout = new System.Windows.Forms.MenuItem();
            this.oi = new System.Windows.Forms.TabControl();
            this.tabHeading = new System.Windows.Forms.TabPage();
            this.lblAltitude = new System.Windows.Forms.Label();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.lblAltitudeCaption = new System.Windows.Forms.Label();
            this.lblLongitudeCaption = new System.Windows.Forms.Label();
            this.lblLatitudeCaption = new System.Windows.Forms.Label();
            this.heading1 = new Heading.Heading();
            this.tabSatellites = new System.Windows.Forms.TabPage();
            this.lblSignalStrength = new System.Windows.Forms.Label();
            this.signalStrength1 = new SignalStrength.SignalStrength();
            this.satelliteMap1 = new SatelliteMap.SatelliteMap();
            this.tabLogger = new System.Windows.Forms.TabPage();
            this.cboTrackColor = new System.Windows.Forms.ComboBox();
            this.textBoxLoggerInterval = new System.Windows.Forms.TextBox();
            this.textBoxTrackDescription = new System.Windows.Forms.TextBox();
            this.lblTrackDescription = new System.Windows.Forms.Label();
            this.lblTrackColor = new System.Windows.Forms.Label();
            this.textBoxTrackName = new System.Windows.Forms.TextBox();
            this.lblTrackName = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.tabRawData = new System.Windows.Forms.TabPage();
            this.rawData1 = new RawData.RawData();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblClock = new System.Windows.Forms.Label();
            this.timerNoSuspend = new System.Windows.Forms.Timer();
            this.oi.SuspendLayout();
            this.tabHeading.SuspendLayout();
            this.tabSatellites.SuspendLayout();
            this.tabLogger.SuspendLayout();
            this.tabRawData.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuAction);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            // 
            // mnuAction
            // 
            this.mnuAction.Text = "";
            this.mnuAction.Click += new System.EventHandler(this.mnuAction_Click);
            // mnuMenu
            // 
            this.mnuMenu.MenuItems.Add(this.mnuMenuExit);
            this.mnuMenu.MenuItems.Add(this.mnuMenuSep1);
            this.mnuMenu.MenuItems.Add(this.mnuMenuAbout);
            this.mnuMenu.Text = "Menu";
            // 
            // mnuMenuExit
            // 
            this.mnuMenuExit.Text = "Exit";
            this.mnuMenuExit.Click += new System.EventHandler(this.mnuMenuExit_Click);
            // 
            // mnuMenuSep1
            // 
            this.mnuMenuSep1.Text = "-";
            // 
            // mnuMenuAbout
            // 
            this.mnuMenuAbout.Text = "About";
            this.mnuMenuAbout.Click += new System.EventHandler(this.mnuMenuAbout_Click);
            // 
            // oi
            // 
            this.oi.Controls.Add(this.tabHeading);
            this.oi.Controls.Add(this.tabSatellites);
            this.oi.Controls.Add(this.tabLogger);
            this.oi.Controls.Add(this.tabRawData);
            this.oi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oi.Location = new System.Drawing.Point(0, 18);
            this.oi.Name = "oi";
            this.oi.SelectedIndex = 0;
            this.oi.Size = new System.Drawing.Size(240, 232);
            this.oi.TabIndex = 0;
            this.oi.SelectedIndexChanged += new System.EventHandler(this.oi_SelectedIndexChanged);
            // 
            // tabHeading
            // 
            this.tabHeading.BackColor = System.Drawing.Color.Black;
            this.tabHeading.Controls.Add(this.lblAltitude);
            this.tabHeading.Controls.Add(this.lblLongitude);
            this.tabHeading.Controls.Add(this.lblLatitude);
            this.tabHeading.Controls.Add(this.lblAltitudeCaption);
            this.tabHeading.Controls.Add(this.lblLongitudeCaption);
            this.tabHeading.Controls.Add(this.lblLatitudeCaption);
            this.tabHeading.Controls.Add(this.heading1);
            this.tabHeading.Location = new System.Drawing.Point(0, 0);
            this.tabHeading.Name = "tabHeading";
            this.tabHeading.Size = new System.Drawing.Size(240, 209);
            this.tabHeading.Text = "Heading";
            // 
            // lblAltitude
            // 
            this.lblAltitude.BackColor = System.Drawing.Color.Black;
            this.lblAltitude.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblAltitude.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblAltitude.Location = new System.Drawing.Point(71, 192);
            this.lblAltitude.Name = "lblAltitude";
            this.lblAltitude.Size = new System.Drawing.Size(166, 17);
            this.lblAltitude.Text = "---------";
            this.lblAltitude.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLongitude
            // 
            this.lblLongitude.BackColor = System.Drawing.Color.Black;
            this.lblLongitude.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblLongitude.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblLongitude.Location = new System.Drawing.Point(71, 175);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(169, 17);
            this.lblLongitude.Text = "---------";
            this.lblLongitude.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblLatitude
            // 
            this.lblLatitude.BackColor = System.Drawing.Color.Black;
            this.lblLatitude.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblLatitude.ForeColor = System.Drawing.Color.Chartreuse;
            this.lblLatitude.Location = new System.Drawing.Point(71, 158);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(169, 17);
            this.lblLatitude.Text = "---------";
            this.lblLatitude.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAltitudeCaption
            // 
            this.lblAltitudeCaption.BackColor = System.Drawing.Color.Black;
            this.lblAltitudeCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblAltitudeCaption.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblAltitudeCaption.Location = new System.Drawing.Point(0, 192);
            this.lblAltitudeCaption.Name = "lblAltitudeCaption";
            this.lblAltitudeCaption.Size = new System.Drawing.Size(65, 17);
            this.lblAltitudeCaption.Text = "Altitude:";
            this.lblAltitudeCaption.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLongitudeCaption
            // 
            this.lblLongitudeCaption.BackColor = System.Drawing.Color.Black;
            this.lblLongitudeCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblLongitudeCaption.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblLongitudeCaption.Location = new System.Drawing.Point(0, 175);
            this.lblLongitudeCaption.Name = "lblLongitudeCaption";
            this.lblLongitudeCaption.Size = new System.Drawing.Size(65, 17);
            this.lblLongitudeCaption.Text = "Longitude:";
            this.lblLongitudeCaption.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLatitudeCaption
            // 
            this.lblLatitudeCaption.BackColor = System.Drawing.Color.Black;
            this.lblLatitudeCaption.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblLatitudeCaption.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblLatitudeCaption.Location = new System.Drawing.Point(0, 154);
            this.lblLatitudeCaption.Name = "lblLatitudeCaption";
            this.lblLatitudeCaption.Size = new System.Drawing.Size(65, 17);
            this.lblLatitudeCaption.Text = "Latitude:";
            this.lblLatitudeCaption.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // heading1
            // 
            this.heading1.Bearing = 0;
            this.heading1.DisplaySpeedIn = Heading.Heading.SpeedUnits.Knots;
            this.heading1.ForeColor = System.Drawing.Color.Lime;
            this.heading1.Location = new System.Drawing.Point(50, 8);
            this.heading1.Name = "heading1";
            this.heading1.Size = new System.Drawing.Size(143, 143);
            this.heading1.SpeedInKnots = 0;
            this.heading1.SpeedInKPH = 0;
            this.heading1.SpeedInMPH = 0;
            this.heading1.TabIndex = 0;
            // 
            // tabSatellites
            // 
            this.tabSatellites.BackColor = System.Drawing.Color.Black;
            this.tabSatellites.Controls.Add(this.lblSignalStrength);
            this.tabSatellites.Controls.Add(this.signalStrength1);
            this.tabSatellites.Controls.Add(this.satelliteMap1);
            this.tabSatellites.Location = new System.Drawing.Point(0, 0);
            this.tabSatellites.Name = "tabSatellites";
            this.tabSatellites.Size = new System.Drawing.Size(232, 206);
            this.tabSatellites.Text = "Satellites";
            // 
            // lblSignalStrength
            // 
            this.lblSignalStrength.BackColor = System.Drawing.Color.Black;
            this.lblSignalStrength.ForeColor = System.Drawing.Color.Moccasin;
            this.lblSignalStrength.Location = new System.Drawing.Point(7, 170);
            this.lblSignalStrength.Name = "lblSignalStrength";
            this.lblSignalStrength.Size = new System.Drawing.Size(139, 20);
            this.lblSignalStrength.Text = "Total Signal Strength:";
            // 
            // signalStrength1
            // 
            this.signalStrength1.BackColor = System.Drawing.Color.Black;
            this.signalStrength1.Location = new System.Drawing.Point(7, 190);
            this.signalStrength1.Name = "signalStrength1";
            this.signalStrength1.Size = new System.Drawing.Size(229, 10);
            this.signalStrength1.TabIndex = 25;
            // 
            // satelliteMap1
            // 
            this.satelliteMap1.BackColor = System.Drawing.Color.Black;
            this.satelliteMap1.Location = new System.Drawing.Point(38, 0);
            this.satelliteMap1.Name = "satelliteMap1";
            this.satelliteMap1.Size = new System.Drawing.Size(175, 175);
            this.satelliteMap1.TabIndex = 24;
            // 
            // tabLogger
            // 
            this.tabLogger.BackColor = System.Drawing.Color.Black;
            this.tabLogger.Controls.Add(this.cboTrackColor);
            this.tabLogger.Controls.Add(this.textBoxLoggerInterval);
            this.tabLogger.Controls.Add(this.textBoxTrackDescription);
            this.tabLogger.Controls.Add(this.lblTrackDescription);
            this.tabLogger.Controls.Add(this.lblTrackColor);
            this.tabLogger.Controls.Add(this.textBoxTrackName);
            this.tabLogger.Controls.Add(this.lblTrackName);
            this.tabLogger.Controls.Add(this.lblInterval);
            this.tabLogger.Controls.Add(this.buttonBrowse);
            this.tabLogger.Controls.Add(this.textBoxFilename);
            this.tabLogger.Controls.Add(this.lblFileName);
            this.tabLogger.Location = new System.Drawing.Point(0, 0);
            this.tabLogger.Name = "tabLogger";
            this.tabLogger.Size = new System.Drawing.Size(240, 209);
            this.tabLogger.Text = "Logger";
            // 
            // cboTrackColor
            // 
            this.cboTrackColor.BackColor = System.Drawing.Color.Azure;
            this.cboTrackColor.Items.Add("Red");
            this.cboTrackColor.Items.Add("Orange");
            this.cboTrackColor.Items.Add("Yellow");
            this.cboTrackColor.Items.Add("Green");
            this.cboTrackColor.Items.Add("Cyan");
            this.cboTrackColor.Items.Add("Blue");
            this.cboTrackColor.Items.Add("Violet");
            this.cboTrackColor.Items.Add("Magaenta");
            this.cboTrackColor.Location = new System.Drawing.Point(116, 183);
            this.cboTrackColor.Name = "cboTrackColor";
            this.cboTrackColor.Size = new System.Drawing.Size(111, 22);
            this.cboTrackColor.TabIndex = 55;
            // 
            // textBoxLoggerInterval
            // 
            this.textBoxLoggerInterval.BackColor = System.Drawing.Color.Azure;
            this.textBoxLoggerInterval.ForeColor = System.Drawing.Color.Black;
            this.textBoxLoggerInterval.Location = new System.Drawing.Point(7, 182);
            this.textBoxLoggerInterval.Name = "textBoxLoggerInterval";
            this.textBoxLoggerInterval.Size = new System.Drawing.Size(93, 21);
            this.textBoxLoggerInterval.TabIndex = 49;
            this.textBoxLoggerInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLoggerInterval_KeyPress);
            this.textBoxLoggerInterval.LostFocus += new System.EventHandler(this.textBoxLoggerInterval_LostFocus);
            // 
            // textBoxTrackDescription
            // 
            this.textBoxTrackDescription.BackColor = System.Drawing.Color.Azure;
            this.textBoxTrackDescription.ForeColor = System.Drawing.Color.Black;
            this.textBoxTrackDescription.Location = new System.Drawing.Point(7, 119);
            this.textBoxTrackDescription.Multiline = true;
            this.textBoxTrackDescription.Name = "textBoxTrackDescription";
            this.textBoxTrackDescription.Size = new System.Drawing.Size(220, 38);
            this.textBoxTrackDescription.TabIndex = 46;
            // 
            // lblTrackDescription
            // 
            this.lblTrackDescription.BackColor = System.Drawing.Color.Black;
            this.lblTrackDescription.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTrackDescription.Location = new System.Drawing.Point(7, 106);
            this.lblTrackDescription.Name = "lblTrackDescription";
            this.lblTrackDescription.Size = new System.Drawing.Size(110, 17);
            this.lblTrackDescription.Text = "Track Description:";
            // 
            // lblTrackColor
            // 
            this.lblTrackColor.BackColor = System.Drawing.Color.Black;
            this.lblTrackColor.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTrackColor.Location = new System.Drawing.Point(136, 169);
            this.lblTrackColor.Name = "lblTrackColor";
            this.lblTrackColor.Size = new System.Drawing.Size(77, 20);
            this.lblTrackColor.Text = "Track Color:";
            // 
            // textBoxTrackName
            // 
            this.textBoxTrackName.BackColor = System.Drawing.Color.Azure;
            this.textBoxTrackName.ForeColor = System.Drawing.Color.Black;
            this.textBoxTrackName.Location = new System.Drawing.Point(7, 72);
            this.textBoxTrackName.Name = "textBoxTrackName";
            this.textBoxTrackName.Size = new System.Drawing.Size(220, 21);
            this.textBoxTrackName.TabIndex = 45;
            // 
            // lblTrackName
            // 
            this.lblTrackName.BackColor = System.Drawing.Color.Black;
            this.lblTrackName.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblTrackName.Location = new System.Drawing.Point(7, 59);
            this.lblTrackName.Name = "lblTrackName";
            this.lblTrackName.Size = new System.Drawing.Size(84, 20);
            this.lblTrackName.Text = "Track Name:";
            // 
            // lblInterval
            // 
            this.lblInterval.BackColor = System.Drawing.Color.Black;
            this.lblInterval.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblInterval.Location = new System.Drawing.Point(7, 169);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(97, 17);
            this.lblInterval.Text = "Interval (secs):";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.buttonBrowse.ForeColor = System.Drawing.Color.Black;
            this.buttonBrowse.Location = new System.Drawing.Point(195, 26);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(32, 21);
            this.buttonBrowse.TabIndex = 44;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.BackColor = System.Drawing.Color.Azure;
            this.textBoxFilename.ForeColor = System.Drawing.Color.Black;
            this.textBoxFilename.Location = new System.Drawing.Point(7, 26);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(190, 21);
            this.textBoxFilename.TabIndex = 43;
            // 
            // lblFileName
            // 
            this.lblFileName.BackColor = System.Drawing.Color.Black;
            this.lblFileName.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lblFileName.Location = new System.Drawing.Point(7, 13);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(61, 20);
            this.lblFileName.Text = "Filename:";
            // 
            // tabRawData
            // 
            this.tabRawData.BackColor = System.Drawing.Color.Black;
            this.tabRawData.Controls.Add(this.rawData1);
            this.tabRawData.Location = new System.Drawing.Point(0, 0);
            this.tabRawData.Name = "tabRawData";
            this.tabRawData.Size = new System.Drawing.Size(232, 206);
            this.tabRawData.Text = "Raw Data";
            // 
            // rawData1
            // 
            this.rawData1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.rawData1.BackColor = System.Drawing.Color.Black;
            this.rawData1.ForeColor = System.Drawing.Color.Wheat;
            this.rawData1.Location = new System.Drawing.Point(0, 0);
            this.rawData1.Name = "rawData1";
            this.rawData1.Size = new System.Drawing.Size(232, 206);
            this.rawData1.TabIndex = 0;
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.Gold;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.Location = new System.Drawing.Point(0, 250);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(240, 18);
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblClock
            // 
            this.lblClock.BackColor = System.Drawing.Color.Gold;
            this.lblClock.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblClock.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblClock.Location = new System.Drawing.Point(0, 0);
            this.lblClock.Name = "lblClock";
            this.lblClock.Size = new System.Drawing.Size(240, 18);
            this.lblClock.Text = "Clock:";
            this.lblClock.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timerNoSuspend
            // 
            this.timerNoSuspend.Enabled = true;
            this.timerNoSuspend.Interval = 60000;
            this.timerNoSuspend.Tick += new System.EventHandler(this.timerNoSuspend_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.oi);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblClock);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Text = "GPS Demo";
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.oi.ResumeLayout(false);
            this.tabHeading.ResumeLayout(false);
            this.tabSatellites.ResumeLayout(false);
            this.tabLogger.ResumeLayout(false);
            this.tabRawData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
