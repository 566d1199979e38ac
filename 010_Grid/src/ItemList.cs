/*
 * Fills and draws the rows of a list that is built from user controls, and builds SQL text for the
 * towary table from the current filter and sort of listEngine. FillItems walks a sequence of
 * DataRows alongside listEngine.grid.Items and sets each item's index, colors and label texts.
 * RefreshItem reuses FillItems for a single row through the onlyOne flag. Label contents come from
 * child controls whose names start with "db", and the static linia1..linia5 values set by SetLines
 * decide which columns fill the line labels and how tall an item is. FindEan, GetTowarRow,
 * GetTowarRows and SetCountDB all compose their queries through GetSqlString, so the filter and
 * sort held by listEngine shape every query.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;

namespace Grid
{
    public partial class ItemList : UserControl
    {
        public delegate ItemList DList();
        public delegate int DCount();
        /// <summary>
        /// Formats label text in UpdateItem: it is called with -1 for labels whose name contains
        /// "ilosc" and with 2 for labels whose name contains "cena".
        /// </summary>
        public delegate string DFormatQty(string qty, int poPrzecinku);

        public DList listN = null;
        public DFormatQty FormatQty = null;
        public DCount GetNoItems = null;
        public EventHandler onPaint = null;

        /// <summary>
        /// Holds the colors last applied by SetColors; ItemList_onPaint reads frame, frameSelected
        /// and widthFrameSelected from it.
        /// </summary>
        public def.ItemColor itemColor = new def.ItemColor();

        /// <summary>
        /// Must be assigned before FillItems, FindEan or GetSqlString is called, since they read
        /// its grid, Sort and Filtr.
        /// </summary>
        public ListEngine listEngine = null;
        /// <summary>
        /// Index of this item in the grid, set by FillItems; the paint handler draws a top border
        /// only for item 0 unless the selected-width frame is in use.
        /// </summary>
        public int noItem = 0;

        /// <summary>
        /// Shared by every ItemList: SetLines packs the positive line settings into these fields in
        /// order and leaves the rest at zero. A positive value is a code read through GetFieldName,
        /// and the count of positive values picks the item height and label layout.
        /// </summary>
        static int linia1 = 0;
        static int linia2 = 0;
        static int linia3 = 0;
        static int linia4 = 0;
        static int linia5 = 0;

        /// <summary>
        /// Set only while RefreshItem runs, so that FillItems starts writing at the selected index
        /// instead of at index 0.
        /// </summary>
        bool onlyOne = false;
        /// <summary>
        /// Whether SetColors last colored this item as selected; the paint handler reads it to pick
        /// the frame width.
        /// </summary>
        bool selected = false;

        public DB db = DB.db;
        /// <summary>
        /// Taken from the pid of the first dokumenty row with rodzaj 1; it stays 0 if that lookup
        /// throws, including when no such row exists.
        /// </summary>
        public int pidTowar = 0;
        public int countDB = 0;
        /// <summary>
        /// Subtracted from a found pid in FindEan to turn it into a grid row index; for example,
        /// pid 105 with minPid 100 gives row 5.
        /// </summary>
        public int minPid = 0;

        public ItemList()
        {
            if (pidTowar == 0)
            {
                try
                {
                    pidTowar = Convert.ToInt32(db.raldanex.dokumenty.Where(q => q.rodzaj == 1).First().pid);
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes the rows of list into consecutive grid items, starting at 0, or at selected when
        /// onlyOne is set. The item whose index equals selected gets the selected colors, and
        /// colors, when given, supplies per-row colors.
        /// </summary>
        public virtual void FillItems(IEnumerable<DataRow> list, int selected, Func<DataRow, def.ItemColor> colors)
        {
            int n = 0;

            if (onlyOne)
                n = selected;

            // Probes the starting index; if the grid has no item there, the method returns without
            // changing anything.
            try
            {
                object first = listEngine.grid.Items[n];
            }
            catch
            {
                return;
            }

            foreach (DataRow item in list)
            {
                ItemList it = listEngine.grid.Items[n] as ItemList;

                it.noItem = n;

                def.ItemColor col = null;
                if (colors != null)
                    col = colors(item);

                // selected is compared with the grid index, so at most one item in a pass is drawn
                // as selected.
                SetColors(it, col, selected == n);

                UpdateItem(it, item);

                n++;
            }
        }

        public void FillItems(IEnumerable<DataRow> list)
        {
            // Uses the grid's current selection as the selected index and the default colors.
            FillItems(list, listEngine.grid.GetSelectedInList(), null);
        }

        public void RefreshItem(DataRow dr)
        {
            List<DataRow> L = new List<DataRow>();
            L.Add(dr);
            IEnumerable<DataRow> E = L;
            // With onlyOne set, FillItems writes this single row into the grid item at the current
            // selection rather than into item 0.
            onlyOne = true;
            FillItems(E);
            onlyOne = false;
        }

        public virtual void SelectedItem(ItemList item)
        { }


        /// <summary>
        /// Maps a line code from 1 to 5 to a column name; any other code gives an empty string,
        /// which UpdateItem turns into an empty label.
        /// </summary>
        public string GetFieldName(int i)
        {
            switch (i)
            {
                case 1:
                    return "nazwa";
                case 2:
                    return "ean";
                case 3:
                    return "pole1";
                case 4:
                    return "pole2";
                case 5:
                    return "pole3";
                default:
                    return "";
            }
        }

        public int GetHeightOfItem()
        {
            return GetHeightOfItem(null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Computes the item height from how many of linia1..linia5 are positive, scaled by a
        /// whole-number factor of the primary screen height over 320. For example, a 640-pixel
        /// screen gives mn 2, and three lines give 2 × 55 = 110. When labels are passed, it hides
        /// the ones whose line is unused and moves the rest for the 3-, 4- and 5-line layouts.
        /// </summary>
        public int GetHeightOfItem(Label l1, Label l2, Label l3, Label l4, Label l5, Label l6, Label l7)
        {
            int sh = Screen.PrimaryScreen.Bounds.Height;
            int mn = 1;
            // This is integer division, so heights from 321 to 639 still give 1 and the scale only
            // steps up at multiples of 320.
            if (sh > 320) mn = sh / 320;

            int linie = 0;
            if (linia1 > 0) linie++;
            if (linia2 > 0) linie++;
            if (linia3 > 0) linie++;
            if (linia4 > 0) linie++;
            if (linia5 > 0) linie++;

            int h = 0;
            switch (linie)
            {
                case 1: h = mn * 31; break;
                case 2: h = mn * 43; break;
                case 3: h = mn * 55; break;
                case 4: h = mn * 73; break;
                case 5: h = mn * 73; break;
                // With no positive lines at all, the height is the single-row value of 22 per
                // scale step.
                default: h = mn * 22; break;
            }

            if (l1 != null)
                if (linia1 <= 0)
                    l1.Visible = false;
            if (l2 != null)
                if (linia2 <= 0)
                    l2.Visible = false;
            if (l3 != null)
                if (linia3 <= 0)
                    l3.Visible = false;
            if (l4 != null)
                if (linia4 <= 0)
                    l4.Visible = false;
            if (l5 != null)
                if (linia5 <= 0)
                    l5.Visible = false;

            // For any count other than two, l6 and l7 are aligned with the row of l1, so l1 must
            // be given whenever l6 or l7 is.
            if (linie != 2)
            {
                if (l6 != null)
                    l6.Location = new Point(l6.Location.X, l1.Location.Y);
                if (l7 != null)
                    l7.Location = new Point(l7.Location.X, l1.Location.Y);
            }

            if (linie == 3)
            {
                if (l2 != null)
                    l2.Location = new Point(l2.Location.X, mn * 21);
                if (l3 != null)
                    l3.Location = new Point(l3.Location.X, mn * 35);
            }

            if (linie == 4)
            {
                if (l2 != null)
                    l2.Location = new Point(l2.Location.X, mn * 22);
                if (l3 != null)
                    l3.Location = new Point(l3.Location.X, mn * 37);
                if (l4 != null)
                    l4.Location = new Point(l4.Location.X, mn * 53);
            }

            if (linie == 5)
            {
                if (l2 != null)
                    l2.Location = new Point(l2.Location.X, mn * 20);
                if (l3 != null)
                    l3.Location = new Point(l3.Location.X, mn * 32);
                if (l4 != null)
                    l4.Location = new Point(l4.Location.X, mn * 45);
                if (l5 != null)
                    l5.Location = new Point(l5.Location.X, mn * 57);
            }

            return h;
        }

        /// <summary>
        /// Compacts the five arguments by dropping zero and negative values while keeping their
        /// order; for example, SetLines(3, 0, 1, 0, 0) gives linia1 = 3, linia2 = 1 and the rest 0.
        /// The fields are static, so this changes the layout and field mapping of every ItemList.
        /// </summary>
        public static void SetLines(int linia1, int linia2, int linia3, int linia4, int linia5)
        {
            // These are reset first so that slots not refilled below end as 0.
            ItemList.linia1 = 0;
            ItemList.linia2 = 0;
            ItemList.linia3 = 0;
            ItemList.linia4 = 0;
            ItemList.linia5 = 0;

            List<int> L = new List<int>();
            L.Add(linia1);
            L.Add(linia2);
            L.Add(linia3);
            L.Add(linia4);
            L.Add(linia5);
            IEnumerable<int> E = L.Where(r => r > 0);

            int n = 0;
            foreach (int r in E)
            {
                switch (n)
                {
                    case 0:
                        ItemList.linia1 = r;
                        break;
                    case 1:
                        ItemList.linia2 = r;
                        break;
                    case 2:
                        ItemList.linia3 = r;
                        break;
                    case 3:
                        ItemList.linia4 = r;
                        break;
                    case 4:
                        ItemList.linia5 = r;
                        break;
                }
                n++;
            }
        }
 
        /// <summary>
        /// These base versions throw, so a derived list must override each one it calls.
        /// </summary>
        public virtual IEnumerable<DataRow> InDB()
        {
            throw new Exception("error2");
        }

        public virtual int GetHeightItem()
        {
            throw new Exception("error3");
        }

        public virtual int GetCurrPid()
        {
            throw new Exception();
        }


        /// <summary>
        /// Copies row values into the item's child controls whose names start with "db". The rest
        /// of the name is the column, and a trailing underscore marks a line label whose column is
        /// remapped through the linia settings.
        /// </summary>
        private void UpdateItem(ItemList itemList, DataRow dr)
        {
            if (dr == null) return;

            foreach (Control r in itemList.Controls)
            {
                if (r.Name.Substring(0, 2) != "db")
                    continue;

                if (r.GetType().ToString().Contains("Label") || r.GetType().ToString().Contains("myLabel"))
                {
                    if (r.Name.ToString() != "@lp")
                    {
                        string db_kol = r.Name.ToString().Substring(2);
                        // For example, a label named dbnazwa_ gives column nazwa with nz true; if
                        // linia1 is 3 the label is filled from pole1, and if linia1 is 0 it maps
                        // to an empty name and the label is blanked.
                        bool nz = db_kol[db_kol.Length - 1] == '_';
                        if (nz) db_kol = db_kol.Remove(db_kol.Length - 1, 1);
                        if (nz)
                        {
                            if (linia1 >= 0 && db_kol == "nazwa")
                                db_kol = GetFieldName(linia1);
                            else if (linia2 >= 0 && db_kol == "ean")
                                db_kol = GetFieldName(linia2);
                            else if (linia3 >= 0 && db_kol == "pole1")
                                db_kol = GetFieldName(linia3);
                            else if (linia4 >= 0 && db_kol == "pole2")
                                db_kol = GetFieldName(linia4);
                            else if (linia5 >= 0 && db_kol == "pole3")
                                db_kol = GetFieldName(linia5);
                        }

                        if (db_kol == "")
                        {
                            r.Text = "";
                        }
                        else
                        {
                            r.Text = dr[db_kol].ToString().Trim();
                            // A number with a comma separator, up to six integer and five fraction
                            // digits, is rewritten with a point; for example, -12,5 becomes -12.5.
                            if (Regex.IsMatch(r.Text, @"^[-]?[0-9]{1,6},[0-9]{1,5}$"))
                                r.Text = r.Text.Replace(',', '.');
                        }

                        if (r.Name.Contains("ilosc"))
                            if (FormatQty != null)
                                r.Text = FormatQty(r.Text, -1);

                        if (r.Name.Contains("cena"))
                            if (FormatQty != null)
                                r.Text = FormatQty(r.Text, 2);
                    }
                }

                // A checkbox takes its column from the name after "db" and converts that value
                // with Convert.ToBoolean; its caption is cleared.
                if (r is CheckBox)
                {
                    r.Text = "";
                    (r as CheckBox).Checked = Convert.ToBoolean(dr[r.Name.ToString().Substring(2)]);
                }
            }
        }

        /// <summary>
        /// Without col, the default list colors from def are set on the control and stored in
        /// itemColor. With col, the item keeps that same object, so later changes to col show
        /// through. When the item is selected and invertSelect is set, back and fore are swapped.
        /// </summary>
        private void SetColors(ItemList item, def.ItemColor col, bool selected)
        {
            item.selected = selected;

            if (selected)
            {
                if (col == null)
                {
                    item.itemColor.back = item.BackColor = def.colorListSelectedBack;
                    item.itemColor.fore = item.ForeColor = def.colorListSelectedFore;
                    item.itemColor.frame = def.colorListFrame;
                }
                else
                {
                    item.itemColor = col;
                    if (col.invertSelect)
                    {
                        item.BackColor = col.fore;
                        item.ForeColor = col.back;
                    }
                    else
                    {
                        item.BackColor = col.back;
                        item.ForeColor = col.fore;
                    }
                    item.Refresh();
                }
            }
            else
            {
                if (col == null)
                {
                    item.itemColor.back = item.BackColor = def.colorListBack;
                    item.itemColor.fore = item.ForeColor = def.colorListFore;
                    item.itemColor.frame = def.colorListFrame;
                }
                else
                {
                    item.itemColor = col;
                    item.BackColor = col.back;
                    item.ForeColor = col.fore;
                    item.Refresh();
                }
            }

            // Child controls take the item's colors so that labels match the item background.
            foreach (Control r in item.Controls)
            {
                r.BackColor = item.BackColor;
                r.ForeColor = item.ForeColor;
            }
        }


        /// <summary>
        /// Draws the item frame with a pen taken from itemColor, using widthFrameSelected for a
        /// selected item. When that width equals def.widthFrameColorSelected, the color switches to
        /// frameSelected and the top and left lines move inward by one pixel. Items other than the
        /// first draw no top line unless this wide frame is in use.
        /// </summary>
        public void ItemList_onPaint(object sender, EventArgs e)
        {
            ItemList I = sender as ItemList;

            Graphics g = I.CreateGraphics();
            Pen p = new Pen(I.itemColor.frame);
            p.Width = 1;
            p.DashStyle = DashStyle.Solid;

            if (I.selected)
            {
                p.Width = I.itemColor.widthFrameSelected;
            }

            int x1 = 0;
            int y1 = 0;
            int d = 1;
            if (p.Width == def.widthFrameColorSelected)
            {
                x1 = 1; y1 = 1; d = 2;
                p.Color = I.itemColor.frameSelected;
            }

            if (I.noItem == 0 || p.Width == def.widthFrameColorSelected)
                g.DrawLine(p, 0, y1, I.Size.Width - (int)p.Width + 1, y1);  //gorna

            g.DrawLine(p, 0, I.Size.Height - (int)p.Width, I.Size.Width, I.Size.Height - (int)p.Width); //dolna
            g.DrawLine(p, x1, 0, x1, I.Size.Height - (int)p.Width);  //lewa
            g.DrawLine(p, I.Size.Width - d, 0, I.Size.Width - d, I.Size.Height - (int)p.Width); //prawa

            p.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal; null
        /// stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    
        /// <summary>
        /// Wyszukiwanie towaru po EAN
        /// Zwraca numer grid.Items[n] wiersza jak istnieje lub -1
        /// </summary>
        public int FindEan(string ean)
        {
            // Sort and filter are cleared first, so the lookup is unfiltered, and both stay
            // cleared after the call returns.
            listEngine.Sort = null;
            listEngine.Filtr = null;

            try
            {
                int pid = Convert.ToInt32(db.GetValueSQL("SELECT pid " + GetSqlString(true," ean = '" + SqlText(ean) + "' ")));

                // A zero pid, a missing row and any query error all give -1.
                if (pid == 0)
                    throw new Exception();

                return pid - minPid;
            }
            catch 
            {
                return -1;
            }
        }


        public raldanexDataSet.towaryRow GetTowarRow(string ean)
        {
            return GetTowarRow(ean, false);
        }

        /// <summary>
        /// Zwraca wiersz towaru po ean lub null jak nie ma takiego
        /// </summary>
        public raldanexDataSet.towaryRow GetTowarRow(string ean, bool pole1)
        {
            DataRow dr;

            try
            {
                // Rows[0] throws when nothing matches, which falls into the catch. With pole1
                // true, a second query then matches the same value against pole1.
                dr = db.GetDTFromDB("SELECT * " + GetSqlString(true," ean = '" + SqlText(ean) + "' ")).Rows[0];
                return CreateRowTowary(dr);
            }
            catch 
            {
                //wyszukiwanie po pole1 tylko jak nie znaleziono EAN

                if (pole1)
                {
                    try
                    {
                        dr = db.GetDTFromDB("SELECT * " + GetSqlString(true," pole1 = '" + SqlText(ean) + "' ")).Rows[0];
                        return CreateRowTowary(dr);
                    }
                    catch
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
        }

        public DataTable GetTowarRows(string ean)
        {
            try
            {
                // Returns every matching row, possibly as an empty table; it returns null only
                // when the query throws.
                DataTable dr = db.GetDTFromDB("SELECT * " + GetSqlString(true," ean = '" + SqlText(ean) + "' "));
                return dr;
            }
            catch
            {
                return null;
            }
        }

        public raldanexDataSet.towaryRow CreateRowTowary(DataRow dr)
        {
            // Builds a new towary row from a query result. Empty cena, ilosc_gm and ilosc_skan
            // values become nulls, and mnoznik is set to 1.
            raldanexDataSet.towaryRow w = db.raldanex.towary.NewtowaryRow();

            if (dr["cena"].ToString() == "") w.SetcenaNull(); else w.cena = Convert.ToDecimal(dr["cena"].ToString());
            if (dr["ilosc_gm"].ToString() == "") w.Setilosc_gmNull(); else w.ilosc_gm = Convert.ToDecimal(dr["ilosc_gm"].ToString());
            if (dr["ilosc_skan"].ToString() == "") w.Setilosc_skanNull(); else w.ilosc_skan = Convert.ToDecimal(dr["ilosc_skan"].ToString());

            w.ean = dr["ean"].ToString();
            w.nazwa = dr["nazwa"].ToString();
            w.status = Convert.ToInt32(dr["status"]);
            w.pole1 = dr["pole1"].ToString();
            w.pole2 = dr["pole2"].ToString();
            w.pole3 = dr["pole3"].ToString();

            w.pid = Convert.ToInt32(dr["pid"]);
            w.id = Convert.ToInt32(dr["id"]);
            w.mnoznik = 1;

            return w;
        }     

        public virtual int FindPid(int pid)
        {
            throw new Exception();
        }

        /// <summary>
        /// Zwraca string tablice "FROM towary ..." wg bieżacego sortowania, filtrowania
        /// Nie uwzględnia  stron
        /// </summary>
        public string GetSqlString(bool noOrderBy, string where)
        {
            string F = listEngine.Filtr;
            // The "empty ean" filter returns early. It ignores the sort, and any non-blank where
            // argument is combined with the empty-ean condition.
            if (F == "empty ean")
                return "FROM towary WHERE ean = ''" + (where.Trim() == "" ? "" : " AND (" + where + ")");

            // The sort falls back to pid order; noOrderBy drops ORDER BY entirely, as the count
            // and lookup queries here request.
            string S = listEngine.Sort;
            string client_order = "";
            if (S != null && S != "")
            {
                client_order = " ORDER BY " + S;
            }
            else
            {
                client_order = " ORDER BY pid";
            }

            // Static switches on ListEngine add % wildcards on either side of the filter in the
            // LIKE tests; the exact ean test gets none.
            string lstar = ListEngine.leftStar ? "%" : "";
            string rstar = ListEngine.rightStar ? "%" : "";


            // For example, filter ab with both stars on and where "ean = '1'" gives FROM towary
            // WHERE (ean = '1' AND (nazwa LIKE '%ab%' OR ean = 'ab' OR pole1 LIKE '%ab%')),
            // followed by the order clause unless noOrderBy is set.
            if (F != null && F != "")
            {
                F = SqlText(F);
                return "FROM towary WHERE (" + (where.Trim() == "" ? "" : where + " AND ") + "(nazwa LIKE '" + lstar + F + rstar + "' OR ean = '" + F + "' OR pole1 LIKE '" + lstar + F + rstar + "')) " + (noOrderBy ? "" : client_order);
            }
            else
            {
                // With no filter, only a non-blank where argument forms the WHERE clause; where
                // must not be null, since it is trimmed.
                return "FROM towary " + (where.Trim() == "" ? "" : " WHERE " + where) + (noOrderBy ? "" : client_order);
            }
        }

        public void SetCountDB()
        {
            // Counts the rows under the current filter, with no ORDER BY.
            countDB = Convert.ToInt32(db.GetValueSQL("SELECT COUNT(pid) " + GetSqlString(true,"")));
        }
    }
}
