/*
 * Runs a small, borderless, always-on-top window that drives a USB scanner and an OCR engine
 * through two background workers. The scan worker polls the device and builds each page image
 * while the device scans. Once the device is idle again, it hands a copy to the UI thread, which
 * rotates or mirrors it and puts it in a shared queue. The recognition worker loads the engine and
 * takes pages off that queue one at a time. For each page it saves a temporary PNG, recognises it,
 * exports the text and reports it, and in release builds the UI thread then pastes that text. Load
 * must open the device, apply the settings and set PATH before the workers start; closing cancels
 * both workers and waits for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using FREngine;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;

namespace OCRDirect
{
    public partial class FrmMainUI : FrmBase
    {
        /// <summary>
        /// Message and hit-test code that Form_MouseDown sends to start a window drag.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HTCAPTION = 0x2;
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll")]
        static extern int ReleaseCapture();

        private string messageFormat = "{0}";
        private bool exitApp = false;
        private FrmTestForm frmTest = null;

        /// <summary>
        /// Set by the recognition worker while it handles a page. The scan worker reads it so that
        /// it does not show the idle status over a recognition status.
        /// </summary>
        private bool isRecognizing = false;
        /// <summary>
        /// Holds pages waiting for recognition. The UI thread enqueues in
        /// bgWorkScan_ProgressChanged and the recognition worker dequeues, each under a lock on
        /// this queue. A queued Bitmap belongs to the queue until it is dequeued, and whoever
        /// dequeues it disposes it.
        /// </summary>
        private Queue<Bitmap> imgDatas = new Queue<Bitmap>();
        /// <summary>
        /// Null when no engine is loaded; the load and unload methods check this field.
        /// </summary>
        private IEngine CurrentFREngine = null;
        private bool cancellationRecognize = false;

        /// <summary>
        /// Set by the settings dialog when the OCR languages change. The recognition worker then
        /// reloads the engine before its next page.
        /// </summary>
        private bool isNeedRestartEngine = false;
        private Queue<Bitmap> ImageData
        {
            get
            {
                lock (this)
                {
                    return imgDatas;
                }
            }
        }

        #region Initialize
        public FrmMainUI()
        {
            InitializeComponent();

            BitmapRegionHelper.CreateControlRegion(this);
        }

        /// <summary>
        /// Fills in default ABBYY and scan settings when none are stored, saves the configuration,
        /// then sends the stored mode to the scanner. ScanColor 1 selects colour and any other
        /// value grey; ScanDpi 1 selects the low setting and any other value the high one. It ends
        /// by putting the engine's Bin folder on PATH, which must happen before the recognition
        /// worker loads the engine.
        /// </summary>
        private void InitializeData()
        {
            if (AppConfigDataAccess.AppConfig.ABBYYSetting == null)
            {
                AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity();
            }
            if (AppConfigDataAccess.AppConfig.OcrDirectScanSetting == null)
            {
                AppConfigDataAccess.AppConfig.OcrDirectScanSetting = new ScanSettingEntity();
                // A newly created scan setting starts in grey mode.
                AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanColor = 0;
            }
            AppConfigDataAccess.Save();
            if (AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanColor == 1)
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            }

            if (AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanDpi == 1)
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            }

            SetFREngineWorkPath();
        }

        /// <summary>
        /// Opens the scanner before InitializeData sends it the stored settings, shows the idle
        /// status, starts the scan and recognition workers and closes the splash.
        /// </summary>
        private void FrmMainUI_Load(object sender, EventArgs e)
        {
            // Without an open device every scanner call goes out with handle 0.
            AppGlobalVariable.UsbScan.CheckDeviceExist();
            InitializeData();
            // SetLanguageText translates again the language key that SetMessage keeps in lblMessage.Tag.
            SetMessage("FrmMainUI_Title_Status_0");
            SetLanguageText();
            bgWorkScan.RunWorkerAsync();
            // Started after InitializeData has set PATH, which this worker's first engine load
            // relies on.
            bgWorkRecognize.RunWorkerAsync();
            ApplicationSplash.Close();
        }

        /// <summary>
        /// -1 resets and shows the bar and 101 hides it; any other value is the bar's value (0-100).
        /// It runs on the UI thread through Invoke, so the workers may call it.
        /// </summary>
        private void ShowProgress(int percentage)
        {
            if (percentage == -1)
            {
                this.Invoke(new MethodInvoker(() => { progressBar1.Value = 0; progressBar1.Visible = true; }));
            }
            else if (percentage == 101)
            {
                this.Invoke(new MethodInvoker(() => { progressBar1.Value = 0; progressBar1.Visible = false; }));
            }
            else
            {
                Action<int> action = (per) => { progressBar1.Value = per; };
                // Invoke blocks the calling worker until the UI thread runs the update, so the UI
                // thread must keep pumping messages while a worker runs.
                this.Invoke(action, percentage);
            }
        }
        #endregion
        /// <summary>
        /// 获取随机文件名
        /// </summary>
        /// <returns></returns>
        private string GetTempFileName()
        {
            // The "N" format gives 32 hex digits with no hyphens. Callers append .png and .txt to
            // the same base, so a page's image and its text export sit side by side.
            string fileName = Guid.NewGuid().ToString("N");

            string tempFileDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
            // The Temp folder under the application directory is created on first use.
            if (!Directory.Exists(tempFileDir))
            {
                Directory.CreateDirectory(tempFileDir);
            }

            return Path.Combine(tempFileDir, fileName);
        }

        #region FRECommon
        /// <summary>
        /// Fills engine through the ref argument and returns an HRESULT. Callers store whatever it
        /// wrote before they check that result.
        /// </summary>
        [DllImport("FREngine.dll", CharSet = CharSet.Unicode, ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int GetEngineObject(
            string devSN,
            string reserved1,
            string reserved2,
            ref IEngine engine
            );

        /// <summary>
        /// Called by UnloadEngine only after the engine reference has been released.
        /// </summary>
        [DllImport("FREngine.dll", CharSet = CharSet.Unicode, ExactSpelling = false, CallingConvention = CallingConvention.Winapi)]
        private static extern int DeinitializeEngine();

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int SetEnvironmentVariableA(string lpName, string lpValue);

        /// <summary>
        /// Prepends the Bin folder under the startup path to this process's PATH, so the engine
        /// library and the files it loads can be found when the first FREngine.dll call happens.
        /// </summary>
        static void SetFREngineWorkPath()
        {
            SetEnvironmentVariableA(
                    "PATH",
                    Application.StartupPath + "\\Bin;" +
                    System.Environment.GetEnvironmentVariable("PATH")
                    );
        }

        /// <summary>
        /// Loads an engine only when none is loaded. ThrowExceptionForHR throws for a negative
        /// HRESULT and does nothing otherwise.
        /// </summary>
        private void LoadEngine()
        {
            IEngine engine;
            if (null != CurrentFREngine)
            {
                return;
            }
            engine = null;


            int nRet = GetEngineObject(
                    "",
                    Application.StartupPath + "\\Bin\\LICENSE_SERIAL.ABBYY.LocalLicense",
                    "LICENSE_PASSWORD",
                    ref engine);

            CurrentFREngine = engine;//传值注意 ref

            Marshal.ThrowExceptionForHR(nRet);
        }

        /// <summary>
        /// Unlike LoadEngine, always replaces the engine: any existing one is unloaded first, then
        /// the default license arguments are used.
        /// </summary>
        private void ReLoadEngine()
        {
            if (CurrentFREngine != null)
            {
                UnloadEngine();
            }

            IEngine engine = null;


            int nRet = GetEngineObject(
                    "",
                    Application.StartupPath + "\\Bin\\LICENSE_SERIAL.ABBYY.LocalLicense",
                    "LICENSE_PASSWORD",
                    ref engine);

            CurrentFREngine = engine;//传值注意 ref

            Marshal.ThrowExceptionForHR(nRet);
        }

        /// <summary>
        /// Unloads any current engine and loads one with the Arabic password argument from the same
        /// license file.
        /// </summary>
        public void LoadEngineArabic()
        {
            if (CurrentFREngine != null)
            {
                UnloadEngine();
            }

            try
            {
                IEngine engine = null;
                int nRet = GetEngineObject(
                        "",
                        Application.StartupPath + "\\Bin\\LICENSE_SERIAL.ABBYY.LocalLicense",
                        "ARABIC_LICENSE_PASSWORD",
                        ref engine);

                CurrentFREngine = engine;//传值注意 ref

                Marshal.ThrowExceptionForHR(nRet);
            }
            catch (Exception)
            {
                // A failed Arabic load is unloaded and rethrown, so the recognition worker stops
                // and its completion reports the error.
                UnloadEngine();
                throw;
            }
        }
        /// <summary>
        /// Same pattern as LoadEngineArabic, but passes a serial number and no license file. On
        /// failure the engine is unloaded and the error rethrown.
        /// </summary>
        public void LoadEngineVietnamese()
        {
            if (CurrentFREngine != null)
            {
                UnloadEngine();
            }

            try
            {
                IEngine engine = null;
                int nRet = GetEngineObject(
                        "DEVELOPER_SERIAL_NUMBER",
                        null,
                        null,
                        ref engine);

                CurrentFREngine = engine;//传值注意 ref

                Marshal.ThrowExceptionForHR(nRet);
            }
            catch (Exception)
            {
                UnloadEngine();
                throw;
            }
        }

        /// <summary>
        /// Releases the engine's COM object, then forces a collection and waits for finalizers so
        /// other runtime wrappers for engine objects are freed before DeinitializeEngine runs. The
        /// field is cleared before deinitialising, so a throw from DeinitializeEngine still leaves
        /// it null.
        /// </summary>
        private void UnloadEngine()
        {
            if (CurrentFREngine != null)
            {
                AppGlobalFunction.ReleaseComObject(this.CurrentFREngine);
                GC.Collect();
                GC.WaitForPendingFinalizers();

                CurrentFREngine = null;
                int nRet = DeinitializeEngine();
                Marshal.ThrowExceptionForHR(nRet);
            }
        }

        /// <summary>
        /// Called by the engine during Process on the recognition worker's thread. It posts the
        /// status key with code 0, moves the bar through Invoke, and copies CancellationPending
        /// into cancel so closing the form stops a long recognition.
        /// </summary>
        private void Document_RecognitionOnProgress(FRDocument sender, int percentage, ref bool cancel)
        {
            bgWorkRecognize.ReportProgress(0, "FrmMainUI_Title_Status_Recognition");
            ShowProgress(percentage);
            cancel = bgWorkRecognize.CancellationPending;
        }

        /// <summary>
        /// Same as the recognition handler, but for the export step.
        /// </summary>
        private void Document_ExportOnProgress(FRDocument sender, int percentage, ref bool cancel)
        {
            bgWorkRecognize.ReportProgress(0, "FrmMainUI_Title_Status_Exporting");
            ShowProgress(percentage);
            cancel = bgWorkRecognize.CancellationPending;
        }

        #endregion

        /// <summary>
        /// Centres the form horizontally at the top of the primary screen. For a 1920-pixel-wide
        /// screen and the 174-pixel form, x is (1920 - 174) / 2 = 873 and y is 3.
        /// </summary>
        private void FrmMainUI_Shown(object sender, EventArgs e)
        {
            //---1、转至显示状态
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.Manual;
            int x = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Location = new System.Drawing.Point(x, 3);
        }

        private void SetMessage(string msgLngCode)
        {
            // The key is kept in Tag so that SetLanguageText can translate the current message again
            // after the interface language changes.
            this.lblMessage.Tag = msgLngCode;
            this.lblMessage.Text = AppGlobalVariable.Language.FindText(msgLngCode);
            this.toolTip1.SetToolTip(this.lblMessage, this.lblMessage.Text);
        }

        /// <summary>
        /// When the scanner's verify check returns true, exitApp is set and the form closes.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (AppGlobalVariable.UsbScan.CheckVerifyData())
            {
                this.exitApp = true;
                this.Close();
            }
        }

        /// <summary>
        /// Refreshes every tooltip and the status text in the current interface language.
        /// </summary>
        private void SetLanguageText()
        {
            this.toolTip1.SetToolTip(this, this.Text);
            this.toolTip1.SetToolTip(this.lblMessage, this.lblMessage.Text);
            this.toolTip1.SetToolTip(this.btnExClose, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Close"));
            this.toolTip1.SetToolTip(this.btnExMin, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Min"));
            this.toolTip1.SetToolTip(this.btnExSetting, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Setting"));
            // Throws if lblMessage.Tag is null, so SetMessage must have run at least once before
            // this call, as it does in FrmMainUI_Load.
            SetMessage(this.lblMessage.Tag.ToString());
        }

        #region Event
        /// <summary>
        /// Asks both workers to stop and waits for them. The loop must pump messages: ShowProgress
        /// blocks a worker on Invoke until the UI thread runs it. Also, a BackgroundWorker reports
        /// completion through the UI thread and only then does IsBusy turn false, so a plain wait
        /// would never end.
        /// </summary>
        private void FrmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWorkScan.IsBusy)
            {
                bgWorkScan.CancelAsync();
            }
            if (bgWorkRecognize.IsBusy)
            {
                bgWorkRecognize.CancelAsync();
            }

            while (bgWorkScan.IsBusy || this.bgWorkRecognize.IsBusy)
            {
                Thread.Sleep(300);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Shared by the form and its label, progress bar and start button. After releasing mouse
        /// capture, it sends WM_NCLBUTTONDOWN with HTCAPTION, so Windows drags the borderless
        /// window as if its title bar were pressed.
        /// </summary>
        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage((int)this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

        #region  button(Min,Setting,Start,Close)

        private void btnExClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Close();
            }
        }

        private void btnExMin_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }


        /// <summary>
        /// Shows the settings dialog modally with the settings button held pushed. The interface
        /// language and OCR languages are read first so that changes can be detected after OK. A
        /// new interface language is applied at once, while the OCR languages only set
        /// isNeedRestartEngine for the recognition worker; Cancel leaves that flag as it was.
        /// </summary>
        private void btnExSetting_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.btnExSetting.Pushed = true;

                FrmOcrDirectAppSetting frmSetting = new FrmOcrDirectAppSetting(false);
                frmSetting.StartPosition = FormStartPosition.CenterScreen;
                string oldLang = AppConfigDataAccess.AppConfig.StartLanguage;
                string[] oldSelectedLanguages = AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages;

                if (frmSetting.ShowDialog(this) == DialogResult.OK)
                {
                    if (AppConfigDataAccess.AppConfig.StartLanguage != oldLang)
                    {
                        AppGlobalVariable.Language.ChangeLanguage(AppConfigDataAccess.AppConfig.StartLanguage, null);
                        SetLanguageText();
                    }

                    if (!oldSelectedLanguages.Equals(AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages))
                    {
                        isNeedRestartEngine = true;
                    }
                    else
                    {
                        isNeedRestartEngine = false;
                    }
                }

                btnExSetting.Pushed = false;

            }
        }

        private void btnExStart_MouseClick(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #endregion
        #region background
        #region 扫描
        /// <summary>
        /// Polls the scanner until cancelled. While the device scans, each read passes in the image
        /// built so far and gets a new one that replaces it. When the device is idle again, a clone
        /// of the finished image goes to the UI thread with code 100 and the worker's copy is
        /// disposed. Status keys go out with code 0, and any exception ends the loop and is
        /// reported with code -1 and its text.
        /// </summary>
        private void bgWorkScan_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                Bitmap imgFinished = null;
                Bitmap img = null;

                bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_0");
                while (!bgWorkScan.CancellationPending)
                {
                    if (AppGlobalVariable.UsbScan.GetDeviceState())
                    {
                        //0 正在提升钩子 | 1 正在投篮 | 2 等待开始退纸 | 3 正在退纸 | 4 结束退纸,马上等钩子落入位置
                        if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                        {
                            // A page is delivered only on the first idle poll after scanning,
                            // because imgFinished is cleared right after.
                            if (imgFinished != null)
                            {
                                bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_Recognition");
                                bgWorkScan.ReportProgress(100, imgFinished.Clone());
                                imgFinished.Dispose();
                            }
                            else if (!isRecognizing)
                            {
                                // With no page to deliver and no recognition running, the idle
                                // status is shown again.
                                bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_0");
                            }
                            imgFinished = null;
                            Thread.Sleep(100);
                        }
                        else if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_SCAN)
                        {
                            bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_Scaning");
                            if (AppGlobalVariable.UsbScan.GetDeviceDataInfo())
                            {
                                //0 无任何图片数据 | 1 有图片数据 | 2 传送完毕
                                if (AppGlobalVariable.UsbScan.DataInfo.Status == default(MSDC_VENDOR_DATA_STATUS_ENUM))
                                {
                                    // No image data yet, so the loop polls again at once, skipping
                                    // the DoEvents call below.
                                    continue;
                                }
                                // The previous image is disposed once a new one replaces it, so
                                // the worker holds at most one finished image.
                                if (AppGlobalVariable.UsbScan.ReadScanImageData(imgFinished, out img))
                                {
                                    if (imgFinished != null)
                                    {
                                        imgFinished.Dispose();
                                    }
                                    imgFinished = img;
                                }

                            }
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                bgWorkScan.ReportProgress(-1, ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. Code -1 shows and logs the worker's error text, 0 shows the
        /// status for a language key, and 100 receives a scanned page. The page is turned by
        /// ScanDirection (1 rotates 90 degrees and mirrors, any other value only mirrors) and then
        /// queued for recognition.
        /// </summary>
        private void bgWorkScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
                MessageBoxHelper.ShowInformation(this, "MSG_UnKnow_Error", e.UserState.ToString());
                Log4NetHelper.ApplicationLog(e.UserState.ToString());
            }
            else if (e.ProgressPercentage == 0)
            {
                this.SetMessage(e.UserState.ToString());
            }
            else if (e.ProgressPercentage == 100)
            {
                Bitmap img = e.UserState as Bitmap;
                if (img != null)
                {
                    if (AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanDirection == 1)
                    {
                        img.RotateFlip(RotateFlipType.Rotate90FlipX);
                    }
                    else
                    {
                        img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }

                    lock (imgDatas) ImageData.Enqueue(img);
                }
            }
        }

        /// <summary>
        /// Disposes queued pages that were never recognised, and returns the start button and the
        /// status to idle.
        /// </summary>
        private void bgWorkScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (imgDatas) while (ImageData.Count > 0) ImageData.Dequeue().Dispose();
            this.FrmMainUI_btnExStart.Pushed = false;
            this.FrmMainUI_btnExStart.Tag = "1";
            this.SetMessage("FrmMainUI_Title_Status_0");
        }
        #endregion

        #region 识别

        /// <summary>
        /// Substring match against each selected language, so "Arabic" matches any entry containing
        /// it; an empty selection returns false.
        /// </summary>
        private bool hasLanguage(string lang)
        {
            for (int i = 0; i < AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages.Length; i++)
            {
                if (AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages[i].Contains(lang))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Arabic wins when both Arabic and Vietnamese are selected; otherwise the default engine
        /// is reloaded. The restart flag is cleared only after a successful load, since a failed
        /// load throws before it.
        /// </summary>
        private void selectEngineAndStart()
        {
            bool isIncludeArabic = false;
            bool isIncludeVietnamese = false;
            isIncludeArabic = hasLanguage("Arabic");
            isIncludeVietnamese = hasLanguage("Vietnamese");
            if (isIncludeArabic)
            {
                this.LoadEngineArabic();
            }
            else if (isIncludeVietnamese)
            {
                this.LoadEngineVietnamese();
            }
            else
            {
                this.ReLoadEngine();
            }
            isNeedRestartEngine = false;
        }

        /// <summary>
        /// Loads the engine once, then takes pages until cancelled, sleeping 100 ms when the queue
        /// is empty. The count check outside the lock is only a hint: the dequeue checks again
        /// under the lock and may get null. A pending engine restart is applied before the page is
        /// recognised, and the engine is unloaded when the loop ends.
        /// </summary>
        private void bgWorkRecognize_DoWork(object sender, DoWorkEventArgs e)
        {
            selectEngineAndStart();

            while (!bgWorkRecognize.CancellationPending)
            {
                if (ImageData.Count > 0)
                {
                    isRecognizing = true;
                    Bitmap img;
                    lock (imgDatas) img = ImageData.Count > 0 ? ImageData.Dequeue() : null;

                    if (isNeedRestartEngine)
                    {
                        selectEngineAndStart();
                    }
                    if (img != null)
                    {
                        if (!cancellationRecognize)
                        {
                            RecognizeImageData(img);
                        }
                    }
                    isRecognizing = false;
                }
                else
                {
                    isRecognizing = false;
                    System.Threading.Thread.Sleep(100);
                }
            }
            UnloadEngine();
        }

        /// <summary>
        /// Runs on the UI thread. Code 0 shows a status key, 99 carries an image and 100 carries
        /// recognised text. In a release build either one is put on the clipboard and
        /// Win32Api.SendPasteCommand is called; otherwise it is shown in the test form when frmTest
        /// is set.
        /// </summary>
        private void bgWorkRecognize_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
            }
            else if (e.ProgressPercentage == 0)
            {
                this.SetMessage(e.UserState.ToString());
            }
            else if (e.ProgressPercentage == 99)
            {
                Bitmap img = e.UserState as Bitmap;
                if (!AppGlobalConstant.IS_RELEASE)
                {
                    //------直接打开查看截片
                    if (frmTest != null)
                    {
                        frmTest.pictureBox1.Image = img;
                        if (!frmTest.Visible)
                        {
                            frmTest.Show();
                        }
                    }

                }
                else
                {
                    Clipboard.Clear();
                    Clipboard.SetImage(img);

                    Win32Api.SendPasteCommand();

                    img.Dispose();
                    img = null;
                }
            }
            else if (e.ProgressPercentage == 100)
            {
                if (!AppGlobalConstant.IS_RELEASE)
                {
                    if (frmTest != null)
                    {
                        this.frmTest.richTextBox1.Text = e.UserState.ToString();
                        if (!frmTest.Visible)
                        {
                            frmTest.Show();
                        }
                    }
                }
                else
                {
                    Clipboard.Clear();
                    Clipboard.SetText(e.UserState.ToString());
                    Win32Api.SendPasteCommand();

                }
            }
        }

        /// <summary>
        /// Recognises one page with the loaded engine in the selected languages, exports its text
        /// and reports it with code 100. The page is disposed afterwards; a failed page is logged
        /// and the worker goes on with the next one.
        /// </summary>
        private void RecognizeImageData(Bitmap img)
        {
            // The page is written to a PNG file because the engine reads its input from a file
            // path.
            string tempFileName = GetTempFileName();
            string imageFile = tempFileName + ".png";
            string textFile = tempFileName + ".txt";
            FRDocument document = null;
            try
            {
                ShowProgress(-1);
                img.Save(imageFile, ImageFormat.Png);

                IDocumentProcessingParams processingParams = CurrentFREngine.CreateDocumentProcessingParams();
                // Selected languages are joined with commas; for example {English, German} gives
                // "English,German".
                processingParams.PageProcessingParams.RecognizerParams.SetPredefinedTextLanguage(
                    string.Join(",", AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages));

                document = CurrentFREngine.CreateFRDocument();
                document.AddImageFile(imageFile, null, null);
                // Each progress handler is attached only around its own call, so the status key
                // matches the step being run.
                document.OnProgress += Document_RecognitionOnProgress;
                document.Process(processingParams);
                document.OnProgress -= Document_RecognitionOnProgress;

                document.OnProgress += Document_ExportOnProgress;
                document.Export(textFile, FileExportFormatEnum.FEF_TextUnicodeDefaults, null);
                document.OnProgress -= Document_ExportOnProgress;

                // The exported text is read back and sent with code 100 for the UI thread to
                // paste.
                bgWorkRecognize.ReportProgress(100, File.ReadAllText(textFile));
            }
            catch (Exception ex)
            {
                Log4NetHelper.ApplicationLog("Recognize fail: ", ex);
            }
            finally
            {
                // Cleanup runs on success and on failure: the document is closed and released, the
                // page disposed, both temporary files deleted and the bar hidden with 101.
                if (document != null)
                {
                    document.Close();
                    AppGlobalFunction.ReleaseComObject(document);
                }
                img.Dispose();
                AppGlobalFunction.DeleteFile(imageFile);
                AppGlobalFunction.DeleteFile(textFile);
                ShowProgress(101);
            }
        }

        private void bgWorkRecognize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A worker stopped by an error, such as an engine that failed to load, reports it.
            if (e.Error != null)
            {
                MessageBoxHelper.ShowError(this, "MSG_UnKnow_Error", e.Error.ToString());
            }
        }
        #endregion
        #endregion

    }
}
