namespace RendaLio.MainForms
{
    partial class FrmCardInfo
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

        /// <summary>
        /// 字段标签的名称（语言键 FrmCardInfo_lbl...）和默认文字，与文本框一一对应。
        /// </summary>
        private static readonly string[] fieldNames = { "Name", "EName", "Mobile", "Tel", "Fax", "ZipCode", "Department",
                                                        "Jobs", "Email", "Company", "WebSite", "Address1", "Address2", "Comment" };
        private static readonly string[] fieldTexts = { "姓名", "英文名", "手机", "座机", "传真", "邮编", "部门",
                                                        "职位", "电子邮箱", "公司", "网站", "公司地址", "家庭地址", "备注" };

        private void InitializeComponent()
        {
            this.picCard = new System.Windows.Forms.PictureBox();
            this.Frm_BtnOK = new System.Windows.Forms.Button();
            this.Frm_BtnCancel = new System.Windows.Forms.Button();
            this.labels = new System.Windows.Forms.Label[fieldNames.Length];
            this.textBoxes = new System.Windows.Forms.TextBox[fieldNames.Length];
            ((System.ComponentModel.ISupportInitialize)(this.picCard)).BeginInit();
            this.SuspendLayout();
            // 
            // labels / textBoxes
            // 
            for (int i = 0; i < fieldNames.Length; i++)
            {
                this.labels[i] = new System.Windows.Forms.Label();
                this.labels[i].Location = new System.Drawing.Point(12, 15 + i * 27);
                this.labels[i].Name = "FrmCardInfo_lbl" + fieldNames[i];
                this.labels[i].Size = new System.Drawing.Size(80, 20);
                this.labels[i].Text = fieldTexts[i];
                this.textBoxes[i] = new System.Windows.Forms.TextBox();
                this.textBoxes[i].Location = new System.Drawing.Point(95, 12 + i * 27);
                this.textBoxes[i].Name = "txt" + fieldNames[i];
                this.textBoxes[i].Size = new System.Drawing.Size(260, 21);
                this.textBoxes[i].TabIndex = i;
                this.Controls.Add(this.labels[i]);
                this.Controls.Add(this.textBoxes[i]);
            }
            this.textBoxes[fieldNames.Length - 1].Multiline = true;
            this.textBoxes[fieldNames.Length - 1].ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxes[fieldNames.Length - 1].Size = new System.Drawing.Size(260, 60);
            // 
            // picCard
            // 
            this.picCard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picCard.Location = new System.Drawing.Point(370, 12);
            this.picCard.Name = "picCard";
            this.picCard.Size = new System.Drawing.Size(360, 220);
            this.picCard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picCard.TabStop = false;
            // 
            // Frm_BtnOK
            // 
            this.Frm_BtnOK.Location = new System.Drawing.Point(574, 400);
            this.Frm_BtnOK.Name = "Frm_BtnOK";
            this.Frm_BtnOK.Size = new System.Drawing.Size(75, 25);
            this.Frm_BtnOK.TabIndex = 14;
            this.Frm_BtnOK.Text = "确定";
            this.Frm_BtnOK.Click += new System.EventHandler(this.Frm_BtnOK_Click);
            // 
            // Frm_BtnCancel
            // 
            this.Frm_BtnCancel.Location = new System.Drawing.Point(655, 400);
            this.Frm_BtnCancel.Name = "Frm_BtnCancel";
            this.Frm_BtnCancel.Size = new System.Drawing.Size(75, 25);
            this.Frm_BtnCancel.TabIndex = 15;
            this.Frm_BtnCancel.Text = "取消";
            this.Frm_BtnCancel.Click += new System.EventHandler(this.Frm_BtnCancel_Click);
            // 
            // FrmCardInfo
            // 
            this.CancelButton = this.Frm_BtnCancel;
            this.ClientSize = new System.Drawing.Size(742, 437);
            this.Controls.Add(this.picCard);
            this.Controls.Add(this.Frm_BtnOK);
            this.Controls.Add(this.Frm_BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCardInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "名片信息";
            ((System.ComponentModel.ISupportInitialize)(this.picCard)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label[] labels;
        private System.Windows.Forms.TextBox[] textBoxes;
        private System.Windows.Forms.PictureBox picCard;
        private System.Windows.Forms.Button Frm_BtnOK;
        private System.Windows.Forms.Button Frm_BtnCancel;
    }
}
