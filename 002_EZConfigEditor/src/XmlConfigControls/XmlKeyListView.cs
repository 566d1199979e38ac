/*
 * Lists the Key children of one Section element as rows of a details view, one row per key with
 * the element kept in the row's Tag. LoadSection rebuilds both the columns and every row whenever
 * the section or any Show* switch changes. FillItem writes a row's cells from its element, and the
 * enable and disable calls change the element first and then refresh that row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace XmlConfigControls
{
	/// <summary>
	/// Lists the keys of one section, one row a key (Tag = its element), ticked when enabled. The
	/// Show* switches choose the columns beside the key's name. fAdmin lets locked keys take values.
	/// </summary>
	public class XmlKeyListView : ListView
	{
		/// <summary>
		/// Headers, the column constants, show and FillItem's values array all share one index
		/// order, so adding a column means changing all four together.
		/// </summary>
		static readonly string[] Headers = { "Key", "Value", "Description", "Min", "Max", "ID", "Group", "Disabled", "Lock" };
		const int VALUE = 1, DESCRIPTION = 2, MIN = 3, MAX = 4, ID = 5, GROUP = 6, DISABLED = 7, LOCK = 8;
		/// <summary>
		/// Index 0, the key's label, is never switched off by any Show* property, so the first
		/// column always holds the name that item.Text fills.
		/// </summary>
		readonly bool[] show = { true, true, true, false, false, false, false, false, false };
		public bool fAdmin;
		public event EventHandler ItemsChanged;
		XmlElement section;

		public XmlKeyListView()
		{
			LoadSection(null);
		}

		public bool ShowValue { get { return show[VALUE]; } set { ShowColumn(VALUE, value); } }
		public bool ShowDescription { get { return show[DESCRIPTION]; } set { ShowColumn(DESCRIPTION, value); } }
		public bool ShowMin { get { return show[MIN]; } set { ShowColumn(MIN, value); } }
		public bool ShowMax { get { return show[MAX]; } set { ShowColumn(MAX, value); } }
		public bool ShowID { get { return show[ID]; } set { ShowColumn(ID, value); } }
		public bool ShowGroup { get { return show[GROUP]; } set { ShowColumn(GROUP, value); } }
		public bool ShowDisabled { get { return show[DISABLED]; } set { ShowColumn(DISABLED, value); } }
		public bool ShowLocks { get { return show[LOCK]; } set { ShowColumn(LOCK, value); } }

		void ShowColumn(int column, bool value)
		{
			show[column] = value;
			LoadSection(section);
		}

		/// <summary>The section listed, or null.</summary>
		public XmlElement Section { get { return section; } }

		public XmlElement SelectedKey
		{
			get { return SelectedItems.Count == 0 ? null : (XmlElement)SelectedItems[0].Tag; }
		}

		/// <summary>Lists the keys of s (none when s is null or not a section), then raises ItemsChanged.</summary>
		public void LoadSection(XmlElement s)
		{
			// Anything that is not a Section element, such as a Key or null, leaves the list empty
			// but still gets the chosen columns.
			section = XmlConfigDoc.IsSection(s) ? s : null;
			BeginUpdate();
			Items.Clear();
			Columns.Clear();
			for (int c = 0; c < Headers.Length; ++c)
				if (show[c])
					Columns.Add(Headers[c], -2, HorizontalAlignment.Left);
			if (section != null)
			{
				foreach (XmlNode child in section.ChildNodes)
				{
					XmlElement key = child as XmlElement;
					if (!XmlConfigDoc.IsKey(key))
						continue;
					ListViewItem item = new ListViewItem();
					item.Tag = key;
					// The tick is read from the disabled attribute only here, since FillItem never
					// sets Checked.
					item.Checked = !XmlConfigDoc.IsDisabled(key);
					FillItem(item);
					Items.Add(item);
				}
			}
			foreach (ColumnHeader hdr in Columns)
				hdr.Width = -2;
			EndUpdate();
			if (ItemsChanged != null)
				ItemsChanged(this, EventArgs.Empty);
		}

		/// <summary>Shows the element's current state in its row (not the tick).</summary>
		public void FillItem(ListViewItem item)
		{
			XmlElement key = (XmlElement)item.Tag;
			string[] values = { XmlConfigDoc.Label(key), key.InnerText, key.GetAttribute("desc"), key.GetAttribute("min"),
				key.GetAttribute("max"), key.GetAttribute("id"), key.GetAttribute("gr"),
				XmlConfigDoc.IsDisabled(key) ? "yes" : "", XmlConfigDoc.IsLocked(key) ? "locked" : "" };
			item.SubItems.Clear();
			item.Text = values[0];
			// Only shown columns get a subitem, so cells line up with the visible columns: by
			// default, Value is subitem 1 and Description subitem 2.
			for (int c = 1; c < values.Length; ++c)
				if (show[c])
					item.SubItems.Add(values[c]);
			item.ForeColor = XmlConfigDoc.IsDisabled(key) ? SystemColors.GrayText : SystemColors.WindowText;
		}

		public void EnableItem(int index)
		{
			SetDisabled(index, false);
		}

		public void DisableItem(int index)
		{
			SetDisabled(index, true);
		}

		void SetDisabled(int index, bool fDisabled)
		{
			// index is a row position in Items, and the row's text and grey colour are refreshed
			// from the changed element.
			XmlConfigDoc.SetDisabled((XmlElement)Items[index].Tag, fDisabled);
			FillItem(Items[index]);
		}
	}
}
