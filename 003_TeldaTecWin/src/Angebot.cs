using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Quote editor (see Belegeditor): AngeboteSelectById, AngeboteUpdateTable, numbered ANummer.
    /// The tab text starts with "Ange".
    /// </summary>
    public class Angebot : Belegeditor
    {
        public Angebot(long id, int u)
            : base(id, u, "Angebot", "ANummer")
        {
        }

        protected override DataTable SelectById(long id)
        {
            return DBAccess.AngeboteSelectById(id);
        }

        protected override void UpdateTable(DataTable table)
        {
            DBAccess.AngeboteUpdateTable(table);
        }

        protected override long SelectMaxNr(DateTime datum)
        {
            return DBAccess.AngeboteSelectMaxNr(datum);
        }

        protected override string CreateNummer(long nummer, DateTime datum)
        {
            return Utils.CreateANummer(nummer, datum);
        }
    }
}
