// Stand-in for the signature capture control (MiveRix.Embedded.SignatureUserControl.SignatureControl),
// an outside managed control of the handheld that the signature program (017_MiveRix) uses; it
// can't be had. Only the members the program calls: it records the pen (mouse) strokes, draws them
// with the border, the signature line, the prompt and the overlay text, saves that picture as
// jpg/png/bmp, and saves and loads the strokes as a vector file (one stroke a line, "x,y" points).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MiveRix.Embedded.SignatureUserControl
{
    /// <summary>
    /// Any mouse press starts a new stroke in strokes, and moves with the left button held extend
    /// it until release. Draw renders the line, the prompt, the overlay text, the strokes and then
    /// the border for both OnPaint and SaveImage, so a saved image shows what the screen shows.
    /// Every property setter and every change to the strokes calls Invalidate to repaint.
    /// </summary>
    public class SignatureControl : Control
    {
        public enum ImgFormat
        {
            jpg = 0,
            png = 1,
            bmp = 2,
        }

        readonly List<List<Point>> strokes = new List<List<Point>>();
        List<Point> stroke;
        bool horizLineVisible = true, showOverlayText = true, promptShowAlways = true;
        int penWidth = 2, borderWidth = 1;
        Color borderColor = Color.Black, penColor = Color.Black;
        Point horizLineLocation = new Point(-1, -1), promptLocation = new Point(-1, -1);
        Size horizLineSize = new Size(-1, 1);
        string overlayText = "";
        Font promptFont = new Font("Tahoma", 10F, FontStyle.Regular);

        public SignatureControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool HorizLineVisible { get { return horizLineVisible; } set { horizLineVisible = value; Invalidate(); } }
        public bool ShowOverlayText { get { return showOverlayText; } set { showOverlayText = value; Invalidate(); } }
        public bool PromptShowAlways { get { return promptShowAlways; } set { promptShowAlways = value; Invalidate(); } }
        public int PenWidth { get { return penWidth; } set { penWidth = value; Invalidate(); } }
        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; Invalidate(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Invalidate(); } }
        public Color PenColor { get { return penColor; } set { penColor = value; Invalidate(); } }
        /// <summary>-1 in a coordinate: placed by the control (line at three quarters of the height).</summary>
        public Point HorizLineLocation { get { return horizLineLocation; } set { horizLineLocation = value; Invalidate(); } }
        public Size HorizLineSize { get { return horizLineSize; } set { horizLineSize = value; Invalidate(); } }
        public Point PromptLocation { get { return promptLocation; } set { promptLocation = value; Invalidate(); } }
        public string OverlayText { get { return overlayText; } set { overlayText = value ?? ""; Invalidate(); } }
        public Font PromptFont { get { return promptFont; } set { promptFont = value; Invalidate(); } }

        /// <summary>True once there is ink.</summary>
        public bool IsValid
        {
            get { return strokes.Exists(s => s.Count > 0); }
        }

        public void Clear()
        {
            strokes.Clear();
            stroke = null;
            Invalidate();
        }

        /// <summary>Saves what the control shows; 0 = saved, else 1.</summary>
        public int SaveImage(string path, ImgFormat format, int quality)
        {
            try
            {
                using (Bitmap bitmap = new Bitmap(Width, Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                        Draw(g);
                    if (format == ImgFormat.jpg)
                    {
                        ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                        EncoderParameters parameters = new EncoderParameters(1);
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                        bitmap.Save(path, jpeg, parameters);
                    }
                    else
                        bitmap.Save(path, format == ImgFormat.png ? ImageFormat.Png : ImageFormat.Bmp);
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        public void SaveVector(string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
                foreach (List<Point> s in strokes)
                    writer.WriteLine(string.Join(" ", s.ConvertAll(p => p.X + "," + p.Y).ToArray()));
        }

        public void LoadVector(string path)
        {
            List<List<Point>> loaded = new List<List<Point>>();
            foreach (string line in File.ReadAllLines(path))
            {
                List<Point> s = new List<Point>();
                foreach (string pair in line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] xy = pair.Split(',');
                    s.Add(new Point(int.Parse(xy[0]), int.Parse(xy[1])));
                }
                loaded.Add(s);
            }
            strokes.Clear();
            strokes.AddRange(loaded);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            stroke = new List<Point> { e.Location };
            strokes.Add(stroke);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (stroke != null && e.Button == MouseButtons.Left)
            {
                stroke.Add(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            stroke = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics);
        }

        void Draw(Graphics g)
        {
            g.Clear(BackColor);
            int lineY = horizLineLocation.Y < 0 ? Height * 3 / 4 : horizLineLocation.Y;
            int lineX = horizLineLocation.X < 0 ? 10 : horizLineLocation.X;
            if (horizLineVisible)
            {
                int lineWidth = horizLineSize.Width < 0 ? Width - 2 * lineX : horizLineSize.Width;
                using (Brush brush = new SolidBrush(ForeColor))
                    g.FillRectangle(brush, lineX, lineY, lineWidth, Math.Max(1, horizLineSize.Height));
            }
            if (promptShowAlways || !IsValid)
            {
                Point at = promptLocation.X < 0 || promptLocation.Y < 0
                    ? new Point(lineX, lineY - promptFont.Height) : promptLocation;
                using (Brush brush = new SolidBrush(ForeColor))
                    g.DrawString("X", promptFont, brush, at);
            }
            if (showOverlayText && overlayText.Length > 0)
                using (Brush brush = new SolidBrush(ForeColor))
                    g.DrawString(overlayText, Font, brush, borderWidth + 2, borderWidth + 2);
            using (Pen pen = new Pen(penColor, penWidth))
                foreach (List<Point> s in strokes)
                    if (s.Count > 1)
                        g.DrawLines(pen, s.ToArray());
                    else if (s.Count == 1)
                        g.DrawEllipse(pen, s[0].X, s[0].Y, 1, 1);
            if (borderWidth > 0)
                using (Pen pen = new Pen(borderColor, borderWidth))
                    g.DrawRectangle(pen, borderWidth / 2, borderWidth / 2, Width - borderWidth, Height - borderWidth);
        }
    }
}
