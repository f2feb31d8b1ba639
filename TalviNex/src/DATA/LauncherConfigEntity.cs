/*
 * Holds the launcher settings that LauncherConfig reads and writes as XML with XmlSerializer.
 * These are whether DayHelper is shown, the start language and five program slots. The constructor
 * fills all of them with defaults.
 */
using System.Xml.Serialization;

namespace TalviNex.DATA
{
    public class LauncherConfigEntity
    {
        private bool showDayHelper;
        /// <summary>
        /// 启动是否显示DayHelper.
        /// </summary>
        public bool ShowDayHelper
        {
            get { return showDayHelper; }
            set { showDayHelper = value; }
        }

        private string startLanguage;
        /// <summary>
        /// 启动界面语言.
        /// </summary>
        public string StartLanguage
        {
            get { return startLanguage; }
            set { startLanguage = value; }
        }

        private StartAppEntity app1;
        /// <summary>
        /// 应用程序1
        /// </summary>
        public StartAppEntity App1
        {
            get { return app1; }
            set { app1 = value; }
        }

        private StartAppEntity app2;
        /// <summary>
        /// 应用程序2
        /// </summary>
        public StartAppEntity App2
        {
            get { return app2; }
            set { app2 = value; }
        }

        private StartAppEntity app3;
        /// <summary>
        /// 应用程序3
        /// </summary>
        public StartAppEntity App3
        {
            get { return app3; }
            set { app3 = value; }
        }

        private StartAppEntity app4;
        /// <summary>
        /// 应用程序4
        /// </summary>
        public StartAppEntity App4
        {
            get { return app4; }
            set { app4 = value; }
        }

        private StartAppEntity app5;
        /// <summary>
        /// 应用程序5
        /// </summary>
        public StartAppEntity App5
        {
            get { return app5; }
            set { app5 = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Because it runs before the
        /// properties are read from the file, an element missing from the file keeps the default
        /// set here.
        /// </summary>
        public LauncherConfigEntity()
        {
            //默认都是显示DayHelper.
            showDayHelper = true;
            //默认语言为英文.
            startLanguage = "en";
            // Type 1 entries carry an executable file name in AppName.
            app1 = new StartAppEntity(1, "PictureDirect.exe", true);
            app2 = new StartAppEntity(1, "OCRDirect.exe", true);
            app3 = new StartAppEntity(1, "RendaLio.exe", true);
            // The four-argument constructor stores the registry-style path in AppName and
            // "AppName" in RegKey, with type 2.
            app4 = new StartAppEntity(2, @"SOFTWARE\\ArcSoft\\Scan-n-Stitch Deluxe\\1.0", "AppName", true);
            app5 = new StartAppEntity(1, @"ScannOCR.exe", true);
        }
    }
}
