/*
 * Wraps a single FINE_ANGLE, the skew angle, in sequential layout.
 */
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_IMAGE_TRANSFORMATION_INFO
    {
        public FINE_ANGLE SkewAngle;
    }
}
