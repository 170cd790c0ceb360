/*
 * Inserts an appointment and checks that the schedule list, filtered in memory by Id, returns it
 * with its subject.
 */
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class KalenderTests
    {
        [Fact]
        public void Calendar_lists_the_appointments()
        {
            string betreff = Db.Unique("Termin");
            // End is bracketed because it is a reserved word in T-SQL.
            long id = Db.Insert("INSERT INTO Schedule (start, [End], subject) VALUES ('2024-03-05 10:00', '2024-03-05 11:00', '" + betreff + "')");
            DataRow termin = Assert.Single(DBAccess.ScheduleSelectById().Select("Id = " + id));
            Assert.Equal(betreff, termin["subject"]);
        }
    }
}
