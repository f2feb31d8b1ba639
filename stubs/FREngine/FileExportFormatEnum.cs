// Stand-in for the FineReader engine's interop types (FREngine): the export formats the suite offers.
namespace FREngine
{
    public enum FileExportFormatEnum
    {
        FEF_RTF = 0,
        FEF_XLS = 5,
        FEF_TextUnicodeDefaults = 11
    }
}
