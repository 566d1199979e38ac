/*
 * Fills and colours the main window's grids from the server database. The query methods count each
 * document's items in poz_dok and, for picking lists, how many are collected, then bind the result
 * to a grid or return it. The formatting handler tints header rows from those two counts. Each
 * query method opens its own DB and closes it after its queries; a failed open leaves the grids as
 * they were or returns null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ServerWiFi
{
    /// <summary>
    /// Zapytania wypełniające siatki okna głównego
    /// </summary>
    public static class queryDB
    {
        /// <summary>
        /// Kolor wiersza nagłówka kompletacji: zielony - wszystkie pozycje zebrane, żółty - część
        /// </summary>
        public static void docItems(DataGridView grid, DataGridViewCellFormattingEventArgs e)
        {
            // Skips the column-header row (index -1) and grids that have no clZebrane column.
            if (e.RowIndex < 0 || !grid.Columns.Contains("clZebrane")) return;
            DataGridViewRow row = grid.Rows[e.RowIndex];
            // Null cells count as 0, so 3 of 3 collected gives light green, 1 of 3 gives khaki,
            // and 0 of 3 or an empty document keeps the default colour.
            int zebrane = Convert.ToInt32(row.Cells["clZebrane"].Value ?? 0);
            int wszystkie = Convert.ToInt32(row.Cells["clIlePoz"].Value ?? 0);
            if (wszystkie > 0 && zebrane == wszystkie) e.CellStyle.BackColor = Color.LightGreen;
            else if (zebrane > 0) e.CellStyle.BackColor = Color.Khaki;
        }

        /// <summary>
        /// Odświeża listę kompletacji i pozycje bieżącej (lub wszystkich, gdy zaznaczone cbKomplAll)
        /// </summary>
        public static void RefreshKompletHeaderGrid(DataGridView hdrGrid, DataGridView itemsGrid, CheckBox cbKomplAll)
        {
            // Remembers the selected document's pid before the rows are replaced; 0 when nothing
            // is selected.
            int pid = hdrGrid.CurrentRow == null ? 0 : Convert.ToInt32(hdrGrid.CurrentRow.Cells["dok_pid"].Value);
            // W trybie sterownika wszystkie dokumenty, inaczej tylko kompletacje
            string rodzaj = WiFiServer.Main != null && WiFiServer.Main.Driver ? "" : "dokumenty.kompletacja = 1 AND ";
            DB baza = new DB();
            if (!baza.OpenDB()) return;
            // zebrane counts items whose ilosc equals ilosc_gm; the LEFT JOIN keeps documents that
            // have no items.
            hdrGrid.DataSource = baza.GetDTFromDB("SELECT dokumenty.pid, dokumenty.nazwa, dokumenty.nazwa_terminal, dokumenty.data, COUNT(poz_dok.pid) AS ile_poz, " +
                "SUM(CASE WHEN poz_dok.ilosc = poz_dok.ilosc_gm THEN 1 ELSE 0 END) AS zebrane FROM dokumenty LEFT JOIN poz_dok ON poz_dok.id = dokumenty.pid " +
                "WHERE " + rodzaj + "dokumenty.kosz = 0 GROUP BY dokumenty.pid, dokumenty.nazwa, dokumenty.nazwa_terminal, dokumenty.data ORDER BY dokumenty.pid");
            // Reselects the remembered document by pid; if it is gone, the row made current by
            // binding stays.
            foreach (DataGridViewRow r in hdrGrid.Rows)
                if (Convert.ToInt32(r.Cells["dok_pid"].Value) == pid) hdrGrid.CurrentCell = r.Cells["clNazwa"];
            if (hdrGrid.CurrentRow != null) pid = Convert.ToInt32(hdrGrid.CurrentRow.Cells["dok_pid"].Value);
            // With cbKomplAll checked, items of every listed document are shown; otherwise only
            // those of the selected pid.
            itemsGrid.DataSource = baza.GetDTFromDB("SELECT dokumenty.nazwa AS dokument, poz_dok.ean, poz_dok.nazwa, poz_dok.ilosc_gm, poz_dok.ilosc, poz_dok.jm FROM poz_dok INNER JOIN dokumenty ON poz_dok.id = dokumenty.pid " +
                "WHERE " + rodzaj + "dokumenty.kosz = 0" + (cbKomplAll.Checked ? "" : " AND dokumenty.pid = " + pid) + " ORDER BY poz_dok.id, poz_dok.pid");
            baza.CloseDB();
        }

        /// <summary>
        /// Dokumenty z kolektorów (kosz = false) lub z kosza (kosz = true)
        /// </summary>
        public static DataTable FillDokumenty(bool kosz)
        {
            DB baza = new DB();
            if (!baza.OpenDB()) return null;
            // kosz true lists every binned document; otherwise it lists documents not in the bin
            // and not marked as picking lists.
            DataTable dt = baza.GetDTFromDB("SELECT dokumenty.pid, dokumenty.nazwa, dokumenty.typ, dokumenty.nazwa_terminal, dokumenty.data, COUNT(poz_dok.pid) AS ile_poz " +
                "FROM dokumenty LEFT JOIN poz_dok ON poz_dok.id = dokumenty.pid WHERE " + (kosz ? "dokumenty.kosz = 1" : "dokumenty.kosz = 0 AND dokumenty.kompletacja = 0") +
                " GROUP BY dokumenty.pid, dokumenty.nazwa, dokumenty.typ, dokumenty.nazwa_terminal, dokumenty.data ORDER BY dokumenty.pid");
            baza.CloseDB();
            return dt;
        }
    }
}
