/*
 * Holds application-wide settings: relative paths to the launcher, application and log
 * configuration files and to the folder for saved card images. It also holds one static release
 * flag that, unlike the constants, can be changed at run time.
 */
using System.Windows.Forms;

namespace RendaLio.DAL
{
    /// <summary>
    /// Static, so every value is read through the class name; the paths use Windows backslash
    /// separators.
    /// </summary>
    public static class AppGlobalConstant
    {
        #region 可更改常量
        //移动OCR引擎有试用版和正式版初始化的区别
        public const string MobileOCREngineTrialVersionKey = @"";
        #endregion

        #region 应用程序使用的全局变量
        /// <summary>
        /// Launcher配置文件路径
        /// </summary>
        public const string Launcher_CONFIG_FILE = @"Config\TalviNex.cfg";

        /// <summary>
        /// 应用程序配置文件路径
        /// </summary>
        public const string App_CONFIG_FILE = @"Config\App.cfg";

        /// <summary>
        /// 的志配置文件路径
        /// </summary>
        public const string Log_CONFIG_FILE = @"Config\Log.cfg";

        /// <summary>
        /// 保存的图片所在文件夹
        /// </summary>
        public const string BCR_Image_Path = @"Data\CardImages";

        #endregion

        //发布软件的时候，设为true，用来确定资源文件的生成
        public static bool IS_RELEASE = true;
    }
}
