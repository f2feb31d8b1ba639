/*
 * Loads the shared configuration into the dialog's controls when the form opens and, on Save,
 * writes the OCR settings and chosen start language back. The start language is kept in two
 * stores, AppConfigDataAccess.AppConfig and LauncherConfig.AppConfig, and Save updates both.
 * Closing sets DialogResult to Cancel, and a successful save sets it to OK.
 */
using System;
using System.Windows.Forms;

namespace TalviNex
{
    public partial class FrmLauncherSetting : Form
    {
        public FrmLauncherSetting()
        {
            InitializeComponent();
        }

        private void FrmLauncherSetting_Load(object sender, EventArgs e)
        {
            //扫描 选项暂时去掉
            tabControl1.TabPages.Remove(FrmAutoAppSetting_tabPage_Scan);
            RendaLio.DAL.AppGlobalVariable.Language.SetPrimaryInterface(this);

            // Runs before the ABBYY setting is read from AppConfig below, so the control shows the
            // stored values.
            RendaLio.DAL.AppConfigDataAccess.Load();

            #region abbyy 设定
            ctrABBYYSetting1.InitLanguageList();
            ctrABBYYSetting1.ABBYYSetting = RendaLio.DAL.AppConfigDataAccess.AppConfig.ABBYYSetting;
            #endregion

            //绑定系统语言
            System.Collections.Generic.IList<RendaLio.DATA.TextValueEntity> list = new System.Collections.Generic.List<RendaLio.DATA.TextValueEntity>();
            for (int i = 0; i < RendaLio.DATA.AppConfigEntity.AllSystemLanguages.Length; i++)
            {
                string value = RendaLio.DATA.AppConfigEntity.AllSystemLanguages[i];
                // NativeName gives the language in its own script, e.g. "de-DE" becomes "Deutsch
                // (Deutschland)"; a name that is not a known culture throws here.
                string text = new System.Globalization.CultureInfo(value).NativeName;
                list.Add(new RendaLio.DATA.TextValueEntity() { Value = value, Text = text });
            }

            cmbSystemLanguage.DataSource = list;

            cmbSystemLanguage.DisplayMember = "Text";
            cmbSystemLanguage.ValueMember = "Value";
            // Set after DisplayMember and ValueMember so the stored language is matched against
            // each item's Value; the initial choice comes from LauncherConfig, not
            // AppConfigDataAccess.
            cmbSystemLanguage.SelectedValue = LauncherConfig.AppConfig.StartLanguage;

            // With a single language, or none, there is nothing to choose.
            if (cmbSystemLanguage.Items.Count <= 1)
            {
                cmbSystemLanguage.Enabled = false;
            }

            // The checkbox is hidden, but its value is still loaded here and written back on save.
            FrmLauncherSetting_cckShowDayHelper.Checked = LauncherConfig.AppConfig.ShowDayHelper;

            this.BringToFront();
            this.Focus();
            this.Activate();
        }

        private void Frm_BtnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void Frm_BtnSave_Click(object sender, EventArgs e)
        {
            // The settings change only when the OCR language check passes. Otherwise the dialog
            // stays open and the app config keeps its values.
            bool hasSetLanguage = RendaLio.Controls.CtrABBYYSetting.CheckLanguage(ctrABBYYSetting1.ABBYYSetting.SelectedLanguages);
            if (hasSetLanguage)
            {
                RendaLio.DAL.AppConfigDataAccess.AppConfig.ABBYYSetting = ctrABBYYSetting1.ABBYYSetting;
                // With no selected item (the stored language is not offered) the language stays.
                if (cmbSystemLanguage.SelectedValue != null)
                    RendaLio.DAL.AppConfigDataAccess.AppConfig.StartLanguage = cmbSystemLanguage.SelectedValue.ToString();
                RendaLio.DAL.AppConfigDataAccess.Save();

                // Only LauncherConfig stores this flag.
                LauncherConfig.AppConfig.ShowDayHelper = FrmLauncherSetting_cckShowDayHelper.Checked;
                if (cmbSystemLanguage.SelectedValue != null)
                    LauncherConfig.AppConfig.StartLanguage = cmbSystemLanguage.SelectedValue.ToString();
                LauncherConfig.Save();

                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
