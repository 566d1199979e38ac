/*
 * Main window of an editor for configuration documents: it pairs a section tree with a key list
 * and passes nearly every menu, selection and key event to a shared UICommon helper. At startup it
 * copies every file whose name ends in "exm" from a folder beside the program into a temp
 * subfolder. On closing it lets UICommon handle the close first and then deletes that temp folder
 * and its files. Command-line switches can load a file or turn on admin mode, which shows extra
 * list columns. The Tools menu can save the document and launch its associated app, or reboot the
 * device through kernel I/O control calls once the file is saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANLETIX.PDTDevice;
using XmlConfigControls;

namespace EZConfig_Editor
{
	/// <summary>
	/// Owns the menus and the two controls, and holds the editing logic in UICommon, which is
	/// handed this form plus the tree and list.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
        public const string APP_TITLE = "EZConfig Editor";
        /// <summary>
        /// The device folders, rooted at the program's own folder.
        /// </summary>
        public static readonly string TEMP_HONEYWELL_Directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "My Documents", "Honeywell");
        /// <summary>
        /// Source folder for the exm files copied at startup; the editor works on the copies in the
        /// temp folder above.
        /// </summary>
        public static readonly string HONEYWELL_Directory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Honeywell");
        /// <summary>
        /// Null until the constructor builds it after InitializeComponent; almost every handler
        /// below calls through it.
        /// </summary>
        public UICommon uiCommon;
        internal System.Windows.Forms.MenuItem menuItem19;
        internal System.Windows.Forms.MenuItem menuItem20;
        internal System.Windows.Forms.MenuItem fileMenu;
        internal System.Windows.Forms.MenuItem openMenuItem;
        internal System.Windows.Forms.MenuItem saveMenuItem;
        internal System.Windows.Forms.MenuItem saveAsMenuItem;
        internal System.Windows.Forms.MenuItem propertiesMenuItem;
        internal System.Windows.Forms.MenuItem editMenu;
        internal System.Windows.Forms.MenuItem toolsMenu;
        internal System.Windows.Forms.MenuItem simplifyMenuItem;
		internal System.Windows.Forms.MenuItem exitMenuItem;
        internal System.Windows.Forms.MenuItem newMenuItem;
		internal System.Windows.Forms.MenuItem newConfigDocMenuItem;
		internal System.Windows.Forms.MenuItem newRegistryDocMenuItem;
		internal System.Windows.Forms.ContextMenu contextMenuxTree;
		internal System.Windows.Forms.ContextMenu contextMenuxList;
        internal System.Windows.Forms.MainMenu mainMenu;
        public XmlKeyListView xList;
		private System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.MenuItem copyMenuItem;
        public System.Windows.Forms.MenuItem pasteMenuItem;
        public System.Windows.Forms.MenuItem deleteMenuItem;
        public System.Windows.Forms.MenuItem enableMenuItem;
        public System.Windows.Forms.MenuItem disableMenuItem;
        public System.Windows.Forms.MenuItem addNewMenuItem;
        public System.Windows.Forms.MenuItem addNewChildMenuItem;
        public System.Windows.Forms.MenuItem cutMenuItem;
        public System.Windows.Forms.MenuItem modifyMenuItem;
        public System.Windows.Forms.MenuItem pasteAsChildMenuItem;
        public System.Windows.Forms.MenuItem sep1MenuItem;
        public System.Windows.Forms.MenuItem sep2MenuItem;
        private MenuItem aboutMenuItem;
        private MenuItem helpMenuItem;
		private MenuItem launchAppMenuItem;
		private MenuItem menuItem1;
		private MenuItem wBootMenuItem;
		private MenuItem cBootMenuItem;
        internal MenuItem viewMenu;
		internal MenuItem showLocksMenuItem;
        public XmlSectionTreeView xTree;

        /// <summary>
        /// Imported from coredll, the Windows CE core library; ColdReset calls it only when its
        /// direct reset call returns false.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll", EntryPoint = "SetCleanRebootFlag")]
        static extern void SetCleanRebootFlag();
        
		/// <summary>
		/// Passes the command-line arguments to the form, which uses them to load a file or enable
		/// admin mode.
		/// </summary>
		static void Main(string[] args) 
		{
			Application.Run(new FrmMain(args));
		}

		public FrmMain(string[] args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // Icons grow to 32x32 only when the primary screen is at least 640 high and 480 wide,
            // so 480x640 qualifies but 240x320 keeps the ImageList's existing size.
            if (rect.Height >= 640)
            {
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 480)
                {
                    imageList.ImageSize = new Size(32, 32);
                }
            }
			//-----------------------------


			// At start of editor we copy all the EXM files from Honeywell to a
			// temporary Honeywell directory in the My Documents folder. This allows
			// user to edit while a CS app may be using a file
			//-----------------------------
			CopyAllExmFromHoneywellDirectory2TempDirectory();
            //------------------------------

			this.Text = APP_TITLE;
			// Must come after InitializeComponent, because it receives the created tree and list.
			uiCommon = new UICommon(this, xTree, xList);

			// autosize the list view columns to the header widths;
			foreach(ColumnHeader hdr in xList.Columns)
			{
				hdr.Width = -2;  
			}

			// Arguments are matched case-insensitively, and /f, -f, /exm or -exm take the next
			// argument as a path; "/F x.exm /admin" loads x.exm and then turns on admin mode. A
			// file switch with no following path is ignored, as are unknown arguments.
			for(int i=0;i<args.Length;++i)
			{
				if(args[i].ToLower()=="/f" ||args[i].ToLower()=="/exm" ||args[i].ToLower()=="-f" ||args[i].ToLower()=="-exm" )
				{
					if(i+1<args.Length)
					{
						uiCommon.LoadFile(args[i+1],UICommon.FileTypes.Auto,false);
						// Step past the path so it is not tested again as a switch.
						++i;
					}
				}
				else if(args[i].ToLower()=="/admin" ||args[i].ToLower()=="-admin" )
				{
					// Admin mode is flagged on UICommon and on both controls at once, and it shows
					// the min, max, ID and group columns that InitializeComponent hides.
					uiCommon.fAdmin = xTree.fAdmin =xList.fAdmin = true;
					xList.ShowMin = true;
					xList.ShowMax = true;
					xList.ShowID = true;
                    xList.ShowGroup = true;					
				}
			}
			this.xList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xList_KeyPress);
            this.xTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xTree_KeyPress);

            uiCommon.BuildEditMenu(null, null);
        }       

        // As we exit the EZConfig Editor, we should delete the path with the EXM
        // files.
		public void CopyAllExmFromHoneywellDirectory2TempDirectory()
		{
			try
			{
				string kind = "";
				string fl = "";
				string finalFl = "";
				// i follows the position in files, so files[i] is the same path as file.
				int i = 0;
				
				// Get all EXM files from the Honeywell Directory and move
				// them to an EZConfig Directory within the My Documents
				// Directory;
				string[] files = Directory.GetFiles(HONEYWELL_Directory);

				Directory.CreateDirectory(TEMP_HONEYWELL_Directory);

				foreach(string file in files)
				{
					// Only the last three characters are compared, case-sensitively: "a.exm"
					// matches but "a.EXM" does not. A name shorter than three characters throws
					// into the outer catch.
					kind = file.Substring(file.Length-3, 3);
					if(kind == "exm")
					{
						fl = UICommon.GetFilename(file);
						finalFl = Path.Combine(TEMP_HONEYWELL_Directory, fl);

						// if the file exists, we need to delete it first.
						if (File.Exists(finalFl))
						{
							try
							{
								// File.Copy without overwrite throws when the target exists, so
								// the old copy is removed first.
								File.Delete(finalFl);
							}
							catch (Exception)
							{
                                MessageBox.Show("The file: " + finalFl + " can't be written. It may be read only",
                                    "Saving error");
								return;
							}
						}

						File.Copy(files[i].ToString(), finalFl);
					}
					++i;
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Error in copying EXM files to temp folder");
			}
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// UICommon.Closing runs first, and then the temp copies are deleted.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			uiCommon.Closing(sender,e);
            DeleteTempHoneywellDirectory();
		}
		
		// we need to delete all files in the temp directory and the temp directory
		// itself.
		public void DeleteTempHoneywellDirectory()
		{
			try
			{
				if (Directory.Exists(TEMP_HONEYWELL_Directory)) 
				{
					// Delete the Files first
					string[] files = Directory.GetFiles(TEMP_HONEYWELL_Directory);

					foreach(string file in files)
					{
						File.Delete(file);
					}
					
					// Now Delete the Directory
					Directory.Delete(TEMP_HONEYWELL_Directory);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

        #region InitializeComponentz
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.fileMenu = new System.Windows.Forms.MenuItem();
            this.newMenuItem = new System.Windows.Forms.MenuItem();
            this.newConfigDocMenuItem = new System.Windows.Forms.MenuItem();
            this.newRegistryDocMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.openMenuItem = new System.Windows.Forms.MenuItem();
            this.saveMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.editMenu = new System.Windows.Forms.MenuItem();
            this.modifyMenuItem = new System.Windows.Forms.MenuItem();
            this.cutMenuItem = new System.Windows.Forms.MenuItem();
            this.copyMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteMenuItem = new System.Windows.Forms.MenuItem();
            this.pasteAsChildMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.sep1MenuItem = new System.Windows.Forms.MenuItem();
            this.enableMenuItem = new System.Windows.Forms.MenuItem();
            this.disableMenuItem = new System.Windows.Forms.MenuItem();
            this.sep2MenuItem = new System.Windows.Forms.MenuItem();
            this.addNewMenuItem = new System.Windows.Forms.MenuItem();
            this.addNewChildMenuItem = new System.Windows.Forms.MenuItem();
            this.viewMenu = new System.Windows.Forms.MenuItem();
            this.showLocksMenuItem = new System.Windows.Forms.MenuItem();
            this.toolsMenu = new System.Windows.Forms.MenuItem();
            this.launchAppMenuItem = new System.Windows.Forms.MenuItem();
            this.simplifyMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.cBootMenuItem = new System.Windows.Forms.MenuItem();
            this.wBootMenuItem = new System.Windows.Forms.MenuItem();
            this.helpMenuItem = new System.Windows.Forms.MenuItem();
            this.aboutMenuItem = new System.Windows.Forms.MenuItem();
            this.xList = new XmlConfigControls.XmlKeyListView();
            this.contextMenuxList = new System.Windows.Forms.ContextMenu();
            this.xTree = new XmlConfigControls.XmlSectionTreeView();
            this.contextMenuxTree = new System.Windows.Forms.ContextMenu();
            this.imageList = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.fileMenu);
            this.mainMenu.MenuItems.Add(this.editMenu);
            this.mainMenu.MenuItems.Add(this.viewMenu);
            this.mainMenu.MenuItems.Add(this.toolsMenu);
            this.mainMenu.MenuItems.Add(this.helpMenuItem);
            // 
            // fileMenu
            // 
            this.fileMenu.MenuItems.Add(this.newMenuItem);
            this.fileMenu.MenuItems.Add(this.menuItem19);
            this.fileMenu.MenuItems.Add(this.openMenuItem);
            this.fileMenu.MenuItems.Add(this.saveMenuItem);
            this.fileMenu.MenuItems.Add(this.saveAsMenuItem);
            this.fileMenu.MenuItems.Add(this.menuItem20);
            this.fileMenu.MenuItems.Add(this.propertiesMenuItem);
            this.fileMenu.MenuItems.Add(this.exitMenuItem);
            this.fileMenu.Text = "File";
            this.fileMenu.Popup += new System.EventHandler(this.fileMenu_Popup);
            // 
            // newMenuItem
            // 
            this.newMenuItem.MenuItems.Add(this.newConfigDocMenuItem);
            this.newMenuItem.MenuItems.Add(this.newRegistryDocMenuItem);
            this.newMenuItem.Text = "New";
            // 
            // newConfigDocMenuItem
            // 
            this.newConfigDocMenuItem.Text = "Config Doc";
            this.newConfigDocMenuItem.Click += new System.EventHandler(this.newConfigDocMenuItem_Click);
            // 
            // newRegistryDocMenuItem
            // 
            this.newRegistryDocMenuItem.Text = "Registry Doc";
            this.newRegistryDocMenuItem.Click += new System.EventHandler(this.newRegDocMenuItem_Click);
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // openMenuItem
            // 
            this.openMenuItem.Text = "Open...";
            this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Text = "Save";
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Text = "Save As...";
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // menuItem20
            // 
            this.menuItem20.Text = "-";
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.Text = "Properties";
            this.propertiesMenuItem.Click += new System.EventHandler(this.propertiesMenuItem_Click);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Text = "Exit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenu
            // 
            this.editMenu.MenuItems.Add(this.modifyMenuItem);
            this.editMenu.MenuItems.Add(this.cutMenuItem);
            this.editMenu.MenuItems.Add(this.copyMenuItem);
            this.editMenu.MenuItems.Add(this.pasteMenuItem);
            this.editMenu.MenuItems.Add(this.pasteAsChildMenuItem);
            this.editMenu.MenuItems.Add(this.deleteMenuItem);
            this.editMenu.MenuItems.Add(this.sep1MenuItem);
            this.editMenu.MenuItems.Add(this.enableMenuItem);
            this.editMenu.MenuItems.Add(this.disableMenuItem);
            this.editMenu.MenuItems.Add(this.sep2MenuItem);
            this.editMenu.MenuItems.Add(this.addNewMenuItem);
            this.editMenu.MenuItems.Add(this.addNewChildMenuItem);
            this.editMenu.Text = "Edit";
            this.editMenu.Popup += new System.EventHandler(this.editMenu_Popup);
            // 
            // modifyMenuItem
            // 
            this.modifyMenuItem.Text = "_Modify";
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Text = "_Cut";
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Text = "_Copy";
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Text = "_Paste";
            // 
            // pasteAsChildMenuItem
            // 
            this.pasteAsChildMenuItem.Text = "_Paste as Child";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Text = "_Delete";
            // 
            // sep1MenuItem
            // 
            this.sep1MenuItem.Text = "-";
            // 
            // enableMenuItem
            // 
            this.enableMenuItem.Text = "_Enable";
            // 
            // disableMenuItem
            // 
            this.disableMenuItem.Text = "_Disable";
            // 
            // sep2MenuItem
            // 
            this.sep2MenuItem.Text = "-";
            // 
            // addNewMenuItem
            // 
            this.addNewMenuItem.Text = "_Add New";
            // 
            // addNewChildMenuItem
            // 
            this.addNewChildMenuItem.Text = "_Add New Child";
            // 
            // viewMenu
            // 
            this.viewMenu.MenuItems.Add(this.showLocksMenuItem);
            this.viewMenu.Text = "View";
            this.viewMenu.Popup += new System.EventHandler(this.viewMenu_Popup);
            // 
            // showLocksMenuItem
            // 
            this.showLocksMenuItem.Text = "Show locks";
            this.showLocksMenuItem.Click += new System.EventHandler(this.showLocksMenuItem_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.MenuItems.Add(this.launchAppMenuItem);
            this.toolsMenu.MenuItems.Add(this.simplifyMenuItem);
            this.toolsMenu.MenuItems.Add(this.menuItem1);
            this.toolsMenu.MenuItems.Add(this.cBootMenuItem);
            this.toolsMenu.MenuItems.Add(this.wBootMenuItem);
            this.toolsMenu.Text = "Tools";
            this.toolsMenu.Popup += new System.EventHandler(this.toolsMenu_Popup);
            // 
            // launchAppMenuItem
            // 
            this.launchAppMenuItem.Text = "Launch Associated App";
            this.launchAppMenuItem.Click += new System.EventHandler(this.launchAppMenuItem_Click);
            // 
            // simplifyMenuItem
            // 
            this.simplifyMenuItem.Text = "Simplify Document";
            this.simplifyMenuItem.Click += new System.EventHandler(this.simplifyMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // cBootMenuItem
            // 
            this.cBootMenuItem.Text = "Cold Boot";
            this.cBootMenuItem.Click += new System.EventHandler(this.cBootMenuItem_Click);
            this.cBootMenuItem.Enabled = false;
            // 
            // wBootMenuItem
            // 
            this.wBootMenuItem.Text = "Warm Boot";
            this.wBootMenuItem.Click += new System.EventHandler(this.wBootMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.MenuItems.Add(this.aboutMenuItem);
            this.helpMenuItem.Text = "Help";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Text = "About...";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // xList
            // 
            this.xList.CheckBoxes = true;
            this.xList.ContextMenu = this.contextMenuxList;
            this.xList.FullRowSelect = true;
            this.xList.Location = new System.Drawing.Point(0, 149);
            this.xList.Name = "xList";
            this.xList.ShowDescription = true;
            this.xList.ShowDisabled = false;
            this.xList.ShowGroup = false;
            this.xList.ShowID = false;
            this.xList.ShowMax = false;
            this.xList.ShowMin = false;
            this.xList.ShowValue = true;
            this.xList.Size = new System.Drawing.Size(240, 120);
            this.xList.TabIndex = 1;
            this.xList.View = System.Windows.Forms.View.Details;
            this.xList.ItemActivate += new System.EventHandler(this.xList_ItemActivate);
            this.xList.SelectedIndexChanged += new System.EventHandler(this.xList_SelectedIndexChanged);
            this.xList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.xList_ItemCheck);
            this.xList.ItemsChanged += new System.EventHandler(this.xList_ItemsChanged);
            // 
            // contextMenuxList
            // 
            this.contextMenuxList.Popup += new System.EventHandler(this.contextMenuxList_Popup);
            // 
            // xTree
            // 
            this.xTree.ContextMenu = this.contextMenuxTree;
            this.xTree.ExpandOnDoubleClick = false;
            this.xTree.ImageIndex = 0;
            this.xTree.ImageList = this.imageList;
            this.xTree.Location = new System.Drawing.Point(0, 0);
            this.xTree.Name = "xTree";
            this.xTree.SelectedImageIndex = 0;
            this.xTree.ShowSimpleIcons = true;
            this.xTree.Size = new System.Drawing.Size(240, 150);
            this.xTree.TabIndex = 0;
            this.xTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.xTree_AfterSelect);
			//
			// contextMenuxTree
			//
			this.contextMenuxTree.Popup += new EventHandler(contextMenuxTree_Popup);
            // 
            // imageList
            // 
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource18"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource19"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource20"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource21"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource22"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource23"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource24"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource25"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource26"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource27"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource28"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource29"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource30"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource31"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource32"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource33"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource34"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource35"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource36"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource37"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource38"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource39"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource40"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource41"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource42"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource43"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource44"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource45"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource46"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource47"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource48"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource49"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource50"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource51"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource52"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource53"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource54"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource55"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource56"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource57"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource58"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource59"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource60"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource61"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource62"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource63"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource64"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource65"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource66"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource67"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource68"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource69"))));
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.xTree);
            this.Controls.Add(this.xList);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.Text = "Title - See code";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        ////////////////////////////////////////////////////////////////////
        // event handling stuff
        ////////////////////////////////////////////////////////////////////

        // helper function that allows run-time utils to open/save configuration files from
        // a specific directory
        public static string GetMyInitialDir(string extension)
		{	
			// Every caller gets this same fixed path, whatever extension it passes.
			return "\\honeywell";  // set initial dir;
    	}

		///////// File IO menu/button controls.
		internal bool bCanSet_RemindSave; 
		// there are many ways to get to selection change event, so we use
		//  this as a kind of wrapper to prevent recursion.
		internal void xTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{ 

			// While the flag is false, xList_ItemCheck does not set fRemindSave, so checkbox
			// changes raised while UICommon fills the list for a new selection don't count as
			// edits.
			bCanSet_RemindSave = false;
			uiCommon.xTree_AfterSelect(sender,e);
			bCanSet_RemindSave = true;
		}

		internal void xList_SelectedIndexChanged(object sender, System.EventArgs e)
		{	uiCommon.xList_SelectedIndexChanged(sender,e);
		}
        private void xList_ItemsChanged(object sender, System.EventArgs e)
        {
            uiCommon.xList_ItemsChanged(sender, e);
        }

		private void xList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// A checked box enables the entry and an unchecked one disables it; the save reminder
			// is set only outside tree-selection handling.
			if(e.NewValue==CheckState.Checked)
				xList.EnableItem(e.Index);
			else
				xList.DisableItem(e.Index);

			if(this.bCanSet_RemindSave)
				uiCommon.fRemindSave = true;
		}
		/// <summary>
		/// Activating a list item runs the same path as the Modify command.
		/// </summary>
		private void xList_ItemActivate(object sender, System.EventArgs e)
		{
			uiCommon.modifyMenuItem_Click(sender,e);
		}
		/// <summary>
		/// Handles the control characters that Ctrl+key presses produce: 3 is Ctrl+C copy, 4 Ctrl+D
		/// disable, 5 Ctrl+E enable, 22 Ctrl+V paste and 24 Ctrl+X cut. It returns true only for
		/// these, and the callers then mark the key handled.
		/// </summary>
		private bool Process_Shortcuts(char keyChar)
		{
			switch((int)keyChar)
			{
				case  3: uiCommon.copyMenuItem_Click(this.editMenu,null); break;				
				case  4: uiCommon.disableMenuItem_Click(this.editMenu,null); break;							
				case  5: uiCommon.enableMenuItem_Click(this.editMenu,null); break;							
				case 22: uiCommon.pasteMenuItem_Click(this.editMenu,null);break;							
				case 24: uiCommon.cutMenuItem_Click(this.editMenu,null); break;				
				default: return false;
			}
			return true;
		}
		private void xList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(Process_Shortcuts(e.KeyChar))
				e.Handled = true;
		}
		private void xTree_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			uiCommon.xTree_KeyPress(sender,e);  // kinda goofy, but we need 'newfileopen' shortcut from this menu func.
			if(Process_Shortcuts(e.KeyChar))
				e.Handled = true;
		}
		private void fileMenu_Popup(object sender, System.EventArgs e)
		{	uiCommon.fileMenu_Popup(sender,e);
		}
		private void newConfigDocMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.newConfigDocMenuItem_Click(sender,e);
		}
		private void newRegDocMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.newRegDocMenuItem_Click(sender,e);
		}
        private void openMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.openMenuItem_Click(sender,e);
		}
        private void saveMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.saveMenuItem_Click(sender,e);
		}
        private void saveAsMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.saveAsMenuItem_Click(sender,e);
		}
		private void propertiesMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.propertiesMenuItem_Click(sender,e);
		}
        private void exitMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.exitMenuItem_Click(sender,e);
		}
		//////////////////
		private void contextMenuxList_Popup(object sender, System.EventArgs e)
		{
			// The list is given focus before UICommon fills in the popup for it.
			if(!this.xList.Focused)
				xList.Focus();
			uiCommon.ContextMenu_Popup(sender,e,xList); 
		}
        //////////////////
        private void contextMenuxTree_Popup(object sender, System.EventArgs e)
        {
            uiCommon.ContextMenu_Popup(sender, e, xTree);
        }
		//////////////////
		private void editMenu_Popup(object sender, System.EventArgs e)
		{	uiCommon.editMenu_Popup(sender,e);
		}
		//////////////////
		private void toolsMenu_Popup(object sender, System.EventArgs e)
		{
			// Launch is enabled only when a document is loaded and that document reports
			// CanExecute.
			if (this.xTree.XCD != null)
				this.launchAppMenuItem.Enabled = this.xTree.XCD.CanExecute;
			else
				this.launchAppMenuItem.Enabled = false;
			uiCommon.toolsMenu_Popup(sender,e);
		}
		//////////////////
		private void simplifyMenuItem_Click(object sender, System.EventArgs e)
		{	uiCommon.simplifyMenuItem_Click(sender,e);
		}
		/// <summary>
		/// fileMenu_Popup refreshes the Save item's Enabled state, which picks Save or Save As. The
		/// refresh is then run again, and the app is launched with the saved file name only if Save
		/// is enabled afterward.
		/// </summary>
		private void launchAppMenuItem_Click(object sender, EventArgs e)
		{
			uiCommon.fileMenu_Popup(sender,e);
			if(this.saveMenuItem.Enabled)
			{	uiCommon.saveMenuItem_Click(sender,e);
			}
			else
			{	uiCommon.saveAsMenuItem_Click(sender,e);
			}
			uiCommon.fileMenu_Popup(sender,e);
			if(!this.saveMenuItem.Enabled)
				return;

			this.xTree.XCD.ExecuteAssociatedApp(this.uiCommon.ConfigFileName);
			return;

		}
		private void wBootMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each boot command returns early when VerifyFileSaved returns false, and then asks
			// for confirmation with Cancel as the default button.
			if(!uiCommon.VerifyFileSaved())
				return;

			if(DialogResult.Cancel == 
			MessageBox.Show("Are you sure you want to do a Warm boot?", APP_TITLE,
			MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2))
				return;

			WarmReset();
		}
		private void cBootMenuItem_Click(object sender, EventArgs e)
		{
			if(!uiCommon.VerifyFileSaved())
				return;

			if(DialogResult.Cancel == 
			MessageBox.Show("Are you sure you want to do a Cold boot?", APP_TITLE,
			MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2))
				return;
			
			ColdReset();			 
		}
		/// <summary>
		/// Reboots through KernelIoControl with the HAL reboot code and no input or output buffers.
		/// </summary>
		static void WarmReset()
		{
			int nBytesReturned=0;
			IOCTLDefs.KernelIoControl(IOCTLDefs.IOCTL_HAL_REBOOT, null, 0, null, 0, ref nBytesReturned);
		}
		public static void ColdReset()
		{	int nBytesReturned=0;
			// If this reset call returns false, the clean-reboot flag is set and a warm reset is
			// done instead.
			bool rtn = IOCTLDefs.KernelIoControl(0x010125CC, null, 0,null, 0, ref nBytesReturned);
			if(rtn == false)
			{
				SetCleanRebootFlag();
				WarmReset();
			}
		}
		//////////////////
		private void viewMenu_Popup(object sender, System.EventArgs e)
		{
			uiCommon.viewMenu_Popup(sender,e);
		}
		private void showLocksMenuItem_Click(object sender, System.EventArgs e)
		{
			uiCommon.showLocksMenuItem_Click(sender,e);
		}
		//////////////////
		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			// The about box is given the loaded document, and focus goes back to the tree once the
			// box closes.
			FrmAbout  frm = new FrmAbout(xTree.XCD);
			frm.ShowDialog();
			xTree.Focus();
		}
	}
}
