using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note list: the notes of LieferscheinSelectOverview that the filter selects
    /// (empty for all). A double click opens the note unless a user locked it; "Neu" opens a new note,
    /// "Kopieren" opens a numbered copy, "Löschen" deletes the note with its positions. The editor shows what
    /// it saves in the list's row.
    /// </summary>
    public class Lieferscheinliste : Liste
    {
        private string filter;

        public Lieferscheinliste(int art, string filter)
            : base("Lieferscheinliste")
        {
            this.filter = filter;
            Befehle(true, true, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.LieferscheinSelectOverview(filter);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Lieferscheingesperrt(Id(zeile)) == 11)
                MessageBox.Show("Lieferschein von Anwender gesperrt!");
            else
                new Lieferschein(Id(zeile), 0).Zeigen(DockPanel, ((DataRowView)zeile.DataBoundItem).Row, false);
        }

        protected override void Neu()
        {
            new Lieferschein(-1, 0).Zeigen(DockPanel, NeueZeile(), false);
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            new Lieferschein(DBAccess.LieferscheinKopie(Id(zeile), 0), 0).Zeigen(DockPanel, null, true);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.LieferscheinDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
