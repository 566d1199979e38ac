// Stand-in for DeviceSetup, the handheld scanner's parameter interface (used by 003_DEVICESETUP).
// The scanner cannot be had here: it keeps each value set by id, reports it, and accepts every write.
using System;
using System.Collections;

namespace DEVICE_SETUP
{
    public class DeviceSetup
    {
        private Hashtable m_Values = new Hashtable();
        /// <summary>
        /// 0 when the last write was accepted.
        /// </summary>
        public int Status;

        public void setParameter(uint id, uint value)
        {
            m_Values[id] = value;
            Status = 0;
            Console.WriteLine("DeviceSetup: parameter " + id + " = " + value);
        }
        public void setParameterString(uint id, string value)
        {
            m_Values[id] = value;
            Status = 0;
            Console.WriteLine("DeviceSetup: parameter " + id + " = \"" + value + "\"");
        }
    }
}
