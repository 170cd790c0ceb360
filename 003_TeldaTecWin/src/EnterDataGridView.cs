using System;
using System.Data;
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

        /// <summary>
        /// Mono's grid adds a row to the bound table when its new line becomes current, moves on to
        /// the first column and adds a second row, so what is typed lands in a row the table does
        /// not keep. There the new line becomes a row of the table at once and stays current.
        /// </summary>
        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            DataTable tabelle = DataSource as DataTable;
            if (Type.GetType("Mono.Runtime") == null || tabelle == null)
                base.OnUserAddedRow(e);
            else
            {
                int spalte = CurrentCell.ColumnIndex;
                tabelle.Rows.Add(tabelle.NewRow());
                CurrentCell = this[spalte, NewRowIndex - 1];
            }
        }

        public EnterDataGridView() : base()
        {

        }
    }
}
