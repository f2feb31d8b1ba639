/*
 * Pointer to an unmanaged field array followed by its count, in sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_BUSINESS_CARD
    {
        public IntPtr Fields;
        public int FieldsCount;
    }
}
