/*
 * Edits the start language and the picture-direct scan settings in a modal dialog. Load lists
 * every language in AppConfigEntity.AllSystemLanguages by its native name and shows the stored
 * values. Save writes them back to AppConfigDataAccess.AppConfig, calls AppConfigDataAccess.Save,
 * then drives AppGlobalVariable.UsbScan and LeftRightScan from PicDirectScanSetting. No check runs
 * before saving, and the buttons set DialogResult to OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DAL;
using RendaLio.DATA;
using System.Globalization;

namespace RendaLio.Controls
{
    public partial class FrmPicDirectAppSetting : FrmBase
    {
        public FrmPicDirectAppSetting()
        {
            InitializeComponent();
        }

        private void FrmPicDirectAppSetting_Load(object sender, EventArgs e)
        {
            IList<TextValueEntity> systemLanguages = new List<TextValueEntity>();
            for (int index = 0; index < AppConfigEntity.AllSystemLanguages.Length; index++)
            {
                string language = AppConfigEntity.AllSystemLanguages[index];
                string languageNativeName = new CultureInfo(language).NativeName;
                TextValueEntity systemLanguage = new TextValueEntity();
                systemLanguage.Value = language; systemLanguage.Text = languageNativeName;
                systemLanguages.Add(systemLanguage);
            }
            this.cmbSystemLanguage.DataSource = systemLanguages;
            this.cmbSystemLanguage.DisplayMember = "Text"; this.cmbSystemLanguage.ValueMember = "Value";
            this.cmbSystemLanguage.SelectedValue = AppConfigDataAccess.AppConfig.StartLanguage;
            // A single entry, or none, leaves nothing to choose, so the list is greyed out.
            if (this.cmbSystemLanguage.Items.Count <= 1) this.cmbSystemLanguage.Enabled = false;

            this.ctrScanSetting1.ScanSetting = AppConfigDataAccess.AppConfig.PicDirectScanSetting;
        }

        private void Frm_BtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Frm_BtnSave_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when nothing is selected, for example when StartLanguage
            // matched no entry; the language then stays.
            if (this.cmbSystemLanguage.SelectedValue != null)
                AppConfigDataAccess.AppConfig.StartLanguage = this.cmbSystemLanguage.SelectedValue.ToString();
            AppConfigDataAccess.AppConfig.PicDirectScanSetting = this.ctrScanSetting1.ScanSetting;
            AppConfigDataAccess.Save();

            // The values are read back from the saved settings. ScanColor 1 sends COLOR and any
            // other value sends GRAY, while ScanDpi 1 sends LOW and any other value sends HIGH.
            // For example, ScanColor 1, ScanDpi 2 and ScanDirection 2 send COLOR, then HIGH, and
            // set LeftRightScan to false.
            AppGlobalVariable.UsbScan.RunCommand(AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanColor == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            AppGlobalVariable.UsbScan.RunCommand(AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanDpi == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            AppGlobalVariable.LeftRightScan = AppConfigDataAccess.AppConfig.PicDirectScanSetting.ScanDirection == 1;

            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
