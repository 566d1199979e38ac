using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using raldanex;
using Xunit;

namespace RaldanexJobs.Tests
{
    /// <summary>
    /// Labels: the article card's printer button, printQty with its on-screen keyboard, and Print
    /// writing to the serial port of the printer options. A socat pseudo-terminal stands in for
    /// the printer and writes what arrives to a file (libserialpty.so, preloaded into the test
    /// host, gives the pty the modem lines that the serial port sets on opening).
    /// </summary>
    public class Labels : Job, IDisposable
    {
        static readonly string port = Path.Combine(dir, "printer"), label = Path.Combine(dir, "label.out"), template = Path.Combine(dir, "label1.txt");
        readonly Process printer;

        static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        public Labels()
        {
            File.Delete(port);
            File.Delete(label);
            printer = Process.Start(new ProcessStartInfo("socat", "-u pty,raw,echo=0,link=" + port + " CREATE:" + label) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(port); i++) Thread.Sleep(20);
        }

        /// <summary>What the printer received, once it holds end (or after tries x 20 ms).</summary>
        static string Received(string end, int tries = 250)
        {
            string text = "";
            for (int i = 0; i < tries && !text.Contains(end); i++, Thread.Sleep(20))
                if (File.Exists(label)) text = File.ReadAllText(label);
            return text;
        }

        /// <summary>A tap on the on-screen keyboard at (x, y) of its 240x162 art.</summary>
        static void Tap(Form f, int x, int y)
        {
            Call(Get<keyboard>(f, "esKeyboard1"), "png1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void Labels_PrinterOptionsThenCardPrintsQuantityTypedOnKeyboard()
        {
            Start();
            When(() => Open<Main2>() != null, () => Call(Open<Main2>(), "btOpcje_Click", null, null));
            When(() => Open<Opcje>() != null, () => Call(Open<Opcje>(), "btDrukarka_Click", null, null));
            When(() => Open<Drukarka>() != null, () =>
            {
                var f = Open<Drukarka>();
                f.Controls.Find("tbcom", true)[0].Text = port;
                f.Controls.Find("tbpredkosc", true)[0].Text = "9600";
                f.Controls.Find("tbwymiary", true)[0].Text = "32x20";
                typeof(OpcjeStrona).GetMethod("pcBack_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
            });
            When(() => Open<Drukarka>() == null, () => Call(Open<Opcje>(), "pcBack_Click", null, null));
            When(() => Open<Opcje>() == null, () => Call(Open<Main2>(), "pcBack_Click", null, null));
            Call(main, "pcNext_Click", null, null);
            main.Close();

            Start();
            When(() => main.sprawdzarka.Visible, () => Scan("5900000000017"));
            When(() => main.towar.Visible, () => Call(main.towar, "pcPrinter_Click", null, null));
            When(() => Open<printQty>() != null, () =>
            {
                var q = Open<printQty>();
                Tap(q, 61, 20);   // "3" of the digit layout, over the card's quantity (5)
                Tap(q, 210, 145); // Enter
                Call(q, "pcBack_Click", null, null);
            });
            When(() => Open<printQty>() == null, () => Call(main.towar, "pcBack_Click", null, null));
            When(() => !main.towar.Visible, () => Call(main.sprawdzarka, "pcBack_Click_1", null, null));
            Call(main, "btSprawdzarka_Click", null, null);

            string text = Received("^XZ");
            Assert.Contains("^FDChleb^FS", text);
            Assert.Contains("^FD5900000000017^FS", text);
            Assert.Contains("^PQ3^", text);
        }

        printQty Dialog(string com, string predkosc)
        {
            Option("com", com);
            Option("predkosc", predkosc);
            Start();
            var q = new printQty { ProductName = "Mleko łaciate 1L", Barcode = "5901234123457", cena = "3.50", pole1 = "M-01", pole2 = "", pole3 = "", Quantity = 2 };
            q.Show();
            Call(q, "pcPrinter_Click_1", null, null);
            return q;
        }

        [Fact]
        public void Print_TemplateInDataFolderReplacesLayoutTags()
        {
            File.WriteAllText(template, "N\nB10,10,0,E30,2,4,50,B,\"<EAN>\"\nA10,80,0,3,1,1,N,\"<NAZWA>\"\nP<ILE>\n");
            Dialog(port, "9600");

            Assert.Equal("N\nB10,10,0,E30,2,4,50,B,\"5901234123457\"\nA10,80,0,3,1,1,N,\"Mleko laciate 1L\"\nP2\n\n", Received("P2"));
        }

        [Theory]
        [InlineData(false, "9600", "Print: Enter com in settings")]
        [InlineData(true, "0", "Print: sending error - ")]
        public void Print_PortErrorsShowMessageAndSendNothing(bool com, string predkosc, string message)
        {
            var q = Dialog(com ? port : "", predkosc);

            Assert.StartsWith(message, Get<myLabel>(q, "lbErrorMsg").Text);
            Assert.Equal("", Received("?", 25));

            // A second try clears the message and shows it again: the label tells of both.
            var lb = Get<myLabel>(q, "lbErrorMsg");
            var told = new System.Collections.Generic.List<string>();
            lb.TextChanged += (s, e) => told.Add(lb.Text);
            Call(q, "pcPrinter_Click_1", null, null);
            Assert.Equal("", told.First());
            Assert.StartsWith(message, told.Last());
        }

        public new void Dispose()
        {
            File.Delete(template);
            try { printer.Kill(); } catch { }
            base.Dispose();
        }
    }
}
