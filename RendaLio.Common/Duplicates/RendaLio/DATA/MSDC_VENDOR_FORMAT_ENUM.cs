/*
 * Pixel format of scan data: RGB, or one of three YCbCr variants.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_FORMAT_ENUM
    {
        MSDC_VENDOR_FORMAT_RGB = 0,
        MSDC_VENDOR_FORMAT_YCBCR_420 = 1,
        MSDC_VENDOR_FORMAT_YCBCR_422 = 2,
        MSDC_VENDOR_FORMAT_YCBCR_444 = 3
    }
}
