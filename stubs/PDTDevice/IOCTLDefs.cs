// Stand-in for the handheld's device library (namespace LANLETIX.PDTDevice) that 002_EZConfigEditor
// reaches for its Warm Boot and Cold Boot: IOCTLDefs, the kernel I/O control calls of Windows CE.
// There is no device to reboot here, so no call restarts anything: each code is only accepted
// (the call returns true) and no output is written.
namespace LANLETIX.PDTDevice
{
	public class IOCTLDefs
	{
		public const int IOCTL_HAL_REBOOT = 0x0101003C;

		public static bool KernelIoControl(int dwIoControlCode, byte[] lpInBuf, int nInBufSize,
			byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned)
		{
			lpBytesReturned = 0;
			return true;
		}
	}
}
