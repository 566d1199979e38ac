using System;

using System.Windows.Forms;
using System.Threading;

namespace WiFiDriver
{
    static class Program
    {
        [STAThread]
        static int Main(string[] arg)
        {
            // The server holds a named mutex of this name; if this process can acquire it within
            // 100 ms, the server is not running. The user is only warned and the driver carries on
            // either way.
            Mutex mutex = new Mutex(true, "WiFiSerwer");
            if (mutex.WaitOne(100) == true)
            {
                mutex.Close(); // To gdy Sterownik zostanie uruchomiony niezależnie od Serwera              
                MessageBox.Show("Uwaga: serwer nie jest uruchomiony", WiFiDriver.Code.Title);             
            }

            mutex.Close();  // To gdy Sterownik zostanie uruchomiony niezależnie od Serwera

            // All work happens in the Code constructor, which sets ErrLevel; -1 marks any failed
            // step and becomes the process exit code.
            Code Code = new Code(arg);

            return Code.ErrLevel;
        }
    }
}
