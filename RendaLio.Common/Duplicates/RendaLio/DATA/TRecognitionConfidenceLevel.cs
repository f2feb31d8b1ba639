/*
 * Five confidence levels numbered 0 to 4 in declaration order.
 */
namespace RendaLio.DATA
{
    public enum TRecognitionConfidenceLevel
    {
        RCL_Level0 = 0,
        RCL_Level1,
        RCL_Level2,
        RCL_Level3,
        RCL_Level4
    }
}
