/*
 * Shows a wrap-around, scrolling window over database rows inside a user control, driven by the
 * cursor keys, a polling timer and taps. Start sizes the visible row count N from the control
 * height, loads up to M rows through engine.GetListX1X2 and fills the row controls that
 * itemList.listN creates. The fields x1/x2 (the loaded database range), y1/y2 (the visible slice
 * of list), lp and selected are shared by SetLp, Move, ExistInList and GetShowedList, and each
 * keeps them in step. itemList and engine must be set before Start, and keys are only polled while
 * the timer runs, which Start and Go switch on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Grid
{
	public partial class Grid : UserControl
	{
        public int mMax = 20; 	   // ograniczenie zwracanych elementow z DB

		/// <summary>
		/// Host callbacks: EnableMenu is called on Tab, on a tap-and-hold and on a context-menu
		/// popup; DisableMenu is called after every handled click.
		/// </summary>
		public delegate void DDisableMenu();
		public delegate void DEnableMenu();
		public DEnableMenu EnableMenu = null;
		public DDisableMenu DisableMenu = null;
		/// <summary>
		/// Set by the host to move as if the Up or Down arrow were held; the timer reads these
		/// flags with the same auto-repeat as the real keys.
		/// </summary>
		public bool upKey = false;
		public bool downKey = false;

        public ItemList itemList = null; // przykladowy konstruktor control'i 
        public ListEngine engine = null; 
        public Form parentForm = null;

        /// <summary>
        /// Rows fetched for the database range x1..x2; y1, y2 and GetCurrentInList index into it,
        /// not into the database.
        /// </summary>
        IEnumerable<DataRow> list;
        /// <summary>
        /// Number of rows held in list: mMax, lowered to dbItems when fewer rows exist.
        /// </summary>
        int M;
        /// <summary>
        /// Number of row controls that fit in the control height; it is set only in Start, so a
        /// resize does not change it.
        /// </summary>
        int N;
        /// <summary>
        /// Screen index (0-based) of the highlighted row; in scrolling lists it is kept between 1
        /// and N-2 so that one row shows above and below.
        /// </summary>
        int selected = 0;
        /// <summary>
        /// 1-based database position of the highlighted row, wrapped into 1..dbItems; set from
        /// outside only through SetLp.
        /// </summary>
        int lp = 0;
        /// <summary>
        /// Loaded database range, half-open; when x1 &gt; x2 it wraps past the end, so rows
        /// x1..dbItems-1 are followed by rows 0..x2-1.
        /// </summary>
        int x1 = 0;
        int x2 = 0;
        /// <summary>
        /// Visible slice of list, half-open; when y1 &gt;= y2, GetShowedList joins the tail from y1
        /// with the head up to y2.
        /// </summary>
        int y1 = 0;
        int y2 = 0;
        /// <summary>
        /// Row count reported by the engine, lowered in Start when fewer rows come back; it is the
        /// modulus for every wrap.
        /// </summary>
        int dbItems = 0;
        /// <summary>
        /// Tick counter for the arrow-key auto-repeat: 0 when no key is held; it also makes Enter
        /// fire only once per press.
        /// </summary>
        int t1 = 0;
        /// <summary>
        /// Key code tested for selection; 0 means Return.
        /// </summary>
        public static int enterKey = 0;
        public Func<bool> Enter = null;
        /// <summary>
        /// Digits typed are appended here as text, one per press; the host reads and clears it.
        /// </summary>
        public string keyBufor = "";
        /// <summary>
        /// Optional key code; while it is down, each tick calls AnyKey and skips all other key
        /// handling.
        /// </summary>
        public Keys anyKey = 0;
        public EventHandler AnyKey = null;
        public EventHandler Filtruj = null;
        public EventHandler Plusik = null;

        /// <summary>
        /// Kept as fields so that SetHandlers and RemoveHandlers detach the same delegate instances
        /// they attached.
        /// </summary>
        EventHandler mouseClickHandler;
        MouseEventHandler mouseDownHandler;
     
        /// <summary>
        /// Created only by EnableContexMenu; Start hands it to every row it builds.
        /// </summary>
        ContextMenu contexMenu = null;
        bool winCE = false;
        /// <summary>
        /// Set by a recognised tap-and-hold so that the Click that follows is ignored; cleared on
        /// the next mouse down or Enter press.
        /// </summary>
        bool rightClick = false;
        /// <summary>
        /// Becomes true once a digit has been taken and stays so until every digit key is released,
        /// so a held digit adds one character, not one per tick.
        /// </summary>
        bool keyPressed = false;

        /// <summary>
        /// Windows virtual-key codes polled by the timer.
        /// </summary>
        private const int VK_BACK = 8;
        private const int VK_TAB = 9;
        private const int VK_RETURN = 13;
        private const int VK_SPACE = 32;
        private const int VK_UP = 38;
        private const int VK_DOWN = 40;
        private const int VK_F1 = 112;
        private const int VK_F2 = 113;

        /// <summary>
        /// GetAsyncKeyState is non-zero while the key is down or if it was pressed since the
        /// previous query; the timer tests only for non-zero.
        /// </summary>
        [DllImport("coredll.dll")]
        static extern int GetAsyncKeyState(int vkey);
        /// <summary>
        /// Laid out in sequence for the SHRecognizeGesture call in MouseDown1.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SHRGINFO
        {
            public int cbSize;
            public IntPtr hwndClient;
            public int ptDownx;
            public int ptDowny;
            public int dwFlags;

        }
        /// <summary>
        /// Used only when winCE is set, to detect a tap-and-hold on the control.
        /// </summary>
        [DllImport("aygshell.dll")]
        public static extern int SHRecognizeGesture(ref SHRGINFO s);
		
		
        public Grid()
		{			
			InitializeComponent();
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;            
            // Only OS versions 5.0, 6.0 and 7.0 count; winCE gates the gesture check in
            // MouseDown1.
            if ((vs.Major == 5 || vs.Major == 6 || vs.Major == 7) && vs.Minor == 0) winCE = true;
           
           
            BackColor = def.colorListBack;            
            itemsPanel.BackColor = def.colorListBack;
                        
            // inicjalizacja prywatnego eventHandlers                         
            mouseClickHandler = new EventHandler(MouseClick);
            mouseDownHandler = new MouseEventHandler(MouseDown1);
		}
		/// <summary>
		/// Adding predefinied control,with prefedinied event.
		/// Use only for solitile control's,not for items as table rows.
		/// </summary>
		/// <param name="control">Must not be containtout items</param>
		public void AddItem(Control control)
        {
            itemsPanel.Controls.Add(control);
            // Handlers are attached to the control and to all of its children, so a tap on any
            // label inside it reaches MouseClick.
            SetHandlers(control, mouseClickHandler, mouseDownHandler);
            LayoutItems();
        }
		/// <summary>
		/// Give number of controls.
		/// </summary>
		public int GetNoControls()
         {
            return itemsPanel.Controls.Count;
         }

        /// <summary>
        /// w przypad³ku inicjalizowania procedur³y, musi byc ustawiona w³aœciwoœæ itemList.listN
        /// </summary>
        public int Start()
        {
            // N - widoczne na ekranie wiersze y1<=y<y2
            N = Height / itemList.GetHeightItem();
            // Example: Height 200 and row height 40 give N = 5; with 50 database rows, M stays at
            // 20.
            dbItems = engine.GetNoAllItems();       

            M = mMax;          // maksymalnie zczytywanych z DB- co oznacza odswie¿nie co M krokow
            // Without this clamp, a table of 8 rows would still ask for 20 and build 20-based
            // ranges.
            if (M > dbItems) M = dbItems;

            //// odswiezenie grid'a
            RemoveItems();

            // Only as many row controls as both fit and exist are built; the rows are reused and
            // only refilled while scrolling.
            for (int i = 0; i < Math.Min(N, M); i++)
            {
                ItemList item = itemList.listN();
                item.ContextMenu = contexMenu;
                itemsPanel.Controls.Add(item);
                SetHandlers(item, mouseClickHandler, mouseDownHandler);
            }
            LayoutItems();

            // ustawienie zakresu
            x1 = 0;
            // At first the loaded range is 0..M, without wrapping, so ExistInList sees x1 < x2.
            x2 = x1 + M;

            // ustawienie p wier¿a kalsy ListItem -jego w³aiwoœc lp;
            y1 = 0;
            y2 = y1 + N;
            // With room for three or more rows, the second row is highlighted (selected 1, lp 2),
            // so that one row shows above it; smaller grids or tables highlight the first row, and
            // an empty table gives lp 0.
            if (N > 2)
            {
                if (dbItems > 2)
                {
                    selected = 1;
                    lp = 2;
                }
                else if (dbItems > 0)
                {
                    lp = 1;
                    selected = 0;
                }
                else
                {
                    lp = 0;
                    selected = 0;
                }
            }
            else
            {
                if (dbItems > 0)
                {
                    lp = 1;
                    selected = 0;
                }
                else
                {
                    lp = 0;
                    selected = 0;
                }
            }

            list = engine.GetListX1X2(x1, x1 + M);
            // If the engine returns fewer rows than it reported, dbItems is cut to what came back
            // and the rows are rebuilt. Example: 50 reported, 12 returned with x1 = 0 gives
            // dbItems = 12, M = 12 and 5 rows.
            if (x1 + M <= dbItems)
            {
                if (list.Count() < M)
                {
                    dbItems = (int)x1 + list.Count();

                    if (M > dbItems) M = dbItems;

                    //// odswiezenie grid'a
                    RemoveItems();

                    for (int i = 0; i < Math.Min(N, M); i++)
                    {
                        ItemList item = itemList.listN();
                        item.ContextMenu = contexMenu;
                        itemsPanel.Controls.Add(item);
                        SetHandlers(item, mouseClickHandler, mouseDownHandler);
                    }
                    LayoutItems();
                }
            }

            // The first N fetched rows fill the screen, which matches y1 = 0 and y2 = N.
            itemList.FillItems(list.Where((p, i) => (i >= 0 && i < N)).ToArray());

            t1 = 0;
            // t1 is reset first, so the first tick after Start treats any held arrow as a fresh
            // press.
            tmUpDown.Enabled = true;         
            return dbItems;
        }

        public IEnumerable<DataRow> GetShowedList()
        {
            IEnumerable<DataRow> test;

            // Example of the wrapped case with list holding 20 rows: y1 = 18 and y2 = 3 give rows
            // 18, 19, 0, 1 and 2, in screen order.
            if (y1 < y2)
                test = list.Where((p, i) => (i >= y1 && i < y2)).ToArray();
            else
            {
                test = list.Where((p, i) => (i >= y1)).ToArray();
                test = test.Concat(list.Where((p, i) => (i < y2))).ToArray();
            }
            return test;
        }

        public void RefreshList(int x)
        {
            // The highlighted entry in list gets the values of database row x, fetched as the
            // one-row range x..x; the row controls are not refilled here.
            list.ElementAt<DataRow>(GetCurrentInList()).ItemArray = engine.GetListX1X2(x, x).ElementAt<DataRow>(0).ItemArray;
        }

        public void Suspend()
        {
            tmUpDown.Enabled = false;
        }

        public void Go()
        {
            tmUpDown.Enabled = true;

        }
        public void Stop()
        {
            tmUpDown.Enabled = false;
            // Stop clears the rows; Start must be called again before the grid shows anything.
            RemoveItems();
        }

		public System.Windows.Forms.Control.ControlCollection Items
		{
			get
			{
				return itemsPanel.Controls;
			}
		}
        public int GetLp()
        {
            return lp;
        }
        /// <summary>
        /// tylko tak mo¿na ustawiæ lp
        /// </summary>
        /// <param name="lp"></param>
        public void SetLp(int lp)
        {

            // c is the signed distance to the new position; when c is 0 only ChangeSelected is
            // raised.
            int c = lp - this.lp;
            this.lp = lp;
            int limit;
            bool exist;

            if (c > 0)
            {
                // lp is stepped back by one because Move always advances it once more; the same
                // goes for the lp++ below.
                this.lp--;
                // The highlight may go down at most to row N-2, keeping one row below it; a table
                // shorter than N allows one more row. Example: N = 5, selected 1 and lp 2 to 10
                // give c = 8 and selected = 3.
                limit = N - 2;
                if (dbItems < N) limit++;
                if (selected + c >= limit)
                {
                    selected = N - 2;
                }
                else
                {
                    selected += c - 1;
                }
                // A jump counts as loaded only if the target index lp-1 and the index N rows
                // before it are both in x1..x2; otherwise the window is refetched.
                exist = ExistInList(lp - 1, -N);
                if (!exist)
                {
                    // The new range is placed so that the target lands on list index N-2, which
                    // Move's forced path then shows with y1 = 0 and the target on row N-2.
                    x1 = lp - 1 - (N - 2);
                    if (x1 < 0) x1 += dbItems;
                    x2 = x1 + M;
                    x2 %= dbItems;
                    Move(false, true);
                }
                else
                {
                    Move(false, false);
                }
            }
            if (c < 0)
            {
                // Moving up, the highlight stops at row 1 so that one row stays visible above it.
                this.lp++;
                limit = 1;
                if (dbItems < N) limit--;
                if (selected + c <= limit)
                {
                    selected = 1;
                }
                else
                {
                    selected += c + 1;
                }
                exist = ExistInList(lp - 1, N);
                if (!exist)
                {
                    // The range is placed so that the target falls near its end; Move's forced
                    // upward path then shows list rows M-N..M-1.
                    x1 = lp - 1 - (M - N + 1);
                    if (x1 < 0) x1 += dbItems;
                    x2 = x1 + M;
                    if (dbItems > 0) x2 %= dbItems;
                    Move(true, true);
                }
                else
                {
                    Move(true, false);
                }
            }
            // Raised after every SetLp, including one with no change, and after every arrow step
            // in the timer.
            if (engine.ChangeSelected != null) engine.ChangeSelected(lp);
        }
        /// <summary>
        /// Zwraca pozycjê zaznaczon¹ na liœcie
        /// </summary>
        public int GetSelectedInList()
        {
            return selected;
        }

        /// <summary>
        /// Only when EnableMenu is null
        /// </summary>
        public void EnableContexMenu()
        { 
            // Only one menu is ever created; rows built before this call get it at the next Start.
            if (contexMenu != null) return;
            contexMenu = new ContextMenu();
            contexMenu.Popup += contextMenu1_Popup;

        }
        /// <summary>
        /// do obliczeñ-porównañ trzeba je uwzglêdniæ
        /// </summary>
        public void GetX1X2(out int x1, out int x2)
        {
            x1 = this.x1;
            x2 = this.x2;
        }
        public int GetNoItemsDB()
        {
            return dbItems;
        }
        private bool ExistInList(int x, int margin)
        {
            // Half-open test with wrapping; when x1 == x2 neither branch holds and no index counts
            // as loaded.
            bool curr = ((x1 < x2) && (x >= x1) && (x < x2))||
                          ((x1 > x2) && ((x >= x1) || (x < x2)));            
            if (margin != 0)
            {
                int nextx = x + margin;
                // The second index is wrapped by dbItems. Example: x = 2, margin -5 and dbItems 50
                // give 47.
                if (nextx < 0) nextx += dbItems;
                if (nextx > dbItems) nextx %= dbItems;
                bool next = ((x1 < x2) && (nextx >= x1) && (nextx < x2)) ||
                              ((x1 > x2) && ((nextx >= x1) || (nextx < x2)));

                // The answer is true only when both indexes are loaded, so the rows on screen
                // after the move are already in list.
                return (curr && next);
            }
            return curr;            
        }
        private void LayoutItems()
        {
            // Rows are stacked top to bottom at full width, and the panel is made exactly as tall
            // as they are.
            int y = 0;

            foreach (Control control in itemsPanel.Controls)
            {
                control.Location = new Point(0, y);
                control.Width = itemsPanel.ClientSize.Width;
                    
                y += control.Height;
            }
            itemsPanel.Height = y;
        }
        private void RemoveItems()
        {            
            // Removed from the end so the indexes still to visit don't shift; handlers are
            // detached first so the removed rows stop calling into the grid.
            for (int i = itemsPanel.Controls.Count - 1; i >= 0; i--)
            {
                RemoveHandlers(itemsPanel.Controls[i], mouseClickHandler, mouseDownHandler);
                itemsPanel.Controls.RemoveAt(i);
            }            
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Only widths follow the resize; the row heights and N are kept until the next Start.
            itemsPanel.Location = this.ClientRectangle.Location;
            itemsPanel.Width = ClientSize.Width;

            foreach (Control control in itemsPanel.Controls)
            {                
                control.Width = itemsPanel.ClientSize.Width;
            }
        } 
        void MouseClick(object sender, EventArgs e)
        {
            // A tap-and-hold already opened the menu in MouseDown1, so the Click it produces is
            // dropped.
            if (rightClick) { return; }            
            def.Sound("klawisz.wav");
            // A tap on a label of the row reaches here with the label as sender (under Mono
            // labels raise Click too); the row is the ItemList that holds it.
            Control row = sender as Control;
            // The pointer is let go first: the row's handler may wait on the screen it opens.
            row.Capture = false;
            while (row != null && !(row is ItemList)) row = row.Parent;
            if (engine != null)
            {
                // The tapped row's screen index is turned into a database position relative to the
                // highlight. Example: lp 10 and selected 3 with row 0 tapped give m = 7; lp 1 and
                // selected 1 with row 0 give 0, wrapped to dbItems.
                int pos = (row as ItemList).noItem;
                int m = lp + (pos - selected);
                if (m <= 0) m += dbItems;
                if (m > dbItems) m %= dbItems;
                SetLp(m);
                // Raised after SetLp, so GetCurrPid can report the row just tapped; an Enter press
                // comes here with pos == selected, so m == lp and nothing moves.
                if (engine.SelectedItem != null) engine.SelectedItem(engine.GetCurrPid(), ListEngine.WhoSeleckted.Mouse, "");
            }
            else
            {
                itemList.SelectedItem(row as ItemList);
            }
            if (DisableMenu != null)
                DisableMenu();
        }
        private void Move(bool up, bool forceReload)
        {
            // lp is changed first; every later branch reads the new value.
            if (up)
            {
                lp--;
            }
            else
            {
                lp++;
            }
            // When the table is shorter than the screen, nothing scrolls or wraps: only the
            // highlight moves, and lp is held to 1..dbItems.
            if (dbItems < N)
            {
                if (!up)
                {
                    if (lp <= dbItems)
                    {
                        if (selected < Math.Min(N, M) - 1) selected++;
                        itemList.FillItems(list);
                    }
                    else
                    {
                        selected = Math.Min(N, M) - 1;
                        lp = dbItems;
                    }

                }
                else
                {
                    if (lp > 0)
                    {
                        if (selected > 0) selected--;
                        itemList.FillItems(list);
                    }
                    else
                    {
                        lp = 1;
                    }
                }
            }
            else
            {
                // Without a forced reload, the highlight is first moved within its margin rows
                // (1..N-2, or 0..1 for a grid of two rows); only when it cannot move does the
                // window scroll.
                if (!forceReload)
                {
                    bool changed = false;
                    if (!up)
                    {
                        // Going past the last row wraps lp back to 1; going up past 1 wraps to
                        // dbItems below.
                        if (lp > dbItems) lp = 1;

                        if (N > 2)
                        {
                            if (selected < N - 2)
                            {
                                selected++;
                                changed = true;
                            }
                        }
                        else
                        {
                            if (selected == 0)
                            {
                                selected = 1;
                                changed = true;
                            }
                        }

                    }
                    else 
                    {
                        if (lp < 1) lp = dbItems;
                        if (N > 2)
                        {
                            if (selected > 1)
                            {
                                selected--;
                                changed = true;
                            }
                        }
                        else
                        {
                            if (selected == 1)
                            {
                                changed = true;
                                selected = 0;
                            }
                        }

                    }

                    if (changed)
                    {
                        itemList.FillItems(GetShowedList());
                        return;
                    }
                }
                // When the whole table is loaded, list indexes equal database indexes, so y1 and
                // y2 follow lp directly and wrap by dbItems.
                if (M == dbItems)
                {
                   
                    if (!up)
                    {
                        if (N > 2)
                        {                          
                            // The window ends one row past lp. Example: dbItems 10, N 5 and lp 7
                            // give y1 3 and y2 8; lp 10 gives y2 11, set to 1, so row 0 shows
                            // under the last one.
                            y1 = lp - (N - 1); 
                            if (y1 < 0) y1 += dbItems;                            
                            y2 = lp+1;
                            if (y2 > dbItems) y2 = 1;
                        }
                        else
                        {
                            y1++;
                            if (y1 >= dbItems) y1 = 0;                            
                            y2 = y1 + 2 ;
                            if (y2 > dbItems) y2 = 1;
                        }
                    }
                    else // up
                    {
                        if (N > 2)
                        {                           
                            // Moving up, the window starts one row above lp, so the highlight
                            // stays on row 1.
                            y1 = lp -2;
                            if (y1 < 0) y1 += dbItems;                           
                            y2 = y1 + N ;
                            if (y2 > dbItems) y2 %= dbItems;
                        }
                        else
                        {
                            y1--;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + 2;
                            if (y2 > dbItems) y2 %= dbItems;
                        }
                    }
                    itemList.FillItems(GetShowedList());
                }
                else if (!up)
                {                    
					int next;
					if (lp > dbItems) lp = 1;
					// next is the 0-based index of the row after lp; 0 follows the last row.
					next = lp % dbItems;

                    if (ExistInList(next, 0) && !forceReload)
                    {
                        if (N > 2)
                        {
                            // The window is taken relative to x1, since list starts at database
                            // row x1.
                            y1 = lp - x1 - (N - 1);
                            if (y1 < 0) y1 += dbItems; 
                            y2 = y1 + N;
                        }
                        else
                        {
                            y1++;
                            if (y1 >= dbItems) y1 = 0;                            
                            y2 = y1 + 2;
                            if (y2 > dbItems) y2 = 1;
                        }
                        itemList.FillItems(list.Where((p, i) => ((i >= y1 && i < y2))).ToArray());                        
                    }
                    else
                    {
                        if (!forceReload)
                        {                            
                            if (N > 2)
                            {
                                // The range moves forward by M-N+1, so the last N-1 loaded rows
                                // become its first rows. Example: x1 0, M 20, N 5 and lp 20 give
                                // x1 16, x2 36, y1 0 and y2 5, with lp on row 3.
                                x1 += (M - (N) + 1);  
                            }
                            else
                            {
                                x1 += (M - N);
                            }
							x1 %= dbItems;
                            x2 = x1 + M;
                            x2 %= dbItems;
                        }
                        // A forced reload keeps the x1 that SetLp set, which also gives y1 = 0
                        // here.
                        if (N > 2)
                        {
                            y1 = lp - x1  - (N - 1);
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + N ;

                            list = engine.GetListX1X2(x1, x2);

                            itemList.FillItems(list.Where((p, i) => (i >= 0 && i < N)).ToArray()); 
                        }
                        else
                        {
                            y1 = lp - x1  - N;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + N;
                            list = engine.GetListX1X2(x1, x2);
                            itemList.FillItems(list.Where((p, i) => (i >= y1 && i < y2)).ToArray());
                        }
                    }
                }
                else //if(up)
                {                    
					int prev;					
                    if (lp < 1) lp = dbItems;
					// prev is the 0-based index of the row above lp, wrapped to the end.
					prev = lp - 2;
					if (prev < 0) prev += dbItems;

                    if (ExistInList(prev, 0) && !forceReload)
                    {
                        if (N > 2)
                        {
                            y1 = lp - x1 - 2;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + N;
                        }
                        else
                        {
                            y1--;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + 2;
                            if (y2 > dbItems) y2 %= dbItems;
                        }
                        itemList.FillItems(list.Where((p, i) => ((i >= y1 && i < y2))).ToArray());                        
                    }
                    else
                    {
                        if (!forceReload)
                        {                            
                            if (N > 2)
                            {
                                // The range moves back by M-N+1, so the first N-1 loaded rows
                                // become its last rows. Example: x1 16, M 20, N 5 and lp 17 give
                                // x1 0 and y1 15, and rows 15..19 are shown.
                                x1 -= (M - (N) + 1);  
                            }
                            else
                            {
                                x1 -= (M - N);
                            }
							if (x1 < 0) x1 += dbItems;
                            x2 = x1 + M;
							x2 %= dbItems;
                        }
                        if (N > 2)
                        {
                           
                            y1 = lp - x1 - 2;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + N;
                            list = engine.GetListX1X2(x1, x2);
                            
                            itemList.FillItems(list.Where((p, i) => ((i >= M-(N)) && (i < M))).ToArray());                            
                        }
                        else
                        {
                            
                            y1 = lp - x1 - 1;
                            if (y1 < 0) y1 += dbItems;
                            y2 = y1 + N;
                            list = engine.GetListX1X2(x1, x2);
                            itemList.FillItems(list.Where((p, i) => ((i >= y1 && i < y2))).ToArray());    
                        }
                    }
                }
            }
        }
        private void tmUpDown_Tick(object sender, EventArgs e)
        {
            // Keys are checked in a fixed order, and the first that is down with a handler set
            // ends the tick, so it also stops navigation.
            if ((int)anyKey > 0)
            {
                if (GetAsyncKeyState((int)anyKey) != 0)
                {
                    if(AnyKey != null) { AnyKey(sender, e); return; }
                }
            }

            // F2 and Backspace both call Filtruj.
            if (GetAsyncKeyState(VK_F2) != 0 || GetAsyncKeyState(VK_BACK) != 0)
            {
                if (Filtruj != null)
                {
                    Filtruj(sender, e);
                    return;
                }
            }
            if (GetAsyncKeyState(VK_TAB) != 0)
            {
                if (EnableMenu != null)
                {
                    EnableMenu();
                    return;
                }
            }
            if (GetAsyncKeyState(VK_F1) != 0 || GetAsyncKeyState(VK_SPACE) != 0)
            {
                if (engine.grid != null)
                {
                    if (Plusik != null)
                    {
                        // Plusik stays null during the call, so a tick that runs while the handler
                        // is busy finds nothing to call; afterwards the saved delegate is put
                        // back. With F1 or Space down, the tick ends here even when Plusik is
                        // null.
                        EventHandler x = Plusik;
                        Plusik = null; // usuwa bezpiecznie pierwsz¹ w kolejnoœci metodê
                        x(sender, e);
                        Plusik = x;
                    }                    
                    return;
                }
            }
            // If Enter returns false, the tick goes on to the selection and navigation below.
            if (GetAsyncKeyState(VK_RETURN) != 0)
            {
                if ((Enter != null)&&(Enter()))
                { return; }                
                
            }
            else if(!keyPressed)
            {
                // Digits are read only while Return is up; the first key found down adds one digit
                // and ends the tick.
                for (int i = 0; i < 10; i++)
                {
                    if (GetAsyncKeyState('0' + i) != 0)
                    {                     
                        keyBufor += i;
                        keyPressed = true;
                        return;
                    }
                }
            }
            else
            {
                // Digits resume only once no digit key is down.
                bool another = false;
                for (int i = 0; i < 10; i++)
                {
                    if (GetAsyncKeyState('0' + i) != 0)
                        another = true;
                }
                if (!another) keyPressed = false;
            }
            bool oup = (GetAsyncKeyState(VK_UP) != 0);
            bool odown = (GetAsyncKeyState(VK_DOWN) != 0);
            bool oenter;

            if (enterKey == 0) oenter = (GetAsyncKeyState(VK_RETURN) != 0);
            else oenter = GetAsyncKeyState(enterKey) != 0;


            // With no key or flag active, the repeat counter resets, so the next press acts at
            // once.
            if (!downKey && !upKey && !oup && !odown && !oenter)
            {
                t1 = 0;
            }
            else
            {
                if (oenter)  // opcja wybór
                {
                    // Selection fires only on the first tick of a press, since t1 stays at 1 while
                    // the key is held and goes back to 0 on release.
                    if (t1 == 0)
                    {   // pierwsza iteracja                        
                        t1 = 1;
                        // A key press is no click after a tap-and-hold, so it is never ignored.
                        rightClick = false;
                        // The highlighted row control is passed as sender, so the key press takes
                        // the same path as a tap on that row.
                        if (dbItems != 0)
                        { MouseClick(Items[selected], e); }
                    }
                }
                else // poruszanie siê w kole
                {

                    // The first tick moves at once, the next six ticks skip, and from then on each
                    // tick moves: with a 30 ms interval that is a pause of about 180 ms before the
                    // repeat.
                    if ((t1 == 0) || (t1 > 6))
                    {
                        if ((downKey) || (odown))
                        {
                            Move(false, false);
                            if (engine.ChangeSelected != null)
                                engine.ChangeSelected(lp);
                        }
                        if ((upKey) || (oup))
						{
                            Move(true, false);
                            if (engine.ChangeSelected != null)
                                engine.ChangeSelected(lp);
						}
                    }
                    t1++;
                }
            }
        }
        private static void SetHandlers(Control control, EventHandler mouseClick, MouseEventHandler mouseDown)
        {
            // Removing before adding keeps a control that is registered twice from getting its
            // handler twice.
            control.Click -= mouseClick;
            control.MouseDown -= mouseDown;
            control.Click += mouseClick;
            control.MouseDown += mouseDown;
            // Children are visited too, so nested labels inside a row route their clicks here.
            foreach (Control c in control.Controls)            
            {
                SetHandlers(c, mouseClick, mouseDown);
            }
        }
        private static void RemoveHandlers(Control control, EventHandler mouseClick, MouseEventHandler mouseDown)
        {
            control.Click -= mouseClick;
            control.MouseDown -= mouseDown;
            foreach (Control c in control.Controls)
            {
                RemoveHandlers(c, mouseClick, mouseDown);
            }
        }

        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            // Only the menu made by EnableContexMenu is wired to this handler.
            if (EnableMenu != null)
            {
                EnableMenu();
            }

        }
        private void MouseDown1(object sender, MouseEventArgs e)
        {
            // Gestures are checked only on the OS versions flagged in the constructor, and only
            // when a menu callback exists.
            if (!winCE) return;
            if (EnableMenu == null) return;
            SHRGINFO shrg;
            shrg.cbSize = 20;
            shrg.hwndClient = base.Handle;
            shrg.dwFlags = 3; // return in real time RGN_NOTIFYALWAYS 
            shrg.ptDownx = e.X;
            shrg.ptDowny = e.Y;
            int result = Grid.SHRecognizeGesture(ref shrg);
            // Every mouse down clears the flag first, so only a hold that was just recognised
            // suppresses the following Click.
            rightClick = false;
            if (result == 1000) // right click
            {
                rightClick = true;
                EnableMenu();
            }

        }
        private int GetCurrentInList()
        {
            // The modulo maps the highlight into list even when the visible slice wraps. Example:
            // y1 18, selected 3 and M 20 give index 1.
            return ((y1 + selected) % M);
        }
	}
}
