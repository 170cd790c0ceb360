/*
 * Checks that the supplier, purchase order and incoming invoice overviews each return a row
 * carrying the supplier's Name1 when the rows refer to that supplier by id.
 */
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class EinkaufTests
    {
        [Fact]
        public void Supplier_purchase_and_incoming_invoice_lists_show_the_supplier()
        {
            string name = Db.Unique("Lieferant");
            long lieferant = Db.Insert("INSERT INTO Lieferanten (Name1, Ort) VALUES ('" + name + "', 'Graz')");
            // The cast to long throws InvalidCastException unless the overview's Id column holds
            // Int64 values.
            Assert.Equal(lieferant, (long)Assert.Single(DBAccess.SelectOverviewl(" where Name1 = '" + name + "'").Select())["Id"]);

            long bestellung = Db.Insert("INSERT INTO Lieferungen (LNummer, Art, LieferantenId) VALUES ('B-1', 2, " + lieferant + ")");
            DataRow zeile = Assert.Single(DBAccess.LieferungenSelectOverview(" where Lieferungen.Id = " + bestellung + " and ()").Select());
            Assert.Equal(name, zeile["Name1"]);

            long rechnung = Db.Insert("INSERT INTO Rechnungseingang (Nummer, Betrag, LieferantId, Name1) VALUES ('R-1', 99.5, " + lieferant + ", '" + name + "')");
            zeile = Assert.Single(DBAccess.RechnungseingangslisteSelectOverview(" where Rechnungseingang.Id = " + rechnung).Select());
            Assert.Equal(name, zeile["Name1"]);
            // 99.5 is exact in binary floating point, so comparing floats with Equal is reliable;
            // the cast needs Betrag to arrive as Single.
            Assert.Equal(99.5f, (float)zeile["Betrag"]);
        }
    }
}
