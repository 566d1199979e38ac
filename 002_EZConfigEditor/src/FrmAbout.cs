/*
 * Builds a fixed-size About dialog in code. One label shows the title and assembly version and,
 * when a document is given, its root name, section and key counts and any associated app. A single
 * OK button closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using XmlConfigControls;

namespace EZConfig_Editor
{
	/// <summary>Help > About: the editor's name and version, and what the open document holds.</summary>
	public class FrmAbout : Form
	{
		public FrmAbout(XmlConfigDoc xcd)
		{
			Text = "About";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ClientSize = new Size(230, 150);
			Label label = new Label();
			// A null xcd shows only the no-document line. The associated-app line appears only
			// when the root's app attribute is non-empty.
			label.Text = FrmMain.APP_TITLE + "\nVersion " + Assembly.GetExecutingAssembly().GetName().Version
				+ (xcd == null ? "\n\nNo document open."
				: "\n\n" + xcd.Root.Name + ": " + xcd.SectionCount + " sections, " + xcd.KeyCount + " keys"
				+ (xcd.CanExecute ? "\nAssociated app: " + xcd.AssociatedApp : ""));
			label.SetBounds(5, 5, 220, 110);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(150, 120, 75, 23);
			Controls.Add(label);
			Controls.Add(ok);
			// With one button as both accept and cancel, Enter and Esc each close the dialog with
			// OK.
			AcceptButton = CancelButton = ok;
		}
	}
}
