/*
 * Holds the application's configuration as one settings object. It stores the startup UI language,
 * the image file patterns, a list of column names, two FREngine recognition languages, the
 * send-text and send-image flags, an ABBYYSettingEntity and four separate ScanSettingEntity
 * instances. The parameterless constructor assigns every field, so a new instance starts with no
 * null nested settings. Static arrays marked XmlIgnore hold fixed choice lists and are not part of
 * the saved state.
 */
namespace RendaLio.DATA
{
    public class AppConfigEntity
    {
        #region Const Value

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing this list of nine UI language codes;
        /// StartLanguage defaults to "en", the first entry.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public static string[] AllSystemLanguages = new string[] { "en", "zh-CHS", "zh-CHT", "fr", "de", "es", "nl", "it", "ja" };
        [System.Xml.Serialization.XmlIgnore]
        public static FREngine.TLanguageID[] CurrentRecognizeLanguages = new FREngine.TLanguageID[] {
                FREngine.TLanguageID.LID_FirstCJKLanguageID,
                FREngine.TLanguageID.LID_ChineseTraditional,
                FREngine.TLanguageID.LID_Danish,
                FREngine.TLanguageID.LID_DutchBelgian,
                FREngine.TLanguageID.LID_Dutch,
                FREngine.TLanguageID.LID_English,
                FREngine.TLanguageID.LID_Estonian,
                FREngine.TLanguageID.LID_Fijian,
                FREngine.TLanguageID.LID_Finnish,
                FREngine.TLanguageID.LID_French,
                FREngine.TLanguageID.LID_German,
                FREngine.TLanguageID.LID_GermanNewSpelling,
                FREngine.TLanguageID.LID_Greek,
                FREngine.TLanguageID.LID_KoreanHangul,
                FREngine.TLanguageID.LID_Hawaiian,
                FREngine.TLanguageID.LID_Hungarian,
                FREngine.TLanguageID.LID_Icelandic,
                FREngine.TLanguageID.LID_Indonesian,
                FREngine.TLanguageID.LID_Irish,
                FREngine.TLanguageID.LID_Italian,
                FREngine.TLanguageID.LID_Japanese,
                FREngine.TLanguageID.LID_Kabardian,
                FREngine.TLanguageID.LID_Korean,
                FREngine.TLanguageID.LID_NorwegianBokmal,
                FREngine.TLanguageID.LID_NorwegianNynorsk,
                FREngine.TLanguageID.LID_Ossetic,
                FREngine.TLanguageID.LID_Polish,
                FREngine.TLanguageID.LID_Portuguese,
                FREngine.TLanguageID.LID_PortugueseBrazilian,
                FREngine.TLanguageID.LID_Provencal,
                FREngine.TLanguageID.LID_RhaetoRomanic,
                FREngine.TLanguageID.LID_Romanian,
                FREngine.TLanguageID.LID_Russian,
                FREngine.TLanguageID.LID_Samoan,
                FREngine.TLanguageID.LID_Serbian,
                FREngine.TLanguageID.LID_Slovak,
                FREngine.TLanguageID.LID_Slovenian,
                FREngine.TLanguageID.LID_Spanish,
                FREngine.TLanguageID.LID_Swahili,
                FREngine.TLanguageID.LID_Swedish,
                FREngine.TLanguageID.LID_Tagalog,
                FREngine.TLanguageID.LID_Tatar,
                FREngine.TLanguageID.LID_Turkish,
                FREngine.TLanguageID.LID_Ukrainian,
                FREngine.TLanguageID.LID_WestEuropean,
        };

        #endregion

        #region Public Property

        private string startLanguage;
        public string StartLanguage
        {
            get { return startLanguage; }
            set { startLanguage = value;}
        }

        private string allSupportImage;
        /// <summary>
        /// Semicolon-separated wildcard patterns used to pick image files; the default lists five
        /// patterns.
        /// </summary>
        public string AllSupportImage
        {
            get { return allSupportImage; }
            set { allSupportImage = value; }
        }

        private string selectedColumn;
        /// <summary>
        /// Comma-separated column names in display order; the default names nine columns, starting
        /// with CName and EName.
        /// </summary>
        public string SelectedColumn
        {
            get { return selectedColumn; }
            set { selectedColumn = value; }

        }

        private FREngine.TLanguageID selectedRecognizeLanguage1;
        /// <summary>
        /// The two recognition languages are kept as separate values rather than a list; both
        /// default to English, so a distinct second language has to be set explicitly.
        /// </summary>
        public FREngine.TLanguageID SelectedRecognizeLanguage1
        {
            get { return selectedRecognizeLanguage1; }
            set { selectedRecognizeLanguage1 = value; }
        }

        private FREngine.TLanguageID selectedRecognizeLanguage2;
        public FREngine.TLanguageID SelectedRecognizeLanguage2
        {
            get { return selectedRecognizeLanguage2; }
            set { selectedRecognizeLanguage2 = value; }
        }

        private bool sendText;
        /// <summary>
        /// SendText and SendImage are independent flags; by default only text is sent.
        /// </summary>
        public bool SendText
        {
            get { return sendText; }
            set { sendText = value; }
        }

        private bool sendImage;
        public bool SendImage
        {
            get { return sendImage; }
            set { sendImage = value; }
        }

        /// <summary>
        /// Nested FREngine export and language settings, which get their own defaults from
        /// ABBYYSettingEntity's constructor.
        /// </summary>
        private ABBYYSettingEntity aBBYYSetting;
        public ABBYYSettingEntity ABBYYSetting
        {
            get { return aBBYYSetting; }
            set { aBBYYSetting = value; }
        }

        private ScanSettingEntity picDirectScanSetting;
        /// <summary>
        /// Four independent ScanSettingEntity instances, one per scanning path, so changing one
        /// path's settings never affects the others.
        /// </summary>
        public ScanSettingEntity PicDirectScanSetting
        {
            get { return picDirectScanSetting; }
            set { picDirectScanSetting = value; }
        }

        private ScanSettingEntity ocrDirectScanSetting;
        public ScanSettingEntity OcrDirectScanSetting
        {
            get { return ocrDirectScanSetting; }
            set { ocrDirectScanSetting = value; }
        }

        private ScanSettingEntity rendaLioScanSetting;
        public ScanSettingEntity RendaLioScanSetting
        {
            get { return rendaLioScanSetting; }
            set { rendaLioScanSetting = value; }
        }

        private ScanSettingEntity scanAndOcrScanSetting;
        public ScanSettingEntity ScanAndOcrScanSetting
        {
            get { return scanAndOcrScanSetting; }
            set { scanAndOcrScanSetting = value; }
        }

        #endregion

        /// <summary>
        /// XmlSerializer runs this constructor before applying stored values, so any element
        /// missing from a saved file keeps the default set here.
        /// </summary>
        public AppConfigEntity()
        {
            startLanguage = "en";
            allSupportImage = "*.bmp;*jpg;*jpeg;*.gif;*.tif";

            selectedColumn = "CName,EName,Mobile,Tel,Fax,Email,Position,Department,Company";
            selectedRecognizeLanguage1 = FREngine.TLanguageID.LID_English;
            selectedRecognizeLanguage2 = FREngine.TLanguageID.LID_English;

            sendText = true;
            sendImage = false;
            aBBYYSetting = new ABBYYSettingEntity();

            picDirectScanSetting = new ScanSettingEntity();
            ocrDirectScanSetting = new ScanSettingEntity();
            // Only the OCR direct-scan setting overrides ScanColor, setting it to 0; the other
            // three keep ScanSettingEntity's own default.
            ocrDirectScanSetting.ScanColor = 0;
            rendaLioScanSetting = new ScanSettingEntity();
            scanAndOcrScanSetting = new ScanSettingEntity();
        }
    }
}
