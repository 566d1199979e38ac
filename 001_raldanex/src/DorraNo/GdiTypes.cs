/*
 * Interop types for GDI calls: the four-byte BLENDFUNCTION layout and the BitBlt raster-operation
 * codes.
 */
using System.Runtime.InteropServices;

namespace DorraNo
{
    /// <summary>
    /// BLENDFUNCTION of AlphaBlend (PlatformAPIs.DrawAlpha).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct BlendFunction
    {
        /// <summary>
        /// Sequential layout keeps these four bytes in the order the native struct expects, so they
        /// must not be reordered.
        /// </summary>
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }

    /// <summary>
    /// Raster operations of BitBlt.
    /// </summary>
    public enum TernaryRasterOperations : uint
    {
        SRCCOPY = 0x00CC0020,
        SRCPAINT = 0x00EE0086,
        SRCAND = 0x008800C6,
        SRCINVERT = 0x00660046,
        BLACKNESS = 0x00000042,
        WHITENESS = 0x00FF0062
    }
}
