using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Management invoice overview: every invoice of RechnungenSelectOverviews. A double click opens
    /// the invoice unless a user has locked it, as in RechnungenListe; Export opens the list in Export.
    /// </summary>
    public class ChefRechnungenListe : Liste
    {
        public ChefRechnungenListe(bool chef)
            : base("Chefübersicht")
        {
            Befehl("tMenueExport", "Export", export_Click);
        }

        /// <summary>
        /// The list in the export window, which keeps this list's column settings (chefliste...) and
        /// writes it as CSV.
        /// </summary>
        private void export_Click(object sender, System.EventArgs e)
        {
            new Export((DataTable)gridDaten.DataSource).Show();
        }

        protected override DataTable Lesen()
        {
            return DBAccess.RechnungenSelectOverviews("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            // 11 is the lock code of Rechnunggesperrt; any other value opens the invoice.
            if (DBAccess.Rechnunggesperrt(Id(zeile)) == 11)
            {
                MessageBox.Show("Rechnung von Anwender gesperrt!");
            }
            else
            {
                Rechnungen neu = new Rechnungen(Id(zeile), 10);
                neu.Show(DockPanel);
            }
        }
    }
}
