/*
 * Drives the credit-note windows end to end against the database. Each test arranges its rows with
 * plain SQL, builds the main window, opens a credit note through the list's double-click handler,
 * and then reads or works the window's private controls by reflection. Modal questions raised
 * while a handler runs are answered by Forms timers, which tick inside the modal loop; most are
 * scoped by using or finally. Results are checked through DBAccess and, for dialling and
 * documents, through files below the directories named by TELDATEC_ANRUFE and TELDATEC_FTPS.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>A credit note made from an invoice, edited and saved in its window and opened again from the list.</summary>
    [Collection("Database")]
    public class GutschriftTests
    {
        /// <summary>The customers' credit notes (Verkauf ▸ Gutschrift).</summary>
        static GutschriftListe KundenGutschriften(Main main)
        {
            // The setting is cleared before the list is built, because while it is set the list
            // shows the suppliers' notes.
            Properties().gutschriftl = false;
            GutschriftListe liste = new GutschriftListe(0);
            liste.Show(main.dockPanel);
            Application.DoEvents();
            return liste;
        }

        static Gutschrift AusListe(Main main, long id)
        {
            GutschriftListe liste = KundenGutschriften(main);
            DataGridView grid = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
            // Equals compares boxed values, so the row matches only when its Id column holds a
            // long equal to id.
            int zeile = grid.Rows.Cast<DataGridViewRow>().First(z => Equals(((DataRowView)z.DataBoundItem)["Id"], id)).Index;
            // Stands for a left double-click on column 0 of that row by calling the list's private
            // handler directly.
            Aufruf(liste, "gridDaten_CellMouseDoubleClick", new object[] { grid,
                new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            Application.DoEvents();
            // The window the double-click opened is the newest Gutschrift among the dock panel's
            // documents.
            return main.dockPanel.Documents.OfType<Gutschrift>().Last();
        }

        [Fact]
        public void A_credit_note_made_from_an_invoice_is_saved_in_its_window_and_opens_again_from_the_list()
        {
            string name = Database.Db.Unique("Huber");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Linz', 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Name1, Ort, Nummer, RNummer, Datum, StatusId, Firmenkunde, LFirmenkunde, Bank, Bar, geprüft, DDatum, ZDatum, Nettore, MonatsRechnung, kassa, Provision, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, AnsprechpartnerId, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Linz', 1, '1', GETDATE(), 1, 0, 0, 0, 0, 0, '19000101', '19000101', 0, 0, 0, 0, 0, 0, 0, 0, 1)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, Listenpreis, Einheit, LastUpdate) VALUES ("
                + rechnung + ", 1, 'Wartung', 1, 0, 80, 0, 20, 80, 90, 'Std', 1)");
            long nummer = DBAccess.GutschriftSelectMaxNr(DateTime.Now) + 1;
            // As the invoice window's "Gutschrift" button makes it from the chosen positions.
            long id = DBAccess.RechnungenUmwandlungGById(rechnung, 0, "");
            foreach (DataRow zeile in DBAccess.RechnungenSelectByIdU(rechnung).Rows)
                DBAccess.RechnungenUmwandlungByDetailsG((long)zeile["Id"], id, rechnung);

            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Assert.Equal(name, Feld<TextBox>(gutschrift, "txtName").Text);
                Assert.Equal(Utils.CreateGNummer(nummer, DateTime.Now), Feld<TextBox>(gutschrift, "txtNummerAn").Text);
                DataTable positionen = Feld<GridArtikel>(gutschrift, "gridDetails").details;
                Assert.Equal("Wartung", positionen.Rows[0]["Text"]);
                // The unit and list price come along.
                Assert.Equal("Std", positionen.Rows[0]["Einheit"]);
                Assert.Equal(90f, Convert.ToSingle(positionen.Rows[0]["Listenpreis"]));
                // One position at 80 net with 20 % VAT gives 80 × 1.2 = 96 gross.
                Assert.Equal("Netto 80,00   Brutto 96,00", Feld<Label>(gutschrift, "lblSumme").Text);
                positionen.Rows[0]["Text"] = "Wartung storniert";
                TextBox ort = Feld<TextBox>(gutschrift, "txtOrt");
                ort.Focus();
                ort.Text = "Wels";
                // The window saves on every tab switch.
                Feld<TabControl>(gutschrift, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                gutschrift.Close();

                // The note is opened again from a new list, so the values come from the database
                // and not from the closed window.
                Gutschrift wieder = AusListe(main, id);
                Assert.Equal("Wels", Feld<TextBox>(wieder, "txtOrt").Text);
                Assert.Equal("Wartung storniert", Feld<GridArtikel>(wieder, "gridDetails").details.Rows[0]["Text"]);
                Assert.Equal(rechnung, Convert.ToInt64(DBAccess.GutschriftSelectById(id).Rows[0]["RechnungId"]));
            }
        }

        /// <summary>
        /// Arranges a customer, an invoice and a credit note on that invoice, all under the unique
        /// name, with two positions at 20 % VAT: Wartung 100 and Porto 10. That is 110 net and 132
        /// gross. Returns the credit note's Id.
        /// </summary>
        static long Gutschrift(string name)
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Linz', 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Name1, Ort, Nummer, RNummer, Datum, StatusId, Firmenkunde, LFirmenkunde, Bank, Bar, geprüft, DDatum, ZDatum, Nettore, MonatsRechnung, kassa, Provision, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, AnsprechpartnerId, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Linz', 1, '" + name + "', GETDATE(), 1, 0, 0, 0, 0, 0, '19000101', '19000101', 0, 0, 0, 0, 0, 0, 0, 0, 1)");
            long id = Database.Db.Insert("INSERT INTO Gutschrift (KundenId, Name1, Ort, Nummer, GNummer, Datum, StatusId, RechnungId, Firmenkunde, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Linz', 1, 'G-" + name + "', GETDATE(), 1, " + rechnung + ", 0, 1)");
            Database.Db.Insert("INSERT INTO GutschriftDetails (GutschriftId, Position, Text, Menge, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis, LastUpdate) VALUES (" + id + ", 1, 'Wartung', 1, 100, 20, 100, 0, 0, 0, 1)");
            Database.Db.Insert("INSERT INTO GutschriftDetails (GutschriftId, Position, Text, Menge, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis, LastUpdate) VALUES (" + id + ", 2, 'Porto', 1, 10, 20, 10, 0, 0, 0, 1)");
            return id;
        }

        static void Klick(object form, string name)
        {
            // DoEvents lets the messages queued by the click's handler run before the test goes
            // on.
            Feld<ToolStripButton>(form, name).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void A_new_credit_note_is_numbered_when_saved_shown_among_the_customers_not_the_suppliers_and_deleted()
        {
            string name = Database.Db.Unique("Berger");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Wels', 0, 0)");
            // While the test runs, this timer picks this test's customer in any open modal
            // customer list and confirms any "Löschen?" question. It ticks inside ShowDialog's
            // loop, where the test thread itself is blocked.
            var waehlen = new Timer { Interval = 200 };
            waehlen.Tick += (s, e) =>
            {
                foreach (Kundenliste picker in Application.OpenForms.OfType<Kundenliste>().Where(f => !f.IsDisposed && f.Modal && f.Visible).ToList())
                {
                    DataGridView kunden = Feld<DataGridView>(picker, "gridDaten");
                    int zeile = kunden.Rows.Cast<DataGridViewRow>().First(z => Equals(((DataRowView)z.DataBoundItem)["Id"], kunde)).Index;
                    Aufruf(picker, "gridDaten_CellMouseDoubleClick", new object[] { kunden, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                }
                // Yes or Ja, since the button text follows the language of the message box.
                foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.Text == "Löschen?").ToList())
                    frage.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "Ja").PerformClick();
            };
            waehlen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    GutschriftListe liste = KundenGutschriften(main);
                    // The Neu button is a field of the base list type. Single asserts that exactly
                    // one credit note window opened.
                    Feld<ToolStripButton>(liste, typeof(Liste), "tMenueNeu").PerformClick();
                    Application.DoEvents();
                    Gutschrift gutschrift = main.dockPanel.Documents.OfType<Gutschrift>().Single();
                    // Its contacts tab opens, and is left, while it has no customer.
                    Seite(gutschrift, "tabPage5");
                    // Leaving a cell of the still empty contacts grid must not throw.
                    Aufruf(Feld<DataGridView>(gutschrift, "AnsprechpartnerGrid"), "OnCellLeave", new object[] { new DataGridViewCellEventArgs(0, 0) });
                    Seite(gutschrift, "tabPage1");
                    // "Kunde wählen" opens the customer list at once while no name is filled in.
                    Feld<LinkLabel>(gutschrift, "cmdKundenAuswählen").GetType().GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Feld<LinkLabel>(gutschrift, "cmdKundenAuswählen"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                    // By the time the picker's modal loop returns, the timer has double-clicked
                    // the customer, so the name box is filled.
                    Application.DoEvents();
                    Assert.Equal(name, Feld<TextBox>(gutschrift, "txtName").Text);
                    DataTable positionen = Feld<GridArtikel>(gutschrift, "gridDetails").details;
                    DataRow position = positionen.NewRow();
                    position["Text"] = "Retoure";
                    position["Menge"] = 1;
                    position["Preis"] = 50;
                    position["Summe"] = 50;
                    position["MwStSatz"] = 20;
                    positionen.Rows.Add(position);
                    Klick(gutschrift, "tMainSave");

                    DataRow beleg = DBAccess.GutschriftSelectOverview(" where Gutschrift.KundenId = " + kunde).Rows.Cast<DataRow>().Single();
                    // Saving numbered the note with the highest number for today.
                    Assert.Equal(Utils.CreateGNummer(DBAccess.GutschriftSelectMaxNr(DateTime.Now), DateTime.Now), beleg["Nummer"]);
                    Assert.Equal(Convert.ToString(beleg["Nummer"]), Feld<TextBox>(gutschrift, "txtNummerAn").Text);
                    Assert.Equal("Retoure", DBAccess.GutschriftDetailsSelectByRechnungenId((long)beleg["Id"], 1).Rows[0]["Text"]);
                    // Reads the grid's DataSource on each call, so it reflects the list as it
                    // stands after each setting change.
                    Func<bool> gelistet = () => ((DataTable)Feld<DataGridView>(liste, typeof(Liste), "gridDaten").DataSource).Rows.Cast<DataRow>().Any(r => Equals(r["Id"], beleg["Id"]));
                    // Einkauf ▸ Gutschriftl: the suppliers' credit notes; Verkauf ▸ Gutschrift: the customers'.
                    Properties().gutschriftl = true;
                    Assert.False(gelistet());
                    Properties().gutschriftl = false;
                    Assert.True(gelistet());

                    gutschrift.Close();
                    DataGridView grid = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                    // Makes this note's row current, because the delete button acts on the current
                    // row; the timer confirms the question.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(((DataRowView)z.DataBoundItem)["Id"], beleg["Id"])).Cells[1];
                    Feld<ToolStripButton>(liste, typeof(Liste), "tMenueLoeschen").PerformClick();
                    Application.DoEvents();
                    Assert.False(gelistet());
                    // Deleting the note removed its positions as well.
                    Assert.Equal(0, DBAccess.GutschriftDetailsSelectByRechnungenId((long)beleg["Id"], 1).Rows.Count);
                }
            }
            finally
            {
                // Stops the timer so it cannot pick or confirm anything in later tests.
                waehlen.Stop();
            }
        }

        /// <summary>
        /// Settings.Default is one object shared by every test in the process, so a value set here
        /// stays set for the tests that follow.
        /// </summary>
        static TeldaTec.Win.Properties.Settings Properties()
        {
            return TeldaTec.Win.Properties.Settings.Default;
        }

        [Fact]
        public void A_credit_note_is_paid_out_and_its_invoice_opens_by_double_click()
        {
            string name = Database.Db.Unique("Auer");
            long id = Gutschrift(name);
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Seite(gutschrift, "tabPage3");
                Feld<RadioButton>(gutschrift, "optBank").Checked = true;
                // A part typed into the amount box, then the rest that the box shows ("€ 32,00").
                Feld<TextBox>(gutschrift, "textBox7").Text = "100";
                // The first click pays out 100 of the 132 gross, and the box then shows the
                // remaining 132 − 100 = 32, formatted as currency in the current culture.
                Feld<Button>(gutschrift, "btnErzeugen").PerformClick();
                Application.DoEvents();
                Assert.Equal(32.0.ToString("c"), Feld<TextBox>(gutschrift, "textBox7").Text);
                Feld<Button>(gutschrift, "btnErzeugen").PerformClick();
                Application.DoEvents();
                DataRow[] auszahlungen = DBAccess.Auszahl(id).Rows.Cast<DataRow>().ToArray();
                Assert.Equal("Bank", auszahlungen[0]["Zahlungsart"]);
                // Rounded to three places, since the stored amounts are compared as doubles: one
                // bank payment of 100 and one of 32.
                Assert.Equal(new[] { 100.0, 32.0 }, auszahlungen.Select(a => Math.Round(Convert.ToDouble(a["Zahlungsbetrag"]), 3)));
                // Nothing is left open, and the note's status becomes 5.
                Assert.Equal(0.0, Convert.ToDouble(DBAccess.AuszahlungZa(id).Rows[0]["s"]), 3);
                Assert.Equal(5, DBAccess.GutschriftSelectById(id).Rows[0]["StatusId"]);

                // The handler is called with null sender and arguments; it must open exactly one
                // invoice window.
                Aufruf(gutschrift, "txtrNummer_MouseDoubleClick", null, null);
                Application.DoEvents();
                Assert.Single(main.dockPanel.Documents.OfType<Rechnungen>());
            }
        }

        [Fact]
        public void A_contact_s_phone_clicked_after_the_contacts_tab_was_opened_twice_is_dialled_once()
        {
            long id = Gutschrift(Database.Db.Unique("Pichler"));
            object kunde = DBAccess.GutschriftSelectById(id).Rows[0]["KundenId"];
            Database.Db.Insert("INSERT INTO Ansprechpartner (KundenId, Art, Name, Telefon1) VALUES (" + kunde + ", 1, 'Pichler', '0732 / 55-66')");
            // Each number the dial link is asked to call is appended as a line of this file.
            string anrufe = Path.Combine(Environment.GetEnvironmentVariable("TELDATEC_ANRUFE"), "anrufe.txt");
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                // The contacts tab is opened, left and opened again, so the number must still be
                // dialled only once.
                foreach (string seite in new[] { "tabPage5", "tabPage2", "tabPage5" }) Seite(gutschrift, seite);
                // The file may already hold lines from earlier runs, so only the lines added after
                // this count are compared.
                int vorher = File.Exists(anrufe) ? File.ReadAllLines(anrufe).Length : 0;
                // A click on column 8, row 0 of the contacts grid; the number '0732 / 55-66'
                // reaches the dial link as the digits 07325566.
                Aufruf(Feld<DataGridView>(gutschrift, "AnsprechpartnerGrid"), "OnCellClick", new object[] { new DataGridViewCellEventArgs(8, 0) });
                Assert.Equal(new[] { "07325566" }, File.ReadAllLines(anrufe).Skip(vorher));
            }
        }

        [Fact]
        public void An_opening_text_block_is_saved_on_Zusatzinfos_chosen_again_from_its_list_and_deleted()
        {
            string name = Database.Db.Unique("Wolf");
            long id = Gutschrift(name);
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Seite(gutschrift, "tabPage2");
                TextBox vorwort = Feld<TextBox>(gutschrift, "txtVorwort");
                ToolStripComboBox bausteine = Feld<ToolStripComboBox>(gutschrift, "toolStripgut");
                // A second block whose name starts with the first one shows that FindStringExact
                // matches the whole name and not a prefix.
                foreach (string baustein in new[] { name, name + " Kulanz" })
                {
                    vorwort.Text = "Text " + baustein;
                    bausteine.Text = baustein;
                    Klick(gutschrift, "toolStripButtongut");
                }
                // The user opens the list and chooses the first block: its text becomes the opening text.
                vorwort.Text = "";
                // Opening the drop-down fills the list; choosing the block puts its text into the
                // opening text.
                Aufruf(bausteine, "OnDropDown", new object[] { EventArgs.Empty });
                bausteine.ComboBox.SelectedIndex = bausteine.ComboBox.FindStringExact(name);
                Assert.Equal("Text " + name, vorwort.Text);

                // The chosen block is deleted both from the list and from the stored text blocks.
                Klick(gutschrift, "toolStripButtonlögut");
                Assert.Equal(-1, bausteine.ComboBox.FindStringExact(name));
                Assert.DoesNotContain(DBAccess.BezeichnungSelect(46).Rows.Cast<DataRow>(), r => (string)r["Text"] == name);
            }
        }

        [Fact]
        public void The_credit_note_lists_export_shows_the_days_credit_notes_with_the_customers_bank_account()
        {
            string name = Database.Db.Unique("Kurz");
            long id = Gutschrift(name);
            // Gives the customer a bank account that the export must show next to the note.
            Database.Db.Scalar("UPDATE Kunden SET IBAN = 'AT611904300234573201', Swift = 'BKAUATWW' WHERE Id = (SELECT KundenId FROM Gutschrift WHERE Id = " + id + ")");
            using (Main main = new Main(0))
            {
                main.Show();
                GutschriftListe liste = KundenGutschriften(main);
                // The day asked for: today, as offered.
                using (Frage.Einmal("Form", f => f.DialogResult = DialogResult.OK))
                    Feld<ToolStrip>(liste, typeof(Liste), "tMenue").Items["tMenueExport"].PerformClick();
                // The export window is still open after the day has been answered; it is closed
                // once the row has been read.
                Export export = Application.OpenForms.OfType<Export>().Single();
                DataRow zeile = ((DataTable)Feld<DataGridView>(export, "gridExport").DataSource).Rows.Cast<DataRow>().Single(r => (long)r["Id"] == id);
                export.Close();
                Assert.Equal("AT611904300234573201", zeile["IBAN"]);
                Assert.Equal("BKAUATWW", zeile["BIC"]);
                // The gross sum is (100 + 10) × 1.2 = 132.
                Assert.Equal(132, Convert.ToDouble(zeile["SummeBrutto"]), 3);
            }
        }

        [Fact]
        public void A_document_attached_to_a_credit_note_lies_on_the_document_server_is_listed_with_it_and_deleted()
        {
            long id = Gutschrift(Database.Db.Unique("Stein"));
            string name = Database.Db.Unique("Retoure") + ".pdf";
            string datei = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(datei, "%PDF-1.4 " + name);
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Seite(gutschrift, "tabPage8");
                DataGridView dokumente = Feld<DataGridView>(gutschrift, "datadocument");
                using (RechnungenTests.DateiWaehlen(datei))
                    Klick(gutschrift, "toolStripButton5");
                DataRow dokument = ((DataRowView)dokumente.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Row;
                Assert.Equal(name, dokument["name"]);
                string aufServer = Path.Combine(Environment.GetEnvironmentVariable("TELDATEC_FTPS"), "dateien", "TeldaTec", DateTime.Now.Year.ToString(), dokument["Id"].ToString());
                Assert.Equal(File.ReadAllText(datei), File.ReadAllText(aufServer));

                dokumente.Rows[0].Selected = true;
                // The delete question that the clear button raises is answered Yes.
                Frage.Beantworten(DialogResult.Yes);
                Klick(gutschrift, "tMenueSucheClear");
                Assert.Empty(dokumente.Rows);
                Assert.False(File.Exists(aufServer));
            }
            // The temporary source file is removed only after the window has gone.
            File.Delete(datei);
        }

        [Fact]
        public void Historie_shows_the_credit_notes_log_written_while_its_window_is_open()
        {
            long id = Gutschrift(Database.Db.Unique("Haas"));
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                // As the preview logs the credit note's PDF when it is saved.
                Database.Db.Insert("INSERT INTO EmailSp (Datum, Export, ArtId, Login, Pc, Druckart, art) VALUES (GETDATE(), 'Gutschrift.pdf', " + id + ", '', 'pc', 'Speichern', 5)");
                // Starts at -1, so the assert also fails if the history window never opens.
                int eintraege = -1;
                // "Keine Historie ..." would be confirmed.
                using (Frage.Einmal("MessageBoxForm", f => f.DialogResult = DialogResult.OK))
                using (Frage.Einmal("Historie_Time", f => { eintraege = Feld<DataGridView>(f, "gridDaten").Rows.Count; f.Close(); }))
                    Klick(gutschrift, "toolStripButton22");
                Assert.Equal(1, eintraege);
            }
        }

        [Fact]
        public void A_credit_note_is_released_only_when_each_position_has_its_account()
        {
            long ohne = Gutschrift(Database.Db.Unique("Frank"));
            long mit = Gutschrift(Database.Db.Unique("Falk"));
            // The account each position takes from its article.
            Database.Db.Scalar("UPDATE GutschriftDetails SET Kontierung = '4000' WHERE GutschriftId = " + mit);
            using (Main main = new Main(0))
            {
                main.Show();
                // Without an account the release is refused, and the window says so.
                using (Frage.Jedesmal("MessageBoxForm", f => f.DialogResult = DialogResult.OK))
                    Klick(AusListe(main, ohne), "toolStripButton20");
                // The refused note keeps the status 1 it was inserted with; the note whose
                // positions have an account gets status 8.
                Assert.Equal(1, DBAccess.GutschriftSelectById(ohne).Rows[0]["StatusId"]);
                Klick(AusListe(main, mit), "toolStripButton20");
                Assert.Equal(8, DBAccess.GutschriftSelectById(mit).Rows[0]["StatusId"]);
            }
        }

        [Fact]
        public void UID_uebernehmen_with_a_net_credit_note_reckons_its_positions_without_VAT()
        {
            long id = Gutschrift(Database.Db.Unique("Kern"));
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Seite(gutschrift, "tabPage4");
                Feld<TextBox>(gutschrift, "txtUId").Text = "ATU12345678";
                Feld<CheckBox>(gutschrift, "chkNettorechnung").Checked = true;
                using (Frage.Jedesmal("MessageBoxForm", f => f.DialogResult = DialogResult.OK))
                {
                    // Applies the UID with the net checkbox set; every message box it shows is
                    // confirmed.
                    Feld<Button>(gutschrift, "button21").PerformClick();
                    Application.DoEvents();
                }
                // Back on the positions tab, where the price is typed.
                Feld<TabControl>(gutschrift, "tabControl1").SelectedIndex = 0;
                Application.DoEvents();
                // A price typed now is reckoned without VAT.
                GridArtikel positionen = Feld<GridArtikel>(gutschrift, "gridDetails");
                RechnungenTests.Tippen(positionen, 0, "colPreis", "200");
                // Without VAT the gross equals the net price: 200.
                Assert.Equal(200, Convert.ToDouble(positionen.details.Rows[0]["SummeBrutto"]), 3);
            }
            // Empties the shared setting mwst after the window is disposed, so the tests that
            // follow start from an empty value.
            TeldaTec.Win.Properties.Settings.Default.mwst = "";
        }

        [Fact]
        public void A_credit_note_is_made_from_the_picked_positions_of_another()
        {
            string name = Database.Db.Unique("Lang");
            long id = Gutschrift(name);
            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Seite(gutschrift, "tabPage7");
                DataTable auswahl = (DataTable)Feld<DataGridView>(gutschrift, "gridDaten").DataSource;
                // Porto is unchecked, so only Wartung is carried over.
                auswahl.Rows.Cast<DataRow>().Single(r => (string)r["Text"] == "Porto")["Auswahl"] = false;
                Feld<ToolStripButton>(gutschrift, "toolStripButton9").PerformClick();
                Application.DoEvents();
                Gutschrift neu = main.dockPanel.Documents.OfType<Gutschrift>().Last();
                Assert.NotSame(gutschrift, neu);
                // Making the new note disposes the window it was made from.
                Assert.True(gutschrift.IsDisposed);
                // The copy is found by the unique name, leaving out the original note.
                DataRow kopie = DBAccess.GutschriftSelectOverview(" where Gutschrift.Name1 = '" + name + "' and Gutschrift.Id <> " + id).Rows.Cast<DataRow>().Single();
                Assert.Equal(new[] { "Wartung" }, DBAccess.GutschriftDetailsSelectByRechnungenId((long)kopie["Id"], 1).Rows.Cast<DataRow>().Select(r => (string)r["Text"]));
                Assert.Equal(name, Feld<TextBox>(neu, "txtName").Text);
            }
        }
    }
}
