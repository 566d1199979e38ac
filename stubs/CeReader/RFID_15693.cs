// Stand-in for the handheld's CeReader library (HF ISO 15693 RFID reader), as 004_app's hardware
// calls it. There is no reader here: each read takes the next line of the text file named by the
// environment variable SCAN_INPUT, as hex digits, as the tag UID (no file, or no line left:
// nothing is read).
using System;
using System.IO;

namespace CeReader
{
    public static class RFID_15693
    {
        static StreamReader input;

        public static bool InitModule()
        {
            return true;
        }

        public static bool ScanSingleTag(ref byte[] uid)
        {
            string name = Environment.GetEnvironmentVariable("SCAN_INPUT");
            if (input == null && File.Exists(name)) input = new StreamReader(name);
            string line = input == null ? null : input.ReadLine();
            if (string.IsNullOrEmpty(line) || line.Length < 2) return false;
            uid = new byte[line.Length / 2];
            for (int i = 0; i < uid.Length; i++) uid[i] = Convert.ToByte(line.Substring(2 * i, 2), 16);
            return true;
        }

        public static void freeMode()
        {
        }
    }
}
