/*
 * Modal dialog that asks for an export format: the caller shows it, checks for DialogResult.OK,
 * and then reads IsExportvCard, which is true unless the text option was picked, since vCard
 * starts checked.
 */
using System;
using System.Windows.Forms;
using RendaLio.Controls;

namespace RendaLio.MainForms
{
    /// <summary>
    /// 名片导出格式选择：vCard（.vcf）或文本（每张名片一个文件夹，含图片）。
    /// </summary>
    public partial class FrmCardExport : FrmBase
    {
        public FrmCardExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否导出为vCard，否时导出为文本。
        /// </summary>
        public bool IsExportvCard
        {
            get { return this.FrmCardExport_rbtnvCard.Checked; }
        }

        private void Frm_BtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Frm_BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
