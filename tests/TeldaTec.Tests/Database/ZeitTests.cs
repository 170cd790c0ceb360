/*
 * Checks the working-time overviews against one booking. The employee list joins first name and
 * surname, and the monthly summary, the day list and the day detail all report the booking's
 * worked time.
 */
using System;
using System.Data;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class ZeitTests
    {
        [Fact]
        public void Employee_list_and_time_sheet_show_the_worked_time_of_the_month()
        {
            string name = Db.Unique("Huber");
            long person = Db.Insert("INSERT INTO Mitarbeiter (Name1, Vorname, Kassier) VALUES ('" + name + "', 'Eva', 1)");
            DataRow mitarbeiter = Assert.Single(DBAccess.SelectOverviewmit(" where Kassier = 1 and Name1 = '" + name + "'").Select());
            Assert.Equal("Eva " + name, mitarbeiter["Name"]);

            long tag = Db.Insert("INSERT INTO Buchungen (PersonId, datum) VALUES (" + person + ", '2024-03-05')");
            // Worked: from 08:00 to 12:35 is 4:35, and subtracting the 30-minute pause leaves
            // 4:05, which both overviews show as h:mm text.
            Db.Scalar("INSERT INTO BuchungsDetails (BuchungId, von, bis, Pause, Faktor, statusId) VALUES ("
                + tag + ", '2024-03-05 08:00', '2024-03-05 12:35', 30, 1, 1)");
            DateTime d1 = new DateTime(2024, 3, 1), d2 = new DateTime(2024, 3, 31);

            DataRow monat = Assert.Single(DBAccess.Mitarbeiter(3, 2024, 0, 0, d1, d2, person).Select());
            Assert.Equal("4:05", monat["iststd"]);
            DataRow tage = Assert.Single(DBAccess.Selectmonat(person, d1, d2, 0).Select());
            Assert.Equal(tag, (long)tage["Id"]);
            Assert.Equal("4:05", tage["ist"]);
            // KW is the calendar week of the booking day, 10 here; Convert accepts whatever
            // integer type the query returns.
            Assert.Equal(10, Convert.ToInt32(tage["KW"]));
            Assert.Equal("12:35", Assert.Single(DBAccess.Selecttag(tag).Select())["Zeitbis"]);
        }
    }
}
