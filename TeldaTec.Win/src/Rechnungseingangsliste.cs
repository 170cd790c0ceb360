using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Incoming invoice list: every entry of RechnungseingangslisteSelectOverview. A double click opens
    /// the invoice in Rechnungseingang, "Neu" a new one; the list is read again when it closes.
    /// </summary>
    public class Rechnungseingangsliste : Liste
    {
        public Rechnungseingangsliste()
            : base("Rechnungseingangsliste")
        {
            Befehle(true, false, false);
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

        protected override void Neu()
        {
            Rechnungseingang neu = new Rechnungseingang(-1);
            neu.ShowDialog();
            AktualSuche();
        }
    }
}
