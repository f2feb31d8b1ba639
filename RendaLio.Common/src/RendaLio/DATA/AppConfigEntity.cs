/*
 * Holds application settings as public read/write properties over private fields, with a
 * parameterless constructor that fills in every default. The two static arrays are marked
 * [XmlIgnore], and as static members XmlSerializer would skip them anyway. They list culture codes
 * and TLanguageID values. Instance state covers the start language, image file patterns, output
 * columns, two recognition languages and the send flags. It also holds one ABBYYSettingEntity and
 * four separate ScanSettingEntity objects.
 */
using System.Xml.Serialization;

namespace RendaLio.DATA
{
    public class AppConfigEntity
    {
        #region 公共静态变量...
        /// <summary>
        /// Culture codes as strings; StartLanguage defaults to "en", the first entry.
        /// </summary>
        [XmlIgnore]
        public static string[] AllSystemLanguages = new string[] { "en", "zh-CHS", "zh-CHT", "fr", "de", "es", "nl", "it", "ja" };
        /// <summary>
        /// Holds TLanguageID enum values, whereas ABBYYSettingEntity.AllABBYYLanguages holds name
        /// strings, so entries from the two lists are not interchangeable. As a public static
        /// array, any change to its elements is seen by every user of the class.
        /// </summary>
        [XmlIgnore]
        public static TLanguageID[] CurrentRecognizeLanguages = new TLanguageID[]
        {
            TLanguageID.LID_FirstCJKLanguageID,
            TLanguageID.LID_ChineseTraditional,
            TLanguageID.LID_Danish,
            TLanguageID.LID_DutchBelgian,
            TLanguageID.LID_Dutch,
            TLanguageID.LID_English,
            TLanguageID.LID_Estonian,
            TLanguageID.LID_Fijian,
            TLanguageID.LID_Finnish,
            TLanguageID.LID_French,
            TLanguageID.LID_German,
            TLanguageID.LID_GermanNewSpelling,
            TLanguageID.LID_Greek,
            TLanguageID.LID_KoreanHangul,
            TLanguageID.LID_Hawaiian,
            TLanguageID.LID_Hungarian,
            TLanguageID.LID_Icelandic,
            TLanguageID.LID_Indonesian,
            TLanguageID.LID_Irish,
            TLanguageID.LID_Italian,
            TLanguageID.LID_Japanese,
            TLanguageID.LID_Kabardian,
            TLanguageID.LID_Korean,
            TLanguageID.LID_NorwegianBokmal,
            TLanguageID.LID_NorwegianNynorsk,
            TLanguageID.LID_Ossetic,
            TLanguageID.LID_Polish,
            TLanguageID.LID_Portuguese,
            TLanguageID.LID_PortugueseBrazilian,
            TLanguageID.LID_Provencal,
            TLanguageID.LID_RhaetoRomanic,
            TLanguageID.LID_Romanian,
            TLanguageID.LID_Russian,
            TLanguageID.LID_Samoan,
            TLanguageID.LID_Serbian,
            TLanguageID.LID_Slovak,
            TLanguageID.LID_Slovenian,
            TLanguageID.LID_Spanish,
            TLanguageID.LID_Swahili,
            TLanguageID.LID_Swedish,
            TLanguageID.LID_Tagalog,
            TLanguageID.LID_Tatar,
            TLanguageID.LID_Turkish,
            TLanguageID.LID_Ukrainian,
            TLanguageID.LID_WestEuropean
        };
        #endregion


        #region 私有变量...
        /// <summary>
        /// 启动初始语言
        /// </summary>
        private string startLanguage;
        /// <summary>
        /// 启动初始语言
        /// </summary>
        public string StartLanguage
        {
            get { return startLanguage; }
            set { startLanguage = value; }
        }

        /// <summary>
        /// 支持的图片格式
        /// </summary>
        private string allSupportImage;
        /// <summary>
        /// 支持的图片格式
        /// </summary>
        public string AllSupportImage
        {
            get { return allSupportImage; }
            set { allSupportImage = value; }
        }

        /// <summary>
        /// 选中的输出列
        /// </summary>
        private string selectedColumn;
        /// <summary>
        /// 选中的输出列
        /// </summary>
        public string SelectedColumn
        {
            get { return selectedColumn; }
            set { selectedColumn = value; }
        }

        /// <summary>
        /// 选中的识别语言1
        /// </summary>
        private TLanguageID selectedRecognizeLanguage1;
        /// <summary>
        /// 选中的识别语言1
        /// </summary>
        public TLanguageID SelectedRecognizeLanguage1
        {
            get { return selectedRecognizeLanguage1; }
            set { selectedRecognizeLanguage1 = value; }
        }

        /// <summary>
        /// 选中的识别语言2
        /// </summary>
        private TLanguageID selectedRecognizeLanguage2;
        /// <summary>
        /// 选中的识别语言2
        /// </summary>
        public TLanguageID SelectedRecognizeLanguage2
        {
            get { return selectedRecognizeLanguage2; }
            set { selectedRecognizeLanguage2 = value; }
        }

        private bool sendText;		//发送文本
        /// <summary>
        /// 发送文本
        /// </summary>
        public bool SendText
        {
            get { return sendText; }
            set { sendText = value; }
        }

        private bool sendImage;		//发送图片
        /// <summary>
        /// 发送图片
        /// </summary>
        public bool SendImage
        {
            get { return sendImage; }
            set { sendImage = value; }
        }

        /// <summary>
        /// ABBYY设置
        /// </summary>
        private ABBYYSettingEntity aBBYYSetting;
        /// <summary>
        /// ABBYY设置
        /// </summary>
        public ABBYYSettingEntity ABBYYSetting
        {
            get { return aBBYYSetting; }
            set { aBBYYSetting = value; }
        }

        /// <summary>
        /// The four scan properties share one type, and each getter returns the stored reference,
        /// so callers edit the config's own object rather than a copy.
        /// </summary>
        private ScanSettingEntity picDirectScanSetting;		//扫描设置
        public ScanSettingEntity PicDirectScanSetting
        {
            get { return picDirectScanSetting; }
            set { picDirectScanSetting = value; }
        }

        private ScanSettingEntity ocrDirectScanSetting;		//扫描设置
        public ScanSettingEntity OcrDirectScanSetting
        {
            get { return ocrDirectScanSetting; }
            set { ocrDirectScanSetting = value; }
        }

        private ScanSettingEntity rendaLioScanSetting;		//扫描设置
        public ScanSettingEntity RendaLioScanSetting
        {
            get { return rendaLioScanSetting; }
            set { rendaLioScanSetting = value; }
        }

        private ScanSettingEntity scanAndOcrScanSetting;		//扫描设置
        public ScanSettingEntity ScanAndOcrScanSetting
        {
            get { return scanAndOcrScanSetting; }
            set { scanAndOcrScanSetting = value; }
        }

        #endregion

        #region 构造函数...
        /// <summary>
        /// 构造函数
        /// </summary>
        public AppConfigEntity()
        {
            // If this object is read back with XmlSerializer, the parameterless constructor runs
            // first, so these defaults remain for any element missing from the XML.
            StartLanguage = "en";
            // All image patterns are kept in one semicolon-separated string.
            AllSupportImage = "*.bmp;*jpg;*jpeg;*.gif;*.tif";
            // Nine column keys in one comma-separated string.
            SelectedColumn = "CName,EName,Mobile,Tel,Fax,Email,Position,Department,Company";
            // Both recognition languages default to English, so a fresh config selects only one
            // distinct language.
            SelectedRecognizeLanguage1 = TLanguageID.LID_English;
            SelectedRecognizeLanguage2 = TLanguageID.LID_English;

            // A new config sends text but not images.
            SendText = true;
            SendImage = false;
            // Every nested settings object is created here, so none is null unless a setter later
            // assigns null.
            ABBYYSetting = new ABBYYSettingEntity();
            // Four distinct instances rather than one shared object, so changing one scan mode's
            // settings leaves the others untouched.
            PicDirectScanSetting = new ScanSettingEntity();
            OcrDirectScanSetting = new ScanSettingEntity();
            RendaLioScanSetting = new ScanSettingEntity();
            ScanAndOcrScanSetting = new ScanSettingEntity();
            // Runs after the instance is built and overrides its ScanColor of 1; only the
            // OCR-direct settings start at 0, while the other three keep 1.
            OcrDirectScanSetting.ScanColor = 0;
        }
        #endregion
    }
}
