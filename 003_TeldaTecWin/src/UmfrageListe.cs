using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Survey list: the open and current surveys (status 1 and 2) of UmfrageSelectOverview.
    /// </summary>
    public class UmfrageListe : Liste
    {
        public UmfrageListe()
            : base("Umfragen")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.UmfrageSelectOverview(" Where (StatusId=1 OR StatusId=2) and ()");
        }
    }
}
