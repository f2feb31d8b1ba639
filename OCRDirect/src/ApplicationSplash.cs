using System;
using System.Threading;
using System.Windows.Forms;

namespace OCRDirect
{
    /// <summary>
    /// Application splash screen
    /// </summary>
    public abstract class ApplicationSplash
    {
        /// <summary>
        /// The form is created once in a static field and is never recreated, so after Close sets
        /// it to null the splash cannot be shown again.
        /// </summary>
        private static RendaLio.Controls.FrmSplash mySplashForm = new RendaLio.Controls.FrmSplash();
        private static Thread mySplashThread = null;

        /// <summary>
        /// Run splash screen on its own thread
        /// </summary>
        private static void ShowThread()
        {
            mySplashForm.Icon = OCRDirect.Properties.Resources.App;
            Application.Run(mySplashForm);
        }

        /// <summary>
        /// Show splash screen
        /// </summary>
        static public void Show()
        {
            if (mySplashThread == null)
            {
                mySplashThread = new Thread(new ThreadStart(ShowThread));

                // A background thread does not keep the process alive if the splash is never
                // closed.
                mySplashThread.IsBackground = true;
                // Windows Forms needs a single-threaded apartment, and the splash runs its own
                // message loop on this thread.
                mySplashThread.TrySetApartmentState(ApartmentState.STA);
                mySplashThread.Start();
            }
        }

        /// <summary>
        /// Close splash screen
        /// </summary>
        static public void Close()
        {
            if (mySplashThread != null && mySplashForm != null)
            {
                try
                {
                    // The form belongs to the splash thread, so it must be closed there through
                    // Invoke, once that thread has created its handle. Invoke throws if the form
                    // is already gone, and that failure is ignored.
                    while (!mySplashForm.IsHandleCreated && mySplashThread.IsAlive) Thread.Sleep(10);
                    mySplashForm.Invoke(new MethodInvoker(mySplashForm.Close));                    
                }
                catch (Exception)
                {
                    
                }
                mySplashThread = null;
                mySplashForm = null;
            }
        }

        /// <summary>
        /// CurrentStatus
        /// </summary>
        static public string CurrentStatus
        {
            set
            {
                // The setter does nothing once Close has cleared the form.
                if (mySplashForm != null)
                {
                    mySplashForm.CurrentStatus = value;
                }
            }
        }
    }
}
