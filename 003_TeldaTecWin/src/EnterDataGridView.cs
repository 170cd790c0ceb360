using System.Windows.Forms;
using System.Security.Permissions;

namespace TeldaTec.Win
{
    class EnterDataGridView : DataGridView
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter acts as Tab, so it moves to the next cell instead of the row below.
            if (keyData == Keys.Return) keyData = Keys.Tab;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public EnterDataGridView() : base()
        {

        }
    }
}
