using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Grid;

namespace raldanex.Listy
{
    /// <summary>
    /// Lista wykorzystywana do tworzenia menu, czyli głownego okna nawigacyjnego między ekranami
    /// </summary>
    public class menuItem : ItemList
    {
        public enum MenuWidth { LikeText, LikeList }
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Akcja wykonująca się po zatwierdzeniu funkcji
        /// </summary>
        public Lista.DMenuAction menuAction;
        
        /// <summary>
        /// Zmienna przechowująca szerokość elementu ustawioną w konfiguracji bazy
        /// </summary>
        public int lp;

        /// <summary>
        /// Element przechowujący informacje o silniku listy potrzebne do pobrania danych o skalowaniu
        /// </summary>
        public ListEngine engine;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only components is disposed here; the label is released by base.Dispose with the control
        /// collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 22);
            this.label1.Text = "label1";
            // 
            // menuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Name = "menuItem";
            this.Size = new System.Drawing.Size(63, 45);
            this.ResumeLayout(false);
        }
        #endregion

        
        /// <summary>
        /// Konstruktory priorytetyzują szerokość elementu menu ustawioną na LikeText czyli specjalnie dla menu
        /// </summary>
        /// <param name="text"></param>
        /// <param name="engine"></param>
        public menuItem(string text, ListEngine engine)
        {
            // engine is set before InitializeComponent, so it is already available while the
            // control is being built.
            this.engine = engine;
            InitializeComponent();
            Init(text, menuItem.MenuWidth.LikeText, 0);
        }

        public menuItem(string text, menuItem.MenuWidth width, int height, ListEngine engine)
        {
            this.engine = engine;
            InitializeComponent();
            Init(text, width, height);
        }

        private void Init(string text, menuItem.MenuWidth width, int height)
        {
            //Ustalenie kolorow
            BackColor = Grid.def.colorBack;
            label1.BackColor = Grid.def.colorBack;
            label1.ForeColor = Grid.def.colorFore;
            itemColor.back = Grid.def.colorBack;
            itemColor.fore = Grid.def.colorFore;
            itemColor.frame = Grid.def.colorFore;

            //Ustalenie rozmiaru elementu
            label1.Text = text;
            if (width == menuItem.MenuWidth.LikeText)
            {
                // In LikeText mode the width fits the measured text plus 30 px of padding, and the
                // height stays at the designer value unless height overrides it.
                Graphics grf = CreateGraphics();
                Size = new Size((int)grf.MeasureString(label1.Text, label1.Font).Width + 30, Size.Height);
                grf.Dispose();
            }
            else
            {
                label1.TextAlign = ContentAlignment.MiddleLeft;
            }
            // A height of 0 or less keeps the designer height of 45.
            if (height > 0)
            {
                Height = height;
            }

            // Painting goes through this delegate, which OnPaint calls, so it must be set before
            // the first paint or OnPaint fails.
            onPaint = new System.EventHandler(this.ItemList_onPaint);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            onPaint(this, e);
        }

        /// <summary>
        /// Akcja wykonująca się po zatwierdzeniu na menu funkcji
        /// </summary>
        /// <param name="item">zatwierdzony element</param>
        public override void SelectedItem(ItemList item)
        {
            (item as menuItem).menuAction();
        }
    }
}
