/*
 * Drive the customer window Kunde as a user would, inside a shown Main, then check what it stored
 * with SQL or by opening the stored customer again. Each test shows Main, docks a Kunde into
 * main.dockPanel with an id (0 or -1 for a new customer, a stored Id otherwise) and calls
 * Application.DoEvents after each step, so that load, focus and tab events run before the next
 * step reads the window. Tests that change a shared setting, the clerk's row or the Exchange
 * option keep the old value and put it back in finally.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The customer window as the customer list opens it, against the database stand-in.</summary>
    [Collection("Database")]
    public class KundeTests
    {
        /// <summary>
        /// A new customer typed in and saved must come back from the database: he is found by his
        /// name and opened in a second window on his Id, so both the write and the load by Id are
        /// checked.
        /// </summary>
        [Fact]
        public void A_new_customer_is_saved_by_the_window_and_opens_again()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde neu = new Kunde(0, 0);
                neu.Show(main.dockPanel);
                // Processing pending messages lets the window finish loading before its fields are
                // focused and filled.
                Application.DoEvents();
                string name = Database.Db.Unique("Kunde");
                // Typed in and left, as a user does: leaving a field writes it into the record.
                foreach (var eingabe in new[] { new[] { "txtName", name }, new[] { "txtOrt", "Wien" } })
                {
                    TextBox feld = Feld<TextBox>(neu, eingabe[0]);
                    feld.Focus();
                    feld.Text = eingabe[1];
                    // Focusing txtStrasse makes the box just filled lose focus, which is the leave
                    // the comment above relies on; the assertions on the reopened window depend on
                    // it.
                    Feld<TextBox>(neu, "txtStrasse").Focus();
                }
                Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();
                Application.DoEvents();

                // The name lookup takes its first row; the (long) cast unboxes Id and throws
                // unless the column value is a boxed long.
                long id = (long)DBAccess.KundeSelectSuchezu(name).Rows[0]["Id"];
                Kunde wieder = new Kunde(id, 0);
                wieder.Show(main.dockPanel);
                Application.DoEvents();
                Assert.Equal(name, Feld<TextBox>(wieder, "txtName").Text);
                Assert.Equal("Wien", Feld<TextBox>(wieder, "txtOrt").Text);
            }
        }

        /// <summary>
        /// Contact rows added before the customer exists must end up under him: after one save the
        /// window's kunden table holds a positive Id and the contact's KundenId equals it, which
        /// needs the customer written before the contacts.
        /// </summary>
        [Fact]
        public void A_contact_of_a_new_customer_is_saved_under_the_stored_customer()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde neu = new Kunde(-1, 0);
                neu.Show(main.dockPanel);
                Application.DoEvents();
                string name = Database.Db.Unique("Kontakt");
                // The cast holds only while AnsprechpartnerGrid is bound straight to a DataTable;
                // the contact is then added to that table, not typed into the grid.
                System.Data.DataTable kontakte = (System.Data.DataTable)Feld<DataGridView>(neu, "AnsprechpartnerGrid").DataSource;
                System.Data.DataRow kontakt = kontakte.NewRow();
                kontakt["Name"] = name;
                kontakte.Rows.Add(kontakt);
                Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();

                long kunde = (long)Feld<System.Data.DataTable>(neu, "kunden").Rows[0]["Id"];
                Assert.True(kunde > 0);
                Assert.Equal(kunde, System.Convert.ToInt64(Database.Db.Scalar("SELECT KundenId FROM Ansprechpartner WHERE Name = '" + name + "'")));
            }
        }

        /// <summary>
        /// Round trip between customers and the clerk's Exchange contacts: a new customer gets a
        /// contact Id in Excange, a note and phones edited in Exchange come back when tabPage7 is
        /// selected, a contact made in Exchange becomes a customer, and a renamed customer writes
        /// his name and street back to his contact.
        /// </summary>
        [Fact]
        public void A_note_changed_in_the_Exchange_contact_of_a_saved_customer_shows_in_Anmerkung()
        {
            // The clerk's row and the option are global, so the old row is kept here and both are
            // put back in finally.
            DataRow sachbearbeiter = Positionsdaten.Instance.SaRowId;
            DataTable konto = new DataTable();
            // A table with just the three mail columns, whose one row becomes the clerk's row
            // below; DataRowCollection.Add returns that new row.
            foreach (string spalte in new[] { "EmailDomain", "EmailBenutzer", "EmailPasswort" }) konto.Columns.Add(spalte);
            string benutzer = Database.Db.Unique("kontakte");
            string schluessel = TeldaTec.Win.Properties.Settings.Default.Sa + "excangekontakte";
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    // The clerk's mail account, which the start loads from his row, and the setting that keeps the
                    // customers in his Exchange contacts.
                    Positionsdaten.Instance.SaRowId = konto.Rows.Add("firma", benutzer, "geheim");
                    TeldaTec.Logik.Einstellungen.Instance.Speichern(schluessel, true);
                    // The customer's window (0: a new one), in which he gets a new name and is saved.
                    Kunde Umbenannt(long kunde)
                    {
                        Kunde fenster = new Kunde(kunde, 0);
                        fenster.Show(main.dockPanel);
                        Application.DoEvents();
                        TextBox feld = Feld<TextBox>(fenster, "txtName");
                        feld.Focus();
                        feld.Text = Database.Db.Unique("Kontakt");
                        Feld<TextBox>(fenster, "txtStrasse").Focus();
                        Feld<ToolStripButton>(fenster, "tKundeSave").PerformClick();
                        return fenster;
                    }
                    Kunde neu = Umbenannt(0);
                    long id = (long)Feld<DataTable>(neu, "kunden").Rows[0]["Id"];
                    // Convert.ToString turns both null and DBNull into an empty string, so the
                    // NotEqual check fails when no contact Id was stored, whichever way the column
                    // is empty.
                    string kontakt = Convert.ToString(Database.Db.Scalar("SELECT Excange FROM Kunden WHERE Id = " + id));
                    Assert.NotEqual("", kontakt);

                    // In Outlook the contact gets a note.
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    service.Credentials = new WebCredentials(benutzer, "geheim", "firma");
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    Contact contact = Contact.Bind(service, new ItemId(kontakt));
                    contact.Body = "Stall 2";
                    contact.Update(ConflictResolutionMode.AlwaysOverwrite);

                    TabControl register = Feld<TabControl>(neu, "tabControl1");
                    register.SelectedTab = Feld<TabPage>(neu, "tabPage7");
                    // Selecting tabPage7 is what pulls the contact into the window; DoEvents lets
                    // that run before the note is read from txtAnmerkung and from the Kunden row.
                    Application.DoEvents();
                    Assert.Equal("Stall 2", Feld<TextBox>(neu, "txtAnmerkung").Text);
                    Assert.Equal("Stall 2", Database.Db.Scalar("SELECT Anmerkung FROM Kunden WHERE Id = " + id));

                    // A contact with only an other and a primary phone: the other one becomes Telefon1, the primary one Telefon2.
                    contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = "0664 111";
                    contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = "0732 222";
                    contact.Update(ConflictResolutionMode.AlwaysOverwrite);
                    // Selecting another tab first makes tabPage7 a new selection again; setting
                    // SelectedTab to the tab already shown raises no change, and the phones would
                    // not be pulled.
                    register.SelectedTab = Feld<TabPage>(neu, "tabPage1");
                    register.SelectedTab = Feld<TabPage>(neu, "tabPage7");
                    Application.DoEvents();
                    Assert.Equal("0664 111", Database.Db.Scalar("SELECT Telefon1 FROM Kunden WHERE Id = " + id));
                    Assert.Equal("0732 222", Database.Db.Scalar("SELECT Telefon2 FROM Kunden WHERE Id = " + id));

                    // A contact made in Outlook with no mobile phone and no address is taken over as a customer whose
                    // Telefon1 is its second business phone and whose address stays empty.
                    string outlook = Database.Db.Unique("Outlook");
                    // Save without a folder puts the contact in the mailbox's default Contacts
                    // folder; only a surname and one phone are set.
                    Contact neuer = new Contact(service) { Surname = outlook };
                    neuer.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = "0316 123";
                    neuer.Save();
                    register.SelectedTab = Feld<TabPage>(neu, "tabPage1");
                    register.SelectedTab = Feld<TabPage>(neu, "tabPage7");
                    Application.DoEvents();
                    // Both lookups go by Name1 equal to the surname; the second expects
                    // DBNull.Value, which is what a null Strasse column gives.
                    Assert.Equal("0316 123", Database.Db.Scalar("SELECT Telefon1 FROM Kunden WHERE Name1 = '" + outlook + "'"));
                    Assert.Equal(DBNull.Value, Database.Db.Scalar("SELECT Strasse FROM Kunden WHERE Name1 = '" + outlook + "'"));

                    // A customer with a street, kept in that contact, which has no address: saved, he gives the contact
                    // his name and street.
                    long zweiter = Database.Db.Insert("INSERT INTO Kunden (Name1, Strasse, Ort, Firmenkunde, Nettorechnung, news, weihn, sms, Excange) VALUES ('"
                        + outlook + "', 'Hauptplatz 1', 'Graz', 0, 0, 0, 0, 0, '" + neuer.Id + "')");
                    Kunde alt = Umbenannt(zweiter);
                    Contact geaendert = Contact.Bind(service, neuer.Id);
                    Assert.Equal(Feld<TextBox>(alt, "txtName").Text, geaendert.Surname);
                    Assert.Equal("Hauptplatz 1", geaendert.PhysicalAddresses[PhysicalAddressKey.Home].Street);
                }
            }
            finally
            {
                Positionsdaten.Instance.SaRowId = sachbearbeiter;
                TeldaTec.Logik.Einstellungen.Instance.Speichern(schluessel, false);
            }
        }

        /// <summary>
        /// For the installation named in rvs1 the orders grid is bound on a new customer; an order
        /// added to it and saved with toolStripButton12 must be stored under the customer's new Id
        /// and be listed exactly once afterwards.
        /// </summary>
        [Fact]
        public void The_orders_tab_of_rvs_jaltaro_keeps_an_order_of_the_customer()
        {
            string installation = TeldaTec.Win.Properties.Settings.Default.rvs1;
            try
            {
                TeldaTec.Win.Properties.Settings.Default.rvs1 = "rvs_jaltaro";
                using (Main main = new Main(0))
                {
                    main.Show();
                    Kunde neu = new Kunde(0, 0);
                    neu.Show(main.dockPanel);
                    Application.DoEvents();
                    // The tab opens first for this installation.
                    DataTable auftraege = (DataTable)Feld<DataGridView>(neu, "dataGridView1").DataSource;
                    string text = Database.Db.Unique("Auftrag");
                    DataRow auftrag = auftraege.NewRow();
                    auftrag["Datum"] = DateTime.Today;
                    auftrag["Text"] = text;
                    auftraege.Rows.Add(auftrag);
                    Feld<ToolStripButton>(neu, "toolStripButton12").PerformClick();

                    long id = (long)Feld<DataTable>(neu, "kunden").Rows[0]["Id"];
                    Assert.Equal(id, Convert.ToInt64(Database.Db.Scalar("SELECT Kundennr FROM [1Aufträge1] WHERE Text = '" + text + "'")));
                    // The grid's source is read again after the save, and Select on the text must
                    // find one row, so reloading does not show the order twice.
                    Assert.Single(((DataTable)Feld<DataGridView>(neu, "dataGridView1").DataSource).Select("Text = '" + text + "'"));
                }
            }
            finally
            {
                TeldaTec.Win.Properties.Settings.Default.rvs1 = installation;
            }
        }

        /// <summary>
        /// With Grosstiere on, toolStripButton13 of a just saved customer opens a Fibu_Report whose
        /// C1Report is the consent declaration filled with that customer's row.
        /// </summary>
        [Fact]
        public void Betriebszustand_shows_the_declaration_of_consent_of_the_customer()
        {
            bool grosstiere = TeldaTec.Win.Properties.Settings.Default.Grosstiere;
            try
            {
                TeldaTec.Win.Properties.Settings.Default.Grosstiere = true;
                using (Main main = new Main(0))
                {
                    main.Show();
                    Kunde neu = new Kunde(0, 0);
                    neu.Show(main.dockPanel);
                    Application.DoEvents();
                    string name = Database.Db.Unique("Hof");
                    TextBox feld = Feld<TextBox>(neu, "txtName");
                    feld.Focus();
                    feld.Text = name;
                    Feld<TextBox>(neu, "txtStrasse").Focus();
                    Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();
                    Feld<ToolStripButton>(neu, "toolStripButton13").PerformClick();

                    // Last is taken among the open Fibu_Report forms; the report is closed at the
                    // end so a later search of OpenForms does not find it again.
                    TeldaTec.Win.Fibu.Fibu_Report report = Application.OpenForms.OfType<TeldaTec.Win.Fibu.Fibu_Report>().Last();
                    C1.C1Report.C1Report erklaerung = Feld<C1.C1Report.C1Report>(report, "c1Report1");
                    Assert.Equal("Zustimmungserklärung", erklaerung.ReportName);
                    Assert.Equal(name, ((DataTable)erklaerung.DataSource.Recordset).Rows[0]["name1"]);
                    report.Close();
                }
            }
            finally
            {
                TeldaTec.Win.Properties.Settings.Default.Grosstiere = grosstiere;
            }
        }

        /// <summary>
        /// A customer with bank code and account number but no IBAN: F11 must fill Swift with the
        /// bic of the Banken row of that code and an IBAN starting with AT.
        /// </summary>
        [Fact]
        public void F11_in_the_delivery_terms_gives_each_customer_with_an_account_his_IBAN_and_BIC()
        {
            // Next's upper bound is exclusive, so the code has five digits, 10000 to 99998.
            string blz = new Random().Next(10000, 99999).ToString();
            Database.Db.Insert("INSERT INTO Banken (blz, bic, Name) VALUES ('" + blz + "', 'TESTATWW', 'Testbank')");
            long id = Database.Db.Insert("INSERT INTO Kunden (Name1, BLZ, Konto, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('Konto', '" + blz + "', '28012345678', 0, 0, 0, 0, 0)");
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde kunde = new Kunde(id, 0);
                kunde.Show(main.dockPanel);
                Application.DoEvents();
                Aufruf(kunde, "cboLb_KeyDown", new object[] { null, new KeyEventArgs(Keys.F11) });
                Assert.Equal("TESTATWW", Database.Db.Scalar("SELECT Swift FROM Kunden WHERE Id = " + id));
                Assert.Equal("AT", Convert.ToString(Database.Db.Scalar("SELECT IBAN FROM Kunden WHERE Id = " + id)).Substring(0, 2));
            }
        }
    }
}
