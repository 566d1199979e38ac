/*
 * Drives the config editor's main form end to end on a real XML config document. The constructor
 * writes a sample document into the device directory and starts the form with "-F" and a
 * same-named path in the temporary device directory. Each test then selects a tree section and
 * acts through the form's menu handlers or the static key setter. Most tests reload the device
 * file through Saved to check what reached disk. Saved reads the device path rather than the path
 * the form opened, so the save handler is expected to write edits back there.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EZConfig_Editor;
using XmlConfigControls;
using Xunit;

namespace EZConfigEditor.Tests
{
	/// <summary>The editor's jobs on a document placed in the device folder, opened as the start does.</summary>
	public class EZConfigEditorTests : IDisposable
	{
		/// <summary>
		/// Sample document: one comment, a General section with a flag key, a ranged key (min 1,
		/// max 60, value 5) and a locked key, plus a nested Symbology/Code39 section. The limit,
		/// lock and Simplify tests depend on exactly these attributes.
		/// </summary>
		const string Exm = "<?xml version=\"1.0\" encoding=\"utf-8\"?><ConfigDoc><!-- kept by hand -->"
			+ "<Section name=\"General\"><Key id=\"AutoScan\" gr=\"flag\">false</Key>"
			+ "<Key id=\"AutoScanDelay\" min=\"1\" max=\"60\">5</Key><Key id=\"Server\" lock=\"true\">127.0.0.1</Key></Section>"
			+ "<Section name=\"Symbology\"><Section id=\"Code39\"><Key id=\"Enable\" gr=\"flag\">true</Key></Section></Section></ConfigDoc>";

		/// <summary>
		/// The GUID makes each test's file name distinct, so a file left by an earlier run cannot
		/// collide with this one.
		/// </summary>
		readonly string name = "Test" + Guid.NewGuid().ToString("N") + ".exm";
		readonly string device;
		readonly FrmMain frm;

		public EZConfigEditorTests()
		{
			Directory.CreateDirectory(FrmMain.HONEYWELL_Directory);
			device = Path.Combine(FrmMain.HONEYWELL_Directory, name);
			File.WriteAllText(device, Exm);
			// The form is given the temporary copy's path, not the device path; the first test
			// asserts it keeps that name. Show creates the controls before the tests drive
			// selection.
			frm = new FrmMain(new[] { "-F", Path.Combine(FrmMain.TEMP_HONEYWELL_Directory, name) });
			frm.Show();
		}

		public void Dispose()
		{
			frm.Dispose();
			frm.DeleteTempHoneywellDirectory();
			File.Delete(device);
		}

		void Select(string section)
		{
			// Making the tree active matters for menu handlers that act on the focused control:
			// delete on a selected section relies on it.
			frm.ActiveControl = frm.xTree;
			// Nodes walks depth first, so the nested Code39 is found too; First throws if no node
			// has that text.
			frm.xTree.SelectedNode = Nodes(frm.xTree.Nodes).First(n => n.Text == section);
		}

		/// <summary>
		/// Pre-order walk that yields each node before its children: file name, General, Symbology,
		/// Code39, as the first test asserts.
		/// </summary>
		static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode c in Nodes(n.Nodes))
					yield return c;
			}
		}

		XmlElement Key(string id)
		{
			// Each list item's Tag holds its XmlElement, so this finds keys only in the currently
			// selected section; Select must come first.
			return frm.xList.Items.Cast<ListViewItem>().Select(i => (XmlElement)i.Tag).First(k => k.GetAttribute("id") == id);
		}

		XmlDocument Saved()
		{
			// Saves through the menu handler, then parses the device file afresh, so assertions
			// see what is on disk rather than the in-memory document.
			frm.uiCommon.saveMenuItem_Click(null, EventArgs.Empty);
			XmlDocument doc = new XmlDocument();
			doc.Load(device);
			return doc;
		}

		[Fact]
		public void StartOpensTheCopyOfTheDeviceFileAndBrowsesItsSections()
		{
			Assert.Equal(Path.Combine(FrmMain.TEMP_HONEYWELL_Directory, name), frm.uiCommon.ConfigFileName);
			Assert.Equal(new[] { name, "General", "Symbology", "Code39" }, Nodes(frm.xTree.Nodes).Select(n => n.Text));
			Select("General");
			Assert.Equal(new[] { "AutoScan", "AutoScanDelay", "Server" }, frm.xList.Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void AnEditedValueIsSavedBackToTheDeviceFile()
		{
			Select("General");
			Assert.Null(XmlConfigDoc.SetKeyValue(Key("AutoScanDelay"), "30", frm.xList.fAdmin));
			// The reminder flag is set by hand before saving; the last assert checks that saving
			// clears it.
			frm.uiCommon.fRemindSave = true;
			Assert.Equal("30", Saved().SelectSingleNode("//Key[@id='AutoScanDelay']").InnerText);
			Assert.False(frm.uiCommon.fRemindSave);
		}

		[Fact]
		public void ValuesOutsideTheKeysLimitsAreRefused()
		{
			Select("General");
			// SetKeyValue returns null on success and non-null on refusal. 61 exceeds max 60,
			// "five" is not a number, "yes" is not a flag value, and the locked Server key refuses
			// a change when the third argument, fAdmin elsewhere, is false.
			Assert.NotNull(XmlConfigDoc.SetKeyValue(Key("AutoScanDelay"), "61", false));
			Assert.NotNull(XmlConfigDoc.SetKeyValue(Key("AutoScanDelay"), "five", false));
			Assert.NotNull(XmlConfigDoc.SetKeyValue(Key("AutoScan"), "yes", false));
			Assert.NotNull(XmlConfigDoc.SetKeyValue(Key("Server"), "10.0.0.1", false));
			// Refused values leave the element text as it was.
			Assert.Equal("5", Key("AutoScanDelay").InnerText);
			Assert.Equal("127.0.0.1", Key("Server").InnerText);
			Assert.Null(XmlConfigDoc.SetKeyValue(Key("Server"), "localhost", true));
		}

		[Fact]
		public void AKeyCutFromOneSectionIsPastedIntoAnother()
		{
			Select("General");
			// Items[0] is AutoScan, General's first key.
			frm.xList.Items[0].Selected = true;
			frm.ActiveControl = frm.xList;
			frm.uiCommon.cutMenuItem_Click(null, null);
			Select("Code39");
			// The list must be active again so paste lands among the keys of the newly selected
			// Code39 section.
			frm.ActiveControl = frm.xList;
			frm.uiCommon.pasteMenuItem_Click(null, null);
			XmlDocument doc = Saved();
			Assert.Null(doc.SelectSingleNode("//Section[@name='General']/Key[@id='AutoScan']"));
			Assert.NotNull(doc.SelectSingleNode("//Section[@id='Code39']/Key[@id='AutoScan']"));
		}

		[Fact]
		public void ASelectedSectionIsDeleted()
		{
			Select("Code39");
			frm.uiCommon.deleteMenuItem_Click(null, null);
			Assert.DoesNotContain("Code39", Nodes(frm.xTree.Nodes).Select(n => n.Text));
			Assert.Null(Saved().SelectSingleNode("//Section[@id='Code39']"));
		}

		[Fact]
		public void AnUntickedKeyIsDisabledAndSimplifyDropsItWithTheComments()
		{
			Select("General");
			// Unticking AutoScan's checkbox must mark it disabled="true" and raise the save
			// reminder.
			frm.xList.Items[0].Checked = false;
			Assert.True(frm.uiCommon.fRemindSave);
			Assert.Equal("true", ((XmlElement)Saved().SelectSingleNode("//Key[@id='AutoScan']")).GetAttribute("disabled"));
			// Simplify reports 2 here, matching the document's one comment and one disabled key;
			// both are then gone from the in-memory document.
			Assert.Equal(2, frm.xTree.XCD.Simplify());
			Assert.Null(frm.xTree.XCD.Doc.SelectSingleNode("//comment() | //Key[@id='AutoScan']"));
		}

		[Fact]
		public void ShowLocksAddsTheLockColumn()
		{
			Select("General");
			frm.uiCommon.showLocksMenuItem_Click(null, EventArgs.Empty);
			Assert.Contains("Lock", frm.xList.Columns.Cast<ColumnHeader>().Select(c => c.Text));
			// The lock column is added last; Items[2] is Server, the only key with lock="true".
			Assert.Equal("locked", frm.xList.Items[2].SubItems[frm.xList.Columns.Count - 1].Text);
		}
	}
}
