/*
 * Shows a list of symbologies read from an XML config file and edits that file in memory. Setting
 * ExmFilePathName loads the document and fills the list. Checking an item, the ALL/NONE buttons
 * and the settings panel all write into the same XmlDocument through XPath paths under
 * ConfigDoc/Section[@name='Symbology'], and each of them sets a changed flag. Activating an item
 * builds a panel of checkbox and numeric controls from that symbology's Key elements: save copies
 * their values back, and cancel discards them. PersistSymbologySettings writes the document back
 * to the same path, but only after a change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using MiveRix.SmartDevice.Component;

namespace MiveRix.Embedded.Decoding
{	
    public class SymbologyConfiguratorUserControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private System.Windows.Forms.ListView lstvwSymbology;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.Panel pnlSymConfig;
        private System.Windows.Forms.Panel pnlSymSettings;
        private System.Windows.Forms.Panel pnlSymHeader;
        private System.Windows.Forms.PictureBox picSave;
        private System.Windows.Forms.PictureBox picCancel;
        private System.Windows.Forms.Label lblSymbology;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.ProgressBar prgbarEnableDisable;

		/// <summary>
		/// Label lookup for list items, panel labels and the header. It is created only in the
		/// constructor, and only when the platform is WinCE or Unix.
		/// </summary>
		Localization oLocale;

        #region "Windows Designer Code"
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbologyConfiguratorUserControl));
			this.lstvwSymbology = new System.Windows.Forms.ListView();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnSelectNone = new System.Windows.Forms.Button();
			this.pnlSymConfig = new System.Windows.Forms.Panel();
			this.pnlSymHeader = new System.Windows.Forms.Panel();
			this.pnlLine = new System.Windows.Forms.Panel();
			this.picSave = new System.Windows.Forms.PictureBox();
			this.picCancel = new System.Windows.Forms.PictureBox();
			this.lblSymbology = new System.Windows.Forms.Label();
			this.pnlSymSettings = new System.Windows.Forms.Panel();
			this.prgbarEnableDisable = new System.Windows.Forms.ProgressBar();
			this.pnlSymConfig.SuspendLayout();
			this.pnlSymHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstvwSymbology
			// 
			this.lstvwSymbology.Location = new System.Drawing.Point(0, 0);
			this.lstvwSymbology.Name = "lstvwSymbology";
			this.lstvwSymbology.Size = new System.Drawing.Size(220, 172);
			this.lstvwSymbology.TabIndex = 4;
			this.lstvwSymbology.ItemActivate += new System.EventHandler(this.lstvwSymbology_ItemActivate);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.btnSelectAll.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.btnSelectAll.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnSelectAll.Location = new System.Drawing.Point(0, 171);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(110, 20);
			this.btnSelectAll.TabIndex = 6;
			this.btnSelectAll.Text = "ALL";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectButton_Click);
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom));
			this.btnSelectNone.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.btnSelectNone.ForeColor = System.Drawing.Color.MediumBlue;
			this.btnSelectNone.Location = new System.Drawing.Point(110, 171);
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.Size = new System.Drawing.Size(110, 20);
			this.btnSelectNone.TabIndex = 7;
			this.btnSelectNone.Text = "NONE";
			this.btnSelectNone.Click += new System.EventHandler(this.btnSelectButton_Click);
			// 
			// pnlSymConfig
			// 
			this.pnlSymConfig.BackColor = System.Drawing.Color.OrangeRed;
			this.pnlSymConfig.Controls.Add(this.pnlSymHeader);
			this.pnlSymConfig.Controls.Add(this.pnlSymSettings);
			this.pnlSymConfig.Location = new System.Drawing.Point(10, 10);
			this.pnlSymConfig.Name = "pnlSymConfig";
			this.pnlSymConfig.Size = new System.Drawing.Size(193, 142);
			this.pnlSymConfig.Visible = false;
			// 
			// pnlSymHeader
			// 
			this.pnlSymHeader.Controls.Add(this.pnlLine);
			this.pnlSymHeader.Controls.Add(this.picSave);
			this.pnlSymHeader.Controls.Add(this.picCancel);
			this.pnlSymHeader.Controls.Add(this.lblSymbology);
			this.pnlSymHeader.Location = new System.Drawing.Point(5, 5);
			this.pnlSymHeader.Name = "pnlSymHeader";
			this.pnlSymHeader.Size = new System.Drawing.Size(172, 20);
			// 
			// pnlLine
			// 
			this.pnlLine.BackColor = System.Drawing.Color.Black;
			this.pnlLine.Location = new System.Drawing.Point(0, 18);
			this.pnlLine.Name = "pnlLine";
			this.pnlLine.Size = new System.Drawing.Size(48, 2);
			// 
			// picSave
			// 
			this.picSave.Image = ((System.Drawing.Image)(resources.GetObject("picSave.Image")));
			this.picSave.Location = new System.Drawing.Point(0, -1);
			this.picSave.Name = "picSave";
			this.picSave.Size = new System.Drawing.Size(20, 20);
			this.picSave.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(System.Windows.Forms.PictureBoxSizeMode.StretchImage);
			this.picSave.Click += new System.EventHandler(this.picSave_Click);
			// 
			// picCancel
			// 
			this.picCancel.Image = ((System.Drawing.Image)(resources.GetObject("picCancel.Image")));
			this.picCancel.Location = new System.Drawing.Point(19, -1);
			this.picCancel.Name = "picCancel";
			this.picCancel.Size = new System.Drawing.Size(20, 20);
			this.picCancel.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)(System.Windows.Forms.PictureBoxSizeMode.StretchImage);
			this.picCancel.Click += new System.EventHandler(this.picCancel_Click);
			// 
			// lblSymbology
			// 
			this.lblSymbology.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblSymbology.ForeColor = System.Drawing.Color.MediumBlue;
			this.lblSymbology.Location = new System.Drawing.Point(42, 2);
			this.lblSymbology.Name = "lblSymbology";
			this.lblSymbology.Size = new System.Drawing.Size(90, 15);
			this.lblSymbology.Text = "Symbology";
			// 
			// pnlSymSettings
			// 
			this.pnlSymSettings.AutoScroll = true;
			this.pnlSymSettings.BackColor = System.Drawing.Color.Linen;
			this.pnlSymSettings.Location = new System.Drawing.Point(5, 25);
			this.pnlSymSettings.Name = "pnlSymSettings";
			this.pnlSymSettings.Size = new System.Drawing.Size(172, 84);
			// 
			// prgbarEnableDisable
			// 
			this.prgbarEnableDisable.Location = new System.Drawing.Point(30, 152);
			this.prgbarEnableDisable.Name = "prgbarEnableDisable";
			this.prgbarEnableDisable.Size = new System.Drawing.Size(160, 15);
			this.prgbarEnableDisable.Visible = false;
			// 
			// SymbologyConfiguratorUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.prgbarEnableDisable);
			this.Controls.Add(this.pnlSymConfig);
			this.Controls.Add(this.btnSelectNone);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.lstvwSymbology);
			this.Name = "Symbology";
			this.Size = new System.Drawing.Size(220, 190);
			this.Resize += new System.EventHandler(this.Symbology_Resize);
			this.pnlSymConfig.ResumeLayout(false);
			this.pnlSymHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
        
        /// <summary>
        /// Assigning a non-blank path loads the file straight away. A blank or whitespace-only
        /// value is stored but loads nothing.
        /// </summary>
        private string m_ExmFilePathName = string.Empty;
        public string ExmFilePathName 
		{ 
			set
			{
				m_ExmFilePathName = value;
				if (m_ExmFilePathName.Trim().Length != 0)
				{
					LoadSetSymbologyOptions();
				}
			}
			get
			{
				return m_ExmFilePathName;
			}
		}

		public SymbologyConfiguratorUserControl() {
			try
			{
				InitializeComponent();

				// On WinCE or Unix, replaces the designer button texts with localized strings and
				// turns the list into a one-column detail view with checkboxes that activates on a
				// single click.
				if( Environment.OSVersion.Platform == PlatformID.WinCE || Environment.OSVersion.Platform == PlatformID.Unix)
				{
					oLocale = new Localization();
					oLocale.SetResourceFile("MiveRix.Embedded.Decoding.Locale",Assembly.GetExecutingAssembly());
					btnSelectAll.Text = oLocale.GetResourceFileString("ctl_btnSelectAll");
					btnSelectNone.Text = oLocale.GetResourceFileString("ctl_btnSelectNone");
					lstvwSymbology.View = System.Windows.Forms.View.Details;
					lstvwSymbology.Columns.Add(oLocale.GetResourceFileString("ctl_lstvwSymbology"), 320, System.Windows.Forms.HorizontalAlignment.Left);
					lstvwSymbology.CheckBoxes = true;
					lstvwSymbology.Activation = System.Windows.Forms.ItemActivation.OneClick;
				}

			}
			catch(Exception Ex) {
				throw Ex;
			}

		}

		/// <summary>
		/// Keeps the buttons overlapping the list's bottom 2 pixels. For example, at 220x190 with
		/// 20-pixel buttons, the list is 172 high, both buttons sit at y=170 and are 110 wide each,
		/// and the progress bar is 160 wide at (30, 86).
		/// </summary>
		private void Symbology_Resize(object sender, EventArgs e) 
		{
			try 
			{
				lstvwSymbology.Width = this.Width;
				lstvwSymbology.Height = this.Height - btnSelectAll.Height + 2;
				pnlSymConfig.Width = lstvwSymbology.Width - 20;
				pnlSymConfig.Height = lstvwSymbology.Height - 20;
				int halfWidth = this.Width/2;
				int selectHeight = lstvwSymbology.Height - 2;
				btnSelectAll.Location = new Point(0, selectHeight);
				btnSelectAll.Width = halfWidth;
				btnSelectNone.Location = new Point(halfWidth, selectHeight);
				btnSelectNone.Width = halfWidth;
				prgbarEnableDisable.Width = lstvwSymbology.Width - 60;
				prgbarEnableDisable.Location = new Point(30, lstvwSymbology.Height / 2);
			}
			catch(Exception Ex) {
				throw Ex;
			}

		}
        
		/// <summary>
		/// Shared by every handler: oXmlDoc is the loaded config, oXmlNode is a scratch node each
		/// method overwrites, and m_ConfigChanges gates saving.
		/// </summary>
		private XmlDocument oXmlDoc;
		private XmlNode oXmlNode;
		private bool m_ConfigChanges;

		/// <summary>
		/// ItemCheck is raised before the Checked state flips, so the new state written to the
		/// Enable key is the negation of item.Checked.
		/// </summary>
		private void lstvwSymbology_ItemCheck(object sender, ItemCheckEventArgs e) {
			try
			{
				// Get selected item
				ListViewItem item = lstvwSymbology.Items[e.Index];

				// Tag holds the section id stored by LoadSetSymbologyOptions.
				string strKey = item.Tag.ToString();

				string l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + strKey + "']/Key[@id='Enable']";
				oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
				oXmlNode.InnerText = (!item.Checked).ToString().ToLower();
				//Special case, special settings
				if (strKey.ToLower()=="rss") 
				{
					// The rss section also mirrors the enable state into its three sub-keys.
					SetRssFlags(strKey,(!item.Checked).ToString().ToLower());
				}
				m_ConfigChanges = true;
			}
			catch(Exception Ex) {
				throw Ex;
			}

		}
        
		/// <summary>
		/// Disables the list and buttons until save or cancel. It then fits the panel inside the
		/// list with a 10-pixel margin. For example, a 220x172 list gives a 200x152 panel, a
		/// 190-wide header, and a 190x122 settings area (152 minus 5*2 minus the 20-pixel header).
		/// </summary>
		private void lstvwSymbology_ItemActivate(object sender, System.EventArgs e) 
		{
			try
			{
				SetControlState(false);
				// Reset the location and size
				pnlSymConfig.Location = new Point(10,10);
				pnlSymConfig.Width = lstvwSymbology.Width - pnlSymConfig.Location.X * 2;
				pnlSymConfig.Height = lstvwSymbology.Height - pnlSymConfig.Location.Y * 2;
				pnlSymHeader.Width = pnlSymConfig.Width - pnlSymHeader.Location.X * 2;
				pnlLine.Width = pnlSymHeader.Width;
				pnlSymSettings.Width = pnlSymConfig.Width - pnlSymSettings.Location.X * 2;
				pnlSymSettings.Height = pnlSymConfig.Height - (pnlSymHeader.Location.Y * 2 + pnlSymHeader.Size.Height);

				string strKey = lstvwSymbology.FocusedItem.Tag.ToString();
				string l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + strKey + "']";
				string strTag;
				// nYAxis starts at -16, so the first flag row lands at y=2 (-16+18) and the first
				// numeric row at y=6 (-16+22).
				int nCheckBoxLength = 15,
					nNumUdControlLength = 60,
					nYAxis = -16;
				SizeF theSizeF;
				int MULTIPLE = 1;
				// Screens taller than 320 pixels get every created control doubled through Scale,
				// and MULTIPLE doubles the height used for sizing the panel.
				Rectangle rc = Screen.PrimaryScreen.Bounds;
				if( rc.Height > 320)
				{
					theSizeF = new SizeF(2.0F,2.0F);
					MULTIPLE = 2;
				}else{
					theSizeF = new SizeF(1.0F,1.0F);
					MULTIPLE = 1;
				}
				oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
				foreach (XmlElement oXmlElement in oXmlNode.ChildNodes) 
				{
					strTag = oXmlElement.GetAttribute("id");
					// Each control's name is a 5-character prefix plus the key id. picSave_Click
					// relies on that prefix to pick the control type and on the remainder to find
					// the key.
					if (oXmlElement.GetAttribute("gr").ToLower()=="flag") 
					{
						nYAxis += 18;
						CheckBox chkbx = new System.Windows.Forms.CheckBox();
						chkbx.Checked = Convert.ToBoolean(oXmlElement.InnerText.Trim());
						chkbx.Location = new System.Drawing.Point(7,nYAxis );
						chkbx.Name = "chkbx" + strTag;
						chkbx.Width = nCheckBoxLength;
						chkbx.Scale(theSizeF);
						pnlSymSettings.Controls.Add(chkbx);

						System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
						lbl.Location = new System.Drawing.Point(nCheckBoxLength + 10, nYAxis + 2);//+2 for visually alignment
						lbl.Name = "lbl" + strTag;
						lbl.Text = oLocale.GetResourceFileString(strTag);
						lbl.Width = 300 - (7+nCheckBoxLength + 10);
						lbl.Scale(theSizeF);
						pnlSymSettings.Controls.Add(lbl);
					} 
					else 
					{
						nYAxis += 22;
						NumericUpDown nupdn = new System.Windows.Forms.NumericUpDown();
						nupdn.Increment = 1;
						nupdn.Location = new System.Drawing.Point(7, nYAxis);
						// Maximum and Minimum are set before Value so the stored value is checked
						// against the element's own range; a value outside it makes NumericUpDown
						// throw.
						nupdn.Maximum = Convert.ToDecimal(oXmlElement.GetAttribute("max"));
						nupdn.Minimum = Convert.ToDecimal(oXmlElement.GetAttribute("min"));
						nupdn.Name = "nupdn" + strTag;
						nupdn.Value = Convert.ToDecimal(oXmlElement.InnerText);
						nupdn.Width = nNumUdControlLength;
						nupdn.Scale(theSizeF);
						pnlSymSettings.Controls.Add(nupdn);
						System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
						lbl.Location = new System.Drawing.Point(nNumUdControlLength + 10, nYAxis + 2);     // +2 for visually alignment
						lbl.Name = "lbl" + strTag;
						lbl.Text = oLocale.GetResourceFileString(strTag);
						lbl.Width = 300 - (7+nNumUdControlLength + 10);
						lbl.Scale(theSizeF);
						pnlSymSettings.Controls.Add(lbl);
					}
				}
				// Set header text
				lblSymbology.Text = oLocale.GetResourceFileString(strKey);
				lblSymbology.Width = pnlSymSettings.Width;

				// If the content fits, the panel shrinks to it and is centred vertically. For
				// example, two flag rows give nYAxis 20, then 68. The offset is 10*2+5*2+20=50,
				// and 172-50=122 exceeds 68, so the panel becomes 88 high, the settings area 58
				// high, and the panel moves to y=42.
				nYAxis += 22;
				nYAxis += 26;     // Height of control without formated flag
				int nYLocation1 = pnlSymConfig.Location.Y*2 + pnlSymHeader.Location.Y*2 + pnlSymHeader.Size.Height;
				if( (lstvwSymbology.Height - nYLocation1) > nYAxis*MULTIPLE)
				{
					pnlSymConfig.Height = nYAxis*MULTIPLE + pnlSymHeader.Size.Height;
					pnlSymSettings.Height = nYAxis *MULTIPLE - pnlSymHeader.Location.Y*2;
					pnlSymConfig.Location = new System.Drawing.Point(10, (lstvwSymbology.Height - pnlSymConfig.Height)/2);
				}
				pnlSymConfig.Visible = true;
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		/// <summary>
		/// ItemCheck is unhooked while items are set in code, so its handler cannot write the
		/// negated state over the value written here. The progress step is 100 divided by the item
		/// count: with 8 items each step is 12.5, so the item at index 3 shows 50. With no items
		/// the loop never runs.
		/// </summary>
		private void btnSelectButton_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				lstvwSymbology.ItemCheck -= new ItemCheckEventHandler(lstvwSymbology_ItemCheck);
				prgbarEnableDisable.Visible = true;
				double l_dProgressIncrement = 100;
				l_dProgressIncrement = l_dProgressIncrement / lstvwSymbology.Items.Count;
                
				// True only for the ALL button; NONE unchecks every item.
				bool l_boolSelect = (((Button)sender)==btnSelectAll);
                
				string strKey, l_xPath;
				foreach(ListViewItem item in lstvwSymbology.Items) {
					item.Checked = l_boolSelect;
					item.Selected = false;
					// Get selected item
					strKey = item.Tag.ToString();
					l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + strKey + "']/Key[@id='Enable']";
					oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
					oXmlNode.InnerText = item.Checked.ToString().ToLower();
					//Special case, special settings
					if (strKey.ToLower()=="rss") 
					{
						SetRssFlags(strKey, item.Checked.ToString().ToLower());
					}
					//Update the UI
					prgbarEnableDisable.Value = Convert.ToInt32((item.Index + 1)  * l_dProgressIncrement);
				}
				
				m_ConfigChanges = true;
				// Re-hooked only on the normal path; an exception in the loop leaves the handler
				// detached.
				lstvwSymbology.ItemCheck += new ItemCheckEventHandler(lstvwSymbology_ItemCheck);
				prgbarEnableDisable.Visible = false;		

			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		/// <summary>
		/// Labels named "lbl..." match no case, so the write after the switch repeats the previous
		/// control's key with the same id and value.
		/// </summary>
		private void picSave_Click(object sender, System.EventArgs e) 
		{
			try 
			{
				string strKey = lstvwSymbology.FocusedItem.Tag.ToString();
				string l_xPath = "";
                
				string l_id="";
				string l_value="";
				string l_max="";
				string l_min="";
                
				string l_Value = "";

				foreach(Control oControl in pnlSymSettings.Controls) 
				{
					switch (oControl.Name.Substring(0,5)) 
					{
						case ("chkbx"):
							CheckBox chkbx = (CheckBox) oControl;
							l_id = chkbx.Name.Substring(5,oControl.Name.Length - (5));
							bool l_State = chkbx.Checked;
							l_value = l_State.ToString().ToLower();
							// The list item follows the panel's Enable checkbox, with ItemCheck
							// detached so the handler does not write the opposite value back.
							if (l_id.ToUpper() == "ENABLE"	)
							{
								lstvwSymbology.ItemCheck -= new ItemCheckEventHandler(lstvwSymbology_ItemCheck);
								lstvwSymbology.FocusedItem.Checked = System.Convert.ToBoolean(l_value);
								lstvwSymbology.ItemCheck += new ItemCheckEventHandler(lstvwSymbology_ItemCheck);
							}
							break;
						case ("nupdn"):
							NumericUpDown nupdn = (NumericUpDown) oControl;
							l_id = nupdn.Name.Substring(5, nupdn.Name.Length - 5);
							decimal d_value = nupdn.Value;
							l_value = d_value.ToString();

							if (l_id == "MinLength")
							{
								l_min = l_value;
							}
							// The check assumes the MinLength control comes before MaxLength in
							// the panel, which follows the XML order. If min exceeds max, for
							// example 20 and 10, the method returns with the panel still open.
							// Keys written earlier in the loop stay in the document, but the
							// changed flag is not set.
							if (l_id == "MaxLength")
							{
								l_max = l_value;
								int nMinValue = int.Parse(l_min);
								int nMaxValue = int.Parse(l_max);
								if (nMinValue > nMaxValue) 
								{
									MessageBox.Show(l_Value + " Min value should not be bigger than Max value, " + "Please input again!","Error");
									return ;
								}
							}
							break;
					}
					l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + strKey + "']/Key[@id='" + l_id + "']";
					oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
					oXmlNode.InnerText = l_value;
				}
				//Special case, special settings
				if (strKey.ToLower()=="rss") 
				{
					SetRssFlags(strKey,lstvwSymbology.FocusedItem.Checked.ToString().ToLower());
				}
				m_ConfigChanges = true;
				// Closes the panel only after all values are written.
				SymCfgCommonButtonCode();
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		private void picCancel_Click(object sender, System.EventArgs e) {
			try
			{
				SymCfgCommonButtonCode();
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		/// <summary>
		/// Rebuilds the document from disk. XmlResolver is null, so no external resources are
		/// fetched while parsing. The "All" section gets no list item, and rows alternate between
		/// two back colours. Each item's check comes from its first Key with gr="flag" and id
		/// ENABLE (case-insensitive). ItemCheck is hooked only after the list is filled, so setting
		/// the initial states writes nothing back.
		/// </summary>
		private void LoadSetSymbologyOptions() 
		{
			try 
			{
				oXmlDoc = new XmlDocument();
				oXmlDoc.XmlResolver = null;
				oXmlDoc.Load(ExmFilePathName);
				
				bool mybool = false;
                
				oXmlNode = oXmlDoc.SelectSingleNode("ConfigDoc/Section[@name='Symbology']");
				ListViewItem item;
				XmlNode XmlChildSecNode;
				string strKey;
				foreach(XmlNode XmlChildSecNode_loopVariable in oXmlNode.ChildNodes) {
					XmlChildSecNode = XmlChildSecNode_loopVariable;
					strKey = XmlChildSecNode.Attributes.GetNamedItem("id").Value.Trim();
					if (strKey!="All") 
					{
						item = new ListViewItem();
						item.Text = oLocale.GetResourceFileString(strKey);//Get the localized string from resource file					
						item.Tag = strKey;
						item.BackColor = ((!mybool) ? Color.LightGoldenrodYellow : Color.LightBlue);
						foreach(XmlElement oXmlElement in XmlChildSecNode.ChildNodes) 
						{
							
							if (oXmlElement.GetAttribute("gr").ToLower()=="flag" && oXmlElement.GetAttribute("id").ToUpper()=="ENABLE") 
							{
								item.Checked = System.Convert.ToBoolean(oXmlElement.InnerText);
								break;
							}
						}
						lstvwSymbology.Items.Add(item);
						mybool = !mybool;
					}
				}
				lstvwSymbology.ItemCheck += new ItemCheckEventHandler(lstvwSymbology_ItemCheck);
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		private void SetControlState(bool l_State) 
		{
			try 
			{
				this.lstvwSymbology.Enabled = l_State;
				this.btnSelectAll.Enabled = l_State;
				this.btnSelectNone.Enabled = l_State;
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
         
		/// <summary>
		/// Writes the same "true"/"false" text to the RseEnable, RslEnable and RssEnable keys of
		/// the given section.
		/// </summary>
		private void SetRssFlags(string l_SelectedSymbologyEnum,string l_State) 
		{
			try 
			{
				string l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + l_SelectedSymbologyEnum + "']/Key[@id='RseEnable']";
				oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
				oXmlNode.InnerText = l_State;

				l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + l_SelectedSymbologyEnum + "']/Key[@id='RslEnable']";
				oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
				oXmlNode.InnerText = l_State;

				l_xPath = "ConfigDoc/Section[@name='Symbology']/Section[@id='" + l_SelectedSymbologyEnum + "']/Key[@id='RssEnable']";
				oXmlNode = oXmlDoc.SelectSingleNode(l_xPath);
				oXmlNode.InnerText = l_State;
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}

		/// <summary>
		/// Clearing the settings panel removes the controls built on activation, so the next item
		/// starts from an empty panel. Clearing the focused item's selection and focus keeps the
		/// next single click registering as a fresh activation.
		/// </summary>
		private void SymCfgCommonButtonCode() 
		{
			try 
			{
				pnlSymConfig.Visible = false;
				pnlSymSettings.Controls.Clear();
				this.lstvwSymbology.FocusedItem.Selected = false;
				this.lstvwSymbology.FocusedItem.Focused = false;
				SetControlState(true);
			}
			catch(Exception Ex) {
				throw Ex;
			}
		}
        
		/// <summary>
		/// Saves over the file it was loaded from. The changed flag stays set after saving.
		/// </summary>
		public void PersistSymbologySettings() 
		{
			try 
			{
				if (m_ConfigChanges) 
				{
					oXmlDoc.Save(m_ExmFilePathName);
				}
			}
			catch(Exception Ex) {
				throw Ex;
			}				
		}    
	}
}
