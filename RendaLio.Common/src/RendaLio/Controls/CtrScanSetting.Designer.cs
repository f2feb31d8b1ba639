namespace RendaLio.Controls
{
    partial class CtrScanSetting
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.CtrScanSetting_gboxLeftRight = new System.Windows.Forms.GroupBox();
            this.CtrScanSetting_rbtnTopBottomScan = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_rbtnLeftRightScan = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_gbox_Dpi = new System.Windows.Forms.GroupBox();
            this.CtrScanSetting_rbtnLowDpi = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_rbtnHighDpi = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_gbox_Color = new System.Windows.Forms.GroupBox();
            this.CtrScanSetting_rbtnColor = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_rbtnGray = new System.Windows.Forms.RadioButton();
            this.CtrScanSetting_gboxLeftRight.SuspendLayout();
            this.CtrScanSetting_gbox_Dpi.SuspendLayout();
            this.CtrScanSetting_gbox_Color.SuspendLayout();
            this.SuspendLayout();
            // 
            // CtrScanSetting_gboxLeftRight
            // 
            this.CtrScanSetting_gboxLeftRight.Controls.Add(this.CtrScanSetting_rbtnTopBottomScan);
            this.CtrScanSetting_gboxLeftRight.Controls.Add(this.CtrScanSetting_rbtnLeftRightScan);
            this.CtrScanSetting_gboxLeftRight.Location = new System.Drawing.Point(26, 84);
            this.CtrScanSetting_gboxLeftRight.Name = "CtrScanSetting_gboxLeftRight";
            this.CtrScanSetting_gboxLeftRight.Size = new System.Drawing.Size(234, 60);
            this.CtrScanSetting_gboxLeftRight.TabIndex = 2;
            this.CtrScanSetting_gboxLeftRight.TabStop = false;
            this.CtrScanSetting_gboxLeftRight.Text = "方向";
            // 
            // CtrScanSetting_rbtnTopBottomScan
            // 
            this.CtrScanSetting_rbtnTopBottomScan.AutoSize = true;
            this.CtrScanSetting_rbtnTopBottomScan.Location = new System.Drawing.Point(137, 24);
            this.CtrScanSetting_rbtnTopBottomScan.Name = "CtrScanSetting_rbtnTopBottomScan";
            this.CtrScanSetting_rbtnTopBottomScan.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnTopBottomScan.TabIndex = 1;
            this.CtrScanSetting_rbtnTopBottomScan.TabStop = true;
            this.CtrScanSetting_rbtnTopBottomScan.Text = "纵向";
            this.CtrScanSetting_rbtnTopBottomScan.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting_rbtnLeftRightScan
            // 
            this.CtrScanSetting_rbtnLeftRightScan.AutoSize = true;
            this.CtrScanSetting_rbtnLeftRightScan.Location = new System.Drawing.Point(16, 24);
            this.CtrScanSetting_rbtnLeftRightScan.Name = "CtrScanSetting_rbtnLeftRightScan";
            this.CtrScanSetting_rbtnLeftRightScan.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnLeftRightScan.TabIndex = 0;
            this.CtrScanSetting_rbtnLeftRightScan.TabStop = true;
            this.CtrScanSetting_rbtnLeftRightScan.Text = "横向";
            this.CtrScanSetting_rbtnLeftRightScan.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting_gbox_Dpi
            // 
            this.CtrScanSetting_gbox_Dpi.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CtrScanSetting_gbox_Dpi.Controls.Add(this.CtrScanSetting_rbtnLowDpi);
            this.CtrScanSetting_gbox_Dpi.Controls.Add(this.CtrScanSetting_rbtnHighDpi);
            this.CtrScanSetting_gbox_Dpi.Enabled = false;
            this.CtrScanSetting_gbox_Dpi.Location = new System.Drawing.Point(26, 176);
            this.CtrScanSetting_gbox_Dpi.Name = "CtrScanSetting_gbox_Dpi";
            this.CtrScanSetting_gbox_Dpi.Size = new System.Drawing.Size(234, 60);
            this.CtrScanSetting_gbox_Dpi.TabIndex = 1;
            this.CtrScanSetting_gbox_Dpi.TabStop = false;
            this.CtrScanSetting_gbox_Dpi.Text = "质量";
            this.CtrScanSetting_gbox_Dpi.Visible = false;
            // 
            // CtrScanSetting_rbtnLowDpi
            // 
            this.CtrScanSetting_rbtnLowDpi.AutoSize = true;
            this.CtrScanSetting_rbtnLowDpi.Location = new System.Drawing.Point(137, 25);
            this.CtrScanSetting_rbtnLowDpi.Name = "CtrScanSetting_rbtnLowDpi";
            this.CtrScanSetting_rbtnLowDpi.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnLowDpi.TabIndex = 1;
            this.CtrScanSetting_rbtnLowDpi.TabStop = true;
            this.CtrScanSetting_rbtnLowDpi.Text = "一般";
            this.CtrScanSetting_rbtnLowDpi.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting_rbtnHighDpi
            // 
            this.CtrScanSetting_rbtnHighDpi.AutoSize = true;
            this.CtrScanSetting_rbtnHighDpi.Location = new System.Drawing.Point(52, 25);
            this.CtrScanSetting_rbtnHighDpi.Name = "CtrScanSetting_rbtnHighDpi";
            this.CtrScanSetting_rbtnHighDpi.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnHighDpi.TabIndex = 0;
            this.CtrScanSetting_rbtnHighDpi.TabStop = true;
            this.CtrScanSetting_rbtnHighDpi.Text = "清晰";
            this.CtrScanSetting_rbtnHighDpi.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting_gbox_Color
            // 
            this.CtrScanSetting_gbox_Color.Controls.Add(this.CtrScanSetting_rbtnColor);
            this.CtrScanSetting_gbox_Color.Controls.Add(this.CtrScanSetting_rbtnGray);
            this.CtrScanSetting_gbox_Color.Location = new System.Drawing.Point(26, 18);
            this.CtrScanSetting_gbox_Color.Name = "CtrScanSetting_gbox_Color";
            this.CtrScanSetting_gbox_Color.Size = new System.Drawing.Size(234, 60);
            this.CtrScanSetting_gbox_Color.TabIndex = 0;
            this.CtrScanSetting_gbox_Color.TabStop = false;
            this.CtrScanSetting_gbox_Color.Text = "颜色";
            // 
            // CtrScanSetting_rbtnColor
            // 
            this.CtrScanSetting_rbtnColor.AutoSize = true;
            this.CtrScanSetting_rbtnColor.Location = new System.Drawing.Point(137, 25);
            this.CtrScanSetting_rbtnColor.Name = "CtrScanSetting_rbtnColor";
            this.CtrScanSetting_rbtnColor.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnColor.TabIndex = 1;
            this.CtrScanSetting_rbtnColor.TabStop = true;
            this.CtrScanSetting_rbtnColor.Text = "彩色";
            this.CtrScanSetting_rbtnColor.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting_rbtnGray
            // 
            this.CtrScanSetting_rbtnGray.AutoSize = true;
            this.CtrScanSetting_rbtnGray.Location = new System.Drawing.Point(16, 25);
            this.CtrScanSetting_rbtnGray.Name = "CtrScanSetting_rbtnGray";
            this.CtrScanSetting_rbtnGray.Size = new System.Drawing.Size(49, 17);
            this.CtrScanSetting_rbtnGray.TabIndex = 0;
            this.CtrScanSetting_rbtnGray.TabStop = true;
            this.CtrScanSetting_rbtnGray.Text = "黑白";
            this.CtrScanSetting_rbtnGray.UseVisualStyleBackColor = true;
            // 
            // CtrScanSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.CtrScanSetting_gboxLeftRight);
            this.Controls.Add(this.CtrScanSetting_gbox_Dpi);
            this.Controls.Add(this.CtrScanSetting_gbox_Color);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtrScanSetting";
            this.Size = new System.Drawing.Size(286, 167);
            this.Load += new System.EventHandler(this.CtrScanSetting_Load);
            this.CtrScanSetting_gboxLeftRight.ResumeLayout(false);
            this.CtrScanSetting_gboxLeftRight.PerformLayout();
            this.CtrScanSetting_gbox_Dpi.ResumeLayout(false);
            this.CtrScanSetting_gbox_Dpi.PerformLayout();
            this.CtrScanSetting_gbox_Color.ResumeLayout(false);
            this.CtrScanSetting_gbox_Color.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox CtrScanSetting_gboxLeftRight;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnTopBottomScan;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnLeftRightScan;
        private System.Windows.Forms.GroupBox CtrScanSetting_gbox_Dpi;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnLowDpi;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnHighDpi;
        private System.Windows.Forms.GroupBox CtrScanSetting_gbox_Color;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnColor;
        private System.Windows.Forms.RadioButton CtrScanSetting_rbtnGray;
    }
}
