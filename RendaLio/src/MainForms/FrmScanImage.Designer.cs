namespace RendaLio.MainForms
{
    partial class FrmScanImage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScanImage));
            this.panelImage = new System.Windows.Forms.Panel();
            this.picImage = new RendaLio.Controls.ImageCanvas();
            this.bgWork = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.FrmScanImage_tsbtnOpenFile = new System.Windows.Forms.ToolStripButton();
            this.FrmScanImage_tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.FrmScanImage_tsbtnClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmScanImage_tsbtnReScan = new System.Windows.Forms.ToolStripButton();
            this.panelImage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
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
            this.panelImage.Size = new System.Drawing.Size(794, 400);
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
            this.picImage.Size = new System.Drawing.Size(794, 400);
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
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmScanImage_tsbtnSave,
            this.toolStripSeparator2,
            this.FrmScanImage_tsbtnClose,
            this.toolStripSeparator1,
            this.FrmScanImage_tsbtnReScan,
            this.FrmScanImage_tsbtnOpenFile});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(3, 0, 1, 0);
            this.toolStrip1.Size = new System.Drawing.Size(794, 48);
            this.toolStrip1.TabIndex = 19;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // FrmScanImage_tsbtnOpenFile
            // 
            this.FrmScanImage_tsbtnOpenFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FrmScanImage_tsbtnOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmScanImage_tsbtnOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmScanImage_tsbtnOpenFile.Name = "FrmScanImage_tsbtnOpenFile";
            this.FrmScanImage_tsbtnOpenFile.Size = new System.Drawing.Size(59, 45);
            this.FrmScanImage_tsbtnOpenFile.Text = "打开图片";
            this.FrmScanImage_tsbtnOpenFile.Click += new System.EventHandler(this.tsbtnOpenFile_Click);
            // 
            // FrmScanImage_tsbtnSave
            // 
            this.FrmScanImage_tsbtnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FrmScanImage_tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmScanImage_tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmScanImage_tsbtnSave.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.FrmScanImage_tsbtnSave.Name = "FrmScanImage_tsbtnSave";
            this.FrmScanImage_tsbtnSave.Size = new System.Drawing.Size(35, 45);
            this.FrmScanImage_tsbtnSave.Text = "保存";
            this.FrmScanImage_tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // FrmScanImage_tsbtnClose
            // 
            this.FrmScanImage_tsbtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmScanImage_tsbtnClose.Image = ((System.Drawing.Image)(resources.GetObject("FrmScanImage_tsbtnClose.Image")));
            this.FrmScanImage_tsbtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmScanImage_tsbtnClose.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.FrmScanImage_tsbtnClose.Name = "FrmScanImage_tsbtnClose";
            this.FrmScanImage_tsbtnClose.Size = new System.Drawing.Size(35, 45);
            this.FrmScanImage_tsbtnClose.Tag = "1";
            this.FrmScanImage_tsbtnClose.Text = "关闭";
            this.FrmScanImage_tsbtnClose.Click += new System.EventHandler(this.tsbtnClose_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 48);
            // 
            // FrmScanImage_tsbtnReScan
            // 
            this.FrmScanImage_tsbtnReScan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FrmScanImage_tsbtnReScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmScanImage_tsbtnReScan.Enabled = false;
            this.FrmScanImage_tsbtnReScan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FrmScanImage_tsbtnReScan.Name = "FrmScanImage_tsbtnReScan";
            this.FrmScanImage_tsbtnReScan.Size = new System.Drawing.Size(59, 45);
            this.FrmScanImage_tsbtnReScan.Text = "重新扫描";
            this.FrmScanImage_tsbtnReScan.Click += new System.EventHandler(this.FrmScanImage_tsbtnReScan_Click);
            // 
            // FrmScanImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(794, 448);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelImage);
            this.MaximizeBox = true;
            this.Name = "FrmScanImage";
            this.Text = "打开图片";
            this.Load += new System.EventHandler(this.FrmScanImage_Load);
            this.panelImage.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panelImage;
        private System.ComponentModel.BackgroundWorker bgWork;
        private RendaLio.Controls.ImageCanvas picImage;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton FrmScanImage_tsbtnOpenFile;
        private System.Windows.Forms.ToolStripButton FrmScanImage_tsbtnClose;
        private System.Windows.Forms.ToolStripButton FrmScanImage_tsbtnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton FrmScanImage_tsbtnReScan;
    }
}
