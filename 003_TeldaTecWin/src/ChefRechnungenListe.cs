using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Management invoice overview: every invoice of RechnungenSelectOverviews. A double click opens
    /// the invoice unless a user has locked it, as in RechnungenListe.
    /// </summary>
    public class ChefRechnungenListe : Liste
    {
        public ChefRechnungenListe(bool chef)
            : base("Chefübersicht")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.RechnungenSelectOverviews("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            // 11 is the lock code of Rechnunggesperrt; any other value opens the invoice.
            if (DBAccess.Rechnunggesperrt(Id(zeile)) == 11)
            {
                MessageBox.Show("Rechnung von Anwender gesperrt!");
            }
            else
            {
                Rechnungen neu = new Rechnungen(Id(zeile), 10);
                neu.Show(DockPanel);
            }
        }
    }
}
