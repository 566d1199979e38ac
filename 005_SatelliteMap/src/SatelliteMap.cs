/*
 * Draws a sky plot as a WinForms control: a centred earth image, N/S/E/W labels and one numbered
 * circle per satellite in view, placed by azimuth and elevation. A caller hands over two arrays
 * through SetSatellites, which keeps the references and asks for a repaint. The Paint handler then
 * builds the picture in an offscreen bitmap and copies it to the screen in one step. The Resize
 * handler keeps the control square and recomputes the centre point and earth diameter that the
 * paint code uses to place each satellite. The constructor must work out the DPI scale before it
 * loads the earth image, because the scale picks which bitmap resource is read.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SatelliteData;
using System.Reflection;
using System;
using System.Drawing.Drawing2D;


namespace SatelliteMap
{

    public class SatelliteMap : UserControl
    {

        // Needed to make sure all components are destroyed correctly

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// On an explicit dispose, releases the designer container if there is one, then lets the
        /// base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region WindowsFormDesigner

        /// <summary>
        /// Sets the design-time defaults and hooks the Paint and Resize handlers. The 96 DPI base
        /// is what m_dScale is measured against.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //' SatelliteMap
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.ForeColor = System.Drawing.Color.LightGray;
            this.Name = "SatelliteMap";
            this.Size = new System.Drawing.Size(170, 170);

            this.Paint += SatelliteMap_Paint;
            this.Resize += SatelliteMap_Resize;
            this.ResumeLayout(false);
        }
        #endregion


        //' Private Members
        private SatelliteData.Satellite[] m_ViewableSats;
        /// <summary>
        /// Satellites used in the fix. Paint only checks these by Id against the viewable list and
        /// never draws them directly.
        /// </summary>
        private SatelliteData.Satellite[] m_SolutionSats;
        /// <summary>
        /// Diameter of the plot circle, with equal width and height, set by the Resize handler.
        /// Half its width is the radius passed to FindEndCoordiates, and it stays zero until Resize
        /// first runs.
        /// </summary>
        private System.Drawing.Size m_EarthSize;
        /// <summary>
        /// Centre of the square control in client pixels, also set only by the Resize handler.
        /// </summary>
        private System.Drawing.Point m_CenterPoint;
        private Color m_BorderColor;
        private Color m_BackColor;
        private Color m_CircleColor;
        private Color m_MapTextColor;
        /// <summary>
        /// Fill colour for a satellite in view that is not in the solution list.
        /// </summary>
        private Color m_WeakSatColor;
        private Color m_GoodSatColor;

        /// <summary>
        /// Earth bitmap, loaded once in the constructor and drawn centred on m_CenterPoint.
        /// </summary>
        private Image m_imgEarth;
        /// <summary>
        /// Ratio of the current DPI to 96. For example, 144 DPI gives 1.5, and every pixel offset
        /// and size in this control is multiplied by it.
        /// </summary>
        private double m_dScale = 1.0;
        public SatelliteMap()
            : base()
        {


            InitializeComponent();
            m_BorderColor = Color.Gold;
            m_BackColor = this.BackColor;
            m_CircleColor = Color.DarkSlateGray;
            m_MapTextColor = Color.WhiteSmoke;
            m_WeakSatColor = Color.Goldenrod;
            m_GoodSatColor = Color.YellowGreen;

            // Float division, so 192 DPI yields exactly 2.0, which is the only value that selects
            // the double-size earth image below.
            m_dScale = this.CurrentAutoScaleDimensions.Height / 96;
            loadEarthImage();
        }

        //' This checks to see if a satellite is in the solution.  NULL can be passed in if it doesn't exist
        private bool IsInSolution(SatelliteData.Satellite SatInQuestion, ref SatelliteData.Satellite[] ListOfSats)
        {

            // Scans the whole list without stopping at the first match. A null satellite or a null
            // list gives false.
            var RetVal = false;

            if (ListOfSats != null && (SatInQuestion != null))
            {
                foreach (SatelliteData.Satellite SatInTheList in ListOfSats)
                {
                    // Matching is by Id, so a different object with the same Id counts as in the
                    // solution.
                    if (SatInTheList.Id == SatInQuestion.Id)
                    {
                        RetVal = true;
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Maps a satellite to pixel coordinates. Its distance from the centre is Radius times
        /// cos(elevation), so elevation 0 lands on the rim and 90 on the centre. Azimuth turns
        /// clockwise from north, which is up. Example with Radius 77, El 60 and Az 30: the length
        /// is 38.5, X = centre + (int)19.25 = +19 and Y = centre - (int)33.3 = -33.
        /// </summary>
        private System.Drawing.Point FindEndCoordiates(SatelliteData.Satellite SatInQuestion, System.Drawing.Point CenterPoint, int Radius)
        {

            var RetVal = new System.Drawing.Point(0, 0);
            //' Radius is the pixel radius of the circle

            double Az = SatInQuestion.Azimuth;
            double El = SatInQuestion.Elevation;

            var ConnectingLength = Math.Cos(AngleInRadians(El)) * (double)Radius;

            // Exact cardinal azimuths are placed straight along an axis without trigonometry.
            if (Az == 0)
            {
                RetVal.X = CenterPoint.X;
                // Screen Y grows downward, so north and the upper quadrants subtract from the
                // centre Y.
                RetVal.Y = CenterPoint.Y - (int)ConnectingLength;

            }
            else if (Az == 90)
            {
                RetVal.X = CenterPoint.X + (int)ConnectingLength;
                RetVal.Y = CenterPoint.Y;
            }
            else if (Az == 180)
            {
                RetVal.X = CenterPoint.X;
                RetVal.Y = CenterPoint.Y + (int)ConnectingLength;
            }
            else if (Az == 270)
            {
                RetVal.X = CenterPoint.X - (int)ConnectingLength;
                RetVal.Y = CenterPoint.Y;
            }
            else if (Az < 90)
            {
                RetVal.X = CenterPoint.X + (int)(ConnectingLength * Math.Sin(AngleInRadians(Az)));
                RetVal.Y = CenterPoint.Y - (int)(ConnectingLength * Math.Cos(AngleInRadians(Az)));
            }
            else if (Az < 180)
            {
                // Each quadrant reflects the azimuth into 0–90 degrees and sets the signs by hand.
                // Here 180-Az gives east and south offsets.
                RetVal.X = CenterPoint.X + (int)(ConnectingLength * Math.Sin(AngleInRadians(180 - Az)));
                RetVal.Y = CenterPoint.Y + (int)(ConnectingLength * Math.Cos(AngleInRadians(180 - Az)));
            }
            else if (Az < 270)
            {
                RetVal.X = CenterPoint.X - (int)(ConnectingLength * Math.Sin(AngleInRadians(Az - 180)));
                RetVal.Y = CenterPoint.Y + (int)(ConnectingLength * Math.Cos(AngleInRadians(Az - 180)));
            }
            else
            {
                // Reached for azimuths from 270 up to below 360, which are the west-north
                // quadrant. Casting to int truncates toward zero in every branch.
                RetVal.X = CenterPoint.X - (int)(ConnectingLength * Math.Sin(AngleInRadians(360 - Az)));
                RetVal.Y = CenterPoint.Y - (int)(ConnectingLength * Math.Cos(AngleInRadians(360 - Az)));
            }


            return RetVal;
        }


        /// <summary>
        /// Converts degrees to radians for Math.Sin and Math.Cos.
        /// </summary>
        private double AngleInRadians(double Degrees)
        {

            return Degrees * (Math.PI / 180.0);
        }
        /// <summary>
        /// Ignores the requested size and forces a square of 170 scaled pixels. Setting Size here
        /// raises Resize again, but that nested call computes the same size.
        /// </summary>
        private void SatelliteMap_Resize(object sender, System.EventArgs e)
        {
            Size TempSize = this.Size;

            TempSize.Width = Convert.ToInt32(170 * m_dScale);
            TempSize.Height = TempSize.Width;
            this.Size = TempSize;

            m_CenterPoint.X = TempSize.Width / 2;
            m_CenterPoint.Y = m_CenterPoint.X;
            // Leaves an 8 scaled pixel margin on each side. At scale 1 the size is 170, the centre
            // is 85, the earth is 154 and the radius is 77.
            m_EarthSize.Width = (m_CenterPoint.X * 2) - Convert.ToInt32((16 * m_dScale));
            m_EarthSize.Height = m_EarthSize.Width;

        }
        /// <summary>
        /// Any failure is reported in a message box and not rethrown, which leaves m_imgEarth
        /// unset.
        /// </summary>
        private void loadEarthImage()
        {
            System.IO.Stream fsInStream = null;

            try
            {
                var thisExe = System.Reflection.Assembly.GetExecutingAssembly();

                if (m_dScale == 2)
                {
                    // Resource names are looked up in this control's own assembly. A missing name
                    // makes the stream null, and then the Bitmap constructor below fails.
                    fsInStream = thisExe.GetManifestResourceStream("SatelliteMap.EarthX2.bmp");
                }
                else
                {
                    fsInStream = thisExe.GetManifestResourceStream("SatelliteMap.Earth.bmp");
                }

            }
            catch
            {
                MessageBox.Show("Error accessing resources to load the earth image!");
            }

            try
            {
                m_imgEarth = new Bitmap(fsInStream);
            }
            catch
            {
                MessageBox.Show("Error creating earth image!");
            }
        }

        //' This sets what satellites are to be drawn.  The caller should create two
        //' Satellite arrays and pass them here.  One is what satellites ARE in view, and the other is a list of
        //' the ones that are providing a FIX

        public void SetSatellites(ref SatelliteData.Satellite[] TotalSatsInView, ref SatelliteData.Satellite[] GoodSats)
        {
            // Stores the caller's array references, not copies, so later changes to those arrays
            // show on the next repaint.
            m_ViewableSats = TotalSatsInView;
            m_SolutionSats = GoodSats;
            // Invalidate only queues a repaint. The drawing happens in SatelliteMap_Paint.
            this.Invalidate();
        }

        /// <summary>
        /// The Paint handler clears and copies the full client area itself, so the default
        /// background erase is skipped.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            //' Do nothing so the background is not painted.
        }

        /// <summary>
        /// Draws one satellite as a 15 scaled pixel circle with its number inside. The circle is
        /// offset 8 left and 7 up so it sits roughly centred on Coordinate.
        /// </summary>
        private void DrawSatellite(System.Drawing.Graphics Canvas, System.Drawing.Point Coordinate, Color BrushColor, int SatNumber)
        {

            Brush MyBrush = new SolidBrush(BrushColor);
            Pen MyPen = new Pen(Color.Black);
            Brush TextBrush = new SolidBrush(Color.Black);      //' For the number inside the little satellite circle
            Font NumberFont = new Font(FontFamily.GenericSerif, 8.0f, FontStyle.Regular);

            //' Put a little circle with the number inside
            Canvas.FillEllipse(MyBrush, Coordinate.X - Convert.ToInt32(8 * m_dScale), Coordinate.Y - Convert.ToInt32(7 * m_dScale), Convert.ToInt32(15 * m_dScale), Convert.ToInt32(15 * m_dScale));
            Canvas.DrawEllipse(MyPen, Coordinate.X - Convert.ToInt32((8 * m_dScale)), Coordinate.Y - Convert.ToInt32((7 * m_dScale)), Convert.ToInt32((15 * m_dScale)), Convert.ToInt32((15 * m_dScale)));



            var NumStr = SatNumber.ToString();
            var TempSize = Canvas.MeasureString(NumStr, NumberFont);
            // The measured size is truncated to int before halving, so the text centre can be off
            // by up to a pixel.
            Point StringCenter = new Point(Coordinate.X - (int)TempSize.Width / 2, Coordinate.Y - (int)TempSize.Height / 2);
            Canvas.DrawString(NumStr, NumberFont, TextBrush, StringCenter.X, StringCenter.Y);
        }

        /// <summary>
        /// Each step is guarded by noErr, so once the clip check fails nothing else is drawn or
        /// copied to the screen. Any exception is shown in a message box, and the buffer and
        /// graphics are always disposed in the finally block.
        /// </summary>
        private void SatelliteMap_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Bitmap Buffer = null;
            Graphics Canvas = null;
            var noErr = true;

            try
            {
                // Get an offscreen DC.
                if (noErr)
                {
                    // The buffer covers the whole client area, is drawn at 0,0 and uses control
                    // coordinates. Drawing outside the buffer is simply dropped.
                    Buffer = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                }

                if (noErr)
                {
                    Canvas = Graphics.FromImage(Buffer);
                    Canvas.Clear(this.BackColor);
                }

                // Stop drawing if the PaintEventArgs clipping rectangle is empty.
                if (noErr)
                {
                    // An empty clip rectangle means there is nothing to repaint, so drawing stops
                    // here.
                    if(e.ClipRectangle.Height < 1 || e.ClipRectangle.Width < 1)
                    {
                        // With an empty clip, the cleared buffer is discarded without being shown.
                        noErr = false;
                    }
                }

                if (noErr)
                {
                    //' Draw the earth image.
                    var CenterX = m_CenterPoint.X - (m_imgEarth.Width / 2);
                    var CenterY = m_CenterPoint.Y - (m_imgEarth.Height / 2);
                    Canvas.DrawImage(m_imgEarth, CenterX, CenterY);
                }

                if (noErr)
                {
                    //' Draw the N, S, E, W on the earth
                    DrawNSEW(ref Canvas, ref Buffer);
                }

                if (noErr && m_ViewableSats != null)
                {
                    //' Draw the satellites
                    foreach (SatelliteData.Satellite ShowThisSat in m_ViewableSats)
                    {
                        Color BrushColor;
                        //'If this satellite is in the solution, then use the good color, else the weak color
                        if (IsInSolution(ShowThisSat, ref m_SolutionSats))
                        {
                            BrushColor = m_GoodSatColor;
                        }
                        else
                        {
                            BrushColor = m_WeakSatColor;
                        }

                        // The radius is half the earth diameter, so satellites at zero elevation
                        // land on the edge of the earth circle.
                        var Point = this.FindEndCoordiates(ShowThisSat, this.m_CenterPoint, this.m_EarthSize.Width / 2);

                        DrawSatellite(Canvas, Point, BrushColor, ShowThisSat.Id);
                    }

                }

                if (noErr)
                {
                    // A single copy of the finished buffer to the screen.
                    e.Graphics.DrawImage(Buffer, 0, 0);
                }

            }
            catch(Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Satellite Map Paint");
            }
            finally
            {
                if (Canvas != null)
                {
                    Canvas.Dispose();
                }
                if(Buffer != null)
                {
                    Buffer.Dispose();
                }
            }
        }

        /// <summary>
        /// Places the four labels at the control's edges. N is centred at the top, S is centred at
        /// the bottom using the buffer height, and W and E sit at the centre height.
        /// </summary>
        private void DrawNSEW(ref Graphics Canvas, ref Bitmap Buffer)
        {
            Brush TextBrush = new SolidBrush(m_MapTextColor);
            Font NumberFont = new Font(FontFamily.GenericSerif, 10.0f, FontStyle.Bold);
            var StringText = "N";
            var StringSize = Canvas.MeasureString(StringText, NumberFont);
            var StringStartPoint = new System.Drawing.Point(m_CenterPoint.X - (int)StringSize.Width / 2, 0);
            Canvas.DrawString(StringText, NumberFont, TextBrush, StringStartPoint.X, StringStartPoint.Y);

            StringText = "S";
            StringSize = Canvas.MeasureString(StringText, NumberFont);
            StringStartPoint = new System.Drawing.Point(m_CenterPoint.X - (int)StringSize.Width / 2, Buffer.Height - (int)StringSize.Height);
            Canvas.DrawString(StringText, NumberFont, TextBrush, StringStartPoint.X, StringStartPoint.Y);

            StringText = "W";
            StringSize = Canvas.MeasureString(StringText, NumberFont);
            StringStartPoint = new System.Drawing.Point(0, m_CenterPoint.Y);
            Canvas.DrawString(StringText, NumberFont, TextBrush, StringStartPoint.X, StringStartPoint.Y);

            StringText = "E";
            StringSize = Canvas.MeasureString(StringText, NumberFont);
            // The right edge is twice the centre X. The label starts two text widths in from that
            // edge, so with a width of 170 and a 10 pixel-wide "E" it starts at x = 150.
            StringStartPoint = new System.Drawing.Point((m_CenterPoint.X * 2) - (int)(StringSize.Width * 2), m_CenterPoint.Y);
            Canvas.DrawString(StringText, NumberFont, TextBrush, StringStartPoint.X, StringStartPoint.Y);


        }

    }
}
