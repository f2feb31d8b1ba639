/*
 * Shows a borderless launcher bar with one button per configured external tool, plus a settings
 * button. At load, each tool's executable path is resolved from the application folder or the
 * local-machine registry, and the buttons are laid out. The form background and size are chosen
 * from how many tools exist. Clicking a tool stores its entry in AppPath, disables all buttons,
 * starts the background worker and hides the form. The worker runs the executable, brings its
 * window forward and waits for it to exit. Completion re-enables the buttons, clears AppPath and
 * shows the form again, reloading the language setting first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalviNex.Controls;
using System.IO;
using TalviNex.DATA;
using RendaLio.DAL;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.Win32;

namespace TalviNex
{
    public partial class FrmMainUI : Form
    {
        /// <summary>
        /// Together with ReleaseCapture, used by Form_MouseDown to let the borderless form be
        /// dragged by any surface wired to that handler.
        /// </summary>
        [DllImportAttribute("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern int ReleaseCapture();

        /// <summary>
        /// Win32 message for a left-button press in a window's non-client area.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Hit-test code for the title bar; sent with WM_NCLBUTTONDOWN, it makes Windows start a
        /// window move.
        /// </summary>
        const int HTCAPTION = 0x2;

        /// <summary>
        /// Read by buttonEx_MouseClick as a guard against starting a second tool; the shown code
        /// only ever assigns false to it.
        /// </summary>
        private bool isRunning = false;
        public bool IsRunning
        {
            get { return isRunning; }
            set { isRunning = value; }
        }


        /// <summary>
        /// Entry of the tool being launched; set on the UI thread before the worker starts, read by
        /// DoWork, and reset to null on load and on completion.
        /// </summary>
        private StartAppEntity appPath;

        public StartAppEntity AppPath
        {
            get { return appPath; }
            set { appPath = value; }
        }

        /// <summary>
        /// Filled in FrmMainUI_Load with the buttons of the tools that exist, followed by the
        /// settings button; the logo, minimize and close buttons are not in it, so they stay
        /// enabled while a tool runs.
        /// </summary>
        IList<ButtonEx> appButtonExs = new List<ButtonEx>();

        public FrmMainUI()
        {
            // The designer text "Setup" is cleared so the label shows nothing until a button is
            // pressed.
            this.InitializeComponent();

            this.lblCurrentApp.Text = string.Empty;

            // The Shown handler repositions the form after its first display, overriding the
            // designer's centered start.
            this.Shown += new EventHandler(this.FrmMainUI_Shown);
        }

        /// <summary>
        /// 隐藏主窗体
        /// </summary>
        public void HideFrm()
        {
            // The form is both hidden and dropped from the taskbar, so it cannot be restored by
            // hand while a tool runs. ShowFrm undoes both. Hide comes last: changing ShowInTaskbar
            // recreates the window, which Mono maps again even when the form is hidden.
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            this.Hide();
        }

        /// <summary>
        /// 显示主窗体
        /// </summary>
        public void ShowFrm()
        {
            // Undoes HideFrm in reverse: taskbar entry and normal state are restored before Show.
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Normal;
            // Reloads before Show so that tooltips already match a language changed while the tool
            // was running.
            this.reLoadConfig();
            this.Show();
        }

        /// <summary>
        /// 重新加载语言配置文本
        /// </summary>
        private void reLoadConfig()
        {
            // Captured before Load so the stored language can be compared with the value just
            // read.
            var previousLanguage = LauncherConfig.AppConfig.StartLanguage;
            AppConfigDataAccess.Load();
            if (previousLanguage != AppConfigDataAccess.AppConfig.StartLanguage)
            {
                // Only a change triggers the language switch and the tooltip refresh; an unchanged
                // language leaves the UI as it is.
                LauncherConfig.AppConfig.StartLanguage = AppConfigDataAccess.AppConfig.StartLanguage;
                AppGlobalVariable.Language.ChangeLanguage(LauncherConfig.AppConfig.StartLanguage, null);
                SetLanguageText();
            }
        }

        private void FrmMainUI_Shown(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.StartPosition = FormStartPosition.Manual;

            // Centers horizontally on the primary screen, 3 px from the top; e.g. a 1920 px wide
            // screen and a 486 px form give (1920 - 486) / 2 = 717.
            int offsetX = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;

            this.Location = new System.Drawing.Point(offsetX, 3);
            // TopMost is turned off after the first placement, so the bar stays above other
            // windows only at startup.
            this.TopMost = false;
        }

        /// <summary>
        /// 获取程序启动的路径
        /// </summary>
        /// <param name="launcherApp">启动App的基本信息</param>
        /// <returns>带有程序启动路径的实体</returns>
        private StartAppEntity GetAppPath(StartAppEntity launcherApp)
        {
            // Stays empty if the registry key or value is missing or an exception occurs, so the
            // entry then carries an empty StartAppPath.
            string appPath = string.Empty;
            try
            {
                var startType = launcherApp.Type;

                // Type 1 treats AppName as a file relative to the application folder. Any other
                // type treats AppName as a subkey path under HKEY_LOCAL_MACHINE and RegKey as the
                // name of the value holding the path.
                if (startType == 1)
                {
                    appPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, launcherApp.AppName);
                }
                else
                {
                    RegistryKey software = Registry.LocalMachine.OpenSubKey(launcherApp.AppName, false);

                    if (software != null)
                    {
                        object objResult = software.GetValue(launcherApp.RegKey);
                        software.Close();
                        if (objResult != null)
                        {
                            appPath = objResult.ToString();
                        }
                    }
                }
            }
            catch (Exception) { }

            // The passed entry is modified in place and returned, so the caller's configuration
            // object gets the path too.
            launcherApp.StartAppPath = appPath;
            return launcherApp;
        }

        private void FrmMainUI_Load(object sender, EventArgs e)
        {
            this.Text = AppGlobalVariable.Language.FindText("AppName");
            this.SetLanguageText();

            // Buttons are packed left to right from x = 126 in 56 px steps, skipping missing
            // tools. With all five present they land at 126, 182, 238, 294 and 350. If App1 is
            // missing, the OCR Direct button moves to 126.
            int appButtonCount = 0;
            int offsetX = 126;
            int offsetY = 6;
            int offsetXStep = 56;

            if (LauncherConfig.AppConfig.App1.AppExist)
            {
                this.FrmLauncer_btnExPictureDirect.Location = new System.Drawing.Point(offsetX, offsetY);
                this.FrmLauncer_btnExPictureDirect.SetAppPath(GetAppPath(LauncherConfig.AppConfig.App1));

                this.appButtonExs.Add(this.FrmLauncer_btnExPictureDirect);
                appButtonCount++;

                offsetX += offsetXStep;
            }
            else
            {
                // A missing tool's button is removed from the form and kept out of appButtonExs,
                // so it is never enabled, disabled or clicked.
                this.Controls.Remove(this.FrmLauncer_btnExPictureDirect);
            }

            if (LauncherConfig.AppConfig.App2.AppExist)
            {
                this.FrmLauncer_btnExOCRDirect.Location = new System.Drawing.Point(offsetX, offsetY);
                this.FrmLauncer_btnExOCRDirect.SetAppPath(GetAppPath(LauncherConfig.AppConfig.App2));

                this.appButtonExs.Add(this.FrmLauncer_btnExOCRDirect);
                appButtonCount++;

                offsetX += offsetXStep;
            }
            else
            {
                this.Controls.Remove(this.FrmLauncer_btnExOCRDirect);
            }

            if (LauncherConfig.AppConfig.App3.AppExist)
            {
                this.FrmLauncer_btnExRendaLio.Location = new System.Drawing.Point(offsetX, offsetY);
                this.FrmLauncer_btnExRendaLio.SetAppPath(GetAppPath(LauncherConfig.AppConfig.App3));

                this.appButtonExs.Add(this.FrmLauncer_btnExRendaLio);
                appButtonCount++;

                offsetX += offsetXStep;
            }
            else
            {
                this.Controls.Remove(this.FrmLauncer_btnExRendaLio);
            }

            if (LauncherConfig.AppConfig.App4.AppExist)
            {
                this.FrmLauncer_btnExScanNStitch.Location = new System.Drawing.Point(offsetX, offsetY);
                this.FrmLauncer_btnExScanNStitch.SetAppPath(GetAppPath(LauncherConfig.AppConfig.App4));

                this.appButtonExs.Add(this.FrmLauncer_btnExScanNStitch);
                appButtonCount++;

                offsetX += offsetXStep;
            }
            else
            {
                this.Controls.Remove(this.FrmLauncer_btnExScanNStitch);
            }

            if (LauncherConfig.AppConfig.App5.AppExist)
            {
                this.FrmLauncer_btnExScanNOCR.Location = new System.Drawing.Point(offsetX, offsetY);
                this.FrmLauncer_btnExScanNOCR.SetAppPath(GetAppPath(LauncherConfig.AppConfig.App5));

                this.appButtonExs.Add(this.FrmLauncer_btnExScanNOCR);
                appButtonCount++;

                offsetX += offsetXStep;
            }
            else
            {
                this.Controls.Remove(this.FrmLauncer_btnExScanNOCR);
            }

            // Each count has its own background image sized for that many buttons; five tools fall
            // to the default FormBg.
            switch (appButtonCount)
            {
                case 0:
                    this.BackgroundImage = Properties.Resources.FormBg_0;
                    break;
                case 1:
                    this.BackgroundImage = Properties.Resources.FormBg_1;
                    break;
                case 2:
                    this.BackgroundImage = Properties.Resources.FormBg_2;
                    break;
                case 3:
                    this.BackgroundImage = Properties.Resources.FormBg_3;
                    break;
                case 4:
                    this.BackgroundImage = Properties.Resources.FormBg_4;
                    break;
                default:
                    this.BackgroundImage = Properties.Resources.FormBg;
                    break;
            }

            // Added last, so settings and tool buttons are all locked together while a dialog or
            // tool is active.
            this.appButtonExs.Add(this.FrmLauncer_btnExSetting);

            if (this.BackgroundImage != null)
            {
                // The form takes the background image's size, so the chosen image decides the
                // window bounds.
                this.Size = new System.Drawing.Size(this.BackgroundImage.Width, this.BackgroundImage.Height);
            }

            // Must run after the background and size are final, since the window region is built
            // from the form as it is at that point.
            BitmapRegionHelper.CreateControlRegion(this);

            this.IsRunning = false;
            this.AppPath = null;
        }

        /// <summary>
        /// 设置界面的语言文本
        /// </summary>
        private void SetLanguageText()
        {
            // Each tooltip text is looked up using the control's Name as the key, so renaming a
            // button changes which text it gets.
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExPictureDirect, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExPictureDirect.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExOCRDirect, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExOCRDirect.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExRendaLio, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExRendaLio.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExScanNStitch, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExScanNStitch.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExScanNOCR, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExScanNOCR.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExSetting, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExSetting.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExLogo, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExLogo.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExMin, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExMin.Name));
            this.toolTip1.SetToolTip(this.FrmLauncer_btnExClose, AppGlobalVariable.Language.FindText(this.FrmLauncer_btnExClose.Name));
        }

        private void FrmMainUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // CancelAsync only sets CancellationPending, and DoWork reacts by killing the child
            // process. The loop pumps messages so the worker's completion, which is posted to the
            // UI thread, can run and IsBusy can turn false; without DoEvents this wait would never
            // end.
            if (this.backgroundWorker1.IsBusy)
            {
                this.backgroundWorker1.CancelAsync();

                while (this.backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        private void Form_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the mouse capture and sending a caption-area button-down hands the
                // drag to Windows, which moves the window until the button is released.
                ReleaseCapture();
                SendMessage((int)this.Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
            }
        }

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
        /// 设置按钮事件
        /// </summary>
        private void btnExSetting_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Only the settings button appears pushed, and every button is disabled while the
                // modal dialog is open.
                foreach (ButtonEx item in this.appButtonExs)
                {
                    if (item.Equals(sender))
                    {
                        item.Pushed = true;
                        this.lblCurrentApp.Text = AppGlobalVariable.Language.FindText("FrmLauncer_lblCurrentApp");
                    }
                    else
                    {
                        item.Pushed = false;
                    }

                    item.Enabled = false;
                }

                var previousLanguage = LauncherConfig.AppConfig.StartLanguage;

                if (new FrmLauncherSetting().ShowDialog(this) == DialogResult.OK)
                {
                    // The language is compared before and after the dialog, and the switch is
                    // applied only when OK was chosen and the value differs.
                    if (previousLanguage != LauncherConfig.AppConfig.StartLanguage)
                    {
                        AppGlobalVariable.Language.ChangeLanguage(LauncherConfig.AppConfig.StartLanguage, null);
                        this.SetLanguageText();
                    }
                }

                // Runs whatever the dialog result is, so the buttons are always unlocked after the
                // dialog closes.
                foreach (ButtonEx item in this.appButtonExs)
                {
                    item.Pushed = false;
                    item.Enabled = true;
                }

                this.lblCurrentApp.Text = string.Empty;
            }
        }

        /// <summary>
        /// 应用按钮事件
        /// </summary>
        private void buttonEx_MouseClick(object sender, MouseEventArgs e)
        {
            // A click while a launch is in progress is ignored, which keeps one tool running at a
            // time.
            if (e.Button == MouseButtons.Left && !this.IsRunning && !this.backgroundWorker1.IsBusy)
            {
                foreach (ButtonEx item in this.appButtonExs)
                {
                    if (item.Equals(sender))
                    {
                        item.Pushed = true;
                        // Copies the entry that SetAppPath attached in FrmMainUI_Load; DoWork
                        // reads it, so it must be set before RunWorkerAsync.
                        this.AppPath = item.AppPath;
                        // Uses the designer Tag text; every tool button has a Tag set there.
                        this.lblCurrentApp.Text = item.Tag.ToString();
                    }
                    else
                    {
                        item.Pushed = false;
                    }

                    item.Enabled = false;
                }

                this.backgroundWorker1.RunWorkerAsync();

                // Blocks the UI thread for 500 ms before the form hides.
                System.Threading.Thread.Sleep(500);
                this.HideFrm();
            }
        }

        /// <summary>
        /// 启动APP
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // A missing or empty path skips the launch entirely, so the completion handler
            // re-shows the form at once.
            if (File.Exists(this.AppPath.StartAppPath))
            {
                using (Process process = new Process())
                {
                    bool bIsShowWindow = false;

                    process.StartInfo.FileName = this.AppPath.StartAppPath;
                    process.StartInfo.Arguments = this.AppPath.StartParam;

                    process.Start();

                    // Polls in 100 ms slices instead of waiting indefinitely, so a cancellation
                    // from FrmMainUI_FormClosing is noticed within about 100 ms.
                    while (!process.HasExited)
                    {
                        if (backgroundWorker1.CancellationPending)
                        {
                            process.Kill();
                            break;
                        }
                        else
                        {
                            // The tool's main window is brought forward at most once, on the first
                            // poll where its handle is nonzero.
                            if (!bIsShowWindow)
                            {
                                if (process.MainWindowHandle != IntPtr.Zero)
                                {
                                    ApplicationStart.ShowWindowAsync(process.MainWindowHandle, 1);
                                    ApplicationStart.SetForegroundWindow(process.MainWindowHandle);
                                    ApplicationStart.BringWindowToTop(process.MainWindowHandle);

                                    bIsShowWindow = true;
                                }
                            }
                            process.WaitForExit(100);
                        }
                    }
                }
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// APP关闭后显示主窗体
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork ends, whether the tool exited, was killed or
            // never started, and resets all launch state before showing the form.
            foreach (ButtonEx item in this.appButtonExs)
            {
                item.Pushed = false;
                item.Enabled = true;
            }

            this.lblCurrentApp.Text = string.Empty;
            this.IsRunning = false;
            this.AppPath = null;

            this.ShowFrm();
        }
    }
}
