/*
 * Program entry point that first tries to restart itself with administrator rights and then allows
 * only one running copy. The first process to create a named mutex runs the main form, while a
 * later copy looks for the other process and brings its window forward. Main calls IsRunAsAdmin
 * and OpenAsAdminAuto before it creates the mutex, so a process that kills itself after
 * relaunching never holds the lock. DoStartup loads configuration and language settings before it
 * builds the form that MainUIForm returns. UnLockApp runs in both branches.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using System.Security.Principal;

namespace TalviNex
{
    public abstract class ApplicationStart
	{
        #region Thread communication methods
        /// <summary>
        /// The name identifies the mutex across processes; without a Global\ prefix it is shared
        /// within the current session.
        /// </summary>
        private const string MutexKey = "UsbScanLauncher";
        // Passed to the relaunched copy, which then does not relaunch again when it still lacks
        // administrator rights (the runas verb elevates nothing outside Windows).
        private const string RelaunchArg = "/relaunched";
        /// <summary>
        /// Assigned in Main before UnLockApp uses it; UnLockApp would fail if called first.
        /// </summary>
        private static Mutex appLock = null;
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        public static void UnLockApp()
        {
            try
            {
                // ReleaseMutex throws when the calling thread does not own the mutex, as in a
                // later copy where createdNew is false; swallowing that lets Close still run.
                appLock.ReleaseMutex();
            }
            catch (Exception)
            {
            }
            appLock.Close();
        }

        #endregion

        private static FrmMainUI frmMainUI;

        /// <summary>
        /// Stays null until DoStartup constructs the form.
        /// </summary>
        public static TalviNex.FrmMainUI MainUIForm
        {
            get
            {
                return frmMainUI;
            }
        }
        

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main( string[] args )
        {

            bool isAdmin = IsRunAsAdmin();

            if (!isAdmin && Array.IndexOf(args, RelaunchArg) < 0)
            {
                // On success this process is killed inside the call; if the relaunch fails, e.g.
                // elevation is declined, the message is shown and startup continues without
                // administrator rights, as does a relaunched copy that was not elevated.
                OpenAsAdminAuto();
            }

            bool createdNew;
            // Requests ownership at creation; createdNew is true only when the mutex did not exist yet,
            // so the first copy holds it until Application.Run returns.
            appLock = new Mutex(true, MutexKey, out createdNew);
            if (createdNew)
            {                
                DoStartup(args);          
            }
            else
            {
                ShowInstance();
            }
            // In the first copy this runs only after Application.Run returns, so the lock is held
            // for the whole session.
            UnLockApp();
		}

        private static void DoStartup(string [] args)
        {
            Application.EnableVisualStyles();
            // Attached before Application.Run so exceptions on the UI thread are shown in a
            // message box instead of ending the process.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // Paths are resolved against the executable's folder, not the working directory.
            LauncherConfig.InitializeLauncherConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\TalviNex.cfg"));
            RendaLio.DAL.AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\App.cfg"));
            LauncherConfig.InitAllLanguageList(Assembly.GetEntryAssembly(), AppDomain.CurrentDomain.BaseDirectory);
            // The start language from the launcher config is stored before InitializeLanguage is
            // called.
            RendaLio.DAL.AppGlobalVariable.CurrentCultureName = LauncherConfig.AppConfig.StartLanguage;
            RendaLio.DAL.AppGlobalVariable.InitializeLanguage(Assembly.GetEntryAssembly(), "TalviNex.Languages.Language");
            
            frmMainUI = new FrmMainUI();
            Application.Run(frmMainUI);

        }
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message);
        }
        private static void Application_ApplicationExit(object sender, EventArgs e)
        {            
        }

        private static void ShowInstance()
        {
            Process instance = null;
            Process current = Process.GetCurrentProcess();
            // Matching uses OriginalFilename from the version resource rather than the process
            // name, so a renamed copy of the executable still matches.
            string currentFileName = Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;

            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                if (process.Id == current.Id)
                {
                    continue;
                }

                // Reading MainModule throws for processes this one cannot inspect, such as system
                // processes; those are skipped.
                try
                {
                    if (process.MainModule.FileVersionInfo.OriginalFilename == currentFileName )
                    {
                        instance = process;
                        break;
                    }
                }
                catch (Exception)
                {

                }
            }

            // The window is only activated when the found process has a main window handle; 1 asks
            // for a normal show, which restores a minimised window before it is brought forward.
            if (instance != null && instance.MainWindowHandle.ToInt32() > 0)
            {
                ShowWindowAsync(instance.MainWindowHandle, 1);
                SetForegroundWindow(instance.MainWindowHandle);
                BringWindowToTop(instance.MainWindowHandle);
            }
        }

        public static bool IsRunAsAdmin()
        {
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            // This checks the role of the current process token.
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }

        public static void OpenAsAdminAuto()
        {
            try
            {
                // Start the child process.
                ProcessStartInfo procInfo = new ProcessStartInfo();

                // The following properties run the new process as administrator
                procInfo.WorkingDirectory = Environment.CurrentDirectory;
                // The same executable is relaunched in the same working directory.
                procInfo.FileName = Application.ExecutablePath;
                procInfo.Arguments = RelaunchArg;
                // Verb only takes effect with UseShellExecute set; a declined elevation prompt
                // makes Start throw, which the catch below reports.
                procInfo.UseShellExecute = true;
                procInfo.Verb = "runas";

                Process p = new Process();
                p.StartInfo = procInfo;
                p.Start();

                // Kill current process
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

    }
}
