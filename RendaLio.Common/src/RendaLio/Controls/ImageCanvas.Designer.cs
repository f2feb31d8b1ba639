namespace RendaLio.Controls
{
    partial class ImageCanvas
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelImage = new System.Windows.Forms.Panel();
            this.picImage = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CtrImageCanvas_openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.CtrImageCanvas_tsbtnResolve = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.CtrImageCanvas_tsbtnRotateLeft = new System.Windows.Forms.ToolStripButton();
            this.CtrImageCanvas_tsbtnRotateRight = new System.Windows.Forms.ToolStripButton();
            this.CtrImageCanvas_toolStripButton_FlitX = new System.Windows.Forms.ToolStripButton();
            this.CtrImageCanvas_toolStripButton_FlitY = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.CtrImageCanvas_cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.panelImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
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
            this.panelImage.Location = new System.Drawing.Point(32, 0);
            this.panelImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(533, 299);
            this.panelImage.TabIndex = 3;
            // 
            // picImage
            // 
            this.picImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picImage.Location = new System.Drawing.Point(0, 0);
            this.picImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(533, 299);
            this.picImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            this.picImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseMove);
            this.picImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseDown);
            this.picImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picImage_Paint);
            this.picImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseUp);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CtrImageCanvas_openToolStripButton,
            this.CtrImageCanvas_tsbtnResolve,
            this.toolStripSeparator1,
            this.CtrImageCanvas_tsbtnRotateLeft,
            this.CtrImageCanvas_tsbtnRotateRight,
            this.CtrImageCanvas_toolStripButton_FlitX,
            this.CtrImageCanvas_toolStripButton_FlitY,
            this.toolStripSeparator2,
            this.CtrImageCanvas_cutToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 10, 1, 0);
            this.toolStrip1.Size = new System.Drawing.Size(32, 299);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // openToolStripButton
            // 

            this.CtrImageCanvas_openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_openToolStripButton.Image = global::RendaLio.Controls.Properties.Resources.btnOpen;
            this.CtrImageCanvas_openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_openToolStripButton.Name = "CtrImageCanvas_openToolStripButton";
            this.CtrImageCanvas_openToolStripButton.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_openToolStripButton.Text = "打开图片";
            this.CtrImageCanvas_openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // tsbtnResolve
            // 
            this.CtrImageCanvas_tsbtnResolve.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_tsbtnResolve.Image = global::RendaLio.Controls.Properties.Resources.cancel;
            this.CtrImageCanvas_tsbtnResolve.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_tsbtnResolve.Name = "CtrImageCanvas_tsbtnResolve";
            this.CtrImageCanvas_tsbtnResolve.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_tsbtnResolve.Text = "恢复";
            this.CtrImageCanvas_tsbtnResolve.Click += new System.EventHandler(this.tsbtnResolve_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(30, 6);
            // 
            // CtrImageCanvas_tsbtnRotateLeft
            // 
            this.CtrImageCanvas_tsbtnRotateLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_tsbtnRotateLeft.Image = global::RendaLio.Controls.Properties.Resources.btnRotate270;
            this.CtrImageCanvas_tsbtnRotateLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_tsbtnRotateLeft.Name = "CtrImageCanvas_tsbtnRotateLeft";
            this.CtrImageCanvas_tsbtnRotateLeft.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_tsbtnRotateLeft.Text = "左旋转";
            this.CtrImageCanvas_tsbtnRotateLeft.Click += new System.EventHandler(this.tsbtnRotateLeft_Click);
            // 
            // CtrImageCanvas_tsbtnRotateRight
            // 
            this.CtrImageCanvas_tsbtnRotateRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_tsbtnRotateRight.Image = global::RendaLio.Controls.Properties.Resources.btnRotate90;
            this.CtrImageCanvas_tsbtnRotateRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_tsbtnRotateRight.Name = "CtrImageCanvas_tsbtnRotateRight";
            this.CtrImageCanvas_tsbtnRotateRight.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_tsbtnRotateRight.Text = "右旋转";
            this.CtrImageCanvas_tsbtnRotateRight.Click += new System.EventHandler(this.tsbtnRotateRight_Click);
            // 
            // toolStripButton_FlitX
            // 
            this.CtrImageCanvas_toolStripButton_FlitX.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_toolStripButton_FlitX.Image = global::RendaLio.Controls.Properties.Resources.FlitX;
            this.CtrImageCanvas_toolStripButton_FlitX.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_toolStripButton_FlitX.Name = "CtrImageCanvas_toolStripButton_FlitX";
            this.CtrImageCanvas_toolStripButton_FlitX.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_toolStripButton_FlitX.Text = "水平方向镜像";
            this.CtrImageCanvas_toolStripButton_FlitX.Click += new System.EventHandler(this.toolStripButton_FlitX_Click);
            // 
            // toolStripButton_FlitY
            // 
            this.CtrImageCanvas_toolStripButton_FlitY.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_toolStripButton_FlitY.Image = global::RendaLio.Controls.Properties.Resources.FlitY;
            this.CtrImageCanvas_toolStripButton_FlitY.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_toolStripButton_FlitY.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
            this.CtrImageCanvas_toolStripButton_FlitY.Name = "CtrImageCanvas_toolStripButton_FlitY";
            this.CtrImageCanvas_toolStripButton_FlitY.Size = new System.Drawing.Size(27, 20);
            this.CtrImageCanvas_toolStripButton_FlitY.Text = "垂直方向镜像";
            this.CtrImageCanvas_toolStripButton_FlitY.Click += new System.EventHandler(this.toolStripButton_FlitY_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(30, 6);
            // 
            // cutToolStripButton
            // 
            this.CtrImageCanvas_cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CtrImageCanvas_cutToolStripButton.Image = global::RendaLio.Controls.Properties.Resources.cutToolStripButton1_Image;
            this.CtrImageCanvas_cutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CtrImageCanvas_cutToolStripButton.Name = "CtrImageCanvas_cutToolStripButton";
            this.CtrImageCanvas_cutToolStripButton.Size = new System.Drawing.Size(30, 20);
            this.CtrImageCanvas_cutToolStripButton.Text = "裁剪";
            this.CtrImageCanvas_cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // ImageCanvas
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ImageCanvas";
            this.Size = new System.Drawing.Size(565, 299);
            this.Load += new System.EventHandler(this.ImageCanvas_Load);
            this.panelImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_tsbtnRotateLeft;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_tsbtnRotateRight;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_openToolStripButton;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_cutToolStripButton;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_tsbtnResolve;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_toolStripButton_FlitX;
        private System.Windows.Forms.ToolStripButton CtrImageCanvas_toolStripButton_FlitY;
    }
}
