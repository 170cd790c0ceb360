/*
 * Checks that a customer opened from the cooperative's member list is saved as a member. A Forms
 * timer finds the Mitglied dialog, enters number M-17 and 3 shares, and presses OK while the
 * double-click handler is still running. The test then reads the same values back from the
 * customer's row in the list.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The cooperative's members ("Mitglieder"), against the database stand-in.</summary>
    [Collection("Database")]
    public class GenossenschaftTests
    {
        [Fact]
        public void A_customer_opened_from_the_member_list_is_saved_as_member_and_listed_so()
        {
            string name = Database.Db.Unique("Genosse");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Zwettl', 0, 0)");
            // A Forms timer ticks on the UI thread, so it can reach the dialog that the
            // double-click opens before that call returns.
            var bearbeiten = new Timer { Interval = 100 };
            bearbeiten.Tick += (s, e) =>
            {
                foreach (Mitglied dialog in Application.OpenForms.OfType<Mitglied>().ToList())
                {
                    // Stopped at once, so a later tick cannot edit or confirm the dialog a second
                    // time.
                    bearbeiten.Stop();
                    DataGridView grid = Feld<DataGridView>(dialog, typeof(Mitglied), "gridDaten");
                    grid.Rows[0].Cells["Mitgliedsnummer"].Value = "M-17";
                    grid.Rows[0].Cells["Anteile"].Value = 3f;
                    Feld<Button>(dialog, typeof(OkDialog), "cmdOK").PerformClick();
                }
            };
            bearbeiten.Start();
            using (Main main = new Main(0))
            {
                main.Show();
                Genossenschaft liste = new Genossenschaft();
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView mitglieder = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                // Equals compares boxed values, so the Id cell must hold a long to match kunde.
                int zeile = mitglieder.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, kunde)).Index;
                Aufruf(liste, "gridDaten_CellMouseDoubleClick", new object[] { mitglieder, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });

                // Looked up by Id again, not by zeile, so the check still holds if saving reloaded
                // or reordered the list.
                DataGridViewRow mitglied = mitglieder.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, kunde));
                Assert.Equal("M-17", mitglied.Cells["Mitgliedsnummer"].Value);
                // The cast needs the cell to hold a float.
                Assert.Equal(3f, (float)mitglied.Cells["Anteile"].Value);
            }
        }
    }
}
