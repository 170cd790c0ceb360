using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Offer list: every offer of AngeboteSelectOverview. A double click opens the offer unless a user locked it;
    /// "Neu" opens a new offer, "Kopieren" opens a numbered copy, "Löschen" deletes the offer with its positions.
    /// The editor shows what it saves in the list's row.
    /// </summary>
    public class Angebotsliste : Liste
    {
        public Angebotsliste(int art)
            : base("Angebotsliste")
        {
            Befehle(true, true, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AngeboteSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Angebotgesperrt(Id(zeile)) == 11)
                MessageBox.Show("Angebot von Anwender gesperrt!");
            else
                new Angebot(Id(zeile), 0).Zeigen(DockPanel, ((DataRowView)zeile.DataBoundItem).Row, false);
        }

        protected override void Neu()
        {
            new Angebot(-1, 0).Zeigen(DockPanel, NeueZeile(), false);
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            new Angebot(DBAccess.AngebotKopie(Id(zeile), 0), 0).Zeigen(DockPanel, null, true);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.AngeboteDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
