/*
 * Keeps the application configuration in one static entity that is read from and written to an XML
 * file, and picks the start-up language. InitializeAppConfig stores the file path and loads it; if
 * the file is missing or cannot be deserialized, defaults are created and written straight back.
 * InitAllLanguageList finds the cultures whose folder under appPath holds this assembly's
 * satellite resource DLL, publishes them sorted, and chooses a start language using a FirstRun.dat
 * marker. It then saves that choice. It reads AppConfig and calls Save, so InitializeAppConfig
 * must run before it.
 */
using RendaLio.DATA;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Reflection;


namespace RendaLio.DAL
{
    /// <summary>
    /// Only static members, so every caller shares one configuration and one file path for the
    /// whole process.
    /// </summary>
    public abstract class AppConfigDataAccess
    {
        //当前路径
        private static string AppConfigFilePath = string.Empty;

        private static AppConfigEntity appConfig;
        public static AppConfigEntity AppConfig
        {
            get { return appConfig; }
            set { appConfig = value; }
        }

        public static void InitializeAppConfig(string appPath)
        {
            // The path has to be set before Load, because Load and Save both read it.
            AppConfigFilePath = appPath;
            Load();
        }

        public static void Load()
        {
            //填充AppConfig
            //1、判断是否存在config配置文件
            if (File.Exists(AppConfigFilePath))
            {
                //2、加载config配置文件结果给AppConfig
                try
                {
                    XmlSerializer xs = new XmlSerializer(typeof(AppConfigEntity));
                    // FileShare.ReadWrite lets the file be opened even while another handle has it
                    // open for writing.
                    using (Stream stream = new FileStream(AppConfigFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        AppConfig = xs.Deserialize(stream) as AppConfigEntity;
                        stream.Close();
                    }
                    // Returning here skips the defaults below; any exception, such as malformed
                    // XML or an IO error, falls through instead, and the unreadable file is then
                    // overwritten with defaults.
                    return;
                }
                catch (Exception)
                {
                }
            }


            //如果没有config文件,则创建一个新的AppConfig(应用程序第一次启动或者config配置文件损坏或者丢失)
            AppConfig = new AppConfigEntity();
            // Writing the defaults at once means the next Load finds a valid file.
            Save();
        }

        public static void Save()
        {
            // Every failure is swallowed, so callers get no signal that the settings were not
            // written.
            try
            {
                string path = Path.GetDirectoryName(AppConfigFilePath);
                // Creating the folder first lets the first start write into a directory that does
                // not exist yet.
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                XmlSerializer xs = new XmlSerializer(typeof(AppConfigEntity));
                // FileMode.Create truncates an existing file, so a shorter document leaves no old
                // XML behind it.
                using (Stream stream = new FileStream(AppConfigFilePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    xs.Serialize(stream, AppConfig);
                    stream.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        public static string InitAllLanguageList(Assembly assembly, string appPath)
        {
            //启动语言
            string startLanguage = "en";

            //系统支持的所有语言
            IList<string> listLanguage = new List<string>();

            //系统的所有语言
            CultureInfo[] cultureArray = CultureInfo.GetCultures(CultureTypes.AllCultures);
            // A culture counts as supported only when appPath/<culture name>/<module name without
            // extension>.resources.dll exists; e.g. module "App.exe" and culture "ja" check
            // appPath\ja\App.resources.dll.
            foreach (CultureInfo info in cultureArray)
            {
                string path = Path.Combine(appPath, info.Name);
                if (Directory.Exists(path))
                {
                    string filePath = Path.Combine(path, Path.GetFileNameWithoutExtension(assembly.ManifestModule.Name) + ".resources.dll");
                    if (File.Exists(filePath))
                    {
                        listLanguage.Add(info.Name);
                    }
                }
            }

            string[] languageArray = new string[listLanguage.Count];
            listLanguage.CopyTo(languageArray, 0);
            // Sorting makes the fallback languageArray[0] the same every time.
            Array.Sort(languageArray);

            // Published on the entity type, so the list is reachable without a configuration
            // instance.
            AppConfigEntity.AllSystemLanguages = languageArray;

            //安装后首次启动上次记录的语言为无效语言,需要处理(比如:程序卸载前
            //用户换到日本语言,重新安装后的首次启动不能为日本语言)
            //观察安装目录中是否有FirstRun.dat文件,如果没有,则为第一次启动,如果存在
            //则检查里面的数据是否为1,此值代表是否为第一次启动
            bool isFirstRun = false;

            //首次启动检查
            string firstRunFilePath = Path.Combine(appPath, "FirstRun.dat");
            // A missing marker file means first run; an existing one means first run only when its
            // trimmed text is "1".
            if (!File.Exists(firstRunFilePath))
            {
                isFirstRun = true;
            }
            else
            {
                if (File.ReadAllText(firstRunFilePath, Encoding.UTF8).Trim() == "1")
                    isFirstRun = true;
            }

            //每次启动都将此文件值改为0,如果不改,则意味着下次启动又是首次启动
            File.WriteAllText(firstRunFilePath, "0", Encoding.UTF8);

            //不是首次启动,都可以记录上次启动语言为启动默认语言
            if (!isFirstRun)
                startLanguage = AppConfig.StartLanguage;

            //上次启动记录的不是有效语言,则使用en,en也不可用则取第一个可用语言
            if (Array.IndexOf(languageArray, startLanguage) == -1)
                startLanguage = "en";
            // Reached after the stored language was already replaced by "en" if it was not in the
            // list; if "en" is also missing, the first sorted entry is used, e.g. {"ja","zh-CN"}
            // with stored "fr" gives "ja". With no cultures found, "en" is kept.
            if (Array.IndexOf(languageArray, startLanguage) == -1)
            {
                if (languageArray.Length > 0)
                    startLanguage = languageArray[0];
            }

            //最终启动语言记录到设置中
            AppConfig.StartLanguage = startLanguage;
            // Persisting the choice makes it the stored language read on the next non-first start.
            Save();

            return AppConfig.StartLanguage;
        }
    }
}
