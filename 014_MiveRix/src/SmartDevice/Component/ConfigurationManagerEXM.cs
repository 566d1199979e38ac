using System;
using System.Xml;
using System.Collections.Specialized;

namespace MiveRix.SmartDevice.Component
{
    //*************************************************************************
    // Class :  ConfigurationManagerEXM
    // Purpose: This component uses the XML format to save and restore
    //          Compact Framework application settings. The settings are
    //          persisted using an exm format. Additionally, the application
    //          settings are available in the configuration file for
    //          the application that is typically programmable via a batch
    //          file.
    //*************************************************************************
    public class ConfigurationManagerEXM : IDisposable
    {
        //---------------------------------------------------------------------
        // Class Variables
        //---------------------------------------------------------------------
        readonly string m_ExmFilePathName;

        //*********************************************************************
        // Method:  ConfigurationManagerEXM Constructor
        // Purpose: This constructor sets the source of the XML data for the
        //          component's methods to use.
        //*********************************************************************
        public ConfigurationManagerEXM(string l_ExmFilePathName)
        {
            try
            {
                // Once complete with initializing the component, set the 
                // specified file's pathname to the class variable
                m_ExmFilePathName = l_ExmFilePathName;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //*********************************************************************
        // Method:  IDisposable.Dispose()
        // Purpose: Provides a means to remove/release component resources.
        //*********************************************************************
        #region IDisposable Members
        public void Dispose()
        {
            // Current implementation of Dispose() does not release any resources.
            // For more details: http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnclinic/html/dotnetdispose.asp
            try
            {
                GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        #endregion

        //*********************************************************************
        // Method:  ReadSection()
        // Purpose: Returns values for the section's nodes specified in the
        //          XPath query supplied.
        //*********************************************************************
        public NameValueCollection ReadSection(string l_XPathQuery)
        {
            // The file is loaded fresh on every call, so values always reflect what is on disk,
            // including changes made by other writers.
            try
            {
                // Open the XML file for the section being read
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while loading.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_ExmFilePathName);

                // Create a collection for the section that is being returned
                NameValueCollection sectionValues = new NameValueCollection();

                // Parse all of the child nodes within a section and return
                // the values within a string array. It is programmer's
                // responsibility to take the string array values and determine
                // what to do with the values.
                // Since the XML elements' id attribute has already been used
                // as a key/name in the configuration file, it doesn't make
                // sense to read in the value of the attribute.
                XmlNode xmlSection = xmlDoc.SelectSingleNode(l_XPathQuery);
                // The query must select an existing node whose children are all elements with an
                // id attribute; a missing node, a missing id or a non-element child such as a
                // comment throws.
                foreach (XmlElement ChildNode in xmlSection.ChildNodes)
                {
                    // Keys and values are trimmed; a repeated id adds a second value under the
                    // same key, which NameValueCollection returns joined with commas.
                    sectionValues.Add((ChildNode.Attributes.GetNamedItem("id")).Value.Trim(),
                        ChildNode.InnerText.Trim());
                }

                return sectionValues;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //*********************************************************************
        // Method:  ReadSetting()
        // Purpose: Returns the value of the XML element node.
        //*********************************************************************
        public string ReadSetting(string l_XPathQuery)
        {
            try
            {
                // Open the XML file
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_ExmFilePathName);

                // Read the specified node and return its value
                XmlNode xmlSection = xmlDoc.SelectSingleNode(l_XPathQuery);
                // A query that matches nothing gives a null node and this line throws; the first
                // match is used when several nodes match.
                return (xmlSection.InnerText);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        //*********************************************************************
        // Method:  WriteSetting()
        // Purpose: Sets the node's InnerText property using the supplied string.
        //*********************************************************************
        public void WriteSetting(string l_XPathQuery, string l_ElementValue)
        {
            try
            {
                // Open the XML file
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(m_ExmFilePathName);

                // Directly assign the node's innerText property
                // There is no error checking made by design intent.
                XmlNode xmlSection = xmlDoc.SelectSingleNode(l_XPathQuery);
                // Setting InnerText replaces every child node of the match with a single text
                // node.
                xmlSection.InnerText = l_ElementValue;

                // Save the xml document again in the same file
                xmlDoc.Save(m_ExmFilePathName);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
    } //ConfigurationManagerEXM
} //MiveRix.SmartDevice.Component
