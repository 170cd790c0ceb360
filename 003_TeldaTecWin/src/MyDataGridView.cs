using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Permissions;

namespace TeldaTec.Win
{
    class MyDataGridView : DataGridView
    {
        bool r = false;
        string h = "";

        /// <summary>
        /// Enter is always consumed here, and only other keys reach the base grid. Columns 5 and 6
        /// are fixed positions, and the moves target the last row.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (this.CurrentCell.ColumnIndex == 6)
                {
                    // r records edit mode before the move, since changing CurrentCell ends the
                    // edit.
                    if (this.CurrentCell.IsInEditMode) r = true;

                    this.CurrentCell = this.Rows[this.Rows.Count - 1].Cells[5];

                    if (r) this.CurrentCell = this.Rows[this.Rows.Count - 1].Cells[5];

                    r = false;
                    
                    
                    return true;
                    
                }
                else if (this.CurrentCell.ColumnIndex == 5)
                {
                    if (this.CurrentCell.IsInEditMode) r = true;

                    this.CurrentCell = this.Rows[this.CurrentCell.RowIndex].Cells[this.CurrentCell.ColumnIndex + 1];

                    // The queued Tab is handled after this method returns, so it moves on from the
                    // new cell.
                    if (r) SendKeys.Send("{tab}");

                    r = false;
                    return true;
                    
                } 
                else
                {
                    if (this.CurrentCell.IsInEditMode) r = true;

                    this.CurrentCell = this.Rows[this.Rows.Count -1].Cells[5];
                    
                    if (r) SendKeys.Send("{tab}");

                    r = false;
                    return true;
                }
            }
            else return base.ProcessCmdKey(ref msg, keyData);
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

        public MyDataGridView() : base()
        {
        }
    }
}
