using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Cooperative members: the list that Genladen reads.
    /// </summary>
    public class Genossenschaft : Liste
    {
        public Genossenschaft()
            : base("Mitglieder")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.Genladen();
        }
    }
}
