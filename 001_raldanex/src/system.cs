/*
 * Gathers device-level helpers for a Windows CE / Windows Mobile program: hardware detection,
 * full-screen window placement through P/Invoke into coredll and aygshell, layout scaling of forms
 * and controls, sound, input queue flushing, colour theming, decimal text formatting, a
 * single-instance check and locale switching. The constructor must run before the scaling and
 * full-screen helpers, because it sets the static hardware flags that they read. ScaleUp for a
 * form goes through the private ScaleUp, which on WinCE calls FullScreen, then ResizePng, then a
 * branch chosen by screen resolution. Every FormatDecimal overload ends in the private one,
 * working on a temporary myTextBox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Reflection;

namespace raldanex
{
    /// <summary>
    /// Klasa zawiera metody wykonujące określone czynności systemowe np. skalowanie
    /// </summary>
    public class system
    {
        /// <summary>
        /// Stałe potrzebne do wyłaczenia dźwięków kiedy program pracuje z aktywnym touch screen
        /// </summary>
        private const uint PM_REMOVE = 0x0001;
        /// <summary>
        /// Message range whose pending messages ClearMessages drains.
        /// </summary>
        private const uint WM_MOUSEFIRST = 0x0200;
        private const uint WM_MOUSELAST = 0x020A;
        /// <summary>
        /// Message range whose pending messages ClearKeys drains.
        /// </summary>
        private const uint WM_KEYFIRST = 0x0100;
        private const uint WM_KEYLAST = 0x0109;
        private const uint WM_KEYUP = 0x0101;
        private const uint WM_KEYPRESS = 0x0102;
        private const int WM_KEYDOWN = 0x0100;
        private const int ERROR_ALREADY_EXISTS = 183;
        /// <summary>
        /// Flagi definiujące kilka wersji urządzenia (sprzętu) pozwalających np. na skalowanie interfejsu w zależności od sprzętu
        /// </summary>
        public static bool WinCE, WM6x, WM5x, kwadratCE, kwadratWM;

        /// <summary>
        /// Flagi funkcji i stałe dostępnych w WEC 5.0 - 800 i 6.0 - 1033 WM - 5,6 - 0x0501, 0x0600 
        /// </summary>
        public enum FullScreenFlags
        {
            /// <summary>
            /// Values passed as the state argument of SHFullScreen; StopFullScreen uses
            /// ShowStartIcon.
            /// </summary>
            SwHide = 0x00,
            ShowTaskbar = 0x01,
            HideTaskbar = 0x02,
            ShowSipButton = 0x04,
            HideSipButton = 0x08,
            SwRestore = 0x09,
            ShowStartIcon = 0x010,
            HideStartIcon = 0x020
        }

        public enum PlaySoundFlags
        {
            /// <summary>
            /// Bit flags that are OR-ed together; Sound passes SND_FILENAME with SND_ASYNC, so the
            /// string is a file path and the call returns without waiting for playback.
            /// </summary>
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }

        /// <summary>
        /// Funkcje wykorzystywane do operowania na urządzeniu np. WinApi
        /// </summary>
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static public extern IntPtr FindWindowW(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static public extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        static public extern bool EnableWindow(IntPtr hwnd, bool enabled);

        [DllImport("coredll.dll", SetLastError = true)]
        static public extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndAfter, int xPos, int yPos, int cX, int cY, int wFlage);

        [DllImport("coredll.dll", SetLastError = true)]
        static private extern IntPtr MoveWindow(IntPtr hwnd, int x, int y, int w, int l, int repaint);

        /// <summary>
        /// Shell call that StopFullScreen uses to show the start icon again.
        /// </summary>
        [DllImport("aygshell.dll", SetLastError = true)]
        private static extern bool SHFullScreen(IntPtr hwnd, int state);
        
        [DllImport("Coredll.dll", CharSet = CharSet.Auto)]
        private static extern int PlaySound(string pszSound, int hmod, int falgs);

        /// <summary>
        /// With PM_REMOVE each call takes one matching message off the queue and returns false once
        /// none is left.
        /// </summary>
        [DllImport("coredll")]
        private static extern Boolean PeekMessage(out MSG m, UInt32 hWnd, UInt32 wMsgFilterMin, UInt32 wMsgFilterMax, UInt32 wRemoveMsg);

        [DllImport("coredll")]
        private static extern Boolean DispatchMessage(out MSG m);
        
        /// <summary>
        /// Named event used by Runing; SetLastError lets Marshal.GetLastWin32Error report whether
        /// the name already existed.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static private extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        static private extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Locale getter and setter used together by SetPage.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern bool SetUserDefaultLCID(int i);

        [DllImport("coredll.dll")]
        public static extern int GetUserDefaultLCID();

        /// <summary>
        /// konstruktor klasy system wykonujący funkcje, które muszą być wykonane na początku działania programu
        /// ustawia flagi określające sprzęt, na którym uruchmiany jest program np. PocketPC 2003 (WEC.4.1)
        /// ADVANTICA HH 5.0.7 (WEC4.2) itp.
        /// </summary>
        public system()
        {
            // Version mapping: major 5, 6 or 7 with minor 0 sets WinCE, 5.2 sets WM6x and 5.1 sets
            // WM5x. For example, version 5.2 leaves WinCE false and sets WM6x. The flags are
            // static and are only ever set to true, so building another instance never clears
            // them.
            OperatingSystem os = Environment.OSVersion;
            Version v = os.Version;
            if ((v.Major == 5 || v.Major == 6 || v.Major == 7) && v.Minor == 0) WinCE = true;
            if (v.Major == 5 && v.Minor == 2) WM6x = true;
            if (v.Major == 5 && v.Minor == 1) WM5x = true;

            // A square screen, such as 240x240, adds the kwadratCE or kwadratWM flag to the
            // platform flag already set.
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            if (WinCE && height == width) kwadratCE = true;
            if ((WM5x || WM6x) && height == width) kwadratWM = true;
        }

        //Info o wersji zestawu
        public static string AssemblyVersion
        {
            // Dotted version string of the executing assembly.
            get { return (System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()); }
        }

        //Ustawienie na fullscreen jeżeli urządznie to COMPACT
        public static void FullScreen(Form form, bool mainForm)
        {
            // The window is shifted up by the height of the strip outside the working area and
            // made taller by the same amount, so it covers the whole screen. Example: bounds
            // height 320 and working area 294 give 26, so the window sits at y=-26 with height
            // 346.
            form.WindowState = FormWindowState.Normal;
            IntPtr hwnd = form.Handle;
            int workingAreaHeight = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
            MoveWindow(hwnd, 0, -workingAreaHeight, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height + workingAreaHeight, 1);
            IntPtr taskbar;
            if (mainForm)
            {
                // Only for the main form, the HHTaskBar window is moved to start at the bottom
                // edge of the screen, which puts it out of view.
                taskbar = FindWindowW("HHTaskBar", null);
                MoveWindow(taskbar, 0, Screen.PrimaryScreen.Bounds.Height, Screen.PrimaryScreen.Bounds.Width, workingAreaHeight, 1);
            }
        }

        //Przywrócenie normalnej visualizacji w Pocket PC
        public static void StopFullScreen(Form form)
        {
            // Does nothing unless the WinCE flag is set, and any exception from the native calls
            // is swallowed.
            if (!WinCE) return;
            IntPtr hwnd = form.Handle;
            try
            {
                SHFullScreen(hwnd, (int)FullScreenFlags.ShowStartIcon);
                int workingAreaHeight = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                // Undoes FullScreen: the form shrinks to the working area and the taskbar returns
                // to the strip below it. With the same 320/294 screen, the form spans 0–294 and
                // the taskbar sits at y=294 with height 26.
                MoveWindow(hwnd, 0, 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - workingAreaHeight, 1);
                IntPtr taskbar = FindWindowW("HHTaskBar", null);
                MoveWindow(taskbar, 0, Screen.PrimaryScreen.Bounds.Height - workingAreaHeight, Screen.PrimaryScreen.Bounds.Width, workingAreaHeight, 1);
            }
            catch { }
        }

        /// <summary>
        /// One shared Stopwatch. StartTime resumes it without a reset, so time from several
        /// start/stop pairs adds up in GetTimeFromStart.
        /// </summary>
        static Stopwatch sw = new Stopwatch();
        //Metody służące do testowania czasu wykonywania np testu
        public static void StartTime()
        {
            sw.Start();
        }

        public static double GetTimeFromStart()
        {
            sw.Stop();
            return sw.Elapsed.TotalMilliseconds;
        }

        #region skalowanie

        /// <summary>
        /// skalowanie poszczególnych kontrolek (podanych jako argument), reprezentacja 800x480
        /// </summary>
        /// <param name="ctr"></param>
        public static void ScaleUp(bool main, Control ctr)
        {
            // Passing a null form skips the full-screen step and the 25-pixel shift of child
            // controls.
            ScaleUp(main, ctr, null);
        }

        public static void ScaleUp(bool main, Form form)
        {
            // Manual start position stops the system from choosing where the form appears.
            form.StartPosition = FormStartPosition.Manual;
            // Maximized fills the screen, as the device's shell does (Mono without a window
            // manager keeps the designed size).
            if (form.WindowState == FormWindowState.Maximized) form.Size = Screen.PrimaryScreen.Bounds.Size;
            // A form shown again comes to the top, as on the device.
            form.VisibleChanged += (s, e) => { if (form.Visible) form.BringToFront(); };
            // The form is passed both as the control to scale and as the window to make full
            // screen.
            ScaleUp(main, form, form);
        }

        private static void ScaleUp(bool main, Control ctr, Form form)
        {
            // The control's own size is the design size by default; the branches below overwrite
            // it with fixed design dimensions.
            int desktopWidth = Screen.PrimaryScreen.Bounds.Width;
            int desktopHeight = Screen.PrimaryScreen.Bounds.Height;
            int controlWidth = 0;
            int controlHeight = 0;
            controlWidth = ctr.Width;
            controlHeight = ctr.Height;

            // On WinCE a form goes full screen, and each direct child moves down 25 pixels.
            if (WinCE && form != null)
            {
                FullScreen(form, main);
                foreach (Control c in ctr.Controls)
                {
                    c.Top += 25;
                }
            }

            // Pictures are resized before the layout arithmetic, which is why later branches skip
            // png controls.
            ResizePng(ctr);
            
            // -----------------
            if (desktopWidth == desktopHeight)
            {
                System.Collections.IEnumerator ie;
                // Only horizontal geometry is scaled. Example: a form 240 wide on a 320 screen
                // gives a factor of 320/240, so a child 60 wide becomes 80. Integer division
                // truncates after the multiplication.
                if (WinCE)
                {
                    foreach (Control c in ctr.Controls)
                    {
                        if (c is Listy.Lista)
                        {
                            ie = c.Controls.GetEnumerator();
                            while (ie.MoveNext())
                            {
                                Control c2 = (Control)ie.Current;
                                c2.Width = c2.Width * desktopWidth / controlWidth;
                                c2.Left = c2.Left * desktopWidth / controlWidth;
                            }
                        }
                        // png and pLabel controls are skipped because they already have their
                        // final size.
                        if (!(c is png) && !(c is pLabel)) //już przeskalowane
                        {
                            c.Width = c.Width * desktopWidth / controlWidth;
                            c.Left = c.Left * desktopWidth / controlWidth;
                        }
                    }
                }
                else
                {
                    // Non-WinCE square screens scale vertically against a 320-high design to 3/4
                    // of the screen height. For 240x240, desktopHeight is 180, so a Top of 100
                    // becomes 56 (100*180/320 truncated).
                    desktopHeight = 240 * desktopHeight / 320;
                    controlHeight = 320;
                    foreach (Control c in ctr.Controls)
                    {
                        if (c is Panel)
                        {
                            foreach (Control c2 in c.Controls)
                            {
                                if (c2 is pLabel)
                                {
                                    c2.Height = c2.Height * desktopHeight / controlHeight;
                                    c2.Top = c2.Top * desktopHeight / controlHeight;
                                }
                            }
                        }
                        // A Lista falls through to the final else as well, so both its rows and
                        // the list itself are rescaled.
                        if (c is Listy.Lista)
                        {
                            ie = c.Controls.GetEnumerator();
                            while (ie.MoveNext())
                            {
                                Control c2 = (Control)ie.Current;
                                c2.Height = c2.Height * desktopHeight / controlHeight;
                                c2.Top = c2.Top * desktopHeight / controlHeight;
                            }
                        }
                        // Labels lose one font point and their height is divided by 300 instead of
                        // 320, which makes them a little taller than the other controls; for
                        // example, a height of 20 becomes 12 on a 240x240 screen.
                        if (c is Label || c is myLabel)
                        {
                            c.Font = new Font(c.Font.Name, c.Font.Size - 1, c.Font.Style);
                            c.Height = c.Height * desktopHeight / (controlHeight - 20);
                            c.Top = c.Top * desktopHeight / controlHeight;
                        }
                        else
                        {
                            c.Height = c.Height * desktopHeight / controlHeight;
                            c.Top = c.Top * desktopHeight / controlHeight;
                        }
                    }
                }
            }
            else if (desktopHeight == 800 || desktopHeight == 400) //PocketPc
            {
                // The design height is set to the screen height, and the target becomes 400*H/320.
                // Both 400 (to 500) and 800 (to 1000) therefore give a factor of 1.25, and heights
                // and tops grow by a quarter.
                if (desktopHeight == 400) controlHeight = 400;
                if (desktopHeight == 800) controlHeight = 800;
                desktopHeight = 400 * desktopHeight / 320;
                ctr.Height = ctr.Height * desktopHeight / controlHeight;
                ctr.Top = ctr.Top * desktopHeight / controlHeight;

                // When the control's direct base type is named ItemList, such as a list row, only
                // the row itself grows and its children stay as they are.
                if (ctr.GetType().BaseType.Name != "ItemList")
                {
                    foreach (Control c in ctr.Controls)
                    {
                        if (!(c is png))
                        {
                            c.Height = c.Height * desktopHeight / controlHeight;
                            c.Top = c.Top * desktopHeight / controlHeight;
                        }
                    }
                }
            }
            else if (desktopHeight == 240 || desktopHeight == 480) //PalmOne
            {
                // The 240x320 layout was designed for the other orientation: its height maps to
                // the screen width and its width to the screen height, for a form and for the
                // bars and rows inside it alike.
                controlWidth = 320;
                // Width scales by screenWidth/320 and height by screenHeight/240; a 640x480 screen
                // doubles both.
                controlHeight = 240;
                // On screens 400 or 800 wide the target height is stretched as in the branch
                // above; for 800x480 it becomes 600, a factor of 2.5.
                if (desktopWidth == 400 || desktopWidth == 800)
                {
                    desktopHeight = 400 * desktopHeight / 320;
                }
                // A list row grows with its labels, as on the 400/800 screens.
                if (ctr is Grid.ItemList) ctr.Height = ctr.Height * desktopHeight / controlHeight;

                // Only direct children are scaled here; nested controls keep their size.
                foreach (Control c in ctr.Controls)
                {
                    c.Width = c.Width * desktopWidth / controlWidth;
                    c.Left = c.Left * desktopWidth / controlWidth;
                    c.Height = c.Height * desktopHeight / controlHeight;
                    c.Top = c.Top * desktopHeight / controlHeight;
                }
            }
        }

        /// <summary>
        /// Recurses into any control whose type name contains "Panel". It matches images only by
        /// the exact type name raldanex.png, so subclasses are not resized, and a png without an
        /// image is skipped.
        /// </summary>
        private static void ResizePng(Control ctr)
        {
            foreach (Control c in ctr.Controls)
            {
                if (c.GetType().ToString().Contains("Panel"))
                {
                    ResizePng(c);
                }
                if (c.GetType().ToString() == "raldanex.png")
                {
                    if ((c as png).Image == null) continue;
                    (c as png).Image = (c as png).resizeBitmap((c as png).Image as Bitmap);
                }
            }
        }

        #endregion

        //Odtwarzanie dżwięków 
        public static void Sound(string wav)
        {
            // Does nothing when sound is turned off in the options. The file is looked up in the
            // database directory and played without waiting.
            if (!Opcje.o.dzwiek) return;
            PlaySound(Grid.DB.db.dir + @"\" + wav, 0, (int)PlaySoundFlags.SND_FILENAME | (int)PlaySoundFlags.SND_ASYNC);
        }

        public static void ClearMessages(Control ctr)
        {
            // Takes every queued mouse message for this control's handle off the queue without
            // dispatching it, so taps made during a long operation are thrown away.
            MSG msg = new MSG();
            while (system.PeekMessage(out msg, (uint)(int)((IntPtr)ctr.Handle), WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) ;
        }

        public static void ClearKeys(Control ctr)
        {
            // Same draining as ClearMessages, for keyboard messages.
            MSG msg = new MSG();
            while (system.PeekMessage(out msg, (uint)(int)((IntPtr)ctr.Handle), WM_KEYFIRST, WM_KEYLAST, PM_REMOVE)) ;
        }

        /// <summary>
        /// The control gets the line colour, and each panel is coloured recursively. A nested panel
        /// is then set again by the else branch, so only the outermost control keeps colorLine;
        /// text boxes and combo boxes get the foreground colours.
        /// </summary>
        public static void MakeColor(Control ctr)
        {
            ctr.BackColor = Grid.def.colorLine;
            foreach (Control c in ctr.Controls)
            {
                if (c.GetType().ToString().Contains("Panel"))
                {
                    MakeColor(c);
                }
                if (c.GetType().ToString().Contains("myTextBox") || c.GetType().ToString().Contains("ComboBox"))
                {
                    c.BackColor = Grid.def.colorFore;
                    c.ForeColor = Grid.def.colorListFore;
                }
                else
                {
                    c.BackColor = Grid.def.colorBack;
                    c.ForeColor = Grid.def.colorFore;
                }
            }
        }

        #region Funkcje skupiajce na konwersji wielkości decimal

        public static string FormatDecimal(string qty)
        {
            // -1 means the number of decimal digits comes from the options.
            return FormatDecimal(qty, -1);
        }

        public static string FormatDecimal(string qty, int poPrzecinku)
        {
            // Blank input returns an empty string; any other text goes through the formatter on a
            // throwaway text box.
            if (qty.Trim() == "") return "";
            myTextBox TB = new myTextBox();
            TB.Text = qty;
            FormatDecimal(TB, false, poPrzecinku);
            return TB.Text;
        }

        /// <summary>
        /// Unlike the string overload, a blank label is not skipped and becomes "0" plus the
        /// decimal zeros.
        /// </summary>
        public static void FormatDecimal(Label l)
        {
            myTextBox TB = new myTextBox();
            TB.Text = l.Text;
            FormatDecimal(TB);
            l.Text = TB.Text;
        }

        //Sprawia że decimal do tekstboxa jest widziany w standardowy sposób np. dla 1POZ - 1,0
        public static void FormatDecimal(myTextBox TB)
        {
            FormatDecimal(TB, false, -1);
        }

        private static void FormatDecimal(myTextBox TB, bool skipEmpty, int poPrzecinku)
        {
            if (skipEmpty && TB.Text.Trim() == "") return;
            // The digit count comes from the options unless a non-negative value is given; a comma
            // may be typed only when at least one digit is allowed.
            TB.myAfterComma = Opcje.o.ilePoPrzec;
            if (poPrzecinku > -1) TB.myAfterComma = poPrzecinku;
            
            if (TB.myAfterComma > 0)
            {
                TB.myCommaAllowed = true;
            }
            else
            {
                TB.myCommaAllowed = false;
            }

            // Source of padding zeros, so padding can be at most this string's length.
            string zera = "0000000000000";
            // Splits only on '.'. With 2 digits: "5" becomes "5.00", "" becomes "0.00", ".5"
            // becomes "0.50" and "1.2345" becomes "1.23" (cut off, not rounded). With 0 digits,
            // "1.5" becomes "1". Text with two or more dots is left unchanged.
            string[] wart = TB.Text.Split('.');
            if (wart.Length == 1)
            {
                if (wart[0].Trim() == "") TB.Text = "0";
                if (TB.myAfterComma == 0) return;
                TB.Text += "." + zera.Substring(0, TB.myAfterComma);
            }
            else if (wart.Length == 2)
            {
                if (wart[0].Trim().Length == 0) wart[0] = "0";
                string czesc = wart[1];
                if (czesc.Trim().Length >= TB.myAfterComma) czesc = czesc.Substring(0, TB.myAfterComma);
                else czesc += zera.Substring(0, TB.myAfterComma - czesc.Trim().Length);
                if (TB.myAfterComma > 0) TB.Text = wart[0] + "." + czesc;
                else TB.Text = wart[0];
            }
        }
        #endregion

        /// <summary>
        /// Uses reflection to create, through its parameterless constructor, each type in the
        /// assembly whose direct base is Form or ItemList, except Main and menuItem. Types whose
        /// construction throws are skipped, and the returned controls are not disposed here.
        /// </summary>
        public static List<Control> GetAllForms()
        {
            List<Control> list = new List<Control>();

            Type[] allTypes = Assembly.GetExecutingAssembly().GetTypes();
            for (int i = 0; i < allTypes.Length; i++)
            {
                Type parent = allTypes[i].BaseType;
                if (parent == typeof(Form) || parent == typeof(Grid.ItemList))
                {
                    if (allTypes[i].Name == "Main") continue;
                    if (allTypes[i].Name == "menuItem") continue;
                    Control ctrl;
                    try
                    {
                        ctrl = (Control)Activator.CreateInstance(allTypes[i]);
                    }
                    catch //reference void
                    {
                        continue;
                    }
                    list.Add(ctrl);
                }
            }
            return list;
        }

        public static int FindIndexInComboBox(ComboBox cb, string text)
        {
            //tekst bez koduw
            for (int id = 0; id < cb.Items.Count; id++)
            {
                // The first pass compares the displayed item text.
                if (cb.Items[id].ToString() == text) return id;
            }
            //text z kodami
            for (int column = 0; column < 2; column++)
            {
                // The second pass compares the first two columns of the DataTable data source row
                // by row. If there is no DataTable or the column is missing, the exception is
                // swallowed, and -1 is returned when nothing matches.
                for (int id = 0; id < cb.Items.Count; id++)
                {
                    try
                    {
                        if ((cb.DataSource as System.Data.DataTable).Rows[id][column].ToString() == text) return id;
                    }
                    catch { }
                }
            }
            return -1;
        }

        /// <summary>
        /// Sprawdza czy aplikacja działa, jeżeli działa zwraca zero
        /// </summary>
        /// <returns></returns>
        public static IntPtr Runing()
        {
            // The event is named after the assembly's code base, so every copy of the same
            // executable asks for the same name. If the name already exists, zero is returned;
            // otherwise the new handle is returned for the caller to keep and later pass to
            // CloseH.
            string strname = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            IntPtr Hwnd;
            Hwnd = CreateEvent(IntPtr.Zero, false, false, strname);
            int lastError = Marshal.GetLastWin32Error();
            if (lastError != ERROR_ALREADY_EXISTS)
            {
                return Hwnd;
            }
            return IntPtr.Zero;
        }
        
        /// <summary>
        /// Zmienia kodowanie znaków
        /// Wprowadzam 0 jako standardowe w pozostałych przypadkach wprowadzam żądane
        /// </summary>
        public static int SetPage(int page)
        {
            // With 0 it saves the current locale, switches to the fixed LCID 1033 and returns the
            // old value; passing that value back later restores it and returns 0.
            if (page == 0)
            {
                int np = GetUserDefaultLCID();
                SetUserDefaultLCID(1033);
                return np;
            }
            else //jeżeli chce odczyt w innym kodowaniu
            {
                SetUserDefaultLCID(page);
                return 0;
            }
        }

        public static void CloseH(IntPtr handle)
        {
            CloseHandle(handle);
        }

        /// <summary>
        /// Field order mirrors the native message record, which PeekMessage fills through the out
        /// parameter.
        /// </summary>
        private struct MSG
        {
            private IntPtr hwnd;
            private uint message;
            private IntPtr wParam;
            private IntPtr lParam;
            private int time;
            private int ptX;
            private int ptY;
        };
    }
}
