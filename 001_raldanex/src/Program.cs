using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace raldanex
{
    static class Program
    {
        /// <summary>
        /// Starts the handheld program: one instance only, the device adapter, then the main menu
        /// on the data folder (the program's own folder unless an argument names another).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            IntPtr handle = system.Runing();
            if (handle == IntPtr.Zero) return;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            system.SetPage(0);
            new app.hardware();
            string dir = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.GetDirectoryName(Application.ExecutablePath);
            Application.Run(new raldanex.Main(dir));
            system.CloseH(handle);
        }
    }
}
