/*
 * Settings dialog that fills a language list and the scan-setting control from
 * AppConfigDataAccess.AppConfig on load. On save it writes both back and persists them, then sends
 * the colour and resolution choices to the USB scanner and updates the global direction flag.
 * Close leaves the stored configuration untouched and returns Cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using RendaLio.DATA;
using RendaLio.DAL;

namespace RendaLio.Controls
{
    public partial class FrmRendaLioAppSetting : FrmBase
    {
        public FrmRendaLioAppSetting()
        {
            InitializeComponent();
        }

        private void FrmRendaLioAppSetting_Load(object sender, EventArgs e)
        {
            IList<TextValueEntity> list = new List<TextValueEntity>();
            // Each configured culture name becomes an item whose Value is the name and whose Text
            // is its native name; new CultureInfo throws for a name the runtime does not know.
            for (int i = 0; i < AppConfigEntity.AllSystemLanguages.Length; i++)
            {
                string languageValue = AppConfigEntity.AllSystemLanguages[i];
                //如果需要本地化，代码改这一步就行了，只要传入Text属性
                CultureInfo cultureinfo = new CultureInfo(languageValue);
                string languageText = cultureinfo.NativeName;

                TextValueEntity item = new TextValueEntity();
                item.Value = languageValue;
                item.Text = languageText;
                list.Add(item);
            }
            this.cmbSystemLanguage.DataSource = list;
            // DisplayMember and ValueMember are set before SelectedValue, since SelectedValue is
            // matched against each item's Value.
            this.cmbSystemLanguage.DisplayMember = "Text";
            this.cmbSystemLanguage.ValueMember = "Value";
            this.cmbSystemLanguage.SelectedValue = AppConfigDataAccess.AppConfig.StartLanguage;
            // With one language or none there is nothing to choose, so the list is disabled.
            if (cmbSystemLanguage.Items.Count <= 1)
                cmbSystemLanguage.Enabled = false;

            
            this.InitData();
        }


        private void InitData()
        {
            // Replaces the all-1 defaults the designer gave the control with the stored settings.
            this.ctrScanSetting1.ScanSetting = AppConfigDataAccess.AppConfig.RendaLioScanSetting;
        }

        private void Frm_BtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Frm_BtnSave_Click(object sender, EventArgs e)
        {
            // With no selected item (the stored language is not offered) the language stays.
            if (this.cmbSystemLanguage.SelectedValue != null)
                AppConfigDataAccess.AppConfig.StartLanguage = this.cmbSystemLanguage.SelectedValue.ToString();
            // The control returns a new entity, so the stored setting is replaced rather than
            // edited. Save runs before the scanner commands, which read the values just stored.
            AppConfigDataAccess.AppConfig.RendaLioScanSetting = this.ctrScanSetting1.ScanSetting;

            AppConfigDataAccess.Save();

            if (AppConfigDataAccess.AppConfig.RendaLioScanSetting.ScanColor == 1)
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR);
            else
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);

            if (AppConfigDataAccess.AppConfig.RendaLioScanSetting.ScanDpi == 1)
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            else
                AppGlobalVariable.UsbScan.RunCommand(MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW);

            AppGlobalVariable.LeftRightScan = AppConfigDataAccess.AppConfig.RendaLioScanSetting.ScanDirection == 1;

            this.DialogResult = DialogResult.OK;

            this.Close();
        }
    }
}
