/*
 * Drives the settings window docked in a shown main window. It adds rows straight to the
 * DataTables behind the payment-term and delivery-term grids, changes one settings row and clicks
 * save. It then reads the results back through the same data-access calls and settings store that
 * other windows use. Application.DoEvents lets queued window messages run before each read.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The settings window ("Einstellungen"): master lists and settings, as the other windows read them.</summary>
    [Collection("Database")]
    public class EinstellungenWindowTests
    {
        [Fact]
        public void A_payment_term_and_a_setting_saved_here_are_what_the_invoice_and_the_settings_store_read()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                var fenster = new TeldaTec.Win.Artikelanlegen.Einstellungen();
                // Showing the window in the dock panel loads its grids. DoEvents lets that load
                // finish before the DataSource casts below.
                fenster.Show(main.dockPanel);
                Application.DoEvents();
                // The one name from Database.Db.Unique is used for the payment term, the delivery
                // term and the setting, so each check below finds this test's row by it.
                string name = Database.Db.Unique("Ziel");
                DataTable bedingungen = (DataTable)Feld<DataGridView>(fenster, "gridZahlungsbedingungen").DataSource;
                DataRow neu = bedingungen.NewRow();
                neu["Name"] = name;
                neu["Skonto"] = 2f;
                bedingungen.Rows.Add(neu);
                // A new line entered and left empty.
                bedingungen.Rows.Add(bedingungen.NewRow());
                // A delivery term typed in, and Tab into the new line, which stays current and, under Mono, is a row at once.
                DataGridView lieferGrid = Feld<DataGridView>(fenster, "gridLieferbedingungen");
                DataTable lieferbedingungen = (DataTable)lieferGrid.DataSource;
                DataRow lieferung = lieferbedingungen.NewRow();
                lieferung["Name"] = name;
                lieferbedingungen.Rows.Add(lieferung);
                lieferbedingungen.Rows.Add(lieferbedingungen.NewRow());
                // The second tab is selected and the delivery grid made current on the empty line.
                // The index is Rows.Count - 2 because the last grid row is the new-row
                // placeholder. Save therefore runs while that grid holds an unfinished line.
                Feld<TabControl>(fenster, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                lieferGrid.Focus();
                lieferGrid.CurrentCell = lieferGrid[lieferGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, lieferGrid.Rows.Count - 2];
                DataTable einstellungen = (DataTable)Feld<DataGridView>(fenster, "gridEinstellungen").DataSource;
                // Single throws unless exactly one HausapothekNr row exists, so that key must
                // already be in the settings table.
                einstellungen.Select("Schluessel = 'HausapothekNr'").Single()["ValueString"] = name;
                Feld<ToolStripButton>(fenster, "tMainSave").PerformClick();
                // Focus moves away after the click, and DoEvents runs what the grids raise on
                // losing focus before the reads.
                Feld<DataGridView>(fenster, "gridEinstellungen").Focus();
                Application.DoEvents();
                // The empty delivery line must not reach the table as a nameless row.
                Assert.Empty(DBAccess.LieferbedingungenSelect().Select("Name IS NULL"));

                // The invoice's payment terms (Rechnungen's cboZb) are read so.
                Assert.Single(DBAccess.ZahlungsbedingungenSelect().Select("Name = '" + name + "'"));
                // The same holds for the empty payment-term line added above.
                Assert.Empty(DBAccess.ZahlungsbedingungenSelect().Select("Name IS NULL"));
                string nummer;
                // Both the settings store's Laden and the raw Einstellungen row must carry the new
                // value.
                TeldaTec.Logik.Einstellungen.Instance.Laden("HausapothekNr", out nummer);
                Assert.Equal(name, nummer);
                Assert.Equal(name, Database.Db.Scalar("SELECT ValueString FROM Einstellungen WHERE Schluessel = 'HausapothekNr'"));

            }
        }
    }
}
