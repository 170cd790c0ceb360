using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note list: the notes of LieferscheinSelectOverview that the filter selects
    /// (empty for all). A double click opens the note.
    /// </summary>
    public class Lieferscheinliste : Liste
    {
        private string filter;

        public Lieferscheinliste(int art, string filter)
            : base("Lieferscheinliste")
        {
            this.filter = filter;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.LieferscheinSelectOverview(filter);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Lieferschein neu = new Lieferschein(Id(zeile), 0);
            neu.Show(DockPanel);
        }
    }
}
