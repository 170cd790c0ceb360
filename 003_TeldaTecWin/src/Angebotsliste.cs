using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Offer list: every offer of AngeboteSelectOverview. A double click opens the offer.
    /// </summary>
    public class Angebotsliste : Liste
    {
        public Angebotsliste(int art)
            : base("Angebotsliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AngeboteSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Angebot neu = new Angebot(Id(zeile), 0);
            neu.Show(DockPanel);
        }
    }
}
