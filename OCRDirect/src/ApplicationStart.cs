/*
 * Lets only one copy of the application run, using a named mutex. The process that creates the
 * mutex runs the startup path: logging, config, language, splash status, the scanner and OCR
 * helpers, then the main form's message loop. A later process finds the running copy by matching
 * its executable's original file name and brings that copy's main window to the front. Both paths
 * end in UnLockApp, which releases and closes the mutex stored in the static field. The static
 * main form reference is set during startup, and MainUIForm only returns it after that.
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RendaLio.DAL;

namespace OCRDirect
{
    /// <summary>
    /// Application Start
    /// </summary>
    public abstract class ApplicationStart
    {
        /// <summary>
        /// Any process that opens a mutex with this same name gets createNew false and takes the
        /// ShowInstance path instead of starting.
        /// </summary>
        private const string MutexKey = "USB Scan System";
        private static Mutex appLock = null;        
        private static FrmMainUI frmMainUI;

        #region Windows API
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);
        #endregion

        /// <summary>
        /// Unlock application.
        /// </summary>
        public static void UnLockApp()
        {            
            // ReleaseMutex throws when this thread does not own the mutex, as in a second instance
            // that opened it without owning it. The error is ignored so that Close still runs.
            try
            {
                ApplicationStart.appLock.ReleaseMutex();
            }
            catch (System.Exception)
            {
            }
            ApplicationStart.appLock.Close();            
        }

        /// <summary>
        /// Give the main form.
        /// </summary>
        public static FrmMainUI MainUIForm
        {
            get
            {
                return ApplicationStart.frmMainUI;
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            bool createNew;
            // Initial ownership is granted only when this call creates the mutex, and createNew
            // reports whether that happened.
            appLock = new Mutex(true, MutexKey, out createNew);
            if (createNew)
            {
                DoStartup(args);
            }
            else
            {
                ShowInstance();
            }
            // On the startup path this runs only after Application.Run returns, when the main
            // form's message loop has ended.
            UnLockApp();
        }

        /// <summary>
        /// Do application startup
        /// </summary>
        /// <param name="args">Init arguments</param>
        private static void DoStartup(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            //Init log file
            Log4NetHelper.InitLog4NetHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Log.cfg"));
            Log4NetHelper.ApplicationLog("OCR direct Start");

            //Load app config
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "App.cfg"));

            //Init global setting
            AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanColor = 0;

            AppConfigDataAccess.InitAllLanguageList(Assembly.GetEntryAssembly(), AppDomain.CurrentDomain.BaseDirectory);
            AppGlobalVariable.CurrentCultureName = AppConfigDataAccess.AppConfig.StartLanguage;
            AppGlobalVariable.InitializeLanguage(Assembly.GetEntryAssembly(), "OCRDirect.Languages.Language");

            //Show splash
            ApplicationSplash.Show();
            // FindText is called only after InitializeLanguage, so the status text comes from the
            // language just loaded.
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Loading_Config");

            //Init global service variable
            AppGlobalVariable.UsbScan = new NvUsbHelper();

            AppGlobalVariable.ABBYY = new FREmbedHelper();  

            //Start the GUI
            frmMainUI = new FrmMainUI();

            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Start_App");
            // Blocks on this STA thread while the main form's message loop runs.
            Application.Run(frmMainUI);
        }

        #region Application event handle

        /// <summary>
        /// With a ThreadException handler attached, the default error dialog is not shown. The
        /// exception is logged, the wait cursor is reset, and the application keeps running.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log4NetHelper.ApplicationLog("Unknow error: ", e.Exception);
            AppGlobalFunction.ExitWaitCursor();
        }

        /// <summary>
        /// Deletes the Temp folder under the base directory, so nothing written there lasts past
        /// one run.
        /// </summary>
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            //Clear temp file data           
            AppGlobalFunction.DeleteDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp"));
            Log4NetHelper.ApplicationLog("OCR direct exit.");
            AppGlobalFunction.ExitWaitCursor();
        }

        #endregion

        #region Show other instance of myself

        /// <summary>
        /// Show instance of OCR direct.
        /// </summary>
        private static void ShowInstance()
        {
            Process instance = null;
            Process current = Process.GetCurrentProcess();
            // Matching on OriginalFilename from the version resource also finds a running copy
            // whose executable was renamed.
            string fileName = Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;

            Process[] instanceList = Process.GetProcesses();
            foreach (Process runningInstance in instanceList)
            {
                // Ignore yourself
                if (runningInstance.Id == current.Id)
                {
                    continue;
                }

                // Verify the instance files against yourself
                try
                {
                    // Reading MainModule throws for processes this one cannot inspect. Those
                    // processes are skipped and the search goes on.
                    if (runningInstance.MainModule.FileVersionInfo.OriginalFilename == fileName)
                    {
                        instance = runningInstance;
                        break;
                    }
                }
                catch(Exception)
                {
                    // Some processes, such as system processes, cannot be accessed.
                }
            }

            if (instance != null)
            {
                // A zero handle means the process has no main window yet or a hidden one, so there
                // is nothing to show.
                if (instance.MainWindowHandle.ToInt32() > 0)
                {
                    // Command 1 (SW_SHOWNORMAL) restores a minimized window before it is brought
                    // to the foreground.
                    ShowWindowAsync(instance.MainWindowHandle, 1);
                    SetForegroundWindow(instance.MainWindowHandle);
                    BringWindowToTop(instance.MainWindowHandle);
                }
            }
        }

        #endregion
    }
}
