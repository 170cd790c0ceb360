/*
 * Redirects Enter among columns 5 and 6 and, under Mono, raises UserDeletingRow before Delete
 * removes the selected rows. Enter in column 5 moves to column 6 of the same row, and Enter in any
 * other column jumps to column 5 of the last row. The field r records, within one key press,
 * whether the cell was being edited, and a tab or a repeated move then follows.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace TeldaTec.Win
{
    class MyDataGridView : EnterDataGridView
    {
        /// <summary>
        /// Set only while handling one Enter press and reset to false before each return.
        /// </summary>
        bool r = false;
        string h = "";

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // With no current cell, Enter is swallowed and nothing moves.
                if (this.CurrentCell == null) return true;
                if (this.CurrentCell.ColumnIndex == 6)
                {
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

                    if (r) SendKeys.Send("{tab}");

                    r = false;
                    return true;
                    
                } 
                else
                {
                    if (this.CurrentCell.IsInEditMode) r = true;

                    // Rows.Count - 1 picks the last row, whatever row the cell was in.
                    this.CurrentCell = this.Rows[this.Rows.Count -1].Cells[5];
                    
                    if (r) SendKeys.Send("{tab}");

                    r = false;
                    return true;
                }
            }
            else return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Mono deletes the marked rows on Delete without raising UserDeletingRow, by which the time
        /// sheet deletes its bookings; there it is raised first, and a cancel keeps the rows.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && Type.GetType("Mono.Runtime") != null && AllowUserToDeleteRows && !IsCurrentCellInEditMode)
                foreach (DataGridViewRow zeile in SelectedRows)
                {
                    DataGridViewRowCancelEventArgs frage = new DataGridViewRowCancelEventArgs(zeile);
                    // The new-row line is not asked about; a cancel returns true at once, so base
                    // deletes nothing and later rows are not asked.
                    if (!zeile.IsNewRow) OnUserDeletingRow(frage);
                    if (frage.Cancel) return true;
                }
            return base.ProcessDataGridViewKey(e);
        }

        public MyDataGridView() : base()
        {
        }
    }
}
