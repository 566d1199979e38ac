using System;
using System.Windows.Forms;

namespace GPSdemo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks until the main GPS form closes; the application exits when Run returns.
            Application.Run(new Form1());
        }
    }
}
