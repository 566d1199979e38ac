using System;
using System.Threading;
using System.Windows.Forms;

namespace ServerWiFi
{
    static class Program
    {
        /// <summary>
        /// Dane demonstracyjne programu nexo (Nexo.cs)
        /// </summary>
        public static bool nexo;

        [STAThread]
        static void Main(string[] args)
        {
            // Jedna kopia serwera (pod Mono nazwany mutex obowiązuje tylko w procesie,
            // więc sprawdzenie sterownika 018_WiFiDriver i tak go nie widzi)
            bool nowy;
            using (Mutex mutex = new Mutex(true, "WiFiSerwer", out nowy))
            {
                if (!nowy) return;
                Application.EnableVisualStyles();
                Convert_bazy convert = new Convert_bazy();
                if (!convert.MakeBackUp() || !convert.ConverOldToNew()) return;
                TextDictionary.ComplementXmlDictionaries();
                Application.Run(new WiFiServer(false));
            }
        }
    }
}
