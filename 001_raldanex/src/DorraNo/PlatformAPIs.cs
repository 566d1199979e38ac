using System;
using System.Runtime.InteropServices;

namespace DorraNo
{
    public class PlatformAPIs
    {
        [DllImport("coredll.dll")]
        public static extern int AlphaBlend
            (
            IntPtr hdcDest, // handle to destination DC
            int xDest,      // x-coord of upper-left corner of dest. rect.
            int yDest,      // y-coord of upper-left corner of dest. rect.
            int cxDest,     // width (pixels) of destination rect.
            int cyDest,     // height (pixels) of destination rect.
            IntPtr hdcSrc,       // handle to source DC
            int xSrc,       // x-coord of upper-left corner of source rect.
            int ySrc,       // y-coord of upper-left corner of source rect.
            int cxSrc,      // width (pixels) of source rect.
            int cySrc,      // height (pixels) of source rect.
            BlendFunction blendFunction // alpha-blending function
            );
        #region PlatformInvokes

        [DllImport("coredll.dll")]
        public static extern bool BitBlt(IntPtr hObject, int nXDest, int nYDest,
           int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc,
           TernaryRasterOperations dwRop);

        [DllImport("coredll.dll")]
        public static extern bool RoundRect(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidth, int nHeight);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateSolidBrush(uint crColor);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, uint crColor);

        [DllImport("coredll.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("coredll.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public static int ToWin32(System.Drawing.Color c)
        {
            // Packs the color as 0x00BBGGRR, the COLORREF layout GDI calls expect; for example
            // pure red (255,0,0) becomes 255 and pure blue becomes 16711680.
            return c.R | (c.G << 8) | (c.B << 16);
        }

        public static void DrawAlpha(System.Drawing.Graphics gx, System.Drawing.Bitmap image, byte transp, int x, int y)
        {
            // A temporary Graphics on the bitmap supplies the source device context for
            // AlphaBlend; it is disposed once the blend ends.
            using (System.Drawing.Graphics g2 = System.Drawing.Graphics.FromImage(image))
            {
                // Both device contexts stay locked while held, so nothing may draw through gx or
                // g2 until they are released below.
                IntPtr h1 = gx.GetHdc();
                IntPtr h2 = g2.GetHdc();
                BlendFunction bf = new BlendFunction();
                bf.BlendOp = 0;
                bf.BlendFlags = 0;
                // Constant alpha applies to the whole image: 0 leaves the destination unchanged
                // and 255 copies the source at full strength.
                bf.SourceConstantAlpha = transp;
                // With AlphaFormat 0 any per-pixel alpha in the bitmap is ignored and only the
                // constant alpha is used.
                bf.AlphaFormat = 0;
                // The source and destination rectangles are the same size, so the image is blended
                // at its own size with no stretching.
                AlphaBlend((IntPtr)h1,  x, y, image.Width, image.Height, (IntPtr)h2, 0, 0, image.Width, image.Height, bf);
                gx.ReleaseHdc(h1);
                g2.ReleaseHdc(h2);
            }
        }

        #endregion

    }
}
