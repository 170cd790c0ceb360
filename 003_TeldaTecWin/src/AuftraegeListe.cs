using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order list: the orders of AuftraegeSelectOverview that the filter selects (empty for all).
    /// A double click opens the order.
    /// </summary>
    public class AuftraegeListe : Liste
    {
        private string filter;

        public AuftraegeListe(int art, string filter)
            : base("Auftragsliste")
        {
            this.filter = filter;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AuftraegeSelectOverview(filter);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Auftrag neu = new Auftrag(Id(zeile), 0, 0);
            neu.Show(DockPanel);
        }
    }
}
