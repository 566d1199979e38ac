using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace XmlConfigControls
{
	/// <summary>
	/// Shows the sections of the loaded document (XCD) as a tree under one node for the document;
	/// each node's Tag is its element. fAdmin lets sections be renamed.
	/// </summary>
	public class XmlSectionTreeView : TreeView
	{
		public bool fAdmin;
		public bool ExpandOnDoubleClick = true;
		public bool ShowSimpleIcons;
		public XmlConfigDoc XCD;
		bool fDoubleClick;

		public XmlElement SelectedElement
		{
			get { return SelectedNode == null ? null : (XmlElement)SelectedNode.Tag; }
		}

		/// <summary>Shows doc under a node named title and selects element (or the document node).</summary>
		public void LoadDoc(XmlConfigDoc doc, string title, XmlElement element)
		{
			XCD = doc;
			BeginUpdate();
			Nodes.Clear();
			TreeNode root = NodeFor(doc.Root, title, 0);
			AddSections(root, doc.Root, 1);
			Nodes.Add(root);
			root.Expand();
			EndUpdate();
			SelectedNode = Find(root, element) ?? root;
		}

		void AddSections(TreeNode node, XmlElement parent, int level)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement s = child as XmlElement;
				if (XmlConfigDoc.IsSection(s))
				{
					TreeNode n = NodeFor(s, XmlConfigDoc.Label(s), level);
					node.Nodes.Add(n);
					AddSections(n, s, level + 1);
				}
			}
		}

		TreeNode NodeFor(XmlElement e, string text, int level)
		{
			TreeNode n = new TreeNode(text);
			n.Tag = e;
			// Simple icons: one image for every node; else one image a level.
			n.ImageIndex = n.SelectedImageIndex = ShowSimpleIcons || ImageList == null ? 0 : Math.Min(level, ImageList.Images.Count - 1);
			ShowDisabled(n);
			return n;
		}

		public static void ShowDisabled(TreeNode n)
		{
			n.ForeColor = XmlConfigDoc.IsDisabled((XmlElement)n.Tag) ? SystemColors.GrayText : SystemColors.WindowText;
		}

		static TreeNode Find(TreeNode node, XmlElement element)
		{
			if (node.Tag == element)
				return node;
			foreach (TreeNode child in node.Nodes)
			{
				TreeNode found = Find(child, element);
				if (found != null)
					return found;
			}
			return null;
		}

		// A double click only expands or collapses a node when ExpandOnDoubleClick is set.
		protected override void OnMouseDown(MouseEventArgs e)
		{
			fDoubleClick = e.Clicks > 1;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			fDoubleClick = false;
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			e.Cancel = fDoubleClick && !ExpandOnDoubleClick;
			base.OnBeforeExpand(e);
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			e.Cancel = fDoubleClick && !ExpandOnDoubleClick;
			base.OnBeforeCollapse(e);
		}
	}
}
