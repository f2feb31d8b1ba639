namespace RendaLio.DAL
{
    public static class AppGlobalConstant
    {
        /// <summary>
        /// ABBYY的Locate Config
        /// </summary>
        public const string ABBYY_Dll_Folder = @"\Bin";

        /// <summary>
        /// Relative to the application folder like ABBYY_Dll_Folder, so it needs that folder
        /// prefixed.
        /// </summary>
        public const string Dll_Test = @"\Bin\LICENSE_FILE_PLACEHOLDER.ABBYY.LocalLicense";

        /// <summary>
        /// ABBYY的Serial Number
        /// </summary>
        public const string ABBYY_Developer_SN = @"ABBYY_DEVELOPER_SN_PLACEHOLDER";

        /// <summary>
        /// ABBYY Online的Serial Number
        /// </summary>
        public const string MobileOCREngineTrialVersionKey = @"MOBILE_OCR_TRIAL_KEY_PLACEHOLDER";

        /// <summary>
        /// Magic Scan的設定檔路徑
        /// </summary>
        public const string Launcher_CONFIG_FILE = @"Config\TalviNex.cfg";

        /// <summary>
        /// App的設定檔路徑
        /// </summary>
        public const string App_CONFIG_FILE = @"Config\App.cfg";

        /// <summary>
        /// Log的設定檔路徑
        /// </summary>
        public const string Log_CONFIG_FILE = @"Config\Log.cfg";

        /// <summary>
        /// BCR圖片存放路徑
        /// </summary>
        public const string BCR_Image_Path = @"Data\CardImages";

        /// <summary>
        /// When false, the scanner checks in NvUsbHelper are bypassed and report a present,
        /// calibrated, verified device. Not const, so it can be changed at run time.
        /// </summary>
        public static bool IS_RELEASE = true;
    }
}
