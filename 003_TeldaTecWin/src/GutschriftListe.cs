using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Credit note list: every credit note of GutschriftSelectOverview. A double click opens it unless a user
    /// locked it; "Neu" opens a new credit note, "Löschen" deletes the credit note with its positions.
    /// </summary>
    public class GutschriftListe : Liste
    {
        public GutschriftListe(int art)
            : base("Gutschriftliste")
        {
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.GutschriftSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Gutschriftgesperrt(Id(zeile)) == 11)
            {
                MessageBox.Show("Gutschrift von Anwender gesperrt!");
                return;
            }
            Gutschrift neu = new Gutschrift(Id(zeile), 0);
            neu.Show(DockPanel);
        }

        protected override void Neu()
        {
            Gutschrift neu = new Gutschrift(-1, 0);
            neu.Show(DockPanel);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.GutschriftDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
