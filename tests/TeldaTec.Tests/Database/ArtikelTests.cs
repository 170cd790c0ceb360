/*
 * Checks that the article list, the two article searches and the by-id query return the row just
 * inserted, with the grid's column names and a gross price derived from Preis and MwStSatz. Each
 * query is narrowed to the inserted article, either by the id it got or by its Text.
 */
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    /// <summary>
    /// Tests in the xUnit collection "Database" never run in parallel with each other.
    /// </summary>
    [Collection("Database")]
    public class ArtikelTests
    {
        [Fact]
        public void Article_list_and_search_give_the_grid_columns_with_the_gross_prices()
        {
            string text = Db.Unique("Schraube");
            long id = Db.Insert("INSERT INTO Artikel (ArtikelId, Text, Preis, MwStSatz) VALUES ('A-7', '" + text + "', 10, 20)");

            // Columns left NULL (Einkaufspreis, Rabatt ...) must not keep CalcColumns from adding the gross prices.
            DataRow liste = Assert.Single(DBAccess.ArtikelSelectOverview(" where Artikel.Id = " + id).Select());
            Assert.Equal(id, (long)liste["ArtikelId"]);
            Assert.Equal("A-7", liste["arti"]);
            // Preis 10 at MwStSatz 20 gives 10 + 2 = 12 gross; the float is compared to three
            // decimal places.
            Assert.Equal(12f, (float)liste["PreisBrutto"], 3);

            // Only part of the article's Text is passed, so the search has to match inside the
            // text, not just the whole of it.
            DataRow gefunden = Assert.Single(DBAccess.ArtikelSelectSuche(text.Substring(4), 0, -1).Select());
            Assert.Equal(id, (long)gefunden["Id"]);
            Assert.Equal(12f, (float)gefunden["SummeBrutto"], 3);

            DataRow suche = Assert.Single(DBAccess.ArtikelSuchenSelect(text, 0).Select());
            // The Auswahl column comes back false for the found row.
            Assert.False((bool)suche["Auswahl"]);
            Assert.Equal(text, DBAccess.ArtikelSelectById(id).Rows[0]["Text"]);
        }
    }
}
