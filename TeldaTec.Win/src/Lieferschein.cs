using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note editor (see Belegeditor): LieferscheinSelectById, LieferscheinUpdateTable, numbered LNummer,
    /// positions LieferscheineDetails. It is turned into a delivery note, an invoice or a credit note. The tab text
    /// starts with "Lief".
    /// </summary>
    public class Lieferschein : Belegeditor
    {
        public Lieferschein(long id, int u)
            : base(id, u, "Lieferschein", "LNummer", RvsTyp.Lieferschein, "Nettoli")
        {
            string sa = Properties.Settings.Default.Sa;
            Ziel("Lieferschein", l => DBAccess.LieferscheinUmwandlungByIdL(l, 0, sa),
                (p, n, l, m) => DBAccess.LieferUmwandlungByDetailsL(p, n, l), n => Oeffnen(new Lieferschein(n, 0)));
            Ziel("Rechnung", l => DBAccess.RechnungenUmwandlungLLById(l, 0, sa),
                (p, n, l, m) => DBAccess.RechnungenUmwandlungByDetailsLL(p, n, l), n => Oeffnen(new Rechnungen(n, 0)));
            Ziel("Gutschrift", l => DBAccess.LieferUmwandlungLLById(l, 0, sa),
                (p, n, l, m) => DBAccess.RgutUmwandlungByDetailsLL(p, n, l), n => Oeffnen(new Gutschrift(n, 0)));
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

        protected override DataTable StatusSelect()
        {
            return DBAccess.LieferscheinStatusSelect();
        }

        protected override bool DeleteById(long id, long lastUpdate)
        {
            return DBAccess.LieferscheinDeleteById(id, lastUpdate);
        }

        protected override long Kopie(long id)
        {
            return DBAccess.LieferscheinKopie(id, 0);
        }

        protected override void Sperrenloschen(long id)
        {
            DBAccess.Lieferscheinsperrenloschen(id);
        }

        protected override long Artikelneu(string nr, long positionId)
        {
            return DBAccess.LieferscheineArtikelneu(nr, positionId);
        }

        protected override DataTable Positionen(long id)
        {
            return DBAccess.LieferscheinSelectByIdU(Convert.ToString(id));
        }

        protected override void Drucken(Viewer viewer, long id)
        {
            viewer.OpenLieferschein(id);
        }

        protected override string Netto(long id)
        {
            return DBAccess.Nettorechnungli(Convert.ToString(id));
        }

        protected override Belegeditor Beleg(long id)
        {
            return new Lieferschein(id, 0);
        }
    }
}
