using System;
using System.Windows.Forms;

namespace DEVICE_SETUP
{
    /// <summary>
    /// A setting with a device id: Value is the shown value, ValueNum the one sent to the device.
    /// ValueGui and EditGui are the controls the dialog places for the selected setting.
    /// </summary>
    public abstract class Parameter : SetupNode
    {
        public DeviceSetup TheDevice;
        public string id;
        public string Value;
        public string ValueNum;
        public Control ValueGui;
        public Control EditGui;
    }
}
