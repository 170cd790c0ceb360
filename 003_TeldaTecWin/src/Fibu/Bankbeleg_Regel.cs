using System.Data;
using System.Windows.Forms;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Booking rule for one bank statement line: shows the line's values; the bank window opens
    /// the line again after OK. Editing of rules is not part of the program yet.
    /// </summary>
    public class Bankbeleg_Regel : OkDialog
    {
        private ListBox lstWerte;

        public Bankbeleg_Regel(DataRow row)
        {
            InitializeComponent();
            foreach (DataColumn col in row.Table.Columns)
                lstWerte.Items.Add(col.ColumnName + ": " + row[col]);
        }

        private void InitializeComponent()
        {
            this.lstWerte = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            this.lstWerte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWerte.Name = "lstWerte";
            Fenster("Bankbeleg_Regel", "Buchungsregel", 400, 350, null, true, this.lstWerte);
            this.ResumeLayout(false);
        }
    }
}
