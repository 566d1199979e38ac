/*
 * Declares a P/Invoke binding to GradientFill in coredll.dll, along with the vertex and rectangle
 * structures it takes. TRIVERTEX widens ordinary 8-bit colour channels to the 16-bit channels that
 * GradientFill reads.
 */
namespace DorraNo
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential)]
    public struct GRADIENT_RECT
    {
        /// <summary>
        /// Index into the TRIVERTEX array passed to GradientFill, not a coordinate.
        /// </summary>
        public uint UpperLeft;
        public uint LowerRight;
        public GRADIENT_RECT(uint ul, uint lr)
        {
            this.UpperLeft = ul;
            this.LowerRight = lr;
        }
    }

    public sealed class Win32Helper
    {
        /// <summary>
        /// Values for the dwMode argument of GradientFill, choosing a horizontal or a vertical
        /// fill.
        /// </summary>
        public const int GRADIENT_FILL_RECT_H = 0;
        public const int GRADIENT_FILL_RECT_V = 1;

        [DllImport("coredll.dll", SetLastError=true)]
        public static extern bool GradientFill(IntPtr hdc, TRIVERTEX[] pVertex, uint dwNumVertex, GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);
    }

    public struct TRIVERTEX
    {
        public int x;
        public int y;
        public ushort Red;
        public ushort Green;
        public ushort Blue;
        public ushort Alpha;
        /// <summary>
        /// Color channels are bytes, so each is passed to the ushort overload and widened there.
        /// </summary>
        public TRIVERTEX(int x, int y, System.Drawing.Color color) : this(x, y, color.R, color.G, color.B, color.A)
        {
        }

        public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha)
        {
            this.x = x;
            this.y = y;
            // Moves the 8-bit value into the high byte, so 255 becomes 0xFF00 (65280) and 0 stays
            // 0.
            this.Red = (ushort) (red << 8);
            this.Green = (ushort) (green << 8);
            this.Blue = (ushort) (blue << 8);
            this.Alpha = (ushort) (alpha << 8);
        }
    }
}
