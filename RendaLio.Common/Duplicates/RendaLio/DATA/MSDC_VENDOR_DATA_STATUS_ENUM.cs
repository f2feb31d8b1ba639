/*
 * Readiness of scan data: 0 not ready, 1 ready, 2 overspeed.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_DATA_STATUS_ENUM
    {
        MSDC_VENDOR_DATA_STATUS_NOT_READY = 0,
        MSDC_VENDOR_DATA_STATUS_READY = 1,
        MSDC_VENDOR_DATA_STATUS_OVERSPEED = 2
    }
}
