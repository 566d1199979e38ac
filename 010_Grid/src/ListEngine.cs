/*
 * Maps row positions in a grid's item list to data rows, pids and EAN codes after applying the
 * current text filter and optional sort column, and keeps the grid and its totals in step when
 * these change. Two modes run through most members: when the item list supplies its own GetNoItems
 * counter, lookups and counts are handed to the item list; otherwise every query re-scans InDB(),
 * filters it with FiltrItems, and orders it by sort when one is set. Positions passed to the grid
 * (lp) are 1-based, while list indexes are 0-based.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace Grid
{
    public class ListEngine
    {
        public DSelectedItem SelectedItem;
        public DTotal Total;
        public DChangeSelected ChangeSelected;
        /// <summary>
        /// The aliases fold into just two underlying values, so for example Grid == Mouse and
        /// kodyKreskowe == Laser compare equal.
        /// </summary>
        public enum WhoSeleckted { Laser, Mouse, laser = Laser, auto = Laser, kodyKreskowe = Laser, Lister = Laser, SKO = Mouse, Grid = Mouse, pozycje = Mouse };
        public delegate void DSelectedItem(int pid, WhoSeleckted whoSelected, string ean);
        public delegate void DTotal(int totalItems, int lp);
        public delegate void DChangeSelected(int lp);

        /// <summary>
        /// Receives the row and the current non-empty filter text; when set, it replaces the
        /// built-in column matching entirely.
        /// </summary>
        public delegate bool DCustomFiltr(DataRow dr, string filtr);
        public DCustomFiltr CustomFiltr;

        private DB db = DB.db;


        private string filtr = null;
        private string sort = null;
        /// <summary>
        /// Cache of column indexes that FiltrItems compares against; it is filled on first use and
        /// emptied whenever Filtr changes.
        /// </summary>
        private List<int> columnList = new List<int>();

        /// <summary>
        /// When true, a failed EAN lookup is retried once against the "pole1" column.
        /// </summary>
        public bool szukajTezPolem1 = false;

        public Grid grid;
        /// <summary>
        /// Links both ways, so the grid and its item list can call back into this engine.
        /// </summary>
        public ListEngine(Grid grid)
        {

            this.grid = grid;
            this.grid.itemList.listEngine = this;
            this.grid.engine = this;
        }

        public void GoToItem(int index)
        {
            // -1 is the not-found result of FindItem, so a missed lookup leaves the position
            // unchanged; otherwise the 0-based index becomes a 1-based lp.
            if (index == -1) return;
            grid.SetLp(index + 1);
        }

        public int GetLp()
        {
            return grid.GetLp();
        }

        public virtual int GetNoAllItems()
        {
            // In counter mode the item list reports its own total; otherwise the count is the
            // number of rows passing the filter, and sorting does not affect it.
            if (grid.itemList.GetNoItems != null)
                return grid.itemList.GetNoItems();
            else
                return grid.itemList.InDB().Where(p => FiltrItems(p)).Count();
        }


        /// <summary>
        /// Returns rows by filtered, sorted position from x1 up to but excluding x2, wrapping past
        /// the end when x1 &gt; x2: with 10 rows, x1=8 and x2=2 gives rows 8, 9, 0, 1. Equal bounds
        /// return only row x1. In counter mode the range is ignored and all of InDB() is returned.
        /// </summary>
        public IEnumerable<DataRow> GetListX1X2(int x1, int x2)
        {

            if (grid.itemList.GetNoItems != null)
            {
                return grid.itemList.InDB().ToArray();
            }
            if (x1 == x2)
            {
                var q = GetListWhere((p, i) => i == x1);
                return q.ToArray();
            }
            else
            {
                IEnumerable<DataRow> q;
                if (x1 < x2)
                    q = GetListWhere((p, i) => i >= x1 && i < x2);
                else
                {
                    var q2 = GetListWhere((p, i) => i >= x1);
                    var q3 = GetListWhere((p, i) => i < x2);
                    q = q2.Concat(q3);
                }
                return q.ToArray();
            }

        }
        public int FindItem(int pid)
        {

            if (grid.itemList.GetNoItems != null)
            {
                return grid.itemList.FindPid(pid);
            }

            try
            {
                // The index found is the row's position in the displayed order, so the sorted and
                // unsorted branches must apply the same filter and ordering as GetListWhere.
                if (sort == null)
                {

                    var q = grid.itemList.InDB().Where(p => FiltrItems(p))
                                                .Select((p, i) => new { pid = Convert.ToInt32(p["pid"]), ind = i });

                    return q.First(p => { return p.pid == pid; }).ind;
                }
                else
                {
                    // On an empty result DefaultIfEmpty yields one null row, p["pid"] throws, and
                    // the catch turns that into -1, the same as a pid with no match.
                    var q = grid.itemList.InDB().Where(p => FiltrItems(p))
                                                .OrderBy(p => p[sort]).DefaultIfEmpty().Select((p, i) => new { pid = Convert.ToInt32(p["pid"]), ind = i });

                    return q.First(p => { return p.pid == pid; }).ind;
                }
            }
            catch
            {
                return -1;
            }
        }
        public int FindItem(string ean)
        {
            string findField;

            if (grid.itemList.GetNoItems != null)
            {
                return grid.itemList.FindEan(ean);
            }

            // A loop with a counter allows one retry: the first failure with szukajTezPolem1 set
            // moves to "pole1" and continues; on the second failure c is 2, so -1 is returned. A
            // missing column also throws and takes this path.
            findField = "ean";
            int c = 0;
            while (true)
            {
                try
                {

                    if (sort == null)
                    {
                        var q = grid.itemList.InDB().Where(p => FiltrItems(p))
                                                    .Select((p, i) => new { ean = p[findField] as string, ind = i });
                        // A DBNull value reads as null, so that row is skipped and the scan goes on.
                        return q.First(p => { return p.ean == ean; }).ind;
                    }
                    else
                    {
                        var q = grid.itemList.InDB().Where(p => FiltrItems(p))
                                                        .OrderBy(p => p[sort]).DefaultIfEmpty().Select((p, i) => new { ean = p[findField] as string, ind = i });
                        return q.First(p => { return p.ean == ean; }).ind;
                    }
                }
                catch
                {
                    if (szukajTezPolem1)
                    {
                        c++;
                        findField = "pole1";
                        if (c == 1) { continue; };
                    }
                    return -1;

                }
            }
        }

        /// <summary>
        /// Picks the pid at index x-1, or at index 0 when x is 0: for x=5 it is the fifth row in
        /// display order. If x-1 is past the end, First throws and -1 is returned.
        /// </summary>
        public int FindNearest(int x)
        {
            try
            {
                if (sort == null)
                    return grid.itemList.InDB().Where(p => FiltrItems(p))
                               .Where((p, i) => (i >= x - 1 && i <= x)).Select(p => new { pid = Convert.ToInt32(p["pid"]) }).First().pid;
                else
                    return grid.itemList.InDB().Where(p => FiltrItems(p)).OrderBy(p => p[sort]).DefaultIfEmpty()
                               .Where((p, i) => (i >= x - 1 && i <= x)).Select(p => new { pid = Convert.ToInt32(p["pid"]) }).First().pid;
            }
            catch
            {
                return -1;
            }
        }

        public void RefreshItem()
        {
            try
            {
                DataRow dr;
                // lp is 1-based, so lp 3 refers to element 2 of the filtered (and sorted) rows.
                int ind = grid.GetLp() - 1;
                if (sort == null)
                {
                    dr = grid.itemList.InDB().Where(p => FiltrItems(p)).ElementAt(ind);
                }
                else
                {
                    dr = grid.itemList.InDB().Where(p => FiltrItems(p)).OrderBy(p => p[sort]).DefaultIfEmpty().ElementAt(ind);

                }
                grid.itemList.RefreshItem(dr);
                grid.RefreshList(ind);
                // Any failure, such as an lp beyond the row count, is swallowed, so neither the
                // item nor the totals are refreshed.
                if (Total != null) this.Total(GetNoAllItems(), grid.GetLp());
            }
            catch
            {
            }

        }


        public void RefreshAndGo(int pid)
        {
            // pid 0 only restarts the grid and reports totals; any other pid restarts, then moves
            // to that pid's position if it is found.
            if (pid == 0)
            {
                grid.Start();
                if (Total != null) this.Total(GetNoAllItems(), grid.GetLp());

            }
            else
            {
                grid.Start();
                var index = FindItem(pid);
                GoToItem(index);
                if (Total != null) this.Total(GetNoAllItems(), grid.GetLp());
            }

        }

        public int GetCurrPid()
        {
            // Outside counter mode, the current pid is read from the row at lp-1 in display order,
            // and -1 is returned if that row or its pid can't be read.
            if (grid.itemList.GetNoItems != null)
            {
                return grid.itemList.GetCurrPid();
            }

            try
            {
                if (sort == null)
                {
                    return Convert.ToInt32(grid.itemList.InDB().Where(p => FiltrItems(p)).ElementAt(grid.GetLp() - 1)["pid"]);
                }
                else
                {
                    return Convert.ToInt32(grid.itemList.InDB().Where(p => FiltrItems(p)).OrderBy(p => p[sort]).DefaultIfEmpty().ElementAt(grid.GetLp() - 1)["pid"]);
                }
            }
            catch
            {
                return -1;
            }
        }
        public string Filtr
        {
            get { return filtr; }
            set
            {
                // The comparison uses the raw value, before the trailing underscore is removed
                // below.
                if (value != filtr)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Cursor.Show();
                    filtr = value;
                    if (!string.IsNullOrEmpty(filtr))
                    {
                        if (filtr[filtr.Length - 1] == '_') filtr = filtr.Remove(filtr.Length - 1, 1);
                    }
                    // Clearing forces FiltrItems to rebuild the column list on its next call; a
                    // counter-mode list is told to recount before the grid restarts.
                    columnList.Clear();
                    if (grid.itemList.GetNoItems != null)
                    {
                        grid.itemList.SetCountDB();
                    }
                    // The count returned by Start is passed on as the total, not recomputed
                    // through GetNoAllItems.
                    int c = grid.Start();
                    if (Total != null) this.Total(c, grid.GetLp());
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        public string Sort
        {
            get { return sort; }
            set
            {
                if (value != sort)
                {
                    sort = value;
                    if (!string.IsNullOrEmpty(sort))
                    {
                        if (sort[sort.Length - 1] == '_') sort = sort.Remove(sort.Length - 1, 1);
                    }
                    // After stripping, an empty name becomes null, which every query treats as
                    // unsorted.
                    if (sort == "") sort = null;
                    grid.Start();

                }
            }
        }
        private bool FiltrItems(DataRow dr)
        {
            // A custom filter wins whenever the filter text is non-empty; an empty or null filter
            // lets every row through.
            if (CustomFiltr != null && filtr != null && filtr != "")
            {
                return CustomFiltr(dr, filtr);
            }

            if (filtr == null || filtr == "") return true;
            if (columnList.Count == 0)
            {
                // Column names are derived from control names by dropping the first two characters
                // and a trailing underscore: a control named "tbNazwa_" matches column "Nazwa".
                // Each control adds at most one index, so the list follows control order.
                foreach (Control c in grid.itemList.Controls)
                {
                    for (int i = 0; i < dr.Table.Columns.Count; i++)
                    {

                        string filtrName = c.Name.ToString().Substring(2);
                        if (filtrName.Length > 0) if (filtrName[filtrName.Length - 1] == '_') filtrName = filtrName.Remove(filtrName.Length - 1, 1);

                        if (filtrName == dr.Table.Columns[i].ColumnName)
                        {
                            columnList.Add(i);
                            break;
                        }
                    }
                }
            }
            foreach (var i in columnList)
            {
                // The static star flags choose the match mode: both set means contains
                // (case-insensitive, current culture), only leftStar means ends-with, only
                // rightStar means starts-with, neither means whole-value equality. A row passes if
                // any listed column matches.
                if (leftStar && rightStar) if (dr[i].ToString().IndexOf((string)filtr, StringComparison.CurrentCultureIgnoreCase) > -1) return true;
                if (leftStar && !rightStar) if (dr[i].ToString().ToLower().EndsWith(filtr.ToLower())) return true;
                if (!leftStar && rightStar) if (dr[i].ToString().ToLower().StartsWith(filtr.ToLower())) return true;
                if (!leftStar && !rightStar) if (dr[i].ToString().ToLower() == filtr.ToLower()) return true;
            }
            return false;
        }

        /// <summary>
        /// The index seen by the predicate is the position after filtering and sorting, so
        /// GetListX1X2's bounds refer to the order shown in the grid.
        /// </summary>
        private IEnumerable<DataRow> GetListWhere(Func<DataRow, int, bool> predicate)
        {
            IEnumerable<DataRow> dt;
            if (sort == null)
            {

                dt = grid.itemList.InDB()
                           .Where(p => FiltrItems(p))
                           .Where(predicate)
                           .ToArray();

            }
            else
            {
                dt = grid.itemList.InDB()
                         .Where(p => FiltrItems(p))
                             .OrderBy(p => p[sort])
                             .DefaultIfEmpty()
                             .Where(predicate)
                             .ToArray();
            }
            return dt;

        }
        /// <summary>
        /// This overload always works on the unsorted filtered rows, whatever Sort is set to.
        /// </summary>
        public IEnumerable<DataRow> GetListWhere(Func<DataRow, bool> predicate)
        {

            var dt = grid.itemList.InDB()
                   .Where(p => FiltrItems(p))
                   .Where(predicate)
                   .ToArray();

            return dt;

        }


        /// <summary>
        /// Being static, these flags apply to every ListEngine instance at once.
        /// </summary>
        public static bool leftStar = true;
        public static bool rightStar = true;
    }
}
