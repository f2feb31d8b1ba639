/*
 * Holds OCR export and language settings: a static list of language names offered for selection,
 * plus a per-instance export format, file extension, filter string and selected language names,
 * all given defaults by the constructor.
 */
namespace RendaLio.DATA
{
    public class ABBYYSettingEntity
    {
        #region 公共静态变量...
        /// <summary>
        /// A public static array, so it is shared by every instance and its elements can be changed
        /// from anywhere; the constructor's default selections, English and ChinesePRC, both appear
        /// in it with exactly these spellings.
        /// </summary>
        public static string[] AllABBYYLanguages = new string[] {
            "Arabic",            "ArmenianEastern",            "ArmenianGrabar",            "ArmenianWestern",            "Bashkir",            "Bulgarian",            "Catalan",            "ChinesePRC",            "ChineseTaiwan",            "Croatian",            "Czech",            "Danish",            "Dutch",            "English",            "Estonian",            "Even",            "Finnish",            "French",            "German",            "GermanNewSpelling",            "GermanLuxembourg",            "Greek",            "Hungarian",            "Indonesian",            "Italian",            "Japanese",            "Korean",            "KoreanHangul",            "Latvian",            "Lithuanian",            "Norwegian",            "Polish",            "PortugueseStandard",            "Romanian",            "RussianOldSpelling",            "Russian",            "Slovak",            "Slovenian",            "Spanish",            "Swedish",            "Thai",            "Tatar",            "Turkish",            "Ukrainian" };
        #endregion

        #region 公共变量...
        public FREngine.FileExportFormatEnum ExportFormat;		//导出格式

        public string ExportExt;		//导出格式扩展名

        public string ExportFilter;		//导出格式过滤器

        public string[] SelectedLanguages;		//选中的识别种类
        #endregion

        #region 构造函数...
        public ABBYYSettingEntity()
        {
            // FEF_RTF is paired with a .doc extension and filter; the three fields are set
            // independently and nothing here keeps them consistent.
            ExportFormat = FREngine.FileExportFormatEnum.FEF_RTF;
            ExportExt = ".doc";
            ExportFilter = "|*.doc;";
            SelectedLanguages = new string[] { "English", "ChinesePRC" };
        }
        #endregion
    }
}
