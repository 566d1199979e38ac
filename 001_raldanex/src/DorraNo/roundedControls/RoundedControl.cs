/*
 * Paints a filled rounded rectangle with an optional border. The corners outside the shape are
 * filled with the parent's BackColor in OnPaintBackground, so the control blends into its parent.
 * Setting BorderColor or BorderSize invalidates the control, so the next paint uses the new value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DorraNo.roundedControls
{
    /// <summary>
    /// Control drawn as a rounded rectangle in BackColor with a BorderSize border in BorderColor;
    /// the base of KeyButton, which draws its labels over it.
    /// </summary>
    public class RoundedControl : Control
    {
        private Color borderColor = Color.Black;
        private int borderSize = 1;

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int BorderSize
        {
            get { return borderSize; }
            set { borderSize = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Parent != null ? Parent.BackColor : SystemColors.Control))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // r is the diameter of each corner arc, so the visible corner radius is r/2; for
            // example, an 80x40 control gives r = 40/4 + 1 = 11.
            int r = System.Math.Min(ClientSize.Width, ClientSize.Height) / 4 + 1;
            // Insetting by half the pen width keeps the border stroke, which is centred on the
            // path, inside the client area; with borderSize 0 the path runs along the edges.
            Rectangle rc = new Rectangle(borderSize / 2, borderSize / 2, ClientSize.Width - borderSize - 1, ClientSize.Height - borderSize - 1);
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rc.Left, rc.Top, r, r, 180, 90);
                path.AddArc(rc.Right - r, rc.Top, r, r, 270, 90);
                path.AddArc(rc.Right - r, rc.Bottom - r, r, r, 0, 90);
                path.AddArc(rc.Left, rc.Bottom - r, r, r, 90, 90);
                path.CloseFigure();
                using (SolidBrush brush = new SolidBrush(BackColor))
                    e.Graphics.FillPath(brush, path);
                if (borderSize > 0)
                    using (Pen pen = new Pen(borderColor, borderSize))
                        e.Graphics.DrawPath(pen, path);
            }
            // Raises Paint after the shape is drawn, so any handlers draw on top of it.
            base.OnPaint(e);
        }
    }
}
