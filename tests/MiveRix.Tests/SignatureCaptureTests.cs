/*
 * Checks the signature capture form's settings and image sending through reflection on its private
 * fields and methods. NewForm deletes the settings folder beside the assembly before building the
 * form, so the constructor starts from defaults. The second form in the save test is built without
 * that deletion, so it reads what WriteExmFiles wrote. The send test points the form at a local
 * listener and reads what arrives.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiveRix.Embedded.SignatureUserControl;
using Xunit;

namespace MiveRix.Tests
{
    public class SignatureCaptureTests
    {
        /// <summary>
        /// Same folder the constructor fills with the copied default settings file checked below.
        /// </summary>
        static readonly string ipsm = Path.Combine(Path.GetDirectoryName(new Uri(typeof(global::SignatureCapture.SignatureCapture).Assembly.CodeBase).LocalPath), "Honeywell");

        static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void SetField(object form, string name, object value)
        {
            form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        static void Call(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static global::SignatureCapture.SignatureCapture NewForm()
        {
            if (Directory.Exists(ipsm))
                Directory.Delete(ipsm, true);
            return new global::SignatureCapture.SignatureCapture();
        }

        [Fact]
        public void StartCopiesTheDefaultSettingsAndReadsThem()
        {
            using (var form = NewForm())
            {
                Assert.True(File.Exists(Path.Combine(ipsm, "SignatureCapture.exe.config.exm")));
                Assert.Equal("127.0.0.1", Field(form, "hostAddress"));
                Assert.Equal(6001, Field(form, "imagePort"));
                Assert.True(((MenuItem)Field(form, "menuItemSendCurrent")).Enabled);
            }
        }

        [Fact]
        public void ChangedSettingsAreSavedAndReadAtTheNextStart()
        {
            using (var form = NewForm())
            {
                ((NumericUpDown)Field(form, "PenWidthUpDown")).Value = 6;
                // CheckBox.OnClick toggles Checked when AutoCheck is on, so each of these three
                // options flips once from its default; the next form expects all three off.
                Call(Field(form, "HideSignatureLineCheckBox"), "OnClick", EventArgs.Empty);
                Call(Field(form, "HideOverlayCheckBox"), "OnClick", EventArgs.Empty);
                Call(Field(form, "SignPromptAlwaysVisibleCheck"), "OnClick", EventArgs.Empty);
                // Set directly, bypassing any control, then persisted by WriteExmFiles.
                SetField(form, "imagePort", 6123);
                Call(form, "WriteExmFiles");
            }
            using (var form = new global::SignatureCapture.SignatureCapture())
            {
                SignatureControl sigCtrl = (SignatureControl)Field(form, "SigCtrl");
                Assert.Equal(6, sigCtrl.PenWidth);
                Assert.False(sigCtrl.HorizLineVisible);
                Assert.False(sigCtrl.ShowOverlayText);
                Assert.False(sigCtrl.PromptShowAlways);
                Assert.Equal(6123, Field(form, "imagePort"));
            }
        }

        [Fact]
        public void SendDeliversTheSignatureImageOnce()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (var form = NewForm())
            {
                string vector = Path.GetTempFileName();
                File.WriteAllText(vector, "10,10 40,30 80,20\n");
                ((SignatureControl)Field(form, "SigCtrl")).LoadVector(vector);
                SetField(form, "imagePort", ((IPEndPoint)listener.LocalEndpoint).Port);
                // Two retries are allowed, yet the Pending check below expects only a single
                // connection.
                SetField(form, "nRetryCount", 2);
                Task<byte[]> received = Task.Run(() => LibraryTests.ReadToEnd(listener));

                Call(form, "menuItemSendCurrent_Click", null, EventArgs.Empty);

                // Result blocks until the listener task completes.
                byte[] image = received.Result;
                Assert.True(image.Length > 100);
                // FF D8 is the JPEG start-of-image marker, and a length over 100 bytes rules out
                // an empty reply.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { image[0], image[1] });
                Assert.False(listener.Pending());
                // The temporary JPEG under the temp path must be gone once sending ends.
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "SigCtrlTmp.jpg")));
            }
            listener.Stop();
        }
    }
}
