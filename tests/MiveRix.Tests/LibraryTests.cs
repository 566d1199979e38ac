/*
 * Tests three library pieces: the XML settings manager reading and writing by XPath, the socket
 * sender against a local TcpListener, and the about box reading a program's assembly attributes.
 * The assembly attribute below turns off parallel test runs for this test assembly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using MiveRix.Embedded.Utility;
using MiveRix.SmartDevice.Component;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiveRix.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ExmSettingIsWrittenAndReadBack()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<ConfigDoc><Section name=\"General\"><Key id=\"AutoSend\">0</Key><Key id=\"PenWidth\">2</Key></Section></ConfigDoc>");
            ConfigurationManagerEXM exm = new ConfigurationManagerEXM(path);

            exm.WriteSetting("ConfigDoc/Section[@name='General']/Key[@id='PenWidth']", "7");

            // A second manager on the same path reads 7, so the write reached the file.
            Assert.Equal("7", new ConfigurationManagerEXM(path).ReadSetting("ConfigDoc/Section[@name='General']/Key[@id='PenWidth']"));
            Assert.Equal("0", exm.ReadSection("ConfigDoc/Section[@name='General']").Get("AutoSend"));
            File.Delete(path);
        }

        [Fact]
        public void MessageReachesListenerAndRefusedConnectionThrows()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<byte[]> received = Task.Run(() => ReadToEnd(listener));

            // 1 means success; the listener must receive the exact ASCII bytes, embedded NUL
            // included.
            Assert.Equal(1, new SocketCommunication().SendMsgViaSocket("12345\00", "127.0.0.1", port));
            Assert.Equal(Encoding.ASCII.GetBytes("12345\00"), received.Result);

            listener.Stop();
            // Nothing listens after Stop, so connecting throws.
            Assert.Throws<SocketException>(() => new SocketCommunication().SendMsgViaSocket("x", "127.0.0.1", port));
        }

        [Fact]
        public void AboutBoxShowsTheCallersNameVersionAndCopyright()
        {
            Assembly program = typeof(global::SignatureCapture.SignatureCapture).Assembly;
            AboutBox about = new AboutBox(program, true);

            Assert.Equal("SignatureCapture", about.ApplicationName);
            Assert.Equal("1.0.0.0", about.AssemblyVersion);
            Assert.Contains("Copyright", about.AssemblyCopyrightAttribute);
        }

        internal static byte[] ReadToEnd(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (MemoryStream data = new MemoryStream())
            {
                // CopyTo reads until the sender closes, so only the complete message is returned.
                client.GetStream().CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
