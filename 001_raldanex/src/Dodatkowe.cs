/*
 * Borderless form that collects two extra text values, typed on the built-in keyboard or scanned,
 * and reports the outcome through the save and end flags. Show1 prepares labels, keyboard and
 * scanner before showing the form; Enter, the back image and Escape each hide it again, setting
 * end and choosing save.
 */
using System;
using System.Windows.Forms;
using Grid;

namespace raldanex
{
    public partial class  Dodatkowe : Form
    {
        Grid.DB db = Grid.DB.db;

        public bool save = false;
        public bool end = false;

        public Dodatkowe()
        {
            
            InitializeComponent();
        }

        public Dodatkowe(bool nic)
        {
            
            // ClearMessages runs before InitializeComponent, then scaling, colouring and label
            // loading act on the built controls; the parameterless constructor skips all of these.
            system.ClearMessages(this);

            InitializeComponent();
            system.ScaleUp(false, this);
            system.MakeColor(this);

            multilangwich.LoadLabels(this);
        }

        public void GetEan(string ean)
        {
            // The scanned code goes only into the focused field; with neither field focused it is
            // dropped.
            Laser.CutEan(ref ean);
            if (tbPole2.Focused) tbPole2.Text = ean;
            if (tbPole3.Focused) tbPole3.Text = ean;
        }

        private void Enter()
        {
            save = true;
            end = true;

            Hide();
        }

        private void pcBack_Click_1(object sender, EventArgs e)
        {
            save = false;
            end = true;
            Hide();
        }

        public myTextBox Pole2
        {
            get { return tbPole2; }
            set { tbPole2 = value; }
        }

        public myTextBox Pole3
        {
            get { return tbPole3; }
            set { tbPole3 = value; }
        }

        private void tbPole2_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbPole2;
        }

        private void tbPole3_GotFocus(object sender, EventArgs e)
        {
            esKeyboard1.inputText = tbPole3;
        }

        public void Show1()
        {
            
            l2.Text = Opcje.o.pole2;
            l3.Text = Opcje.o.pole3;

            // The keyboard's Enter key calls Enter, which hides the form with save set to true.
            esKeyboard1.EnterPress = Enter;
            Laser.EnableLaser(this, 3, true);

            // Comma decimals become dot decimals, e.g. "-12,5" turns into "-12.5"; text with seven
            // integer digits or no comma stays unchanged.
            if(System.Text.RegularExpressions.Regex.IsMatch(tbPole2.Text,@"^[-]?[0-9]{1,6},[0-9]{1,5}$"))tbPole2.Text = tbPole2.Text.Replace(',','.');
            if(System.Text.RegularExpressions.Regex.IsMatch(tbPole3.Text,@"^[-]?[0-9]{1,6},[0-9]{1,5}$"))tbPole3.Text = tbPole3.Text.Replace(',','.');

            tbPole2.Focus();
            Show();
        }

        private void Dodatkowe_KeyDown(object sender, KeyEventArgs e)
        {
            var scaner = Laser.IfScanerReading(e.KeyValue, false);
            // Escape from the keyboard or an esc result from the scanner closes the form without
            // saving.
            if (e.KeyCode==Keys.Escape|| scaner == Laser.ScanerResult.esc)
            {
                pcBack_Click_1(null,null);
                return;
            }
        }
    }
}
