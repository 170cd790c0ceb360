using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// A picker with a search box. Its columns carry the names (and data fields) given, which are
    /// those of the caller's grid, because the caller copies Detail.Cells[name] into its own row by
    /// column name. Shown with ShowDialog a double click or Enter hands the row back through Detail
    /// and closes with OK.
    /// </summary>
    public abstract class Auswahlliste : Suchliste
    {
        private DataGridViewRow detail = null;

        /// <param name="spalten">Column name and data field of each column.</param>
        protected Auswahlliste(string text, string[,] spalten)
            : base(text)
        {
            gridDaten.AutoGenerateColumns = false;
            for (int i = 0; i < spalten.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = spalten[i, 0];
                col.DataPropertyName = spalten[i, 1];
                col.HeaderText = spalten[i, 1];
                gridDaten.Columns.Add(col);
            }
            gridDaten.MultiSelect = false;
        }

        public string SucheText
        {
            get { return tMenueSucheText.Text; }
            set { tMenueSucheText.Text = value; }
        }

        /// <summary>
        /// The row picked with a double click or Enter; null until one is picked.
        /// </summary>
        public DataGridViewRow Detail
        {
            get { return detail; }
        }

        public void SucheStart()
        {
            AktualSuche();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            // Docked from the navigation there is no caller to hand the row to.
            if (Modal)
            {
                detail = zeile;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
