using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Recurring invoice list: every template of SerieRechnungenSelectOverview. A double click opens
    /// the template in SerieRechnung.
    /// </summary>
    public class SerieRechnungenListe : Liste
    {
        public SerieRechnungenListe()
            : base("Serienrechnungen")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SerieRechnungenSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            SerieRechnung neu = new SerieRechnung(Id(zeile), 0);
            neu.Show(DockPanel);
        }
    }
}
