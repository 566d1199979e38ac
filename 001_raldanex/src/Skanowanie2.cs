/*
 * Options form for scanning: it loads blokujObce, kasujZero and prefiks from Opcje.o into two
 * check icons and a text box. On Back or Escape it writes them back to Opcje.o and saves each by
 * name before closing. Next opens Skanowanie3 modally without saving.
 */
namespace raldanex
{
	using System;
	using System.Windows.Forms;

	public partial class Skanowanie2 : System.Windows.Forms.Form
	{
		public Skanowanie2()
		{
			InitializeComponent();

			system.ScaleUp(true, this);
			system.MakeColor(this);

			Grid.multilangwich.LoadLabels(this);

			cbBlokuj.SetCheckBox(Opcje.o.blokujObce);
			cbKasujZero.SetCheckBox(Opcje.o.kasujZero);

			tbPrefix.Text = Opcje.o.prefiks;
			tbPrefix.Focus();

		}

		/// <summary>
		/// Updates Opcje.o first, then persists from those same fields.
		/// </summary>
		private void Save()
		{
			Opcje.o.blokujObce = cbBlokuj.GetCheckBoxState();
			Opcje.o.kasujZero = cbKasujZero.GetCheckBoxState();
			Opcje.o.prefiks = tbPrefix.Text;
			Opcje.SaveOption(Opcje.o.blokujObce, "blokujObce");
			Opcje.SaveOption(Opcje.o.kasujZero, "kasujZero");
			Opcje.SaveOption(Opcje.o.prefiks, "prefiks");
		}
		private void pcBack_Click(object sender, EventArgs e)
		{
			Save();
			this.Close();
		}

		/// <summary>
		/// Points the on-screen keyboard at the prefix box so its keys type there.
		/// </summary>
		private void tbEan_GotFocus(object sender, EventArgs e)
		{
			esKeyboard1.inputText = tbPrefix;
		}

		private void pcNext_Click(object sender, EventArgs e)
		{
			Skanowanie3 w = new Skanowanie3();
			w.ShowDialog();
		}

		private void Skanowanie2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				pcBack_Click(null, null);
			}
		}
	}
}
