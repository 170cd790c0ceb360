using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order list: the orders of AuftraegeSelectOverview that the filter selects (empty for all).
    /// A double click opens the order unless a user locked it; "Neu" opens a new order, "Kopieren" opens a
    /// numbered copy, "Löschen" deletes the order with its positions. The editor shows what it saves in the
    /// list's row.
    /// </summary>
    public class AuftraegeListe : Liste
    {
        private string filter;

        public AuftraegeListe(int art, string filter)
            : base("Auftragsliste")
        {
            this.filter = filter;
            Befehle(true, true, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AuftraegeSelectOverview(filter);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Auftraggesperrt(Id(zeile)) == 11)
                MessageBox.Show("Auftrag von Anwender gesperrt!");
            else
                new Auftrag(Id(zeile), 0, 0).Zeigen(DockPanel, ((DataRowView)zeile.DataBoundItem).Row, false);
        }

        protected override void Neu()
        {
            new Auftrag(-1, 0, 0).Zeigen(DockPanel, NeueZeile(), false);
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            new Auftrag(DBAccess.AuftraegeKopie(Id(zeile), 0), 0, 0).Zeigen(DockPanel, null, true);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.AuftraegeDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
