/*
 * A Windows Forms user control that draws a compass face with a red heading arrow and a
 * seven-segment speed readout. It stores speed in three units at once: each speed property setter
 * stores its own value, derives the other two and asks for a repaint, so painting only has to pick
 * the field for the chosen display unit. The constructor must run InitializeComponent first so the
 * DPI scale factor can be read, then it loads the embedded compass bitmap that matches that scale.
 * Each paint builds the picture in a temporary bitmap the size of the clip rectangle and copies it
 * to the screen. All layout numbers are 96-DPI pixels multiplied by m_dScale.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Heading
{
	public class Heading : System.Windows.Forms.UserControl
	{
		#region Data members ++++++++++++++++++++++++++++++++++++++++++++++++++++++

		/// <summary>
		/// Ratio of the current auto-scale height to 96, set once in the constructor; at 144 DPI it
		/// is 1.5, so the dial centre at 72 becomes 108. Every hard-coded coordinate and size below
		/// is multiplied by it.
		/// </summary>
		private double m_dScale = 1.0;

		public enum SpeedUnits {MPH, KPH, Knots};

		private System.ComponentModel.IContainer components = null;

		// Speed
		private double m_dSpeedInMPH				= 0.0;
		/// <summary>
		/// The three speed fields are kept in step only through the SpeedIn* property setters;
		/// writing one field directly would leave the other two stale.
		/// </summary>
		private double m_dSpeedInKPH				= 0.0;
		private double m_dSpeedInKnots				= 0.0;

		// Heading
		private double m_dBearing					= 0.0;

		// Display information
		private SpeedUnits m_SpeedUnits				= SpeedUnits.MPH;

		// Compass window
		private Image m_imgHeadingCompass			= null;

		/// <summary>
		/// Fill colour of the arrow polygon in DrawArrow; only this initializer assigns it.
		/// </summary>
		private Color m_cArrowHeadColor				= System.Drawing.Color.Red;

		#endregion							 ++++++++++++++++++++++++++++++++++++++++++++
		#region System state management ++++++++++++++++++++++++++++++++++++++++++++

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets 96-DPI auto-scaling with a 143 x 143 size, makes Lime the ForeColor used for the
		/// digits, label and decimal dot, and hooks Heading_Paint.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Heading
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ForeColor = System.Drawing.Color.Lime;
			this.Name = "Heading";
			this.Size = new System.Drawing.Size(143, 143);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Heading_Paint);
			this.ResumeLayout(false);
		}
		#endregion							 ++++++++++++++++++++++++++++++++++++++++++++

		#region Public methods ==============================================================

		public Heading()
		{
			// required to get the dimensions so I can determine resize factor!
			InitializeComponent(); 
			// Has to come after InitializeComponent, which sets up the auto-scale values this
			// reads, and before LoadHeadingBackground, which chooses the bitmap by comparing this
			// value with exactly 2.
			m_dScale = CurrentAutoScaleDimensions.Height/96.0f;
			LoadHeadingBackground();
		}

		#endregion						    ==============================================================

		#region Public properties ----------------------------------------------------
		/// <summary>
		/// Each setter uses its own rounded factor, so a round trip is not exact: 10 knots stores
		/// 18.53568 KPH and 11.52 MPH, while setting 11.52 MPH back gives 10.0040 knots.
		/// </summary>
		public double SpeedInKnots
		{
			get{return m_dSpeedInKnots;}
			set {	m_dSpeedInKnots		= value;
					m_dSpeedInKPH		= KnotsToKPH(value);
					m_dSpeedInMPH		= KnotsToMPH(value);
					this.Invalidate();}
		}
		public double SpeedInKPH
		{
			get{return m_dSpeedInKPH;}
			set {	m_dSpeedInKPH		= value;
					m_dSpeedInKnots		= KPHtoKnots(value);
					m_dSpeedInMPH		= KPHtoMPH(value);
					this.Invalidate();}
		}
		public double SpeedInMPH
		{
			get{return m_dSpeedInMPH;}
			set {	m_dSpeedInMPH		= value;
					m_dSpeedInKnots		= MPHtoKnots(value);
					m_dSpeedInKPH		= MPHtoKPH(value);
					this.Invalidate();}
		}
		/// <summary>
		/// Only chooses which stored speed and label DrawSpeed shows; no value is converted when it
		/// changes.
		/// </summary>
		public SpeedUnits DisplaySpeedIn
		{
			get{return m_SpeedUnits;}
			set {	m_SpeedUnits		= value; 
					this.Invalidate();}
		}

		public double Bearing
		{
			get{return m_dBearing;}
			// Values from 0 through 360 inclusive are stored; anything outside leaves the previous
			// bearing but still repaints. 360 draws the same as 0, because FindEndCoordiates
			// reduces it to north.
			set {	if(value <= 360 && value >= 0)
						m_dBearing = value;
					this.Invalidate();}
		}
		#endregion ----------------------------------------------------

		#region Private methods ----------------------------------------------------
		private double KnotsToMPH(double KnotSpeed)
		{
			return (KnotSpeed * 1.152);
		}
		private double KnotsToKPH(double KnotSpeed)
		{
			return (KnotSpeed * 1.853568);
		}
		private double KPHtoMPH(double KPHspeed)
		{
			return (KPHspeed * 0.6214);
		}
		private double KPHtoKnots(double KPHspeed)
		{
			return (KPHspeed * 0.53962376);
		}
		private double MPHtoKnots(double MPHspeed)
		{
			return (MPHspeed * 0.8684);
		}

		private double MPHtoKPH(double MPHspeed)
		{
			return (MPHspeed * 1.609);
		}

		/// <summary>
		/// GetManifestResourceStream returns null for a missing name, so a bad resource name shows
		/// up as a failure in the Bitmap constructor, giving the second message and leaving
		/// m_imgHeadingCompass null. Only a scale of exactly 2 uses the doubled bitmap; every other
		/// scale uses the plain one.
		/// </summary>
		private void LoadHeadingBackground()
		{
			Assembly thisExe;
			System.IO.Stream file=null;

			try
			{
				thisExe		= System.Reflection.Assembly.GetExecutingAssembly();
				if(m_dScale == 2)
					file =thisExe.GetManifestResourceStream("Heading.HeadingCompassX2.bmp");
				else
					file =thisExe.GetManifestResourceStream("Heading.HeadingCompass.bmp");
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error accessing resources to load the heading compass!");
			}
			try
			{
				m_imgHeadingCompass = new System.Drawing.Bitmap(file);
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Error creating heading compass image!");
			}
		}
		/// <summary>
		/// Left empty so nothing is erased before Heading_Paint runs; that handler then draws its
		/// whole clip-sized bitmap over the area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// fContinue only turns false when the clip rectangle has zero width or height; then
		/// nothing is drawn. The drawing order matters: background bitmap, ring, speed, then arrow,
		/// so the arrow stays on top. Any exception is shown in a message box, and the finally
		/// block disposes the temporary Graphics and bitmap on every path.
		/// </summary>
		private void Heading_Paint(object sender, PaintEventArgs e)
		{
			Bitmap		imgTempCanvas	= null;
			Graphics	gTempCanvas		= null;
			bool		fContinue		= true;

			try
			{
				if(fContinue)
				{
					int width	= e.ClipRectangle.Width;
					int height	= e.ClipRectangle.Height;
					if(width > 0 &&	height > 0)
					{
						imgTempCanvas = new Bitmap(e.ClipRectangle.Width, e.ClipRectangle.Height);
					}
					else
						fContinue	= false;
				}
				if(fContinue)
				{
					gTempCanvas	= Graphics.FromImage(imgTempCanvas);
					// Shifting by the clip origin lets all drawing use control coordinates: with a
					// clip at (50,60), the dial centre (72,72) lands at (22,12) in the temporary
					// bitmap.
					gTempCanvas.TranslateTransform(-e.ClipRectangle.X, -e.ClipRectangle.Y);
				}
				if(fContinue)
					gTempCanvas.DrawImage(m_imgHeadingCompass, 0, 0);

				if(fContinue)
				{
					Pen penHeading			= new Pen(Color.Khaki);
					// The ring starts at 19 and is 106 across, so its centre is 19 + 53 = 72 and
					// its radius is 53, the same centre and length DrawHeadingArrow uses. The
					// arrow tip therefore sits on this ring.
					gTempCanvas.DrawEllipse(penHeading, 
						Convert.ToInt32(19*m_dScale),
						Convert.ToInt32(19*m_dScale),
						Convert.ToInt32(106*m_dScale),
						Convert.ToInt32(106*m_dScale));
				}
				if(fContinue)
					DrawSpeed(ref gTempCanvas);
				if(fContinue)
					DrawHeadingArrow(ref gTempCanvas);

				// The bitmap goes back to the clip origin, undoing the translation above.
				if(fContinue)
					e.Graphics.DrawImage(imgTempCanvas, e.ClipRectangle.X, e.ClipRectangle.Y);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Heading Paint");
			}
			finally
			{

				if(gTempCanvas != null)
					gTempCanvas.Dispose();
				if(imgTempCanvas != null)
					imgTempCanvas.Dispose();
			}
		}
		private void DrawHeadingArrow(ref Graphics Canvas)
		{			
			// Determine tip coordinates
			Point CenterPoint = new Point(Convert.ToInt32(72*m_dScale),Convert.ToInt32(72*m_dScale));
			// For a bearing of 30 at scale 1 the tip works out to (98,27), as traced in
			// FindEndCoordiates.
			Point TipPoint = FindEndCoordiates(m_dBearing, CenterPoint, Convert.ToInt32(53*m_dScale));

			// Draw and arrow
			DrawArrow(ref Canvas, TipPoint, m_dBearing);
		}

		/// <summary>
		/// Builds a dart with four corners: the tip, two arm ends 25 degrees either side of the
		/// reverse bearing, and a back point 5 pixels shorter between them, which forms the notch.
		/// For heading 0 the reverse is 180 and the arms are at 155 and 205.
		/// </summary>
		private void DrawArrow(ref Graphics Canvas, Point TipPoint, double Heading)
		{
			// Arrow head
			const double ARROW_ARM_ANGLE = 25.0;
			// The length is rounded to a whole pixel count before use; at scale 1 it is 15 and the
			// back point is 10.
			double ARROW_HEAD_LENGTH = Convert.ToInt32(15*m_dScale);
			double BaseAngle	= Heading + 180.0;
			// With Bearing limited to 0–360, BaseAngle starts in 180–540, and one wrap brings it
			// into 0–359.x; the arm wraps below keep both arm angles in the same range, so
			// FindPoint never reaches its error branch from here.
			if(BaseAngle >= 360)
				BaseAngle -= 360;
			double BaseLeftAngle	= BaseAngle - ARROW_ARM_ANGLE;
			if(BaseLeftAngle < 0)
				BaseLeftAngle += 360;
			double BaseRightAngle	= BaseAngle + ARROW_ARM_ANGLE;
			if(BaseRightAngle >= 360)
				BaseRightAngle	-= 360;

			// calculate head coordinates
			Point BaseLeftPoint		= FindPoint(	TipPoint, 
													BaseLeftAngle, 
													ARROW_HEAD_LENGTH);
			Point BaseBackPoint		= FindPoint(	TipPoint, 
													BaseAngle, 
													ARROW_HEAD_LENGTH-5);
			Point BaseRightPoint	= FindPoint(	TipPoint, 
													BaseRightAngle, 
													ARROW_HEAD_LENGTH);
			// Set colors
			Brush brHeading				= new SolidBrush(m_cArrowHeadColor);
			// Draw heading indicator
			Point[] FacePoints			= 
				{	TipPoint, 
					BaseLeftPoint,  
					BaseBackPoint, 
					BaseRightPoint};
			Canvas.FillPolygon(brHeading, FacePoints);
		}
		/// <summary>
		/// Plain degree-to-radian conversion; 90 gives pi/2.
		/// </summary>
		private double AngleInRadians(double Degrees)
		{
			return ((double)Degrees * Math.PI / 180);
		}
		/// <summary>
		/// Screen y grows downward, so northward points subtract from Y. Each quadrant is reduced
		/// to an acute angle and its sine and cosine offsets are truncated toward zero. Example:
		/// azimuth 30, radius 53, centre (72,72) gives offsets 26.5 → 26 and 45.9 → 45, so the
		/// point is (98,27).
		/// </summary>
		private Point FindEndCoordiates(double Azimuth, Point CenterPoint, int Radius)
		{
			// Return Point
			Point endPoint = new Point(0,0);

			// make coordinate calculations relative to a north compass heading
			// so Azimuth of 0 == north
			// +x == East
			// +y == South
			//		 0
			//  270		  90
			//		180
			double RelativeRotation	= Azimuth;

			if(RelativeRotation == 0) // North
			{
				endPoint.X = CenterPoint.X;
				endPoint.Y = CenterPoint.Y - Radius;
			}
			else if(RelativeRotation == 90) // East
			{
				endPoint.X = CenterPoint.X + Radius;
				endPoint.Y = CenterPoint.Y;
			}
			else if(RelativeRotation == 180) // South
			{
				endPoint.X = CenterPoint.X;
				endPoint.Y = CenterPoint.Y + Radius;
			}
			else if(RelativeRotation == 270) // West
			{
				endPoint.X = CenterPoint.X - Radius;
				endPoint.Y = CenterPoint.Y;
			}
			else if(RelativeRotation <90) // NE
			{
				endPoint.X = CenterPoint.X + (int)((double)Radius*Math.Sin(AngleInRadians(RelativeRotation)));
				endPoint.Y = CenterPoint.Y - (int)((double)Radius*Math.Cos(AngleInRadians(RelativeRotation)));
			}
			else if(RelativeRotation < 180)// SE
			{
				double adjustedRotation	= 180 - RelativeRotation;
				endPoint.X = CenterPoint.X + (int)((double)Radius*Math.Sin(AngleInRadians(adjustedRotation)));
				endPoint.Y = CenterPoint.Y + (int)((double)Radius*Math.Cos(AngleInRadians(adjustedRotation)));
			}
			else if(RelativeRotation < 270)// SW
			{
				double adjustedRotation	= RelativeRotation - 180;
				endPoint.X = CenterPoint.X - (int)((double)Radius*Math.Sin(AngleInRadians(adjustedRotation)));
				endPoint.Y = CenterPoint.Y + (int)((double)Radius*Math.Cos(AngleInRadians(adjustedRotation)));
			}
			else // (RelativeRotation < 360)  // NW
			{
				// An azimuth of 360 lands here with an adjusted rotation of 0, giving the same
				// point as north.
				double adjustedRotation	= 360 - RelativeRotation;
				endPoint.X = CenterPoint.X - (int)((double)Radius*Math.Sin(AngleInRadians(adjustedRotation)));
				endPoint.Y = CenterPoint.Y - (int)((double)Radius*Math.Cos(AngleInRadians(adjustedRotation)));
			}

			return endPoint;
		}
		/// <summary>
		/// The label uses a fixed 9-point size that is not multiplied by m_dScale, while its
		/// position is. A negative speed leaves all three digits at -1, which DrawDigit draws as
		/// dashes.
		/// </summary>
		private void DrawSpeed(ref Graphics Canvas)
		{
			double Speed;
			int iTensDigit		= -1;
			int iOnesDigit		= -1;
			int iTenthsDigit	= -1;

			Brush brForeground	= new SolidBrush(this.ForeColor);

			Font fontLabel		= new Font(this.Font.Name, 
				9.0f,
				this.Font.Style);

			// Any SpeedUnits value other than MPH or KPH, including values outside the enum, falls
			// through to knots.
			switch(m_SpeedUnits)
			{
				case SpeedUnits.MPH:
					Speed	= m_dSpeedInMPH;
					Canvas.DrawString("Miles / Hour", 
						fontLabel,
						brForeground,
						Convert.ToInt32(40*m_dScale), 
						Convert.ToInt32(95*m_dScale));
					break;
				case SpeedUnits.KPH:
					Speed	= m_dSpeedInKPH;
					Canvas.DrawString("Kilometers / Hour", 
						fontLabel,
						brForeground,
						Convert.ToInt32(40*m_dScale), 
						Convert.ToInt32(95*m_dScale));
					break;
				case SpeedUnits.Knots:
				default:
					Speed	= m_dSpeedInKnots;
					Canvas.DrawString("Knots", 
						fontLabel,
						brForeground, 
						Convert.ToInt32(40*m_dScale), 
						Convert.ToInt32(95*m_dScale));
					break;
			}

			// Get the value if knwon
			if(Speed >= 0)
			{
				// The cast binds before the division, so this is integer division on the truncated
				// speed. Example: 47.36 gives tens 4, then 7.36 gives ones 7, and 473.6 (the speed
				// times ten) gives tenths 3. Tenths are truncated, not rounded. At 100 or above the
				// tens value is 10 or more, which shows as a dash.
				iTenthsDigit= (int)(Math.Floor(Speed*10) % 10);
				iTensDigit	= (int)Speed/10;
				Speed		-= iTensDigit*10;
				iOnesDigit	= (int)Speed/1;
			}
			// Digit cells start at x = 36, 62 and 90, each 22 wide; the 4-pixel dot at x = 85 sits
			// in the gap after the ones cell (62 + 22 = 84).
			DrawTens(ref Canvas, iTensDigit);
			DrawOnes(ref Canvas, iOnesDigit);
			DrawDot(ref Canvas);
			DrawTenths(ref Canvas,iTenthsDigit);
		}
		private void DrawTens(ref Graphics Canvas, int Number)
		{
			Point LeftPoint = new Point(Convert.ToInt32(36*m_dScale),Convert.ToInt32(49*m_dScale));
			DrawDigit(ref Canvas, Number, LeftPoint);
		}
		private void DrawOnes(ref Graphics Canvas, int Number)
		{
			Point LeftPoint = new Point(Convert.ToInt32(62*m_dScale),Convert.ToInt32(49*m_dScale));
			DrawDigit(ref Canvas, Number, LeftPoint);
		}
		private void DrawDot(ref Graphics Canvas)
		{
			Brush brForeground	= new SolidBrush(this.ForeColor);
			Canvas.FillRectangle(brForeground, 
				Convert.ToInt32(85*m_dScale), 
				Convert.ToInt32(88*m_dScale), 
				Convert.ToInt32(4*m_dScale), 
				Convert.ToInt32(4*m_dScale));
		}
		private void DrawTenths(ref Graphics Canvas, int Number)
		{
			Point LeftPoint = new Point(Convert.ToInt32(90*m_dScale),Convert.ToInt32(49*m_dScale));
			DrawDigit(ref Canvas, Number, LeftPoint);
		}
		/// <summary>
		/// Turns a number into lit segments of a seven-segment pattern. Any value outside 0–9, such
		/// as -1 for an unknown speed or a tens value of 10 or more at 100 and above, lights only
		/// the middle bar and so reads as a dash.
		/// </summary>
		private void DrawDigit(ref Graphics Canvas, int Number, Point ReferencePoint)
		{
			Brush brForeground	= new SolidBrush(this.ForeColor);
			switch(Number)
			{
				case 0:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					break;
				case 1:
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					break;
				case 2:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					DrawLeftBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					break;
				case 3:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				case 4:
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				case 5:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				case 6:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				case 7:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					break;
				case 8:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftBottom(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				case 9:
					DrawMiddleTop(ref Canvas, brForeground, ReferencePoint);
					DrawLeftTop(ref Canvas, brForeground, ReferencePoint);
					DrawRightBottom(ref Canvas, brForeground, ReferencePoint);
					DrawRightTop(ref Canvas, brForeground, ReferencePoint);
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
				default:
					DrawMiddleMiddle(ref Canvas, brForeground, ReferencePoint);
					break;
			}
		}

		/// <summary>
		/// Horizontal bars are 12 x 4 at x+5, at heights 0, 19 and 38; vertical bars are 4 x 16 at
		/// x+0 or x+18, at heights 3 or 22. A digit cell is therefore 22 wide and 42 tall before
		/// scaling.
		/// </summary>
		private void DrawMiddleTop(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(	PaintColor, 
									ReferencePoint.X + Convert.ToInt32(5*m_dScale), 
									ReferencePoint.Y + Convert.ToInt32(0*m_dScale), 
									Convert.ToInt32(12*m_dScale), 
									Convert.ToInt32(4*m_dScale));
		}
		private void DrawMiddleMiddle(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
								 ReferencePoint.X + Convert.ToInt32(5*m_dScale), 
								 ReferencePoint.Y + Convert.ToInt32(19*m_dScale), 
								 Convert.ToInt32(12*m_dScale), 
								 Convert.ToInt32(4*m_dScale));
		}
		private void DrawMiddleBottom(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
					  			ReferencePoint.X + Convert.ToInt32(5*m_dScale), 
					  			ReferencePoint.Y + Convert.ToInt32(38*m_dScale), 
					  			Convert.ToInt32(12*m_dScale), 
					  			Convert.ToInt32(4*m_dScale));
		}
		private void DrawLeftTop(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
								 ReferencePoint.X + Convert.ToInt32(0*m_dScale), 
								 ReferencePoint.Y + Convert.ToInt32(3*m_dScale), 
								 Convert.ToInt32(4*m_dScale), 
								 Convert.ToInt32(16*m_dScale));
		}
		private void DrawLeftBottom(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
								 ReferencePoint.X + Convert.ToInt32(0*m_dScale), 
								 ReferencePoint.Y + Convert.ToInt32(22*m_dScale), 
								 Convert.ToInt32(4*m_dScale), 
								 Convert.ToInt32(16*m_dScale));
		}
		private void DrawRightTop(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
								 ReferencePoint.X + Convert.ToInt32(18*m_dScale), 
								 ReferencePoint.Y + Convert.ToInt32(3*m_dScale), 
								 Convert.ToInt32(4*m_dScale), 
								 Convert.ToInt32(16*m_dScale));
		}
		private void DrawRightBottom(ref Graphics Canvas, Brush PaintColor, Point ReferencePoint)
		{
			Canvas.FillRectangle(PaintColor, 
					  			ReferencePoint.X + Convert.ToInt32(18*m_dScale), 
					  			ReferencePoint.Y + Convert.ToInt32(22*m_dScale), 
					  			Convert.ToInt32(4*m_dScale), 
					  			Convert.ToInt32(16*m_dScale));
		}
		/// <summary>
		/// Same quadrant split as FindEndCoordiates, but measured from the tip, and the whole sum
		/// is truncated, not only the offset. Example: tip (72,19), angle 155, length 15 uses 25
		/// degrees to give X = 72 + 6.34 → 78 and Y = 19 + 13.59 → 32. An angle that matches no
		/// range shows a message and returns the tip unchanged.
		/// </summary>
		private Point FindPoint(Point TipPoint, double Angle, double ArrowHeadLength)
		{
			Point BasePoint = TipPoint;

			if(0 == Angle)
				BasePoint.Y = TipPoint.Y - (int)ArrowHeadLength;
			else if(90 == Angle)
				BasePoint.X = TipPoint.X + (int)ArrowHeadLength;
			else if(180 == Angle)
				BasePoint.Y = TipPoint.Y + (int)ArrowHeadLength;
			else if(270 == Angle)
				BasePoint.X = TipPoint.X - (int)ArrowHeadLength;
			else if(0 < Angle && Angle < 90) // 1st quad
			{
				BasePoint.X = (int) (TipPoint.X + Math.Sin(AngleInRadians(Angle))*ArrowHeadLength);
				BasePoint.Y = (int) (TipPoint.Y - Math.Cos(AngleInRadians(Angle))*ArrowHeadLength);
			}
			else if(90 < Angle && Angle < 180) // 2nd quad
			{
				BasePoint.X = (int) (TipPoint.X + Math.Sin(AngleInRadians(180-Angle))*ArrowHeadLength);
				BasePoint.Y = (int) (TipPoint.Y + Math.Cos(AngleInRadians(180-Angle))*ArrowHeadLength);
			}
			else if(180 < Angle && Angle < 270) //3rd quad
			{
				BasePoint.X = (int) (TipPoint.X - Math.Sin(AngleInRadians(Angle-180))*ArrowHeadLength);
				BasePoint.Y = (int) (TipPoint.Y + Math.Cos(AngleInRadians(Angle-180))*ArrowHeadLength);
			}
			else if(270 < Angle && Angle < 360) // 4th quad
			{
				BasePoint.X = (int) (TipPoint.X - Math.Sin(AngleInRadians(360-Angle))*ArrowHeadLength);
				BasePoint.Y = (int) (TipPoint.Y - Math.Cos(AngleInRadians(360-Angle))*ArrowHeadLength);
			}
			else
				MessageBox.Show("Illegal angle in arrow head calculation.");

			return BasePoint;
		}
		#endregion ------------------------------------------------------------
	}
}
