/*
 * Keeps the launcher configuration in static state: the file path and the entity loaded from it.
 * InitializeLauncherConfig must run first; it stores the path and calls Load. AppConfig stays null
 * until then. Load deserializes the file, or falls back to defaults and writes them.
 * InitAllLanguageList saves only when the detected language differs from the stored one.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using TalviNex.DATA;
using RendaLio.DAL;

namespace TalviNex
{
    public class LauncherConfig
    {
        //配置文件的位置
        private static string launcherConfigPath;

        //配置文件信息
        private static LauncherConfigEntity appConfig;

        /// <summary>
        /// 当程序主配置文件中的语言和默认生成的语言不一致，需要重新写入语言标志
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="appPath"></param>
        public static void InitAllLanguageList(Assembly assembly, string appPath)
        {
            string language = AppConfigDataAccess.InitAllLanguageList(assembly, appPath);
            // The comparison ignores case, so "EN" against "en" does not trigger a save.
            if (string.Compare(language, AppConfig.StartLanguage, true) != 0)
            {
                AppConfig.StartLanguage = language;
                Save();
            }
        }

        #region 属性
        public static string LauncherConfigPath
        {
            get { return LauncherConfig.launcherConfigPath; }
            set { LauncherConfig.launcherConfigPath = value; }
        }

        public static LauncherConfigEntity AppConfig
        {
            get { return LauncherConfig.appConfig; }
            set { LauncherConfig.appConfig = value; }
        }
        #endregion 属性

        #region Method

        /// <summary>
        /// 初始化加载配置文件
        /// </summary>
        /// <param name="appPath">应用配置文件</param>
        public static void InitializeLauncherConfig(string appPath)
        {
            LauncherConfigPath = appPath;
            Load();
        }

        /// <summary>
        /// 读取配置
        /// </summary>
        public static void Load()
        {
            // A missing file is replaced by a default one, so the next start finds it.
            if (File.Exists(LauncherConfigPath))
            {
                try
                {
                    XmlSerializer formatter = new XmlSerializer(typeof (LauncherConfigEntity));
                    // The stream is closed before the catch's Save writes the file, also when
                    // Deserialize throws.
                    using (Stream fileStream = new FileStream(LauncherConfigPath, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite))
                    {
                        AppConfig = (LauncherConfigEntity) formatter.Deserialize(fileStream);
                        fileStream.Close();
                    }
                }
                catch (Exception)
                {
                    // A file that cannot be read or parsed is overwritten with defaults, losing
                    // its previous contents.
                    AppConfig = new LauncherConfigEntity();
                    Save();
                }
            }
            else
            {
                AppConfig = new LauncherConfigEntity();
                Save();
            }
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        public static void Save()
        {
            // Errors inside are caught and discarded, so a caller cannot tell whether the file was
            // written.
            try
            {
                string dir = Path.GetDirectoryName(LauncherConfigPath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                XmlSerializer formatter = new XmlSerializer(typeof (LauncherConfigEntity));
                // FileMode.Create truncates an existing file before the new XML is written.
                Stream fileStream = new FileStream(LauncherConfigPath, FileMode.Create, FileAccess.Write,
                                                   FileShare.ReadWrite);
                formatter.Serialize(fileStream, AppConfig);
                fileStream.Close();
            }
            catch (Exception)
            {
            }
        }

        #endregion Method
    }
}
