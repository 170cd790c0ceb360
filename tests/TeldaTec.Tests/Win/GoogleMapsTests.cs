using System;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>The places of an employee's day (time sheet ▸ "Google Maps Tag") as the map page the window builds.</summary>
    [Collection("Database")]
    public class GoogleMapsTests
    {
        [Fact]
        public void The_places_of_the_day_become_markers_of_the_map_page()
        {
            long person = Database.Db.Insert("INSERT INTO Mitarbeiter (Name1) VALUES ('" + Database.Db.Unique("Fahrer") + "')");
            Database.Db.Insert("INSERT INTO Terminalbuchung (PersonId, zeit, art, lat, lng) VALUES (" + person + ", '15.12.2026 08:00:00', 'Kommen', '48,2082', '16,3738')");
            // The day's last booking has no place; the map is still centred on the last one that has.
            Database.Db.Insert("INSERT INTO Terminalbuchung (PersonId, zeit, art, lat, lng) VALUES (" + person + ", '15.12.2026 17:00:00', 'Gehen', '', '')");
            using (Main main = new Main(0))
            {
                GoogleMaps karte = new GoogleMaps(person, new DateTime(2026, 12, 15), new DateTime(2026, 12, 15));
                string seite = File.ReadAllText(Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, "p.html"));
                Assert.Contains("new google.maps.LatLng( 48.2082,16.3738)", seite);
                Assert.Contains("title:      '15.12.2026 08:00:00'", seite);
                Assert.Contains("center: new google.maps.LatLng(48.2082,16.3738)", seite);
                karte.Dispose();
            }
        }
    }
}
