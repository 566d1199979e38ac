/*
 * Provides a picture box that can act as a two-state check box. SetCheckBox switches between two
 * resource icons, each scaled to the control's current size by resizeBitmap, and a click toggles
 * the state when CheckBoxIcon is set. The replaced Image property resizes the control to every
 * image assigned to it, so the size the next resizeBitmap call uses is the size of the last image
 * set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace raldanex
{
	public class CheckablePictureBox : System.Windows.Forms.PictureBox, System.ComponentModel.ISupportInitialize
	{
        /// <summary>
        /// checkedBox holds the state that GetCheckBoxState reports, and only SetCheckBox changes
        /// it.
        /// </summary>
        bool noBeep, resize, checkBoxIcon, checkedBox;
		public bool NoBeep { get { return noBeep; } set { noBeep = value; } }
        public bool ResizeXY { get { return resize; } set { resize = value; } }
        public bool CheckBoxIcon { get { return checkBoxIcon; } set { checkBoxIcon = value; } }

        public void SetCheckBox(bool checkedBox)
        {
            if (!checkedBox)
            {
                this.checkedBox = false;
                this.Image = resizeBitmap(raldanex.Properties.Resources.check_none);
            }
            else
            {
                this.checkedBox = true;
                this.Image = resizeBitmap(raldanex.Properties.Resources.check_yes);
            }
        }
        public bool GetCheckBoxState() { return this.checkedBox; }

		private System.ComponentModel.IContainer components = null;

		public CheckablePictureBox()
		{
            InitializeComponent();
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public void BeginInit()
        {
            // nie robi nic
        }

        public void EndInit()
        {
            // nie robi nic
        }

        System.Drawing.Color tColor;
		/// <summary>
		/// Hides the base Image. Assigning the same reference again does nothing, while a non-null
		/// image first has its top-left pixel stored in tColor and then sets the control's width
		/// and height to its own.
		/// </summary>
		public new System.Drawing.Image Image 
		{
			set
			{
				if (base.Image == value) return;
				if (value != null)
				{
					Bitmap	b = new Bitmap(value);
					tColor = b.GetPixel(0, 0);
					base.Width = value.Width;
					base.Height = value.Height;
				}
            
				base.Image = value;
			}
            get { return base.Image; }
		}

		protected override void OnClick(EventArgs e)
		{
			if (!noBeep) system.Sound("klawisz.wav");
            if (CheckBoxIcon) SetCheckBox(!checkedBox);
            // A handler may wait in a loop of its own (a module screen): the pointer is let go
            // first, so that the screen it opens gets the taps.
            Capture = false;
			base.OnClick(e);
		}

        /// <summary>
        /// Draws the whole original into a new bitmap of the control's size, so a 64x64 icon on a
        /// 32x32 box becomes 32x32. With ResizeXY set, ResizeIcon may cut the height first.
        /// </summary>
        public Bitmap resizeBitmap(Bitmap original)
        {
            int iconWide = this.Width, iconHeight = this.Height;

            if (ResizeXY)
                ResizeIcon(ref iconWide, ref iconHeight);

            Rectangle source_rect = new Rectangle(0, 0, original.Width, original.Height);
            Rectangle dest_rect = new Rectangle(0, 0, iconWide, iconHeight);

            Bitmap resized_icon = new Bitmap(iconWide, iconHeight);
            Graphics gr = Graphics.FromImage(resized_icon);
            gr.DrawImage(original, dest_rect, source_rect, GraphicsUnit.Pixel);

            return resized_icon;
        }
        bool resized;
        /// <summary>
        /// Cuts the height only on the first call for this control: on a square screen 32 becomes
        /// 32*80/100 = 25, on a landscape one 32*48/64 = 24, and on a portrait one it stays 32. The
        /// resized flag matters because the Image setter then makes Height 25, so a second pass
        /// would cut it again.
        /// </summary>
        private void ResizeIcon(ref int iconWide, ref int iconHeight)
        {
            if (resized) return;

            resized = true;
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;

            if (width == height)
            {
                iconHeight = iconHeight * 80 / 100;
            }
            else if (width > height)
            {
                iconHeight = iconHeight * 48 / 64;
            }
        }
	}
}
