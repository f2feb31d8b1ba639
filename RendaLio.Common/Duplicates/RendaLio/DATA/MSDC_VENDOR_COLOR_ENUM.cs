/*
 * Scan colour mode: 0 selects gray and 1 selects colour.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_COLOR_ENUM
    {
        MSDC_VENDOR_COLOR_GRAY = 0,
        MSDC_VENDOR_COLOR_COLOR = 1
    }
}
