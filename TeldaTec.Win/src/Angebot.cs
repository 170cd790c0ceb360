/*
 * Specializes the shared document editor for offers by overriding its data hooks with the matching
 * DBAccess calls. The constructor passes the offer names, the number column and the type to the
 * base and registers four conversion targets. Each target gets a whole-document conversion, a
 * per-position conversion and a callback that opens the resulting document in a new editor.
 */
using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Offer editor (see Belegeditor): AngeboteSelectById, AngeboteUpdateTable, numbered ANummer, positions
    /// AngeboteDetails. It is turned into an offer, order, delivery note or invoice. The tab text starts with "Ange".
    /// </summary>
    public class Angebot : Belegeditor
    {
        public Angebot(long id, int u)
            : base(id, u, "Angebot", "ANummer", RvsTyp.Angebot, "Nettoan")
        {
            // The setting is read once here and captured by the lambdas, so a change to it later
            // does not reach this editor.
            string sa = Properties.Settings.Default.Sa;
            // The position lambda drops its fourth argument m; only p, n and a reach DBAccess. The
            // whole-document call always passes 0 as its second argument.
            Ziel("Angebot", a => DBAccess.AngebotUmwandlungByIdAn(a, 0, sa),
                (p, n, a, m) => DBAccess.AngebotUmwandlungByDetailsAn(p, n, a), n => Oeffnen(new Angebot(n, 0)));
            // The new order editor is opened with both extra arguments at 0.
            Ziel("Auftrag", a => DBAccess.AngebotUmwandlungByIdAu(a, 0, sa),
                (p, n, a, m) => DBAccess.AngebotUmwandlungByDetailsAu(p, n, a), n => Oeffnen(new Auftrag(n, 0, 0)));
            Ziel("Lieferschein", a => DBAccess.AngebotUmwandlungLById(a, 0, sa),
                (p, n, a, m) => DBAccess.AngebotUmwandlungLByDetails(p, n, a), n => Oeffnen(new Lieferschein(n, 0)));
            Ziel("Rechnung", a => DBAccess.AngebotUmwandlungRById(a, 0, sa),
                (p, n, a, m) => DBAccess.AngebotUmwandlungRByDetails(p, n, a), n => Oeffnen(new Rechnungen(n, 0)));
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

        protected override DataTable StatusSelect()
        {
            return DBAccess.AngebotsStatusSelect();
        }

        protected override bool DeleteById(long id, long lastUpdate)
        {
            return DBAccess.AngeboteDeleteById(id, lastUpdate);
        }

        protected override long Kopie(long id)
        {
            // The copy call always passes 0 as its second argument; the returned value is the
            // result of AngebotKopie.
            return DBAccess.AngebotKopie(id, 0);
        }

        protected override void Sperrenloschen(long id)
        {
            DBAccess.Angebotsperrenloschen(id);
        }

        protected override long Artikelneu(string nr, long positionId)
        {
            return DBAccess.AngebotArtikelneu(nr, positionId);
        }

        protected override DataTable Positionen(long id)
        {
            return DBAccess.AngeboteDetailsSelectByAngebotIdU(id);
        }

        protected override void Drucken(Viewer viewer, long id)
        {
            viewer.OpenAngebot(id);
        }

        /// <summary>
        /// The id is passed as its decimal string, for example 42 becomes "42".
        /// </summary>
        protected override string Netto(long id)
        {
            return DBAccess.Nettorechnungan(Convert.ToString(id));
        }

        /// <summary>
        /// This creates a fresh offer editor with u at 0, the same value the conversion callbacks
        /// use.
        /// </summary>
        protected override Belegeditor Beleg(long id)
        {
            return new Angebot(id, 0);
        }
    }
}
