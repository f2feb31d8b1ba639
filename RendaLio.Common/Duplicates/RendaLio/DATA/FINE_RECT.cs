using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    /// <summary>
    /// Field order must stay left, top, right, bottom to match the native rectangle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
