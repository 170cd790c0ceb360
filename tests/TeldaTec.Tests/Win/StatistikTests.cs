/*
 * Seeds invoices directly in the database, then drives the statistics windows through their
 * controls and event handlers and checks what they chart, list or save. Rechnung builds every
 * invoice with a single detail line, so each invoice's total is exactly the amount passed in. The
 * collection attribute puts these tests in xUnit's shared "Database" collection, so they do not
 * run in parallel with the other tests that write to the same tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;
using ZedGraph;

namespace TeldaTec.Tests.Win
{
    /// <summary>The statistics of "Finanzen": sales, commissions and the index watch of offers.</summary>
    [Collection("Database")]
    public class StatistikTests
    {
        /// <summary>
        /// Inserts an invoice header with commission 0, then one detail line of quantity 1 whose
        /// price and sum both equal summe, so the invoice totals summe; returns the new invoice id.
        /// </summary>
        static long Rechnung(long kunde, long sachbearbeiter, float summe)
        {
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, SachbearbeiterId, Datum, Name1, Provision) VALUES (" + kunde + ", " + sachbearbeiter + ", GETDATE(), 'x', 0)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Menge, Preis, Summe, MwStSatz) VALUES (" + rechnung + ", 1, " + summe + ", " + summe + ", 20)");
            return rechnung;
        }

        [Fact]
        public void The_sales_of_two_customers_are_listed_and_charted()
        {
            string a = Database.Db.Unique("Umsatz"), b = Database.Db.Unique("Umsatz");
            Rechnung(Database.Db.Insert("INSERT INTO Kunden (Name1) VALUES ('" + a + "')"), 0, 900000);
            Rechnung(Database.Db.Insert("INSERT INTO Kunden (Name1) VALUES ('" + b + "')"), 0, 800000);
            using (Umsatzstatistik statistik = new Umsatzstatistik())
            {
                Feld<ToolStripButton>(statistik, typeof(Umsatzstatistik), "tMenueAnzeigen").PerformClick();
                // The X axis labels of the chart are the customer names, one per bar.
                string[] balken = Feld<ZedGraphControl>(statistik, typeof(Umsatzstatistik), "grafik").GraphPane.XAxis.Scale.TextLabels;
                Assert.Contains(a, balken);
                Assert.Contains(b, balken);
                Assert.True(Array.IndexOf(balken, a) < Array.IndexOf(balken, b));
            }
        }

        [Fact]
        public void A_commission_rate_edited_in_the_clerks_invoices_is_saved_and_summed()
        {
            long sachbearbeiter = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name) VALUES ('" + Database.Db.Unique("Vertreter") + "')");
            long rechnung = Rechnung(0, sachbearbeiter, 200);
            var bearbeiten = new Timer { Interval = 100 };
            bearbeiten.Tick += (s, e) =>
            {
                // ToList copies OpenForms first, because pressing OK closes the dialog and changes
                // that collection while it would be enumerated.
                foreach (Provision dialog in Application.OpenForms.OfType<Provision>().ToList())
                {
                    // Stopping before the edit keeps a later tick from handling the same dialog
                    // again.
                    bearbeiten.Stop();
                    Feld<DataGridView>(dialog, typeof(Provision), "gridDaten").Rows[0].Cells["Provision"].Value = 5f;
                    Feld<Button>(dialog, typeof(OkDialog), "cmdOK").PerformClick();
                }
            };
            bearbeiten.Start();
            using (Provisionliste liste = new Provisionliste())
            {
                liste.Show();
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                // Equals with the boxed long clerk id requires the cell to hold a long; Single
                // throws unless exactly one row matches.
                int zeile = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, sachbearbeiter)).Index;
                Aufruf(liste, "gridDaten_CellMouseDoubleClick", new object[] { grid, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                // 10 is the 5 percent rate applied to the single 200 invoice of this clerk.
                Assert.Equal(10f, (float)grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, sachbearbeiter)).Cells["Provision"].Value);
            }
            // The rate is stored on the invoice row itself, not only shown in the list.
            Assert.Equal(5f, Convert.ToSingle(Database.Db.Scalar("SELECT Provision FROM Rechnungen WHERE Id = " + rechnung)));
        }

        [Fact]
        public void VPI_shows_the_chosen_offer()
        {
            string name = Database.Db.Unique("Index");
            long angebot = Database.Db.Insert("INSERT INTO Angebote (Name1, Datum, StatusId) VALUES ('" + name + "', GETDATE(), 1)");
            using (VPI vpi = new VPI())
            {
                vpi.Show();
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(vpi, typeof(Liste), "gridDaten");
                DataGridViewRow zeile = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, angebot));
                // WinForms refuses an invisible cell as the current cell, so the row's first
                // visible cell is chosen.
                grid.CurrentCell = zeile.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                Aufruf(vpi, "gridDaten_KeyDown", new object[] { grid, new KeyEventArgs(Keys.Return) });
                DataTable gezeigt = (DataTable)Feld<DataGridView>(vpi, typeof(VPI), "gridAngebot").DataSource;
                // Single requires the offer grid to hold only the chosen offer.
                Assert.Equal(name, gezeigt.Rows.Cast<DataRow>().Single()["Name1"]);
            }
        }
    }
}
