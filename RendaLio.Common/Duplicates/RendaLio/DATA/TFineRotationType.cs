/*
 * Page rotations: none 0, clockwise 1, upside down 2, counterclockwise 3.
 */
namespace RendaLio.DATA
{
    public enum TFineRotationType
    {
        FRT_NoRotation = 0,
        FRT_Clockwise,
        FRT_UpsideDown,
        FRT_Counterclockwise
    }
}
