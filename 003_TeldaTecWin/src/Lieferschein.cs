using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note editor (see Belegeditor): LieferscheinSelectById, LieferscheinUpdateTable,
    /// numbered LNummer. The tab text starts with "Lief".
    /// </summary>
    public class Lieferschein : Belegeditor
    {
        public Lieferschein(long id, int u)
            : base(id, u, "Lieferschein", "LNummer")
        {
        }

        /// <summary>
        /// Stores the note and gives it its number. The till calls it on a note it has just
        /// converted from a receipt, between Show and Close.
        /// </summary>
        public void lerzeugen()
        {
            Speichern();
        }

        protected override DataTable SelectById(long id)
        {
            return DBAccess.LieferscheinSelectById(id);
        }

        protected override void UpdateTable(DataTable table)
        {
            DBAccess.LieferscheinUpdateTable(table);
        }

        protected override long SelectMaxNr(DateTime datum)
        {
            return DBAccess.LieferscheinSelectMaxNr(datum);
        }

        protected override string CreateNummer(long nummer, DateTime datum)
        {
            return Utils.CreateLNummer(nummer, datum);
        }
    }
}
