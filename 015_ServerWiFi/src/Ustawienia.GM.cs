/*
 * Handles the warehouse-program settings tab. It covers logging in to GM or Optima, logging out,
 * picking folders, nexo price settings and keyboard shortcuts in the login fields. Login results
 * go into static WiFiServer flags (gm_zalogowany, optima_zaloguj), which the rest of the server
 * reads. Credentials are written to the ustawienia table by the shared Zapisz only when the
 * matching "remember" checkbox is ticked.
 */
using System;
using System.Windows.Forms;
using ServerWiFi.Properties;

namespace ServerWiFi
{
    /// <summary>
    /// Zakładka "Program magazynowy": logowanie do GM i ustawienia dokumentów
    /// </summary>
    public partial class Ustawienia
    {
        /// <summary>
        /// Zapis danych logowania tylko przy zaznaczonym "zapamiętaj ustawienia"
        /// </summary>
        void ZapamietajLogowanie(CheckBox zapamietaj, Control dane)
        {
            // The checkbox's own state is saved every time under its control name, so Wczytaj
            // restores it even when the credentials themselves are not stored.
            do_ustawien(zapamietaj.Name, zapamietaj.Checked.ToString());
            if (zapamietaj.Checked) Zapisz(dane);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Nothing happens until the main window exists and has created its GM object.
            GM gm = WiFiServer.Main == null ? null : WiFiServer.Main.gm;
            if (gm == null) return;
            // The basic tab sends an empty user and password and authentication "true". The
            // advanced tab also sends tbUzytkownik, tbHasloUzytkownik and the cbAutentykacja state
            // as "true" or "false".
            bool uproszczone = tabControl2.SelectedTab == tabPodstawowe;
            WiFiServer.gm_zalogowany = uproszczone
                ? gm.Login(textBox11.Text, BazaTextBox.Text, cbUzytkownik.Text, textBox8.Text, "", "", "true", 0)
                : gm.Login(textBox11.Text, textBox10.Text, cbUzytkownik2.Text, tbHasloOperator.Text, tbUzytkownik.Text, tbHasloUzytkownik.Text, cbAutentykacja.Checked ? "true" : "false", 0);
            // Only the tab that was used is saved: cbZap1 goes with tabPodstawowe, and zapamCheck
            // goes with tabZaawansowane.
            ZapamietajLogowanie(uproszczone ? cbZap1 : zapamCheck, uproszczone ? (Control)tabPodstawowe : tabZaawansowane);
            // On failure the window shows WiFiServer.Msg, the last message stored in the server.
            MessageBox.Show(WiFiServer.gm_zalogowany ? gm.nazwaGM + ": zalogowano" : WiFiServer.Msg, Resources.Title);
        }

        private void button7_Click(object sender, EventArgs e)
        {
            if (WiFiServer.Main != null && WiFiServer.Main.gm != null) WiFiServer.Main.gm.Logout();
            WiFiServer.gm_zalogowany = false;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // Zaloguj sets WiFiServer.optima_zaloguj, which the label reads below. The panel1
            // values are saved when checkBox2 is ticked, whether or not the login succeeded.
            Optima.Zaloguj(textBox5.Text, textBox4.Text, textBox3.Text);
            ZapamietajLogowanie(checkBox2, panel1);
            label10.Text = WiFiServer.optima_zaloguj ? "Zalogowano" : "Nie zalogowano";
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Logging out of Optima consists only of dropping the static Login and clearing the
            // flag.
            Optima.Login = null;
            WiFiServer.optima_zaloguj = false;
            label10.Text = "Nie zalogowano";
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Shared by two buttons: button13 edits textBox14, and any other sender edits
            // textBox6.
            TextBox folder = sender == button13 ? textBox14 : textBox6;
            folderBrowserDialog1.SelectedPath = folder.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) folder.Text = folderBrowserDialog1.SelectedPath;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            Zastosuj(logowanie);
        }

        private void butAnuluj_Click(object sender, EventArgs e) { Close(); }

        private void radioButton9_Click(object sender, EventArgs e)
        {
            // Changes the running server at once, without waiting for a save.
            if (WiFiServer.Main != null) WiFiServer.Main.optima_exp_dll = radioButton9.Checked;
        }

        private void btZapiszNexo_Click(object sender, EventArgs e)
        {
            // The document price setting is stored per nexo document type under "nexo_" plus the
            // type. With no type chosen, nothing is written.
            if (cbTypNexo.Text != "") do_ustawien("nexo_" + cbTypNexo.Text, cbCenaDokNexo.Text);
        }

        private void cbTypNexo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the stored value for the newly chosen type, or an empty text if none was
            // saved.
            cbCenaDokNexo.Text = z_ustawien("nexo_" + cbTypNexo.Text);
        }

        private void textBox7_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through. Pasted text is not
            // filtered here.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void textBox8_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password field runs the same login as the button.
            if (e.KeyChar == (char)Keys.Enter) button6_Click(sender, e);
        }

        private void textBox10_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) tbHasloOperator.Focus();
        }

        private void BazaTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) textBox8.Focus();
        }
    }
}
