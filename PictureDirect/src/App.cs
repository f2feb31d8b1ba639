/*
 * Runs a Windows Forms application as a single instance, guarded by a named mutex. A second launch
 * instead finds the running process with the same original file name and brings its main window to
 * the front. The first instance loads logging, the app config and language texts, shows a splash
 * form on its own STA thread with status messages, creates the USB scan helper and the main form,
 * and then runs the main message loop. ApplicationSplash keeps its form and thread in static
 * fields, and Close clears both so later Close and CurrentStatus calls do nothing.
 */
using System;
using System.Threading;
using System.IO;

using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using PictureDirect.Properties;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;

namespace PictureDirect
{
	/// <summary>
	/// This static class represents the splash form.
	/// </summary>
	public abstract class ApplicationSplash
	{
		/// <summary>
		/// Created when the class is first used, but its window runs on the splash thread, so Close
		/// marshals through Invoke.
		/// </summary>
		private static FrmSplash mySplashForm = new FrmSplash();
		private static Thread mySplashThread = null;

		/// <summary>
		/// Displays the splash form.
		/// </summary>
		public static void Show()
		{
			// A non-null thread means a splash was already started, so repeated Show calls start
			// no second thread.
			if (mySplashThread != null)
			{
				
				return;
			}
			else
				mySplashThread = new Thread(new ThreadStart(ShowThread));
			
			// As a background thread it does not keep the process alive, and the STA apartment is
			// what Windows Forms needs for UI.
			mySplashThread.IsBackground = true;
			mySplashThread.TrySetApartmentState(ApartmentState.STA);
			mySplashThread.Start();
		}
		/// <summary>
		/// Closes the splash form.
		/// </summary>
		public static void Close()
		{
			if (mySplashThread == null)
				return;
			if (mySplashForm == null)
				return;
			
			try
			{
				// Invoke runs Close on the thread that owns the form, which ends the
				// Application.Run loop there; if the handle is missing or disposed, the exception
				// is swallowed.
				mySplashForm.Invoke(new MethodInvoker(mySplashForm.Close));
			}
			catch (Exception)
			{
				//no splash window to close
			}

			mySplashThread = null;
			mySplashForm = null;
		}
	   
		private static void ShowThread()
		{
			mySplashForm.Icon = Resources.App;
			System.Windows.Forms.Application.Run(mySplashForm);
		}
	   
		public static string CurrentStatus
		{
			set
			{
				if (mySplashForm != null)
				{
						mySplashForm.CurrentStatus = value;
				}
			}
		}
	}
	/// <summary>
	/// This static class handles the startup of the application.
	/// </summary>
	public abstract class ApplicationStart
	{
		// For app lock.
		private const string MutexKey = "USB Scan System";
		private static Mutex appLock = null;
				
		private static FrmMainUI frmMainUI = null;

		private const int SW_SHOWNORMAL = 1;

		[DllImport("user32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool BringWindowToTop(IntPtr hWnd);

		public static void UnLockApp()
		{
			try
			{
				// ReleaseMutex throws when this thread does not own the mutex, as in a second
				// instance; the exception is ignored so Close still runs.
				appLock.ReleaseMutex();
			}
			catch (Exception)
			{
			}

			appLock.Close();
		}

		public static FrmMainUI MainUIForm
		{
			get { return frmMainUI; }
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			//for app lock, only launch one instance.
			bool createdNew = false;
			// createdNew is true only when this call created the named mutex, meaning no other
			// instance holds it.
			appLock = new Mutex(true, MutexKey, out createdNew);
            if (createdNew)
            {
            DoStartup(args);
			}
			else
			{
				ShowInstance();
			}
			// Reached after the main loop returns in the first instance, or right after
			// ShowInstance in a later one.
			UnLockApp();

		}
		
		private static void DoStartup(string[] args)
		{
			#region Init
			Application.EnableVisualStyles();
			//Logger
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

			//Init Logger
			Log4NetHelper.InitLog4NetHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\Log.cfg"));
			Log4NetHelper.ApplicationLog("Picture direct Start");

			//init the sys config information , for load application config before db connections
			AppConfigDataAccess.InitializeAppConfig(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\App.cfg"));



			AppConfigDataAccess.InitAllLanguageList(System.Reflection.Assembly.GetEntryAssembly(), AppDomain.CurrentDomain.BaseDirectory);

			// StartLanguage comes from the App.cfg loaded above, so it must be read after
			// InitializeAppConfig.
			AppGlobalVariable.CurrentCultureName = RendaLio.DAL.AppConfigDataAccess.AppConfig.StartLanguage;
			
			//Init Language
			AppGlobalVariable.InitializeLanguage(System.Reflection.Assembly.GetEntryAssembly(), "PictureDirect.Languages.Language");
			// The splash comes after language setup because its status texts come from FindText.
			ApplicationSplash.Show();
			ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Loading_Config");

			AppGlobalVariable.UsbScan = new NvUsbHelper();

			frmMainUI = new FrmMainUI();

			ApplicationSplash.CurrentStatus = AppGlobalVariable.Language.FindText("MSG_Start_App");
            Application.Run(frmMainUI);

			#endregion
		}


		/// <summary>
		/// Handle unhandled exception
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
		{
			RendaLio.DAL.Log4NetHelper.ApplicationLog("Unknow error: ", e.Exception);
			// The exception is only logged and the cursor reset, not rethrown, so the application
			// keeps running.
			AppGlobalFunction.ExitWaitCursor();
		}

		private static void Application_ApplicationExit(object sender, EventArgs e)
		{
			// Delete the temporary files.

            AppGlobalFunction.DeleteDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Temp"));

			RendaLio.DAL.Log4NetHelper.ApplicationLog("Picture direct exit.");
			AppGlobalFunction.ExitWaitCursor();
		}

		/// <summary>
		/// Find instance of process and show it.
		/// </summary>
		private static void ShowInstance()
		{
			Process processRunning = null;
			Process processCurrent = Process.GetCurrentProcess();
			string fileName = Process.GetCurrentProcess().MainModule.FileVersionInfo.OriginalFilename;

			foreach (Process process in Process.GetProcesses())
			{
				if (process.Id != processCurrent.Id)
				{
					try
					{
						// Reading MainModule of another process can throw, for example on access
						// denied, so such processes are skipped.
						if (process.MainModule.FileVersionInfo.OriginalFilename == fileName)
						{
							processRunning = process;
							break;
						}
					}
					catch (Exception)
					{

					}
				}
			}

			// A zero handle means the found process has no main window, so nothing is shown.
			if ((processRunning != null)
				&& (processRunning.MainWindowHandle.ToInt32() > 0))
			{
				// SW_SHOWNORMAL (1) also restores a minimized window before it is focused and
				// raised.
				ShowWindowAsync(processRunning.MainWindowHandle, SW_SHOWNORMAL);
				SetForegroundWindow(processRunning.MainWindowHandle);
				BringWindowToTop(processRunning.MainWindowHandle);

			}
		}
	}
}
