/*
 * Scanner commands with implicit values 0 to 6 in declaration order, so reordering them changes
 * their numbers.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_COMMAND_ENUM
    {
        MSDC_VENDOR_COMMAND_SCAN,
        MSDC_VENDOR_COMMAND_STOP,
        MSDC_VENDOR_COMMAND_AUTOCAL,
        MSDC_VENDOR_COMMAND_GRAY,
        MSDC_VENDOR_COMMAND_COLOR,
        MSDC_VENDOR_COMMAND_LOW,
        MSDC_VENDOR_COMMAND_HIGH
    }
}
