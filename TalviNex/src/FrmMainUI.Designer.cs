namespace TalviNex
{
    partial class FrmMainUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainUI));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblCurrentApp = new System.Windows.Forms.Label();
            this.FrmLauncer_btnExPictureDirect = new TalviNex.Controls.ButtonEx();
            this.buttomEx1 = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExSetting = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExScanNOCR = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExRendaLio = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExOCRDirect = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExClose = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExMin = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExScanNStitch = new TalviNex.Controls.ButtonEx();
            this.FrmLauncer_btnExLogo = new TalviNex.Controls.ButtonEx();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblCurrentApp
            // 
            this.lblCurrentApp.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentApp.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentApp.Location = new System.Drawing.Point(37, 35);
            this.lblCurrentApp.Name = "lblCurrentApp";
            this.lblCurrentApp.Size = new System.Drawing.Size(92, 22);
            this.lblCurrentApp.TabIndex = 9;
            this.lblCurrentApp.Text = "Setup";
            this.lblCurrentApp.Visible = false;
            this.lblCurrentApp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // FrmLauncer_btnExPictureDirect
            // 
            this.FrmLauncer_btnExPictureDirect.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExPictureDirect.BackgroundImage = global::TalviNex.Properties.Resources.picture_direct_OFF;
            this.FrmLauncer_btnExPictureDirect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExPictureDirect.DefaultBackgroundImage = global::TalviNex.Properties.Resources.picture_direct_OFF;
            this.FrmLauncer_btnExPictureDirect.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExPictureDirect.Location = new System.Drawing.Point(126, 6);
            this.FrmLauncer_btnExPictureDirect.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExPictureDirect.Name = "FrmLauncer_btnExPictureDirect";
            this.FrmLauncer_btnExPictureDirect.Pushed = false;
            this.FrmLauncer_btnExPictureDirect.PushedBackgroundImage = global::TalviNex.Properties.Resources.picture_direct_ON;
            this.FrmLauncer_btnExPictureDirect.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExPictureDirect.TabIndex = 0;
            this.FrmLauncer_btnExPictureDirect.Tag = "Picture Direct";
            this.FrmLauncer_btnExPictureDirect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEx_MouseClick);
            // 
            // buttomEx1
            // 
            this.buttomEx1.BackColor = System.Drawing.Color.Transparent;
            this.buttomEx1.BackgroundImage = global::TalviNex.Properties.Resources.pro;
            this.buttomEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.buttomEx1.DefaultBackgroundImage = global::TalviNex.Properties.Resources.pro;
            this.buttomEx1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttomEx1.Location = new System.Drawing.Point(20, 30);
            this.buttomEx1.Margin = new System.Windows.Forms.Padding(0);
            this.buttomEx1.Name = "buttomEx1";
            this.buttomEx1.Pushed = false;
            this.buttomEx1.PushedBackgroundImage = global::TalviNex.Properties.Resources.LOGO;
            this.buttomEx1.Size = new System.Drawing.Size(22, 15);
            this.buttomEx1.TabIndex = 10;
            this.buttomEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // FrmLauncer_btnExSetting
            // 
            this.FrmLauncer_btnExSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FrmLauncer_btnExSetting.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExSetting.BackgroundImage = global::TalviNex.Properties.Resources.setup_OFF;
            this.FrmLauncer_btnExSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FrmLauncer_btnExSetting.DefaultBackgroundImage = global::TalviNex.Properties.Resources.setup_OFF;
            this.FrmLauncer_btnExSetting.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExSetting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.FrmLauncer_btnExSetting.Location = new System.Drawing.Point(406, 6);
            this.FrmLauncer_btnExSetting.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExSetting.Name = "FrmLauncer_btnExSetting";
            this.FrmLauncer_btnExSetting.Pushed = false;
            this.FrmLauncer_btnExSetting.PushedBackgroundImage = global::TalviNex.Properties.Resources.setup_ON;
            this.FrmLauncer_btnExSetting.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExSetting.TabIndex = 5;
            this.FrmLauncer_btnExSetting.Tag = "Setup";
            this.FrmLauncer_btnExSetting.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExSetting_MouseClick);
            // 
            // FrmLauncer_btnExScanNOCR
            // 
            this.FrmLauncer_btnExScanNOCR.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExScanNOCR.BackgroundImage = global::TalviNex.Properties.Resources.OCR_doc_OFF;
            this.FrmLauncer_btnExScanNOCR.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExScanNOCR.DefaultBackgroundImage = global::TalviNex.Properties.Resources.OCR_doc_OFF;
            this.FrmLauncer_btnExScanNOCR.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExScanNOCR.Location = new System.Drawing.Point(294, 6);
            this.FrmLauncer_btnExScanNOCR.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExScanNOCR.Name = "FrmLauncer_btnExScanNOCR";
            this.FrmLauncer_btnExScanNOCR.Pushed = false;
            this.FrmLauncer_btnExScanNOCR.PushedBackgroundImage = global::TalviNex.Properties.Resources.OCR_doc_ON;
            this.FrmLauncer_btnExScanNOCR.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExScanNOCR.TabIndex = 4;
            this.FrmLauncer_btnExScanNOCR.Tag = "Scan & OCR";
            this.FrmLauncer_btnExScanNOCR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEx_MouseClick);
            // 
            // FrmLauncer_btnExRendaLio
            // 
            this.FrmLauncer_btnExRendaLio.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExRendaLio.BackgroundImage = global::TalviNex.Properties.Resources.BCR_direct_OFF;
            this.FrmLauncer_btnExRendaLio.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExRendaLio.DefaultBackgroundImage = global::TalviNex.Properties.Resources.BCR_direct_OFF;
            this.FrmLauncer_btnExRendaLio.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExRendaLio.Location = new System.Drawing.Point(238, 6);
            this.FrmLauncer_btnExRendaLio.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExRendaLio.Name = "FrmLauncer_btnExRendaLio";
            this.FrmLauncer_btnExRendaLio.Pushed = false;
            this.FrmLauncer_btnExRendaLio.PushedBackgroundImage = global::TalviNex.Properties.Resources.BCR_direct_ON;
            this.FrmLauncer_btnExRendaLio.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExRendaLio.TabIndex = 2;
            this.FrmLauncer_btnExRendaLio.Tag = "BCR Direct";
            this.FrmLauncer_btnExRendaLio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEx_MouseClick);
            // 
            // FrmLauncer_btnExOCRDirect
            // 
            this.FrmLauncer_btnExOCRDirect.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExOCRDirect.BackgroundImage = global::TalviNex.Properties.Resources.OCR_direct_OFF;
            this.FrmLauncer_btnExOCRDirect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExOCRDirect.DefaultBackgroundImage = global::TalviNex.Properties.Resources.OCR_direct_OFF;
            this.FrmLauncer_btnExOCRDirect.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExOCRDirect.Location = new System.Drawing.Point(182, 6);
            this.FrmLauncer_btnExOCRDirect.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExOCRDirect.Name = "FrmLauncer_btnExOCRDirect";
            this.FrmLauncer_btnExOCRDirect.Pushed = false;
            this.FrmLauncer_btnExOCRDirect.PushedBackgroundImage = global::TalviNex.Properties.Resources.OCR_direct_ON;
            this.FrmLauncer_btnExOCRDirect.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExOCRDirect.TabIndex = 1;
            this.FrmLauncer_btnExOCRDirect.Tag = "OCR Direct";
            this.FrmLauncer_btnExOCRDirect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEx_MouseClick);
            // 
            // FrmLauncer_btnExClose
            // 
            this.FrmLauncer_btnExClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FrmLauncer_btnExClose.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExClose.BackgroundImage = global::TalviNex.Properties.Resources.Close;
            this.FrmLauncer_btnExClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExClose.DefaultBackgroundImage = global::TalviNex.Properties.Resources.Close;
            this.FrmLauncer_btnExClose.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExClose.Location = new System.Drawing.Point(462, 5);
            this.FrmLauncer_btnExClose.Margin = new System.Windows.Forms.Padding(0);
            this.FrmLauncer_btnExClose.Name = "FrmLauncer_btnExClose";
            this.FrmLauncer_btnExClose.Pushed = false;
            this.FrmLauncer_btnExClose.PushedBackgroundImage = global::TalviNex.Properties.Resources.Close;
            this.FrmLauncer_btnExClose.Size = new System.Drawing.Size(18, 18);
            this.FrmLauncer_btnExClose.TabIndex = 6;
            this.FrmLauncer_btnExClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExClose_MouseClick);
            // 
            // FrmLauncer_btnExMin
            // 
            this.FrmLauncer_btnExMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FrmLauncer_btnExMin.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExMin.BackgroundImage = global::TalviNex.Properties.Resources.Min;
            this.FrmLauncer_btnExMin.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExMin.DefaultBackgroundImage = global::TalviNex.Properties.Resources.Min;
            this.FrmLauncer_btnExMin.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExMin.Location = new System.Drawing.Point(462, 25);
            this.FrmLauncer_btnExMin.Margin = new System.Windows.Forms.Padding(0);
            this.FrmLauncer_btnExMin.Name = "FrmLauncer_btnExMin";
            this.FrmLauncer_btnExMin.Pushed = false;
            this.FrmLauncer_btnExMin.PushedBackgroundImage = global::TalviNex.Properties.Resources.Min;
            this.FrmLauncer_btnExMin.Size = new System.Drawing.Size(18, 18);
            this.FrmLauncer_btnExMin.TabIndex = 7;
            this.FrmLauncer_btnExMin.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnExMin_MouseClick);
            // 
            // FrmLauncer_btnExScanNStitch
            // 
            this.FrmLauncer_btnExScanNStitch.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExScanNStitch.BackgroundImage = global::TalviNex.Properties.Resources.stitch_OFF;
            this.FrmLauncer_btnExScanNStitch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExScanNStitch.DefaultBackgroundImage = global::TalviNex.Properties.Resources.stitch_OFF;
            this.FrmLauncer_btnExScanNStitch.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExScanNStitch.Location = new System.Drawing.Point(350, 6);
            this.FrmLauncer_btnExScanNStitch.Margin = new System.Windows.Forms.Padding(2);
            this.FrmLauncer_btnExScanNStitch.Name = "FrmLauncer_btnExScanNStitch";
            this.FrmLauncer_btnExScanNStitch.Pushed = false;
            this.FrmLauncer_btnExScanNStitch.PushedBackgroundImage = global::TalviNex.Properties.Resources.stitch_ON;
            this.FrmLauncer_btnExScanNStitch.Size = new System.Drawing.Size(49, 48);
            this.FrmLauncer_btnExScanNStitch.TabIndex = 3;
            this.FrmLauncer_btnExScanNStitch.Tag = "Scan-n-Stitch";
            this.FrmLauncer_btnExScanNStitch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonEx_MouseClick);
            // 
            // FrmLauncer_btnExLogo
            // 
            this.FrmLauncer_btnExLogo.BackColor = System.Drawing.Color.Transparent;
            this.FrmLauncer_btnExLogo.BackgroundImage = global::TalviNex.Properties.Resources.NewIcon;
            this.FrmLauncer_btnExLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmLauncer_btnExLogo.DefaultBackgroundImage = global::TalviNex.Properties.Resources.NewIcon;
            this.FrmLauncer_btnExLogo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncer_btnExLogo.Location = new System.Drawing.Point(19, 10);
            this.FrmLauncer_btnExLogo.Margin = new System.Windows.Forms.Padding(0);
            this.FrmLauncer_btnExLogo.Name = "FrmLauncer_btnExLogo";
            this.FrmLauncer_btnExLogo.Pushed = false;
            this.FrmLauncer_btnExLogo.PushedBackgroundImage = global::TalviNex.Properties.Resources.LOGO;
            this.FrmLauncer_btnExLogo.Size = new System.Drawing.Size(105, 20);
            this.FrmLauncer_btnExLogo.TabIndex = 8;
            this.FrmLauncer_btnExLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            // 
            // FrmMainUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::TalviNex.Properties.Resources.FormBg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(486, 61);
            this.Controls.Add(this.FrmLauncer_btnExPictureDirect);
            this.Controls.Add(this.buttomEx1);
            this.Controls.Add(this.lblCurrentApp);
            this.Controls.Add(this.FrmLauncer_btnExSetting);
            this.Controls.Add(this.FrmLauncer_btnExScanNOCR);
            this.Controls.Add(this.FrmLauncer_btnExRendaLio);
            this.Controls.Add(this.FrmLauncer_btnExOCRDirect);
            this.Controls.Add(this.FrmLauncer_btnExClose);
            this.Controls.Add(this.FrmLauncer_btnExMin);
            this.Controls.Add(this.FrmLauncer_btnExScanNStitch);
            this.Controls.Add(this.FrmLauncer_btnExLogo);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "启动管理器";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainUI_FormClosing);
            this.Load += new System.EventHandler(this.FrmMainUI_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
            this.ResumeLayout(false);

        }

        private TalviNex.Controls.ButtonEx FrmLauncer_btnExPictureDirect;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExOCRDirect;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExRendaLio;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExScanNStitch;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExScanNOCR;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExSetting;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExLogo;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExMin;
        private TalviNex.Controls.ButtonEx FrmLauncer_btnExClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblCurrentApp;
        private TalviNex.Controls.ButtonEx buttomEx1;
    }
}
