using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Employee list: every employee of MitarbeiterSelectOverview. A double click opens the employee
    /// in Mitarbeiter.
    /// </summary>
    public class Mitarbeiterliste : Liste
    {
        public Mitarbeiterliste()
            : base("Mitarbeiterliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SelectOverviewmit("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Mitarbeiter neu = new Mitarbeiter(Id(zeile), 0);
            neu.Show(DockPanel);
        }
    }
}
