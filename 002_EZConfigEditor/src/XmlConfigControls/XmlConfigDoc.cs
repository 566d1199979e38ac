using System;
using System.Diagnostics;
using System.Xml;

namespace XmlConfigControls
{
	/// <summary>
	/// A settings document (.exm): a ConfigDoc (or RegistryDoc) root holding Section elements, named by
	/// "name" at the top and by "id" below, which hold Sections and Keys. A Key has an "id", its value as
	/// inner text and may have "gr" ("flag": true or false), "min" and "max" (a whole number within),
	/// "desc", "disabled" and "lock". The root's "app" attribute names the associated application.
	/// </summary>
	public class XmlConfigDoc
	{
		public const string CONFIG_ROOT = "ConfigDoc";
		public const string REGISTRY_ROOT = "RegistryDoc";
		public const string SECTION = "Section";
		public const string KEY = "Key";
		public readonly XmlDocument Doc = new XmlDocument();

		/// <summary>A new, empty document with the given root element.</summary>
		public static XmlConfigDoc New(string rootName)
		{
			XmlConfigDoc d = new XmlConfigDoc();
			d.Doc.AppendChild(d.Doc.CreateElement(rootName));
			return d;
		}

		XmlConfigDoc()
		{
		}

		/// <summary>Loads a document from a file; the root must be ConfigDoc or RegistryDoc.</summary>
		public XmlConfigDoc(string fileName)
		{
			Doc.Load(fileName);
			if (Root.Name != CONFIG_ROOT && Root.Name != REGISTRY_ROOT)
				throw new XmlException("The root element is " + Root.Name + ", not " + CONFIG_ROOT + " or " + REGISTRY_ROOT + ".");
		}

		public XmlElement Root { get { return Doc.DocumentElement; } }
		public bool IsRegistry { get { return Root.Name == REGISTRY_ROOT; } }
		public string AssociatedApp
		{
			get { return Root.GetAttribute("app"); }
			set { if (value == "") Root.RemoveAttribute("app"); else Root.SetAttribute("app", value); }
		}
		public bool CanExecute { get { return AssociatedApp != ""; } }
		public int SectionCount { get { return Doc.GetElementsByTagName(SECTION).Count; } }
		public int KeyCount { get { return Doc.GetElementsByTagName(KEY).Count; } }

		public void ExecuteAssociatedApp(string file)
		{
			Process.Start(AssociatedApp, "\"" + file + "\"");
		}

		public void Save(string fileName)
		{
			Doc.Save(fileName);
		}

		public static bool IsKey(XmlElement e) { return e != null && e.Name == KEY; }
		public static bool IsSection(XmlElement e) { return e != null && e.Name == SECTION; }
		public static bool IsDisabled(XmlElement e) { return e.GetAttribute("disabled") == "true"; }
		public static bool IsLocked(XmlElement e) { return e.GetAttribute("lock") == "true"; }

		/// <summary>What a section or key is called: its name, else its id.</summary>
		public static string Label(XmlElement e)
		{
			return e.HasAttribute("name") ? e.GetAttribute("name") : e.GetAttribute("id");
		}

		public static void SetLabel(XmlElement e, string label)
		{
			e.SetAttribute(e.HasAttribute("name") ? "name" : "id", label);
		}

		public static void SetDisabled(XmlElement e, bool fDisabled)
		{
			if (fDisabled) e.SetAttribute("disabled", "true"); else e.RemoveAttribute("disabled");
		}

		/// <summary>
		/// Sets a key's value if it keeps the key's limits; returns null, or why the value is refused.
		/// A locked key takes a value only when fAdmin.
		/// </summary>
		public static string SetKeyValue(XmlElement key, string value, bool fAdmin)
		{
			if (IsLocked(key) && !fAdmin)
				return "The key " + Label(key) + " is locked.";
			if (key.GetAttribute("gr") == "flag" && value != "true" && value != "false")
				return "The value of " + Label(key) + " must be true or false.";
			string min = key.GetAttribute("min"), max = key.GetAttribute("max");
			if (min != "" || max != "")
			{
				long v;
				if (!long.TryParse(value, out v))
					return "The value of " + Label(key) + " must be a whole number.";
				if ((min != "" && v < long.Parse(min)) || (max != "" && v > long.Parse(max)))
					return "The value of " + Label(key) + " must lie between " + min + " and " + max + ".";
			}
			key.InnerText = value;
			return null;
		}

		/// <summary>Appends a new section to parent (the root or a section).</summary>
		public XmlElement AddSection(XmlElement parent, string label)
		{
			XmlElement s = Doc.CreateElement(SECTION);
			s.SetAttribute(parent == Root ? "name" : "id", label);
			return (XmlElement)parent.AppendChild(s);
		}

		/// <summary>Appends a new key with an empty value to a section.</summary>
		public XmlElement AddKey(XmlElement section, string id)
		{
			XmlElement k = Doc.CreateElement(KEY);
			k.SetAttribute("id", id);
			return (XmlElement)section.AppendChild(k);
		}

		/// <summary>
		/// Puts a copy of clip into the document: a key into target's section (target a key or a
		/// section); a section after target, or into it when fAsChild or when target is the root.
		/// Returns the copy, or null where it cannot go.
		/// </summary>
		public XmlElement Paste(XmlElement clip, XmlElement target, bool fAsChild)
		{
			if (clip == null || target == null)
				return null;
			XmlElement copy = (XmlElement)Doc.ImportNode(clip, true);
			if (IsKey(clip))
			{
				XmlElement section = IsKey(target) ? (XmlElement)target.ParentNode : target;
				return section == Root ? null : (XmlElement)section.AppendChild(copy);
			}
			if (IsKey(target))
				return null;
			if (fAsChild || target == Root)
				return (XmlElement)target.AppendChild(copy);
			return (XmlElement)target.ParentNode.InsertAfter(copy, target);
		}

		public static void Remove(XmlElement e)
		{
			e.ParentNode.RemoveChild(e);
		}

		/// <summary>
		/// Drops comments and disabled sections and keys, leaving the plain form that the reading
		/// programs take; returns how many were dropped.
		/// </summary>
		public int Simplify()
		{
			XmlNodeList drop = Doc.SelectNodes("//comment() | //Section[@disabled='true'] | //Key[@disabled='true']");
			int n = 0;
			foreach (XmlNode node in drop)
			{
				if (node.ParentNode != null && node.OwnerDocument == Doc && IsInDoc(node))
				{
					node.ParentNode.RemoveChild(node);
					++n;
				}
			}
			return n;
		}

		bool IsInDoc(XmlNode node)
		{
			for (; node != null; node = node.ParentNode)
				if (node == Doc)
					return true;
			return false;
		}
	}
}
