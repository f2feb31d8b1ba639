/*
 * Shows a message in a modal dialog set to TopMost: each Show overload puts the text in the label
 * and blocks in ShowDialog until the OK button closes the form.
 */
using System;
using System.Windows.Forms;
using RendaLio.DATA;
using RendaLio.DAL;

namespace RendaLio.Controls
{
    public partial class FrmMsgBox : FrmBase
    {
        public FrmMsgBox()
        {
            InitializeComponent();
        }

        public void Show(string text)
        {
            this.TopMost = true;
            this.label1.Text = text;
            this.ShowDialog();
        }

        /// <summary>
        /// Works like Show(text), except that the owner goes to ShowDialog, so the dialog is modal
        /// to that window.
        /// </summary>
        public void Show(IWin32Window owner, string text)
        {
            this.TopMost = true;
            this.label1.Text = text;
            this.ShowDialog(owner);
        }

        private void FrmMsgBox_Load(object sender, EventArgs e)
        {
            
        }

        private void Frm_BtnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
