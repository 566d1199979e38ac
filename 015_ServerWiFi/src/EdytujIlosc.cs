/*
 * Dialog for changing the quantity of one document line. The caller sets pid, ilosc and the screen
 * position x and y before showing it. Load moves the form and preloads the value. OK writes the
 * new value to that poz_dok row over its own connection and then copies it into ilosc, so the
 * caller can read it back.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace ServerWiFi
{
    /// <summary>
    /// Edycja ilości pozycji dokumentu (poz_dok)
    /// </summary>
    public class EdytujIlosc : Form
    {
        public int pid;
        public decimal ilosc;
        public int x, y;
        /// <summary>
        /// Three decimals within ±1,000,000,000; setting Value outside that range throws.
        /// </summary>
        NumericUpDown nudIlosc = new NumericUpDown { Left = 10, Top = 10, Width = 150, DecimalPlaces = 3, Maximum = 1000000000, Minimum = -1000000000 };
        Button btOk = new Button { Left = 10, Top = 45, Width = 70, Text = "OK", DialogResult = DialogResult.OK };
        Button btAnuluj = new Button { Left = 90, Top = 45, Width = 70, Text = "Anuluj", DialogResult = DialogResult.Cancel };

        public EdytujIlosc()
        {
            Text = "Ilość";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(175, 80);
            MaximizeBox = MinimizeBox = false;
            Controls.AddRange(new Control[] { nudIlosc, btOk, btAnuluj });
            AcceptButton = btOk;
            CancelButton = btAnuluj;
            // Selecting all the text lets the first keystroke replace the old quantity.
            Load += delegate { Location = new Point(x, y); nudIlosc.Value = ilosc; nudIlosc.Select(0, nudIlosc.Text.Length); };
            btOk.Click += btOk_Click;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            DB baza = new DB();
            SqlCeConnection conn;
            // If the database cannot be opened nothing is written and ilosc keeps its old value,
            // yet the button's DialogResult still closes the dialog with OK.
            if (!baza.OpenDB(out conn)) return;
            using (SqlCeCommand cmd = new SqlCeCommand("UPDATE poz_dok SET ilosc = @ilosc WHERE pid = @pid", conn))
            {
                cmd.Parameters.AddWithValue("@ilosc", nudIlosc.Value);
                cmd.Parameters.AddWithValue("@pid", pid);
                cmd.ExecuteNonQuery();
            }
            baza.CloseDB();
            // Updated only after the write, so ilosc matches the stored quantity.
            ilosc = nudIlosc.Value;
        }
    }
}
