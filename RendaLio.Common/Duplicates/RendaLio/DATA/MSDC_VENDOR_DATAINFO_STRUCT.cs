/*
 * Six 4-byte fields in sequence: status, colour and DPI enums, then width, height and an int Addr.
 */
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MSDC_VENDOR_DATAINFO_STRUCT
    {
        public MSDC_VENDOR_DATA_STATUS_ENUM Status;
        public MSDC_VENDOR_COLOR_ENUM Color;
        public MSDC_VENDOR_DPI_ENUM Dpi;
        public int Width;
        public int Height;
        public int Addr;
    }
}
