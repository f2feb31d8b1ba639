using System;
using System.Windows.Forms;
using RendaLio.DAL;

namespace RendaLio.Controls
{
    /// <summary>
    /// Base for this library's forms: Tahoma 8.25 font and no auto scaling, like CtrBase; on Load
    /// the current interface language is applied to the form.
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
            : base()
        {
            InitializeComponent();

            this.Load += new EventHandler(FrmBase_Load);
        }

        private void FrmBase_Load(object sender, EventArgs e)
        {
            if (AppGlobalVariable.Language != null)
            {
                AppGlobalVariable.Language.SetPrimaryInterface(this);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "FrmBase";
            this.ResumeLayout(false);
        }
    }
}
