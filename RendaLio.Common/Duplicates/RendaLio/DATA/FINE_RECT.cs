using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    /// <summary>
    /// Field order must stay left, top, right, bottom to match the native rectangle; the misspelt
    /// name does not affect marshalling.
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
