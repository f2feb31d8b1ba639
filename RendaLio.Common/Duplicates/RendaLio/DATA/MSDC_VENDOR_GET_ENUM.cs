/*
 * Query selectors numbered 0 to 4 in declaration order, with DATA_INFO2 last.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_GET_ENUM
    {
        MSDC_VENDOR_GET_STATE,
        MSDC_VENDOR_GET_DATA_INFO,
        MSDC_VENDOR_GET_VERIFY_DATA,
        MSDC_VENDOR_GET_VERSION,
        MSDC_VENDOR_GET_DATA_INFO2
    }
}
