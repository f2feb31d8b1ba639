using System;
using System.Threading;
using System.Windows.Forms;

using RendaLio.Controls;
using RendaLio.Properties;

namespace RendaLio
{
    /// <summary>
    /// 应用程序欢迎画面。
    /// </summary>
    public abstract class ApplicationSplash
    {
        #region 欢迎画面线程，与线程启动、停止及显示欢迎状态
        /// <summary>
        /// 欢迎画面对象。
        /// </summary>
        private static FrmSplash mySplashForm = new FrmSplash();
        /// <summary>
        /// 欢迎画面线程。
        /// </summary>
        private static Thread mySplashThread = null;
        /// <summary>
        /// 欢迎画面线程。
        /// </summary>
        private static void ShowThread()
        {
            // Runs on the splash thread, so the form is only touched here before its message loop
            // starts.
            mySplashForm.Icon = Resources.App;
            // Gives the splash form its own message loop on this thread, so it keeps painting
            // while startup work runs on the main thread.
            Application.Run(mySplashForm);
        }
        /// <summary>
        /// 启动欢迎画面。
        /// </summary>
        public static void Show()
        {
            if (mySplashThread == null)
            {
                mySplashThread = new Thread(new ThreadStart(ShowThread));
                mySplashThread.IsBackground = true;
                // Windows Forms needs a single-threaded apartment; the return value is ignored
                // because a thread not yet started always accepts the setting.
                mySplashThread.TrySetApartmentState(ApartmentState.STA);
                mySplashThread.Start();
            }
        }
        /// <summary>
        /// 关闭欢迎画面。
        /// </summary>
        public static void Close()
        {
            if (mySplashThread == null || mySplashForm == null)
                return;

            try
            {
                // The form belongs to the splash thread, so closing must be marshalled there, once
                // that thread has created its handle.
                while (!mySplashForm.IsHandleCreated && mySplashThread.IsAlive) Thread.Sleep(10);
                mySplashForm.Invoke(new MethodInvoker(mySplashForm.Close));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

            // Cleared even after a failed close, so a later Show starts nothing, Close returns at
            // once and status updates are dropped.
            mySplashThread = null;
            mySplashForm = null;
        }
        /// <summary>
        /// 显示欢迎进程进度。
        /// </summary>
        public static string CurrentStatus
        {
            set
            {
                // The status setter becomes a no-op once Close has run.
                if (mySplashForm != null)
                    mySplashForm.CurrentStatus = value;
            }
        }

        #endregion
    }
}
