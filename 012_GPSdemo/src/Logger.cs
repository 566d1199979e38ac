/*
 * Logs GPS track points to a CSV file on a background thread. Start truncates the file, writes a
 * column header, then starts a below-normal-priority thread that every Interval milliseconds reads
 * a position from the Gps object and appends a line when all its fields are valid. Stop clears a
 * running flag and sets a wait handle so the thread leaves its sleep and loop. All settings and
 * thread state are static, so every Logger instance shares one file, one thread and one set of
 * track values. Failures are reported through ErrorMessageEvent instead of being thrown, and
 * reaching the size limit ends logging through LoggerStoppedEvent.
 */
using System;
using System.IO;
using System.Threading;
using SatelliteData;

namespace GPSdemo
{
    /// <summary>
    /// Signature for ErrorMessageEvent; the text is in MessageEventArgs.Message.
    /// </summary>
    public delegate void ErrorEventHandler(object sender, MessageEventArgs e);
    public delegate void LoggerStoppedHandler(object sender, MessageEventArgs e);

    /// <summary>
    /// Carries one text message for both logger events.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private string m_strMessage;
        #region public properties
        public string Message
        {
            get
            {
                return m_strMessage;
            }
            set
            {
                m_strMessage = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Static fields below are shared across instances, so a second Logger changes the file path
    /// and Gps source used by a thread that is already running.
    /// </summary>
    public class Logger
    {
        private static string m_strTrackName = "Track 1";
        private static string m_strTrackColor = "Green";
        private static string m_strTrackDescription = "GPS data collected with the Honeywell GPS Demo.";
        private static string m_strFilePath = @"\Storage Card\GPSDemo.log";
        /// <summary>
        /// Size limit in bytes, compared with the file length before each append.
        /// </summary>
        private static long m_maxlogfilesize = 3000000; 
        /// <summary>
        /// Wait between position reads in milliseconds, so 5000 gives at most one line every five
        /// seconds.
        /// </summary>
        private static int m_iInterval = 5000;
        private static Gps m_GPS = null;
        /// <summary>
        /// Marks the next appended line as the first since Start, the only one that carries track
        /// name, color and description.
        /// </summary>
        private static bool m_firstwrite = true;
        private static Thread m_tlogger = null;
        private static bool m_bKeepThreadRunning = false;
        /// <summary>
        /// Manual reset, so once Stop sets it, every later wait returns at once until Start resets
        /// it.
        /// </summary>
        private static ManualResetEvent m_stopSignal = new ManualResetEvent(false);
        #region events
        public event ErrorEventHandler ErrorMessageEvent;
        public event LoggerStoppedHandler LoggerStoppedEvent;
        #endregion 
        #region event raising methods
        /// <summary>
        /// Handlers run on the calling thread, which may be the logger thread.
        /// </summary>
        protected virtual void RaiseErrorMessageEvent(MessageEventArgs e)
        {
            ErrorMessageEvent(this, e);
        }
        protected virtual void RaiseLoggerStoppedEvent(MessageEventArgs e)
        {
            LoggerStoppedEvent(this, e);
        }
        #endregion
        #region constructors/destructor
        /// <summary>
        /// Picks the storage card when its folder exists, else the program's folder; this overrides
        /// any Filename set before construction.
        /// </summary>
        public Logger(Gps GPS)
        {
            m_GPS = GPS;
            if (Directory.Exists(@"\Storage Card"))
            {
                m_strFilePath = @"\Storage Card\GPSDemo.log";
            }
            else
            {
                m_strFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GPSDemo.log");
            }
        }
        /// <summary>
        /// Stops a running logger thread when the instance is collected.
        /// </summary>
        ~Logger()
        {
            if (m_tlogger != null)
                Stop();
        }
        #endregion
        #region public properties
        /// <summary>
        /// True from Start until the worker's finally block clears the thread reference.
        /// </summary>
        public bool Enable
        {
            get
            {
                if (m_tlogger == null)
                    return false;
                else
                    return true;
            }
        }
        public string TrackDescription
        {
            get
            {
                return m_strTrackDescription;
            }
            set
            {
                m_strTrackDescription = value;
            }
        }
        public string TrackName
        {
            get
            {
                return m_strTrackName;
            }
            set
            {
                m_strTrackName = value;
            }
        }
        public string TrackColor
        {
            get
            {
                return m_strTrackColor;
            }
            set
            {
                m_strTrackColor = value;
            }
        }
        /// <summary>
        /// Reads the current length from disk on each call; on failure it raises ErrorMessageEvent
        /// and returns -1 so callers can tell failure from an empty file.
        /// </summary>
        public long LogFileSize
        {
            get 
            {
                try
                {
                    FileInfo fileinfo = new FileInfo(m_strFilePath);
                    return fileinfo.Length;
                }
                catch (Exception e)
                {
                    MessageEventArgs newEvent = new MessageEventArgs();
                    newEvent.Message = "Error retrieving Logger file size!  " + e.Message;
                    RaiseErrorMessageEvent(newEvent);
                    return -1;
                }
            }
        }
        public long MaxLogFileSize
        {
            get 
            {
                return m_maxlogfilesize;
            }
            set 
            {
                m_maxlogfilesize = value;
            }
        }
        public string Filename
        {
            get
            {
                return m_strFilePath;
            }
            set
            {
                m_strFilePath = value;
            }
        }
        public int Interval
        {
            get
            {
                return m_iInterval;
            }
            set
            {
                m_iInterval = value;
            }
        }
        #endregion 
        #region private functions
        /// <summary>
        /// Makes one logging attempt: skips silently when there is no Gps or the fix is incomplete,
        /// ends the loop when the size is over the limit or unreadable, and otherwise appends one
        /// line.
        /// </summary>
        private void LogPosition()
        {
            try
            {
                if (m_GPS != null)
                {
                    GpsPosition tempPOSITION = m_GPS.GetPosition();

                    // Every field written to the line must be valid, so a fix lacking any one of
                    // them, such as heading, writes nothing this pass.
                    if (tempPOSITION != null &&
                    tempPOSITION.TimeValid &&
                    tempPOSITION.LatitudeValid &&
                    tempPOSITION.LongitudeValid &&
                    tempPOSITION.SeaLevelAltitudeValid &&
                    tempPOSITION.SpeedValid &&
                    tempPOSITION.HeadingValid)
                    {
                        // The check runs before the append, so the file can pass the limit by one
                        // line; with a limit of 3000000 a file of 2999990 bytes still gets one
                        // more line.
                        if (LogFileSize > MaxLogFileSize)
                        {
                            MessageEventArgs newEvent = new MessageEventArgs();
                            newEvent.Message = "Log file exceeded maximum size, logger stopped.";
                            RaiseLoggerStoppedEvent(newEvent);
                            m_bKeepThreadRunning = false;
                        }
                        else if (LogFileSize < 0)
                        {
                            // The size read has already raised its own error event with details;
                            // this second event tells that logging ends.
                            MessageEventArgs newEvent = new MessageEventArgs();
                            newEvent.Message = "Logger stopped.";
                            RaiseErrorMessageEvent(newEvent);
                            m_bKeepThreadRunning = false;
                        }
                        else
                        {
                            FileInfo fileinfo = new FileInfo(Filename);

                            if (fileinfo != null)
                            {
                                // Opened without sharing for each line and closed right after, so
                                // the file is held only during the write.
                                FileStream filestream = fileinfo.Open(FileMode.Append, FileAccess.Write, FileShare.None);

                                if (filestream != null)
                                {
                                    StreamWriter file = new StreamWriter(filestream);

                                    String strPosition = "";

                                    // Fields follow the header order Start writes: type, time,
                                    // latitude, longitude, altitude, speed, heading.
                                    strPosition = "T,"; //trackpoint type = TRACKPOINT
                                    strPosition += tempPOSITION.Time + ",";
                                    strPosition += tempPOSITION.Latitude + ",";
                                    strPosition += tempPOSITION.Longitude + ",";
                                    strPosition += tempPOSITION.SeaLevelAltitude + ",";
                                    strPosition += tempPOSITION.Speed + ",";

                                    // Only the first line after Start fills the name, color and
                                    // description columns; later lines end at heading.
                                    if (m_firstwrite)
                                    {
                                        strPosition += tempPOSITION.Heading + ",";
                                        strPosition += TrackName + ",";
                                        strPosition += TrackColor + ",";
                                        strPosition += TrackDescription;

                                        m_firstwrite = false;
                                    }
                                    else
                                    {
                                        strPosition += tempPOSITION.Heading;
                                    }

                                    file.WriteLine(strPosition);
                                    file.Flush();
                                    file.Close();
                                    filestream.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is swallowed here, so the worker loop keeps going and tries again
                // after the next wait.
                MessageEventArgs newEvent = new MessageEventArgs();
                newEvent.Message = "Logger thread Abort";
                RaiseErrorMessageEvent(newEvent);
            }
        }
        /// <summary>
        /// Body of the logger thread; it loops until the running flag is cleared.
        /// </summary>
        void _WorkerThread()
        {
            try
            {
                // The flag is read before each attempt, so clearing it inside LogPosition ends the
                // loop after that attempt.
                while (m_bKeepThreadRunning)
                {
                    LogPosition();
                    // Interval is read each pass, so a new value takes effect after the current
                    // wait; Stop ends the wait at once.
                    m_stopSignal.WaitOne(Interval);
                }
            }
            catch (ThreadAbortException)
            {
                MessageEventArgs newEvent = new MessageEventArgs();
                newEvent.Message = "Logger thread Abort";
                RaiseErrorMessageEvent(newEvent);
            }
            catch (Exception e)
            {
                MessageEventArgs newEvent = new MessageEventArgs();
                newEvent.Message = "Logger thread error" + e.Message;
                RaiseErrorMessageEvent(newEvent);
            }
            finally
            {
                // Clearing the thread reference lets Start create a new thread and makes Enable
                // return false.
                m_bKeepThreadRunning = false;
                m_tlogger = null;
            }
        }
        #endregion

        #region public functions
        public void Start()
        {
            try
            {
                // Does nothing while a thread already exists, so calling Start twice does not
                // start a second logger or truncate the file again.
                if (m_tlogger == null)
                {
                    FileInfo fileinfo = new FileInfo(Filename);

                    if (fileinfo != null)
                    {
                        // FileMode.Create truncates any earlier log, so each Start begins a new
                        // file holding only the header.
                        FileStream filestream = fileinfo.Open(FileMode.Create, FileAccess.Write, FileShare.None);

                        if (filestream != null)
                        {
                            StreamWriter file = new StreamWriter(filestream);

                            file.WriteLine("type,time,latitude,longitude,altitude (feet),speed (mph),heading,name,color,description");

                            file.Close();
                            filestream.Close();
                        }
                    }

                    // Set before the thread starts so its first loop test sees true.
                    m_bKeepThreadRunning = true;

                    ThreadStart starter = new ThreadStart(_WorkerThread);

                    m_tlogger = new Thread(starter);
                    m_tlogger.Priority = System.Threading.ThreadPriority.BelowNormal;

                    // Reset before the thread starts so the first line of the new file carries the
                    // track fields.
                    m_firstwrite = true;

                    // Without this, a handle left set by an earlier Stop would make each wait
                    // return at once and the loop would run with no delay.
                    m_stopSignal.Reset();
                    m_tlogger.Start();
                }
            }
            catch (Exception e)
            {
                MessageEventArgs newEvent = new MessageEventArgs();
                newEvent.Message = "Logger thread error" + e.Message;
                RaiseErrorMessageEvent(newEvent);
            }
        }
        /// <summary>
        /// Only asks the loop to finish and wakes it; the thread may still write one more line before
        /// it ends.
        /// </summary>
        public void Stop()
        {
            // The flag ends the loop at its next test; setting the handle cuts short the current
            // wait.
            m_bKeepThreadRunning = false;
            m_stopSignal.Set();
        }
        #endregion
    }
}
