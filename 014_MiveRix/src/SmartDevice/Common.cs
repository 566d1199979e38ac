using System;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MiveRix.SmartDevice.Component;

namespace MiveRix.SmartDevice
{
    //*************************************************************************
    // Class :  Common
    // Purpose: This general class supports application-wide attributes and
    //          methods.
    //*************************************************************************
    internal class Common : IDisposable
    {
        //---------------------------------------------------------------------
        // Enumerations
        //---------------------------------------------------------------------
        internal enum OS_Platform
        {
            PocketPC,
            SmartPhone,
            Unknown,
            WindowsCE
        }

        // Any additional forms used by this program should appear here in the
        // list of possible forms.
        public enum ApplicationForm
        {
            Decode,
            RFSetup,
            Symbology
        }

        internal enum ExmFileTypes
        {
            Application,
            RfSettings
        }

        internal enum Action
        {
            CloseForm,
            ExitApplication,
            RestoreDefaults,
            SaveSettings
        }

        //---------------------------------------------------------------------
        // Class Variables
        //---------------------------------------------------------------------
        private readonly OS_Platform m_Platform = OS_Platform.WindowsCE;

        //---------------------------------------------------------------------
        // Form Variables
        //---------------------------------------------------------------------
        // For forms other than the Main form, they were declared using "new"
        // to force a new instance of each form when Close() is called. This
        // kills the form and not just a call to Hide() method.
        internal Symbology frmSymbology;
        internal RFSetup frmRFSetup;

        // Configuration objects
        ConfigurationManagerEXM oAppSettings;
        ConfigurationManagerEXM oRfSettings;

        //---------------------------------------------------------------------
        // Strings from the resources
        //---------------------------------------------------------------------
        internal string m_ApplicationTitle;

        //---------------------------------------------------------------------
        // Paths and Filenames
        //---------------------------------------------------------------------
        readonly string m_IpsmDirectory = "\\Honeywell";
        readonly string m_ExeDirectory;
        readonly string m_AppConfigExmName;
        readonly string m_AppConfigExm;
        readonly string m_RfSettingsExm;

        //---------------------------------------------------------------------
        // Additional forms
        //---------------------------------------------------------------------
        // "frmSymbology" and "frmRFSetup" declared way above in Form Variables

        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------
        internal OS_Platform Platform
        {
            get { return m_Platform; }
        }

        internal string ApplicationTitle
        {
            get { return m_ApplicationTitle; }
        }

        internal string ExeDirectory
        {
            get { return m_ExeDirectory; }
        }

        internal string IpsmDirectory
        {
            get { return m_IpsmDirectory; }
        }

        internal string AppConfigExmName
        {
            get { return m_AppConfigExmName; }
        }

        internal string AppConfigExm
        {
            get { return m_AppConfigExm; }
        }

        internal string RfSettingsExm
        {
            get { return m_RfSettingsExm; }
        }

        internal ApplicationForm ActiveForm
        {
            get { return m_ActiveForm; }
            set { m_ActiveForm = value; }
        }

        private ApplicationForm m_ActiveForm;

        //---------------------------------------------------------------------
        // APIs
        //---------------------------------------------------------------------
        // Determine OS platform
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool IdentifyPlatform([In] int iAction, [In] int iParam, [In] StringBuilder sParam,
            [In] int fWinIni);

        //*********************************************************************
        // Method:  Common Constructor
        // Purpose: This constructor initializes properties and sets up the file
        //          system directory and configuration files
        //*********************************************************************
        public Common()
        {
            try
            {
                // Determine OS platform running this application
                StringBuilder sbParam = new StringBuilder(200);
                // SystemParametersInfo is called with a 200-character buffer and its result is not
                // checked; if the call fails the buffer stays empty and the default case keeps
                // WindowsCE.
                IdentifyPlatform(0x00000101, 200, sbParam, 0);
                // Only these three exact strings change the platform; any other text, including an
                // empty buffer, leaves the initial WindowsCE value in place.
                switch (sbParam.ToString())
                {
                    case "PocketPC":
                        m_Platform = OS_Platform.PocketPC;
                        break;
                    case "SmartPhone":
                        m_Platform = OS_Platform.SmartPhone;
                        break;
                    case "WindowsCE":
                        m_Platform = OS_Platform.WindowsCE;
                        break;
                    default:
                        //We don't know this OS platform.
                        //Thus we'll go with the default of WindowsCE
                        break;
                }

                //=============================================================
                // Set up the application's directory
                //=============================================================
                string codeBase = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
                // CodeBase is the path of the running assembly, so this is the folder the
                // executable was started from, where the .default files are looked for.
                m_ExeDirectory = Path.GetDirectoryName(codeBase);
                // The IPSM folder is rooted at the executable's folder on this machine.
                m_IpsmDirectory = Directory.CreateDirectory(Path.Combine(m_ExeDirectory, m_IpsmDirectory.TrimStart('\\'))).FullName;

                //=============================================================
                // Setup the application configuration file
                //=============================================================
                m_AppConfigExmName = Assembly.GetExecutingAssembly().GetName().Name + ".exe.config.exm";

                // If there is no configuration file in the Honeywell folder, then
                // copy the default configuration file from the execution folder
                // to the Honeywell folder. The .default file is set to the same
                // attributes by the preprocessing OS script. However, the newly
                // copied .exm will need to be read/write too.
                m_AppConfigExm = Path.Combine(IpsmDirectory, AppConfigExmName);
                // The default is copied only when no file exists yet, so settings saved on an
                // earlier run are never overwritten at startup.
                if (!File.Exists(AppConfigExm))
                    File.Copy(Path.Combine(ExeDirectory, AppConfigExmName + ".default"), AppConfigExm, true);

                // Ensure true read-write access
                FileInfo f = new FileInfo(AppConfigExm);
                // The ReadOnly bit is cleared with XOR only after testing that it is set; XOR on a
                // clear bit would set it and block later saves.
                if ((f.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    f.Attributes = f.Attributes ^ FileAttributes.ReadOnly;

                // The manager only stores the path; each read or write reloads the file from disk,
                // so the file must exist and be writable before this point.
                oAppSettings = new ConfigurationManagerEXM(AppConfigExm);


                //=============================================================
                // Setup the RFSetup configuration file
                //=============================================================
                m_RfSettingsExm = Path.Combine(IpsmDirectory, "DemoRfSettings.exm");
                // Same first-run rule as the application file: the RF settings default is copied
                // only when no file exists yet.
                if (!File.Exists(m_RfSettingsExm))
                    File.Copy(Path.Combine(ExeDirectory, "DemoRfSettings.exm.default"), m_RfSettingsExm, true);

                // Ensure true read-write access
                FileInfo g = new FileInfo(m_RfSettingsExm);
                if ((g.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    g.Attributes = g.Attributes ^ FileAttributes.ReadOnly;

                oRfSettings = new ConfigurationManagerEXM(m_RfSettingsExm);
            }
            catch (Exception ex)
            {
                // Any failure in setup is only shown, not rethrown, so a caller can receive an
                // object whose paths or settings managers are still null.
                MessageBox.Show(ex.Message, "ScanDemo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
            }
        } //Constructor

        //*********************************************************************
        // Method:  IDisposable.Dispose()
        // Purpose: Provides a means to remove/release program resources.
        //*********************************************************************
        #region IDisposable Members
        public void Dispose()
        {
            // Current implementation of Dispose() does not release any resources.
            // For more details: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnclinic/html/dotnetdispose.asp
            try
            {
                // Tell the garbage collector not to bother calling the destructor
                // on the Common class since Dispose() has already been called.
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                // ApplicationTitle is read through Startup.Common, so this handler depends on that
                // instance being set, not on this object.
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        //*********************************************************************
        // Method:  DisplayForm()
        // Purpose: Displays the requested form and sets the form caption text
        //          to the application's title. The form will always be placed
        //          on top.
        //*********************************************************************
        internal void DisplayForm(ApplicationForm oForm)
        {
            try
            {
                // The previous form is captured before ActiveForm changes so that CloseForm below
                // hides or disposes the screen being left.
                ApplicationForm PrevousForm = Startup.Common.ActiveForm;
                // Asking for the form already shown does nothing; without this check a settings
                // form would be built again and the live one disposed.
                if (PrevousForm != oForm)
                {
                    switch (oForm)
                    {
                        case ApplicationForm.Decode:
                        {
                            Startup.Common.ActiveForm = ApplicationForm.Decode;
                            SetDisplayFormProperties(Startup.frmDecode);
                            break;
                        }
                        case ApplicationForm.Symbology:
                        {
                            // A new settings form is built on every visit, since the previous
                            // instance is disposed when it is left.
                            Startup.Common.frmSymbology = new Symbology();
                            Startup.Common.ActiveForm = ApplicationForm.Symbology;
                            SetDisplayFormProperties(Startup.Common.frmSymbology);
                            break;
                        }
                        case ApplicationForm.RFSetup:
                        {
                            Startup.Common.frmRFSetup = new RFSetup();
                            Startup.Common.ActiveForm = ApplicationForm.RFSetup;
                            SetDisplayFormProperties(Startup.Common.frmRFSetup);
                            break;
                        }
                    }

                    // The new form is shown before the old one is closed, so one screen is always
                    // visible during the switch.
                    CloseForm(PrevousForm);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //*********************************************************************
        // Method:  SetDisplayFormProperties()
        // Purpose: This method set the form properties
        //*********************************************************************
        private void SetDisplayFormProperties(Form oNewForm)
        {
            try
            {
                // Each shown form takes the application title; CloseForm clears the Decode caption
                // when it is hidden, so only the active window carries the title.
                oNewForm.Text = Startup.Common.ApplicationTitle;
                oNewForm.Show();
                oNewForm.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        // Private helper method for DisplayForm(). This method is used to clear
        // out the title bar of the form being closed.
        private void CloseForm(ApplicationForm oPreviousForm)
        {
            try
            {
                switch (oPreviousForm)
                {
                    case ApplicationForm.Decode:
                    {
                        // The Decode form is kept and only hidden, so its caption is cleared to
                        // keep a search by window title from matching a hidden window.
                        Startup.frmDecode.Text = string.Empty;
                        Startup.frmDecode.Hide();
                        break;
                    }
                    case ApplicationForm.Symbology:
                    {
                        // No need to call Hide() within the following dialog boxes
                        // because they will be closed and deconstruct entirely
                        // per the forms' Close() handler
                        Startup.Common.frmSymbology.Dispose();
                        break;
                    }
                    case ApplicationForm.RFSetup:
                    {
                        Startup.Common.frmRFSetup.Dispose();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //*********************************************************************
        // Method:  ConfirmAction()
        // Purpose: Confirm the user meant to call the method, which was called.
        //          Using this method will re-use the dialog box.
        //*********************************************************************
        internal bool ConfirmAction(Action eAction)
        {
            try
            {
                string msgAction = string.Empty;

                switch (eAction)
                {
                    case Action.CloseForm:
                    {
                        // Prompt text comes from the locale resources, keyed by action; an enum
                        // value with no case here shows an empty prompt.
                        msgAction = Startup.Locale.GetResourceFileString("Common_CloseForm");
                        break;
                    }
                    case Action.ExitApplication:
                    {
                        msgAction = Startup.Locale.GetResourceFileString("Common_ExitApplication");
                        break;
                    }
                    case Action.RestoreDefaults:
                    {
                        msgAction = Startup.Locale.GetResourceFileString("Common_RestoreDefaults");
                        break;
                    }
                    case Action.SaveSettings:
                    {
                        msgAction = Startup.Locale.GetResourceFileString("Common_SaveSettings");
                        break;
                    }
                }

                // Prompt user to confirm the action
                DialogResult yesnoResult = MessageBox.Show(
                    msgAction, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                return (yesnoResult == DialogResult.Yes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            // Reached only after an exception, so any failure counts as not confirmed.
            return false;
        }

        //*********************************************************************
        // Method:  ReadSection()
        // Purpose: Returns values for the section's nodes specified in the
        //          XPath query supplied.
        //*********************************************************************
        internal NameValueCollection ReadSection(ExmFileTypes l_ExmFileType, string l_XPathQuery)
        {
            try
            {
                // Read failures are shown here and turned into null; callers must handle null,
                // which is also returned for an unlisted file type.
                switch (l_ExmFileType)
                {
                    case ExmFileTypes.Application:
                        return oAppSettings.ReadSection(l_XPathQuery);
                    case ExmFileTypes.RfSettings:
                        return oRfSettings.ReadSection(l_XPathQuery);
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return null;
            }
            return null;
        }

        //*********************************************************************
        // Method:  ReadSetting()
        // Purpose: Returns the value of the XML element node.
        //*********************************************************************
        internal string ReadSetting(ExmFileTypes l_ExmFileType, string l_XPathQuery)
        {
            try
            {
                // As with ReadSection, a failure or unlisted file type yields an empty string
                // instead of an exception, which looks the same as an empty setting.
                switch (l_ExmFileType)
                {
                    case ExmFileTypes.Application:
                        return oAppSettings.ReadSetting(l_XPathQuery);
                    case ExmFileTypes.RfSettings:
                        return oRfSettings.ReadSetting(l_XPathQuery);
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return string.Empty;
            }
            return string.Empty;
        }

        //*********************************************************************
        // Method:  WriteSetting()
        // Purpose: Sets the node's InnerText property using the supplied string.
        //*********************************************************************
        internal void WriteSetting(ExmFileTypes l_ExmFileType, string l_XPathQuery, string l_ElementValue)
        {
            try
            {
                // An unlisted file type writes nothing and gives no message.
                switch (l_ExmFileType)
                {
                    case ExmFileTypes.Application:
                        oAppSettings.WriteSetting(l_XPathQuery, l_ElementValue);
                        break;
                    case ExmFileTypes.RfSettings:
                        oRfSettings.WriteSetting(l_XPathQuery, l_ElementValue);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //*********************************************************************
        // Method:  Exit()
        // Purpose: This method closes the application
        //*********************************************************************
        internal void Exit()
        {
            try
            {
                // Both settings managers, this object and the locale object are disposed before
                // the message loop is asked to end.
                if (oAppSettings != null)
                    oAppSettings.Dispose();
                if (oRfSettings != null)
                    oRfSettings.Dispose();
                Startup.Common.Dispose();
                Startup.Locale.Dispose();

                // Application.Exit is reached only if every Dispose call succeeds; an exception
                // shows a message and the application keeps running. A settings manager that
                // was never created is skipped.
                Application.Exit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Startup.Common.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
    } //Common
} //MiveRix.SmartDevice
