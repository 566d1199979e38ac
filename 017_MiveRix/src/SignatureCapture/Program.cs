using System;
using System.Windows.Forms;

namespace SignatureCapture
{
    internal static class Program
    {
        /// <summary> 
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs the message loop on the main form until that form closes.
            Application.Run(new SignatureCapture());
        }
    }
}
