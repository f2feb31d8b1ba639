/*
 * Two recognition modes: RM_Fast is 0 and RM_Full is 1.
 */
namespace RendaLio.DATA
{
    public enum TRecognitionMode
    {
        RM_Fast,
        RM_Full
    }
}
