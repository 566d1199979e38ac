/*
 * Handles the settings window. Supported controls are collected recursively from a tab and saved
 * in the ustawienia table, then read back on load, keyed by control name except for the names
 * mapped in klucze. On load it fills the combo lists, printers, languages and local IPv4 addresses
 * before restoring the saved values. It then applies the server's own port, timeout and addresses
 * and refreshes the dependent enabled states. Apply buttons save one tab and make the main window
 * re-read its settings through z_ustawien. Server buttons store serwerWlaczony and start or stop
 * the server. The extra-fields tab also writes konfig rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Import_eksport;
using ServerWiFi.Properties;

namespace ServerWiFi
{
    /// <summary>
    /// Okno ustawień: każda zakładka zapisuje wartości swoich kontrolek w tabeli ustawienia
    /// (klucz: nazwa kontrolki, poza kluczami czytanymi przez inne klasy pod własną nazwą)
    /// </summary>
    public partial class Ustawienia
    {
        private Button button1, button2, ButtonStopServer, ButtonStartServer, ButtonEndApp, buttonUstDomyslne, ButtonSaveConfig, button10;
        private Button button9, button8, button15, button16, button14, button17, button18, button19;
        private Button button20, button6, button7, button11, button13, button12, button3, butOk;
        private Button button5, butAnuluj, button4, btCancelOtherSettings, btApplyOtherSettings, btZapiszNexo;
        private TabControl tabPage, tabControl2;
        private TabPage trybp, UstSerwera, tabPage1, tpImport, tpDodatkowe, podglads, tbDrukarki, logowanie;
        private TabPage tabPodstawowe, tabZaawansowane, tpOtherSettings;
        private GroupBox groupBox1, groupBox3, groupBox2, groupBox8, groupBox7, groupBoxTXT, groupBox9, groupBox12;
        private GroupBox gbImportCena, gbImportNaglowek, gbImportZawartosc, groupBox14, groupBox13, groupBox5, gbNexo, gbSubiektKontrolki;
        private GroupBox groupBox10, groupBox4, optima_konfig, groupBox11;
        private Label label1, label54, label53, label13, label4, label5, label6, label37;
        private Label label38, label39, label27, label28, label26, label25, label24, label23;
        private Label label34, label36, label33, lbPole3, lbPole2, lbPole1, lbImportSeparator, lbImportNazwaElementu;
        private Label lbImportNazwaSekcji, label32, label31, label30, label29, label52, label51, label35;
        private Label label50, label49, label48, label47, label46, label45, label44, label43;
        private Label label42, label41, label40, label3, label2, label58, label55, label19;
        private Label label18, label20, label56, lbInfo, lbPodmiot, label21, label22, label14;
        private Label label15, label16, label17, label567, label12, label10, label7, label8;
        private Label label9, lbModuly, label11, lbLanguage;
        private CheckBox checkBox1, cbWielePlikow, cbKody, cbUsunKompletacje, cbAutoDokumenty, cbKodJakPustyEan, cbTylkoZEan, cbWyslijCene;
        private CheckBox cbNieOtwierajDok, cbZap1, cbAutentykacja, zapamCheck, cbZdejmujStanyPonizejZera, cbKBP, cbKB, cbHAP;
        private CheckBox cbHA, checkBox2;
        private RadioButton radioButton2, radioButton1, radioButton6, radioButton5, rbHermesSQL, radioButton4, radioButton3, radioButton8;
        private RadioButton radioButton7, rbImportDefined, rbImportMause, rbImportEdi, rbImportTxt, radioButton10, radioButton9;
        private ListBox listBox2, listBoxUst;
        private TextBox textBox2, textBox1, textBox12, tbImportFile, tbImportPath, tbImportNaglowekElement, tbImportNaglowekSekcja, tbImportPole3Element;
        private TextBox tbImportPole2Element, tbImportPole1Element, tbImportPole3Sekcja, tbImportPole2Sekcja, tbImportCenaElement, tbImportIloscElement, tbImportNazwaElement, tbImportEanElement;
        private TextBox tbImportCenaSekcja, tbImportIloscSekcja, tbImportNazwaSekcja, tbImportEanSekcja, tbImportPole1Sekcja, tbPole3, tbPole2, tbPole1;
        private TextBox tbSufix, tbSygnatura, textBox8, BazaTextBox, tbHasloUzytkownik, tbUzytkownik, tbHasloOperator, textBox10;
        private TextBox textBox11, textBox13, textBox14, textBox3, textBox4, textBox5, textBox7, textBox6;
        private ComboBox comboKol8, comboKol7, comboKol6, comboKol5, comboKol4, comboSep, comboKol3, comboKol2;
        private ComboBox comboKol1, cbImportPole3, cbImportPole2, cbImportPole1, cbImportSeparator, cbImportCena, cbImportIlosc, cbImportNazwa;
        private ComboBox cbImportEan, cbWymiary, cbNazwaDrukarki, cbCenaDokNexo, cbTypNexo, cbUzytkownik, cbUzytkownik2, cbLanguage;
        private NumericUpDown tbP2Wagi2, tbP1Wagi2, tbP2Wagi1, tbP1Wagi1, tbP2Kodu, tbPrecyzjaIlosci;
        private Panel subiektPanel, optimaPanel, panel1;
        private RichTextBox richTextBox2, richTextBox1;
        private FolderBrowserDialog folderBrowserDialog1;

        /// <summary>
        /// Controls whose values other classes read under a fixed key. For example, cbWymiary is
        /// stored as wymiaryEtykiety, which is the key RawPrinterHelper reads for the label size.
        /// </summary>
        static readonly Dictionary<string, string> klucze = new Dictionary<string, string>
        {
            { "textBox1", "port" }, { "textBox2", "timeout" }, { "cbNazwaDrukarki", "nazwaDrukarki" },
            { "cbWymiary", "wymiaryEtykiety" }, { "cbNieOtwierajDok", "niePokazujDok" }
        };

        public Ustawienia()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reading uses DB's static helper, while writing below opens and closes its own connection
        /// for each value.
        /// </summary>
        public string z_ustawien(string nazwa)
        {
            return DB.z_ustawien(nazwa);
        }

        public void do_ustawien(string nazwa, string wartosc)
        {
            DB baza = new DB();
            // If the database cannot be opened, the value is silently not saved.
            if (!baza.OpenDB()) return;
            baza.update_ustaw(nazwa, wartosc);
            baza.CloseDB();
        }

        static string Klucz(Control c)
        {
            string k;
            // Unmapped controls are keyed by Name, so renaming a control in the designer leaves
            // its saved value unused.
            return klucze.TryGetValue(c.Name, out k) ? k : c.Name;
        }

        static IEnumerable<Control> Kontrolki(Control parent)
        {
            // Supported controls are returned without looking inside them. Any other control, such
            // as a panel, group box or tab page, is searched recursively.
            foreach (Control c in parent.Controls)
            {
                // Pole liczbowe ma w sobie pole tekstowe bez nazwy: swoją wartość zapisuje samo
                if (c is CheckBox || c is RadioButton || c is TextBox || c is ComboBox || c is NumericUpDown) yield return c;
                else foreach (Control d in Kontrolki(c)) yield return d;
            }
        }

        /// <summary>
        /// Tekst kontrolki do zapisu; pole liczbowe w swoich granicach, jak przy odczycie (Mono zostawia
        /// w nim wpisany tekst, także spoza Minimum/Maximum, i nie przelicza Value po pierwszym znaku)
        /// </summary>
        static string Tekst(Control c)
        {
            NumericUpDown n = c as NumericUpDown;
            decimal d;
            // Example: with Minimum 0 and Maximum 4, the text "7" is saved as "4". Text that does
            // not parse as a decimal is saved unchanged.
            return n != null && decimal.TryParse(n.Text, out d) ? WGranicach(n, d).ToString() : c.Text;
        }

        /// <summary>
        /// Liczba w granicach pola liczbowego (Minimum..Maximum)
        /// </summary>
        static decimal WGranicach(NumericUpDown n, decimal d)
        {
            // Clamps from both sides: for 0..4, the value -2 gives 0 and 9 gives 4.
            return Math.Max(n.Minimum, Math.Min(n.Maximum, d));
        }

        /// <summary>
        /// Zapis wartości kontrolek zakładki
        /// </summary>
        void Zapisz(Control parent)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            // Check boxes and radio buttons are stored as bool.ToString ("True" or "False"), which
            // matches the "True" comparison in Wczytaj.
            foreach (Control c in Kontrolki(parent))
                baza.update_ustaw(Klucz(c), c is CheckBox ? ((CheckBox)c).Checked.ToString() : c is RadioButton ? ((RadioButton)c).Checked.ToString() : Tekst(c));
            baza.CloseDB();
        }

        /// <summary>
        /// Odczyt wartości kontrolek zakładki (brak wartości: zostaje wartość z projektu okna)
        /// </summary>
        void Wczytaj(Control parent)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            foreach (Control c in Kontrolki(parent))
            {
                string s = baza.GetUstawStr(Klucz(c));
                // An empty stored value is skipped, so a setting saved as empty text cannot clear
                // a field that has a designer default.
                if (string.IsNullOrEmpty(s)) continue;
                decimal d;
                // Any stored text other than "True" unchecks the control.
                if (c is CheckBox) ((CheckBox)c).Checked = s == "True";
                else if (c is RadioButton) ((RadioButton)c).Checked = s == "True";
                else if (c is NumericUpDown && decimal.TryParse(s, out d)) ((NumericUpDown)c).Value = WGranicach((NumericUpDown)c, d);
                else if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    // A DropDownList combo can select only listed items, so an unknown stored
                    // value, for example a printer that is no longer installed, is added first.
                    if (!((ComboBox)c).Items.Contains(s)) ((ComboBox)c).Items.Add(s);
                    ((ComboBox)c).SelectedItem = s;
                }
                else c.Text = s;
            }
            baza.CloseDB();
        }

        void Zastosuj(TabPage tab)
        {
            Zapisz(tab);
            // Without the main window the values are only stored. With it, the running server
            // reloads them at once.
            if (WiFiServer.Main != null) WiFiServer.Main.z_ustawien();
            MessageBox.Show(TextDictionary.GetText("new_settings_saved"), Resources.Title);
        }

        private void Ustawienia_Load(object sender, EventArgs e)
        {
            // The lists are filled before Wczytaj runs, so restored selections in DropDownList
            // combos find their items.
            foreach (ComboBox c in new[] { comboKol1, comboKol2, comboKol3, comboKol4, comboKol5, comboKol6, comboKol7, comboKol8 })
                c.Items.AddRange(IE.Kolumny);
            comboSep.Items.AddRange(IE.Separatory);
            foreach (string p in PrinterSettings.InstalledPrinters) cbNazwaDrukarki.Items.Add(p);
            Dictionary<string, string> jezyki = TextDictionary.GetDictionaryFiles();
            if (jezyki != null) cbLanguage.Items.AddRange(jezyki.Keys.ToArray());
            cbLanguage.Text = TextDictionary.GetCurrentLanguage();
            listBox2.SelectionMode = SelectionMode.MultiSimple;
            // Loopback comes first, followed by the host's IPv4 addresses, with duplicates
            // removed.
            foreach (IPAddress a in new[] { IPAddress.Loopback }.Concat(Dns.GetHostAddresses(Dns.GetHostName()).Where(a => a.AddressFamily == AddressFamily.InterNetwork)).Distinct())
                listBox2.Items.Add(a.ToString());
            Wczytaj(this);
            int port, timeout;
            string[] adresy;
            // The server's own values replace whatever Wczytaj put into textBox1 and textBox2.
            // Each stored address is added if missing and selected.
            WiFiServer.UstawieniaSerwera(out port, out timeout, out adresy);
            textBox1.Text = port.ToString();
            textBox2.Text = timeout.ToString();
            foreach (string a in adresy)
            {
                if (!listBox2.Items.Contains(a)) listBox2.Items.Add(a);
                listBox2.SelectedItems.Add(a);
            }
            DB baza = new DB();
            baza.OpenDB();
            // These replace the tbPole values that Wczytaj read from ustawienia with the konfig
            // values that button18 writes.
            tbPole1.Text = baza.GetKonfigStr("pole1");
            tbPole2.Text = baza.GetKonfigStr("pole2");
            tbPole3.Text = baza.GetKonfigStr("pole3");
            baza.CloseDB();
            // The enabled and visible states depend on the restored radio buttons, so the
            // dependent handlers run once here. They ignore sender and e, so null is enough.
            radioButton1_CheckedChanged_1(null, null);
            radioButton3_Click(null, null);
            radioButton5_Click(null, null);
            rbImportTxt_CheckedChanged(null, null);
            // Logowanie do programu magazynowego wybranego w ustawieniach (gm)
            optimaPanel.Visible = WiFiServer.optima;
            subiektPanel.Visible = !WiFiServer.optima;
            // The nexo settings group is shown only when the main window's GM object is a NexoGM.
            gbNexo.Visible = WiFiServer.Main != null && WiFiServer.Main.gm is NexoGM;
            PokazStan();
        }

        /// <summary>
        /// Stan serwera i ostatnie komunikaty (zakładki serwera i podglądu)
        /// </summary>
        void PokazStan()
        {
            // Without a main window the server is shown as stopped and only Start is enabled.
            bool dziala = WiFiServer.Main != null && WiFiServer.Main.ServerRunning;
            label13.Text = label2.Text = dziala ? "Serwer włączony" : "Serwer wyłączony";
            label53.Text = Dns.GetHostName();
            label54.Text = "Port: " + textBox1.Text;
            ButtonStartServer.Enabled = !dziala;
            ButtonStopServer.Enabled = dziala;
            listBoxUst.Items.Clear();
            // The log is read with FileShare.ReadWrite, so the server can keep writing to it.
            string log = Path.Combine(DB.GetDBDir(), "ServerWiFi.log");
            // A missing or locked log file raises an IOException, which leaves the list empty.
            try
            {
                // Newest entries first: the text is split on line breaks, empty lines are dropped,
                // the order is reversed and the first 200 are kept.
                using (FileStream fs = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs))
                    listBoxUst.Items.AddRange(Enumerable.Reverse(sr.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)).Take(200).ToArray());
            }
            catch (IOException) { }
        }

        private void Ustawienia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs the child controls' validation. The result is ignored and closing is never
            // cancelled.
            ValidateChildren();
        }

        private void Ustawienia_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The main window re-reads its settings on close too, so values written by immediate
            // handlers reach it even without Apply.
            if (WiFiServer.Main != null) WiFiServer.Main.z_ustawien();
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The status is refreshed only when switching to the server tab or the preview tab.
            if (e.TabPage == podglads || e.TabPage == UstSerwera) PokazStan();
        }

        #region Tryb pracy
        private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
        {
            // Nadpisywanie bazy dotyczy trybu jednobazowego, nazwy baz - wielobazowego
            checkBox1.Enabled = !radioButton1.Checked;
            label1.Visible = radioButton1.Checked;
        }

        private void button2_Click(object sender, EventArgs e) { Zastosuj(trybp); }
        private void button1_Click(object sender, EventArgs e) { Close(); }
        #endregion

        #region Serwer
        private void ButtonStartServer_Click(object sender, EventArgs e)
        {
            // The choice is stored even when there is no main window to start.
            do_ustawien("serwerWlaczony", "True");
            if (WiFiServer.Main != null) WiFiServer.Main.StartServer();
            PokazStan();
        }

        private void ButtonStopServer_Click(object sender, EventArgs e)
        {
            do_ustawien("serwerWlaczony", "False");
            if (WiFiServer.Main != null) WiFiServer.Main.StopServer();
            PokazStan();
        }

        private void ButtonSaveConfig_Click(object sender, EventArgs e)
        {
            // The Leave handlers run first so that invalid values are replaced by defaults before
            // saving, for example port 70000 becomes DomyslnyPort.
            textBox1_Leave(null, null);
            textBox2_Leave(null, null);
            do_ustawien("port", textBox1.Text);
            do_ustawien("timeout", textBox2.Text);
            // The selected addresses are stored as one string joined with ';'.
            do_ustawien("adresyIP", string.Join(";", listBox2.SelectedItems.Cast<string>()));
            // Nowe ustawienia działają po ponownym włączeniu serwera
            if (WiFiServer.Main != null && WiFiServer.Main.ServerRunning)
            {
                WiFiServer.Main.StopServer();
                WiFiServer.Main.StartServer();
            }
            MessageBox.Show(TextDictionary.GetText("new_settings_saved"), Resources.Title);
            PokazStan();
        }

        private void buttonUstDomyslne_Click(object sender, EventArgs e)
        {
            // Only fills the fields. Nothing is stored until ButtonSaveConfig is pressed.
            textBox1.Text = WiFiServer.DomyslnyPort.ToString();
            textBox2.Text = WiFiServer.DomyslnyTimeout.ToString();
            listBox2.ClearSelected();
            listBox2.SelectedItems.Add(IPAddress.Loopback.ToString());
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {
            int port;
            // Accepts only 1..65535. Empty text, 0 or 70000 are replaced by the default port.
            if (!int.TryParse(textBox1.Text, out port) || port < 1 || port > 65535) textBox1.Text = WiFiServer.DomyslnyPort.ToString();
        }

        private void textBox2_Leave(object sender, EventArgs e)
        {
            int t;
            // The timeout must be at least 1. There is no upper bound.
            if (!int.TryParse(textBox2.Text, out t) || t < 1) textBox2.Text = WiFiServer.DomyslnyTimeout.ToString();
        }
        #endregion

        #region Eksport
        private void radioButton3_Click(object sender, EventArgs e)
        {
            // The TXT options are enabled for radioButton3 or rbHermesSQL. groupBox9 is enabled
            // only for radioButton4.
            groupBoxTXT.Enabled = radioButton3.Checked || rbHermesSQL.Checked;
            groupBox9.Enabled = radioButton4.Checked;
        }

        private void rbHermesSQL_CheckedChanged(object sender, EventArgs e)
        {
            // Hermes SQL uses the same enabling rule as the other export types.
            radioButton3_Click(sender, e);
        }

        private void radioButton5_Click(object sender, EventArgs e)
        {
            // The folder field and its browse button are usable only with radioButton6.
            textBox12.Enabled = button8.Enabled = radioButton6.Checked;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textBox12.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) textBox12.Text = folderBrowserDialog1.SelectedPath;
        }

        private void textBox12_Leave(object sender, EventArgs e)
        {
            // This only warns. The text is kept and can still be saved.
            if (textBox12.Text != "" && !Directory.Exists(textBox12.Text))
                MessageBox.Show(TextDictionary.GetText("error_no_such_directory"), Resources.Title);
        }

        private void button9_Click(object sender, EventArgs e) { Zastosuj(tabPage1); }
        private void button10_Click(object sender, EventArgs e) { Close(); }
        #endregion

        #region Import
        private void rbImportTxt_CheckedChanged(object sender, EventArgs e)
        {
            // TXT: kolumny i separator; EDI: sekcje i elementy
            foreach (Control c in gbImportZawartosc.Controls)
                if (c is ComboBox) c.Enabled = rbImportTxt.Checked;
                else if (c is TextBox) c.Enabled = !rbImportTxt.Checked;
            // The header section applies only when the import is not TXT.
            gbImportNaglowek.Enabled = !rbImportTxt.Checked;
        }

        private void button14_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = tbImportPath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK) tbImportPath.Text = folderBrowserDialog1.SelectedPath;
        }

        private void button16_Click(object sender, EventArgs e) { Zastosuj(tpImport); }
        private void button15_Click(object sender, EventArgs e) { Close(); }
        #endregion

        #region Dodatkowe
        private void cbAutoDokumenty_CheckedChanged(object sender, EventArgs e)
        {
            // These checkboxes change the running server at once. The stored value follows on
            // Apply.
            if (WiFiServer.Main != null) WiFiServer.Main.autoDokumenty = cbAutoDokumenty.Checked;
        }

        private void cbUsunKompletacje_CheckedChanged(object sender, EventArgs e)
        {
            if (WiFiServer.Main != null) WiFiServer.Main.usunKompletacje = cbUsunKompletacje.Checked;
        }

        private void cbKodJakPustyEan_CheckedChanged(object sender, EventArgs e)
        {
            if (WiFiServer.Main != null) WiFiServer.Main.kod_jak_pusty_ean = cbKodJakPustyEan.Checked;
        }

        private void cbTylkoZEan_CheckedChanged(object sender, EventArgs e)
        {
            if (WiFiServer.Main != null) WiFiServer.Main.tylko_z_ean = cbTylkoZEan.Checked;
        }

        private void button18_Click(object sender, EventArgs e)
        {
            // Nazwy pól dodatkowych, kody wagowe i precyzja ilości idą do kolektorów (konfig fromServer)
            DB baza = new DB();
            baza.OpenDB();
            // The two arrays are matched by index: control i writes option i. Adding or reordering
            // one array requires the same change in the other.
            Control[] pola = { tbPole1, tbPole2, tbPole3, tbSygnatura, tbP2Kodu, tbP1Wagi1, tbP2Wagi1, tbP1Wagi2, tbP2Wagi2, tbSufix, tbPrecyzjaIlosci };
            string[] opcje = { "pole1", "pole2", "pole3", "sygnatura", "p2Kodu", "p1Wagi1", "p2Wagi1", "p1Wagi2", "p2Wagi2", "sufix", "ilePoPrzec" };
            for (int i = 0; i < pola.Length; i++)
            {
                // Zmiana istniejącej opcji, a gdy jej nie ma: nowa
                foreach (string sql in new[] { "UPDATE konfig SET wartosc = @wartosc WHERE opcja = @opcja", "INSERT INTO konfig (opcja, wartosc, typ) VALUES (@opcja, @wartosc, 'fromServer')" })
                    using (System.Data.SqlServerCe.SqlCeCommand cmd = new System.Data.SqlServerCe.SqlCeCommand(sql, baza.GetConnection()))
                    {
                        cmd.Parameters.AddWithValue("@opcja", opcje[i]);
                        // The first three values, the field names, are cut to 8 characters, so
                        // "Producent1" is stored as "Producen". The rest go through Tekst, so
                        // numeric boxes are clamped.
                        cmd.Parameters.AddWithValue("@wartosc", i < 3 && pola[i].Text.Length > 8 ? pola[i].Text.Substring(0, 8) : Tekst(pola[i]));
                        // UPDATE runs first, and a positive row count breaks out before INSERT.
                        // Only a missing option is inserted, with typ 'fromServer'.
                        if (cmd.ExecuteNonQuery() > 0) break;
                    }
            }
            baza.CloseDB();
            // The same tab is then also saved to ustawienia by control name, and the main window
            // reloads it.
            Zastosuj(tpDodatkowe);
        }

        private void button17_Click(object sender, EventArgs e) { Close(); }
        #endregion

        #region Drukarki, język
        private void button20_Click(object sender, EventArgs e) { Zastosuj(tbDrukarki); }
        private void button19_Click(object sender, EventArgs e) { Close(); }

        private void btApplyOtherSettings_Click(object sender, EventArgs e)
        {
            // The language is only stored here. Texts already shown are not re-translated, which
            // is why the message asks for a restart.
            TextDictionary.SetCurrentLanguage(cbLanguage.Text);
            MessageBox.Show(TextDictionary.GetText("new_settings_save_please_restart"), Resources.Title);
        }

        private void btCancelOtherSettings_Click(object sender, EventArgs e) { Close(); }
        #endregion
    }
}
