using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Adds the text columns of a designer grid that binds with AutoGenerateColumns off:
    /// each entry is "ColumnName=DataField"; the header shows the data field.
    /// </summary>
    internal static class GridSpalten
    {
        public static void Add(DataGridView grid, params string[] spalten)
        {
            foreach (string spalte in spalten)
            {
                string[] teil = spalte.Split('=');
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = teil[0];
                col.DataPropertyName = teil[1];
                col.HeaderText = teil[1];
                grid.Columns.Add(col);
            }
        }
    }
}
