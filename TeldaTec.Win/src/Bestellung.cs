using System;
using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Price request (art 1) or order (art 2) editor (see Belegeditor): LieferungenSelectById,
    /// LieferungenUpdateTable, numbered LNummer per kind, positions LieferungenDetails, and a supplier
    /// (LieferantAuswahl) where the sales documents have a customer. On the tab "weiterverarbeiten" a price
    /// request becomes an order (BestellungUmwandlungByIdPR/ByDetailsPR), and an order's picked positions
    /// arrive in its goods receipt (preisanfrageUmwandlungBy/-ByDetails), which Lieferung shows and books.
    /// </summary>
    public class Bestellung : Belegeditor
    {
        public Bestellung(long id, int u, int art)
            : base(id, u, art == 1 ? "Preisanfrage" : "Bestellung", "LNummer", art == 1 ? RvsTyp.Preisanfrage : RvsTyp.Bestellung)
        {
            linkKunde.Text = "Lieferant wählen";
            if (art == 1)
                Ziel("Bestellung", a => DBAccess.BestellungUmwandlungByIdPR(a, 0, 1, 2),
                    (p, n, a, m) => DBAccess.BestellungUmwandlungByDetailsPR(p, n, a, 1, 2), n => Oeffnen(new Bestellung(n, 0, 2)));
            else
                Ziel("Lieferung", a => DBAccess.preisanfrageUmwandlungBy(a, 2),
                    (p, n, a, m) => DBAccess.preisanfrageUmwandlungByDetails(p, n, m, 0), n => new Lieferung(n, 0, 2).ShowDialog());
        }

        /// <summary>The kind as Lieferungen.Art: 1 price request, 2 order (also while the base class is made).</summary>
        private int Art
        {
            get { return Typ == RvsTyp.Preisanfrage ? 1 : 2; }
        }

        protected override bool AnschriftWaehlen(DataRow row)
        {
            LieferantAuswahl auswahl = new LieferantAuswahl();
            if (auswahl.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
            row["LieferantenId"] = auswahl.Lieferante["Id"];
            foreach (string spalte in new[] { "Name1", "Vorname", "Strasse", "Plz", "Ort" })
                row[spalte] = auswahl.Lieferante[spalte];
            return true;
        }

        protected override DataTable SelectById(long id)
        {
            DataTable daten = DBAccess.LieferungenSelectById(id, Art);
            daten.Columns["Art"].DefaultValue = Art;
            return daten;
        }

        protected override void UpdateTable(DataTable table)
        {
            DBAccess.LieferungenUpdateTable(table);
        }

        protected override long SelectMaxNr(DateTime datum)
        {
            return DBAccess.LieferungSelectMaxNr(datum, Art);
        }

        protected override string CreateNummer(long nummer, DateTime datum)
        {
            return Utils.CreateLieNummer(nummer, datum);
        }

        protected override DataTable StatusSelect()
        {
            return DBAccess.LieferungStatusSelect(Art);
        }

        protected override bool DeleteById(long id, long lastUpdate)
        {
            if (Art == 1)
                return DBAccess.LieferungenDeleteById(id, lastUpdate);
            return DBAccess.BestellungDeleteById(id);
        }

        protected override long Kopie(long id)
        {
            return Kopie(id, Art);
        }

        /// <summary>A copy of document id of kind art with its positions: the document turned into one of its own kind.</summary>
        internal static long Kopie(long id, int art)
        {
            long neu = DBAccess.BestellungUmwandlungByIdPR(id, 0, art, art);
            foreach (DataRow row in DBAccess.BestellungDetailsSelectByU(id, art).Rows)
                DBAccess.BestellungUmwandlungByDetailsPR((long)row["Id"], neu, id, art, art);
            return neu;
        }

        protected override void Sperrenloschen(long id)
        {
            DBAccess.Bestellsperrenloschen(id);
        }

        protected override long Artikelneu(string nr, long positionId)
        {
            return DBAccess.LieferungenArtikelneu(nr, positionId);
        }

        protected override DataTable Positionen(long id)
        {
            return DBAccess.BestellungDetailsSelectByU(id, Art);
        }

        protected override void Drucken(Viewer viewer, long id)
        {
            if (Art == 1)
                viewer.OpenPreisanfrage(id);
            else
                viewer.OpenBestellung(id);
        }

        protected override Belegeditor Beleg(long id)
        {
            return new Bestellung(id, 0, Art);
        }
    }
}
