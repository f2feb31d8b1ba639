/*
 * Pointer to unmanaged rectangles followed by their count, in sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_RECTS
    {
        public IntPtr RectsPtrs;
        public int RectsCount;
    }
}
