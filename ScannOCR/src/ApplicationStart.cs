/*
 * Entry point that lets only one copy of the program run per named mutex. A second launch brings
 * the window of the already running process forward and exits. The first launch sets up logging,
 * configuration, language text, the scanner and OCR helpers and the main form behind a splash
 * screen. Main holds the mutex for the whole run and releases it once the message loop returns.
 * The exit handler and the unhandled UI-thread exception handler log the event and reset the wait
 * cursor, and the exit handler also removes the Temp folder.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using RendaLio.DAL;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ScannOCR
{
    public abstract class ApplicationStart
    {
        const string MutexKey = "USB Scan System";
        static Mutex appLock = null;
        
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [STAThread]
        static void Main(string[] args)
        {
            bool exclusive = false;
            // Ownership is requested at creation; exclusive is true only when this call created
            // the mutex, so false means another instance already holds it.
            appLock = new Mutex(true, MutexKey,out exclusive);

            if (exclusive == false)
            {
                ShowInstance();
            }
            else
            {
                DoStartup(args);
            }

            UnLockApp();
        }
        /// <summary>
        /// ReleaseMutex throws when the calling thread does not own the mutex, as in the
        /// second-instance path, so that error is swallowed before the handle is closed.
        /// </summary>
        public static void UnLockApp()
        {
            try
            {
                appLock.ReleaseMutex();
            }
            catch (Exception) { }
            appLock.Close();
        }

        static void DoStartup(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                                    
            // Configuration paths are resolved against the base directory rather than the working
            // directory, so a launch from another working folder still finds them.
            Log4NetHelper.InitLog4NetHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\Log.cfg"));
            Log4NetHelper.ApplicationLog("Scan and OCR Start");

            AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\App.cfg"));
            AppConfigDataAccess.InitAllLanguageList(Assembly.GetEntryAssembly(),AppDomain.CurrentDomain.BaseDirectory);
            // The start culture is set before the language resources load and before any FindText
            // call below.
            AppGlobalVariable.CurrentCultureName = AppConfigDataAccess.AppConfig.StartLanguage;
            AppGlobalVariable.InitializeLanguage(Assembly.GetEntryAssembly(), "ScannOCR.Languages.Language");

            ApplicationSplash.Show();
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Loading_Config");
            AppGlobalVariable.UsbScan = new NvUsbHelper();
            AppGlobalVariable.ABBYY = new FREmbedHelper();
            frmMainUI = new FrmMainUI();
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Start_App");

            Application.Run(frmMainUI);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Log4NetHelper.ApplicationLog("Unknow error: ", e.Exception);
            AppGlobalFunction.ExitWaitCursor();
        }

        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Temp is where FrEngineHelper.GetTempFileName places its files, so they are removed
            // on exit.
            AppGlobalFunction.DeleteDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp"));
            Log4NetHelper.ApplicationLog("Scan and OCR exit.");
            AppGlobalFunction.ExitWaitCursor();
        }

        #region MultiTimes launch
        static void ShowInstance()
        {
            System.Diagnostics.Process OldProcess = null;
            System.Diagnostics.Process runningProcess = System.Diagnostics.Process.GetCurrentProcess();
            string compareFileName = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();

            foreach (var single in processes)
            {
                // The current process would match its own file name, so it is skipped.
                if (single.Id == runningProcess.Id) { continue; }
                // MainModule throws for processes whose modules cannot be read, such as system or
                // higher-privileged ones, and the empty catch skips those.
                try
                {
                    if (single.MainModule.FileVersionInfo.OriginalFilename == compareFileName)
                    {
                        OldProcess = single;
                        break;
                    }
                }
                catch (Exception)
                { }
            }

            // A zero handle means the matched process has no main window yet, so nothing is
            // activated; otherwise the three calls show, focus and raise it in that order.
            if (OldProcess != null && OldProcess.MainWindowHandle.ToInt32() > 0)
            {
                ShowWindowAsync(OldProcess.MainWindowHandle, 1);
                SetForegroundWindow(OldProcess.MainWindowHandle);
                BringWindowToTop(OldProcess.MainWindowHandle);
            }
        }
        #endregion

        #region property
        private static FrmMainUI frmMainUI;
        public static FrmMainUI MainUIForm
        {
            get { return frmMainUI; }
        }
        #endregion
    }
}
