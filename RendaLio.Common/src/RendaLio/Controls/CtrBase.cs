/*
 * Base user control with auto-scaling turned off and an 8.25-point Tahoma font. It hooks an empty
 * Load handler and disposes its designer component container along with itself.
 */
using System;
using System.Windows.Forms;

namespace RendaLio.Controls
{
    public class CtrBase : UserControl
    {
        public CtrBase()
            : base()
        {
            InitializeComponent();

            this.Load += new EventHandler(CtrBase_Load);
        }

        private void CtrBase_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "UserControlBase";
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components = null;
    }
}
