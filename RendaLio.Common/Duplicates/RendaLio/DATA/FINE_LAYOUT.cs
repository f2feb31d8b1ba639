/*
 * Pointer to unmanaged text blocks followed by their count, in this field order.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_LAYOUT
    {
        public IntPtr TextBlocks;
        public int TextBlocksCount;
    }
}
