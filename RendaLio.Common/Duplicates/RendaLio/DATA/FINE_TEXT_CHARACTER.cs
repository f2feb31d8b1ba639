/*
 * Uses explicit byte offsets instead of sequential layout, so no alignment padding is added: the
 * 2-byte Unicode code unit sits at 0, the int at 2, and the 16-byte FINE_RECT occupies 6 through
 * 21. Moving a field means recomputing every offset after it.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode)]
    public struct FINE_TEXT_CHARACTER
    {
        [FieldOffset(0)]
        public ushort Unicode;
        [FieldOffset(2)]
        public int SmallLetterHeight;
        [FieldOffset(6)]
        public FINE_RECT Rect;
        [FieldOffset(22)]
        public IntPtr Attributes;
        [FieldOffset(23)]
        public byte Quality;
        [FieldOffset(24)]
        public byte Reserved1;
        [FieldOffset(25)]
        public byte Reserved2;
        [FieldOffset(26)]
        public byte Reserved3;
    }
}
