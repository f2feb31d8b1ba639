/*
 * Two resolution levels: L is 0 and M is 1.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_DPI_ENUM
    {
        MSDC_VENDOR_DPI_L = 0,
        MSDC_VENDOR_DPI_M = 1
    }
}
