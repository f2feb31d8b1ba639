namespace RendaLio.DATA
{
    /// <summary>
    /// Selects which engine operation a recognition call performs.
    /// </summary>
    public enum RecognizeType
    {
        PreprocessImage = 0,
        GetTextLines = 1,
        RecognizeBusinessCard = 2
    }
}
