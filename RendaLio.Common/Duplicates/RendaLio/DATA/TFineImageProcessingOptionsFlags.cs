/*
 * Bit flags that are combined with OR; FIPO_DisableImageGeometricTransform is an alias that shares
 * bit 0x1 with FIPO_DisableDeskew, and FIPO_Default sets no bits.
 */
namespace RendaLio.DATA
{
    public enum TFineImageProcessingOptionsFlags
    {
        FIPO_Default = 0,
        FIPO_DisableDeskew = 0x00000001,
        FIPO_DisableImageGeometricTransform = FIPO_DisableDeskew,
        FIPO_DetectPageOrientation = 0x00000002,
        FIPO_HasCjk = 0x00000010,
        FIPO_FindAllText = 0x00000020,
        FIPO_IsEuropeanWithSomeCjk = 0x00000040,
        FIPO_ProhibitVerticalCjkText = 0x00000080,
        FIPO_MicrMode = 0x00000100
    }
}
