// Stand-in for the scan engine's decode library (MiveRix.Embedded.Decoding.DecodeAssembly and the
// types around it), which the scan demo (014_MiveRix, Decode) uses and which can't be had here.
// Only the members the program calls. There is no scan engine: each ScanBarcode takes the next line
// of the text file named by the environment variable SCAN_INPUT, written as "<symbology>:<data>",
// where <symbology> is a Section id of the settings file's Symbology section (e.g. "code128:ABC-1").
// A line whose symbology is unknown or disabled there, or whose data length is outside that
// symbology's MinLength..MaxLength, does not decode (NODECODE). With no line left the scan waits
// until ScanTimeout ends (NODECODE) or it is cancelled (USERCANCELED). The DecodeEvent is raised on
// the thread that started the scan (the UI thread), after ScanBarcode has returned, as the device's
// is. Code and AIM ids are the stand-in's own table below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using MiveRix.Embedded.Hardware;

namespace MiveRix.Embedded.Decoding
{
    public enum ExmDecodeSection
    {
        All,
        Property,
        Symbology
    }

    public class DecodeException : Exception
    {
        readonly DecodeAssembly.ResultCodes resultCode;

        public DecodeException(DecodeAssembly.ResultCodes resultCode, string message) : base(message)
        {
            this.resultCode = resultCode;
        }

        public DecodeAssembly.ResultCodes ResultCode
        {
            get { return resultCode; }
        }
    }

    public class SymbologyConfigurator
    {
        public enum OCRFonts
        {
            Off
        }
    }

    public class DecodeAssembly : IDisposable
    {
        public enum ResultCodes
        {
            SUCCESS,
            NODECODE,
            USERCANCELED,
            BADCONFIG
        }

        public enum SetupTypes
        {
            Int
        }

        public enum DecodeModes
        {
            QuickOmni,
            FullOmni,
            ALD
        }

        public enum IqImageFileFormats
        {
            Bitmap
        }

        public class CenteringWindow
        {
            public int Left, Top, Right, Bottom;

            public CenteringWindow(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode;
            public string Message = string.Empty, CodeId = string.Empty, AimId = string.Empty;
            public int Length;
            public DecodeException DecodeException;
            public Exception Exception;
        }

        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public event DecodeEventHandler DecodeEvent;

        // Symbology section id -> code id and AIM id (ISO/IEC 15424) that a read of it reports.
        static readonly Dictionary<string, string[]> symbologyIds = new Dictionary<string, string[]>
        {
            { "code39", new[] { "b", "]A0" } },
            { "code128", new[] { "j", "]C0" } },
            { "ean13", new[] { "d", "]E0" } },
            { "upca", new[] { "c", "]E0" } },
            { "i25", new[] { "e", "]I0" } },
            { "pdf417", new[] { "r", "]L2" } },
            { "qr", new[] { "s", "]Q1" } },
            { "datamatrix", new[] { "w", "]d1" } },
            { "rss", new[] { "y", "]e0" } },
            { "aztec", new[] { "z", "]z0" } },
        };
        // The input file is shared by every DecodeAssembly of the process, as the one scanner is;
        // another file starts at its first line.
        static string inputPath;
        static int nextLine;

        readonly Device device = new Device();
        readonly Sound sound = new Sound();
        readonly Dictionary<string, int[]> enabled = new Dictionary<string, int[]>();
        SynchronizationContext context;
        Timer timeout;
        bool scanInProgress;

        public DecodeAssembly()
        {
            ScanTimeout = 5000;
            MaxMessageChars = 4096;
            DecodeMode = DecodeModes.QuickOmni;
        }

        public Device Device { get { return device; } }
        public Sound Sound { get { return sound; } }
        public bool ScanInProgress { get { return scanInProgress; } }
        public int ScanTimeout { get; set; }
        public DecodeModes DecodeMode { get; set; }
        public string ApiRevision { get { return GetType().Assembly.GetName().Version.ToString(); } }
        public string ScanDriverRevision { get { return ApiRevision; } }
        public int DecodeAttemptLimit { get; set; }
        public int MaxMessageChars { get; set; }
        public int ExposureMode { get; set; }
        public int LinearRange { get; set; }
        public int PrintWeight { get; set; }
        public int SearchTimeLimit { get; set; }
        public bool VideoReverse { get; set; }

        /// <summary>
        /// Reads the Property/Decode keys (DecodeMode, ScanTimeout) and the Symbology sections
        /// (Enable, MinLength, MaxLength) of the settings file.
        /// </summary>
        public void ConfigureFromExm(ref DecodeAssembly decodeAssembly, string exmPath, ExmDecodeSection section)
        {
            try
            {
                XmlDocument exm = new XmlDocument();
                exm.XmlResolver = null;
                exm.Load(exmPath);
                if (section != ExmDecodeSection.Symbology)
                {
                    XmlNode decode = exm.SelectSingleNode("ConfigDoc/Section[@name='Property']/Section[@name='Decode']");
                    decodeAssembly.DecodeMode = (DecodeModes)Enum.Parse(typeof(DecodeModes), decode.SelectSingleNode("Key[@id='DecodeMode']").InnerText.Trim());
                    decodeAssembly.ScanTimeout = Convert.ToInt32(decode.SelectSingleNode("Key[@id='ScanTimeout']").InnerText);
                }
                if (section != ExmDecodeSection.Property)
                {
                    decodeAssembly.enabled.Clear();
                    foreach (XmlElement symbology in exm.SelectNodes("ConfigDoc/Section[@name='Symbology']/Section"))
                    {
                        if (Convert.ToBoolean(symbology.SelectSingleNode("Key[@id='Enable']").InnerText.Trim()))
                            decodeAssembly.enabled[symbology.GetAttribute("id")] = new[] { Length(symbology, "MinLength", 0), Length(symbology, "MaxLength", int.MaxValue) };
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DecodeException(ResultCodes.BADCONFIG, ex.Message);
            }
        }

        static int Length(XmlElement symbology, string key, int none)
        {
            XmlNode node = symbology.SelectSingleNode("Key[@id='" + key + "']");
            return node == null ? none : Convert.ToInt32(node.InnerText);
        }

        public void ScanBarcode()
        {
            if (scanInProgress)
                return;
            scanInProgress = true;
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            string line = NextLine();
            if (line != null)
                Post(Decode(line));
            else if (ScanTimeout < int.MaxValue)
                timeout = new Timer(state => Post(Failed(ResultCodes.NODECODE, "No decode")), null, ScanTimeout, Timeout.Infinite);
        }

        public void CancelScanBarcode()
        {
            if (scanInProgress)
                Post(Failed(ResultCodes.USERCANCELED, "Scan cancelled"));
        }

        static string NextLine()
        {
            string path = Environment.GetEnvironmentVariable("SCAN_INPUT");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            if (path != inputPath)
            {
                inputPath = path;
                nextLine = 0;
            }
            string[] lines = File.ReadAllLines(path);
            return nextLine < lines.Length ? lines[nextLine++] : null;
        }

        DecodeEventArgs Decode(string line)
        {
            int colon = line.IndexOf(':');
            string id = colon > 0 ? line.Substring(0, colon) : string.Empty;
            string data = line.Substring(colon + 1);
            int[] range;
            if (!symbologyIds.ContainsKey(id) || !enabled.TryGetValue(id, out range) || data.Length < range[0] || data.Length > range[1])
                return Failed(ResultCodes.NODECODE, "No decode");
            if (data.Length > MaxMessageChars)
                data = data.Substring(0, MaxMessageChars);
            DecodeEventArgs e = new DecodeEventArgs();
            e.ResultCode = ResultCodes.SUCCESS;
            e.Message = data;
            e.Length = data.Length;
            e.CodeId = symbologyIds[id][0];
            e.AimId = symbologyIds[id][1];
            return e;
        }

        static DecodeEventArgs Failed(ResultCodes code, string message)
        {
            DecodeEventArgs e = new DecodeEventArgs();
            e.ResultCode = code;
            e.DecodeException = new DecodeException(code, message);
            return e;
        }

        // Ends the scan and raises the event through the starting thread's context; a scan that
        // was already ended (cancelled, timed out) raises nothing more.
        void Post(DecodeEventArgs e)
        {
            context.Post(state =>
            {
                if (!scanInProgress)
                    return;
                scanInProgress = false;
                if (timeout != null)
                    timeout.Dispose();
                timeout = null;
                if (DecodeEvent != null)
                    DecodeEvent(this, e);
            }, null);
        }

        public void GetOcr(ref SymbologyConfigurator.OCRFonts mode, ref string template, ref string groupG, ref string groupH, ref string checkChar)
        {
            mode = SymbologyConfigurator.OCRFonts.Off;
        }

        public void GetDecodeCenteringWindow(SetupTypes setupType, ref bool enable, CenteringWindow window)
        {
            enable = false;
        }

        /// <summary>There is no image here: nothing is saved.</summary>
        public void SaveLastImage(IqImageFileFormats format)
        {
        }

        public void Dispose()
        {
            if (timeout != null)
                timeout.Dispose();
            scanInProgress = false;
        }
    }
}
