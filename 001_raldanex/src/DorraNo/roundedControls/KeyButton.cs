/*
 * A keyboard key button on a rounded base control that draws two captions, Text near the bottom
 * and UpText near the top. ShiftActive swaps which caption gets the large font and which is grey.
 * OnMouseDown saves the current border, back and fore look and applies the Clicked* values.
 * OnMouseUp plays a key sound and restores the saved look. It therefore relies on a mouse-down
 * coming before each mouse-up.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorraNo.roundedControls
{
    public class KeyButton : RoundedControl
    {
        /// <summary>
        /// Secondary caption painted above Text; the UpText setter does not call Invalidate, so a
        /// new value appears only at the next repaint.
        /// </summary>
        private string upText;
        private Color colorUpText;

        /// <summary>
        /// Snapshot of the live look, taken in OnMouseDown and put back in OnMouseUp.
        /// </summary>
        private Color tempBackColor;
        private Color tempBorderColor;
        private int tempBorderSize;

        /// <summary>
        /// These lowercase fields hold the pressed look behind the Clicked* properties; the
        /// capitalized BorderColor, BorderSize, BackColor and ForeColor are the inherited live
        /// appearance.
        /// </summary>
        public Color backColor;
        private Color borderColor;
        private int borderSize;
        private Color foreColor;
        private Color tempForeColor;
        /// <summary>
        /// Picks the OnPaint layout: when true, UpText gets the large font and Text the small one.
        /// </summary>
        public bool shiftActive;

        public string UpText
        {
            get { return upText; }
            set { upText = value; }
        }

        public Color ColorUpText
        {
            get { return colorUpText; }
            set { colorUpText = value; Invalidate(); }
        }

        public Color ClickedForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        public Color ClickedBackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        public Color ClickedBorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int ClickedBorderSize
        {
            get { return borderSize; }
            set { borderSize = value; Invalidate(); }
        }

        /// <summary>
        /// Each call flips the state and swaps colours: turning on moves the current ForeColor into
        /// ColorUpText and greys Text, and turning off moves ColorUpText back into ForeColor and
        /// greys UpText.
        /// </summary>
        public void ShiftActive()
        {
            if (!shiftActive)
            {
                shiftActive = true;
                ColorUpText = this.ForeColor;
                this.ForeColor = Color.Gray;
            }
            else
            {
                shiftActive = false;
                this.ForeColor = ColorUpText;
                ColorUpText = Color.Gray;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            //swith colors             
            tempBorderColor = BorderColor;
            tempBorderSize = BorderSize;
            tempBackColor = BackColor;
            tempForeColor = ForeColor;

            // The pressed values are applied only after the snapshot, so the snapshot keeps the
            // normal look rather than the pressed one.
            BorderColor = borderColor;
            BorderSize = borderSize;
            BackColor = backColor;
            ForeColor = foreColor;

            Invalidate(); 
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The sound plays before the base handler and before the colours are restored.
            raldanex.system.Sound("klawisz.wav");
            //return to the normal colors
            base.OnMouseUp(e);            
            BorderColor = tempBorderColor;
            BorderSize = tempBorderSize;
            BackColor = tempBackColor;
            ForeColor = tempForeColor;           
            Invalidate();
        }

        //design
        protected override void OnPaint(PaintEventArgs e)
        {
            //keys -> different label layout
            //first we draw text then upText
            //with a small change in y_axish of both

            //first draw with all key method of base class
            base.OnPaint(e);

            // Divisor for both font sizes: a primary screen taller than 350 pixels halves the
            // caption sizes.
            int ekran = 1;
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height > 350) ekran = 2;

            //labels
            SizeF newSize;
            Brush brush;

            // Small is H/(4*ekran) and large is 3H/(8*ekran); for a 40-pixel-high client that
            // gives 10 and 15 with ekran 1, or 5 and 7.5 with ekran 2.
            using (Font smallFont = new Font(Font.Name, (float)(ClientSize.Height) / (float)(4 * ekran), FontStyle.Regular))
            using (Font largeFont = new Font(Font.Name, 3f * (float)(ClientSize.Height) / (float)(8 * ekran), FontStyle.Regular))
            {
            if (shiftActive)
            {
                //Text
                newSize = e.Graphics.MeasureString(UpText,
                    smallFont);
                brush = new SolidBrush(this.ForeColor);
                try
                {
                    // Each caption is centred horizontally; vertically it sits at 5/6 (lower
                    // caption) or 1/7 (upper caption) of the free space, e.g. height 40 and text
                    // height 10 give y 25 and about 4.3.
                    e.Graphics.DrawString(Text,
                    smallFont,
                    brush, (ClientSize.Width - newSize.Width) / 2, 5f * (ClientSize.Height - newSize.Height) / 6f);
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }

                //UpText
                newSize = e.Graphics.MeasureString(UpText,
                    largeFont);
                brush = new SolidBrush(ColorUpText);
                try
                {
                    e.Graphics.DrawString(UpText,
                        largeFont,
                        brush, (ClientSize.Width - newSize.Width) / 2, (ClientSize.Height - newSize.Height) / 7f);
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }
            }
            else
            {
                //Text
                newSize = e.Graphics.MeasureString(Text,
                    largeFont);
                brush = new SolidBrush(this.ForeColor);
                try
                {
                    e.Graphics.DrawString(Text,
                    largeFont,
                        brush, (ClientSize.Width - newSize.Width) / 2, 5f * (ClientSize.Height - newSize.Height) / 6f);
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }

                //UpText
                newSize = e.Graphics.MeasureString(UpText,
                    smallFont);
                brush = new SolidBrush(ColorUpText);
                try
                {
                    e.Graphics.DrawString(UpText,
                        smallFont,
                        brush, (ClientSize.Width - newSize.Width) / 2, (ClientSize.Height - newSize.Height) / 7f);
                }
                finally
                {
                    if (brush != null) brush.Dispose();
                }
            }
            }
        }
    }
}
