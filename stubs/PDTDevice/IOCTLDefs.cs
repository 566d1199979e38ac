// Stand-in for the handheld's device library (namespace LANLETIX.PDTDevice) that 002_EZConfigEditor
// reaches for its Warm Boot and Cold Boot: IOCTLDefs, the kernel I/O control calls of Windows CE.
// There is no device to reboot here, so no call restarts anything: each code is accepted
// (the call returns true) and printed.
using System;

namespace LANLETIX.PDTDevice
{
	public class IOCTLDefs
	{
		public const int IOCTL_HAL_REBOOT = 0x0101003C;

		public static bool KernelIoControl(int dwIoControlCode, byte[] lpInBuf, int nInBufSize,
			byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned)
		{
			lpBytesReturned = 0;
			Console.WriteLine("PDTDevice: KernelIoControl 0x" + dwIoControlCode.ToString("X8") + " asked for; stand-in, nothing is rebooted.");
			return true;
		}
	}
}
