/*
 * Draws a horizontal signal bar for satellite data. SetSignalStrengths splits the viewable
 * satellites' signal strengths into two sums, one for satellites whose Id appears in the solution
 * set and one for the rest, stores them and invalidates the control. The paint handler then draws
 * into an offscreen bitmap: a weak bar underneath, the good bar on top, the back color for the
 * remainder, and a border. It copies that bitmap to the screen, and because OnPaintBackground is
 * empty this bitmap supplies every pixel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SatelliteData;

namespace SignalStrength
{
    public partial class SignalStrength : UserControl
    {
        /// <summary>
        /// Full-scale total strength; bar lengths are the sums divided by this, times the control
        /// width.
        /// </summary>
        private int m_iMaxSignalStrength = 600;
        private Color m_GoodColor = Color.Green;
        private Color m_WeakColor = Color.Goldenrod;
        private Color m_BorderColor = Color.Gray;
        /// <summary>
        /// Sum for satellites found in the solution; the weak level sums all other viewable
        /// satellites.
        /// </summary>
        private int m_iGoodLevel = 0;
        private int m_iWeakLevel = 0;

        public SignalStrength()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For example, with viewable strengths 40, 35 and 20, where the first two Ids are in the
        /// solution, the good level becomes 75 and the weak level 20.
        /// </summary>
        public void SetSignalStrengths(ref SatelliteData.Satellite[] ViewableSats, ref SatelliteData.Satellite[] SolutionSats)
        {
            Boolean bRet = true;
            Boolean bWeak = false;
            int iGood = 0;
            int iWeak = 0;

            if(bRet == true)
            {
                // Look for sats that are in the solution
                foreach (Satellite sat in ViewableSats)
                {
                    // bWeak ends true only when the satellite's Id is in the solution, and those
                    // satellites feed the good total.
                    bWeak = false;
                    foreach(Satellite solSet in SolutionSats)
                    {
                        if(solSet.Id == sat.Id)
                        {
                            bWeak = true;
                        }//if
                    }//foreach

                    if(bWeak == true)
                    {
                        iGood += sat.SignalStrength;
                    }
                    else
                    {
                        iWeak += sat.SignalStrength;
                    }//if
                }//foreach
            }//if

            if(bRet == true)
            {
                m_iGoodLevel = iGood;
                m_iWeakLevel = iWeak;
                // Queues a repaint so the new levels are drawn.
                this.Invalidate();
            }//if

        }//SetSignalStrengths()

        private void SignalStrength_Resize(object sender, EventArgs e)
        {
        }

        // adjust the level vs. display width so that
        // the large nubmers don't crowd out the small ones
        private int LogTweak(int Value, int MaxValue)
        {
            // Computes MaxValue*log10(1+9*Value/MaxValue), which maps 0 to 0 and MaxValue to
            // MaxValue while stretching small values; for example, Value 20 with MaxValue 200
            // gives log10(1.9)*200, which truncates to 55.
            int iRet = Value;
  
            float fTarget = (float)Value * 9.0f / (float)MaxValue;
            fTarget++;
            float fLogVal = (float)Math.Log10((double)fTarget);
            float fOut = fLogVal * MaxValue;
            iRet = (int)fOut;
            return iRet;
        }//LogTweak()

        private void SignalStrength_Paint(object sender, PaintEventArgs e)
        {
            Bitmap bmp = null;
            Graphics gfx = null;
            Boolean bRet = true;
            int iLevel = 0;

            try
            {
                if (bRet == true)
                {
                    bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
                }//if

                if ( bRet == true )
                {
                    gfx = Graphics.FromImage(bmp);
                }//if

                if ( bRet == true )
                {
                    // An empty clip rectangle skips all drawing, but the finally block still
                    // disposes the bitmap.
                    if (e.ClipRectangle.Height < 1 || e.ClipRectangle.Width < 1)
                    {
                        bRet = false;
                    }//if
                }//if

                if ( bRet == true && m_iWeakLevel > 0)
                { // weak always underneath
                    // Uses the combined sum so the weak bar reaches past the good bar; for
                    // example, width 200, good 75, weak 20 gives 200*95/600 = 31, which LogTweak
                    // turns into about 75.
                    int iLevelWeak = (bmp.Width*(m_iWeakLevel + m_iGoodLevel)) / m_iMaxSignalStrength;
                    iLevelWeak = LogTweak(iLevelWeak, bmp.Width);
                    Brush brshWeak = new SolidBrush(m_WeakColor);
                    gfx.FillRectangle(brshWeak, 0, 0, iLevelWeak, bmp.Height);
                    iLevel = iLevelWeak;
                }//if

                if ( bRet == true && m_iGoodLevel > 0)
                {// good is on top
                    int iLevelGood = (bmp.Width * m_iGoodLevel) / m_iMaxSignalStrength;
                    iLevelGood = LogTweak(iLevelGood, bmp.Width);
                    Brush brshGood = new SolidBrush(m_GoodColor);
                    gfx.FillRectangle(brshGood, 0, 0, iLevelGood, bmp.Height);
                    // iLevel keeps the far end of the longer bar so the background fill starts
                    // there.
                    if ( iLevelGood > iLevel )
                    {
                        iLevel = iLevelGood;
                    }//if
                }//if

                if ( bRet == true )
                {
                    // Only the area right of the bars is filled, since no background is erased
                    // beforehand.
                    int iWidth = bmp.Width - iLevel;
                    Brush brshBack = new SolidBrush(this.BackColor);

                    // draw the remainder of the background
                    gfx.FillRectangle(brshBack, iLevel, 0, iWidth, bmp.Height);

                }//if

                if ( bRet == true )
                {
                    // The size is reduced by one because a one-pixel outline extends one pixel
                    // beyond the width and height, which would put its right and bottom edges
                    // outside the bitmap.
                    Rectangle value = new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1);
                    Pen penBorder = new Pen(m_BorderColor,1);
                    gfx.DrawRectangle(penBorder, value);
                }//if

                if ( bRet == true )
                {
                    e.Graphics.DrawImage(bmp, 0, 0);
                }//if

            }//try

            catch ( Exception ex )
            {
                // A paint failure is reported in a message box instead of propagating.
                MessageBox.Show(ex.Message, "Signal Strength Paint");
            }
            finally
            {
                if ( gfx != null )
                {
                    gfx.Dispose();
                }//if
                if ( bmp != null )
                {
                    bmp.Dispose();
                }//if
            }//finally
        }//SignalStrength_Paint()

        // don't blank the background
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }//SignalStrength
}//SignalStrength
