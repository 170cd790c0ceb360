using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order editor (see Belegeditor): AuftraegeSelectById, AuftraegeUpdateTable, numbered AuNummer.
    /// The tab text starts with "Auft".
    /// </summary>
    public class Auftrag : Belegeditor
    {
        private int art;

        public Auftrag(long id, int u, int art)
            : base(id, u, "Auftrag", "AuNummer")
        {
            this.art = art;
        }

        protected override DataTable SelectById(long id)
        {
            return DBAccess.AuftraegeSelectById(id);
        }

        protected override void UpdateTable(DataTable table)
        {
            DBAccess.AuftraegeUpdateTable(table);
        }

        protected override long SelectMaxNr(DateTime datum)
        {
            return DBAccess.AuftraegeSelectMaxNr(datum);
        }

        protected override string CreateNummer(long nummer, DateTime datum)
        {
            return Utils.CreateAuNummer(nummer, datum);
        }
    }
}
