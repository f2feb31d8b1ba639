/*
 * Holds process-wide UI and runtime state in static fields that any part of the program can read
 * or replace. That state covers the search keyword, the A-Z/0-9 index, filter and sort conditions,
 * the paging position, the card list grid, the local connection string, the culture name, the
 * active language manager and device helpers. Setters store values as given with no checks, and
 * fields start at their default values. GetImagePath builds paths under ImagePath, and
 * InitializeLanguage replaces Language with a manager over the resources for a given culture.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.Language;
using System.Collections.Generic;

namespace RendaLio.DAL
{
    public abstract class AppGlobalVariable
    {
        private static string searchKeyWord;
        private static IList<string> aBCIndexConditions;
        private static IList<string> searchConditions;
        private static IList<string> orderConditions;
        private static int currentPageIndex;
        private static int pageCount;
        private static DataGridView cardListDataGridView;
        private static string connectionStringLocal;
        private static string currentCultureName;
        private static LanguageManagement language;
        private static FREmbedHelper aBBYY;
        private static NvUsbHelper usbScan;
        private static bool leftRightScan;

        /// <summary>
        /// 当前程序的两个包含图片的库文件的存放绝对路径
        /// </summary>
        public static string ImagePath = String.Empty;

        /// <summary>
        /// 获得查询关键字
        /// </summary>
        public static string SearchKeyWord
        {
            get { return searchKeyWord; }
            set { searchKeyWord = value; }
        }

        /// <summary>
        /// 获得A-Z,0-9检索参数
        /// </summary>
        public static IList<string> ABCIndexConditions
        {
            get { return aBCIndexConditions; }
            set { aBCIndexConditions = value; }
        }

        /// <summary>
        /// 获得查询条件
        /// </summary>
        public static IList<string> SearchConditions
        {
            get { return searchConditions; }
            set { searchConditions = value; }
        }

        /// <summary>
        /// 获得查询排序
        /// </summary>
        public static IList<string> OrderConditions
        {
            get { return orderConditions; }
            set { orderConditions = value; }
        }

        /// <summary>
        /// 当前页码
        /// </summary>
        public static int CurrentPageIndex
        {
            // Page index and page count are plain values; the setters enforce no range and no
            // relation between them.
            get { return currentPageIndex; }
            set { currentPageIndex = value; }
        }

        /// <summary>
        /// 总页码
        /// </summary>
        public static int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        /// <summary>
        /// 名片列表
        /// </summary>
        public static DataGridView CardListDataGridView
        {
            get { return cardListDataGridView; }
            set { cardListDataGridView = value; }
        }

        /// <summary>
        /// 本地的数据库连接字符串
        /// </summary>
        public static string ConnectionStringLocal
        {
            get { return connectionStringLocal; }
            set { connectionStringLocal = value; }
        }

        /// <summary>
        /// 当前文化区域名称（例如：zh-CN、en-US等）
        /// </summary>
        public static string CurrentCultureName
        {
            get { return currentCultureName; }
            set { currentCultureName = value; }
        }

        /// <summary>
        /// 当前系统语言。
        /// </summary>
        public static LanguageManagement Language
        {
            get { return language; }
            set { language = value; }
        }

        public static FREmbedHelper ABBYY
        {
            get { return aBBYY; }
            set { aBBYY = value; }
        }

        public static NvUsbHelper UsbScan
        {
            get { return usbScan; }
            set { usbScan = value; }
        }

        public static bool LeftRightScan
        {
            get { return leftRightScan; }
            set { leftRightScan = value; }
        }

        /// <summary>
        /// 获得图片路径
        /// </summary>
        /// <param name="imageName">图片名称</param>
        /// <returns>图片路径</returns>
        public static string GetImagePath(string imageName)
        {
            // While ImagePath is still empty, the result is just imageName; e.g. ImagePath Images
            // and name a.png give Images\a.png. Under Path.Combine rules, a rooted imageName
            // replaces ImagePath entirely.
            return Path.Combine(ImagePath, imageName);
        }

        /// <summary>
        /// 初始化当前系统的所使用的语言。
        /// </summary>
        /// <param name="baseName">语言库</param>
        public static void InitializeLanguage(System.Reflection.Assembly assembly, string baseName)
        { 
            // Uses CurrentCultureName, so that must be set first; a null culture name is passed
            // straight through to ResourceLanguage.
            InitializeLanguage(CurrentCultureName, baseName,assembly);
        }

        //<param name="cultureName">语言名称</param>
        public static void InitializeLanguage(string cultureName, string baseName, System.Reflection.Assembly assembly)
        {
            // The argument order differs from the other overload: culture, base name, then
            // assembly. Each call builds a new manager and replaces the shared Language, so
            // references taken earlier still point to the previous instance.
            Language = new LanguageManagement(new ResourceLanguage(cultureName, baseName, assembly), false);
        }
    }           
}
