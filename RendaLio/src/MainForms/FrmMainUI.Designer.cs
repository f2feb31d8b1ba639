namespace RendaLio.MainForms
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panelMain = new System.Windows.Forms.Panel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.FrmMainUI_menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuScanCard = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuOpenImage = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuModifyCard = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuDeleteCard = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.FrmMainUI_tsbtnScanCard = new System.Windows.Forms.ToolStripButton();
            this.FrmMainUI_tsbtnOpenImage = new System.Windows.Forms.ToolStripButton();
            this.FrmMainUI_tsbtnExportCardInfo = new System.Windows.Forms.ToolStripButton();
            this.FrmMainUI_tsbtnModifyCard = new System.Windows.Forms.ToolStripButton();
            this.FrmMainUI_tsbtnDeleteCard = new System.Windows.Forms.ToolStripButton();
            this.FrmMainUI_tsbtnSetting = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_menuFile,
            this.FrmMainUI_menuEdit,
            this.FrmMainUI_menuTools});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // FrmMainUI_menuFile
            // 
            this.FrmMainUI_menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_menuScanCard,
            this.FrmMainUI_menuOpenImage,
            this.exportToolStripMenuItem,
            this.toolStripSeparator1,
            this.FrmMainUI_menuExit});
            this.FrmMainUI_menuFile.Name = "FrmMainUI_menuFile";
            this.FrmMainUI_menuFile.Text = "文件";
            // 
            // FrmMainUI_menuScanCard
            // 
            this.FrmMainUI_menuScanCard.Name = "FrmMainUI_menuScanCard";
            this.FrmMainUI_menuScanCard.Text = "扫描名片";
            this.FrmMainUI_menuScanCard.Click += new System.EventHandler(this.ScanCard_Click);
            // 
            // FrmMainUI_menuOpenImage
            // 
            this.FrmMainUI_menuOpenImage.Name = "FrmMainUI_menuOpenImage";
            this.FrmMainUI_menuOpenImage.Text = "打开名片图片";
            this.FrmMainUI_menuOpenImage.Click += new System.EventHandler(this.OpenImage_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Enabled = false;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "导出名片";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.ExportCardInfo_Click);
            // 
            // FrmMainUI_menuExit
            // 
            this.FrmMainUI_menuExit.Name = "FrmMainUI_menuExit";
            this.FrmMainUI_menuExit.Text = "退出";
            this.FrmMainUI_menuExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // FrmMainUI_menuEdit
            // 
            this.FrmMainUI_menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_menuModifyCard,
            this.FrmMainUI_menuDeleteCard});
            this.FrmMainUI_menuEdit.Name = "FrmMainUI_menuEdit";
            this.FrmMainUI_menuEdit.Text = "编辑";
            // 
            // FrmMainUI_menuModifyCard
            // 
            this.FrmMainUI_menuModifyCard.Name = "FrmMainUI_menuModifyCard";
            this.FrmMainUI_menuModifyCard.Text = "修改名片";
            this.FrmMainUI_menuModifyCard.Click += new System.EventHandler(this.ModifyCard_Click);
            // 
            // FrmMainUI_menuDeleteCard
            // 
            this.FrmMainUI_menuDeleteCard.Name = "FrmMainUI_menuDeleteCard";
            this.FrmMainUI_menuDeleteCard.Text = "删除名片";
            this.FrmMainUI_menuDeleteCard.Click += new System.EventHandler(this.DeleteCard_Click);
            // 
            // FrmMainUI_menuTools
            // 
            this.FrmMainUI_menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_menuSetting});
            this.FrmMainUI_menuTools.Name = "FrmMainUI_menuTools";
            this.FrmMainUI_menuTools.Text = "工具";
            // 
            // FrmMainUI_menuSetting
            // 
            this.FrmMainUI_menuSetting.Name = "FrmMainUI_menuSetting";
            this.FrmMainUI_menuSetting.Text = "系统设置";
            this.FrmMainUI_menuSetting.Click += new System.EventHandler(this.Setting_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FrmMainUI_tsbtnScanCard,
            this.FrmMainUI_tsbtnOpenImage,
            this.FrmMainUI_tsbtnExportCardInfo,
            this.FrmMainUI_tsbtnModifyCard,
            this.FrmMainUI_tsbtnDeleteCard,
            this.FrmMainUI_tsbtnSetting});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // FrmMainUI_tsbtnScanCard
            // 
            this.FrmMainUI_tsbtnScanCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnScanCard.Name = "FrmMainUI_tsbtnScanCard";
            this.FrmMainUI_tsbtnScanCard.Text = "扫描名片";
            this.FrmMainUI_tsbtnScanCard.Click += new System.EventHandler(this.ScanCard_Click);
            // 
            // FrmMainUI_tsbtnOpenImage
            // 
            this.FrmMainUI_tsbtnOpenImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnOpenImage.Name = "FrmMainUI_tsbtnOpenImage";
            this.FrmMainUI_tsbtnOpenImage.Text = "打开图片";
            this.FrmMainUI_tsbtnOpenImage.Click += new System.EventHandler(this.OpenImage_Click);
            // 
            // FrmMainUI_tsbtnExportCardInfo
            // 
            this.FrmMainUI_tsbtnExportCardInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnExportCardInfo.Enabled = false;
            this.FrmMainUI_tsbtnExportCardInfo.Name = "FrmMainUI_tsbtnExportCardInfo";
            this.FrmMainUI_tsbtnExportCardInfo.Text = "导出名片";
            this.FrmMainUI_tsbtnExportCardInfo.Click += new System.EventHandler(this.ExportCardInfo_Click);
            // 
            // FrmMainUI_tsbtnModifyCard
            // 
            this.FrmMainUI_tsbtnModifyCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnModifyCard.Name = "FrmMainUI_tsbtnModifyCard";
            this.FrmMainUI_tsbtnModifyCard.Text = "修改名片";
            this.FrmMainUI_tsbtnModifyCard.Click += new System.EventHandler(this.ModifyCard_Click);
            // 
            // FrmMainUI_tsbtnDeleteCard
            // 
            this.FrmMainUI_tsbtnDeleteCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnDeleteCard.Name = "FrmMainUI_tsbtnDeleteCard";
            this.FrmMainUI_tsbtnDeleteCard.Text = "删除名片";
            this.FrmMainUI_tsbtnDeleteCard.Click += new System.EventHandler(this.DeleteCard_Click);
            // 
            // FrmMainUI_tsbtnSetting
            // 
            this.FrmMainUI_tsbtnSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.FrmMainUI_tsbtnSetting.Name = "FrmMainUI_tsbtnSetting";
            this.FrmMainUI_tsbtnSetting.Text = "系统设置";
            this.FrmMainUI_tsbtnSetting.Click += new System.EventHandler(this.Setting_Click);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 49);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(984, 612);
            this.panelMain.TabIndex = 2;
            // 
            // FrmMainUI
            // 
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmMainUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "名片管理";
            this.Load += new System.EventHandler(this.FrmMainUI_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainUI_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuFile;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuScanCard;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuOpenImage;
        internal System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuExit;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuEdit;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuModifyCard;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuDeleteCard;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuTools;
        private System.Windows.Forms.ToolStripMenuItem FrmMainUI_menuSetting;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnScanCard;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnOpenImage;
        internal System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnExportCardInfo;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnModifyCard;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnDeleteCard;
        private System.Windows.Forms.ToolStripButton FrmMainUI_tsbtnSetting;
    }
}
