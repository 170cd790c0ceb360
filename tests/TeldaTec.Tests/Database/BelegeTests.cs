/*
 * Checks the list queries of DBAccess for sales documents against rows inserted directly in the
 * database. Each test inserts a customer, a document and its positions, then passes a where
 * fragment to an overview method. It asserts the single row's number and its net, gross, open or
 * paid sums, then reads the record back through the matching SelectById. Every expected sum is
 * worked out from the positions' Summe and MwStSatz, so a gross value is the net value plus its
 * VAT rate.
 */
using System;
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    /// <summary>
    /// The list windows of the sales documents (offers, orders, delivery notes, invoices, credit notes,
    /// serial invoices) and the records their double click opens.
    /// </summary>
    [Collection("Database")]
    public class BelegeTests
    {
        /// <summary>
        /// Supplies the till number for the invoice test; a value between 100000 and 999999 keeps
        /// the kassa filter to a number picked by that run.
        /// </summary>
        static readonly Random Zufall = new Random();

        /// <summary>
        /// Adds a customer named Huber whose Kundennummer comes from Db.Unique, and returns the
        /// value the tests use as KundenId.
        /// </summary>
        static long Kunde()
        {
            return Db.Insert("INSERT INTO Kunden (Kundennummer, Name1) VALUES ('" + Db.Unique("K") + "', 'Huber')");
        }

        [Fact]
        public void Offers_orders_and_delivery_notes_are_listed_with_the_sums_of_their_positions()
        {
            long kunde = Kunde();
            long sachbearbeiter = Db.Insert("INSERT INTO Sachbearbeiter (Name) VALUES ('Berger')");
            long angebot = Db.Insert("INSERT INTO Angebote (KundenId, ANummer, Datum, Name1) VALUES (" + kunde + ", 'AN-7', GETDATE(), 'Huber')");
            // Two positions at different rates: 100 at 20 gives 120, and 50 at 10 gives 55. The
            // offer must therefore list 150 net and 175 gross.
            Db.Insert("INSERT INTO AngeboteDetails (AngebotId, Summe, MwStSatz) VALUES (" + angebot + ", 100, 20)");
            Db.Insert("INSERT INTO AngeboteDetails (AngebotId, Summe, MwStSatz) VALUES (" + angebot + ", 50, 10)");

            DataRow a = Assert.Single(DBAccess.AngeboteSelectOverview(" where Angebote.Id = " + angebot + " and()").Select());
            Assert.Equal("AN-7", a["Nummer"]);
            Assert.Equal(150.0, Convert.ToDouble(a["SummeNetto"]), 6);
            Assert.Equal(175.0, Convert.ToDouble(a["SummeBrutto"]), 6);
            Assert.Equal("AN-7", DBAccess.AngeboteSelectById(angebot).Rows[0]["ANummer"]);

            // This delivery note gets no positions, and its SachbearbeiterId is the field the
            // overview filter below selects on.
            long lieferschein = Db.Insert("INSERT INTO Lieferscheine (KundenId, LNummer, SachbearbeiterId) VALUES (" + kunde + ", 'LI-7', "
                + sachbearbeiter + ")");
            // The order points to the delivery note through LieferscheinWId, and the delivery
            // note's record shows the order's AuNummer through that link.
            long auftrag = Db.Insert("INSERT INTO Auftraege (KundenId, AuNummer, LieferscheinWId) VALUES (" + kunde + ", 'AU-7', " + lieferschein + ")");
            // One position of 10 at 20 gives the 12 gross expected for the order; its Id is used
            // in the subselect filter.
            long position = Db.Insert("INSERT INTO AuftraegeDetails (AuftragId, Summe, MwStSatz) VALUES (" + auftrag + ", 10, 20)");

            // The fragments of Rechnungen (orders of the invoice's positions) and of ToolNavigation (the clerk's notes).
            DataRow au = Assert.Single(DBAccess.AuftraegeSelectOverview("     Where  Auftraege.id in ( select auftragid from  AuftraegeDetails where "
                + " AuftraegeDetails.Id = " + position + ")").Select());
            Assert.Equal("AU-7", au["Nummer"]);
            Assert.Equal(12.0, Convert.ToDouble(au["SummeBrutto"]), 6);
            DataRow li = Assert.Single(DBAccess.LieferscheinSelectOverview(" where   Lieferscheine.SachbearbeiterId = " + sachbearbeiter).Select());
            Assert.Equal("LI-7", li["Nummer"]);
            Assert.Equal("Berger", li["Sachbearbeiter"]);
            // Without positions, the delivery note's net sum is DBNull, not zero.
            Assert.Equal(DBNull.Value, li["SummeNetto"]);

            Assert.Equal("AU-7", DBAccess.AuftraegeSelectById(auftrag).Rows[0]["AuNummer"]);
            Assert.Equal("AU-7", DBAccess.LieferscheinSelectById(lieferschein).Rows[0]["AuNummer"]);
        }

        [Fact]
        public void Invoices_are_listed_with_margin_payments_and_open_amount()
        {
            int kassa = Zufall.Next(100000, 999999);
            // Rechnungsbetragsk 117 is the amount the payments are set against, and ZDatum lies
            // inside the day range of the filter below.
            long rechnung = Db.Insert("INSERT INTO Rechnungen (KundenId, RNummer, Datum, ZDatum, StatusId, kassa, Rechnungsbetragsk) VALUES ("
                + Kunde() + ", 'RE-9', GETDATE(), '14.12.2025 10:00:00', 5, " + kassa + ", 117)");
            // A net Summe of 100 at 20 gives 120 gross, and the payment of 100 below leaves 20
            // open. Quantity 2 at purchase price 30 sets the margin.
            Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Menge, Einkaufspreis, Summe, MwStSatz) VALUES (" + rechnung + ", 2, 30, 100, 20)");
            Db.Insert("INSERT INTO Bezahlt (RechnungId, Zahlungsbetrag) VALUES (" + rechnung + ", 100)");
            // An offer linked by RechnungWId supplies the AnNummer read back with the invoice
            // record.
            Db.Insert("INSERT INTO Angebote (ANummer, RechnungWId) VALUES ('AN-9', " + rechnung + ")");

            // Kassa_system's fragment: the till's invoices paid on a day.
            DataRow r = Assert.Single(DBAccess.RechnungenSelectOverview(" where kassa = " + kassa
                + " and Rechnungen.zdatum between '14.12.2025' and '15.12.2025'").Select());
            Assert.Equal(rechnung, (long)r["Id"]);
            Assert.Equal("RE-9", r["Nummer"]);
            Assert.Equal(120.0, Convert.ToDouble(r["SummeBrutto"]), 6);
            Assert.Equal(20.0, Convert.ToDouble(r["Offen"]), 6);
            // DBAccess.AddRpro: margin 100 - 2 * 30 of net 100, and the discounted amount less the payments.
            Assert.Equal("40", r["summedbpro"]);
            Assert.Equal((17.0).ToString("N"), r["zahldiff"]);

            // RechnungenSelectOverviews, the second invoice list, shows the sum of the Bezahlt
            // rows as Bezahlt.
            DataRow chef = Assert.Single(DBAccess.RechnungenSelectOverviews(" where Rechnungen.Id = " + rechnung).Select());
            Assert.Equal(100.0, Convert.ToDouble(chef["Bezahlt"]), 6);
            Assert.Equal("AN-9", DBAccess.RechnungenSelectById(rechnung).Rows[0]["AnNummer"]);
        }

        [Fact]
        public void Credit_notes_are_listed_with_the_invoice_they_refer_to()
        {
            long rechnung = Db.Insert("INSERT INTO Rechnungen (RNummer, Datum) VALUES ('RE-3', '01.02.2024')");
            // The credit note refers to invoice RE-3 through RechnungId, and the list shows that
            // invoice's number as RNummer.
            long gutschrift = Db.Insert("INSERT INTO Gutschrift (KundenId, GNummer, RechnungId) VALUES (" + Kunde() + ", 'GU-3', " + rechnung + ")");
            Db.Insert("INSERT INTO GutschriftDetails (GutschriftId, Summe, MwStSatz) VALUES (" + gutschrift + ", 40, 20)");

            DataRow g = Assert.Single(DBAccess.GutschriftSelectOverview(" where Gutschrift.Id = " + gutschrift).Select());
            Assert.Equal("GU-3", g["Nummer"]);
            Assert.Equal("RE-3", g["RNummer"]);
            // 40 net at 20 gives 48 gross.
            Assert.Equal(48.0, Convert.ToDouble(g["SummeBrutto"]), 6);
            DataRow beleg = DBAccess.GutschriftSelectById(gutschrift).Rows[0];
            // rDatum is the referenced invoice's Datum, so the text inserted above must be read
            // day first.
            Assert.Equal(new DateTime(2024, 2, 1), beleg["rDatum"]);
        }

        [Fact]
        public void Serial_invoices_are_listed_with_their_yearly_amount()
        {
            long serie = Db.Insert("INSERT INTO SerieRechnungen (KundenId) VALUES (" + Kunde() + ")");
            // Janner, Juli and Okt are set and Dez is not, so anz counts three months.
            Db.Insert("INSERT INTO Serie (SerieId, Janner, Juli, Okt, Dez) VALUES (" + serie + ", 1, 1, 1, 0)");
            Db.Insert("INSERT INTO SerieRechnungDetails (RechnungId, Menge, Einkaufspreis, Summe, MwStSatz) VALUES (" + serie + ", 1, 4, 10, 20)");

            DataRow s = Assert.Single(DBAccess.SerieRechnungenSelectOverview(" where SerieRechnungen.Id = " + serie).Select());
            Assert.Equal(3, s["anz"]);
            // DBAccess.AddRpros: three invoices a year of 10 net each.
            Assert.Equal((30f).ToString("C"), s["summedbj"]);
            // The margin is 10 - 1 * 4 = 6 of net 10, shown as "60".
            Assert.Equal("60", s["summedbpro"]);
            Assert.Equal(serie, (long)DBAccess.SerieRechnungenSelectById(serie).Rows[0]["Id"]);
        }
    }
}
