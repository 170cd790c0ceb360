using System.Windows.Forms;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Kontenliste der Bankbelege: Enter geht wie Tab zur nächsten Zelle, die gewählte Zeile
    /// bleibt für die KeyUp-Auswertung stehen.
    /// </summary>
    class Mykontogridfibukonto : EnterDataGridView
    {
        /// <summary>
        /// A chosen account goes into the line as its number: Mono's combo box cell hands on the shown
        /// text when the edit ends, which the number column refuses.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            ComboBox konto = EditingControl as ComboBox;
            if (konto != null && konto.SelectedValue != null && (e.Context & DataGridViewDataErrorContexts.Commit) != 0)
            {
                Rows[e.RowIndex].Cells[e.ColumnIndex].Value = konto.SelectedValue;
                return;
            }
            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }
    }
}
