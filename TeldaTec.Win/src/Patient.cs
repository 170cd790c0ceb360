using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The patients (animals) of a customer, shown on the "Patienten" tab of Kunde (patient2).
    /// </summary>
    public class Patient : UserControl
    {
        private DataGridView gridDaten;

        public Patient()
        {
            gridDaten = new DataGridView();
            gridDaten.AllowUserToAddRows = false;
            gridDaten.Dock = DockStyle.Fill;
            gridDaten.ReadOnly = true;
            Controls.Add(gridDaten);
        }

        /// <summary>
        /// Lists the patients of the customer kundenId.
        /// </summary>
        public void Open(RvsTyp typ, int art, long kundenId)
        {
            gridDaten.DataSource = DBAccess.PatientSelectById(kundenId);
        }
    }
}
