/*
 * Handlers that FrmMain wires to its menus, tree and list, all working on the document the tree
 * holds. The state they share is ConfigFileName (empty means untitled), fRemindSave (set by edits
 * and cleared by load, new and a successful save) and clip, a detached deep copy that paste
 * imports. Most structural edits end in Changed, which reloads the whole tree through ShowDoc and
 * reselects the touched element. The Edit items do nothing until BuildEditMenu has run once,
 * because its first call hooks their Click handlers and records them for the context menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using XmlConfigControls;

namespace EZConfig_Editor
{
	/// <summary>
	/// The document work behind FrmMain's menus, tree and list: open, save, browse, edit, cut, copy,
	/// paste, add and remove sections and keys of the document that the tree holds (xTree.XCD).
	/// Edit operations act on the list's key when the list has the focus, else on the tree's section.
	/// </summary>
	public class UICommon
	{
		/// <summary>
		/// Auto accepts either root. Config or Registry make LoadFile reject a document whose root
		/// is the other kind.
		/// </summary>
		public enum FileTypes { Auto, Config, Registry }

		/// <summary>
		/// Here this only decides whether Properties lets the associated app be edited. Tree and
		/// list carry their own fAdmin flags.
		/// </summary>
		public bool fAdmin;
		public bool fRemindSave;
		public string ConfigFileName = "";
		readonly FrmMain frm;
		readonly XmlSectionTreeView xTree;
		readonly XmlKeyListView xList;
		/// <summary>
		/// Holds each Edit item's hooked handler so ContextMenu_Popup can give its copies the same
		/// work. An empty map also tells BuildEditMenu it has not hooked yet.
		/// </summary>
		readonly Dictionary<MenuItem, EventHandler> editHandlers = new Dictionary<MenuItem, EventHandler>();
		/// <summary>
		/// Cloned when copied, so later edits don't change it. Paste imports a fresh copy each
		/// time, so one clip can be pasted many times.
		/// </summary>
		XmlElement clip;

		public UICommon(FrmMain frm, XmlSectionTreeView xTree, XmlKeyListView xList)
		{
			this.frm = frm;
			this.xTree = xTree;
			this.xList = xList;
		}

		/// <summary>The file name of a path, with either kind of separator.</summary>
		public static string GetFilename(string path)
		{
			// With "C:\\a/b.exm", '/' is found at index 4, giving "b.exm". With no separator the
			// index is -1 and the whole string comes back.
			return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
		}

		XmlConfigDoc XCD { get { return xTree.XCD; } }
		/// <summary>
		/// Decides whether edits act on the list's key or the tree's section. Focus on a child
		/// control inside the list still counts as the list.
		/// </summary>
		bool OnList { get { return frm.ActiveControl != null && (frm.ActiveControl == xList || xList.Contains(frm.ActiveControl)); } }

		/// <summary>The element an edit acts on: the list's selected key, or the tree's section.</summary>
		XmlElement Target { get { return OnList ? xList.SelectedKey : xTree.SelectedElement; } }

		///////// Files
		public bool LoadFile(string fileName, FileTypes type, bool fSilent)
		{
			try
			{
				XmlConfigDoc doc = new XmlConfigDoc(fileName);
				// A Config request on a RegistryDoc root compares true with false, so it throws.
				// That is caught below like any other load error.
				if (type != FileTypes.Auto && doc.IsRegistry != (type == FileTypes.Registry))
					throw new XmlException("The file is not a " + type + " document.");
				// The name is set before ShowDoc so the tree's document node and the window title
				// use it.
				ConfigFileName = fileName;
				ShowDoc(doc, null);
				fRemindSave = false;
				return true;
			}
			catch (Exception ex)
			{
				// fSilent lets a caller try a load without a message box. False comes back either
				// way.
				if (!fSilent)
					MessageBox.Show("Cannot open " + fileName + ": " + ex.Message, FrmMain.APP_TITLE);
				return false;
			}
		}

		void ShowDoc(XmlConfigDoc doc, XmlElement select)
		{
			string name = ConfigFileName == "" ? "Untitled" : GetFilename(ConfigFileName);
			xTree.LoadDoc(doc, name, select);
			xList.LoadSection(xTree.SelectedElement);
			frm.Text = FrmMain.APP_TITLE + " - " + name;
		}

		void NewDoc(string rootName)
		{
			// Cancelling the save prompt, or a failed save, keeps the current document.
			if (!VerifyFileSaved())
				return;
			ConfigFileName = "";
			ShowDoc(XmlConfigDoc.New(rootName), null);
			fRemindSave = false;
		}

		public void newConfigDocMenuItem_Click(object sender, EventArgs e)
		{
			NewDoc(XmlConfigDoc.CONFIG_ROOT);
		}

		public void newRegDocMenuItem_Click(object sender, EventArgs e)
		{
			NewDoc(XmlConfigDoc.REGISTRY_ROOT);
		}

		public void openMenuItem_Click(object sender, EventArgs e)
		{
			if (!VerifyFileSaved())
				return;
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "EXM files (*.exm)|*.exm|All files (*.*)|*.*";
			dlg.InitialDirectory = FrmMain.TEMP_HONEYWELL_Directory;
			if (dlg.ShowDialog() == DialogResult.OK)
				LoadFile(dlg.FileName, FileTypes.Auto, false);
		}

		/// <summary>
		/// Writes the document to fileName. A copy taken from the device folder at start goes back
		/// there too, so that the programs reading it see the change.
		/// </summary>
		public bool SaveFile(string fileName)
		{
			try
			{
				XCD.Save(fileName);
				// Only a file saved into FrmMain's temp folder (full paths compared ignoring case)
				// is copied on to the other folder under the same name, overwriting it.
				string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
				if (string.Equals(folder, Path.GetFullPath(FrmMain.TEMP_HONEYWELL_Directory), StringComparison.OrdinalIgnoreCase))
					File.Copy(fileName, Path.Combine(FrmMain.HONEYWELL_Directory, GetFilename(fileName)), true);
				ConfigFileName = fileName;
				fRemindSave = false;
				frm.Text = FrmMain.APP_TITLE + " - " + GetFilename(fileName);
				// Nodes[0] is the document node that LoadDoc creates, titled with the file name.
				xTree.Nodes[0].Text = GetFilename(fileName);
				return true;
			}
			catch (Exception ex)
			{
				// On failure, ConfigFileName and fRemindSave stay as they were, so the document
				// still counts as unsaved.
				MessageBox.Show("Cannot save " + fileName + ": " + ex.Message, FrmMain.APP_TITLE);
				return false;
			}
		}

		public void saveMenuItem_Click(object sender, EventArgs e)
		{
			if (XCD == null)
				return;
			// An untitled document has no name to write to, so it goes through Save As.
			if (ConfigFileName == "")
				saveAsMenuItem_Click(sender, e);
			else
				SaveFile(ConfigFileName);
		}

		public void saveAsMenuItem_Click(object sender, EventArgs e)
		{
			if (XCD == null)
				return;
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "EXM files (*.exm)|*.exm|All files (*.*)|*.*";
			dlg.DefaultExt = "exm";
			dlg.InitialDirectory = FrmMain.TEMP_HONEYWELL_Directory;
			if (ConfigFileName != "")
				dlg.FileName = GetFilename(ConfigFileName);
			if (dlg.ShowDialog() == DialogResult.OK)
				SaveFile(dlg.FileName);
		}

		public void propertiesMenuItem_Click(object sender, EventArgs e)
		{
			if (XCD == null)
				return;
			string text = "File: " + (ConfigFileName == "" ? "Untitled" : ConfigFileName)
				+ "\nType: " + XCD.Root.Name + "\nSections: " + XCD.SectionCount + "\nKeys: " + XCD.KeyCount
				+ "\nAssociated app: " + (XCD.CanExecute ? XCD.AssociatedApp : "none");
			if (!fAdmin)
			{
				MessageBox.Show(text, "Properties");
				return;
			}
			// The administrator may name the associated app here.
			string app = InputDialog.Ask("Properties", text + "\n\nAssociated app:", XCD.AssociatedApp);
			// Null means Cancel. An empty entry removes the app attribute through the
			// AssociatedApp setter.
			if (app != null && app != XCD.AssociatedApp)
			{
				XCD.AssociatedApp = app;
				fRemindSave = true;
			}
		}

		public void exitMenuItem_Click(object sender, EventArgs e)
		{
			frm.Close();
		}

		public void Closing(object sender, CancelEventArgs e)
		{
			// The form stays open when the user cancels the save prompt or the save fails.
			if (!VerifyFileSaved())
				e.Cancel = true;
		}

		/// <summary>Offers to save unsaved changes; false when the user cancels or the save fails.</summary>
		public bool VerifyFileSaved()
		{
			if (!fRemindSave || XCD == null)
				return true;
			DialogResult r = MessageBox.Show("Save the changes to " + (ConfigFileName == "" ? "Untitled" : GetFilename(ConfigFileName)) + "?",
				FrmMain.APP_TITLE, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			if (r == DialogResult.Cancel)
				return false;
			if (r == DialogResult.Yes)
			{
				// This may open Save As. If that dialog is cancelled or the save fails,
				// fRemindSave stays true and false comes back, so the caller stops too.
				saveMenuItem_Click(this, EventArgs.Empty);
				return !fRemindSave;
			}
			return true;
		}

		public void fileMenu_Popup(object sender, EventArgs e)
		{
			// Save is greyed for an untitled document, so the menu saves it through Save As.
			// Ctrl+S in the tree still calls saveMenuItem_Click, which falls back to Save As.
			frm.saveMenuItem.Enabled = XCD != null && ConfigFileName != "";
			frm.saveAsMenuItem.Enabled = frm.propertiesMenuItem.Enabled = XCD != null;
		}

		///////// Tree and list
		public void xTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			xList.LoadSection(xTree.SelectedElement);
			BuildEditMenu(sender, e);
		}

		/// <summary>Ctrl+N, Ctrl+O and Ctrl+S in the tree: new config doc, open, save.</summary>
		public void xTree_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Ctrl with a letter gives that letter's place in the alphabet: N is 14, O is 15, S is
			// 19.
			switch ((int)e.KeyChar)
			{
				case 14: newConfigDocMenuItem_Click(sender, e); break;
				case 15: openMenuItem_Click(sender, e); break;
				case 19: saveMenuItem_Click(sender, e); break;
				// Other keys return before Handled is set, so the tree still processes them.
				default: return;
			}
			e.Handled = true;
		}

		public void xList_SelectedIndexChanged(object sender, EventArgs e)
		{
			BuildEditMenu(sender, e);
		}

		public void xList_ItemsChanged(object sender, EventArgs e)
		{
			BuildEditMenu(sender, e);
		}

		///////// Edit menu
		/// <summary>Hooks the Edit items to their work (once) and enables those that apply now.</summary>
		public void BuildEditMenu(object sender, EventArgs e)
		{
			if (editHandlers.Count == 0)
			{
				Hook(frm.modifyMenuItem, modifyMenuItem_Click);
				Hook(frm.cutMenuItem, cutMenuItem_Click);
				Hook(frm.copyMenuItem, copyMenuItem_Click);
				Hook(frm.pasteMenuItem, pasteMenuItem_Click);
				Hook(frm.pasteAsChildMenuItem, pasteAsChildMenuItem_Click);
				Hook(frm.deleteMenuItem, deleteMenuItem_Click);
				Hook(frm.enableMenuItem, enableMenuItem_Click);
				Hook(frm.disableMenuItem, disableMenuItem_Click);
				Hook(frm.addNewMenuItem, addNewMenuItem_Click);
				Hook(frm.addNewChildMenuItem, addNewChildMenuItem_Click);
			}
			XmlElement target = Target;
			bool isSection = XmlConfigDoc.IsSection(target);
			bool isKey = XmlConfigDoc.IsKey(target);
			// Keys can always be modified here, though SetKeyValue may refuse a locked one.
			// Renaming a section needs the tree's fAdmin.
			frm.modifyMenuItem.Enabled = isKey || (isSection && xTree.fAdmin);
			frm.cutMenuItem.Enabled = frm.copyMenuItem.Enabled = frm.deleteMenuItem.Enabled = isKey || isSection;
			frm.enableMenuItem.Enabled = (isKey || isSection) && XmlConfigDoc.IsDisabled(target);
			frm.disableMenuItem.Enabled = (isKey || isSection) && !XmlConfigDoc.IsDisabled(target);
			// A key clip needs a section shown in the list. A section clip needs the tree focused
			// with a selection.
			frm.pasteMenuItem.Enabled = clip != null && XCD != null
				&& (XmlConfigDoc.IsKey(clip) ? xList.Section != null : !OnList && target != null);
			// IsSection(null) is false, so an empty clip greys this too.
			frm.pasteAsChildMenuItem.Enabled = XmlConfigDoc.IsSection(clip) && !OnList && target != null;
			frm.addNewMenuItem.Enabled = OnList ? xList.Section != null : target != null;
			frm.addNewChildMenuItem.Enabled = !OnList && target != null;
		}

		void Hook(MenuItem item, EventHandler handler)
		{
			item.Click += handler;
			editHandlers[item] = handler;
		}

		public void editMenu_Popup(object sender, EventArgs e)
		{
			BuildEditMenu(sender, e);
		}

		/// <summary>Fills a context menu of the tree or list with the Edit items that apply there.</summary>
		public void ContextMenu_Popup(object sender, EventArgs e, Control ctrl)
		{
			// Focusing first makes OnList and Target refer to the control the menu was opened on.
			if (!ctrl.Focused)
				ctrl.Focus();
			BuildEditMenu(sender, e);
			ContextMenu menu = (ContextMenu)sender;
			menu.MenuItems.Clear();
			// Only separators and enabled items are copied. Each copy calls the same handler as
			// its Edit item, looked up in editHandlers.
			foreach (MenuItem item in frm.editMenu.MenuItems)
			{
				if (item.Text == "-")
					menu.MenuItems.Add("-");
				else if (item.Enabled)
					menu.MenuItems.Add(new MenuItem(item.Text, editHandlers[item]));
			}
		}

		void Changed(XmlElement select)
		{
			fRemindSave = true;
			// A key reselects its parent section so the list shows it; the matching row is then
			// selected and focused. Null matches no node, so the tree selects the document node.
			ShowDoc(XCD, XmlConfigDoc.IsKey(select) ? (XmlElement)select.ParentNode : select);
			if (XmlConfigDoc.IsKey(select))
			{
				foreach (ListViewItem item in xList.Items)
					item.Selected = item.Tag == select;
				xList.Focus();
			}
		}

		public void modifyMenuItem_Click(object sender, EventArgs e)
		{
			XmlElement target = Target;
			if (XmlConfigDoc.IsKey(target))
			{
				string value = InputDialog.Ask("Modify", "Value of " + XmlConfigDoc.Label(target) + ":", target.InnerText);
				// Cancel, or an unchanged value, leaves the key and the save flag alone.
				if (value == null || value == target.InnerText)
					return;
				// The list's fAdmin overrides a lock. Flag keys must be true or false, and min/max
				// keys a whole number within range. A refused value leaves the key unchanged.
				string error = XmlConfigDoc.SetKeyValue(target, value, xList.fAdmin);
				if (error != null)
				{
					MessageBox.Show(error, FrmMain.APP_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
				// Only the selected row is refilled, with no tree reload.
				xList.FillItem(xList.SelectedItems[0]);
				fRemindSave = true;
			}
			else if (XmlConfigDoc.IsSection(target) && xTree.fAdmin)
			{
				string label = InputDialog.Ask("Modify", "Name of the section:", XmlConfigDoc.Label(target));
				if (label == null || label == "")
					return;
				XmlConfigDoc.SetLabel(target, label);
				// Only the node's text changes; the tree is not rebuilt.
				xTree.SelectedNode.Text = label;
				fRemindSave = true;
			}
		}

		public void copyMenuItem_Click(object sender, EventArgs e)
		{
			XmlElement target = Target;
			if (XmlConfigDoc.IsKey(target) || XmlConfigDoc.IsSection(target))
				clip = (XmlElement)target.CloneNode(true);
		}

		public void cutMenuItem_Click(object sender, EventArgs e)
		{
			copyMenuItem_Click(sender, e);
			// Copy runs first, so the clip holds the element before it leaves the document.
			deleteMenuItem_Click(sender, e);
		}

		void Paste(bool fAsChild)
		{
			if (XCD == null || clip == null)
				return;
			// XCD.Paste returns null when a key would land on the root or a section would land on
			// a key. Nothing changes then.
			XmlElement target = XmlConfigDoc.IsKey(clip) && xList.Section != null ? xList.Section : xTree.SelectedElement;
			XmlElement copy = XCD.Paste(clip, target, fAsChild);
			if (copy != null)
				Changed(copy);
		}

		public void pasteMenuItem_Click(object sender, EventArgs e)
		{
			Paste(false);
		}

		public void pasteAsChildMenuItem_Click(object sender, EventArgs e)
		{
			Paste(true);
		}

		public void deleteMenuItem_Click(object sender, EventArgs e)
		{
			XmlElement target = Target;
			if (!XmlConfigDoc.IsKey(target) && !XmlConfigDoc.IsSection(target))
				return;
			// The parent is taken before removal because it is the element to reselect afterwards.
			XmlElement section = (XmlElement)target.ParentNode;
			XmlConfigDoc.Remove(target);
			Changed(section);
		}

		void SetEnabled(bool fEnabled)
		{
			XmlElement target = Target;
			if (XmlConfigDoc.IsKey(target))
				xList.SelectedItems[0].Checked = fEnabled; // ItemCheck updates the key
			else if (XmlConfigDoc.IsSection(target))
			{
				XmlConfigDoc.SetDisabled(target, !fEnabled);
				// Only this section's attribute and node colour change. Child sections keep their
				// own state.
				XmlSectionTreeView.ShowDisabled(xTree.SelectedNode);
				fRemindSave = true;
			}
		}

		public void enableMenuItem_Click(object sender, EventArgs e)
		{
			SetEnabled(true);
		}

		public void disableMenuItem_Click(object sender, EventArgs e)
		{
			SetEnabled(false);
		}

		void AddNew(bool fAsChild)
		{
			if (XCD == null)
				return;
			// With the list focused and a section shown, a key with an empty value is added.
			// Otherwise a section is added.
			if (OnList && xList.Section != null)
			{
				string id = InputDialog.Ask("Add New", "ID of the new key:", "");
				if (id != null && id != "")
					Changed(XCD.AddKey(xList.Section, id));
				return;
			}
			XmlElement target = xTree.SelectedElement;
			if (target == null)
				return;
			string label = InputDialog.Ask("Add New", "Name of the new section:", "");
			if (label == null || label == "")
				return;
			// With section S under the root selected, Add New appends a sibling at the root's end,
			// while Add New Child appends inside S. On the document node both add a top-level
			// section, labelled by "name".
			XmlElement parent = fAsChild || target == XCD.Root ? target : (XmlElement)target.ParentNode;
			Changed(XCD.AddSection(parent, label));
		}

		public void addNewMenuItem_Click(object sender, EventArgs e)
		{
			AddNew(false);
		}

		public void addNewChildMenuItem_Click(object sender, EventArgs e)
		{
			AddNew(true);
		}

		///////// View and Tools
		public void viewMenu_Popup(object sender, EventArgs e)
		{
			frm.showLocksMenuItem.Checked = xList.ShowLocks;
		}

		public void showLocksMenuItem_Click(object sender, EventArgs e)
		{
			xList.ShowLocks = !xList.ShowLocks;
		}

		public void toolsMenu_Popup(object sender, EventArgs e)
		{
			frm.simplifyMenuItem.Enabled = XCD != null;
		}

		public void simplifyMenuItem_Click(object sender, EventArgs e)
		{
			if (XCD == null || DialogResult.Cancel == MessageBox.Show("Remove all comments and disabled sections and keys?",
				FrmMain.APP_TITLE, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				return;
			int n = XCD.Simplify();
			if (n > 0)
				Changed(null);
			MessageBox.Show(n + " item(s) removed.", FrmMain.APP_TITLE);
		}
	}

	/// <summary>Asks for one line of text; null when cancelled.</summary>
	class InputDialog : Form
	{
		readonly TextBox text = new TextBox();

		InputDialog(string caption, string prompt, string value)
		{
			Text = caption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			Label label = new Label();
			label.Text = prompt;
			// The label's height at 220 wide pushes the box and buttons down for multi-line
			// prompts such as Properties. With h = 13 the client height is 83.
			int h = label.GetPreferredSize(new Size(220, 0)).Height;
			ClientSize = new Size(230, h + 70);
			label.SetBounds(5, 5, 220, h);
			text.Text = value;
			text.SetBounds(5, h + 10, 220, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(70, h + 40, 75, 23);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(150, h + 40, 75, 23);
			Controls.AddRange(new Control[] { label, text, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public static string Ask(string caption, string prompt, string value)
		{
			using (InputDialog dlg = new InputDialog(caption, prompt, value))
				return dlg.ShowDialog() == DialogResult.OK ? dlg.text.Text : null;
		}
	}
}
