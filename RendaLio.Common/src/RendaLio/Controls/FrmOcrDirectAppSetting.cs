/*
 * Edits the start language, the ABBYY settings and the OCR-direct scan settings in a modal dialog.
 * Load lists the languages from AppConfigEntity.AllSystemLanguages and copies the stored values
 * from AppConfigDataAccess.AppConfig into the controls. Save checks the ABBYY languages, writes
 * the control values back to AppConfig and calls AppConfigDataAccess.Save. It then sends the
 * matching colour and resolution commands to AppGlobalVariable.UsbScan and sets LeftRightScan.
 * Each button sets DialogResult for the caller.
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
    public partial class FrmOcrDirectAppSetting : FrmBase
    {
        public FrmOcrDirectAppSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// isShow is passed straight to ShowColorOption on the scan settings control.
        /// </summary>
        public FrmOcrDirectAppSetting(bool isShow)
            : this()
        {
            // This runs after this() has called InitializeComponent, so ctrScanSetting1 already
            // exists here.
            this.ctrScanSetting1.ShowColorOption(isShow);
        }

        private void FrmOcrDirectAppSetting_Load(object sender, EventArgs e)
        {
            IList<TextValueEntity> systemLanguages = new List<TextValueEntity>();
            // Each entry shows the language's native name and holds its code as the value; a code
            // that CultureInfo does not know throws here and ends the load.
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
            // With one language or none there is nothing to choose, so the list is disabled.
            if (this.cmbSystemLanguage.Items.Count <= 1) this.cmbSystemLanguage.Enabled = false;  

            this.ctrABBYYSetting1.InitLanguageList();
            this.ctrABBYYSetting1.ABBYYSetting = AppConfigDataAccess.AppConfig.ABBYYSetting;
            this.ctrScanSetting1.ScanSetting = AppConfigDataAccess.AppConfig.OcrDirectScanSetting;
        }

        private void Frm_BtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void Frm_BtnSave_Click(object sender, EventArgs e)
        {
            // A failed check leaves AppConfig as it was and the dialog open.
            if (!CtrABBYYSetting.CheckLanguage(this.ctrABBYYSetting1.ABBYYSetting.SelectedLanguages)) return;
            // With no selected item (the stored language is not offered) the language stays.
            if (this.cmbSystemLanguage.SelectedValue != null)
                AppConfigDataAccess.AppConfig.StartLanguage = this.cmbSystemLanguage.SelectedValue.ToString();
            AppConfigDataAccess.AppConfig.ABBYYSetting = this.ctrABBYYSetting1.ABBYYSetting;
            AppConfigDataAccess.AppConfig.OcrDirectScanSetting = this.ctrScanSetting1.ScanSetting;
            AppConfigDataAccess.Save();

            // The commands are sent only after Save and use the stored values. ScanColor 1 sends
            // the colour command and any other value sends grey; ScanDpi 1 sends low and any other
            // value sends high. For example, ScanColor 2 and ScanDpi 1 send GRAY, then LOW.
            AppGlobalVariable.UsbScan.RunCommand(AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanColor == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_COLOR : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_GRAY);
            AppGlobalVariable.UsbScan.RunCommand(AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanDpi == 1 ? MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_LOW : MSDC_VENDOR_COMMAND_ENUM.MSDC_VENDOR_COMMAND_HIGH);
            AppGlobalVariable.LeftRightScan = AppConfigDataAccess.AppConfig.OcrDirectScanSetting.ScanDirection == 1;

            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
