using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Production order list: every order of FertigungSelectOverview; a double click opens it.
    /// </summary>
    public class Fertigungsauftragsliste : Liste
    {
        public Fertigungsauftragsliste(int art)
            : base("Fertigungsaufträge")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.FertigungSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Fertigungsauftrag(Id(zeile)).Show(DockPanel);
        }
    }
}
