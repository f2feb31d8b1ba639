using System;
using RendaLio.DAL;
using WeifenLuo.WinFormsUI.Docking;

namespace RendaLio.Controls
{
    /// <summary>
    /// Base for the program's dockable documents (FrmCardList): a DockContent that, like FrmBase,
    /// applies the current interface language to itself on Load.
    /// </summary>
    public class FrmDockContentBase : DockContent
    {
        public FrmDockContentBase()
            : base()
        {
            this.Load += new EventHandler(FrmDockContentBase_Load);
        }

        private void FrmDockContentBase_Load(object sender, EventArgs e)
        {
            if (AppGlobalVariable.Language != null)
            {
                AppGlobalVariable.Language.SetPrimaryInterface(this);
            }
        }
    }
}
