/*
 * Holds FREngine export settings and the recognition language names chosen from a static list; the
 * constructor sets RTF export saved with a .doc extension, plus English and ChinesePRC.
 */
using FREngine;

namespace RendaLio.DATA
{
    public class ABBYYSettingEntity
    {
        public static string[] AllABBYYLanguages = new string[] { "Arabic", "ArmenianEastern", "ArmenianGrabar", "ArmenianWestern",
            "Bashkir", "Bulgarian", "Catalan", "ChinesePRC", "ChineseTaiwan", "Croatian", "Czech", "Danish", "Dutch", "English", "Estonian",
            "Even", "Finnish", "French", "German", "GermanNewSpelling", "GermanLuxembourg", "Greek", "Hungarian", "Indonesian", "Italian", "Japanese",
            "Korean", "KoreanHangul", "Latvian", "Lithuanian", "Norwegian", "Polish", "PortugueseStandard", "Romanian", "RussianOldSpelling", "Russian",
            "Slovak", "Slovenian", "Spanish", "Swedish", "Thai", "Tatar", "Turkish", "Ukrainian" };


        public ABBYYSettingEntity()
        {
            this.ExportFormat = FileExportFormatEnum.FEF_RTF;
            this.ExportExt = ".doc";
            // ExportExt and ExportFilter are stored separately from ExportFormat, so changing the
            // format does not update them.
            this.ExportFilter = "|*.doc;";
            this.SelectedLanguages = new string[] { "English", "ChinesePRC" };
        }

        public FREngine.FileExportFormatEnum ExportFormat;
        public string ExportExt;
        public string ExportFilter;
        public string[] SelectedLanguages;
    }
}
