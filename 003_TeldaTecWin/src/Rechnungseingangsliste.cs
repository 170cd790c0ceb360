using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Incoming invoice list: every entry of RechnungseingangslisteSelectOverview. A double click opens
    /// the invoice in Rechnungseingang; the list is read again when it closes.
    /// </summary>
    public class Rechnungseingangsliste : Liste
    {
        public Rechnungseingangsliste()
            : base("Rechnungseingangsliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.RechnungseingangslisteSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Rechnungseingang neu = new Rechnungseingang(Id(zeile));
            neu.ShowDialog();
            AktualSuche();
        }
    }
}
