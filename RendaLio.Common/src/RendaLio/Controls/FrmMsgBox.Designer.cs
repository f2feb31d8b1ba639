namespace RendaLio.Controls
{
    partial class FrmMsgBox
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMsgBox));
            this.Frm_BtnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Frm_BtnOK
            // 
            this.Frm_BtnOK.AutoSize = true;
            this.Frm_BtnOK.Location = new System.Drawing.Point(145, 91);
            this.Frm_BtnOK.Name = "Frm_BtnOK";
            this.Frm_BtnOK.Size = new System.Drawing.Size(82, 29);
            this.Frm_BtnOK.TabIndex = 3;
            this.Frm_BtnOK.Tag = "1";
            this.Frm_BtnOK.Text = "OK";
            this.Frm_BtnOK.UseVisualStyleBackColor = true;
            this.Frm_BtnOK.Click += new System.EventHandler(this.Frm_BtnOK_Click);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 88);
            this.label1.TabIndex = 4;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMsgBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(376, 122);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Frm_BtnOK);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMsgBox";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 60);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmMsgBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button Frm_BtnOK;
        private System.Windows.Forms.Label label1;
    }
}
