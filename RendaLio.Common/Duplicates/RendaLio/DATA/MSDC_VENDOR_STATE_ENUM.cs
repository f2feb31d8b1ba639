/*
 * Scanner state codes with fixed values 0 to 4, starting with MSDC_VENDOR_STATE_IDEL.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_STATE_ENUM
    {
        MSDC_VENDOR_STATE_IDEL = 0,
        MSDC_VENDOR_STATE_SCAN = 1,
        MSDC_VENDOR_STATE_AUTOCAL = 2,
        MSDC_VENDOR_STATE_AUTOCAL_MOVE = 3,
        MSDC_VENDOR_STATE_NOT_CAL = 4
    }
}
