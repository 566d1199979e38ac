/*
 * Drives the barcode demo form end to end through reflection on its private handlers and fields.
 * Each test gets a codes file of "symbology:data" lines, named by the SCAN_INPUT environment
 * variable, and a form built by Startup.Initialize after the settings folder beside the assembly
 * is deleted. Steps call key or menu handlers. Pump then runs the message loop until the barcode
 * text box fills or a time limit passes, and assertions read the text and the settings document.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MiveRix.SmartDevice;
using Xunit;

namespace MiveRix.Tests
{
    public class ScanDemoTests : IDisposable
    {
        /// <summary>
        /// Folder beside the assembly that holds the settings; removing it before each start makes
        /// the form begin from defaults.
        /// </summary>
        static readonly string ipsm = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Decode).Assembly.CodeBase).LocalPath), "Honeywell");
        readonly string codes = Path.GetTempFileName();
        readonly Decode form;

        // The program's start (Startup.Initialize) with fresh default settings and a codes file.
        public ScanDemoTests()
        {
            // The passing tests expect these in order: the first trigger gives ABC-12345, the
            // second the EAN-13 code, and automatic scanning goes on to XYZ.
            File.WriteAllLines(codes, new[] { "code128:ABC-12345", "ean13:4006381333931", "code128:XYZ" });
            Environment.SetEnvironmentVariable("SCAN_INPUT", codes);
            if (Directory.Exists(ipsm))
                Directory.Delete(ipsm, true);
            form = Startup.Initialize();
            // Continuations captured on this thread are posted to its message queue, where Pump's
            // Application.DoEvents runs them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
            File.Delete(codes);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a wrong name fails with
        /// NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        string Text
        {
            get { return Field<TextBox>(form, "txtBarcodeData").Text; }
        }

        void Trigger()
        {
            Call(form, "OnKeyDown", new KeyEventArgs(Keys.PrintScreen));
            Call(form, "OnKeyUp", new KeyEventArgs(Keys.PrintScreen));
        }

        /// <summary>
        /// Returns without asserting when the limit passes, so the caller's assertion reports the
        /// failure; with the default 1000 ms and 10 ms sleeps it polls about a hundred times.
        /// </summary>
        static void Pump(Func<bool> done, int milliseconds = 1000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        string Setting(string key)
        {
            return Startup.Common.ReadSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='General']/Key[@id='" + key + "']");
        }

        [Fact]
        public void TriggerShowsTheCodeAndWithStatisticsItsSymbology()
        {
            // Key down alone must already produce the code; the key up comes only after the text
            // is checked.
            Call(form, "OnKeyDown", new KeyEventArgs(Keys.PrintScreen));
            Pump(() => Text.Length > 0);
            Assert.Equal("ABC-12345", Text);
            Call(form, "OnKeyUp", new KeyEventArgs(Keys.PrintScreen));

            Call(form, "mnuitmSetupViewStatistics_Click", form, EventArgs.Empty);
            Trigger();
            Pump(() => Text.Length > 0);

            Assert.StartsWith("4006381333931\r\n", Text);
            Assert.Contains("Symbology: :: EAN-13 (d/]E0)", Text);
            Assert.Contains("Count: :: 1", Text);
            Assert.Equal("true", Setting("ViewStatistics"));
        }

        [Fact]
        public void AutomaticScanReadsCodesWithoutTheTrigger()
        {
            Call(form, "mnuitmScanAutomatic_Click", form, EventArgs.Empty);
            // A delay of zero seconds, saved by the next call, lets reads follow one another at
            // once, so the third code appears within the 3000 ms limit without any trigger.
            Field<NumericUpDown>(form, "nupdnSeconds").Value = 0;
            Call(form, "picAutoScanDelaySave_Click", form, EventArgs.Empty);

            Pump(() => Text == "XYZ", 3000);

            Assert.Equal("XYZ", Text);
            Assert.Equal("true", Setting("AutoScan"));
            Assert.Equal("0", Setting("AutoScanDelay"));
        }

        [Fact]
        public void DisabledSymbologiesAreNotDecoded()
        {
            // Opens the symbology dialog, clears every symbology with Select None, and closes it;
            // the final assertion expects code128 then to be stored as disabled.
            Call(form, "mnuitmSetupSymbology_Click", form, EventArgs.Empty);
            Symbology symbology = Startup.Common.frmSymbology;
            object configurator = Field<object>(symbology, "ctlSymbologyConfigurator");
            Call(configurator, "btnSelectButton_Click", Field<Button>(configurator, "btnSelectNone"), EventArgs.Empty);
            Call(symbology, "mnuitmClose_Click", symbology, EventArgs.Empty);

            Trigger();
            // Nothing should be decoded, so the wait is cut to 300 ms and the text must stay
            // empty.
            Pump(() => Text.Length > 0, 300);

            Assert.Equal("", Text);
            Assert.Equal("false", Startup.Common.ReadSetting(Common.ExmFileTypes.Application, "ConfigDoc/Section[@name='Symbology']/Section[@id='code128']/Key[@id='Enable']"));
        }

        [Fact]
        public void AutoSendDeliversTheCodeToTheHost()
        {
            // Port 0 makes the system pick a free port, which is read back from LocalEndpoint and
            // handed to the form as a string.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<byte[]> received = Task.Run(() => LibraryTests.ReadToEnd(listener));
            form.RF_TCP_Port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            Call(form, "mnuitmFileAutoSend_Click", form, EventArgs.Empty);

            Trigger();
            Pump(() => received.IsCompleted);

            // The host receives the ASCII code followed by one NUL byte.
            Assert.Equal(System.Text.Encoding.ASCII.GetBytes("ABC-12345\0"), received.Result);
            Assert.Equal("127.0.0.1", form.RF_IP_Address);
            listener.Stop();
        }
    }
}
