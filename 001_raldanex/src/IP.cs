/*
 * Saves a server address and a short name, both typed on the on-screen keyboard. Each text box's
 * focus handler points the keyboard at that box. Enter on the keyboard stores the pair as a
 * configIP row in konfig and closes the form.
 */
using System;
using System.Windows.Forms;
using static Grid.DB;

namespace raldanex
{
    public partial class IP : Form
    {
        public IP()
        {
            InitializeComponent();
            system.ScaleUp(true, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);
            tbIP.Focus();
            esKeyboard1.EnterPress = Enter;
        }

        void Enter()
        {
            // A blank address leaves the form open. The name may be empty.
            if (tbIP.Text.Trim() == "")
                return;

            Grid.raldanexDataSet.konfigRow r;
            r = db.raldanex.konfig.NewkonfigRow();
            r.opcja = "configIP";
            // Spaces inside each field are removed, so the single space is the only separator. For
            // example, name "Shop A" and host "srv 1" give "ShopA srv1".
            r.wartosc = tbNazwa.Text.Trim().Replace(" ", "") + " " + tbIP.Text.Trim().Replace(" ", "");
            r.typ = "";
            db.raldanex.konfig.AddkonfigRow(r);
            db.konfig.Update(r);
            // Reloads konfig after the insert.
            db.konfig.Fill(db.raldanex.konfig);
            Close();
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbEan_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbIP;
        }

        private void Pin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                pcBack_Click(null, null);
            }
        }

        private void tbNazwa_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbNazwa;
        }
    }
}
