/*
 * Wraps the frmMain configuration dialog for one scanner type. Every constructor and init go
 * through p_init, which reads the XML resource embedded for that type, builds the form from it and
 * saves the form's initial configuration string. ShowConfig restores the saved string, shows the
 * form modally and keeps the new string only when the form reports an OK close. GetConfigString
 * and SetConfigString throw while the dialog is open.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using DEVICE_SETUP;
namespace Mobile
{
	public class ScanConfig
	{
		private frmMain f;
		private int [] donNotShowItemsIDs = null;
		bool isShowing = false;
		/// <summary>
		/// Holds the last accepted configuration string, which changes only in p_init, after an OK
		/// close, or through a validated SetConfigString.
		/// </summary>
		string strCfg;
		#region RenmeRa-specific variables and methods
		string embeddedXml;
		ScannerType scannerType;
		#region API methods
		/// <summary>
		/// Defaults to SE1200 scanner type
		/// </summary>
		public ScanConfig() : this(ScannerType.SE1200, null)
		{
		}
		/// <summary>
		/// Converts a string to ScannerType
		/// </summary>
		public ScanConfig(string _scannerType) : this((ScannerType)Enum.Parse(typeof(ScannerType), _scannerType), null) { }
		public ScanConfig(ScannerType scannerType) : this(scannerType, null) { }

		public ScanConfig(ScannerType scannerType, int[] donNotShowItemsIDs)
		{
			p_init(scannerType, donNotShowItemsIDs);
		}
		/// <summary>
		/// Re-initialises with a new form; Enum.Parse throws ArgumentException unless the string
		/// names a ScannerType member, such as "RFID".
		/// </summary>
		public void init(string _scannerType, int [] donNotShowItemsIDs) 
		{ 
			p_init((ScannerType)Enum.Parse(typeof(ScannerType), _scannerType), donNotShowItemsIDs);
		}

		private void p_init(ScannerType scannerType, int [] donNotShowItemsIDs)
		{
			this.scannerType = scannerType;
			this.donNotShowItemsIDs = donNotShowItemsIDs;

			// Must run before the form is built, since frmMain receives embeddedXml.
			extractEmbeddedXml(scannerType);
			f = new frmMain(embeddedXml," Scanner Type: " + scannerType.ToString(), this.donNotShowItemsIDs);
			strCfg = f.GetStrConfig();
		}
  
        /// <summary>
        /// Shows the scanner configuration utility
        /// </summary>
        public void ShowConfig() 
		{
            isShowing = true;
            try
            {
                if (strCfg != null)
                    f.SetStrConfig(strCfg);

                f.ShowDialog();
                // On cancel, strCfg keeps its old value, and the next ShowConfig pushes that value
                // back into the form.
                if (!f.OkClosing())
                    return;
                strCfg = f.GetStrConfig();
            }
            finally { isShowing = false; }
		
		}
    public string GetConfigString()
    {
      if (isShowing)
        throw new InvalidOperationException();

      return strCfg;
    }
    public string SetConfigString(string initCfg)
    {
      if (isShowing)
        throw new InvalidOperationException();

      // An invalid string leaves strCfg unchanged, and that old value is returned.
      if (f.validateConfigurationString(initCfg))
				return strCfg = initCfg;
			return strCfg;
    }

		public enum ScannerType { SE1200, SE2223, IMAGER, RFID, REDIRECTOR, RFID2005}
		#endregion
		/// <summary>
		/// returns the embedded scanner config path/filename of the given scanner
		/// </summary>
		private string getResourceName(ScannerType scType)
		{
			switch(scType)
			{
				case ScannerType.SE1200:			return "ScanConfig.se1200.xml";
				case ScannerType.SE2223:			return "ScanConfig.se2223.xml";
				case ScannerType.IMAGER:		return "ScanConfig.Imager.xml";
				case ScannerType.RFID:			return "ScanConfig.rfid.xml";
				case ScannerType.RFID2005:			return "ScanConfig.rfid2005.xml";
				case ScannerType.REDIRECTOR:	return "ScanConfig.redirector.xml";
				// Reached only by values cast from integers outside the declared members.
				default: throw new Exception("Unknown Scanner Type: " + scType);
			}
		}
		/// <summary>
		/// Extract the embedded config XML of the given scanner type
		/// </summary>
		private void extractEmbeddedXml(ScannerType scType)
		{
			Assembly a = Assembly.GetAssembly(GetType());
			// The name must match the resource exactly; GetManifestResourceStream returns null if
			// it does not, and the StreamReader constructor then throws.
			Stream embeddedXmlStream = a.GetManifestResourceStream(getResourceName(scType));
			TextReader tr = new StreamReader(embeddedXmlStream);
			embeddedXml = tr.ReadToEnd();
			tr.Close();
			embeddedXmlStream.Close();
		}

		/// <summary>
		/// This can be used for debugging purposes to get the caller name
		/// </summary>
		public string UtilityGetCallingMethod(int backLevel) 
		{
			StackTrace st = new StackTrace();
			// Frame 0 is this method, so backLevel 1 names its caller.
			MethodBase mi = st.GetFrame(backLevel).GetMethod();			     
			return mi.Name; 
		}
		#endregion
	}
}
