/*
 * Settings screen for six scan options held in Opcje.o, each shown as a checkbox icon. The
 * constructor copies each option into its icon. Save copies the icons back and then persists each
 * value under its own key. Leaving by Back or Escape runs Save before the form closes.
 */
using System;
using System.Windows.Forms;

namespace raldanex
{
    public partial class Skanowanie3 : Form
    {
        public Skanowanie3()
        {
            InitializeComponent();

            system.ScaleUp(true, this);
            system.MakeColor(this);
            Grid.multilangwich.LoadLabels(this);

            this.cbWibrator.SetCheckBox(Opcje.o.wibrator);
            this.cbDzwiek.SetCheckBox(Opcje.o.dzwiek);
            this.cbWagowe.SetCheckBox(Opcje.o.wagowe);
            this.cbNoweBezNazwy.SetCheckBox(Opcje.o.noweBez);
            this.cbPole1Skan.SetCheckBox(Opcje.o.skanujPole1);
            this.cbNieSklejaj.SetCheckBox(Opcje.o.nieSklejaj);
        }

        /// <summary>
        /// All six fields are assigned before any SaveOption call, so the stored values match what
        /// the in-memory options now hold.
        /// </summary>
        private void Save()
        {
            Opcje.o.wibrator = this.cbWibrator.GetCheckBoxState();
            Opcje.o.dzwiek = this.cbDzwiek.GetCheckBoxState();
            Opcje.o.wagowe = this.cbWagowe.GetCheckBoxState();
            Opcje.o.noweBez = this.cbNoweBezNazwy.GetCheckBoxState();
            Opcje.o.skanujPole1 = this.cbPole1Skan.GetCheckBoxState();
            Opcje.o.nieSklejaj = this.cbNieSklejaj.GetCheckBoxState();
            
            
            Opcje.SaveOption(Opcje.o.wibrator, "wibrator");
            Opcje.SaveOption(Opcje.o.dzwiek, "dzwiek");
            Opcje.SaveOption(Opcje.o.wagowe, "wagowe");
            Opcje.SaveOption(Opcje.o.noweBez, "noweBez");
            Opcje.SaveOption(Opcje.o.skanujPole1, "skanujPole1");
            Opcje.SaveOption(Opcje.o.nieSklejaj, "nieSklejaj");  
        }

        private void pcBack_Click(object sender, EventArgs e)
        {
            Save();
            Close();
        }

        private void Skanowanie3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {  
                // Escape takes the Back path, so the options are saved either way.
                this.pcBack_Click(null, null);
            }
        }

        private void pcNext_Click_1(object sender, EventArgs e)
        {
            // Opens the next options screen modally. The changes on this form are not saved before
            // it opens, and this form stays open underneath.
            Skanowanie4 f = new Skanowanie4();
            f.ShowDialog();
        }
    }
}
