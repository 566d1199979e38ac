/*
 * Models a setup node that holds only a name and type: Show and Update do nothing, and ToString
 * returns the name alone.
 */
using System;

namespace DEVICE_SETUP
{
    public class GroupNode : SetupNode
    {
        public GroupNode (string MyName,string MyType) 
        {
            Type = MyType;
            Name = MyName;        
            
        }
        public override string ToString()
        {
            return Name;
        }
        public override void Show() 
        {
            
        }
        public override void Update(DeviceSetup device) 
        {

        }
    }
}
