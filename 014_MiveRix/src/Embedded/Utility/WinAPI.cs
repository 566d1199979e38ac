/*
 * Declares platform-invoke entry points into coredll.dll for finding, focusing, showing and
 * enabling windows, for keyboard state, synthetic key events and hotkeys, for system parameters,
 * and for files and events. The enums give those calls typed arguments, and each value reaches the
 * native function as its underlying integer. The only managed logic is in SetEvent and ResetEvent,
 * which both call the private EventModify import with different state codes. Handles returned by
 * sysCreateFileW and sysCreateEventW belong to the caller and are released with sysCloseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace MiveRix.Embedded.Utility
{
    // Summary:
    //     Contains the required methods and constants from winbase.h and winuser.h that
    //     are used for proper integration with the native Win32 API. All types that used
    //     are actually wrapped in small structs or byte arrays in the higher level modules
    //     of this library. So some types provided here are actually simplified to work within
    //     the context given.
    public static class WinAPI
    {
        /// <summary>
        /// Each nonzero member is a single bit, so read and write access can be requested together
        /// by OR-ing the values, for example GenericRead | GenericWrite.
        /// </summary>
        public enum AccessType : uint
        {
            Generic = 0u,
            GenericRead = 2147483648u,
            GenericWrite = 1073741824u,
        }

        public enum CreateType : int
        {
            CreateNew = 1,
            CreateAlways = 2,
            OpenExisting = 3,
            OpenAlways = 4,
            TruncateExisting = 5,
        }

        public enum FileAttributes : uint
        {
            None = 0u,
            WriteThrough = 2147483648u,
            Overlapped = 1073741824u,
            NoBuffering = 536870912u,
            RandomAccess = 268435456u,
        }

        public enum GetWindowType : int
        {
            First = 0,
            Last = 1,
            Next = 2,
            Previous = 3,
            Owner = 4,
            Child = 5,
        }

        /// <summary>
        /// These identifiers are the keys passed to sysRegisterHotKey, and the same identifier must
        /// be given to sysUnregisterHotKey to release the registration.
        /// </summary>
        public enum HotkeyID : int
        {
            Scan = 50432,
            ArrowUp = 50448,
            ArrowDown = 50449,
            ArrowLeft = 50450,
            ArrowRight = 50451,
            Prior = 50464,
            Next = 50465,
        }

        /// <summary>
        /// The members are distinct bits, so modifiers combine with OR; Control | Shift gives 6.
        /// </summary>
        public enum HotkeyModify : int
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Win = 8,
            Keyup = 4096,
        }

        public enum KeyFlags : int
        {
            ExtendedKey = 1,
            KeyUp = 2,
        }

        /// <summary>
        /// Read | Write gives 3, which lets other opens share the file for both reading and
        /// writing.
        /// </summary>
        public enum ShareMode : int
        {
            Read = 1,
            Write = 2,
        }

        /// <summary>
        /// The Get and Set codes usually sit next to each other with Set one above Get, but the
        /// work-area pair is reversed (Set 47, Get 48), so a Set code cannot be derived by adding
        /// one.
        /// </summary>
        public enum SystemQuery : int
        {
            GetAccessTimeout = 60,
            GetFontSmoothing = 74,
            GetHighContrast = 66,
            GetMouse = 3,
            GetMouseKeys = 54,
            GetScreenSaveTimeout = 14,
            GetShowSounds = 56,
            GetSoundsEntry = 64,
            GetStickyKeys = 58,
            GetToggleKeys = 52,
            GetWheelScrollLines = 104,
            GetWorkArea = 48,
            SetAccessTimeout = 61,
            SetFontSmoothing = 75,
            SetHighContrast = 67,
            SetMouse = 4,
            SetMouseKeys = 55,
            SetScreenSaveTimeout = 15,
            SetShowSounds = 57,
            SetSoundsEntry = 65,
            SetStickyKeys = 59,
            SetToggleKey = 53,
            SetWheelScrollLine = 105,
            SetWorkArea = 47,
        }

        public enum WinInit : int
        {
            UpdateIniFile = 1,
            SendChange = 2,
        }

        public enum WindowType : int
        {
            Hide = 0,
            ShowNormal = 1,
            Show = 5,
            ShowNA = 8,
        }

        /// <summary>
        /// Because this is a const, its value is compiled into every assembly that uses it, so
        /// changing it requires rebuilding those callers.
        /// </summary>
        public const string NET_CLASSNAME = "#NETCF_AGL_BASE_"; 

        [DllImport("coredll.dll", EntryPoint = "EnableWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysEnableWindow(IntPtr hWindowHandle, [MarshalAs(UnmanagedType.Bool)] bool bEnable);

        [DllImport("coredll.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr sysFindWindow(string ClassName, string WindowName);

        /// <summary>
        /// The result is a short whose sign bit is set while the key is held down, so callers test
        /// for a negative value.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetAsyncKeyState", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern short sysGetAsyncKeyState(int VirtualKeyCode);

        /// <summary>
        /// The caller allocates ClassName and passes its length, which keeps the native code from
        /// writing past the array; the return value is the count of characters written.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetClassName", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int sysGetClassName(IntPtr hHandle, char[] ClassName, int ClassNameLength);

        [DllImport("coredll.dll", EntryPoint = "GetForegroundWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr sysGetForegroundWindow();

        [DllImport("coredll.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern short sysGetKeyState(int VirtualKey);

        /// <summary>
        /// With SetLastError = true on every import, the marshaler saves the native error code
        /// after each call, and Marshal.GetLastWin32Error also reads it.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetLastError", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int sysGetLastError();

        /// <summary>
        /// To walk a sibling list, start with First and then call again with Next on each result
        /// until IntPtr.Zero comes back.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "GetWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr sysGetWindow(IntPtr hHandle, GetWindowType val);

        [DllImport("coredll.dll", EntryPoint = "GetWindowText", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int sysGetWindowText(IntPtr hHandle, char[] ReceiveBuffer, int BufferMaxCount);

        /// <summary>
        /// A complete key press takes two calls: one without KeyUp and then one with KeyUp for the
        /// same virtual key.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "keybd_event", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern void sysKeyboardEvent(byte VirtualKeyCode, byte ScanCode, KeyFlags KeyFlag, int dwExtraInfo);

        [DllImport("coredll.dll", EntryPoint = "RegisterHotKey", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysRegisterHotKey(IntPtr hHandle, HotkeyID id, HotkeyModify fsModifiers, int VirtualKeyCode);

        [DllImport("coredll.dll", EntryPoint = "SetForegroundWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysSetForegroundWindow(IntPtr hHandle);

        [DllImport("coredll.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysShowWindow(IntPtr hHandle, WindowType type);

        /// <summary>
        /// pvParam is typed as a char array here, so only queries whose data fits that buffer shape
        /// can be used through this declaration.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysSystemParametersInfoW(SystemQuery Action, int uiParam, char[] pvParam, WinInit winInit);

        [DllImport("coredll.dll", EntryPoint = "UnregisterHotKey", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysUnregisterHotKey(IntPtr hHandle, HotkeyID id);
 	
        /// <summary>
        /// A failed open returns an invalid handle rather than throwing, so callers check the
        /// result before using it and close it with sysCloseHandle when done.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr sysCreateFileW(
            string lpFileName,				                    // file name
            AccessType dwDesiredAccess,				            // access mode
            ShareMode dwShareMode,					            // share mode
            IntPtr lpSecurityAttributes,				        // SD
            CreateType dwCreationDisposition,				    // how to create
            FileAttributes dwFlagsAndAttributes,				// file attributes
            IntPtr hTemplateFile					            // handle to template file
        );

        /// <summary>
        /// Private so that it is only reached through SetEvent and ResetEvent, which fix the state
        /// code that is passed.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "EventModify", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool sysEventModify(IntPtr hEventHandle, int state);
 	
        [DllImport("coredll.dll", EntryPoint = "CreateEventW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr sysCreateEventW(
            IntPtr lpEventAttributes,
            bool bManualReset,
            bool bInitialState,
            string lpName
        );

        [DllImport("coredll.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool sysCloseHandle(
	        IntPtr hObjectHandle			// handle to object
        );

        /// <summary>
        /// Passes state code 3 to EventModify and returns its success flag unchanged; ResetEvent
        /// below passes 2.
        /// </summary>
        public static bool SetEvent(IntPtr hEventHandle)
        {
            return sysEventModify(hEventHandle, 3);
        }

        public static bool ResetEvent(IntPtr hEventHandle)
        {
            return sysEventModify(hEventHandle, 2);
        }
    }
}
