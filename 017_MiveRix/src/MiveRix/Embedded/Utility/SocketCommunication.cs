/*
 * Wraps two kinds of network calls used to reach a host: an ICMP echo made through the native
 * iphlpapi functions, and one-shot TCP sends of an ASCII string or a byte buffer. No state lives
 * in the object between calls, because each method opens its own ICMP handle or socket and closes
 * it before returning. Exceptions are passed back to the caller, and the TCP methods close their
 * socket first. Results come back as 1 for success and 0 for no reply or a short send.
 */
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace MiveRix.Embedded.Utility
{
    public class SocketCommunication : IDisposable
    {
        public SocketCommunication()
        {
        }

        /// <summary>
        /// Only suppresses finalization, since no handle or socket outlives a single method call.
        /// </summary>
        public void Dispose()
        {
            try
            {
                GC.SuppressFinalize(this);
            }
            catch (Exception exp)
            {
                throw (exp);
            }
        }

        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern IntPtr IcmpCreateFile();

        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern int IcmpSendEcho(IntPtr icmpHandle, UInt32 destinationAddress,
            byte[] requestData, Int16 requestSize, IntPtr requestOptions,
            byte[] replyBuffer, int replySize, int timeout);

        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern bool IcmpCloseHandle(IntPtr handle);

        /// <summary>
        /// Sends one ICMP echo carrying the four ASCII bytes of "Ping" and waits up to 1000 ms.
        /// IcmpSendEcho returns the number of replies, so zero replies maps to 0 and any reply maps
        /// to 1. A malformed address makes IPAddress.Parse throw before a handle is created.
        /// </summary>
        public int PingAddress(String sIPAddress)
        {
            try
            {
                IntPtr icmpHandle;
                string pingData = "Ping";
                ASCIIEncoding ascii = new ASCIIEncoding();
                byte[] requestData = ascii.GetBytes(pingData);
                byte[] replyBuffer = Encoding.ASCII.GetBytes(new string('\0', 64));
                IPAddress.Parse(sIPAddress);
                int nResponse;
                //convert string to ip
                UInt32 addr = BitConverter.ToUInt32(IPAddress.Parse(sIPAddress).GetAddressBytes(), 0);
                //call the function
                icmpHandle = IcmpCreateFile();
                // BitConverter reads the address bytes in machine order and they are passed back
                // the same way, so the integer keeps its network byte order in memory, which is
                // the form IcmpSendEcho takes.
                nResponse = IcmpSendEcho(icmpHandle, addr, requestData, (short)requestData.Length, IntPtr.Zero, replyBuffer, replyBuffer.Length, 1000);
                //close the handle again
                IcmpCloseHandle(icmpHandle);
                if (nResponse == 0)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception exp)
            {
                throw (exp);
            }
        }

        /// <summary>
        /// Opens a TCP connection, sends the string as ASCII and closes it. ASCII yields one byte
        /// per character, so a full send equals sSendData.Length. For example, "ABC" sends 3 bytes
        /// and returns 1, while fewer bytes sent returns 0.
        /// </summary>
        public int SendMsgViaSocket(string sSendData, string sIPAddress, int PortNumber)
        {
            Socket soc = null;
            try
            {
                soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress hostadd = IPAddress.Parse(sIPAddress);
                IPEndPoint EPhost = new IPEndPoint(hostadd, PortNumber);
                soc.Connect(EPhost);

                ASCIIEncoding asEncode = new ASCIIEncoding();
                int nByteSent = soc.Send(asEncode.GetBytes(sSendData));
                if (nByteSent != sSendData.Length)
                {
                    soc.Close();
                    return 0;
                }
                else if (soc.Connected)
                {
                    soc.Close();
                }
                return 1;
            }
            catch (Exception exp)
            {
                // The socket is closed, and the exception is then passed on to the caller.
                if (soc != null)
                {
                    soc.Close();
                }
                throw (exp);
            }
        }
        /// <summary>
        /// Sends the first nLen bytes of the buffer over a fresh TCP connection, and a short send
        /// returns 0.
        /// </summary>
        public int SendImgViaSocket(byte[] imgBuff, int nLen, string sIPAddress, int PortNumber)
        {
            Socket soc = null;
            try
            {
                soc = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress hostadd = IPAddress.Parse(sIPAddress);
                IPEndPoint EPhost = new IPEndPoint(hostadd, PortNumber);
                soc.Connect(EPhost);

                int nByteSent = soc.Send(imgBuff, nLen, SocketFlags.None);
                // Only the first nLen bytes of imgBuff are sent, so the result is 1 when all of
                // them go out.
                if (nByteSent != nLen)
                {
                    soc.Close();
                    return 0;
                }
                else if (soc.Connected)
                {
                    soc.Close();
                }
                return 1;
            }
            catch (Exception exp)
            {
                if (soc != null)
                {
                    soc.Close();
                }
                throw (exp);
            }
        }
    }
}
