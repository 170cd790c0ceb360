/*
 * Checks the production order overview. It reads a header with one position, shows FNummer as
 * Nummer, derives a gross total and marks SummeNetto as Hidden.
 */
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class FertigungTests
    {
        [Fact]
        public void Production_order_list_sums_the_positions_and_hides_the_totals()
        {
            long id = Db.Insert("INSERT INTO Fertigungsauftrag (FNummer, Name1) VALUES ('F-1', 'Maier')");
            Db.Scalar("INSERT INTO FertigungsauftragDetails (FertigungsauftragId, Menge, Preis, MwStSatz, Summe) VALUES (" + id + ", 2, 5, 20, 10)");

            DataTable liste = DBAccess.FertigungSelectOverview(" where Fertigungsauftrag.Id = " + id);
            DataRow zeile = Assert.Single(liste.Select());
            Assert.Equal("F-1", zeile["Nummer"]);
            // Worked: a net sum of 10 at 20 % tax gives 10 × 1.2 = 12. Convert accepts whatever
            // numeric type comes back, and 3 decimal places absorb rounding.
            Assert.Equal(12.0, System.Convert.ToDouble(zeile["SummeBrutto"]), 3);
            Assert.Equal(MappingType.Hidden, liste.Columns["SummeNetto"].ColumnMapping);
        }
    }
}
