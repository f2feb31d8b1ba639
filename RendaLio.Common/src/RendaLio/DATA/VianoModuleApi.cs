/*
 * Declares the enums and sequential-layout structs used to talk to a scanner module. These cover
 * its state, image data status, color channels, DPI, pixel format and commands. The two structs
 * carry the image information returned for the GET_DATA_INFO and GET_DATA_INFO2 requests. Most
 * enum members have explicit numbers, so the managed values stay equal to the module's own codes
 * whatever their order.
 */
using System.Runtime.InteropServices;

namespace RendaLio.DATA
{
    /// <summary>
    /// 设备状态结构
    /// </summary>
    public enum MSDC_VENDOR_STATE_ENUM
    {
        MSDC_VENDOR_STATE_IDEL = 0,
        MSDC_VENDOR_STATE_SCAN = 1,
        MSDC_VENDOR_STATE_AUTOCAL = 2,
        MSDC_VENDOR_STATE_AUTOCAL_MOVE = 3,
        MSDC_VENDOR_STATE_NOT_CAL = 4,
        MSDC_VENDOR_STATE_COVER_OPEN = 5,
        MSDC_VENDOR_STATE_COVER_OPEN_PENDING = 6,
    }

    /// <summary>
    /// 图像资料训态结构
    /// </summary>
    public enum MSDC_VENDOR_DATA_STATUS_ENUM
    {
        MSDC_VENDOR_DATA_STATUS_NOT_READY = 0,
        MSDC_VENDOR_DATA_STATUS_READY = 1,
        MSDC_VENDOR_DATA_STATUS_OVERSPEED = 2,
        MSDC_VENDOR_DATA_CROP = 3,
    }

    /// <summary>
    /// YCbCr颜色结构
    /// </summary>
    public enum MSDC_VENDOR_YCBCR_ENUM
    {
        MSDC_VENDOR_YCBCR_Y = 0,
        MSDC_VENDOR_YCBCR_CB = 1,
        MSDC_VENDOR_YCBCR_CR = 2,
        /// <summary>
        /// AMOUNT equals the count of the three components declared before it (0 to 2), so it can
        /// size a per-component array.
        /// </summary>
        MSDC_VENDOR_YCBCR_AMOUNT = 3,
    }

    /// <summary>
    /// DPI类型结构
    /// </summary>
    public enum MSDC_VENDOR_DPI_ENUM
    {
        MSDC_VENDOR_DPI_L = 0,
        MSDC_VENDOR_DPI_M = 1,
    }

    #region 图像资料结构 MSDC_VENDOR_GET_DATA_INFO
    /// <summary>
    /// 取得函数训态结构
    /// </summary>
    public enum MSDC_VENDOR_GET_ENUM
    {
        /// <summary>
        /// These members have no explicit values, so they are numbered 0 to 4 in declaration order,
        /// and inserting or reordering members changes the numbers sent.
        /// </summary>
        MSDC_VENDOR_GET_STATE,				//Get the state of the module (MSDC_VENDOR_STATE_ENUM)
        MSDC_VENDOR_GET_DATA_INFO,			//Get the image information, type is MSDC_VENDOR_DATAINFO
        MSDC_VENDOR_GET_VERIFY_DATA,		//Get the verification data (INT)
        MSDC_VENDOR_GET_VERSION,			//Get driver and firmware version (char *)
        MSDC_VENDOR_GET_DATA_INFO2,			//Get the image information, type is MSDC_VENDOR_DATAINFO2
    }

    /// <summary>
    /// Sequential layout keeps the fields in declared order so the struct can be marshalled field
    /// by field. Each enum field is int-sized by default, so every field takes four bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MSDC_VENDOR_DATAINFO_STRUCT
    {
        public MSDC_VENDOR_DATA_STATUS_ENUM Status;
        public MSDC_VENDOR_COLOR_ENUM Color;
        public MSDC_VENDOR_DPI_ENUM Dpi;
        public int Width;
        public int Height;
        public int Addr;

        public int CropEnable;
        public int CropXStart;
        public int CropXEnd;
        public int CropYStart;
        public int CropYEnd;
    }
    #endregion //图像资料结构 MSDC_VENDOR_GET_DATA_INFO


    #region 图像资料结构2 MSDC_VENDOR_GET_DATA_INFO2

    public enum MSDC_VENDOR_FORMAT_ENUM
    {
        MSDC_VENDOR_FORMAT_RGB = 0,
        MSDC_VENDOR_FORMAT_YCBCR_420 = 1,
        MSDC_VENDOR_FORMAT_YCBCR_422 = 2,
        MSDC_VENDOR_FORMAT_YCBCR_444 = 3,
    }

    /// <summary>
    /// Unlike the first struct, this one starts with the module state, adds the pixel format and
    /// scale fields, and has no crop fields.
    /// </summary>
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
        public int ScaleWidth;   /* requested scale to actual width */
        public int ScaleHeight;	/* requested scale to actual height */
        public int Addr;
    }
    #endregion //图像资料结构2 MSDC_VENDOR_GET_DATA_INFO2


    /// <summary>
    /// 命令执行结构
    /// </summary>
    public enum MSDC_VENDOR_COMMAND_ENUM
    {
        MSDC_VENDOR_COMMAND_SCAN = 0,
        MSDC_VENDOR_COMMAND_STOP = 1,
        MSDC_VENDOR_COMMAND_AUTOCAL = 2,
        MSDC_VENDOR_COMMAND_GRAY = 3,
        MSDC_VENDOR_COMMAND_COLOR = 4,
        MSDC_VENDOR_COMMAND_LOW = 5,
        MSDC_VENDOR_COMMAND_HIGH = 6
    }
}
