using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;

namespace TeldaTec.Win
{
    class EnterDataGridView : DataGridView
    {
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter acts as Tab, so it moves to the next cell instead of the row below.
            if (keyData == Keys.Return) return ProcessTabKey(Keys.Tab);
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

        /// <summary>
        /// true for a row added to its table that holds nothing but its Id and LastUpdate: under Mono a line entered
        /// and left empty, which is not stored.
        /// </summary>
        public static bool Leer(DataRow row)
        {
            return row.RowState == DataRowState.Added && row.Table.Columns.Cast<DataColumn>()
                .All(c => c.ColumnName == "Id" || c.ColumnName == "LastUpdate" || Convert.ToString(row[c]) == "");
        }

        public EnterDataGridView() : base()
        {

        }
    }
}
