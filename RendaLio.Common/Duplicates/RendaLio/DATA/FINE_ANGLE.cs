/*
 * An angle held as two ints, Numerator then Denominator, in sequential layout.
 */
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_ANGLE
    {
        public int Numerator;
        public int Denominator;
    }
}
