using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MiveRix.SmartDevice.Component
{
    //*************************************************************************
    // Class :  PreviousInstance
    // Purpose: This component determines if a previous instance of an
    //          application is already running.
    //*************************************************************************
    public class PreviousInstance : IDisposable
    {
        //---------------------------------------------------------------------
        // Delegates
        //---------------------------------------------------------------------
        private delegate int DelegateMethodEnumWindows(IntPtr hWnd, int lParam);

        //---------------------------------------------------------------------
        // Constants
        //---------------------------------------------------------------------
        const int ERROR_ALREADY_EXISTS = 183;

        //---------------------------------------------------------------------
        // Class Variables
        //---------------------------------------------------------------------
        private string m_WindowTitle;

        #region APIs

        // This method creates or opens a named or unnamed mutex object.
        [DllImport("coredll.dll", EntryPoint = "CreateMutexW", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int CreateMutex([In] IntPtr lpMutexAttributes,
            // This method sets ownership of the mutex object to the calling
            // thread -- the call returns the mutex object handle whether
            // the mutex object is locked or not.
                                      [In] bool InitialOwner,
                                      [In] string MutexName);

        // This method enumerates all top-level windows on the screen.
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int EnumWindows([In]
                                      [MarshalAs(UnmanagedType.FunctionPtr)] DelegateMethodEnumWindows
                                      lpEnumFunc,
                                      [In] int lParam);

        // This method copies the text of the specified window's title bar
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern int GetWindowText([In] IntPtr hWnd,
                                        [In] StringBuilder lpString,
                                        [In] int nMaxCount);

        // This method brings the window into the foreground
        [DllImport("coredll.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool SetForegroundWindow([In] IntPtr hWnd);

        #endregion


        public PreviousInstance()
        {
            // Do nothing. Simply present the default constructor
        }

        public void Dispose()
        {
            try
            {
                GC.SuppressFinalize(this);
                return;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        // Public method required to determine whether or not a previous instance
        // currently exists. The program will terminate running if true.
        public bool PreviousInstanceExist(string l_ApplicationName, string l_WindowTitle)
        {
            try
            {
                // Attempt to create a mutex and name it for this application
                CreateMutex(IntPtr.Zero, true, l_ApplicationName);
                // The last error is read through Marshal.GetLastWin32Error, which holds the
                // value saved by the runtime as soon as CreateMutex returned.
                if (Marshal.GetLastWin32Error() == ERROR_ALREADY_EXISTS)
                {
                    // Bring the open form (which must already be labeled with the
                    // application's title, to the forefront
                    m_WindowTitle = l_WindowTitle;
                    EnumWindows(new DelegateMethodEnumWindows(ProcessWindowTitle), 0);
                    // True is returned whether or not a matching window was found and raised.
                    return (true);
                }
                return (false);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        // Private method called by the EnumWindows method. This method matches the window
        // title with the applications window title and moves it to the foreground.
        private int ProcessWindowTitle(IntPtr hWnd, int lParam)
        {
            try
            {
                // Titles longer than 1023 characters are truncated before matching.
                StringBuilder sbParam = new StringBuilder(1024);
                GetWindowText(hWnd, sbParam, 1024);

                if (sbParam.Length > 0)
                {
                    string curWindowTitle = sbParam.ToString();
                    // Match is by substring, so any window whose title contains the application
                    // title, not only an exact match, is brought forward.
                    if (curWindowTitle.IndexOf(m_WindowTitle) > -1)
                    {
                        // Move the instance of that window to the foreground and stop
                        // continued EnumWindows
                        SetForegroundWindow(hWnd);
                        // Returning 0 stops EnumWindows after the first match; returning 1
                        // continues with the next window.
                        return (0);
                    }
                }
                // Continue EnumWindows
                return (1);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    }
}
