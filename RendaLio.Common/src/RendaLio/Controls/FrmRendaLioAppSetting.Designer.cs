namespace RendaLio.Controls
{
    partial class FrmRendaLioAppSetting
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRendaLioAppSetting));
            this.Frm_BtnClose = new System.Windows.Forms.Button();
            this.Frm_BtnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.FrmAutoAppSetting_tabPage_General = new System.Windows.Forms.TabPage();
            this.FrmAutoAppSetting_lblSystemLanugage = new System.Windows.Forms.Label();
            this.cmbSystemLanguage = new System.Windows.Forms.ComboBox();
            this.FrmAppSetting_tabPage_Scan = new System.Windows.Forms.TabPage();
            this.ctrScanSetting1 = new RendaLio.Controls.CtrScanSetting();
            this.tabControl1.SuspendLayout();
            this.FrmAutoAppSetting_tabPage_General.SuspendLayout();
            this.FrmAppSetting_tabPage_Scan.SuspendLayout();
            this.SuspendLayout();
            // 
            // Frm_BtnClose
            // 
            this.Frm_BtnClose.AutoSize = true;
            this.Frm_BtnClose.Location = new System.Drawing.Point(246, 278);
            this.Frm_BtnClose.Name = "Frm_BtnClose";
            this.Frm_BtnClose.Size = new System.Drawing.Size(54, 41);
            this.Frm_BtnClose.TabIndex = 5;
            this.Frm_BtnClose.Text = "关闭";
            this.Frm_BtnClose.UseVisualStyleBackColor = true;
            this.Frm_BtnClose.Click += new System.EventHandler(this.Frm_BtnClose_Click);
            // 
            // Frm_BtnSave
            // 
            this.Frm_BtnSave.AutoSize = true;
            this.Frm_BtnSave.Location = new System.Drawing.Point(170, 278);
            this.Frm_BtnSave.Name = "Frm_BtnSave";
            this.Frm_BtnSave.Size = new System.Drawing.Size(54, 41);
            this.Frm_BtnSave.TabIndex = 3;
            this.Frm_BtnSave.Tag = "1";
            this.Frm_BtnSave.Text = "保存";
            this.Frm_BtnSave.UseVisualStyleBackColor = true;
            this.Frm_BtnSave.Click += new System.EventHandler(this.Frm_BtnSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.FrmAutoAppSetting_tabPage_General);
            this.tabControl1.Controls.Add(this.FrmAppSetting_tabPage_Scan);
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(318, 272);
            this.tabControl1.TabIndex = 6;
            // 
            // FrmAutoAppSetting_tabPage_General
            // 
            this.FrmAutoAppSetting_tabPage_General.BackColor = System.Drawing.SystemColors.Control;
            this.FrmAutoAppSetting_tabPage_General.Controls.Add(this.FrmAutoAppSetting_lblSystemLanugage);
            this.FrmAutoAppSetting_tabPage_General.Controls.Add(this.cmbSystemLanguage);
            this.FrmAutoAppSetting_tabPage_General.Location = new System.Drawing.Point(4, 22);
            this.FrmAutoAppSetting_tabPage_General.Name = "FrmAutoAppSetting_tabPage_General";
            this.FrmAutoAppSetting_tabPage_General.Padding = new System.Windows.Forms.Padding(3);
            this.FrmAutoAppSetting_tabPage_General.Size = new System.Drawing.Size(310, 246);
            this.FrmAutoAppSetting_tabPage_General.TabIndex = 2;
            this.FrmAutoAppSetting_tabPage_General.Text = "一般";
            // 
            // FrmAutoAppSetting_lblSystemLanugage
            // 
            this.FrmAutoAppSetting_lblSystemLanugage.Location = new System.Drawing.Point(16, 23);
            this.FrmAutoAppSetting_lblSystemLanugage.Name = "FrmAutoAppSetting_lblSystemLanugage";
            this.FrmAutoAppSetting_lblSystemLanugage.Size = new System.Drawing.Size(119, 21);
            this.FrmAutoAppSetting_lblSystemLanugage.TabIndex = 5;
            this.FrmAutoAppSetting_lblSystemLanugage.Text = "系统语言";
            this.FrmAutoAppSetting_lblSystemLanugage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSystemLanguage
            // 
            this.cmbSystemLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSystemLanguage.FormattingEnabled = true;
            this.cmbSystemLanguage.Location = new System.Drawing.Point(143, 23);
            this.cmbSystemLanguage.Name = "cmbSystemLanguage";
            this.cmbSystemLanguage.Size = new System.Drawing.Size(150, 21);
            this.cmbSystemLanguage.TabIndex = 4;
            // 
            // FrmAppSetting_tabPage_Scan
            // 
            this.FrmAppSetting_tabPage_Scan.BackColor = System.Drawing.Color.Transparent;
            this.FrmAppSetting_tabPage_Scan.Controls.Add(this.ctrScanSetting1);
            this.FrmAppSetting_tabPage_Scan.Location = new System.Drawing.Point(4, 22);
            this.FrmAppSetting_tabPage_Scan.Name = "FrmAppSetting_tabPage_Scan";
            this.FrmAppSetting_tabPage_Scan.Padding = new System.Windows.Forms.Padding(3);
            this.FrmAppSetting_tabPage_Scan.Size = new System.Drawing.Size(310, 246);
            this.FrmAppSetting_tabPage_Scan.TabIndex = 1;
            this.FrmAppSetting_tabPage_Scan.Text = "扫描";
            this.FrmAppSetting_tabPage_Scan.UseVisualStyleBackColor = true;
            // 
            // ctrScanSetting1
            // 
            this.ctrScanSetting1.BackColor = System.Drawing.SystemColors.Control;
            this.ctrScanSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrScanSetting1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrScanSetting1.Location = new System.Drawing.Point(3, 3);
            this.ctrScanSetting1.Name = "ctrScanSetting1";
            this.ctrScanSetting1.ScanSetting = new RendaLio.DATA.ScanSettingEntity() {
                ScanColor=1,
                ScanDirection=1,
                ScanDpi=1
            };
            this.ctrScanSetting1.Size = new System.Drawing.Size(304, 240);
            this.ctrScanSetting1.TabIndex = 0;
            // 
            // FrmRendaLioAppSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(318, 324);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Frm_BtnClose);
            this.Controls.Add(this.Frm_BtnSave);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmRendaLioAppSetting";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 60);
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.FrmRendaLioAppSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.FrmAutoAppSetting_tabPage_General.ResumeLayout(false);
            this.FrmAppSetting_tabPage_Scan.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Frm_BtnClose;
        private System.Windows.Forms.Button Frm_BtnSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage FrmAppSetting_tabPage_Scan;
        private CtrScanSetting ctrScanSetting1;
        private System.Windows.Forms.Label FrmAutoAppSetting_lblSystemLanugage;
        private System.Windows.Forms.ComboBox cmbSystemLanguage;
        private System.Windows.Forms.TabPage FrmAutoAppSetting_tabPage_General;

    }
}
