/*
 * Enforces a single running instance and starts the application. Main takes a named mutex: if
 * another process already holds it, ShowInstance finds that process by its executable's original
 * file name and brings its main window forward; otherwise DoStartup runs. DoStartup sets up
 * logging, configuration and language before it shows the splash screen, because the splash status
 * text comes from the language tables. It then sets the global search, paging and device state,
 * builds the main form into frmMainUI and runs it until it closes. In both branches Main then
 * calls UnLockApp to release and close the mutex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

using RendaLio.DAL;
using RendaLio.MainForms;
using RendaLio.Properties;

namespace RendaLio
{
    public abstract class ApplicationStart
    {
        #region 公共字段
        /// <summary>
        /// 用于程序运行实例判断的锁。
        /// </summary>
        const string MutexKey = "USB Scan System";
        /// <summary>
        /// 单线程应用锁。
        /// </summary>
        private static Mutex appLock = null;
        /// <summary>
        /// 主窗体。
        /// </summary>
        private static RendaLio.MainForms.FrmMainUI frmMainUI;
        #endregion

        #region 公共方法和属性
        //declaration
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        //declaration
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// 解锁应用程序，只能运行一个程序。
        /// </summary>
        public static void UnLockApp()
        {
            // When this process is a second instance it never owned the mutex, so ReleaseMutex
            // throws; the exception is swallowed so that Close still runs.
            try { appLock.ReleaseMutex(); }
            catch (Exception ex) { ex.ToString(); }

            // The handle is closed whether or not the release succeeded.
            appLock.Close();
        }
        /// <summary>
        /// 获取程序主界面实例。
        /// </summary>
        public static FrmMainUI MainUIForm
        {
            get { return frmMainUI; }
        }
        #endregion

        [STAThread]
        private static void Main(string[] args)
        {
            bool isNew;
            // The mutex is requested with initial ownership; isNew is false when another process
            // already created it, and then this thread does not own it.
            appLock = new Mutex(true, MutexKey, out isNew);
            if (!isNew)
            {
                ShowInstance();
            }
            else
            {
                DoStartup(args);
            }

            // Reached after the main form's message loop ends, or straight after ShowInstance in a
            // second instance.
            UnLockApp();
        }

        #region 辅助方法

        /// <summary>
        /// 执行启动过程。
        /// </summary>
        private static void DoStartup(string[] args)
        {
            Application.EnableVisualStyles();
            // Exceptions thrown on the UI thread are logged and the wait cursor is cleared,
            // instead of the default error dialog appearing.
            Application.ThreadException += new ThreadExceptionEventHandler((sender, e) =>
            {
                Log4NetHelper.ApplicationLog("Unknow error: ", e.Exception);
                AppGlobalFunction.ExitWaitCursor();
            });
            Application.ApplicationExit += new EventHandler((sender, e) =>
            {
                // The Temp folder under the base directory is removed on every exit.
                AppGlobalFunction.DeleteDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp"));
                Log4NetHelper.ApplicationLog("BCR direct exit.");
                AppGlobalFunction.ExitWaitCursor();
            });

            //初始化日志帮助类
            Log4NetHelper.InitLog4NetHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\Log.cfg"));
            Log4NetHelper.ApplicationLog("BCR direct start.");

            // 初始化应用程序配置
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\App.cfg"));
            //初始化应用程序语言列表
            AppConfigDataAccess.InitAllLanguageList(Assembly.GetEntryAssembly(), AppDomain.CurrentDomain.BaseDirectory);

            // 初始化应用程序全局变量
            AppGlobalVariable.CurrentCultureName = AppConfigDataAccess.AppConfig.StartLanguage;
            // Must come before the splash status lines below, which look up their text through
            // Language.FindText.
            AppGlobalVariable.InitializeLanguage(Assembly.GetEntryAssembly(), "RendaLio.Languages.Language");

            // 显示欢迎画面
            ApplicationSplash.Show();

            //加载配置信息
            #region // 初始化数据访问
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Loading_Config"); 

            // The database path puts Data straight after {0}, so it relies on BaseDirectory ending
            // with a separator.
            OleDbHelper.ConnectionStringLocal =
            string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}Data\\DB\\BusinessCard.mdb;Jet OLEDB:Database Password=YOUR_DB_PASSWORD",
                AppDomain.CurrentDomain.BaseDirectory);
            #endregion
            #region 初始化全局查询变量
            AppGlobalVariable.SearchKeyWord = string.Empty;
            AppGlobalVariable.SearchConditions = new List<string>();
            AppGlobalVariable.ABCIndexConditions = new List<string>();
            AppGlobalVariable.OrderConditions = new List<string>();
            // Results are paged 50 at a time, with page numbers starting at 1.
            AppGlobalVariable.PageCount = 50;
            AppGlobalVariable.CurrentPageIndex = 1;
            #endregion
            #region // 初始化扫描/名片识别设备
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            AppGlobalVariable.ABBYY = new FREmbedHelper();
            AppGlobalVariable.ImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "CardImages");
            #endregion

            // 启动主窗口
            frmMainUI = new FrmMainUI();
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Start_App"); 
            Application.Run(frmMainUI);
        }
        #region ShowInstance
        private static void ShowInstance()
        {
            Process result = null;
            Process currentPro = Process.GetCurrentProcess();
            // Matching on the version info's original file name lets a renamed executable still be
            // found.
            String moduleName = Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;
            Process[] oProcess = Process.GetProcesses();
            foreach (Process p in oProcess)
            {
                if (p.Id == currentPro.Id)
                    continue;
                // Reading MainModule can throw for processes this one cannot inspect; those
                // processes are skipped.
                try
                {
                    if (p.MainModule.FileVersionInfo.OriginalFilename == moduleName)
                    {
                        result = p;
                        break;
                    }
                }
                catch { }
            }
            // A process with no main window reports a zero handle, so nothing is shown for it.
            if (result != null && result.MainWindowHandle.ToInt32() > 0)
            {
                // A cmdShow of 1 restores the window if it is minimized, before it is brought to
                // the foreground and to the top.
                ShowWindowAsync(result.MainWindowHandle, 1);
                SetForegroundWindow(result.MainWindowHandle);
                BringWindowToTop(result.MainWindowHandle);
            }
        }
        #endregion
        #endregion
    }
}
