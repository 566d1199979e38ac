/*
 * Picks a contractor from a list. The constructor taking a flag builds the list and its header and
 * footer, and the parameterless one only creates the controls. Selecting a row stores its pid and
 * closes the form. The plus button downloads contractors through a WiFi form, unless disabled in
 * the options, and then refreshes the list. The back arrow, Escape and a scanner esc all leave
 * through Back.
 */
using System;
using System.Windows.Forms;
using static Grid.ListEngine;

namespace raldanex
{
    public partial class Kontrahenci : Form
    {
        /// <summary>
        /// Wybrany kontrahent.
        /// </summary>
        public Int32 pid;
        /// <summary>
        /// Becomes true only at the end of the flag constructor.
        /// </summary>
        public Boolean ok = false;
        public Kontrahenci()
        {
            InitializeComponent();
        }

        public Kontrahenci(bool b)
        {
            system.ClearMessages(this);
            InitializeComponent();
            system.ScaleUp(false, this);
            Grid.multilangwich.LoadLabels(this);
            // Init returns the list that replaces the designer field. Total is the callback that
            // updates the item count.
            lista = lista.Init(false, new raldanex.Listy.itemKontrahent(true), Total, this, false);

            // The hidden labels lbKontrahenci and etPozycji only supply their loaded text to the
            // list header and footer.
            lista.Header1.PngLeft = raldanex.Properties.Resources.left;
            lista.Header1.PngLeftEvent = new EventHandler(Back);
            lista.Header1.BigCenter1 = lbKontrahenci.Text;

            lista.Footer.PngLeft = Properties.Resources.maly_plus;
            lista.Footer.Mid_1_1 = etPozycji.Text;
            lista.Footer.PngLeftEvent = new EventHandler(Plus);

            lista.engine.SelectedItem = new DSelectedItem(Selected);
            Laser.EnableLaser(null, 0, true);

            ok = true;
        }

        private void Back(object sender, EventArgs e)
        {
            // The list is stopped before closing, both here and in Selected.
            lista.Stop();
            Close();
        }

        private void Plus(object sender, EventArgs e)
        {
            if (Opcje.o.niePoberzKontrahentow)
            {
                MessageBox.Show("Pobieranie kontrahentów wyłaczone w Opcje/Towary");
                return;
            }
            // ShowDialog blocks until the download form closes. After that, messages are cleared
            // and the list reloads from item 0.
            WiFi f = new WiFi(Komunikacja.RodzajDokumentu.TylkoKontrahenciWczytanie);
            f.ShowDialog();
            system.ClearMessages(this);
            lista.engine.RefreshAndGo(0);
        }

        /// <summary>
        /// Kliknięcie w wiersz bazy danych.
        /// </summary>
        private void Selected(int pid, WhoSeleckted whoSelected, string ean)
        {
            this.pid = pid;
            lista.Stop();
            Close();
        }

        void Total(int totalItems, int selectedItem)
        {
            // With nothing selected only the total shows, such as "25". With the third of 25
            // selected it shows "3/25".
            if (selectedItem == 0)
            {
                lista.Footer.Mid_1_2 = totalItems.ToString();
            }
            else
            {
                lista.Footer.Mid_1_2 = selectedItem + "/" + totalItems;
            }
        }

        private void Kontrahenci_KeyDown(object sender, KeyEventArgs e)
        {
            Laser.ScanerResult scanerResult = Laser.IfScanerReading(e.KeyValue, false);
            if (e.KeyCode == Keys.Escape || scanerResult == Laser.ScanerResult.esc)
            {
                Back(null, null);
            }
        }
    }
}
