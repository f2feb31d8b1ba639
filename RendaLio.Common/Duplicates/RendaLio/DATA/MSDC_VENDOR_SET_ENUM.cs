/*
 * Set selectors: 0 sends a command and 1 sets verify data.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_SET_ENUM
    {
        MSDC_VENDOR_SET_COMMAND = 0,
        MSDC_VENDOR_SET_VERIFY_DATA = 1
    }
}
