/*
 * Holds part of the server's main form: event handlers that send picking documents to a chosen
 * target (the gm adapter, Optima or a code export through IE), print product labels as raw strings
 * to a printer named in the settings, copy the active database file, edit a position's quantity
 * and manage a bin of documents. Most database work opens a connection, runs its commands and
 * closes it in the same handler, either through a local DB instance or through the shared DB.db.
 * The bin's mark column and its header checkbox share the check_click2 flag, so one checkbox click
 * does not reset the others. A timer creates documents automatically and passes fully picked
 * documents on to gm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.SQLite;
using System.Data;
using System.Drawing;
using ServerWiFi.Properties;
using System.Net.Sockets;
using Import_eksport;


namespace ServerWiFi
{
    /// <summary>
    /// Klasa obsługi programu serwera WiFi
    /// </summary>
    public partial class WiFiServer : Form
    {
        /// <summary>
        /// Definicja formatowania komórki nagłówka kompletacji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgHeaderKompl_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cell formatting for the picking header grid is handled entirely by queryDB.docItems,
            // which gets the grid and the event arguments.
            queryDB.docItems(dgHeaderKompl, e);
        }
        /// <summary>
        /// Wysłanie dokumentu kompletacji przy użyciu zaznaczonego w nagłówku dokumentu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btWyslijKompl_Click(object sender, EventArgs e)
        {
            // When gm exists but is not logged in or does not create documents, control falls
            // through to the Optima and export paths below.
            if (gm != null)
            {
                // With gm logged in and creating documents, the handler returns after the gm
                // attempt; an error of DokKom is shown. The Optima and file export paths are not
                // tried.
                if (gm_zalogowany && gm.tworzenieDokumentow)
                {
                    try
                    {
                        // The document id comes from the dok_pid cell of the current header row. A
                        // missing current row or a bad value throws and ends up in the message box
                        // below.
                        gm.DokKom(Convert.ToInt32(dgHeaderKompl.CurrentRow.Cells["dok_pid"].Value));
                        queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl,cbKomplAll);
                        odswiez_nowe();
                    }
                    catch (Exception ex)
                    { MessageBox.Show(ex.Message, Resources.Title); }
                    return;//ma byc return, gdy jest gm                   
                }
            }
            // Optima is called directly only when the export DLL option is off. With that option
            // on, the file export in the else branch is used instead.
            if (optima && !optima_exp_dll)
            {
                try
                {
                    // The cell value is cast straight to int, so dok_pid must hold a boxed int
                    // here. The gm path above uses Convert instead.
                    Optima.Kompletacja((int)dgHeaderKompl.CurrentRow.Cells["dok_pid"].Value, dgHeaderKompl.CurrentRow.Cells["clNazwa"].Value.ToString(), false);
                    queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, dgItemsKompl,cbKomplAll);
                }
                catch
                {                    
                    // Any failure of the Optima call is handled the same way: the configuration
                    // file is written, a message is shown and the program closes without asking,
                    // so nothing after this point runs.
                    makeConfigFile();
                    MessageBox.Show(TextDictionary.GetText("server_has_been_adjusted_to_optima"), Resources.Title);
                    CloseProgramWithoutAsk();
                }
            }
            else
                if(dgHeaderKompl.RowCount > 0)
                {
                    // The export path runs only when the header grid has rows, because it reads
                    // CurrentRow.
                    IE.makeKody(dgHeaderKompl.CurrentRow.Cells["dok_pid"].Value.ToString(), false);                    
                    odswiez_nowe();
                    // With Driver set, the form closes after the export. Otherwise, when the
                    // export DLL option is on, the user is told to load the document in Optima.
                    if (Driver)
                    {
                        this.Close();                        
                    }
                    else
                        if(optima_exp_dll)                            
                            MessageBox.Show(TextDictionary.GetText("load_document_in_optima"));
                }
            
        }

        /// <summary>
        /// Draws a 2-pixel highlight border around every selected row after the row has been
        /// painted.
        /// </summary>
        private void dgHeaderKompl_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView w = (DataGridView)sender;
            if (w.Rows[e.RowIndex].Selected)
            {
                Rectangle rect = w.GetRowDisplayRectangle(e.RowIndex, false);
                // The rectangle is shrunk by one pixel so the right and bottom edges stay inside
                // the row. For example, a 300x22 row gets its border drawn in a 299x21 rectangle.
                Rectangle rect2 = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                ControlPaint.DrawBorder(e.Graphics, rect2, SystemColors.Highlight, 2, ButtonBorderStyle.Solid, SystemColors.Highlight, 2, ButtonBorderStyle.Solid, SystemColors.Highlight, 2, ButtonBorderStyle.Solid, SystemColors.Highlight, 2, ButtonBorderStyle.Solid);
            }
        }

        #region Obsługa Bazy Produktów
        /// <summary>
        /// Marks or clears the checkbox column of the product bases grid from its header checkbox.
        /// Calling it with a null sender clears every allowed row, whatever the checkbox state.
        /// </summary>
        private void cbCheckBazy_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box on an empty grid is undone at once. Setting Checked to false raises
            // this handler again, and it then loops over zero rows.
            if (dgBazy.Rows.Count == 0 && cbCheckBazy.Checked)
                cbCheckBazy.Checked = false;
            else
            {
                for (int i = 0; i < dgBazy.Rows.Count; i++)
                {
                    // Bases for which DelAllowed returns false keep their current mark.
                    if (!DelAllowed((int)dgBazy["id_baz", i].Value))
                        continue;

                    if (sender == null)
                    {
                        dgBazy["clCheckBazy", i].Value = false;
                    }
                    else
                    {
                        if (cbCheckBazy.Checked)
                        {
                            dgBazy["clCheckBazy", i].Value = true;
                        }
                        else
                        {
                            dgBazy["clCheckBazy", i].Value = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does the same as the bases handler for the new products grid, but every row is changed
        /// and no row is exempt.
        /// </summary>
        private void cbCheckNowe_CheckedChanged(object sender, EventArgs e)
        {
            if (dgNowe.Rows.Count == 0 && cbCheckNowe.Checked)
                cbCheckNowe.Checked = false;
            else
            {
                for (int i = 0; i < dgNowe.Rows.Count; i++)
                {
                    if (sender == null)
                    {
                        dgNowe["clCheckNowe", i].Value = false;
                    }
                    else
                    {
                        if (cbCheckNowe.Checked)
                        {
                            dgNowe["clCheckNowe", i].Value = true;
                        }
                        else
                        {
                            dgNowe["clCheckNowe", i].Value = false;
                        }
                    }
                }
            }
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // The query is deferred, so it is enumerated both by Count and by the foreach below.
            // Only rows whose clCheckBazy cell converts to true are taken.
            var rows = (from DataGridViewRow rs in dgBazy.Rows
                        where Convert.ToBoolean(rs.Cells["clCheckBazy"].Value) == true
                        select rs);
            DB db = new DB();
            db.OpenDB();
            string drukarka = z_ustawien("nazwaDrukarki");
            // Printing goes on only if the configured printer name contains "2824" or, in any
            // case, "gc420". The connection opened above is closed on each early return.
            if (!drukarka.Contains("2824") && !drukarka.ToLower().Contains("gc420"))            
            {
                MessageBox.Show(TextDictionary.GetText("warning_zebra_tlp2824")); //Można drukować wyłącznie na drukarce Zebra TLP 2824. Sprawdź ustawienia programu"
                db.CloseDB();
                return;
            }
            if (rows.Count() == 0)
            {
                MessageBox.Show(TextDictionary.GetText("lack_of_marked_positions"), Resources.Title);
                db.CloseDB();
                return;
            }
            else
                if (MessageBox.Show(TextDictionary.GetText("question_print_all_labels_for_marked_bases"), Resources.Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Each marked base is printed in turn, after a yes answer to the confirmation.
                    foreach (DataGridViewRow dr in rows)
                    {
                        int id = Convert.ToInt32(dr.Cells["id_baz"].Value);
                        // Product rows are looked up by id equal to the base's id_baz. One label
                        // is sent per row found.
                        DataTable dt = db.GetDTFromDB("SELECT * FROM produkty WHERE id = " + id);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // The last argument of MakeLabel2 is true only for the first product
                            // row of each base.
                            string etykieta = RawPrinterHelper.MakeLabel2(dt.Rows[i]["nazwa"].ToString(), dt.Rows[i]["ean"].ToString(), dt.Rows[i]["cena"].ToString(), i == 0);
                            RawPrinterHelper.SendStringToPrinter(drukarka, etykieta);
                        }
                    }
                }
            db.CloseDB();
        }

        /// <summary>
        /// Prints one label for the current row of the products grid. It uses the same printer name
        /// check as the base printing.
        /// </summary>
        private void drukujMetkęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var rows = (from DataGridViewRow rs in dgBazy.Rows
                        where Convert.ToBoolean(rs.Cells["clCheckBazy"].Value) == true
                        select rs);
            DB db = new DB();
            db.OpenDB();
            string drukarka = z_ustawien("nazwaDrukarki");
            if (!drukarka.Contains("2824") && !drukarka.ToLower().Contains("gc420"))
            {
                MessageBox.Show(TextDictionary.GetText("warning_zebra_tlp2824"));
                db.CloseDB();
                return;
            }

            if (this.produktyDataGridView.CurrentRow == null) return;
            // The product is looked up by its pid, and single quotes in the value are doubled
            // before it goes into the SQL text.
            DataRow dr = db.GetDR("SELECT * FROM produkty WHERE pid='" + produktyDataGridView.CurrentRow.Cells["pid_prod"].Value.ToString().Replace("'", "''") + "'");
            string etykieta = RawPrinterHelper.MakeLabel2(dr["nazwa"].ToString(), dr["ean"].ToString(), dr["cena"].ToString(), true);
            RawPrinterHelper.SendStringToPrinter(drukarka, etykieta);
            db.CloseDB();
        }
        #endregion
        #region Export
        /// <summary>
        /// Export kompletacji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button11_Click(object sender, EventArgs e)
        {
            // When IE.ExportKody reports success for picking documents, btUsun_Click is called
            // with null arguments.
            if (IE.ExportKody(Import_eksport.typExport.kompletacje))
                btUsun_Click(null, null);
        }
        #endregion
        #region KopiujBazę
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {

            // A save dialog can change the process's current directory, so m_curent_directory is
            // put back on every path before returning.
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                Directory.SetCurrentDirectory(m_curent_directory);
                return;
            }
            if (dialog.FileName != "")
            {
                Directory.SetCurrentDirectory(m_curent_directory);
                // The active database file is copied to the chosen path, and an existing file
                // there is overwritten.
                File.Copy(DB.activeDBPath, dialog.FileName, true);
            }
            Directory.SetCurrentDirectory(m_curent_directory);    
         }
        #endregion


        /// <summary>
        /// Opens the quantity dialog for the current position, placed at the context menu's
        /// position. The value the dialog holds when it closes is written back to the ilos cell,
        /// whatever way it was closed.
        /// </summary>
        private void edytujIlośćToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {                
                EdytujIlosc edit = new EdytujIlosc();
                // Both casts need the cells to hold an int and a decimal. If they don't, or there
                // is no current row, the exception is swallowed and nothing changes.
                edit.pid = (int)dgPozDok.CurrentRow.Cells["clpid"].Value;
                edit.ilosc = (decimal)dgPozDok.CurrentRow.Cells["ilos"].Value;
                edit.x = this.cmEdycjaIlosci.Left;
                edit.y = this.cmEdycjaIlosci.Top;
                edit.ShowDialog();
                dgPozDok.CurrentRow.Cells["ilos"].Value = edit.ilosc;
            }
            catch{}
        }


        #region Obsługa Kosza
        /// <summary>
        /// A click on a row's check2 cell while the header box is checked sets check_click2 before
        /// the box is cleared. The header handler then leaves the other rows' marks as they are.
        /// </summary>
        private void dgDokumentyKosz_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                if (dgDokumentyKosz.Columns[e.ColumnIndex].Name == "check2")
                {
                    if (cbCheck.Checked)
                    {
                        check_click2 = true;
                        cbCheck.Checked = false;
                    }
                    else
                    { }
                }
                else
                { }
            }
        }
        /// <summary>
        /// Marks in check2 are stored as the strings "1" and "0". The whole column is set only when
        /// the change did not come from a single cell click. The flag is then reset in any case.
        /// </summary>
        private void cbCheck_CheckedChanged(object sender, EventArgs e)
        {

            if (dgDokumentyKosz.Rows.Count == 0 && cbCheck.Checked)
                cbCheck.Checked = false;
            else
            {
                if (!check_click2)
                    for (int i = 0; i < dgDokumentyKosz.RowCount; i++)
                    {
                        if (cbCheck.Checked)
                            dgDokumentyKosz["check2", i].Value = "1";
                        else
                            dgDokumentyKosz["check2", i].Value = "0";
                    }
                check_click2 = false;
            }
        }
        /// <summary>
        /// After a rebind, the first bin document is shown, or -1 is passed when the bin is empty.
        /// </summary>
        private void dgDokumentyKosz_DataSourceChanged(object sender, EventArgs e)
        {

            if (dgDokumentyKosz.RowCount > 0)
                wybor_dokumentu2(0);
            else
                wybor_dokumentu2(-1);
        }

        private void btUsunKosz_Click(object sender, EventArgs e)
        {
            // The pids array has one slot per grid row. An empty string means the row is not
            // marked.
            string[] pids = new string[dgDokumentyKosz.RowCount];
            int ile = 0;
            for (int i = 0; i < dgDokumentyKosz.RowCount; i++)
            {
                bool usuwac = false;
                try
                {
                    // A check cell that was never set holds null, so ToString throws. Such a row
                    // counts as unmarked. A box ticked by hand holds true (Mono stores no TrueValue).
                    if (dgDokumentyKosz["check2", i].Value.ToString() == "1" || true.Equals(dgDokumentyKosz["check2", i].Value))
                        usuwac = true;
                }
                catch
                {
                    usuwac = false;
                }

                pids[i] = "";
                if (usuwac)
                {
                    pids[i] = dgDokumentyKosz["pid2", i].Value.ToString();
                    ile++;
                }
            }
            if (ile == 0)
                MessageBox.Show(TextDictionary.GetText("lack_of_marked_documents"), Resources.Title);
            else
            {
                if (MessageBox.Show(TextDictionary.GetText("count_of_marked_documents")+": "+ile+TextDictionary.GetText("question_delete_marked_documents"), Resources.Title,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                // The end list collects the indexes of the rows that were deleted, in ascending
                // order.
                List<int> end = new List<int>();
                DB.db.OpenDB();
                for (int i = 0; i < pids.Length; i++)
                {
                    if(pids[i] != "")
                    {
                        // Each marked document is removed from three tables: dokumenty by pid,
                        // poz_dok by id and opakowania by pid_dok.
                        DB.db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + pids[i]);
                        DB.db.SqlCmd("DELETE FROM poz_dok WHERE id = "+pids[i]);
                        DB.db.SqlCmd("DELETE FROM opakowania WHERE pid_dok = " + pids[i]);
                        end.Add(i);
                    }
                }
                DB.db.CloseDB();
                for (int i = 0; i < dgDokumentyKosz.RowCount;i++ )
                {
                    // Every mark is reset before the rows are removed.
                    dgDokumentyKosz["check2", i].Value = "0";
                }
                // Rows are removed from the highest index down, so each removal does not shift the
                // rows still to be removed. For example, with marked rows 1 and 3, row 3 goes
                // first and row 1 second.
                for (int i = end.Count - 1; i >= 0; i--) 
                {
                    dgDokumentyKosz.Rows.RemoveAt(end[i]);
                }                
                // The result text is chosen by count: one document, two to four, or five and more,
                // each with its own text.
                if (ile == 1)
                    MessageBox.Show(TextDictionary.GetText("document_has_been_deleted"), Resources.Title);
                else
                    if (ile < 5)
                        MessageBox.Show(ile + TextDictionary.GetText("n_documents_deleted1"), Resources.Title);
                    else 
                        MessageBox.Show(ile + TextDictionary.GetText("n_documents_deleted2"), Resources.Title);
                if (dgDokumentyKosz.RowCount == 0)
                    wybor_dokumentu2(-1);
                
            }
            // Clearing the header box here raises its handler. If the box was checked, that
            // handler also writes "0" into every remaining row.
            cbCheck.Checked = false;
        }

        /// <summary>
        /// With null arguments, the document selection is cleared instead of moving to a row.
        /// </summary>
        private void dgDokumentyKosz_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e != null)
                wybor_dokumentu2(e.RowIndex);
            else
                wybor_dokumentu2(-1);
        }

        private void tbKosz_Enter(object sender, EventArgs e)
        {
            // Entering the bin tab reloads its grid with FillDokumenty(true). The documents tab
            // below uses false.
            dgDokumentyKosz.DataSource = queryDB.FillDokumenty(true);
        }

        private void btPrzywroc_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores the first selected bin document by setting kosz to 0 and reloading the
                // bin. When no row is selected, the exception is swallowed and nothing happens.
                int pid = (int)dgDokumentyKosz.SelectedRows[0].Cells["pid2"].Value;
                DB.db.OpenDB();
                DB.db.SqlCmd("UPDATE dokumenty SET kosz = 0 WHERE pid = " + pid);
                DB.db.CloseDB();
                dgDokumentyKosz.DataSource = queryDB.FillDokumenty(true);
            }
            catch
            {
            }
        }
        #endregion

        private void tpDok_Enter(object sender, EventArgs e)
        {
            dgDokum.DataSource = queryDB.FillDokumenty(false);
        }

        private void btOproznij_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(TextDictionary.GetText("question_empty_wastebin"), "", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            DB.db.OpenDB();
            

            // Every row of the bin grid is deleted from the same three tables as in btUsunKosz, on
            // one open connection. The grid is rebound before the connection is closed.
            for (int i = 0; i < dgDokumentyKosz.Rows.Count; i++)
            {
                int pid = (int)dgDokumentyKosz.Rows[i].Cells["pid2"].Value;
                DB.db.SqlCmd("DELETE FROM dokumenty WHERE pid = " + pid);
                DB.db.SqlCmd("DELETE FROM poz_dok WHERE id = "+pid);
                DB.db.SqlCmd("DELETE FROM opakowania WHERE pid_dok = " + pid);
            }
            
            dgDokumentyKosz.DataSource = queryDB.FillDokumenty(true);
            
            DB.db.CloseDB();
        }
        /// <summary>
        /// Autodokumenty i usuwanie niekompletnych pozycji z kompletacji 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer5_Tick(object sender, EventArgs e)
        {
            // Nothing runs while a transmission is in progress or no ERP adapter is chosen, so the
            // tick is simply skipped.
            if (!WiFiServer.tranmisja && gm != null)
            {
                // The timer is stopped while MakeAutoDokuments(0) runs. It is restarted here only
                // when no picking cleanup follows, because that branch stops and restarts the
                // timer itself.
                if (this.autoDokumenty)
                {
                    this.timer5.Enabled = false;
                    WiFiServer.Main.gm.MakeAutoDokuments(0);
                    if (!this.usunKompletacje) this.timer5.Enabled = true;
                }
                if (!this.usunKompletacje) return;                
                this.timer5.Enabled = false;
                DB.db.OpenDB();
                for (int i = 0; i < dgHeaderKompl.Rows.Count; i++)//może być podmieniony dok_pid
                {
                    // The query looks for a position of this document whose ilosc differs from
                    // ilosc_gm or is null, which means it is not fully picked.
                    object o = DB.db.GetValueSQL("SELECT poz_dok.pid FROM dokumenty CROSS JOIN poz_dok WHERE (dokumenty.pid = poz_dok.id) AND (dokumenty.pid = " + dgHeaderKompl.Rows[i].Cells["dok_pid"].Value + ") AND (poz_dok.ilosc <> poz_dok.ilosc_gm OR poz_dok.ilosc IS NULL) OR (dokumenty.pid = " + dgHeaderKompl.Rows[i].Cells["dok_pid"].Value + ") AND (poz_dok.ilosc <> poz_dok.ilosc_gm OR poz_dok.ilosc IS NULL) AND (poz_dok.id IS NULL)");//and id ilość <> ilość gm
                    // When no such position is found, the document counts as complete and is
                    // passed to gm with its id. For example, if every position of dok_pid 12 has
                    // ilosc equal to ilosc_gm, MakeAutoDokuments(12) is called.
                    if (o == null || o == DBNull.Value)
                    {
                        WiFiServer.Main.gm.MakeAutoDokuments((int)dgHeaderKompl.Rows[i].Cells["dok_pid"].Value);
                    }
                }
                // The header grid is refreshed before the connection is closed and the timer
                // restarted.
                queryDB.RefreshKompletHeaderGrid(dgHeaderKompl, this.dgItemsKompl, cbKomplAll);
                DB.db.CloseDB();
                this.timer5.Enabled = true;
            }
        }

        /// <summary>
        /// Zwolnienie zasobów formularza
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are disposed only on an explicit dispose, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
