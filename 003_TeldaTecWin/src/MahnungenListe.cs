using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Dunning list: every entry of MahnungenSelectOverview.
    /// </summary>
    public class MahnungenListe : Liste
    {
        public MahnungenListe(int art)
            : base("Mahnungen")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.MahnungenSelectOverview();
        }
    }
}
