using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Credit note list: every credit note of GutschriftSelectOverview. A double click opens it.
    /// </summary>
    public class GutschriftListe : Liste
    {
        public GutschriftListe(int art)
            : base("Gutschriftliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.GutschriftSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Gutschrift neu = new Gutschrift(Id(zeile), 0);
            neu.Show(DockPanel);
        }
    }
}
