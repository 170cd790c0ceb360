/*
 * Seeds a customer with invoices, orders, animals, heat data or devices, opens the customer window
 * inside Main's dock panel and checks what its tabs show or store. Application.DoEvents after Show
 * lets the load handlers fill the controls before they are read. The Heizwerk setting is switched
 * on for one test and set back to false in a finally block, so a failing assertion cannot leave it
 * on for later tests. The last test also stores rows through the device and animal grids and
 * checks the values computed on saving.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Properties = TeldaTec.Win.Properties;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The customer window's vet tabs: a farm's treatments in "Historie", its animals in "Patienten".</summary>
    [Collection("Database")]
    public class TierKundeTests
    {
        [Fact]
        public void The_history_lists_the_invoices_or_orders_and_the_patients_the_animals_of_the_customer()
        {
            // Next's upper bound is exclusive, so KNr lies in 100000 to 999998, keeping this
            // customer number apart from earlier runs in most cases.
            long knr = new Random().Next(100000, 999999);
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, KNr, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('" + Database.Db.Unique("Hof") + "', " + knr + ", 1, 0, 0, 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Datum, RNummer, ExterneNr) VALUES (" + kunde + ", GETDATE(), 'R1', '7001')");
            // Quantity 2 at 12.5 gives a sum of 25, the value the Betrag column is expected to
            // show for this invoice.
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Menge, Preis, Summe, MwStSatz) VALUES (" + rechnung + ", 2, 12.5, 25, 20)");
            // The order is not listed while the history shows invoices; it appears only after
            // toolStripButton10 is checked.
            Database.Db.Insert("INSERT INTO Auftraege (KundenId, Datum, AuNummer, ExterneNr) VALUES (" + kunde + ", GETDATE(), 'A1', '7002')");
            Database.Db.Insert("INSERT INTO TierStamm (KundenId, Ohrmarkennummer, kurz, Name) VALUES (" + kunde + ", 'AT1234', '1234', 'Berta')");
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde karte = new Kunde(kunde, 0);
                karte.Show(main.dockPanel);
                Application.DoEvents();
                TabControl reiter = Feld<TabControl>(karte, typeof(Kunde), "tabControl1");
                reiter.SelectedTab = reiter.TabPages.Cast<TabPage>().Single(t => t.Text == "Historie");
                Application.DoEvents();
                DataGridView historie = Feld<DataGridView>(karte, typeof(Kunde), "dataGridView4");
                DataRow beleg = ((DataTable)historie.DataSource).Rows.Cast<DataRow>().Single();
                Assert.Equal(rechnung, Convert.ToInt64(beleg["Id"]));
                Assert.Equal(25f, Convert.ToSingle(beleg["Betrag"]));

                Feld<ToolStripButton>(karte, typeof(Kunde), "toolStripButton10").Checked = true;
                // Setting SelectedTab to the tab already selected raises no change, so the test
                // switches to the first tab and back to make the history reload with the checked
                // button.
                reiter.SelectedIndex = 0;
                reiter.SelectedTab = reiter.TabPages.Cast<TabPage>().Single(t => t.Text == "Historie");
                Assert.Equal("7002", ((DataTable)historie.DataSource).Rows.Cast<DataRow>().Single()["ExterneNr"]);
            }
            // The patient list is opened on its own for this customer and the Kleintiere type;
            // only Berta belongs to the customer.
            Patient patienten = new Patient();
            patienten.Open(TeldaTec.Logik.RvsTyp.Kleintiere, 0, kunde);
            DataGridView tiere = Feld<DataGridView>(patienten, typeof(Patient), "gridDaten");
            Assert.Equal("Berta", ((DataTable)tiere.DataSource).Rows.Cast<DataRow>().Single()["Name"]);
        }

        [Fact]
        public void A_heat_customer_shows_his_heat_price_and_heating_plant()
        {
            long preis = Database.Db.Insert("INSERT INTO Warmepreis (Text, Preis) VALUES ('" + Database.Db.Unique("Tarif") + "', 0.12)");
            long werk = Database.Db.Insert("INSERT INTO Heizwerk (Name) VALUES ('" + Database.Db.Unique("Werk") + "')");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Firmenkunde, Nettorechnung, news, weihn, sms, WarmePreisId, HeizwerkName, kw) VALUES ('" + Database.Db.Unique("Wärme") + "', 0, 0, 0, 0, 0, " + preis + ", " + werk + ", 15)");
            // The heat fields are checked only with this setting on.
            Properties.Settings.Default.Heizwerk = true;
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    Kunde karte = new Kunde(kunde, 0);
                    karte.Show(main.dockPanel);
                    Application.DoEvents();
                    Assert.Equal(preis, Convert.ToInt64(Feld<ComboBox>(karte, typeof(Kunde), "cboWa").SelectedValue));
                    Assert.Equal(werk, Convert.ToInt64(Feld<ComboBox>(karte, typeof(Kunde), "cboHe").SelectedValue));
                    Assert.Equal("15", Feld<TextBox>(karte, typeof(Kunde), "txtkw1").Text);
                }
            }
            finally
            {
                Properties.Settings.Default.Heizwerk = false;
            }
        }

        [Fact]
        public void Devices_and_animals_entered_in_the_customer_tabs_are_stored()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('" + Database.Db.Unique("Gerät") + "', 0, 0, 0, 0, 0)");
            using (TeldaTec.Win.Tierarzt.Geräter geraete = new TeldaTec.Win.Tierarzt.Geräter(kunde))
            {
                DataTable liste = (DataTable)Feld<DataGridView>(geraete, typeof(TeldaTec.Win.Tierarzt.Geräter), "gridDaten").DataSource;
                DataRow neu = liste.NewRow();
                neu["Bezeichnung"] = "Melkroboter";
                neu["Servicedatum"] = new DateTime(2026, 3, 1);
                neu["Intervall"] = 6;
                liste.Rows.Add(neu);
                Feld<ToolStripButton>(geraete, typeof(TeldaTec.Win.Tierarzt.Geräter), "tMenueSpeichern").PerformClick();
                // The DataSource is read again after saving, so the value computed on saving is
                // the one checked, not the row added before it.
                liste = (DataTable)Feld<DataGridView>(geraete, typeof(TeldaTec.Win.Tierarzt.Geräter), "gridDaten").DataSource;
                Assert.Equal(new DateTime(2026, 9, 1), Convert.ToDateTime(liste.Rows.Cast<DataRow>().Single()["Naechster"]));
            }
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde karte = new Kunde(kunde, 0);
                karte.Show(main.dockPanel);
                Application.DoEvents();
                TabControl reiter = Feld<TabControl>(karte, typeof(Kunde), "tabControl1");
                reiter.SelectedTab = reiter.TabPages.Cast<TabPage>().Single(t => t.Text == "Tierstamm");
                DataTable tiere = (DataTable)Feld<DataGridView>(karte, typeof(Kunde), "dataGridView2").DataSource;
                DataRow tier = tiere.NewRow();
                tier["Ohrmarkennummer"] = "AT555566667";
                tier["Name"] = "Resi";
                tiere.Rows.Add(tier);
                // toolStripButton14 saves the animal grid of the Tierstamm tab.
                Feld<ToolStripButton>(karte, typeof(Kunde), "toolStripButton14").PerformClick();
            }
            // kurz is filled from the last four characters of the ear tag, AT555566667 giving
            // 6667.
            Assert.Equal("6667", Database.Db.Scalar("SELECT kurz FROM TierStamm WHERE Name = 'Resi' AND KundenId = " + kunde));
        }
    }
}
