using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MiveRix.SmartDevice.Component;

namespace MiveRix.SmartDevice
{
    //*************************************************************************
    // Class :  Startup
    // Purpose: Starts the scan demo and holds the application-wide objects:
    //          the locale strings, the Common glue and the main Decode form.
    //*************************************************************************
    public class Startup
    {
        internal static Localization Locale;
        internal static Common Common;
        internal static Decode frmDecode;

        [MTAThread]
        static void Main()
        {
            Application.Run(Initialize());
        }

        // Creates the application-wide objects in the order the forms read them.
        internal static Decode Initialize()
        {
            Locale = new Localization();
            Locale.SetResourceFile("MiveRix.SmartDevice.ResourceFiles.Locale", Assembly.GetExecutingAssembly());
            Common = new Common();
            Common.m_ApplicationTitle = Locale.GetResourceFileString("ApplicationTitle");
            frmDecode = new Decode();
            return frmDecode;
        }

        //*********************************************************************
        // Class :  BaseForm
        // Purpose: The common frame of the program's screens: the title and the
        //          menu with File > Exit, which the screens add their items to.
        //*********************************************************************
        public class BaseForm : Form
        {
            protected MainMenu mnuBase;
            protected MenuItem mnuitmFile;
            private MenuItem mnuitmFileExit;
            private Label lblTitle;

            public BaseForm()
            {
                mnuBase = new MainMenu();
                mnuitmFile = new MenuItem();
                mnuitmFileExit = new MenuItem();
                lblTitle = new Label();

                mnuitmFile.Text = Startup.Locale.GetResourceFileString("BaseForm_mnuitmFile");
                mnuitmFileExit.Text = Startup.Locale.GetResourceFileString("BaseForm_mnuitmFileExit");
                mnuitmFileExit.Click += new EventHandler(mnuitmFileExit_Click);
                mnuitmFile.MenuItems.Add(mnuitmFileExit);
                mnuBase.MenuItems.Add(mnuitmFile);
                Menu = mnuBase;

                lblTitle.Text = Startup.Locale.GetResourceFileString("BaseForm_lblTitle");
                lblTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
                lblTitle.Location = new Point(0, 0);
                lblTitle.Size = new Size(240, 26);
                Controls.Add(lblTitle);

                // The trigger key reaches the form while a control has the focus.
                KeyPreview = true;
            }

            private void mnuitmFileExit_Click(object sender, EventArgs e)
            {
                if (Startup.Common.ConfirmAction(Common.Action.ExitApplication))
                {
                    Startup.Common.Exit();
                }
            }
        }
    }
}
