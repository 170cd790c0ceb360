using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Production order list: every order of FertigungSelectOverview.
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
    }
}
