namespace RendaLio.MainForms
{
    partial class FrmCardExport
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
            this.FrmCardExport_gboxFormat = new System.Windows.Forms.GroupBox();
            this.FrmCardExport_rbtnvCard = new System.Windows.Forms.RadioButton();
            this.FrmCardExport_rbtnText = new System.Windows.Forms.RadioButton();
            this.Frm_BtnOK = new System.Windows.Forms.Button();
            this.Frm_BtnCancel = new System.Windows.Forms.Button();
            this.FrmCardExport_gboxFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // FrmCardExport_gboxFormat
            // 
            this.FrmCardExport_gboxFormat.Controls.Add(this.FrmCardExport_rbtnvCard);
            this.FrmCardExport_gboxFormat.Controls.Add(this.FrmCardExport_rbtnText);
            this.FrmCardExport_gboxFormat.Location = new System.Drawing.Point(12, 12);
            this.FrmCardExport_gboxFormat.Name = "FrmCardExport_gboxFormat";
            this.FrmCardExport_gboxFormat.Size = new System.Drawing.Size(270, 80);
            this.FrmCardExport_gboxFormat.TabIndex = 0;
            this.FrmCardExport_gboxFormat.TabStop = false;
            this.FrmCardExport_gboxFormat.Text = "导出格式";
            // 
            // FrmCardExport_rbtnvCard
            // 
            this.FrmCardExport_rbtnvCard.AutoSize = true;
            this.FrmCardExport_rbtnvCard.Checked = true;
            this.FrmCardExport_rbtnvCard.Location = new System.Drawing.Point(16, 22);
            this.FrmCardExport_rbtnvCard.Name = "FrmCardExport_rbtnvCard";
            this.FrmCardExport_rbtnvCard.TabIndex = 0;
            this.FrmCardExport_rbtnvCard.TabStop = true;
            this.FrmCardExport_rbtnvCard.Text = "vCard (*.vcf)";
            // 
            // FrmCardExport_rbtnText
            // 
            this.FrmCardExport_rbtnText.AutoSize = true;
            this.FrmCardExport_rbtnText.Location = new System.Drawing.Point(16, 48);
            this.FrmCardExport_rbtnText.Name = "FrmCardExport_rbtnText";
            this.FrmCardExport_rbtnText.TabIndex = 1;
            this.FrmCardExport_rbtnText.Text = "文本和名片图片";
            // 
            // Frm_BtnOK
            // 
            this.Frm_BtnOK.Location = new System.Drawing.Point(126, 104);
            this.Frm_BtnOK.Name = "Frm_BtnOK";
            this.Frm_BtnOK.Size = new System.Drawing.Size(75, 25);
            this.Frm_BtnOK.TabIndex = 1;
            this.Frm_BtnOK.Text = "确定";
            this.Frm_BtnOK.Click += new System.EventHandler(this.Frm_BtnOK_Click);
            // 
            // Frm_BtnCancel
            // 
            this.Frm_BtnCancel.Location = new System.Drawing.Point(207, 104);
            this.Frm_BtnCancel.Name = "Frm_BtnCancel";
            this.Frm_BtnCancel.Size = new System.Drawing.Size(75, 25);
            this.Frm_BtnCancel.TabIndex = 2;
            this.Frm_BtnCancel.Text = "取消";
            this.Frm_BtnCancel.Click += new System.EventHandler(this.Frm_BtnCancel_Click);
            // 
            // FrmCardExport
            // 
            this.AcceptButton = this.Frm_BtnOK;
            this.CancelButton = this.Frm_BtnCancel;
            this.ClientSize = new System.Drawing.Size(294, 141);
            this.Controls.Add(this.FrmCardExport_gboxFormat);
            this.Controls.Add(this.Frm_BtnOK);
            this.Controls.Add(this.Frm_BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCardExport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出名片";
            this.FrmCardExport_gboxFormat.ResumeLayout(false);
            this.FrmCardExport_gboxFormat.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox FrmCardExport_gboxFormat;
        private System.Windows.Forms.RadioButton FrmCardExport_rbtnvCard;
        private System.Windows.Forms.RadioButton FrmCardExport_rbtnText;
        private System.Windows.Forms.Button Frm_BtnOK;
        private System.Windows.Forms.Button Frm_BtnCancel;
    }
}
