/*
 * Edits the scanning options. The constructor loads the shared Opcje.o values into two checkbox
 * images and the quantity box. Back or Escape copies them back into Opcje.o, persists each with
 * SaveOption, then closes. The next arrow opens Skanowanie2 modally without saving first.
 */
using Grid;
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace raldanex
{
  public partial class Skanowanie1 : Form
  {
    public Skanowanie1()
    {
      InitializeComponent();

      system.ScaleUp(true, this);
      system.MakeColor(this);
      multilangwich.LoadLabels(this);

      cbSzybkieSkan.SetCheckBox(Opcje.o.szybkie);
      cbblokujEan.SetCheckBox(Opcje.o.blokujEan);

      tbIlosc.Text = Opcje.o.ilosc.ToString();
      system.FormatDecimal(tbIlosc);
      tbIlosc.Focus();
    }

    private void Save()
    {
      Opcje.o.blokujEan = cbblokujEan.GetCheckBoxState();
      Opcje.o.szybkie = cbSzybkieSkan.GetCheckBoxState();
      Opcje.o.ilosc = Convert.ToDecimal(tbIlosc.Text);

      Opcje.SaveOption(Opcje.o.blokujEan, "blokujEan");
      Opcje.SaveOption(Opcje.o.szybkie, "szybkie");
      Opcje.SaveOption(Opcje.o.ilosc, "ilosc");
    }

    private void pcBack_Click(object sender, EventArgs e)
    {
      system.FormatDecimal(tbIlosc);
      Save();
      Close();
    }

    /// <summary>
    /// Points the on-screen keyboard at the quantity box whenever it gains focus.
    /// </summary>
    private void tbEan_GotFocus(object sender, EventArgs e) { esKeyboard1.inputText = tbIlosc; }

    private void pcNext_Click(object sender, EventArgs e)
    {
      var f = new Skanowanie2();
      f.ShowDialog();
    }

    /// <summary>
    /// Escape runs the same path as the back arrow, so it saves too.
    /// </summary>
    private void Skanowanie1_KeyDown(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) pcBack_Click(null, null); }
  }
}
