using System;

namespace DEVICE_SETUP
{
    /// <summary>
    /// One entry of the settings tree, a group or a setting, as SetupNodeFactory makes it from the
    /// settings list.
    /// </summary>
    public abstract class SetupNode
    {
        public string Name;
        public string Type;
        /// <summary>
        /// Puts the node's current value into its controls.
        /// </summary>
        public abstract void Show();
        /// <summary>
        /// Writes the value in the node's edit control to the device.
        /// </summary>
        public abstract void Update(DeviceSetup device);
    }
}
