/*
 * Process-wide static store of search, paging, UI, language and device state that the data access
 * and dialog helpers share instead of passing it as arguments. CardDataAccess builds its row
 * filter, sort order and page slice from the keyword, condition lists and page values here, and
 * finds card images through GetImagePath. MessageBoxHelper reads Language for its texts. Nothing
 * here gives the lists or helpers a value, so each stays null until the application assigns it.
 * InitializeLanguage(assembly, baseName) reads CurrentCultureName, so that must be set first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Language;
using System.IO;
using System.Reflection;

namespace RendaLio.DAL
{
    public abstract class AppGlobalVariable
    {
        //搜索关键字
        private static string searchKeyWord;
        public static string SearchKeyWord
        {
            get { return AppGlobalVariable.searchKeyWord; }
            set { AppGlobalVariable.searchKeyWord = value; }
        }


        //ABC索引条件
        private static IList<string> aBCIndexConditions;
        /// <summary>
        /// Each entry is a DataView filter expression; CardDataAccess ORs them together and
        /// enumerates the list directly, so it must not be null when cards are queried.
        /// </summary>
        public static IList<string> ABCIndexConditions
        {
            get { return AppGlobalVariable.aBCIndexConditions; }
            set { AppGlobalVariable.aBCIndexConditions = value; }
        }

        //搜索条件
        private static IList<string> searchConditions;
        /// <summary>
        /// Each entry is a raw DataView filter expression ANDed onto the card filter; must be
        /// non-null before cards are queried.
        /// </summary>
        public static IList<string> SearchConditions
        {
            get { return AppGlobalVariable.searchConditions; }
            set { AppGlobalVariable.searchConditions = value; }
        }

        //排序条件
        private static IList<string> orderConditions;
        /// <summary>
        /// Each entry is a sort term placed ahead of "EditDate desc" in the card query's ORDER BY.
        /// </summary>
        public static IList<string> OrderConditions
        {
            get { return AppGlobalVariable.orderConditions; }
            set { AppGlobalVariable.orderConditions = value; }
        }


        //当前页索引
        private static int currentPageIndex;
        /// <summary>
        /// 1-based: page 1 starts at row 0, page 3 with PageCount 10 starts at row 20.
        /// </summary>
        public static int CurrentPageIndex
        {
            get { return AppGlobalVariable.currentPageIndex; }
            set { AppGlobalVariable.currentPageIndex = value; }
        }

        //每页个数
        private static int pageCount;
        /// <summary>
        /// Rows per page; used both as the page size and as the multiplier for the start offset.
        /// </summary>
        public static int PageCount
        {
            get { return AppGlobalVariable.pageCount; }
            set { AppGlobalVariable.pageCount = value; }
        }

        //名片列表
        private static DataGridView cardListDataGridView;
        public static DataGridView CardListDataGridView
        {
            get { return AppGlobalVariable.cardListDataGridView; }
            set { AppGlobalVariable.cardListDataGridView = value; }
        }


        private static string connectionStringLocal;
        /// <summary>
        /// 获得本地连接字符串
        /// </summary>
        public static string ConnectionStringLocal
        {
           get { return connectionStringLocal; }
            set { AppGlobalVariable.connectionStringLocal = value; }
        }

        /// <summary>
        /// While empty, GetImagePath returns the bare image name, which resolves against the
        /// current directory.
        /// </summary>
        public static string ImagePath = string.Empty;

        //当前语言
        private static string currentCultureName;
        public static string CurrentCultureName
        {
            get { return currentCultureName; }
            set { currentCultureName = value; }
        }

        private static LanguageManagement language;
        public static LanguageManagement Language
        {
            get { return language; }
            set { language = value; }
        }

        private static FREmbedHelper aBBYY;
        /// <summary>
        /// ABBYY引擎
        /// </summary>
        public static FREmbedHelper ABBYY
        {
            get { return aBBYY; }
            set { aBBYY = value; }
        }

        private static NvUsbHelper usbScan;
        /// <summary>
        /// USB扫描仪
        /// </summary>
        public static NvUsbHelper UsbScan
        {
            get { return usbScan; }
            set { usbScan = value; }
        }

        //左右排列的扫描
        private static bool leftRightScan;

        public static bool LeftRightScan
        {
            get { return AppGlobalVariable.leftRightScan; }
            set { AppGlobalVariable.leftRightScan = value; }
        }

        #region 方法

        public static string GetImagePath(string imageName)
        {
            // Path.Combine returns imageName unchanged if it is a rooted path.
            return Path.Combine(ImagePath, imageName);
        }

        public static void InitializeLanguage(Assembly assembly, string baseName)
        {
            // Relies on CurrentCultureName having been set first.
            InitializeLanguage(CurrentCultureName, baseName, assembly);
        }

        public static void InitializeLanguage(string cultureName, string baseName, Assembly assembly)
        {
            // Replaces any previous manager, so texts looked up afterwards come from the new
            // culture.
            Language = new LanguageManagement(new ResourceLanguage(cultureName, baseName, assembly), false);
        }

        #endregion
    }
}
