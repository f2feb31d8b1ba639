/*
 * Runs the small borderless, top-most scanner window. On load it sends the stored colour and
 * resolution settings to the USB scanner, then starts a background worker that polls the device
 * until it is cancelled. The worker reports through ReportProgress with three codes: 0 carries a
 * language code for the status label, 100 carries a finished page bitmap, and -1 carries an
 * exception. ProgressChanged turns these into label text, a rotated image put on the clipboard or
 * in a test window, or an error box plus a log entry. Closing the form cancels the worker and
 * waits for it to stop.
 */
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.IO;
namespace PictureDirect
{
    public partial class FrmMainUI : FrmBase
    {
        private string messageFormat = "{0}";

        private bool exitApp = false;

        /// <summary>
        /// Target for finished pages when AppGlobalConstant.IS_RELEASE is false; while it is null,
        /// such pages are dropped in ProgressChanged.
        /// </summary>
        private FrmTestForm frmTest = null;

        #region 无边框窗体拖动


        /// <summary>
        /// Win32 message for a mouse press in the non-client area, paired with the title-bar
        /// hit-test code below.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HTCAPTION = 2;
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern int ReleaseCapture();

        #endregion



        private bool isRecognizing = false;

        /// <summary>
        /// 取消识别
        /// </summary>
        private bool cancellationRecognize = false;

        public FrmMainUI()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the background image and all child controls are
            // already in place when the region helper sees the form.
            BitmapRegionHelper.CreateControlRegion(this);
        }
        /// <summary>
        /// 初始配置信息(主要是将扫描方向、色彩、速度等读取动态库)
        /// </summary>
        private void InitializeData()
        {
            // Missing setting objects are created and saved before use, so the reads below never
            // meet null and the defaults are written to the config.
            if (AppConfigDataAccess.AppConfig.ABBYYSetting == null)
            {
                AppConfigDataAccess.AppConfig.ABBYYSetting = new ABBYYSettingEntity();
            }
            if (AppConfigDataAccess.AppConfig.PicDirectScanSetting == null)
            {
                AppConfigDataAccess.AppConfig.PicDirectScanSetting = new ScanSettingEntity();
            }
            AppConfigDataAccess.Save();
            //图片彩色反显
            if (AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanColor == 1)
            {
                // Only a ScanColor of exactly 1 selects colour; every other value, including the
                // default, sends the gray command.
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            }
            //图片设置成标准(600)
            if (AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanDpi == 1)
            {
                // Same rule for resolution: ScanDpi 1 sends HIGH, any other value sends LOW.
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            }
            else
            {
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);
            }

        }

        /// <summary>
        /// 获取临时文件名称
        /// </summary>
        /// <returns></returns>
        private string GetTempFileName()
        {
            // The "N" format gives 32 hex digits with no dashes, so the returned path is
            // BaseDirectory\Temp\ plus that name, with no extension.
            string guid = Guid.NewGuid().ToString("N");
            string tempPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            return Path.Combine(tempPath, guid);
        }
        private void ShowProgress(int percentage)
        {
            // -1 and 101 are sentinels around a run: -1 resets the bar and shows it, 101 resets
            // and hides it, and any other value is written straight to Value. Every branch goes
            // through Invoke, so this can be called from the worker thread.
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
                this.Invoke(action, percentage);
            }
        }
        /// <summary>
        /// Opens the scanner, sends it the stored settings, shows the idle status and starts the
        /// scan loop; the splash is left to the main form to close.
        /// </summary>
        private void FrmMainUI_Load(object sender, EventArgs e)
        {
            // Without an open device every scanner call goes out with handle 0.
            AppGlobalVariable.UsbScan.CheckDeviceExist();
            InitializeData();
            // SetLanguageText re-translates the language code that SetMessage keeps in lblMessage.Tag.
            SetMessage("FrmMainUI_Title_Status_0");
            SetLanguageText();
            bgWorkScan.RunWorkerAsync();
            ApplicationSplash.Close();
        }
        private void FrmMainUI_Shown(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.Manual;

            // Centres the window horizontally on the primary screen, 3 pixels from the top; a
            // 1920-pixel screen and the 174-pixel form give left = (1920 - 174) / 2 = 873.
            int left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Location = new Point(left, 3);

        }
        private void SetMessage(string msgLngCode)
        {
            // The code is kept in Tag so SetLanguageText can translate the same status again after
            // the language changes; the tooltip mirrors the translated text.
            this.lblMessage.Tag = msgLngCode;
            this.lblMessage.Text = AppGlobalVariable.Language.FindText(msgLngCode);

            this.toolTip1.SetToolTip(this.lblMessage, this.lblMessage.Text);
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            bool ret = AppGlobalVariable.UsbScan.CheckVerifyData();
            if (!ret)
            {
                this.exitApp = true;
                Close();
            }
        }

        /// <summary>
        /// Requires lblMessage.Tag to be set already, as SetMessage does, or Tag.ToString() throws.
        /// </summary>
        private void SetLanguageText()
        {
            this.toolTip1.SetToolTip(this, this.Text);
            this.toolTip1.SetToolTip(this.lblMessage, this.lblMessage.Text);
            this.toolTip1.SetToolTip(this.btnExClose, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Close"));
            this.toolTip1.SetToolTip(this.btnExMin, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Min"));
            this.toolTip1.SetToolTip(this.btnExSetting, AppGlobalVariable.Language.FindText("FrmMainUI_Title_Setting"));
            SetMessage(lblMessage.Tag.ToString());
        }

        /// <summary>
        /// IsBusy is cleared only when the worker's completion is posted back to this UI thread, so
        /// the wait loop pumps messages with DoEvents; a plain sleep loop would never see IsBusy
        /// turn false.
        /// </summary>
        private void FrmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bgWorkScan.IsBusy)
            {
                return;
            }
            bgWorkScan.CancelAsync();
            while (bgWorkScan.IsBusy)
            {
                Thread.Sleep(300);
                Application.DoEvents();
            }
        }

        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button drags the window.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Releasing capture and sending a caption press makes Windows run its own move loop,
            // which this borderless form needs to be dragged; the label, progress bar and start
            // button share this handler, so pressing them also drags.
            ReleaseCapture();
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private void btnExClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            this.Close();
        }

        private void btnExMin_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnExSetting_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Pushed stays true while the modal dialog is open and is reset after it returns,
            // whatever the result.
            btnExSetting.Pushed = true;

            FrmPicDirectAppSetting frmSetting = new FrmPicDirectAppSetting();
            frmSetting.StartPosition = FormStartPosition.CenterScreen;

            // The language is captured before the dialog, so texts are re-translated only when the
            // dialog returns OK and the language value really changed.
            string oldLang = AppConfigDataAccess.AppConfig.StartLanguage;
            if (frmSetting.ShowDialog(this) == DialogResult.OK)
            {
                if (oldLang != AppConfigDataAccess.AppConfig.StartLanguage)
                {
                    AppGlobalVariable.Language.ChangeLanguage(AppConfigDataAccess.AppConfig.StartLanguage, null);
                    SetLanguageText();
                }
            }

            btnExSetting.Pushed = false;
        }

        private void btnExStart_MouseClick(object sender, MouseEventArgs e)
        {            
            
        }

        /// <summary>
        /// Runs on the worker thread and polls the device until cancellation. A finished page is
        /// held in frontBmp and handed to the UI only once the device is back to IDEL, so
        /// a page is sent once, after scanning ends.
        /// </summary>
        private void bgWorkScan_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Bitmap frontBmp = null, backBmp = null;
                bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_0");
                while (!bgWorkScan.CancellationPending)
                {
                    // Each failure path simply polls again; no state is reset, so a page held in
                    // frontBmp survives until the next IDEL state.
                    if (!AppGlobalVariable.UsbScan.GetDeviceState())
                    {
                        Application.DoEvents();
                        continue;
                    }
                    if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                    {
                        if (frontBmp != null)
                        {
                            // A clone is sent because the worker disposes its own copy on the next
                            // line; the UI thread owns the clone.
                            bgWorkScan.ReportProgress(100, frontBmp.Clone());
                            frontBmp.Dispose();
                        }
                        frontBmp = null;
                        bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_0");
                        // While idle the status is re-sent about every 100 ms, and the held page
                        // is sent only on the first idle poll after a scan.
                        Thread.Sleep(100);
                        Application.DoEvents();
                        continue;
                    }

                    if (AppGlobalVariable.UsbScan.Status != MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_SCAN)
                    {
                        Application.DoEvents();
                        continue;
                    }
                    // The scanning status is reported on every poll in the SCAN state, not just
                    // once per page.
                    bgWorkScan.ReportProgress(0, "FrmMainUI_Title_Status_Scaning");

                    if (!AppGlobalVariable.UsbScan.GetDeviceDataInfo())
                    {
                        Application.DoEvents();
                        continue;
                    }
                    // When the data status is NOT_READY, the loop polls again without
                    // reading, waiting for the device to reach IDEL.
                    if (AppGlobalVariable.UsbScan.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_NOT_READY)
                    {
                        continue;
                    }
                    // The previous page is passed in and the new one comes out in backBmp; only on
                    // success is the previous bitmap disposed and replaced. For example, two
                    // successful reads b1 then b2 leave frontBmp = b2 with b1 disposed, and the
                    // next IDEL poll sends a clone of b2.
                    if (!AppGlobalVariable.UsbScan.ReadScanImageData(frontBmp, out backBmp))
                    {
                        Application.DoEvents();
                        continue;
                    }
                    if (frontBmp != null)
                    {
                        frontBmp.Dispose();
                    }
                    frontBmp = backBmp;
                    Application.DoEvents();

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and the worker; it reaches the UI as progress -1,
                // and RunWorkerCompleted then resets the status.
                bgWorkScan.ReportProgress(-1, ex);
            }
        }

        private void bgWorkScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress codes other than -1, 0 and 100 are ignored.
            if (e.ProgressPercentage == -1)
            {
                MessageBoxHelper.ShowInformation(this, "MSG_UnKnow_Error", e.UserState.ToString());
                Log4NetHelper.ApplicationLog(e.UserState as Exception);
                return;
            }
            if (e.ProgressPercentage == 0)
            {
                this.SetMessage(e.UserState.ToString());
                return;
            }
            if (e.ProgressPercentage == 100)
            {
                Bitmap bmpTmp = e.UserState as Bitmap;
                if (bmpTmp != null)
                {
                    // ScanDirection 1 rotates the page 90 degrees and mirrors it; every other
                    // value only mirrors it horizontally.
                    if (AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanDirection == 1)
                    {                        
                        bmpTmp.RotateFlip(RotateFlipType.Rotate90FlipX);
                    }
                    else
                    {
                        bmpTmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    }
                    if (AppGlobalConstant.IS_RELEASE)
                    {
                        Clipboard.Clear();
                        // The picture is not disposed here: Mono's clipboard keeps the object itself,
                        // not a copy, and fails on a disposed one when asked for it.
                        Clipboard.SetImage(bmpTmp);
                        Win32Api.SendPasteCommand();
                    }
                    else
                    {
                        // In non-release builds the page goes to the test form's picture box, and
                        // the form is shown the first time it is hidden.
                        if (frmTest == null)
                        {
                            return;
                        }
                        frmTest.pictureBox1.Image = bmpTmp;
                        if(!frmTest.Visible)
                        {
                            frmTest.Show();
                        }
                    }

                }
            }
        }

        private void bgWorkScan_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Puts the start button back to its idle look and tag and restores the idle status
            // text after the worker stops, whether by cancellation or by an exception.
            this.FrmMainUI_btnExStart.Pushed = false;
            FrmMainUI_btnExStart.Tag = "1";
            this.SetMessage("FrmMainUI_Title_Status_0");
        }
    }
}
