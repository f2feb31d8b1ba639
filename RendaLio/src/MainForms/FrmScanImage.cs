/*
 * Shows one image, either a file the user picks or frames polled from a USB scanner, and hands it
 * back to the caller through the Image property. Load reads JustOpenImage to choose the mode.
 * Open-file mode only shows the open button. Scan mode starts bgWork, whose loop reports status
 * text as progress 0, new frames as 100 and a failure as -1. The UI-thread handler applies those
 * reports to the title or the canvas. Closing the form requests cancellation, and the loop ends at
 * its next check.
 */
using System;
using System.Windows.Forms;
using RendaLio.DAL;
using RendaLio.DATA;
using System.ComponentModel;
using System.Drawing;
using RendaLio.Controls;
using System.Threading;

namespace RendaLio.MainForms
{
    public partial class FrmScanImage : FrmBase
    {
        /// <summary>
        /// Copies go both ways, so the caller and the canvas never share one Image object and
        /// either side can dispose its own.
        /// </summary>
        public Image Image
        {
            get
            {
                return (Image)picImage.Image.Clone();
            }
            set
            {
                // A null value is ignored and the current picture stays.
                if (value != null)
                {
                    picImage.Image = (Image)value.Clone();
                }
            }
        }

        /// <summary>
        /// 表示是否仅作为打开图片用，否时作为扫描图片用。
        /// </summary>
        public bool JustOpenImage = false;

        /// <summary>
        /// Composite format whose {0} takes the device-state text; scan mode replaces it from the
        /// language table in Load before any progress report uses it.
        /// </summary>
        string messageFormat = "扫描图片 - {0}";

        public FrmScanImage()
        {
            InitializeComponent();

            // Closing while scanning cancels the worker, so the polling loop does not outlive the
            // form.
            this.FormClosing += new FormClosingEventHandler(FrmScanImage_FormClosing);
        }

        private void FrmScanImage_Load(object sender, EventArgs e)
        {
            // JustOpenImage must be set before the form is shown, because it is read only here.
            if (JustOpenImage == true)
            {
                this.Text = AppGlobalVariable.Language.FindText("MSG_FrmScan_Title_1");

                FrmScanImage_tsbtnReScan.Visible = false;
                FrmScanImage_tsbtnReScan.Enabled = false;

                FrmScanImage_tsbtnOpenFile.Visible = true;
                FrmScanImage_tsbtnOpenFile.Enabled = true;

                return;
            }

            FrmScanImage_tsbtnOpenFile.Visible = false;
            FrmScanImage_tsbtnOpenFile.Enabled = false;

            FrmScanImage_tsbtnReScan.Visible = true;
            FrmScanImage_tsbtnReScan.Enabled = true;

            messageFormat = AppGlobalVariable.Language.FindText("MSG_FrmScan_Title_2");

            this.Text = string.Format(messageFormat, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_0"));

            // RunWorkerAsync throws InvalidOperationException while the worker is busy, hence the
            // check.
            if (bgWork.IsBusy == false)
            {
                bgWork.RunWorkerAsync();
            }
        }

        private void FrmScanImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bgWork.IsBusy == true)
            {
                bgWork.CancelAsync();
            }
        }

        /// <summary>
        /// oldBitmap keeps the last frame read and is handed back to ReadScanImageData on the next
        /// pass.
        /// </summary>
        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Bitmap oldBitmap = null;
                Bitmap image = null;

                while (bgWork.CancellationPending == false)
                {
                    if (AppGlobalVariable.UsbScan.GetDeviceState() == true)
                    {
                        if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_IDEL)
                        {
                            // Idle means no scan in progress, so the kept frame is dropped and the
                            // next scan starts without one; the 100 ms sleep slows polling while
                            // idle.
                            if (oldBitmap != null) oldBitmap.Dispose();
                            oldBitmap = null;
                            bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_0"));
                            Thread.Sleep(100);
                        }
                        else if (AppGlobalVariable.UsbScan.Status == MSDC_VENDOR_STATE_ENUM.MSDC_VENDOR_STATE_SCAN
                            && AppGlobalVariable.UsbScan.GetDeviceDataInfo() == true)
                        {
                            if (AppGlobalVariable.UsbScan.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_NOT_READY)
                            {
                                bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_1"));
                                // continue skips DoEvents and polls again at once until the data
                                // is ready.
                                continue;
                            }
                            else if (AppGlobalVariable.UsbScan.DataInfo.Status == MSDC_VENDOR_DATA_STATUS_ENUM.MSDC_VENDOR_DATA_STATUS_READY)
                            {
                                bgWork.ReportProgress(0, AppGlobalVariable.Language.FindText("Title_Scan_Device_State_2"));
                            }

                            if (AppGlobalVariable.UsbScan.ReadScanImageData(oldBitmap, out image) == true)
                            {
                                if (oldBitmap != null)
                                {
                                    oldBitmap.Dispose();
                                }

                                oldBitmap = image;

                                // The UI thread gets its own clone, since the worker keeps
                                // oldBitmap for the next read and disposes it when a newer frame
                                // arrives.
                                bgWork.ReportProgress(100, oldBitmap.Clone());
                            }
                        }
                    }

                    Application.DoEvents();
                }
            }
            catch(Exception exc)
            {
                // Any exception ends the loop and is passed to the UI thread as progress -1 with
                // the exception as UserState.
                bgWork.ReportProgress(-1, exc);
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so controls can be touched
        /// here directly.
        /// </summary>
        private void bgWork_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == -1)
            {
                MessageBoxHelper.ShowInformation(this, "MSG_UnKnow_Error", e.UserState.ToString());
                Log4NetHelper.ApplicationLog(e.UserState as Exception);
            }
            else if (e.ProgressPercentage == 100)
            {
                Bitmap newImage = e.UserState as Bitmap;

                // ScanDirection 1 rotates the frame 90 degrees and mirrors it; any other value
                // only mirrors it horizontally.
                if (AppConfigDataAccess.AppConfig.RendaLioScanSetting.ScanDirection != 1)
                {
                    newImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
                }
                else
                {
                    newImage.RotateFlip(RotateFlipType.Rotate90FlipX);
                }

                // The page shown before is replaced, and no longer needed.
                Image previous = this.picImage.Image;
                this.picImage.Image = newImage;
                if (previous != null) previous.Dispose();

                // Re-scan becomes available once a frame is on the canvas.
                this.FrmScanImage_tsbtnReScan.Enabled = this.picImage.Image != null;
            }
            else if (e.ProgressPercentage == 0)
            {
                this.Text = string.Format(messageFormat, e.UserState.ToString());
            }
        }
        
        private void bgWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void picImage_SizeChanged(object sender, EventArgs e)
        {
            // Setting the value to Maximum scrolls the panel to its right end when the canvas
            // resizes.
            panelImage.HorizontalScroll.Value = panelImage.HorizontalScroll.Maximum;
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            // With nothing loaded the form stays open after the message.
            if (this.picImage.Image == null)
            {
                MessageBoxHelper.ShowInformation(this, "MSG_Open_Image_Error_No_Image");
            }
            else
            {
                // Setting DialogResult to OK tells the caller to read Image.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void tsbtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void tsbtnOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = AppGlobalVariable.Language.FindText("Title_Open_Image_File");
            // OpenFileDialog filters take the form "description|patterns", so the localized
            // caption is joined to the configured pattern list.
            dlg.Filter = AppGlobalVariable.Language.FindText("Title_All_Image_File") + @"|" + AppConfigDataAccess.AppConfig.AllSupportImage;
            
            if(dlg.ShowDialog(this) != DialogResult.OK)
            {
                // The dialog is disposed on both the cancel path and the normal path.
                dlg.Dispose();
                return;
            }

            try
            {
                // A file that fails to load is reported and the current image stays.
                this.picImage.Image = AppGlobalVariable.ABBYY.LoadBitmap(dlg.FileName);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError(this, "MSG_UnKnow_Error", ex.Message);
            }
            dlg.Dispose();
        }

        private void FrmScanImage_tsbtnReScan_Click(object sender, EventArgs e)
        {
            // In scan mode the worker keeps polling, so the next frame it reports fills the
            // cleared canvas again.
            picImage.Image = null;
        }
    }
}
