/*
 * Indexes for Y, Cb and Cr; AMOUNT is 3, one past the last index.
 */
namespace RendaLio.DATA
{
    public enum MSDC_VENDOR_YCBCR_ENUM
    {
        MSDC_VENDOR_YCBCR_Y = 0,
        MSDC_VENDOR_YCBCR_CB = 1,
        MSDC_VENDOR_YCBCR_CR = 2,
        MSDC_VENDOR_YCBCR_AMOUNT = 3
    }
}
