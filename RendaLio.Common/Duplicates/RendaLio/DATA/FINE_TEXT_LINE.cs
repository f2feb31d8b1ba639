/*
 * A text line: a counted pointer to characters, a reserved pointer and int, then its bounding
 * FINE_RECT.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_TEXT_LINE
    {
        public IntPtr Chars;
        public int CharCount;
        public IntPtr ReservedPointer;
        public int ReservedInteger;
        public FINE_RECT Rect;
    }
}
