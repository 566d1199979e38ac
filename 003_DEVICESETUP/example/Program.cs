using System;
using System.IO;
using Mobile;

namespace ScanConfigExample
{
    /// <summary>
    /// Example host of the ScanConfig library: ScanConfigExample [model [config file]] prints the
    /// model's configuration, takes the file's configuration if given, shows the setup dialog and
    /// prints the configuration it leaves.
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            ScanConfig config = args.Length > 0 ? new ScanConfig(args[0]) : new ScanConfig();
            Console.WriteLine("Configuration:\n" + config.GetConfigString());
            if (args.Length > 1)
                Console.WriteLine("After SetConfigString:\n" + config.SetConfigString(File.ReadAllText(args[1])));
            config.ShowConfig();
            Console.WriteLine("After the dialog:\n" + config.GetConfigString());
        }
    }
}
