/*
 * Keeps one process-wide configuration object in static state, persisted as XML at the file path
 * given to InitializeAppConfig. Load reads that file. When the file is missing or cannot be
 * deserialized, Load replaces it with a default AppConfigEntity and writes it back through Save,
 * so a broken file is healed with defaults. InitAllLanguageList finds which satellite resource
 * languages are installed, picks the start language from the loaded config, and saves the choice,
 * so it must run after InitializeAppConfig.
 */
using System;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Xml.Serialization;
using System.Data.Language;
using System.Collections.Generic;
using RendaLio.DATA;

namespace RendaLio.DAL
{
    public abstract class AppConfigDataAccess
    {
        #region 变量

        /// <summary>
        /// Set only by InitializeAppConfig; Load and Save treat it as the full path of the XML
        /// file, not as a folder.
        /// </summary>
        private static string AppConfigFilePath = string.Empty;
        private static AppConfigEntity appConfig;

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置初始化的系统配置对象。
        /// </summary>
        public static AppConfigEntity AppConfig
        {
            get { return appConfig; }
            set { appConfig = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 初始化应用程序的配置文件。
        /// </summary>
        /// <param name="appPath">程序路径</param>
        public static void InitializeAppConfig(string appPath)
        {
            // Despite the parameter name, the argument must be the XML file path itself, since
            // Load tests it with File.Exists and Save takes its directory.
            AppConfigFilePath = appPath;
            Load();
        }

        /// <summary>
        /// 加载XML文件中的系统配置信息。
        /// </summary>
        public static void Load()
        {
            // A missing file is not an error: defaults are created and written so the next start
            // finds a file.
            if (!File.Exists(AppConfigFilePath))
            {
                AppConfig = new AppConfigEntity();
                Save();
            }
            else
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppConfigEntity));
                    using (Stream fs = new FileStream(AppConfigFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        AppConfig = (AppConfigEntity)xs.Deserialize(fs);
                        fs.Close();
                    }
                }
                catch (Exception)
                {
                    // Any read or parse failure discards the file's content and overwrites it with
                    // a default configuration.
                    AppConfig = new AppConfigEntity();
                    Save();
                }
            }
        }

        /// <summary>
        /// 将系统配置信息保存到XML文本中。
        /// </summary>
        public static void Save()
        {
            // Every failure, such as an unwritable path, is swallowed, so callers get no signal
            // that nothing was saved.
            try
            {
                // The parent folder is created on demand, so a config path inside a folder that
                // does not exist yet still saves.
                string directoryPath = Path.GetDirectoryName(AppConfigFilePath);
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                XmlSerializer xs = new XmlSerializer(typeof(AppConfigEntity));
                using (Stream fs = new FileStream(AppConfigFilePath, FileMode.Create, FileAccess.Write,FileShare.ReadWrite))
                {
                    xs.Serialize(fs, AppConfig);
                    fs.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 读取程序多语言的配置信息
        /// </summary>
        /// <returns>当前系统的语言字符串</returns>
        public static string InitAllLanguageList(System.Reflection.Assembly assembly, string appPath)
        {
            string startLanguage = "en";

            IList<string> languages = new List<string>();
            CultureInfo[] arrCultureInfos = CultureInfo.GetCultures(CultureTypes.AllCultures);
            foreach (CultureInfo cultureInfo in arrCultureInfos)
            {
                // A language counts as installed only when appPath holds a folder named after the
                // culture with the satellite assembly inside; for module RendaLio.exe and culture
                // zh-CN that is appPath\zh-CN\RendaLio.resources.dll.
                string path = Path.Combine(appPath, cultureInfo.Name);
                if (!Directory.Exists(path)) continue;

                string resourcesPath = Path.Combine(path, Path.GetFileNameWithoutExtension(assembly.ManifestModule.Name) + ".resources.dll");
                if (!File.Exists(resourcesPath)) continue;

                languages.Add(cultureInfo.Name);
            }

            string[] arrLanguage = new string[languages.Count];
            languages.CopyTo(arrLanguage, 0);
            // The array is sorted so the fallback to its first entry below is deterministic, and
            // it is also published as the static AllSystemLanguages list.
            Array.Sort(arrLanguage);
            AppConfigEntity.AllSystemLanguages = arrLanguage;

            bool isFirstRun = false;
            string firstRunPath = System.IO.Path.Combine(appPath, "FirstRun.dat");
            // A missing FirstRun.dat, or one containing 1, marks a first run; the file is then set
            // to 0 so later starts use the saved language.
            if (!System.IO.File.Exists(firstRunPath))
            {
                isFirstRun = true;
            }
            else
            {
                if (System.IO.File.ReadAllText(firstRunPath, System.Text.Encoding.UTF8).Trim() == "1")
                {
                    isFirstRun = true;
                }
            }

            System.IO.File.WriteAllText(firstRunPath, "0", System.Text.Encoding.UTF8);

            if (!isFirstRun)
            {
                // AppConfig must already be loaded here, or this dereference fails.
                startLanguage = AppConfig.StartLanguage;
            }

            // Fallback chain: a chosen language that is not installed becomes en; if en is not
            // installed either, the first sorted language is used, and with none installed en is
            // kept. E.g. installed {de, zh-CN}, saved fr: fr, then en, then de.
            if (Array.IndexOf<string>(arrLanguage, startLanguage) == -1) startLanguage = "en";

            if (Array.IndexOf<string>(arrLanguage, startLanguage) == -1)
            {
                if (arrLanguage.Length > 0)
                    startLanguage = arrLanguage[0];
            }

            // The chosen language is written back and saved, so the config file records the
            // language actually used.
            AppConfig.StartLanguage = startLanguage;
            Save();

            return AppConfig.StartLanguage;
        }

        #endregion
    }
}
