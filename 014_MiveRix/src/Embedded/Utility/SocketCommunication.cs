using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace MiveRix.Embedded.Utility
{
    /// <summary>
    /// This class is mainly used to send imgagesdata to 
    /// host using TCP/IP communication.
    /// </summary>
    public class SocketCommunication:IDisposable
    {
        /// <summary>
        /// These ICMP functions serve PingAddress only, and each handle is opened per call.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "IcmpCreateFile", SetLastError = true)]
        private static extern IntPtr IcmpCreateFile();

        [DllImport("iphlpapi.dll", EntryPoint = "IcmpSendEcho", SetLastError = true)]
        private static extern int IcmpSendEcho(IntPtr icmpHandle, uint destinationAddress, byte[] requestData, short requestSize, IntPtr requestOptions, byte[] replyBuffer, int replySize, int timeout);

        [DllImport("iphlpapi.dll", EntryPoint = "IcmpCloseHandle", SetLastError = true)]
        private static extern bool IcmpCloseHandle(IntPtr handle);

        public SocketCommunication()
        {
            
        }
        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            try
            {
                // The class has no fields to release, so disposal only suppresses finalization.
                System.GC.SuppressFinalize(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method is to ping the host you want to talk to. 
        /// If the ping succeeds then the caller knows the host is there
        /// and we can proceed further
        /// </summary>
        /// <param name="sIPAddress">IP Address without the ':' and the port number</param>
        /// <returns>Whether the ping was a success or not</returns>
        public int PingAddress(string sIPAddress)
        {
            try
            {
                //Create a connection handle
                IntPtr connectionHandle = IntPtr.Zero;
                //Create a buffer to hold the string to send
                string datas = "Ping";
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                byte[] sendBuf = asciiEncoding.GetBytes(datas);
                // The reply buffer must hold one echo reply structure plus the 4 request bytes and
                // 8 more bytes. The 64 zero bytes cover that.
                Byte[] dummyBuffer = Encoding.ASCII.GetBytes(new String('\0', 64));
                //Get the address of the host to communicate with
                IPAddress.Parse(sIPAddress);
                UInt32 integerDestAddress;
                integerDestAddress = BitConverter.ToUInt32(IPAddress.Parse(sIPAddress).GetAddressBytes(), 0);
                //Create an ICMP handle
                connectionHandle = IcmpCreateFile();
                //Send the echo request to the specified host
                int replayStatus = IcmpSendEcho(connectionHandle, integerDestAddress, sendBuf, (Int16)(sendBuf.Length), IntPtr.Zero, dummyBuffer, dummyBuffer.Length, 1000 /*timeout*/);
                //Close the handle
                IcmpCloseHandle(connectionHandle);
                // IcmpSendEcho returns the number of replies. No reply within 1000 ms, or a failed
                // call, gives 0; any reply gives 1.
                if (replayStatus == 0)
                    return 0;
                else
                    return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method will help send string messages over TCP/IP
        /// </summary>
        /// <param name="sSendData">The string data that needs to be sent over the network</param>
        /// <param name="sIPAddress">The IP address of the receiving host</param>
        /// <param name="PortNumber">The port number of the receiving host</param>
        /// <returns>The send status</returns>
        public int SendMsgViaSocket(string sSendData, string sIPAddress, int PortNumber)
        {
            Socket sockClient = null;
            try
            {
                 // Create a socket
                sockClient = new Socket(AddressFamily.InterNetwork,
                   SocketType.Stream, ProtocolType.Tcp);

                // The socket is IPv4 only, so sIPAddress must parse to an IPv4 address. A
                // malformed string throws from Parse before any connection attempt.
                IPEndPoint connectTopServer = new IPEndPoint(IPAddress.Parse(sIPAddress), PortNumber);

                // Connect to the server
                sockClient.Connect(connectTopServer);
                ASCIIEncoding asciiEncoding = new ASCIIEncoding();
                // Send command to server
                int bytesCount = sockClient.Send(asciiEncoding.GetBytes(sSendData));

                // ASCIIEncoding writes one byte per character, with non-ASCII characters becoming
                // '?', so a complete send equals the string length.
                if (bytesCount != sSendData.Length)
                {
                    sockClient.Close();
                    return 0;
                }

                if (sockClient.Connected == true)
                {
                    sockClient.Close();
                }

                return 1;
            }
            catch (Exception exc)
            {
                if (sockClient != null)
                {
                    sockClient.Close();
                }
                throw exc;
            }
        }
        /// <summary>
        /// This method involves sending images over TCP/IP
        /// </summary>
        /// <param name="imgBuff">The image buffer that will be sent</param>
        /// <param name="nLen">The length of the image that will be sent</param>
        /// <param name="sIPAddress">The destination host IP address</param>
        /// <param name="PortNumber">The Port number of the destination host</param>
        /// <returns></returns>
        public int SendImgViaSocket(byte[] imgBuff,int nLen, string sIPAddress, int PortNumber)
        {
            Socket sockClient = null;
            try
            {
                // Create a socket
                sockClient = new Socket(AddressFamily.InterNetwork,
                   SocketType.Stream, ProtocolType.Tcp);

                // Get server's IP address and port 
                IPEndPoint connectTopServer = new IPEndPoint(IPAddress.Parse(sIPAddress), PortNumber);

                // Connect to the server
                sockClient.Connect(connectTopServer);

                // Send command to server
                int bytesCount = sockClient.Send(imgBuff, nLen, SocketFlags.None);

                // Only the first nLen bytes of imgBuff are sent, so the result is 1 when all of
                // them go out.
                if (bytesCount != nLen)
                {
                    sockClient.Close();
                    return 0;
                }

                if (sockClient.Connected == true)
                {
                    sockClient.Close();
                }

                return 1;
            }
            catch (Exception exc)
            {
                if (sockClient != null)
                {
                    sockClient.Close();
                }
                throw exc;
            }

        }
    }
}
