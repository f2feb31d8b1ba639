/*
 * Five int fields describing the image, followed by a pointer to the image data, in sequential
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct FINE_IMAGE
    {
        public int ImageWidth;
        public int ImageHeight;
        public int ImageByteWidth;
        public int BitsPerPixel;
        public int Resolution;
        public IntPtr Image;
    }
}
