using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Purchase list: the documents of LieferungenSelectOverview of the kind this list was opened with
    /// (Lieferungen.Art 1 price requests, 2 orders). A double click opens it in
    /// Lieferung with the kind this list was opened with (1 price requests, 2 orders and
    /// deliveries), which picks Lieferung's column layout. "Löschen" deletes the selected price request
    /// (LieferungenDeleteById) or order (BestellungDeleteById).
    /// </summary>
    public class Einkaufliste : Liste
    {
        private int art;

        public Einkaufliste(int u, int art)
            : base("Einkaufliste")
        {
            this.art = art;
            Befehle(false, false, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.LieferungenSelectOverview(" where Lieferungen.Art = " + art);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Lieferung neu = new Lieferung(Id(zeile), 0, art);
            // Lieferung closes with OK after a save, so only then is the list read again.
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            if (art == 1)
                return DBAccess.LieferungenDeleteById(Id(zeile), LastUpdate(zeile));
            else
                return DBAccess.BestellungDeleteById(Id(zeile));
        }
    }
}
