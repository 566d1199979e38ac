// Stand-in for OpenNETCF.Net.NetworkInformation (the Compact Framework's network interfaces), as
// 004_app's hardware calls it: the interfaces and MAC addresses of this machine, through the
// framework's own System.Net.NetworkInformation.
using System.Linq;

namespace OpenNETCF.Net.NetworkInformation
{
    public interface INetworkInterface
    {
        PhysicalAddress GetPhysicalAddress();
    }

    public class PhysicalAddress
    {
        readonly byte[] address;

        public PhysicalAddress(byte[] address)
        {
            this.address = address;
        }

        public byte[] GetAddressBytes()
        {
            return (byte[])address.Clone();
        }
    }

    public class NetworkInterface : INetworkInterface
    {
        readonly System.Net.NetworkInformation.NetworkInterface ni;

        NetworkInterface(System.Net.NetworkInformation.NetworkInterface ni)
        {
            this.ni = ni;
        }

        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
                .Select(n => (INetworkInterface)new NetworkInterface(n)).ToArray();
        }

        public PhysicalAddress GetPhysicalAddress()
        {
            return new PhysicalAddress(ni.GetPhysicalAddress().GetAddressBytes());
        }
    }
}
