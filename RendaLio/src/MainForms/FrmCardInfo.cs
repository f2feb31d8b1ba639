/*
 * Edit dialog for one CardEntity: setting Card copies its fourteen text fields into the designer's
 * text boxes by index, OK trims each box and writes it back into that same object, and Cancel
 * leaves the object untouched. The caller must therefore set Card before OK can be pressed, and it
 * reads the edits from the object it passed in rather than from a copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RendaLio.Controls;
using RendaLio.DATA;

namespace RendaLio.MainForms
{
    /// <summary>
    /// 名片信息：显示名片图片和十四项名片字段，用于新建（识别结果）和修改名片。
    /// </summary>
    public partial class FrmCardInfo : FrmBase
    {
        private CardEntity card;

        public FrmCardInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 要编辑的名片。设置时字段填入文本框，确定后文本框的内容写回该对象。
        /// </summary>
        public CardEntity Card
        {
            get { return card; }
            set
            {
                // Card must not be null, because its fields are read at once.
                card = value;
                // The values follow the designer's fieldNames order, so values[5], PostCode, goes
                // into the box labelled ZipCode, and values[7], Position, goes into the Jobs box;
                // both lists must change together.
                string[] values = { card.CName, card.EName, card.Mobile, card.Tel, card.Fax, card.PostCode, card.Department,
                                    card.Position, card.Email, card.Company, card.WebSite, card.Address1, card.Address2, card.Comment };
                for (int i = 0; i < values.Length; i++)
                {
                    this.textBoxes[i].Text = values[i];
                }
            }
        }

        /// <summary>
        /// 名片图片。
        /// </summary>
        public Image CardImage
        {
            get { return this.picCard.Image; }
            set { this.picCard.Image = value; }
        }

        private void Frm_BtnOK_Click(object sender, EventArgs e)
        {
            // The order of the text boxes is the order of fieldNames in the designer file.
            card.CName = this.textBoxes[0].Text.Trim();
            card.EName = this.textBoxes[1].Text.Trim();
            card.Mobile = this.textBoxes[2].Text.Trim();
            card.Tel = this.textBoxes[3].Text.Trim();
            card.Fax = this.textBoxes[4].Text.Trim();
            card.PostCode = this.textBoxes[5].Text.Trim();
            card.Department = this.textBoxes[6].Text.Trim();
            card.Position = this.textBoxes[7].Text.Trim();
            card.Email = this.textBoxes[8].Text.Trim();
            card.Company = this.textBoxes[9].Text.Trim();
            card.WebSite = this.textBoxes[10].Text.Trim();
            card.Address1 = this.textBoxes[11].Text.Trim();
            card.Address2 = this.textBoxes[12].Text.Trim();
            card.Comment = this.textBoxes[13].Text.Trim();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Frm_BtnCancel_Click(object sender, EventArgs e)
        {
            // Only DialogResult changes here; the card keeps the values it had when it was set.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
