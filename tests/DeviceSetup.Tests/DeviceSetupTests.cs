using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mobile;
using Xunit;

namespace DeviceSetup.Tests
{
    public class ScanConfigTests
    {
        const string Changed = "1=3\r\n10=Disable\r\n20=AB\r\n";

        [Fact]
        public void EveryModelOpensAndTheConfigStringRoundTrips()
        {
            ScanConfig config = new ScanConfig("SE1200");
            Assert.StartsWith("1=2\r\n2=3\r\n10=Enable\r\n", config.GetConfigString());
            // SetConfigString gives back the string it accepted, and GetConfigString then returns
            // exactly that string, with no other settings left over.
            Assert.Equal(Changed, config.SetConfigString(Changed));
            Assert.Equal(Changed, config.GetConfigString());

            foreach (string model in Enum.GetNames(typeof(ScanConfig.ScannerType)))
                config.init(model, null);
            Assert.Contains("20=\r\n", config.GetConfigString());
        }

        [Fact]
        public void SetConfigStringRefusesValuesOutsideTheDescription()
        {
            ScanConfig config = new ScanConfig(ScanConfig.ScannerType.SE1200);
            string initial = config.GetConfigString();
            Assert.Equal(initial, config.SetConfigString("1=4"));          // MAX is 3
            Assert.Equal(initial, config.SetConfigString("2=0"));          // MIN is 1
            Assert.Equal(initial, config.SetConfigString("10=Maybe"));     // not a choice
            Assert.Equal(initial, config.SetConfigString("99=1"));         // no such setting
            Assert.Equal(initial, config.SetConfigString(null));
            // A valid value comes back exactly as given and replaces the whole string.
            Assert.Equal("2=10", config.SetConfigString("2=10"));
        }

        [Fact]
        public void DialogShowsGivenValuesAndItsEditsReachTheConfigString()
        {
            // The SE1200 description is read from the ScanConfig assembly's embedded resource and
            // handed to the dialog as XML text.
            string xml = new StreamReader(typeof(ScanConfig).Assembly.GetManifestResourceStream("ScanConfig.se1200.xml")).ReadToEnd();
            frmMain dialog = new frmMain(xml, " Scanner Type: SE1200", new int[] { 2 });
            dialog.Show();
            dialog.SetStrConfig(Changed);
            TreeView tree = dialog.Controls.OfType<TreeView>().Single();
            Assert.Single(tree.Nodes[0].Nodes[0].Nodes);                  // "Scan time" (id 2) is hidden

            tree.SelectedNode = tree.Nodes[0].Nodes[1].Nodes[0];          // Code 39
            ComboBox combo = dialog.Controls.OfType<ComboBox>().Single();
            Assert.Equal("Disable", combo.Text);
            combo.SelectedIndex = 1;
            dialog.Close();

            // The combo edit turned setting 10 from Disable to Enable. The hidden setting 2 and
            // settings 11, 12 and 21, which Changed does not name, still appear.
            Assert.Equal("1=3\r\n2=3\r\n10=Enable\r\n11=Enable\r\n12=Enable\r\n20=AB\r\n21=\r\n", dialog.GetStrConfig());
        }
    }

    public class HWResetTests
    {
        [Fact]
        public void RunAsksForTheReset()
        {
            Assembly program = Assembly.Load("HWReset");
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // An empty argument array stands for a command line with no arguments.
                program.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally { Console.SetOut(console); }
            Assert.Contains("ResetTerm True", output.ToString());
        }
    }
}
