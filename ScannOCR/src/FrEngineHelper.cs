/*
 * Runs optical recognition on a background STA thread around a COM engine obtained from a native
 * library. RunWorkerAsync marks the helper busy and starts BG_Worker, which loads the engine
 * variant chosen from the configured languages, runs recognition and export, and unloads the
 * engine. BG_Worker then clears IsBusy and raises OnRecognizeDone. Progress goes out through
 * OnProcessedPercentage as a mode code plus a percentage. The document progress handlers hand
 * CancellationPending back to the engine, which is how CancelAsync stops the work. The static
 * constructor puts the Bin folder on PATH before any engine call.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using FREngine;
using System.Runtime.InteropServices;
using RendaLio.DAL;

namespace ScannOCR
{
    public partial class FrEngineHelper
    {

        #region fields
        /// <summary>
        /// Set by CancelAsync and read by the progress handlers; IsBusy stays true from
        /// RunWorkerAsync until the worker finishes.
        /// </summary>
        public bool CancellationPending = false;
        public bool IsBusy = false;
        bool hasEngineExist = false;
        IEngine currentFREngine;

        /// <summary>
        /// Mode codes used here are 0 when work starts, 2 for recognition progress, 3 for export
        /// progress and -1 for a failure, with the exception text in message.
        /// </summary>
        public delegate void ProcessedPercentageHandle(int mode, int processedPercentage, string message);
        public event ProcessedPercentageHandle OnProcessedPercentage;
        public delegate void RecognizeDoneHandle();
        public event RecognizeDoneHandle OnRecognizeDone;

        public string RecognizeImagePath;
        public string[] RecognizeLanguages;
        public string ExportFilePath;
        public FileExportFormatEnum ExportFileFormat;
        #endregion


        #region property
        public bool HasEngineExist
        {
            get { return hasEngineExist; }
            set { hasEngineExist = value; }
        }
        public IEngine CurrentFREngine
        {
            get { return currentFREngine; }
            set { currentFREngine = value; }
        }

        #endregion
        [DllImport("FREngine.dll", CharSet = CharSet.Unicode)]
        static extern int GetEngineObject(string devSN, string reserved1, string reserved2, ref IEngine engine);
        [DllImport("FREngine.dll", CharSet = CharSet.Unicode)]
        static extern int DeinitializeEngine();

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetEnvironmentVariableA(string lpName, string lpValue);

        #region construct
        static FrEngineHelper()
        {
            SetFREngineWorkPath();
        }


        #endregion

        #region function

        public void RunWorkerAsync()
        {
            // A call while busy is ignored; IsBusy is set before the thread starts, so a call made
            // right after is also ignored.
            if (!IsBusy)
            {
                CancellationPending = false;
                IsBusy = true;
                try
                {
                    Thread mythread = new Thread(new ThreadStart(BG_Worker));
                    mythread.IsBackground = true;
                    mythread.TrySetApartmentState(System.Threading.ApartmentState.STA);
                    mythread.Start();
                }
                catch (Exception ex)
                {
                    // If the thread cannot start, the failure is reported with mode -1 and both
                    // flags are reset so RunWorkerAsync can be tried again.
                    if (OnProcessedPercentage != null)
                        OnProcessedPercentage(-1, 0, ex.Message);
                    Log4NetHelper.ApplicationLog("Start OCR thread fail: ", ex);
                    CancellationPending = false;
                    IsBusy = false;
                }
            }
        }
        public void CancelAsync()
        {
            CancellationPending = true;
            // Blocks the caller until the worker clears IsBusy, polling every 100 ms and pumping
            // the caller's message queue with DoEvents; a call when nothing is running returns at
            // once.
            while (IsBusy)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }

        }
        private bool hasLanguage(string lang)
        {
            // This is a substring match against each configured entry, so any entry containing the
            // word counts; an empty list returns false.
            for (int j = 0; j < AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages.Length; j++)
            {
                if (AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages[j].Contains(lang))
                {
                    return true;
                }
            }
            return false;
        }
        private void BG_Worker()
        {
            CancellationPending = false;
            IsBusy = true;
            try
            {
                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(0, 0, string.Empty);
                bool hasArabic = false;
                bool hasVietnamese = false;
                hasArabic=hasLanguage("Arabic");
                hasVietnamese=hasLanguage("Vietnamese");
                // Arabic wins over Vietnamese: with selected languages {"Vietnamese", "Arabic"}
                // the Arabic variant loads, and with neither the default one loads.
                if (hasArabic == true)
                    LoadEngineArabic();
                else if (hasVietnamese==true)
                    LoadEngineVietnamese();
                else
                    LoadEngine();
            }
            catch (Exception ex)
            {
                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(-1, 0, ex.Message);
                Log4NetHelper.ApplicationLog("Start ABBYY fail:", ex);
            }
            // Each stage has its own try, so a failed engine load is reported but recognition and
            // unloading are still attempted, and the flags are cleared and OnRecognizeDone raised
            // after all three.
            try
            {
                RecognizerAndExportData();
            }
            catch (Exception ex)
            {
                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(-1, 0, ex.Message);
                Log4NetHelper.ApplicationLog("Unknow error: ", ex);
            }
            try
            {
                UnloadEngine();
            }
            catch (Exception ex)
            {
                if (OnProcessedPercentage != null)
                    OnProcessedPercentage(-1, 0, ex.Message);
                Log4NetHelper.ApplicationLog("Close ABBYY fail: ", ex);
            }
            CancellationPending = false;
            IsBusy = false;
            if (OnRecognizeDone != null)
                OnRecognizeDone();
        }
        private void Document_RecognitionOnProgress(FRDocument sender, int percentage, ref bool cancel)
        {
            if (OnProcessedPercentage != null)
                OnProcessedPercentage(2, percentage,string.Empty);
            // Returning the flag through cancel is how a CancelAsync request reaches the engine
            // during recognition.
            cancel = this.CancellationPending;
        }

        private void Document_ExportOnProgress(FRDocument sender, int percentage, ref bool cancel)
        {
            if (OnProcessedPercentage != null)
                OnProcessedPercentage(3, percentage, string.Empty);
            cancel = this.CancellationPending;
        }

        public string GetTempFileName()
        {
            // Format N gives 32 hex digits with no hyphens; the name has no extension and sits
            // under BaseDirectory\Temp, which is created on demand and deleted on application
            // exit.
            string FileName = Guid.NewGuid().ToString("N");
            string tempDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
            if (Directory.Exists(tempDir) == false)
                Directory.CreateDirectory(tempDir);
            return Path.Combine(tempDir, FileName);
        }
        public static void SetFREngineWorkPath()
        {
            // Prepends the Bin folder to this process's PATH so the native library and its
            // dependencies resolve from there; the static constructor runs it before any member of
            // the class is used.
            SetEnvironmentVariableA("PATH", Application.StartupPath + "\\Bin;" + Environment.GetEnvironmentVariable("PATH"));
        }
        public void LoadEngine()
        {
            // HasEngineExist makes repeated loads a no-op until UnloadEngine clears it.
            if (HasEngineExist == false)
            {
                IEngine currentEngine = null;
                int rescodeEngObj = GetEngineObject("", Application.StartupPath + "\\Bin\\YOUR_LICENSE_SERIAL.ABBYY.LocalLicense", "YOUR_LICENSE_PASSWORD", ref currentEngine);
                // The returned object is stored before the result code is checked, so UnloadEngine
                // can still release it when ThrowExceptionForHR throws; HasEngineExist is set only
                // on success.
                CurrentFREngine = currentEngine;
                Marshal.ThrowExceptionForHR(rescodeEngObj);
                HasEngineExist = true;
            }
        }
        public void LoadEngineArabic()
        {
            if (HasEngineExist == false)
            {
                IEngine currentEngine = null;
                int rescodeEngObj = GetEngineObject("", Application.StartupPath + "\\Bin\\YOUR_LICENSE_SERIAL.ABBYY.LocalLicense", "YOUR_ARABIC_LICENSE_PASSWORD", ref currentEngine);
                CurrentFREngine = currentEngine;
                Marshal.ThrowExceptionForHR(rescodeEngObj);
                HasEngineExist = true;
            }
        }

        public void LoadEngineVietnamese()
        {
            if (HasEngineExist == false)
            {
                IEngine currentEngine = null;
                int rescodeEngObj = GetEngineObject("YOUR_DEVELOPER_SERIAL", null, null, ref currentEngine);
                CurrentFREngine = currentEngine;
                Marshal.ThrowExceptionForHR(rescodeEngObj);
                HasEngineExist = true;
            }
        }
        public void UnloadEngine()
        {
            // The flag is cleared first, so the next load creates a new engine even if
            // deinitialization below throws.
            HasEngineExist = false;
            if(CurrentFREngine!=null)//这句话放在GC.Collect()前面
            {
                // The engine object is released and finalizers drained before DeinitializeEngine
                // runs; a failure code from it is thrown to BG_Worker, which reports it.
                ReleaseComObject(CurrentFREngine);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                int rescodeDeEng = DeinitializeEngine();
                Marshal.ThrowExceptionForHR(rescodeDeEng);
            }
        }

        public void ReleaseComObject(object obj)
        {
            try
            {
                // Any error from releasing or collecting is swallowed, so this method does not
                // throw to UnloadEngine.
                try
                {
                    if (obj != null)
                    {
                        Marshal.ReleaseComObject(obj);
                        obj = null;
                    }
                    //在没有强制调用GC.Collect()方法的时候，如果度GC的规则没有触发垃圾自动回收的条件，是不会对机器上运行的.NET对象进行自动回收的，也就是说垃圾对象没有消失
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }
                catch (Exception)
                { }
            }
            finally
            {
                obj = null;
            }
        } 
        #endregion


    }
}
