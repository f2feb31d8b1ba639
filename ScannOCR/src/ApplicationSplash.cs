/*
 * Shows a splash form on its own background STA thread, which runs the form's message loop so it
 * keeps painting while the main thread loads. Show starts that thread once, and CurrentStatus
 * forwards text to the form. Close ends the thread and drops both references, after which status
 * updates are ignored.
 */
using System;
using System.Threading;
using RendaLio.Controls;
using System.Windows.Forms;
using System.Reflection;
using ScannOCR.Properties;

namespace ScannOCR
{
    public abstract class ApplicationSplash
    {
        private static FrmSplash mySplashForm = new FrmSplash();
        private static Thread mySplashThread = null;

        private static void ShowThread()
        {
            mySplashForm.Icon = ScannOCR.Properties.Resources.App;
            Application.Run(mySplashForm);
        }

        public static void Show()
        {
            if (mySplashThread == null)
            {
                mySplashThread = new Thread(new ThreadStart(ShowThread));
                // As a background thread it does not keep the process alive if Close is never
                // called.
                mySplashThread.IsBackground = true;
                mySplashThread.TrySetApartmentState(ApartmentState.STA);
                mySplashThread.Start();
            }
        }

        public static void Close()
        {
            if (mySplashThread != null && mySplashForm != null)
            {
                try
                {
                    // The form belongs to the splash thread, so it has to be closed through
                    // Invoke, once that thread has created its handle; failures there are ignored.
                    while (!mySplashForm.IsHandleCreated && mySplashThread.IsAlive) Thread.Sleep(10);
                    mySplashForm.Invoke(new MethodInvoker(mySplashForm.Close));
                }
                catch (Exception)
                { }
                // Clearing both fields makes repeated Close calls, and later CurrentStatus sets,
                // do nothing.
                mySplashThread = null;
                mySplashForm = null;
            }
        }
        public static string CurrentStatus
        {
            set
            {
                if (mySplashForm != null)
                    mySplashForm.CurrentStatus = value;
            }
        }
    }
}
