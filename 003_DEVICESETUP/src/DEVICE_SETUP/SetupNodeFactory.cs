/*
 * Turns one XML element into a setup node. An element with id and VALUE attributes and a TYPE of
 * STRING, INTEGER or ENUM becomes the matching parameter; every other element becomes a GroupNode
 * that keeps its NAME and TYPE.
 */
using System.Xml;
using System.Windows.Forms;

namespace DEVICE_SETUP
{
    public class SetupNodeFactory
    {
        public static SetupNode Create(XmlNode node, DeviceSetup Dev) 
        {                        
            //Create a parameter node                            
            string pName = node.Attributes.GetNamedItem("NAME").Value;
            // NAME and TYPE are read without a null check, so every element must carry both
            // attributes.
            string pType = node.Attributes.GetNamedItem("TYPE").Value;
            
            if(node.Attributes.GetNamedItem("id") != null &&
                node.Attributes.GetNamedItem("VALUE") != null)
            {               
                string id = node.Attributes.GetNamedItem("id").Value;
                string value = node.Attributes.GetNamedItem("VALUE").Value;

                switch(pType)
                {
                    case "STRING":
                        return new StringParameter(pName,id,value,Dev);
                    case "INTEGER":
                        int i = 0;
                        string sMin = "", sMax = "", sStep = "";
                        // Scans the child elements for MIN, MAX and STEP; a missing one stays ""
                        // and a repeated one keeps its last occurrence.
                        for(i = 0 ; i < node.ChildNodes.Count ; i++)
                        {
                            if(node.ChildNodes.Item(i).Name == "MIN")                                    
                                sMin = node.ChildNodes.Item(i).InnerText;
                            if(node.ChildNodes.Item(i).Name == "MAX")
                                sMax = node.ChildNodes.Item(i).InnerText;
                            if(node.ChildNodes.Item(i).Name == "STEP")
                                sStep = node.ChildNodes.Item(i).InnerText;
						}
                        return new IntegerParameter(pName,id,value,sMin,sMax,sStep,Dev);                            
                    case "ENUM":                        
                        EnumParameter tmpEnum = new EnumParameter();     
                        // Every child must carry NAME and VALUE attributes; entries are added
                        // before Init because Init looks up the stored value among them.
                        foreach(XmlNode tmpNode in node.ChildNodes)					
                            tmpEnum.Enums.Add(tmpNode.Attributes.GetNamedItem("NAME").Value, tmpNode.Attributes.GetNamedItem("VALUE").Value);

                        tmpEnum.Init(pName,id,value,Dev);
                        return tmpEnum;                            
               }
          }
          // Also reached when TYPE is unrecognised, even if id and VALUE are present.
          return new GroupNode(pName,pType);
        }
        
     }
}
