/*
 * One part of a business-card field: its component type and a counted pointer to text lines.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_FIELD_COMPONENT
    {
        public TBCRComponentType Type;
        public int TextLinesCount;
        public IntPtr TextLines;
    }
}
