namespace TalviNex
{
    partial class FrmLauncherSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            RendaLio.DATA.ScanSettingEntity scanSettingEntity1 = new RendaLio.DATA.ScanSettingEntity();
            RendaLio.DATA.ABBYYSettingEntity abbyySettingEntity1 = new RendaLio.DATA.ABBYYSettingEntity();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLauncherSetting));
            this.Frm_BtnClose = new System.Windows.Forms.Button();
            this.Frm_BtnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.FrmAutoAppSetting_tabPage_General = new System.Windows.Forms.TabPage();
            this.FrmLauncherSetting_cckShowDayHelper = new System.Windows.Forms.CheckBox();
            this.FrmAutoAppSetting_lblSystemLanugage = new System.Windows.Forms.Label();
            this.cmbSystemLanguage = new System.Windows.Forms.ComboBox();
            this.FrmAutoAppSetting_tabPage_Scan = new System.Windows.Forms.TabPage();
            this.ctrScanSetting1 = new RendaLio.Controls.CtrScanSetting();
            this.FrmAutoAppSetting_tabPage_ABBYY = new System.Windows.Forms.TabPage();
            this.ctrABBYYSetting1 = new RendaLio.Controls.CtrABBYYSetting();
            this.tabControl1.SuspendLayout();
            this.FrmAutoAppSetting_tabPage_General.SuspendLayout();
            this.FrmAutoAppSetting_tabPage_Scan.SuspendLayout();
            this.FrmAutoAppSetting_tabPage_ABBYY.SuspendLayout();
            this.SuspendLayout();
            // 
            // Frm_BtnClose
            // 
            this.Frm_BtnClose.AutoSize = true;
            this.Frm_BtnClose.Location = new System.Drawing.Point(242, 279);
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
            this.Frm_BtnSave.Location = new System.Drawing.Point(167, 279);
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
            this.tabControl1.Controls.Add(this.FrmAutoAppSetting_tabPage_Scan);
            this.tabControl1.Controls.Add(this.FrmAutoAppSetting_tabPage_ABBYY);
            this.tabControl1.Location = new System.Drawing.Point(0, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(318, 272);
            this.tabControl1.TabIndex = 6;
            // 
            // FrmAutoAppSetting_tabPage_General
            // 
            this.FrmAutoAppSetting_tabPage_General.BackColor = System.Drawing.SystemColors.Control;
            this.FrmAutoAppSetting_tabPage_General.Controls.Add(this.FrmLauncherSetting_cckShowDayHelper);
            this.FrmAutoAppSetting_tabPage_General.Controls.Add(this.FrmAutoAppSetting_lblSystemLanugage);
            this.FrmAutoAppSetting_tabPage_General.Controls.Add(this.cmbSystemLanguage);
            this.FrmAutoAppSetting_tabPage_General.Location = new System.Drawing.Point(4, 22);
            this.FrmAutoAppSetting_tabPage_General.Name = "FrmAutoAppSetting_tabPage_General";
            this.FrmAutoAppSetting_tabPage_General.Padding = new System.Windows.Forms.Padding(3);
            this.FrmAutoAppSetting_tabPage_General.Size = new System.Drawing.Size(310, 246);
            this.FrmAutoAppSetting_tabPage_General.TabIndex = 0;
            this.FrmAutoAppSetting_tabPage_General.Text = "一般";
            // 
            // FrmLauncherSetting_cckShowDayHelper
            // 
            this.FrmLauncherSetting_cckShowDayHelper.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FrmLauncherSetting_cckShowDayHelper.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FrmLauncherSetting_cckShowDayHelper.Location = new System.Drawing.Point(18, 77);
            this.FrmLauncherSetting_cckShowDayHelper.Name = "FrmLauncherSetting_cckShowDayHelper";
            this.FrmLauncherSetting_cckShowDayHelper.Padding = new System.Windows.Forms.Padding(5);
            this.FrmLauncherSetting_cckShowDayHelper.Size = new System.Drawing.Size(274, 78);
            this.FrmLauncherSetting_cckShowDayHelper.TabIndex = 2;
            this.FrmLauncherSetting_cckShowDayHelper.Text = "启动时显示扫描说明";
            this.FrmLauncherSetting_cckShowDayHelper.UseVisualStyleBackColor = true;
            this.FrmLauncherSetting_cckShowDayHelper.Visible = false;
            // 
            // FrmAutoAppSetting_lblSystemLanugage
            // 
            this.FrmAutoAppSetting_lblSystemLanugage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FrmAutoAppSetting_lblSystemLanugage.Location = new System.Drawing.Point(17, 37);
            this.FrmAutoAppSetting_lblSystemLanugage.Name = "FrmAutoAppSetting_lblSystemLanugage";
            this.FrmAutoAppSetting_lblSystemLanugage.Size = new System.Drawing.Size(119, 21);
            this.FrmAutoAppSetting_lblSystemLanugage.TabIndex = 1;
            this.FrmAutoAppSetting_lblSystemLanugage.Text = "系统语言";
            this.FrmAutoAppSetting_lblSystemLanugage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSystemLanguage
            // 
            this.cmbSystemLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSystemLanguage.FormattingEnabled = true;
            this.cmbSystemLanguage.Location = new System.Drawing.Point(142, 38);
            this.cmbSystemLanguage.Name = "cmbSystemLanguage";
            this.cmbSystemLanguage.Size = new System.Drawing.Size(150, 21);
            this.cmbSystemLanguage.TabIndex = 0;
            // 
            // FrmAutoAppSetting_tabPage_Scan
            // 
            this.FrmAutoAppSetting_tabPage_Scan.BackColor = System.Drawing.SystemColors.Control;
            this.FrmAutoAppSetting_tabPage_Scan.Controls.Add(this.ctrScanSetting1);
            this.FrmAutoAppSetting_tabPage_Scan.Location = new System.Drawing.Point(4, 22);
            this.FrmAutoAppSetting_tabPage_Scan.Name = "FrmAutoAppSetting_tabPage_Scan";
            this.FrmAutoAppSetting_tabPage_Scan.Padding = new System.Windows.Forms.Padding(3);
            this.FrmAutoAppSetting_tabPage_Scan.Size = new System.Drawing.Size(310, 246);
            this.FrmAutoAppSetting_tabPage_Scan.TabIndex = 1;
            this.FrmAutoAppSetting_tabPage_Scan.Text = "扫描";
            // 
            // ctrScanSetting1
            // 
            this.ctrScanSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrScanSetting1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrScanSetting1.Location = new System.Drawing.Point(3, 3);
            this.ctrScanSetting1.Name = "ctrScanSetting1";
            scanSettingEntity1.ScanColor = 1;
            scanSettingEntity1.ScanDirection = 1;
            scanSettingEntity1.ScanDpi = 1;
            this.ctrScanSetting1.ScanSetting = scanSettingEntity1;
            this.ctrScanSetting1.Size = new System.Drawing.Size(304, 240);
            this.ctrScanSetting1.TabIndex = 0;
            // 
            // FrmAutoAppSetting_tabPage_ABBYY
            // 
            this.FrmAutoAppSetting_tabPage_ABBYY.BackColor = System.Drawing.SystemColors.Control;
            this.FrmAutoAppSetting_tabPage_ABBYY.Controls.Add(this.ctrABBYYSetting1);
            this.FrmAutoAppSetting_tabPage_ABBYY.Location = new System.Drawing.Point(4, 22);
            this.FrmAutoAppSetting_tabPage_ABBYY.Name = "FrmAutoAppSetting_tabPage_ABBYY";
            this.FrmAutoAppSetting_tabPage_ABBYY.Padding = new System.Windows.Forms.Padding(3);
            this.FrmAutoAppSetting_tabPage_ABBYY.Size = new System.Drawing.Size(310, 246);
            this.FrmAutoAppSetting_tabPage_ABBYY.TabIndex = 2;
            this.FrmAutoAppSetting_tabPage_ABBYY.Text = "ABBYY OCR";
            // 
            // ctrABBYYSetting1
            // 
            this.ctrABBYYSetting1.ABBYYSetting = abbyySettingEntity1;
            this.ctrABBYYSetting1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrABBYYSetting1.Location = new System.Drawing.Point(16, 9);
            this.ctrABBYYSetting1.Name = "ctrABBYYSetting1";
            this.ctrABBYYSetting1.Size = new System.Drawing.Size(278, 229);
            this.ctrABBYYSetting1.TabIndex = 7;
            // 
            // FrmLauncherSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(318, 324);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.Frm_BtnClose);
            this.Controls.Add(this.Frm_BtnSave);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLauncherSetting";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 60);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.Load += new System.EventHandler(this.FrmLauncherSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.FrmAutoAppSetting_tabPage_General.ResumeLayout(false);
            this.FrmAutoAppSetting_tabPage_Scan.ResumeLayout(false);
            this.FrmAutoAppSetting_tabPage_ABBYY.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button Frm_BtnClose;
        private System.Windows.Forms.Button Frm_BtnSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage FrmAutoAppSetting_tabPage_General;
        private System.Windows.Forms.TabPage FrmAutoAppSetting_tabPage_Scan;
        private RendaLio.Controls.CtrScanSetting ctrScanSetting1;
        private System.Windows.Forms.TabPage FrmAutoAppSetting_tabPage_ABBYY;
        private RendaLio.Controls.CtrABBYYSetting ctrABBYYSetting1;
        private System.Windows.Forms.Label FrmAutoAppSetting_lblSystemLanugage;
        private System.Windows.Forms.ComboBox cmbSystemLanguage;
        private System.Windows.Forms.CheckBox FrmLauncherSetting_cckShowDayHelper;
    }
}
