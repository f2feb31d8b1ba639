/*
 * Drives a scanner-and-OCR window. It checks the USB scanner, sends it the colour and DPI
 * settings, and lets the user toggle a background polling loop that streams scanned frames onto
 * the image canvas. The worker talks to the UI only through ReportProgress: percentage -1 carries
 * an error text, 0 a status text for the title, and 100 a bitmap frame. Images can also be opened
 * from disk, saved as JPEG, preprocessed, or handed to the recognition helper, which this form
 * configures and starts and which reports back through two events. Both toolbar toggles keep their
 * running state in the button's Tag string.
 */
#region using

using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

#endregion using

namespace ScannOCR
{
    public partial class FrmMainUI : FrmBase
    {
        /// <summary>
        /// The getter hands out a clone, so the caller may change or dispose it without touching
        /// the canvas. The setter also stores a clone and ignores null, which leaves the current
        /// picture in place.
        /// </summary>
        public Image Image
        {
            get
            {
                return (Image)picImage.Image.Clone();
            }
            set
            {
                if (value != null)
                {
                    picImage.Image = (Image)value.Clone();
                }
            }
        }

        /// <summary>
        /// The {0} slot receives the scanner status text from the worker, or an empty string while
        /// scanning is stopped.
        /// </summary>
        private string titleFormat = "手动识别 - {0}";
        /// <summary>
        /// Created and wired to its two events in InitializeData, so it stays null until the form
        /// has loaded.
        /// </summary>
        public FrEngineHelper frHelper = null;
        private bool exitApp = false;

        public FrmMainUI()
        {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(FrmMainUI_FormClosing);
        }

        /// <summary>
        /// Makes sure both settings sections exist before anything reads them and saves that back.
        /// It then sends exactly one colour command and one DPI command to the scanner: grey only
        /// for the grey setting and colour otherwise, high only for the high-DPI setting and low
        /// otherwise.
        /// </summary>
        private void InitializeData()
        {
            if (AppConfigDataAccess.AppConfig.ABBYYSetting == null)
            {
                AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity();
            }
            if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting == null)
            {
                AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting = new ScanSettingEntity();
            }
            AppConfigDataAccess.Save();
            if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanColor == AppConfigScannerScanColor.灰度扫描)
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            }
            if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanDpi == AppConfigScannerScanDpi.高DPI扫描)
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);
            }
            // Handlers are attached once per load; the recognizer button and OnRecognizeDone both
            // work through this instance.
            frHelper = new FrEngineHelper();
            frHelper.OnProcessedPercentage += new FrEngineHelper.ProcessedPercentageHandle(FrEngineHelper_OnProcessedPercentage);
            frHelper.OnRecognizeDone += new FrEngineHelper.RecognizeDoneHandle(FrEngineHelper_OnRecognizeDone);
        }

        /// <summary>
        /// Opens the scanner, sends the settings and hooks the engine helper, shows the idle title
        /// and closes the splash. The scan itself starts from the toolbar toggle.
        /// </summary>
        private void FrmMainUI_Load(object sender, EventArgs e)
        {
            // Runs the device check before InitializeData sends its colour and DPI commands.
            AppGlobalVariable.UsbScan.CheckDeviceExist();
            InitializeData();
            this.Text = string.Format(titleFormat, string.Empty);
            ApplicationSplash.Close();
        }

        private void FrmMainUI_Shown(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.Manual;
            // Recentres on the primary screen using integer halves. For example, a 1920-wide
            // screen and a 1000-wide window give x = 460. TopMost is then cleared, so the window
            // is on top only when it first appears.
            int x = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            int y = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
            this.Location = new Point(x, y);
            this.TopMost = false;
        }

        /// <summary>
        /// Closes the form as soon as the scanner's verification check fails, marking the close as
        /// an application exit first.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!AppGlobalVariable.UsbScan.CheckVerifyData())
            {
                exitApp = true;
                this.Close();
            }
        }

        /// <summary>
        /// Holds the close until the scan loop has stopped.
        /// </summary>
        private void FrmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWork.IsBusy)
            {
                bgWork.CancelAsync();
            }
            // BackgroundWorker clears IsBusy only when its completion is delivered on this UI
            // thread. The wait therefore has to pump messages with DoEvents; a bare sleep loop
            // would never see the worker finish.
            while (bgWork.IsBusy)
            {
                System.Threading.Thread.Sleep(300);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Polling loop that runs until cancellation is requested. dev holds the last frame read;
        /// it is passed back into ReadScanImageData and is released whenever the scanner goes idle.
        /// </summary>
        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Bitmap dev = null;
                Bitmap pic = null;
                while (!bgWork.CancellationPending)
                {
                    if (AppGlobalVariable.UsbScan.GetDeviceState() == true)
                    {
                        // Idle: drop the kept frame so the next scan starts fresh, post the idle
                        // status, and back off 100 ms rather than spinning.
                        if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                        {
                            if (dev != null) dev.Dispose();
                            dev = null;
                            bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_0"));
                            System.Threading.Thread.Sleep(100);
                        }
                        else if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_SCAN)
                        {
                            // Frames are read only while the scanner is in its scan state and the
                            // data info call succeeds.
                            if (AppGlobalVariable.UsbScan.GetDeviceDataInfo() == true)
                            {
                                if (AppGlobalVariable.UsbScan.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_NOT_READY)
                                {
                                    bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_1"));
                                    // Data not ready yet skips the read and the DoEvents call, and
                                    // polls again straight away.
                                    continue;
                                }
                                else if (AppGlobalVariable.UsbScan.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_READY)
                                {
                                    bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_2"));
                                }
                                // On success the new frame replaces dev. The UI receives a clone,
                                // because the worker keeps dev for the next read and the progress
                                // handler keeps what it is given as the shown image.
                                if (AppGlobalVariable.UsbScan.ReadScanImageData(dev, out pic))
                                {
                                    if (dev != null) dev.Dispose();
                                    dev = pic;
                                    bgWork.ReportProgress(100, dev.Clone());
                                }
                            }
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and the worker, and the full exception text goes to
                // the UI as code -1.
                bgWork.ReportProgress(-1, ex.ToString());
            }
        }

        /// <summary>
        /// Dispatches on the percentage codes set by bgWork_DoWork; other values change nothing.
        /// </summary>
        private void bgWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
                MessageBoxHelper.ShowInformation(this, "MSG_UnKnow_Error", e.UserState.ToString());
                Log4NetHelper.ApplicationLog(e.UserState.ToString());
            }
            else
                if (e.ProgressPercentage == 100)
                {
                    Bitmap pic = e.UserState as Bitmap;
                    // Orientation: the 左右 direction rotates 90 degrees and mirrors, while every
                    // other direction only mirrors horizontally.
                    if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanDirection == AppConfigScannerScanDirection.左右)
                        pic.RotateFlip(RotateFlipType.Rotate90FlipX);
                    else pic.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    // The frame shown before is replaced, and no longer needed.
                    Image previous = picImage.Image;
                    picImage.Image = pic;
                    if (previous != null) previous.Dispose();
                    // Save, recognize and preprocess are enabled only while a picture is shown.
                    this.FrmMainUI_tsbtnSave.Enabled = picImage.Image != null;
                    this.FrmMainUI_tsbtnRecognizer.Enabled = picImage.Image != null;
                    this.FrmMainUI_tsbtnPreprocess.Enabled = picImage.Image != null;
                }
                else
                    if (e.ProgressPercentage == 0)
                    {
                        // Code 0 puts the status text into the window title.
                        this.Text = string.Format(titleFormat, e.UserState.ToString());
                    }
        }

        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Keeps the panel scrolled fully to the right whenever the canvas changes size.
        /// </summary>
        private void picImage_SizeChanged(object sender, EventArgs e)
        {
            panelImage.HorizontalScroll.Value = panelImage.HorizontalScroll.Maximum;
        }

        #region 打开扫描的图片

        private void tsbtnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = AppGlobalVariable.Language.FindText("Title_Open_Image_File");
            // The filter is the localized label, a pipe, then the configured pattern list, which
            // is the label|pattern form that OpenFileDialog expects.
            dlg.Filter = AppGlobalVariable.Language.FindText("Title_All_Image_File") + "|" + AppConfigDataAccess.AppConfig.AllSupportImage;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A file that fails to load is reported and leaves the current image as it
                    // was. The buttons below still follow whether any image is shown.
                    picImage.Image = AppGlobalVariable.ABBYY.LoadBitmap(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(this, "MSG_UnKnow_Error", ex.Message);
                }
            }
            dlg.Dispose();
            FrmMainUI_tsbtnSave.Enabled = picImage.Image != null;
            FrmMainUI_tsbtnPreprocess.Enabled = picImage.Image != null;
            FrmMainUI_tsbtnRecognizer.Enabled = picImage.Image != null;
        }

        #endregion 打开扫描的图片

        #region 保存扫描的图片

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            if (picImage.Image == null) return;
            saveFileDlg.Title = AppGlobalVariable.Language.FindText("Title_Save_Image_File");
            // The timestamp uses hyphens instead of colons, so the suggested name stays a valid
            // Windows file name. The invariant culture keeps the digits and separators the same in
            // every locale.
            saveFileDlg.FileName = AppGlobalVariable.Language.FindText("Title_Image_File") + DateTime.Now.ToString(" yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture);
            saveFileDlg.DefaultExt = ".jpg";
            saveFileDlg.Filter = "All Support Image|*.jpg";
            if (saveFileDlg.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // The format is passed explicitly, so the file is written as JPEG whatever
                // extension the user typed.
                picImage.Image.Save(saveFileDlg.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(this, "MSG_UnKnow_Error", ex.Message);
            }
        }

        #endregion 保存扫描的图片

        #region 预处理图片

        /// <summary>
        /// Replaces the shown picture with the preprocessed result from a helper created for each
        /// click; nothing happens while no picture is shown.
        /// </summary>
        private void tsbtnPreprocess_Click(object sender, EventArgs e)
        {
            if (picImage.Image != null)
            {
                FREmbedHelper frCore = new FREmbedHelper();
                string errorText = null;
                picImage.Image = frCore.PreprocessImage((Bitmap)picImage.Image, out errorText);
            }
        }

        #endregion 预处理图片

        #region 进行OCR识别

        /// <summary>
        /// Tag "1" means idle, so the click configures and starts recognition; any other Tag means
        /// running, so the click asks the helper to cancel. OnRecognizeDone sets the Tag back to
        /// "1".
        /// </summary>
        private void tsbtnRecognizer_Click(object sender, EventArgs e)
        {
            if (FrmMainUI_tsbtnRecognizer.Tag.ToString() == "1")
            {
                if (picImage.Image != null)
                {
                    saveFileDlg.Title = AppGlobalVariable.Language.FindText("Title_Save_Content_File");
                    saveFileDlg.FileName = AppGlobalVariable.Language.FindText("Title_Recognizer_File") + DateTime.Now.ToString(" yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture);
                    saveFileDlg.DefaultExt = AppConfigDataAccess.AppConfig.ABBYYSetting.ExportExt;
                    saveFileDlg.Filter = AppGlobalVariable.Language.FindText("Title_All_Text_File") + AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFilter;
                    if (saveFileDlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // The engine works from a file, so the canvas image is first written to a
                        // temp path ending in .bmp. OnRecognizeDone deletes that file afterwards.
                        frHelper.RecognizeImagePath = frHelper.GetTempFileName() + ".bmp";
                        frHelper.RecognizeLanguages = AppConfigDataAccess.AppConfig.ABBYYSetting.SelectedLanguages;
                        frHelper.ExportFilePath = saveFileDlg.FileName;
                        frHelper.ExportFileFormat = AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat;
                        picImage.Image.Save(frHelper.RecognizeImagePath, System.Drawing.Imaging.ImageFormat.Bmp);
                        // The button switches to its stop state here. The helper is started only
                        // when it is not already busy, and the wait cursor is set only together
                        // with that start.
                        FrmMainUI_tsbtnRecognizer.Tag = "0";
                        FrmMainUI_tsbtnRecognizer.Text = AppGlobalVariable.Language.FindText("Title_Stop_Recognizer");
                        if (!frHelper.IsBusy)
                        {
                            AppGlobalFunction.UseWaitCursor();
                            frHelper.RunWorkerAsync();
                        }
                    }
                }
            }
            else
            {
                if (frHelper.IsBusy)
                {
                    frHelper.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Invoke applies every update on the UI thread, which owns these controls. Mode -1 shows
        /// the given message, 0 and 1 show loading and preparing texts, 2 and 3 drive the progress
        /// bar for recognizing and exporting, and 100 and 101 report success and cancellation with
        /// a message box. Any other mode changes nothing.
        /// </summary>
        private void FrEngineHelper_OnProcessedPercentage(int mode, int processedPercentage, string message)
        {
            this.Invoke(new MethodInvoker(() =>
            {
                if (mode == -1)
                    tslblMessage.Text = message;
                else
                    if (mode == 0)
                        tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Loading_ABBYY");
                    else
                        if (mode == 1)
                        {
                            tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Before");
                        }
                        else
                            if (mode == 2)
                            {
                                if (tsProcessBar.Visible == false)
                                {
                                    tsProcessBar.Visible = true;
                                }
                                tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Starting");
                                // At 100 the bar is hidden in the same call that sets its final
                                // value, so a finished stage leaves only the text visible.
                                if (processedPercentage == 100)
                                {
                                    tsProcessBar.Visible = false;
                                }
                                tsProcessBar.Value = processedPercentage;
                            }
                            else
                                if (mode == 3)
                                {
                                    if (tsProcessBar.Visible == false)
                                    {
                                        tsProcessBar.Visible = true;
                                    }
                                    tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Export");
                                    if (processedPercentage == 100)
                                    {
                                        tsProcessBar.Visible = false;
                                    }
                                    tsProcessBar.Value = processedPercentage;
                                }
                                else
                                    if (mode == 100)
                                    {
                                        tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Successful");
                                        MessageBoxHelper.ShowInformation(this, "MSG_Recognizer_Successful");
                                    }
                                    else
                                        if (mode == 101)
                                        {
                                            tsProcessBar.Visible = false;
                                            tslblMessage.Text = AppGlobalVariable.Language.FindText("MSG_Recognizer_Cancel");
                                            MessageBoxHelper.ShowInformation(this, "MSG_Recognizer_Cancel");
                                        }
            }));
        }

        /// <summary>
        /// Resets the recognizer button to its idle state on the UI thread. Then, on the calling
        /// thread, it restores the cursor and removes the temporary bitmap written by
        /// tsbtnRecognizer_Click.
        /// </summary>
        private void FrEngineHelper_OnRecognizeDone()
        {
            this.Invoke(new MethodInvoker(() =>
            {
                this.FrmMainUI_tsbtnRecognizer.Tag = "1";
                this.FrmMainUI_tsbtnRecognizer.Text = AppGlobalVariable.Language.FindText("Title_Start_Recognizer");
            }));
            AppGlobalFunction.ExitWaitCursor();
            if (File.Exists(frHelper.RecognizeImagePath))
            {
                File.Delete(frHelper.RecognizeImagePath);
            }
        }

        #endregion 进行OCR识别

        private void FrmMainUI_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void tsbtnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsbtnAppSetting_Click(object sender, EventArgs e)
        {
            FrmScannOcrAppSetting frm = new FrmScannOcrAppSetting();
            frm.StartPosition = FormStartPosition.CenterScreen;
            // The language is captured before the dialog, so a change confirmed inside it can be
            // detected; only then is this form re-translated.
            string tempLanguage = AppConfigDataAccess.AppConfig.StartLanguage;
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (tempLanguage != AppConfigDataAccess.AppConfig.StartLanguage)
                {
                    AppGlobalVariable.Language.ChangeLanguage(AppConfigDataAccess.AppConfig.StartLanguage, this);
                }
            }
        }

        /// <summary>
        /// Scan toggle, where Tag "0" means stopped. Starting calls RunWorkerAsync only when the
        /// worker is not busy, because calling it on a busy worker throws. Stopping requests
        /// cancellation and clears the status from the title.
        /// </summary>
        private void FrmMainUI_tsbtnStartScan_Click(object sender, EventArgs e)
        {
            if (FrmMainUI_Text_Start_Scan.Tag.ToString() == "0")
            {
                FrmMainUI_Text_Start_Scan.Text = AppGlobalVariable.Language.FindText("FrmMainUI_Text_Stop_Scan");
                FrmMainUI_Text_Start_Scan.Tag = "1";
                if (!bgWork.IsBusy)
                {
                    bgWork.RunWorkerAsync();
                }
            }
            else
            {
                FrmMainUI_Text_Start_Scan.Text = AppGlobalVariable.Language.FindText("FrmMainUI_Text_Start_Scan");
                FrmMainUI_Text_Start_Scan.Tag = "0";
                if (bgWork.IsBusy)
                {
                    bgWork.CancelAsync();
                }
                this.Text = string.Format(titleFormat, string.Empty);
            }
        }
    }
}
