/*
 * Keeps one running copy per named mutex: the first process sets up logging, configuration,
 * language text and a splash screen, then runs the main form, while a later launch finds the
 * existing process by executable file name and brings its window forward. Both paths end in
 * UnLockApp after Main's chosen path returns. Exit hooks remove the Temp folder and log the
 * shutdown.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using RendaLio.DAL;
using System.Runtime.InteropServices;
namespace PictureDirect
{
    public abstract class ApplicationStart
    {
        /// <summary>
        /// Without a Global\ prefix the named mutex is scoped to the current Windows session.
        /// </summary>
        private const String MutexKey = "USB Scan System";
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// Assigned at the start of Main before either path runs; UnLockApp depends on it being
        /// non-null.
        /// </summary>
        private static Mutex appLock = null;
        private static FrmMainUI frmMainUI;
        /// <summary>
        /// ReleaseMutex throws when the calling thread does not own the mutex, as in a second
        /// instance where createdNew is false; the empty catch lets Close still run.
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

        /// <summary>
        /// Null until DoStartup builds the form, and stays null in a second instance.
        /// </summary>
        public static FrmMainUI MainUIForm
        {
            get { return frmMainUI; }
        }

        [STAThread]
        static void Main(string[] args)
        {
            bool createdNew;
            // initiallyOwned is true, so only the first process gets ownership (createdNew is true); a
            // second launch finds the named mutex already held and takes the ShowInstance path
            // instead of starting another window.
            appLock = new Mutex(true, MutexKey, out createdNew);
            if (createdNew)
                DoStartup(args);
            else
                ShowInstance();
            // Runs once Application.Run's message loop ends, or right after ShowInstance.
            UnLockApp();
        }

        private static void DoStartup(string[] args)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // UI-thread exceptions are only logged and the wait cursor reset, so the application
            // keeps running.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
               
            // Logging comes first so later steps can log, and App.cfg must load before
            // StartLanguage is read to pick the culture used by InitializeLanguage.
            Log4NetHelper.InitLog4NetHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\Log.cfg"));
            Log4NetHelper.ApplicationLog("TorlaVan Start");
            AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\App.cfg"));

            AppConfigDataAccess.InitAllLanguageList(Assembly.GetEntryAssembly(), AppDomain.CurrentDomain.BaseDirectory);
            AppGlobalVariable.CurrentCultureName = AppConfigDataAccess.AppConfig.StartLanguage;
            AppGlobalVariable.InitializeLanguage(Assembly.GetEntryAssembly(), "TorlaVan.Languages.Language");

            // Status texts come from the language loaded above, so the splash must follow
            // InitializeLanguage.
            ApplicationSplash.Show();
            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Loading_Config");
            
            AppGlobalVariable.UsbScan = new NvUsbHelper();

            frmMainUI = new FrmMainUI();

            ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Start_App");      
            
            System.Windows.Forms.Application.Run(frmMainUI);
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Log4NetHelper.ApplicationLog("Unknow error: ", e.Exception);
            AppGlobalFunction.ExitWaitCursor();
        }

        static void Application_ApplicationExit(object sender, System.EventArgs e)
        {
            AppGlobalFunction.DeleteDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp"));
            Log4NetHelper.ApplicationLog("TorlaVan exit.");
            AppGlobalFunction.ExitWaitCursor();
        }

        private static void ShowInstance()
        {
            Process foundProcess = null;
            Process currentProcess = Process.GetCurrentProcess();
            // Matching uses the version-info original file name, so a renamed executable still
            // matches.
            string fileName = Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;
            Process[] aProcesses = Process.GetProcesses();
            foreach (Process process in aProcesses)
            {
                if (process.Id != currentProcess.Id)
                {
                    // MainModule throws for processes this one cannot inspect; those are skipped.
                    try
                    {
                        if (process.MainModule.FileVersionInfo.OriginalFilename == fileName)
                        {
                            foundProcess = process;
                            break;
                        }
                    }
                    catch (Exception) { }
                }
            }

            // A zero handle means the found process has no main window, so nothing is shown.
            if (foundProcess != null && foundProcess.MainWindowHandle.ToInt32() > 0)
            {
                // 1 is SW_SHOWNORMAL, which restores a minimized window before it is brought to
                // the front.
                ShowWindowAsync(foundProcess.MainWindowHandle, 1);
                SetForegroundWindow(foundProcess.MainWindowHandle);
                BringWindowToTop(foundProcess.MainWindowHandle);
            }
        }

    }
}
