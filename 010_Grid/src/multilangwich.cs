/*
 * Stores control captions in an XML file: each form becomes one element named by its Tag, holding
 * one child per tagged control, named by that control's Tag and containing its Text. SaveAllForms
 * rewrites the whole file. LoadLabels reads it to set a form's captions and appends entries the
 * file lacks. Both fill the shared static list through ControlList, clearing it first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Grid
{
    public static class multilangwich
    {
        static string xmlFile = System.IO.Path.Combine(DB.db.dir, "language.xml");

        public static bool ExistXML()
        {
            return System.IO.File.Exists(xmlFile);
        }
        
        /// <summary>
        /// Overwrites any existing file; every Tag string becomes an element name, so it must be a
        /// valid XML name or the writer throws.
        /// </summary>
        public static void SaveAllForms(List<Control> ctrl)
        {
            XmlTextWriter writer = new XmlTextWriter(xmlFile, System.Text.Encoding.Unicode);
            writer.WriteStartDocument();
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.WriteComment("hd - header of listbox");
            writer.WriteComment("tt - title of column in listbox");
            writer.WriteComment("lb - label");
            writer.WriteComment("bt - button");
            writer.WriteComment("db - database field");
            writer.WriteComment("ms - message box");
            writer.WriteComment("mu - context menu");
            writer.WriteStartElement("start");

            foreach(var c in ctrl)
            {
                writer.WriteStartElement(c.Tag.ToString());
                list.Clear(); ControlList(c);
                foreach(var d in list)
                {
                    writer.WriteElementString(d.Tag.ToString(), d.Text);
                }
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }
        /// <summary>
        /// Shared by both public methods, so each clears it before ControlList fills it.
        /// </summary>
        static List<Control> list = new List<Control>();
        /// <summary>
        /// Collects every control whose Tag is non-null and non-empty, descending only into
        /// controls whose type name contains GroupBox or Panel; a tagged container is itself added
        /// too.
        /// </summary>
        static void ControlList(Control controls)
        {
            foreach (Control c in controls.Controls)
            {
                if (c.GetType().ToString().Contains("GroupBox")) ControlList(c);
                if (c.GetType().ToString().Contains("Panel")) ControlList(c);
                if(c.Tag != null)
                if (c.Tag.ToString() != "")
                {
                    list.Add(c);
                }
            }
        }


        /// <summary>
        /// Returns unchanged if the file is missing, and shows a message and returns if it cannot
        /// be parsed.
        /// </summary>
        public static void LoadLabels(Control ctrl)
        {
            if (!System.IO.File.Exists(xmlFile)) return;
            //LoadDocument  
            XDocument xDoc = new XDocument();
            try
            {
            xDoc = XDocument.Load(xmlFile);
            }
            catch
            {
                MessageBox.Show("Usuń plik \\Flash Disk\\Telnelix_Soft\\language.xml i uruchom program ponownie");
                return;
            }
           
            list.Clear(); ControlList(ctrl);

            foreach (var c in list)
            {
                if(c.Tag != null)
                if (c.Tag.ToString() != "")
                { 
                    try
                    {
                    // A missing form element makes First throw, and a missing child makes Element
                    // return null so Value throws; either way control falls to the catch, which
                    // adds the entry.
                    c.Text = xDoc.Descendants(ctrl.Tag.ToString()).Select(r => new
                    {
                        text = r.Element(c.Tag.ToString()).Value
                    }).First().text.ToString();
                    continue;
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Stores the control's current text as its entry; if the form element is
                        // missing, Element returns null and the next catch creates it.
                        xDoc.Element("start").Element(ctrl.Tag.ToString()).Add(
                                new XElement(c.Tag.ToString(), c.Text));
                          continue;
                    }
                    catch
                    {
                        try
                        {
                            xDoc.Element("start").Add(new XElement(ctrl.Tag.ToString(),
                                new XElement(c.Tag.ToString(), c.Text)));
                            continue;
                        }
                        catch
                        {
                            throw new Exception("dopisz Taga do formatki : " + ctrl.Text);
                        }
                    }
                }
            }
           
            // Saving writes back entries added for controls the file lacked, each holding that
            // control's current text.
            xDoc.Save(xmlFile);
           
           
        }
    }
}
