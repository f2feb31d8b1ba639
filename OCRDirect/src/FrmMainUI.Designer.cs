namespace OCRDirect
{
    partial class FrmMainUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainUI));
            this.btnExMin = new RendaLio.Controls.ButtonEx();
            this.btnExSetting = new RendaLio.Controls.ButtonEx();
            this.FrmMainUI_btnExStart = new RendaLio.Controls.ButtonEx();
            this.btnExClose = new RendaLio.Controls.ButtonEx();
            this.bgWorkScan = new System.ComponentModel.BackgroundWorker();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.bgWorkRecognize = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnExMin
            // 
            this.btnExMin.BackColor = System.Drawing.Color.Transparent;
            this.btnExMin.BackgroundImage = global::OCRDirect.Properties.Resources.Min;
            this.btnExMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExMin.DefaultBackgroundImage = global::OCRDirect.Properties.Resources.Min;
            this.btnExMin.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnExMin.Location = new System.Drawing.Point(109, 6);
            this.btnExMin.Margin = new System.Windows.Forms.Padding(0);
            this.btnExMin.Name = "btnExMin";
            this.btnExMin.Pushed = false;
            this.btnExMin.PushedBackgroundImage = null;
            this.btnExMin.Size = new System.Drawing.Size(21, 21);
            this.btnExMin.TabIndex = 16;
            this.btnExMin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExMin_MouseClick);
            // 
            // btnExSetting
            // 
            this.btnExSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnExSetting.BackgroundImage = global::OCRDirect.Properties.Resources.setting;
            this.btnExSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExSetting.DefaultBackgroundImage = global::OCRDirect.Properties.Resources.setting;
            this.btnExSetting.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnExSetting.Location = new System.Drawing.Point(78, 6);
            this.btnExSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnExSetting.Name = "btnExSetting";
            this.btnExSetting.Pushed = false;
            this.btnExSetting.PushedBackgroundImage = global::OCRDirect.Properties.Resources.setting;
            this.btnExSetting.Size = new System.Drawing.Size(21, 21);
            this.btnExSetting.TabIndex = 18;
            this.btnExSetting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExSetting_MouseClick);
            // 
            // FrmMainUI_btnExStart
            // 
            this.FrmMainUI_btnExStart.BackColor = System.Drawing.Color.Transparent;
            this.FrmMainUI_btnExStart.BackgroundImage = global::OCRDirect.Properties.Resources.OCR_direct_OFF;
            this.FrmMainUI_btnExStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmMainUI_btnExStart.DefaultBackgroundImage = global::OCRDirect.Properties.Resources.OCR_direct_OFF;
            this.FrmMainUI_btnExStart.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmMainUI_btnExStart.Location = new System.Drawing.Point(17, 5);
            this.FrmMainUI_btnExStart.Margin = new System.Windows.Forms.Padding(0);
            this.FrmMainUI_btnExStart.Name = "FrmMainUI_btnExStart";
            this.FrmMainUI_btnExStart.Pushed = false;
            this.FrmMainUI_btnExStart.PushedBackgroundImage = null;
            this.FrmMainUI_btnExStart.Size = new System.Drawing.Size(49, 48);
            this.FrmMainUI_btnExStart.TabIndex = 19;
            this.FrmMainUI_btnExStart.Tag = "1";
            this.FrmMainUI_btnExStart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // btnExClose
            // 
            this.btnExClose.BackColor = System.Drawing.Color.Transparent;
            this.btnExClose.BackgroundImage = global::OCRDirect.Properties.Resources.Close;
            this.btnExClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnExClose.DefaultBackgroundImage = global::OCRDirect.Properties.Resources.Close;
            this.btnExClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnExClose.Location = new System.Drawing.Point(140, 6);
            this.btnExClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnExClose.Name = "btnExClose";
            this.btnExClose.Pushed = false;
            this.btnExClose.PushedBackgroundImage = null;
            this.btnExClose.Size = new System.Drawing.Size(21, 21);
            this.btnExClose.TabIndex = 15;
            this.btnExClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExClose_MouseClick);
            // 
            // bgWorkScan
            // 
            this.bgWorkScan.WorkerReportsProgress = true;
            this.bgWorkScan.WorkerSupportsCancellation = true;
            this.bgWorkScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkScan_DoWork);
            this.bgWorkScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkScan_RunWorkerCompleted);
            this.bgWorkScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkScan_ProgressChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(4, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(147, 4);
            this.progressBar1.TabIndex = 17;
            this.progressBar1.Visible = false;
            this.progressBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(75, 28);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(150, 21);
            this.lblMessage.TabIndex = 14;
            this.lblMessage.Text = "自动扫描识别";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // bgWorkRecognize
            // 
            this.bgWorkRecognize.WorkerReportsProgress = true;
            this.bgWorkRecognize.WorkerSupportsCancellation = true;
            this.bgWorkRecognize.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkRecognize_DoWork);
            this.bgWorkRecognize.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkRecognize_RunWorkerCompleted);
            this.bgWorkRecognize.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWorkRecognize_ProgressChanged);
            // 
            // FrmMainUI
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::OCRDirect.Properties.Resources.FormBg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(174, 61);
            this.Controls.Add(this.btnExSetting);
            this.Controls.Add(this.FrmMainUI_btnExStart);
            this.Controls.Add(this.btnExMin);
            this.Controls.Add(this.btnExClose);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblMessage);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(100, 100);
            this.Name = "FrmMainUI";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "图片发送";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMainUI_Load);
            this.Shown += new System.EventHandler(this.FrmMainUI_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainUI_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private RendaLio.Controls.ButtonEx btnExMin;
        private RendaLio.Controls.ButtonEx btnExSetting;

        private RendaLio.Controls.ButtonEx FrmMainUI_btnExStart;
        private RendaLio.Controls.ButtonEx btnExClose;
        private System.ComponentModel.BackgroundWorker bgWorkScan;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblMessage;
        private System.ComponentModel.BackgroundWorker bgWorkRecognize;
        private System.Windows.Forms.ToolTip toolTip1;


        #region broad(private)

        private void ShowProgressBar()
        {
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = true;
        }

        private void HideProgressBar()
        {
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = false;
        }
        private void SetProgressValue(int per)
        {
            this.progressBar1.Value = per;
        }
        #endregion
    }
}
