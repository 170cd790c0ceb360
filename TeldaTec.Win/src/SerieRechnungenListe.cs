using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Recurring invoice list: every template of SerieRechnungenSelectOverview. A double click opens
    /// the template in SerieRechnung, "Neu" a new one (the list is read again when its window closes),
    /// "Löschen" deletes the selected one.
    /// </summary>
    public class SerieRechnungenListe : Liste
    {
        public SerieRechnungenListe()
            : base("Serienrechnungen")
        {
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SerieRechnungenSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Oeffnen(new SerieRechnung(Id(zeile), 0));
        }

        protected override void Neu()
        {
            Oeffnen(new SerieRechnung(-1, 0));
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.SerieRechnungenDeleteById(Id(zeile), LastUpdate(zeile));
        }

        private void Oeffnen(SerieRechnung fenster)
        {
            fenster.FormClosed += delegate { if (!IsDisposed) AktualSuche(); };
            fenster.Show(DockPanel);
        }
    }
}
