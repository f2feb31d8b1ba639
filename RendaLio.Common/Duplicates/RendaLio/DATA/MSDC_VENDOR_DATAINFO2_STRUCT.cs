/*
 * Ten 4-byte fields in sequence, since every enum here uses the default int base; compared with
 * MSDC_VENDOR_DATAINFO_STRUCT, it adds State, Format and scaled width and height.
 */
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    [StructLayout(LayoutKind.Sequential)]
    public struct MSDC_VENDOR_DATAINFO2_STRUCT
    {
        public MSDC_VENDOR_STATE_ENUM State;
        public MSDC_VENDOR_DATA_STATUS_ENUM Status;
        public MSDC_VENDOR_COLOR_ENUM Color;
        public MSDC_VENDOR_DPI_ENUM Dpi;
        public MSDC_VENDOR_FORMAT_ENUM Format;
        public int Width;
        public int Height;
        public int ScaleWidth;
        public int ScaleHeight;
        public int Addr;
    }
}
