namespace ScannOCR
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainUI));
            this.panelImage = new System.Windows.Forms.Panel();
            this.picImage = new RendaLio.Controls.ImageCanvas();
            this.bgWork = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.FrmMainUI_Text_Start_Scan = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnOpenFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnPreprocess = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnRecognizer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnAppSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_tsbtnExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.bgWorkRecognizer = new System.ComponentModel.BackgroundWorker();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tslblMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProcessBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelImage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelImage
            // 
            this.panelImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelImage.AutoScroll = true;
            this.panelImage.Controls.Add(this.picImage);
            this.panelImage.Location = new System.Drawing.Point(0, 48);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(994, 497);
            this.panelImage.TabIndex = 18;
            // 
            // picImage
            // 
            this.picImage.AutoScroll = true;
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.picImage.Image = null;
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Name = "picImage";
            this.picImage.ShowOpenButton = false;
            this.picImage.Size = new System.Drawing.Size(994, 497);
            this.picImage.TabIndex = 18;
            // 
            // bgWork
            // 
            this.bgWork.WorkerReportsProgress = true;
            this.bgWork.WorkerSupportsCancellation = true;
            this.bgWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWork_DoWork);
            this.bgWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWork_RunWorkerCompleted);
            this.bgWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgWork_ProgressChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(45, 45);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_Text_Start_Scan,
            this.toolStripSeparator6,
            this.FrmMainUI_tsbtnOpenFile,
            this.toolStripSeparator7,
            this.FrmMainUI_tsbtnSave,
            this.toolStripSeparator2,
            this.FrmMainUI_tsbtnPreprocess,
            this.toolStripSeparator3,
            this.FrmMainUI_tsbtnRecognizer,
            this.toolStripSeparator4,
            this.FrmMainUI_tsbtnAppSetting,
            this.toolStripSeparator1,
            this.FrmMainUI_tsbtnExit,
            this.toolStripSeparator5});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip1.Size = new System.Drawing.Size(994, 55);
            this.toolStrip1.TabIndex = 18;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // FrmMainUI_Text_Start_Scan
            // 
            this.FrmMainUI_Text_Start_Scan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FrmMainUI_Text_Start_Scan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_Text_Start_Scan.Image = global::ScannOCR.Properties.Resources.scan_image;
            this.FrmMainUI_Text_Start_Scan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_Text_Start_Scan.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_Text_Start_Scan.Name = "FrmMainUI_Text_Start_Scan";
            this.FrmMainUI_Text_Start_Scan.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_Text_Start_Scan.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_Text_Start_Scan.Tag = "0";
            this.FrmMainUI_Text_Start_Scan.Text = "开始扫描";
            this.FrmMainUI_Text_Start_Scan.Click += new System.EventHandler(this.FrmMainUI_tsbtnStartScan_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnOpenFile
            // 
            this.FrmMainUI_tsbtnOpenFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FrmMainUI_tsbtnOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnOpenFile.Image = global::ScannOCR.Properties.Resources.import_image;
            this.FrmMainUI_tsbtnOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnOpenFile.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnOpenFile.Name = "FrmMainUI_tsbtnOpenFile";
            this.FrmMainUI_tsbtnOpenFile.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnOpenFile.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnOpenFile.Text = "打开图片";
            this.FrmMainUI_tsbtnOpenFile.Click += new System.EventHandler(this.tsbtnOpenFile_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnSave
            // 
            this.FrmMainUI_tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnSave.Enabled = false;
            this.FrmMainUI_tsbtnSave.Image = global::ScannOCR.Properties.Resources.save;
            this.FrmMainUI_tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnSave.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnSave.Name = "FrmMainUI_tsbtnSave";
            this.FrmMainUI_tsbtnSave.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnSave.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnSave.Text = "保存图片";
            this.FrmMainUI_tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnPreprocess
            // 
            this.FrmMainUI_tsbtnPreprocess.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnPreprocess.Enabled = false;
            this.FrmMainUI_tsbtnPreprocess.Image = global::ScannOCR.Properties.Resources.preprocess;
            this.FrmMainUI_tsbtnPreprocess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnPreprocess.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnPreprocess.Name = "FrmMainUI_tsbtnPreprocess";
            this.FrmMainUI_tsbtnPreprocess.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnPreprocess.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnPreprocess.Text = "优化图片";
            this.FrmMainUI_tsbtnPreprocess.Click += new System.EventHandler(this.tsbtnPreprocess_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnRecognizer
            // 
            this.FrmMainUI_tsbtnRecognizer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnRecognizer.Enabled = false;
            this.FrmMainUI_tsbtnRecognizer.Image = global::ScannOCR.Properties.Resources.start_ocr;
            this.FrmMainUI_tsbtnRecognizer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnRecognizer.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnRecognizer.Name = "FrmMainUI_tsbtnRecognizer";
            this.FrmMainUI_tsbtnRecognizer.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnRecognizer.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnRecognizer.Tag = "1";
            this.FrmMainUI_tsbtnRecognizer.Text = "开始识别";
            this.FrmMainUI_tsbtnRecognizer.Click += new System.EventHandler(this.tsbtnRecognizer_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnAppSetting
            // 
            this.FrmMainUI_tsbtnAppSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FrmMainUI_tsbtnAppSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnAppSetting.Image = global::ScannOCR.Properties.Resources.setup;
            this.FrmMainUI_tsbtnAppSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnAppSetting.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnAppSetting.Name = "FrmMainUI_tsbtnAppSetting";
            this.FrmMainUI_tsbtnAppSetting.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnAppSetting.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnAppSetting.Text = "系统设置";
            this.FrmMainUI_tsbtnAppSetting.Click += new System.EventHandler(this.tsbtnAppSetting_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
            // 
            // FrmMainUI_tsbtnExit
            // 
            this.FrmMainUI_tsbtnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.FrmMainUI_tsbtnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FrmMainUI_tsbtnExit.Image = global::ScannOCR.Properties.Resources.exit;
            this.FrmMainUI_tsbtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmMainUI_tsbtnExit.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.FrmMainUI_tsbtnExit.Name = "FrmMainUI_tsbtnExit";
            this.FrmMainUI_tsbtnExit.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.FrmMainUI_tsbtnExit.Size = new System.Drawing.Size(55, 49);
            this.FrmMainUI_tsbtnExit.Tag = "1";
            this.FrmMainUI_tsbtnExit.Text = "退出";
            this.FrmMainUI_tsbtnExit.Click += new System.EventHandler(this.tsbtnExit_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 55);
            // 
            // bgWorkRecognizer
            // 
            this.bgWorkRecognizer.WorkerReportsProgress = true;
            this.bgWorkRecognizer.WorkerSupportsCancellation = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblMessage,
            this.tsProcessBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 546);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(994, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tslblMessage
            // 
            this.tslblMessage.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this.tslblMessage.Name = "tslblMessage";
            this.tslblMessage.Size = new System.Drawing.Size(969, 17);
            this.tslblMessage.Spring = true;
            this.tslblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsProcessBar
            // 
            this.tsProcessBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsProcessBar.Name = "tsProcessBar";
            this.tsProcessBar.Size = new System.Drawing.Size(400, 16);
            this.tsProcessBar.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(23, 23);
            // 
            // FrmMainUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(994, 568);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.Name = "FrmMainUI";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "全文识别";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmMainUI_Load);
            this.Shown += new System.EventHandler(this.FrmMainUI_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMainUI_FormClosed);
            this.panelImage.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelImage;
        private System.ComponentModel.BackgroundWorker bgWork;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnOpenFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnSave;
        private System.ComponentModel.BackgroundWorker bgWorkRecognizer;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnPreprocess;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tslblMessage;
        private System.Windows.Forms.ToolStripProgressBar tsProcessBar;
        private RendaLio.Controls.ImageCanvas picImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnExit;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnAppSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnRecognizer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton FrmMainUI_Text_Start_Scan;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    }
}
