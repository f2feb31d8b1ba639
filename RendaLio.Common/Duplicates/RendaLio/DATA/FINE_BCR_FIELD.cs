/*
 * One business-card field: its type, then counts paired with unmanaged pointers to its text lines
 * and components.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_BCR_FIELD
    {
        public TBCRFieldType Type;
        public int TextLinesCount;
        public IntPtr TextLines;
        public int ComponentsCount;
        public IntPtr Components;
    }
}
