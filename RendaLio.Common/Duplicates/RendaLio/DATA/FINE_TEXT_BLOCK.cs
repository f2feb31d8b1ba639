/*
 * Counted pointers to lines and region rectangles, then an int attribute value; the layout is
 * sequential with an Ansi CharSet.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FINE_TEXT_BLOCK
    {
        public IntPtr Lines;
        public int LinesCount;
        public IntPtr RegionRects;
        public int RegionRectsCount;
        public int Attributes;
    }
}
