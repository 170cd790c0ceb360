using System.Data;
using System.Linq;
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
            Assert.Equal(lieferant, (long)Assert.Single(DBAccess.SelectOverviewl(" where Name1 = '" + name + "'").Select())["Id"]);

            long bestellung = Db.Insert("INSERT INTO Lieferungen (LNummer, Art, LieferantenId) VALUES ('B-1', 2, " + lieferant + ")");
            DataRow zeile = Assert.Single(DBAccess.LieferungenSelectOverview(" where Lieferungen.Id = " + bestellung + " and ()").Select());
            Assert.Equal(name, zeile["Name1"]);

            long rechnung = Db.Insert("INSERT INTO Rechnungseingang (Nummer, Betrag, LieferantId, Name1) VALUES ('R-1', 99.5, " + lieferant + ", '" + name + "')");
            zeile = Assert.Single(DBAccess.RechnungseingangslisteSelectOverview(" where Rechnungseingang.Id = " + rechnung).Select());
            Assert.Equal(name, zeile["Name1"]);
            Assert.Equal(99.5f, (float)zeile["Betrag"]);
        }

        [Fact]
        public void A_price_request_with_two_positions_becomes_an_order_whose_goods_arrive()
        {
            DataTable anfrage = DBAccess.LieferungenSelectById(-1, 1);
            DataRow kopf = anfrage.NewRow();
            kopf["Art"] = 1;
            kopf["Nummer"] = DBAccess.LieferungSelectMaxNr(System.DateTime.Now, 1) + 1;
            kopf["LNummer"] = Db.Unique("P-");
            anfrage.Rows.Add(kopf);
            DBAccess.LieferungenUpdateTable(anfrage);
            long id = (long)kopf["Id"];
            Assert.Equal((long)kopf["Nummer"], DBAccess.LieferungSelectMaxNr(System.DateTime.Now, 1));

            DataTable positionen = DBAccess.LieferungenDetailsSelectByLieferungenId(id);
            foreach (string text in new[] { "Brett", "Latte" })
            {
                DataRow position = positionen.NewRow();
                position["LieferungId"] = id;
                position["Text"] = text;
                position["Menge"] = 3f;
                positionen.Rows.Add(position);
            }
            DBAccess.LieferungenDetailsUpdateTable(positionen);

            long bestellung = DBAccess.BestellungUmwandlungByIdPR(id, 0, 1, 2);
            foreach (DataRow position in DBAccess.BestellungDetailsSelectByU(id, 1).Rows)
                DBAccess.BestellungUmwandlungByDetailsPR((long)position["Id"], bestellung, id, 1, 2);
            Assert.Equal(2, System.Convert.ToInt32(Db.Scalar("SELECT Art FROM Lieferungen WHERE Id = " + bestellung)));
            Assert.Equal(new[] { "Brett", "Latte" }, DBAccess.LieferungenDetailsSelectByLieferungenId(bestellung).Select().Select(r => (string)r["Text"]));

            Assert.Equal(bestellung, DBAccess.preisanfrageUmwandlungBy(bestellung, 2));
            foreach (DataRow position in DBAccess.BestellungDetailsSelectByU(bestellung, 2).Rows)
                DBAccess.preisanfrageUmwandlungByDetails((long)position["Id"], bestellung, 2f, 0);
            Assert.Equal(new[] { 2f, 2f }, DBAccess.LieferungenDetails1SelectByLieferungenId(bestellung, 0).Select().Select(r => System.Convert.ToSingle(r["Menge"])));
        }
    }
}
