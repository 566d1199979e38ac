// Stand-in for datalogic.device.Device, the terminal's device library (used by 007_HWReset).
// The handheld cannot be had here: ResetTerm reports the reset it was asked for and resets nothing.
using System;

namespace datalogic.device
{
    public class Device
    {
        public void ResetTerm(bool reset)
        {
            Console.WriteLine("Device: terminal reset asked for (ResetTerm " + reset + "); stand-in, nothing is reset.");
        }
    }
}
