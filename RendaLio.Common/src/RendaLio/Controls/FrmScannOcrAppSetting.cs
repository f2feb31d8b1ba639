/*
 * Settings dialog built on the shared AppConfigDataAccess.AppConfig. On load it fills a
 * system-language combo box with culture native names, then loads the recognition-language
 * control, the scan-setting control and the export radio buttons from that configuration. On save
 * it checks the language combination first, copies the controls back into the same configuration
 * object and sets the export fields. It then saves, sends colour and resolution commands through
 * AppGlobalVariable.UsbScan and sets AppGlobalVariable.LeftRightScan. Close only sets Cancel, so
 * the configuration is touched only by Save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using WeifenLuo.WinFormsUI.Docking;
using RendaLio.DATA;
namespace RendaLio.Controls
{
    /// <summary>
    /// Settings dialog that loads the stored configuration into its controls and, on save, writes
    /// it back and sends matching colour and resolution commands to the scanner.
    /// </summary>
    public class FrmScannOcrAppSetting : FrmBase
    {
        private Button Frm_BtnClose;
        private Button Frm_BtnSave;
        private TabControl tabControl1;
        private TabPage FrmManualAppSetting_tabPage_ABBYY;
        private TabPage FrmManualAppSetting_tabPage_Scan;
        private CtrScanSetting ctrScanSetting1;
        private GroupBox FrmManualAppSetting_gbox_Export;
        private RadioButton FrmManualAppSetting_rbtnExportWord;
        private RadioButton FrmManualAppSetting_rbtnExportText;
        private CtrABBYYSetting ctrABBYYSetting1;
        private RadioButton FrmManualAppSetting_rbtnExportExcel;
        private TabPage FrmAutoAppSetting_tabPage_General;
        private Label FrmAutoAppSetting_lblSystemLanugage;
        /// <summary>
        /// Bound in Load to TextValueEntity items, where Value is a culture name and Text is that
        /// culture's native name.
        /// </summary>
        private ComboBox cmbSystemLanguage;
        private System.ComponentModel.IContainer components = null;

        public FrmScannOcrAppSetting()
        {
            this.InitializeComponent();
        }
        private void FrmScannOcrAppSetting_Load(object sender, EventArgs e)
        {
            IList<TextValueEntity> systemLanguages = new List<TextValueEntity>();
            for (int i = 0; i < AppConfigEntity.AllSystemLanguages.Length; i++)
            {
                string language = AppConfigEntity.AllSystemLanguages[i];
                // Each stored name must be a culture that CultureInfo accepts; otherwise the
                // constructor throws and the rest of Load does not run.
                string nativeName = new System.Globalization.CultureInfo(language).NativeName;
             	TextValueEntity entity=new TextValueEntity();
            	entity.Value=language;
            	entity.Text=nativeName;
            	systemLanguages.Add(entity);
            }

            this.cmbSystemLanguage.DataSource = systemLanguages;
        	this.cmbSystemLanguage.DisplayMember = "Text";
            this.cmbSystemLanguage.ValueMember = "Value";
            // SelectedValue is matched against ValueMember, so it has to be set after ValueMember;
            // a stored language that is not in the list leaves no item selected.
            this.cmbSystemLanguage.SelectedValue = AppConfigDataAccess.AppConfig.StartLanguage;
            // With one language or none there is nothing to choose, so the list is disabled.
            if (this.cmbSystemLanguage.Items.Count <= 1)
                this.cmbSystemLanguage.Enabled = false;

            // The language list must be filled before the setting is assigned, because the setter
            // only checks items that already exist.
            this.ctrABBYYSetting1.InitLanguageList();
            this.ctrABBYYSetting1.ABBYYSetting = AppConfigDataAccess.AppConfig.ABBYYSetting;
            // Replaces the default entity with ScanColor, ScanDirection and ScanDpi of 1 that
            // InitializeComponent assigned.
            this.ctrScanSetting1.ScanSetting = AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting;

            // Word maps to RTF and Excel to XLS; any other stored format, including plain text,
            // selects the Text option.
            if (AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat == FREngine.FileExportFormatEnum.FEF_RTF)
            {
                FrmManualAppSetting_rbtnExportWord.Checked = true;
            }
            else if (AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat == FREngine.FileExportFormatEnum.FEF_XLS)
            {
                FrmManualAppSetting_rbtnExportExcel.Checked = true;
            }
            else
            {
                FrmManualAppSetting_rbtnExportText.Checked = true;
            }    
        }


        /// <summary>
        /// Nothing is copied into AppConfig before Save, so closing here leaves the stored settings
        /// as they were.
        /// </summary>
        private void Frm_BtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Saves the dialog. A rejected language combination returns before anything is changed,
        /// leaving the dialog open.
        /// </summary>
        private void Frm_BtnSave_Click(object sender, EventArgs e)
        {
            //Language Combination validate
            if (!CtrABBYYSetting.CheckLanguage(this.ctrABBYYSetting1.ABBYYSetting.SelectedLanguages))
            {
                // CheckLanguage has already shown its message, and returning here keeps the dialog
                // open with DialogResult unchanged.
                return;
            }

            //System Language; with no selected item (the stored language is not offered) it stays
            if (this.cmbSystemLanguage.SelectedValue != null)
                AppConfigDataAccess.AppConfig.StartLanguage = this.cmbSystemLanguage.SelectedValue.ToString();
            //save ABBYY Setting
            AppConfigDataAccess.AppConfig.ABBYYSetting = this.ctrABBYYSetting1.ABBYYSetting;
            // The getter returns a new entity holding only the checked languages, so export fields
            // are set below on that new object.
            AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting = this.ctrScanSetting1.ScanSetting;

            if (FrmManualAppSetting_rbtnExportWord.Checked)
            {
                // The extension and the file filter are set together with the format so the three
                // stay consistent; Load reads back only ExportFormat to pick the radio button.
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat = FREngine.FileExportFormatEnum.FEF_RTF;
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportExt = ".doc";
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFilter = "|*.doc;";
            }
            else if (FrmManualAppSetting_rbtnExportExcel.Checked)
            {
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat = FREngine.FileExportFormatEnum.FEF_XLS;
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportExt = ".xls";
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFilter = "|*.xls;";
            }
            else
            {
                // The Text option stores FEF_TextUnicodeDefaults, which Load maps back to Text
                // through its final else branch.
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFormat = FREngine.FileExportFormatEnum.FEF_TextUnicodeDefaults;
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportExt = ".txt";
                AppConfigDataAccess.AppConfig.ABBYYSetting.ExportFilter = "|*.txt;";
            }

            // The configuration is saved before the scanner commands are sent.
            AppConfigDataAccess.Save();

            // A ScanColor of 1 selects colour scanning; any other value selects grayscale.
            if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanColor == 1)
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            else
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            // A ScanDpi of 1 selects 200 dpi; any other value selects 300 dpi.
            if (AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanDpi == 1)
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);
            else
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            // Only a ScanDirection of 1 turns on left-right scanning.
            AppGlobalVariable.LeftRightScan = AppConfigDataAccess.AppConfig.ScanAndOcrScanSetting.ScanDirection == 1;
            // OK is set only after the configuration is saved and all the scanner commands have
            // run.
            DialogResult = DialogResult.OK;
            this.Close();
        }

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
        /// The default scan entity (all values 1) and the empty ABBYY entity assigned here are
        /// placeholders that FrmScannOcrAppSetting_Load replaces with the stored configuration.
        /// </summary>
        private void InitializeComponent()
        {
        	RendaLio.DATA.ScanSettingEntity scanSettingEntity1 = new RendaLio.DATA.ScanSettingEntity();
        	RendaLio.DATA.ABBYYSettingEntity aBBYYSettingEntity1 = new RendaLio.DATA.ABBYYSettingEntity();
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScannOcrAppSetting));
        	this.Frm_BtnClose = new System.Windows.Forms.Button();
        	this.Frm_BtnSave = new System.Windows.Forms.Button();
        	this.tabControl1 = new System.Windows.Forms.TabControl();
        	this.FrmAutoAppSetting_tabPage_General = new System.Windows.Forms.TabPage();
        	this.FrmAutoAppSetting_lblSystemLanugage = new System.Windows.Forms.Label();
        	this.cmbSystemLanguage = new System.Windows.Forms.ComboBox();
        	this.FrmManualAppSetting_tabPage_Scan = new System.Windows.Forms.TabPage();
        	this.ctrScanSetting1 = new CtrScanSetting();
        	this.FrmManualAppSetting_tabPage_ABBYY = new System.Windows.Forms.TabPage();
        	this.ctrABBYYSetting1 = new CtrABBYYSetting();
        	this.FrmManualAppSetting_gbox_Export = new System.Windows.Forms.GroupBox();
        	this.FrmManualAppSetting_rbtnExportExcel = new System.Windows.Forms.RadioButton();
        	this.FrmManualAppSetting_rbtnExportWord = new System.Windows.Forms.RadioButton();
        	this.FrmManualAppSetting_rbtnExportText = new System.Windows.Forms.RadioButton();
        	this.tabControl1.SuspendLayout();
        	this.FrmAutoAppSetting_tabPage_General.SuspendLayout();
        	this.FrmManualAppSetting_tabPage_Scan.SuspendLayout();
        	this.FrmManualAppSetting_tabPage_ABBYY.SuspendLayout();
        	this.FrmManualAppSetting_gbox_Export.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// Frm_BtnClose
        	// 
        	this.Frm_BtnClose.AutoSize = true;
        	this.Frm_BtnClose.Location = new System.Drawing.Point(237, 279);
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
        	this.Frm_BtnSave.Location = new System.Drawing.Point(162, 279);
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
        	this.tabControl1.Controls.Add(this.FrmManualAppSetting_tabPage_Scan);
        	this.tabControl1.Controls.Add(this.FrmManualAppSetting_tabPage_ABBYY);
        	this.tabControl1.ItemSize = new System.Drawing.Size(96, 18);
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
        	this.FrmAutoAppSetting_tabPage_General.Size = new System.Drawing.Size(310, 246);
        	this.FrmAutoAppSetting_tabPage_General.TabIndex = 2;
        	this.FrmAutoAppSetting_tabPage_General.Text = "一般";
        	// 
        	// FrmAutoAppSetting_lblSystemLanugage
        	// 
        	this.FrmAutoAppSetting_lblSystemLanugage.Location = new System.Drawing.Point(16, 23);
        	this.FrmAutoAppSetting_lblSystemLanugage.Name = "FrmAutoAppSetting_lblSystemLanugage";
        	this.FrmAutoAppSetting_lblSystemLanugage.Size = new System.Drawing.Size(119, 21);
        	this.FrmAutoAppSetting_lblSystemLanugage.TabIndex = 7;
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
        	this.cmbSystemLanguage.TabIndex = 6;
        	// 
        	// FrmManualAppSetting_tabPage_Scan
        	// 
        	this.FrmManualAppSetting_tabPage_Scan.BackColor = System.Drawing.Color.Transparent;
        	this.FrmManualAppSetting_tabPage_Scan.Controls.Add(this.ctrScanSetting1);
        	this.FrmManualAppSetting_tabPage_Scan.Location = new System.Drawing.Point(4, 22);
        	this.FrmManualAppSetting_tabPage_Scan.Name = "FrmManualAppSetting_tabPage_Scan";
        	this.FrmManualAppSetting_tabPage_Scan.Padding = new System.Windows.Forms.Padding(3);
        	this.FrmManualAppSetting_tabPage_Scan.Size = new System.Drawing.Size(310, 246);
        	this.FrmManualAppSetting_tabPage_Scan.TabIndex = 1;
        	this.FrmManualAppSetting_tabPage_Scan.Text = "扫描";
        	this.FrmManualAppSetting_tabPage_Scan.UseVisualStyleBackColor = true;
        	// 
        	// ctrScanSetting1
        	// 
        	this.ctrScanSetting1.BackColor = System.Drawing.SystemColors.Control;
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
        	// FrmManualAppSetting_tabPage_ABBYY
        	// 
        	this.FrmManualAppSetting_tabPage_ABBYY.BackColor = System.Drawing.SystemColors.Control;
        	this.FrmManualAppSetting_tabPage_ABBYY.Controls.Add(this.ctrABBYYSetting1);
        	this.FrmManualAppSetting_tabPage_ABBYY.Controls.Add(this.FrmManualAppSetting_gbox_Export);
        	this.FrmManualAppSetting_tabPage_ABBYY.Location = new System.Drawing.Point(4, 22);
        	this.FrmManualAppSetting_tabPage_ABBYY.Name = "FrmManualAppSetting_tabPage_ABBYY";
        	this.FrmManualAppSetting_tabPage_ABBYY.Padding = new System.Windows.Forms.Padding(3);
        	this.FrmManualAppSetting_tabPage_ABBYY.Size = new System.Drawing.Size(310, 246);
        	this.FrmManualAppSetting_tabPage_ABBYY.TabIndex = 0;
        	this.FrmManualAppSetting_tabPage_ABBYY.Text = "ABBYY";
        	// 
        	// ctrABBYYSetting1
        	// 
        	this.ctrABBYYSetting1.ABBYYSetting = aBBYYSettingEntity1;
        	this.ctrABBYYSetting1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.ctrABBYYSetting1.Location = new System.Drawing.Point(6, 6);
        	this.ctrABBYYSetting1.Name = "ctrABBYYSetting1";
        	this.ctrABBYYSetting1.Size = new System.Drawing.Size(298, 173);
        	this.ctrABBYYSetting1.TabIndex = 8;
        	// 
        	// FrmManualAppSetting_gbox_Export
        	// 
        	this.FrmManualAppSetting_gbox_Export.Controls.Add(this.FrmManualAppSetting_rbtnExportExcel);
        	this.FrmManualAppSetting_gbox_Export.Controls.Add(this.FrmManualAppSetting_rbtnExportWord);
        	this.FrmManualAppSetting_gbox_Export.Controls.Add(this.FrmManualAppSetting_rbtnExportText);
        	this.FrmManualAppSetting_gbox_Export.Location = new System.Drawing.Point(16, 185);
        	this.FrmManualAppSetting_gbox_Export.Name = "FrmManualAppSetting_gbox_Export";
        	this.FrmManualAppSetting_gbox_Export.Size = new System.Drawing.Size(278, 51);
        	this.FrmManualAppSetting_gbox_Export.TabIndex = 7;
        	this.FrmManualAppSetting_gbox_Export.TabStop = false;
        	this.FrmManualAppSetting_gbox_Export.Text = "保存格式";
        	// 
        	// FrmManualAppSetting_rbtnExportExcel
        	// 
        	this.FrmManualAppSetting_rbtnExportExcel.AutoSize = true;
        	this.FrmManualAppSetting_rbtnExportExcel.Location = new System.Drawing.Point(116, 22);
        	this.FrmManualAppSetting_rbtnExportExcel.Name = "FrmManualAppSetting_rbtnExportExcel";
        	this.FrmManualAppSetting_rbtnExportExcel.Size = new System.Drawing.Size(50, 17);
        	this.FrmManualAppSetting_rbtnExportExcel.TabIndex = 3;
        	this.FrmManualAppSetting_rbtnExportExcel.TabStop = true;
        	this.FrmManualAppSetting_rbtnExportExcel.Text = "Excel";
        	this.FrmManualAppSetting_rbtnExportExcel.UseVisualStyleBackColor = true;
        	// 
        	// FrmManualAppSetting_rbtnExportWord
        	// 
        	this.FrmManualAppSetting_rbtnExportWord.AutoSize = true;
        	this.FrmManualAppSetting_rbtnExportWord.Location = new System.Drawing.Point(41, 22);
        	this.FrmManualAppSetting_rbtnExportWord.Name = "FrmManualAppSetting_rbtnExportWord";
        	this.FrmManualAppSetting_rbtnExportWord.Size = new System.Drawing.Size(51, 17);
        	this.FrmManualAppSetting_rbtnExportWord.TabIndex = 1;
        	this.FrmManualAppSetting_rbtnExportWord.TabStop = true;
        	this.FrmManualAppSetting_rbtnExportWord.Text = "Word";
        	this.FrmManualAppSetting_rbtnExportWord.UseVisualStyleBackColor = true;
        	// 
        	// FrmManualAppSetting_rbtnExportText
        	// 
        	this.FrmManualAppSetting_rbtnExportText.AutoSize = true;
        	this.FrmManualAppSetting_rbtnExportText.Location = new System.Drawing.Point(191, 22);
        	this.FrmManualAppSetting_rbtnExportText.Name = "FrmManualAppSetting_rbtnExportText";
        	this.FrmManualAppSetting_rbtnExportText.Size = new System.Drawing.Size(47, 17);
        	this.FrmManualAppSetting_rbtnExportText.TabIndex = 2;
        	this.FrmManualAppSetting_rbtnExportText.TabStop = true;
        	this.FrmManualAppSetting_rbtnExportText.Text = "Text";
        	this.FrmManualAppSetting_rbtnExportText.UseVisualStyleBackColor = true;
        	// 
        	// FrmScannOcrAppSetting
        	// 
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        	this.ClientSize = new System.Drawing.Size(318, 324);
        	this.Controls.Add(this.tabControl1);
        	this.Controls.Add(this.Frm_BtnClose);
        	this.Controls.Add(this.Frm_BtnSave);
        	this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        	this.Name = "FrmScannOcrAppSetting";
        	this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 60);
        	this.Text = "系统设置";
        	this.Load += new System.EventHandler(this.FrmScannOcrAppSetting_Load);
        	this.tabControl1.ResumeLayout(false);
        	this.FrmAutoAppSetting_tabPage_General.ResumeLayout(false);
        	this.FrmManualAppSetting_tabPage_Scan.ResumeLayout(false);
        	this.FrmManualAppSetting_tabPage_ABBYY.ResumeLayout(false);
        	this.FrmManualAppSetting_gbox_Export.ResumeLayout(false);
        	this.FrmManualAppSetting_gbox_Export.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        #endregion
    }
}
