/*
 * A main menu form with four tile panels for loading, options, sending and exit. Each panel and
 * its icon share one click handler. The back icon and the Escape key close the form. The
 * parameterised constructor sets up labels, scaling and colors, then shows either "Demo " or the
 * version number in the header. Handlers that open dialogs call system.ClearMessages once the
 * dialog returns.
 */
using System;
namespace raldanex
{
    using System.Windows.Forms;

    public partial class Main2 : Form
    {
        public Main2() : base()
         {
            InitializeComponent();
        }

      /// <summary>
      /// This overload runs the full setup, while the parameterless one only builds the controls.
      /// </summary>
      public Main2(bool nic) : base()
        {
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            if (Opcje.o.demo) lbVer.Text = "Demo ";
            else
            {
                string[] _l = system.AssemblyVersion.Split('.');
                lbVer.Text += _l[0] + "." + _l[1] + "." + _l[2] + "." + _l[3];
            }
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            system.Sound(@"klawisz.wav");
            Close();
        }

        private void btWyjscie_Click(object sender, EventArgs e)
        {
            system.Sound(@"klawisz.wav");
            Laser.CloseLaser();
            system.StopFullScreen(Main.m);
            Main.m.stop = true;

            Grid.DB.db.CloseDB();
            Close();
        }

        private void btOpcje_Click(object sender, EventArgs e)
        {
            system.Sound(@"klawisz.wav");
            // A non-empty pincode requires the Pin dialog first. An empty result cancels, and a
            // null one also shows the error label's text.
            if (Opcje.o.pincode != "")
            {
                Pin p = new Pin(Opcje.o.pincode);
                p.ShowDialog();
                if (String.IsNullOrEmpty(p.pin))
                {
                    if (p.pin == null) MessageBox.Show(msLoginError.Text);
                    return;
                }
            }

            Opcje o = new Opcje(false);
            o.ShowDialog();
            // Demo state is checked again after the options dialog closes. The header text is
            // reset rather than appended, so repeated visits do not make it grow.
            Opcje.o.demo = license.IfDemo(null);
            if (Opcje.o.demo) lbVer.Text = "Demo ";
            else
            {
                string[] _l = system.AssemblyVersion.Split('.');
                lbVer.Text = "Telnelix Kolektor CE ";
                lbVer.Text += _l[0] + "." + _l[1] + "." + _l[2] + "." + _l[3];
            }

            system.ClearMessages(this);
        }

        private void btWczytywanie_Click(object sender, EventArgs e)
        {
            WiFi w = new WiFi(Komunikacja.RodzajDokumentu.BazyTowaroweKontrahWczytanie);
            w.ShowDialog();
            system.ClearMessages(this);
        }

        private void btWysylanie_Click(object sender, EventArgs e)
        {
            Komunikacja k = new Komunikacja(Komunikacja.RodzajDokumentu.DokumentyWysylanie);
            k.ShowDialog();
            // A negative pid means nothing is sent. Otherwise the pid is queued with 3 when
            // completing and 2 when not.
            if (k.pid>=0)
            {
                WiFi w = new WiFi(Komunikacja.RodzajDokumentu.Unknow);
                w.SavePidBaseToSend(k.pid, k.completing?3:2);
                w.ShowDialog();
            }
            system.ClearMessages(this);
        }

        private void Main2_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult _enterkey = Laser.IfScanerReading(e.KeyValue, false);

            // KeyPreview lets the form see keys first, so both Escape and a scanner esc result act
            // like the back icon.
            if (e.KeyCode == Keys.Escape || _enterkey == Laser.ScanerResult.esc)
            {
                pcBack_Click(null, null);
            }
        }
    }
}
