/*
 * Exercise the invoice window Rechnungen as the invoice list, the customer list and a stored
 * invoice open it, checking each user-like step through the window's fields and through SQL on the
 * stored rows. Rechnung stores the usual fixture, a customer with a one-position invoice; Oeffnen
 * and NeueRechnung dock a window into a shown Main; Tippen edits a position cell, Zeile finds a
 * grid row by Id and Doppelklick raises a grid's double-click handler. Questions, pickers and file
 * dialogs are answered by Windows Forms timers, whose Tick also fires while a modal window runs
 * its own message loop; each timer here is stopped in finally or by disposal at the end of its
 * using block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The invoice window as the invoice list and the customer list open it, against the database stand-in.</summary>
    [Collection("Database")]
    public partial class RechnungenTests
    {
        /// <summary>
        /// Selects the row and names the same row in the event args (column 0, two clicks, left
        /// button), then calls the handler with the grid as sender, so a handler reading either the
        /// selection or the event's row gets this row; DoEvents then lets an opened window load.
        /// </summary>
        static void Doppelklick(object form, DataGridView grid, int zeile)
        {
            grid.Rows[zeile].Selected = true;
            Aufruf(form, "gridDaten_CellMouseDoubleClick", grid,
                new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            Application.DoEvents();
        }

        /// <summary>Types wert into a cell of the positions, as the user does.</summary>
        internal static void Tippen(GridArtikel positionen, int zeile, string spalte, string wert)
        {
            // BeginEdit(true) selects the cell's text, so assigning Text replaces it;
            // EditingControl is null when no edit could start, as on a read-only cell, and the
            // assignment then throws. EndEdit commits the value, so sums that follow the cell are
            // up to date after DoEvents.
            DataGridView grid = Feld<DataGridView>(positionen, "gridDaten");
            grid.CurrentCell = grid[spalte, zeile];
            grid.BeginEdit(true);
            grid.EditingControl.Text = wert;
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>Answers the modal window titled titel with the button text (Yes/No or Ja/Nein).</summary>
        static Timer Antwort(string titel, params string[] knopf)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matching forms first, because clicking a button closes the
                // form and changes OpenForms; First throws if a matching form has none of the
                // given button texts.
                foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == titel).ToList())
                    frage.Controls.OfType<Button>().First(b => knopf.Contains(b.Text)).PerformClick();
            };
            // The timer runs from now until its using block disposes it, so it answers every such
            // question asked in between, including those asked on closing.
            timer.Start();
            return timer;
        }

        /// <summary>"Neu" of the invoice list, shown in the main window: the new invoice's window.</summary>
        static Rechnungen NeueRechnung(Main main)
        {
            main.Show();
            RechnungenListe liste = new RechnungenListe(false, 0, "");
            liste.Show(main.dockPanel);
            Application.DoEvents();
            Feld<ToolStripButton>(liste, "toolStripButton2").PerformClick();
            Application.DoEvents();
            // Single throws unless exactly one invoice window is docked, so this must run before
            // any other Rechnungen is opened in this Main.
            return main.dockPanel.Documents.OfType<Rechnungen>().Single();
        }

        static int Zeile(DataGridView grid, long id)
        {
            // The grid's new row is skipped before its bound item is read. Equals on boxed values
            // also compares types, so a boxed int Id never equals the long: the Id column must
            // hold longs. First throws when no row has the Id.
            return grid.Rows.Cast<DataGridViewRow>().First(z => !z.IsNewRow && Equals(((DataRowView)z.DataBoundItem)["Id"], id)).Index;
        }

        /// <summary>
        /// A new invoice gets its customer through the picker, one position and a save; the stored
        /// invoice is then found in the invoice list and through the customer list's documents, and
        /// each double click must open a further window with the saved values.
        /// </summary>
        [Fact]
        public void A_new_invoice_for_a_customer_is_saved_with_its_positions_and_opens_again_from_the_customer_list()
        {
            string name = Database.Db.Unique("Maier");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Graz', 0, 0)");
            // The customer list opened as picker: the user double clicks the customer.
            var waehlen = new Timer { Interval = 200 };
            waehlen.Tick += (s, e) =>
            {
                foreach (Kundenliste picker in Application.OpenForms.OfType<Kundenliste>().Where(f => f.Modal).ToList())
                {
                    DataGridView kunden = Feld<DataGridView>(picker, "gridDaten");
                    Doppelklick(picker, kunden, Zeile(kunden, kunde));
                }
            };
            waehlen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    Rechnungen neu = NeueRechnung(main);
                    // "Lieferanschrift wählen" picks the customer of the new invoice.
                    Aufruf(neu, "linkLabel1_LinkClicked_1", null, null);
                    Application.DoEvents();
                    Assert.Equal(name, Feld<TextBox>(neu, "txtName").Text);
                    // A position typed into the positions: quantity, text, VAT and price; the total is shown.
                    GridArtikel positionen = Feld<GridArtikel>(neu, "gridDetails");
                    Tippen(positionen, 0, "colMenge", "2");
                    Tippen(positionen, 0, "colText", "Beratung");
                    Tippen(positionen, 0, "colMwSt", "20");
                    Tippen(positionen, 0, "colPreis", "50");
                    // 2 × 50 gives 100 net, plus 20 % VAT 120 gross; the expected text uses a
                    // comma as decimal separator, so it matches only under a culture that formats
                    // numbers that way.
                    Assert.Equal("120,00", Feld<TextBox>(neu, "txtSummeBrutto").Text);
                    // A trailing * in TabText marks unsaved changes; after saving the title
                    // becomes Rechnung and the stored number.
                    Assert.EndsWith("*", neu.TabText);
                    Feld<ToolStripButton>(neu, "tMainSave").PerformClick();
                    Application.DoEvents();

                    // Single also proves that one save stored one invoice for the customer.
                    DataRow rechnung = DBAccess.RechnungenSelectOverview(" where Rechnungen.KundenId = " + kunde).Rows.Cast<DataRow>().Single();
                    Assert.NotEqual("", rechnung["Nummer"].ToString());
                    Assert.Equal("Rechnung " + rechnung["Nummer"], neu.TabText);
                    Assert.Equal(100, Convert.ToDouble(rechnung["SummeNetto"]), 3);
                    Assert.Equal(120, Convert.ToDouble(rechnung["SummeBrutto"]), 3);

                    // The invoice list shows the saved invoice; selecting it shows its positions, a double click opens it.
                    RechnungenListe liste = main.dockPanel.Documents.OfType<RechnungenListe>().Single();
                    DataGridView rechnungen = Feld<DataGridView>(liste, "gridDaten");
                    int zeile = Zeile(rechnungen, (long)rechnung["Id"]);
                    // Clearing and then selecting one row makes the selection change, which fills
                    // gridDetails with that invoice's positions.
                    rechnungen.ClearSelection();
                    rechnungen.Rows[zeile].Selected = true;
                    Application.DoEvents();
                    Assert.Equal("Beratung", Feld<DataGridView>(liste, "gridDetails")["colText", 0].Value);
                    Assert.Equal(1, Convert.ToInt32(Database.Db.Scalar("SELECT Position FROM RechnungenDetails WHERE RechnungId = " + rechnung["Id"])));
                    Doppelklick(liste, rechnungen, zeile);
                    // Last is the newest docked invoice window; NotSame shows that a second window
                    // opened instead of the new one being brought back.
                    Rechnungen ausListe = main.dockPanel.Documents.OfType<Rechnungen>().Last();
                    Assert.NotSame(neu, ausListe);
                    Assert.Equal(rechnung["Nummer"].ToString(), Feld<TextBox>(ausListe, "txtNummer").Text);

                    Kundenliste kundenliste = new Kundenliste(0);
                    kundenliste.Show(main.dockPanel);
                    Application.DoEvents();
                    DataGridView kundenGrid = Feld<DataGridView>(kundenliste, "gridDaten");
                    // The current cell goes into the first visible column, because the grid throws
                    // when a hidden cell is made current; moving the current row shows that
                    // customer's documents in gridDetails.
                    kundenGrid.CurrentCell = kundenGrid[kundenGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, Zeile(kundenGrid, kunde)];
                    Application.DoEvents();
                    GridDetailsKunde belege = Feld<GridDetailsKunde>(kundenliste, "gridDetails");
                    // The handler belongs to the GridDetailsKunde control, so that control is
                    // passed as the owner; row 0 is the customer's only document, the saved
                    // invoice.
                    Doppelklick(belege, Feld<DataGridView>(belege, "gridDaten"), 0);

                    Rechnungen wieder = main.dockPanel.Documents.OfType<Rechnungen>().Last();
                    Assert.NotSame(neu, wieder);
                    Assert.Equal(name, Feld<TextBox>(wieder, "txtName").Text);
                    DataGridView wiederPositionen = Feld<DataGridView>(Feld<GridArtikel>(wieder, "gridDetails"), "gridDaten");
                    Assert.Equal("Beratung", wiederPositionen["colText", 0].Value);
                    Assert.Equal(120, Convert.ToDouble(wiederPositionen["colSummeBrutto", 0].Value), 3);
                }
            }
            finally
            {
                // Stopping in finally keeps the picker timer from running into later tests when an
                // assertion fails.
                waehlen.Stop();
            }
        }
    
        /// <summary>
        /// An article found with F3 fills a position's text, unit, price and margin, and closing
        /// the unsaved invoice first keeps it on Cancel and then drops it on No.
        /// </summary>
        [Fact]
        public void An_article_is_taken_into_a_position_with_F3_and_the_window_closes_on_No()
        {
            string text = Database.Db.Unique("Wartung");
            string nummer = Database.Db.Unique("W");
            // Purchase price 40, sale price 60 and 20 % VAT are the numbers the margin and total
            // checks below are built on.
            Database.Db.Insert("INSERT INTO Artikel (ArtikelId, Text, Einheit, Einkaufspreis, Listenpreis, Preis, MwStSatz) VALUES ('" + nummer + "', '" + text + "', 'Std', 40, 60, 60, 20)");
            // The article list opened by F3 shows the articles found for the typed text: the user double clicks the first.
            var waehlen = new Timer { Interval = 200 };
            waehlen.Tick += (s, e) =>
            {
                foreach (Artikelliste picker in Application.OpenForms.OfType<Artikelliste>().Where(f => f.Modal).ToList())
                    Aufruf(picker, "gridDaten_CellMouseDoubleClick", new object[] { null, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            };
            waehlen.Start();
            // The save question is answered Cancel the first time, No the second.
            int fragen = 0;
            Timer nein = new Timer { Interval = 200 };
            nein.Tick += (s, e) =>
            {
                foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "Speichern?").ToList())
                {
                    // The counter is shared with the assertions: the first question gets Cancel,
                    // every later one No, and the test expects exactly two.
                    string[] knopf = ++fragen == 1 ? new[] { "Cancel", "Abbrechen" } : new[] { "No", "Nein" };
                    frage.Controls.OfType<Button>().First(b => knopf.Contains(b.Text)).PerformClick();
                }
            };
            nein.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    Rechnungen neu = NeueRechnung(main);
                    GridArtikel positionen = Feld<GridArtikel>(neu, "gridDetails");
                    DataGridView zeilen = Feld<DataGridView>(positionen, "gridDaten");
                    // The article's number typed into "Art Nr.", whose column keeps the article's Id.
                    zeilen.CurrentCell = zeilen["colArtNr", 0];
                    zeilen.BeginEdit(true);
                    zeilen.EditingControl.Text = nummer;
                    // The key handler gets the editing control as sender, with the cell still
                    // being edited and the number in it, as when the user presses F3 in the cell.
                    Aufruf(positionen, "Control_KeyUp", zeilen.EditingControl, new KeyEventArgs(Keys.F3));
                    Application.DoEvents();

                    Assert.Equal(text, zeilen["colText", 0].Value);
                    Assert.Equal("Std", zeilen["colEinheit", 0].Value);
                    // "Art Nr." shows the article's number, not the Id the position keeps.
                    Assert.Equal(nummer, zeilen["colArtNr", 0].FormattedValue);
                    Assert.Equal(60, Convert.ToDouble(zeilen["colPreis", 0].Value), 3);
                    // The total is for one unit: 60 plus 20 % VAT is 72, in the comma format used
                    // above.
                    Assert.Equal("72,00", Feld<TextBox>(neu, "txtSummeBrutto").Text);
                    // Quantity 2: the margin is the line's (120 - 2 x 40), as the loaded positions give it.
                    zeilen.CurrentCell = zeilen["colMenge", 0];
                    zeilen.BeginEdit(true);
                    zeilen.EditingControl.Text = "2";
                    zeilen.EndEdit();
                    // EndEdit commits the quantity, so colDB is recomputed before it is read.
                    Assert.Equal(40, Convert.ToDouble(zeilen["colDB", 0].Value), 3);
                    // A further, empty line follows for the next position.
                    Assert.Equal(2, zeilen.Rows.Count);

                    // "Schließen" asks whether to save; Cancel keeps the window and its changes, so closing asks again,
                    // and "No" closes the window without saving.
                    Feld<ToolStripButton>(neu, "tMainClose").PerformClick();
                    Application.DoEvents();
                    Assert.False(neu.IsDisposed);
                    // Rechnung* is the title of a new invoice whose unsaved changes are still
                    // held.
                    Assert.Equal("Rechnung*", neu.TabText);
                    Feld<ToolStripButton>(neu, "tMainClose").PerformClick();
                    Application.DoEvents();
                    Assert.True(neu.IsDisposed);
                    // Two questions means the first close asked once and was cancelled, and the
                    // second asked once and closed.
                    Assert.Equal(2, fragen);
                    // Nothing was saved: no stored position has the article's text.
                    Assert.Equal(0, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM RechnungenDetails WHERE Text = '" + text + "'")));
                }
            }
            finally
            {
                waehlen.Stop();
                nein.Stop();
            }
        }


        /// <summary>
        /// A new invoice with no customer: focus leaves its contact grid without failing, and a Yes
        /// to the save question cannot store it, so the window stays with its typed name; a No then
        /// closes it.
        /// </summary>
        [Fact]
        public void A_new_invoice_without_a_customer_leaves_its_contact_grid_and_stays_open_when_its_save_fails()
        {
            // The save question is answered Yes the first time, No the second.
            int fragen = 0;
            Timer antwort = new Timer { Interval = 200 };
            antwort.Tick += (s, e) =>
            {
                foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "Speichern?").ToList())
                {
                    string[] knopf = ++fragen == 1 ? new[] { "Yes", "Ja" } : new[] { "No", "Nein" };
                    frage.Controls.OfType<Button>().First(b => knopf.Contains(b.Text)).PerformClick();
                }
            };
            antwort.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    Rechnungen neu = NeueRechnung(main);
                    Seite(neu, "tabPage5");
                    // The contact grid gets focus on tabPage5 and then loses it to txtName, which
                    // is the leave the test name is about; DoEvents after each lets the focus
                    // events run.
                    Feld<DataGridView>(neu, "AnsprechpartnerGrid").Focus();
                    Application.DoEvents();
                    TextBox name = Feld<TextBox>(neu, "txtName");
                    name.Focus();
                    Application.DoEvents();
                    name.Text = "Moser";

                    // Without a customer nothing is saved: Yes keeps the window and its changes, No closes it.
                    Feld<ToolStripButton>(neu, "tMainClose").PerformClick();
                    Application.DoEvents();
                    Assert.False(neu.IsDisposed);
                    Assert.Equal("Moser", name.Text);
                    Feld<ToolStripButton>(neu, "tMainClose").PerformClick();
                    Application.DoEvents();
                    Assert.True(neu.IsDisposed);
                    Assert.Equal(2, fragen);
                }
            }
            finally
            {
                antwort.Stop();
            }
        }
    
        /// <summary>A customer's invoice of 100 net at 20 % VAT, as the invoice window stores one.</summary>
        static long Rechnung(string name)
        {
            // The fixture customer is stored first, because the invoice row carries its Id in
            // KundenId.
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Graz', 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (Nummer, RNummer, Datum, ZDatum, StatusId, KundenId, Name1, Ort, geprüft, "
                + "Firmenkunde, LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore) VALUES (1, 'R-1', GETDATE(), '19000101', 1, " + kunde + ", '"
                + name + "', 'Graz', 0, 0, 0, 0, 0, 0, 0)");
            // One position of 2 × 50 = 100 at 20 % VAT, so the invoice's gross is 120, the amount
            // the payment test starts from.
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einheit, Einkaufspreis, Listenpreis, Rabatt, Preis, "
                + "Summe, MwStSatz) VALUES (" + rechnung + ", 1, 'Beratung', 2, 'Stk', 0, 0, 0, 50, 100, 20)");
            return rechnung;
        }

        /// <summary>The invoice's window as the list opens it, on the tab seite.</summary>
        static Rechnungen Oeffnen(Main main, long rechnung, string seite)
        {
            main.Show();
            Rechnungen re = new Rechnungen(rechnung, 0);
            re.Show(main.dockPanel);
            Application.DoEvents();
            Seite(re, seite);
            return re;
        }

        /// <summary>
        /// Returns the raw StatusId object; callers convert it before comparing.
        /// </summary>
        static object Status(long rechnung)
        {
            return Database.Db.Scalar("SELECT StatusId FROM Rechnungen WHERE Id = " + rechnung);
        }

        /// <summary>
        /// A payment of 50 by bank, changed to 60, then the rest by btnErzeugen: StatusId changes
        /// after the first and the last booking, the list shows bezahlt, and deleting a payment
        /// reopens the invoice and is logged in the history.
        /// </summary>
        [Fact]
        public void An_invoice_is_paid_in_part_then_in_full_and_the_list_shows_it_paid()
        {
            string name = Database.Db.Unique("Gruber");
            long rechnung = Rechnung(name);
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage3");
                // The expected text is formatted with the current culture's currency format, so it
                // matches whatever culture runs the test.
                Assert.Equal(120.0.ToString("c"), Feld<TextBox>(re, "textBox2").Text);

                Feld<TextBox>(re, "textBox7").Text = "50";
                Feld<RadioButton>(re, "optBank").Checked = true;
                Feld<Button>(re, "button5").PerformClick();
                Assert.Equal(2, Convert.ToInt32(Status(rechnung)));
                // After 50 of 120 is booked, 70 remains open.
                Assert.Equal(70.0.ToString("c"), Feld<TextBox>(re, "textBox2").Text);

                // "Zahlung ändern" takes the payment back into the fields, where its amount is changed and booked again.
                DataGridView zahlungen = Feld<DataGridView>(re, "gridbezahl");
                zahlungen.CurrentCell = zahlungen["colDatum", 0];
                Feld<ToolStripButton>(re, "toolStripButton18").PerformClick();
                Assert.Equal("50,00", Feld<TextBox>(re, "textBox7").Text);
                Feld<TextBox>(re, "textBox7").Text = "60";
                Feld<Button>(re, "button5").PerformClick();
                // The sum is 60, not 110, so booking the changed amount replaced the first payment
                // rather than adding to it.
                Assert.Equal(60, Convert.ToDouble(Database.Db.Scalar("SELECT SUM(Zahlungsbetrag) FROM Bezahlt WHERE RechnungId = " + rechnung)), 3);

                Feld<RadioButton>(re, "rabetrag").Checked = true;
                Feld<Button>(re, "btnErzeugen").PerformClick();
                Assert.Equal(5, Convert.ToInt32(Status(rechnung)));
                // The button books the open rest, 120 − 60 = 60, so all payments now sum to 120.
                Assert.Equal(120, Convert.ToDouble(Database.Db.Scalar("SELECT SUM(Zahlungsbetrag) FROM Bezahlt WHERE RechnungId = " + rechnung)), 3);

                RechnungenListe liste = new RechnungenListe(false, 0, "");
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView rechnungen = Feld<DataGridView>(liste, "gridDaten");
                Assert.Equal("bezahlt", rechnungen["rcolStatus", Zeile(rechnungen, rechnung)].Value);
                // A search that finds no invoice shows no positions below the list, where the chosen one's were.
                rechnungen.Rows[Zeile(rechnungen, rechnung)].Selected = true;
                Assert.NotNull(Feld<DataGridView>(liste, "gridDetails").DataSource);
                Feld<ToolStripTextBox>(liste, "tMenueSucheText").Text = "?" + name;
                // The KeyPress handler is called with Enter to start the search for the typed
                // text; the list then has no rows and gridDetails no source.
                Aufruf(liste, "tMenueSucheText_KeyPress", null, new KeyPressEventArgs('\r'));
                Assert.Equal(0, rechnungen.Rows.Count);
                Assert.Null(Feld<DataGridView>(liste, "gridDetails").DataSource);

                // "Zahlung löschen" reopens the invoice and logs it; "Historie" shows the log.
                int eintraege = -1;
                var historie = new Timer { Interval = 200 };
                historie.Tick += (s, e) =>
                {
                    foreach (Historie_Time h in Application.OpenForms.OfType<Historie_Time>().ToList())
                    {
                        eintraege = Feld<DataGridView>(h, "gridDaten").Rows.Count;
                        h.Close();
                    }
                };
                using (historie)
                using (Antwort("Bezahlung?", "Yes", "Ja"))
                {
                    historie.Start();
                    // The payment chosen by a click into one of its cells.
                    zahlungen.CurrentCell = zahlungen["colDatum", 1];
                    Feld<ToolStripButton>(re, "toolStripButton4").PerformClick();
                    Assert.Equal(1, Convert.ToInt32(Status(rechnung)));
                    // The count is asserted right after this click, so the timer must have read
                    // and closed the history window during it.
                    Feld<ToolStripButton>(re, "toolStripButton22").PerformClick();
                    // The changed payment was taken back too.
                    Assert.Equal(2, eintraege);
                }
            }
        }

        /// <summary>
        /// A change to a position of an invoice printed within the last 20 days is refused: the
        /// typed price of 70 is not saved and the stored price stays 50.
        /// </summary>
        [Fact]
        public void A_printed_invoice_of_the_last_20_days_keeps_its_positions_when_a_change_is_refused()
        {
            long rechnung = Rechnung(Database.Db.Unique("Wagner"));
            Database.Db.Scalar("UPDATE Rechnungen SET DDatum = GETDATE() WHERE Id = " + rechnung);
            // The refusal is answered by this timer, which clicks OK in a modal window with an
            // empty title.
            using (Antwort("", "OK"))
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage1");
                Tippen(Feld<GridArtikel>(re, "gridDetails"), 0, "colPreis", "70");
                Feld<ToolStripButton>(re, "tMainSave").PerformClick();
                Application.DoEvents();
                Assert.Equal(50, Convert.ToDouble(Database.Db.Scalar("SELECT Preis FROM RechnungenDetails WHERE RechnungId = " + rechnung)), 3);
            }
        }

        /// <summary>
        /// Tab tabPage7 makes a copy of the invoice, which closes the original, and the copy's tab
        /// makes an order from it whose details hold the one position's 100 net.
        /// </summary>
        [Fact]
        public void An_invoice_is_copied_and_the_copy_turned_into_an_order()
        {
            long rechnung = Rechnung(Database.Db.Unique("Berger"));
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                // Tab "Rechnung weiterverarbeiten": the positions are picked; "Rechnung" makes the copy and closes the invoice.
                Rechnungen re = Oeffnen(main, rechnung, "tabPage7");
                Feld<ToolStripButton>(re, "toolStripButton12").PerformClick();
                Application.DoEvents();
                Assert.True(re.IsDisposed);
                // Single holds because the original window was disposed, so the one docked invoice
                // is the copy.
                Rechnungen kopie = main.dockPanel.Documents.OfType<Rechnungen>().Single();
                Assert.Equal("Beratung", Feld<DataGridView>(Feld<GridArtikel>(kopie, "gridDetails"), "gridDaten")["colText", 0].Value);

                Seite(kopie, "tabPage7");
                Feld<ToolStripButton>(kopie, "toolStripButton7").PerformClick();
                Application.DoEvents();
                // Single shows that exactly one order window opened.
                Assert.Single(main.dockPanel.Documents.OfType<Auftrag>());
                Assert.Equal(100, Convert.ToDouble(Database.Db.Scalar("SELECT SUM(d.Summe) FROM AuftraegeDetails d JOIN Auftraege a ON a.Id = d.AuftragId "
                    + "WHERE a.RechnungWId = " + Feld<long>(kopie, "id"))), 3);
            }
        }
            /// <summary>Picks the file pfad in the file dialog the program opens, as the user types its name and presses Open (or Save).</summary>
        internal static Timer DateiWaehlen(string pfad, string knopf = "Open")
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Only the dialog's controls and their direct children are searched, one level
                    // down; a button or combo box deeper in the tree is not found.
                    Control[] alle = dialog.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
                    // The & of a mnemonic is removed before the text is compared with knopf;
                    // dialogs without that button are skipped.
                    Button oeffnen = alle.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == knopf);
                    if (oeffnen == null) continue;
                    // Stopping before the click keeps a later tick from acting on the same dialog
                    // or on the next modal window that has such a button.
                    timer.Stop();
                    // The path goes into the first editable combo box (DropDown style), where a
                    // user types a file name; First throws if there is none.
                    alle.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pfad;
                    oeffnen.PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Attaching a file copies it to the document server under the year and the document's Id,
        /// a double click fetches it back to a local folder, and deleting the entry removes the
        /// grid row, the server file and the Dokument row.
        /// </summary>
        [Fact]
        public void A_document_attached_to_an_invoice_lies_on_the_document_server_opens_from_there_and_is_deleted_with_its_entry()
        {
            long rechnung = Rechnung(Database.Db.Unique("Huber"));
            string name = Database.Db.Unique("Vertrag") + ".pdf";
            string datei = Path.Combine(Path.GetTempPath(), name);
            // A small file named .pdf whose content holds its own name, so each copy can be
            // compared with it.
            File.WriteAllText(datei, "%PDF-1.4 " + name);
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage8");
                DataGridView dokumente = Feld<DataGridView>(re, "datadocument");
                using (DateiWaehlen(datei))
                    Feld<ToolStripButton>(re, "toolStripButton5").PerformClick();
                DataRow dokument = ((DataRowView)dokumente.Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Row;
                Assert.Equal(name, dokument["name"]);
                // The server path is built from the TELDATEC_FTPS environment variable;
                // GetEnvironmentVariable returns null when it is unset, and Path.Combine then
                // throws.
                string aufServer = Path.Combine(Environment.GetEnvironmentVariable("TELDATEC_FTPS"), "dateien", "TeldaTec", DateTime.Now.Year.ToString(), dokument["Id"].ToString());
                Assert.Equal(File.ReadAllText(datei), File.ReadAllText(aufServer));

                // A double click fetches the file into the program's folder and hands it to the shell, which has no viewer here.
                Frage.Beantworten(DialogResult.OK);
                Aufruf(re, "datadocument_CellMouseDoubleClick", dokumente, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                // The fetched copy lies in the local temp folder named with the rvs setting; equal
                // content shows it came from the server.
                Assert.Equal(File.ReadAllText(datei), File.ReadAllText("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//" + name));

                dokumente.Rows[0].Selected = true;
                using (Antwort("Löschen", "Yes", "Ja"))
                    Feld<ToolStripButton>(re, "tMenueSucheClear").PerformClick();
                // The empty grid, the missing server file and the zero count together show that
                // the entry, its file and its row went at once.
                Assert.Empty(dokumente.Rows);
                Assert.False(File.Exists(aufServer));
                Assert.Equal(0, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM Dokument WHERE RechnungId = " + rechnung)));
            }
        }
            /// <summary>
            /// An invoice made from one order and two delivery notes, all linked through
            /// RechnungWId: the notes show as a count and open as a list, and the order opens once
            /// however often it is double clicked.
            /// </summary>
            [Fact]
        public void The_order_and_the_delivery_notes_an_invoice_was_made_from_open_by_double_click_on_their_number_once()
        {
            string name = Database.Db.Unique("Leitner");
            long rechnung = Rechnung(name);
            object kunde = Database.Db.Scalar("SELECT KundenId FROM Rechnungen WHERE Id = " + rechnung);
            long auftrag = Database.Db.Insert("INSERT INTO Auftraege (Nummer, AuNummer, Datum, StatusId, KundenId, Name1, RechnungWId) VALUES (1, '"
                + name + "', GETDATE(), 1, " + kunde + ", '" + name + "', " + rechnung + ")");
            long[] lieferscheine = new long[2];
            for (int i = 0; i < 2; i++)
            {
                lieferscheine[i] = Database.Db.Insert("INSERT INTO Lieferscheine (Nummer, LNummer, Datum, StatusId, KundenId, Name1, RechnungWId) VALUES ("
                    + (i + 1) + ", '" + name + i + "', GETDATE(), 1, " + kunde + ", '" + name + "', " + rechnung + ")");
                Database.Db.Insert("INSERT INTO LieferscheineDetails (LieferscheinId, Position, Text, Menge, Preis, Summe, MwStSatz) VALUES ("
                    + lieferscheine[i] + ", 1, 'Holz', 1, 50, 50, 20)");
            }
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage1");
                // Several delivery notes stand as their count; a double click lists them.
                Assert.Equal("2 Lieferscheine", Feld<TextBox>(re, "txtNummerLi").Text);
                Aufruf(re, "txtNummerLi_MouseDoubleClick", null, null);
                DataGridView liste = Feld<DataGridView>(main.dockPanel.Documents.OfType<Lieferscheinliste>().Single(), "gridDaten");
                // The listed Ids are sorted before the comparison, so the list's order does not
                // matter; the array is in insertion order.
                Assert.Equal(lieferscheine, liste.Rows.Cast<DataGridViewRow>().Select(z => (long)((DataRowView)z.DataBoundItem)["Id"]).OrderBy(i => i));

                // The order opens, and a second double click shows the open one again.
                Assert.Equal(name, Feld<TextBox>(re, "txtNummerAu").Text);
                Aufruf(re, "txtNummerAu_MouseDoubleClick", null, null);
                // The second double click must not dock a second order window: Single fails if it
                // did, and the ToolTipText shows the open one is this order.
                Aufruf(re, "txtNummerAu_MouseDoubleClick", null, null);
                Application.DoEvents();
                Auftrag offen = main.dockPanel.Documents.OfType<Auftrag>().Single();
                Assert.Equal(auftrag.ToString(), offen.ToolTipText);
            }
        }

        /// <summary>
        /// Checking chkNettorechnung and pressing button21 stores Nettore; a position typed
        /// afterwards with 20 % VAT then gets a gross equal to its net.
        /// </summary>
        [Fact]
        public void UID_uebernehmen_makes_the_invoice_net_so_that_its_next_position_has_no_VAT()
        {
            long rechnung = Rechnung(Database.Db.Unique("Netto"));
            try
            {
                using (Antwort("Speichern?", "No", "Nein"))
                using (Main main = new Main(0))
                {
                    Rechnungen re = Oeffnen(main, rechnung, "tabPage4");
                    Feld<CheckBox>(re, "chkNettorechnung").Checked = true;
                    Frage.Beantworten(DialogResult.OK);
                    Feld<Button>(re, "button21").PerformClick();
                    Assert.True(Convert.ToBoolean(Database.Db.Scalar("SELECT Nettore FROM Rechnungen WHERE Id = " + rechnung)));

                    GridArtikel positionen = Feld<GridArtikel>(re, "gridDetails");
                    // Row 1 is the line after the stored position; 1 × 30 at 20 % would give 36,
                    // so a gross of 30 shows no VAT was added.
                    Tippen(positionen, 1, "colMenge", "1");
                    Tippen(positionen, 1, "colMwSt", "20");
                    Tippen(positionen, 1, "colPreis", "30");
                    Assert.Equal(30, Convert.ToDouble(Feld<DataGridView>(positionen, "gridDaten")["colSummeBrutto", 1].Value), 3);
                }
            }
            finally
            {
                // Puts the mwst setting back to "False" for later tests, whatever the test left in
                // it.
                TeldaTec.Win.Properties.Settings.Default.mwst = "False";
            }
        }

        /// <summary>
        /// The delivery date written straight into Termindatum must show in dateTimeliefer, and the
        /// number is the fixture's 1.
        /// </summary>
        [Fact]
        public void An_invoice_with_a_delivery_date_opens_again_with_its_number_and_that_date()
        {
            long rechnung = Rechnung(Database.Db.Unique("Termin"));
            Database.Db.Scalar("UPDATE Rechnungen SET Termindatum = '20261215' WHERE Id = " + rechnung);
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage2");
                Assert.Equal("1", Feld<TextBox>(re, "txtNummer").Text);
                Assert.Equal(new DateTime(2026, 12, 15), Feld<DateTimePicker>(re, "dateTimeliefer").Value.Date);
            }
        }

        /// <summary>
        /// A contact typed into the new line of the contact grid and saved while its last cell is
        /// still being edited must be stored with its first name.
        /// </summary>
        [Fact]
        public void A_contact_typed_into_the_invoices_contact_grid_is_saved_for_its_customer()
        {
            long rechnung = Rechnung(Database.Db.Unique("Kontakt"));
            string name = Database.Db.Unique("Berger");
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage5");
                DataGridView kontakte = Feld<DataGridView>(re, "AnsprechpartnerGrid");
                kontakte.Focus();
                // Typed into the grid's new line (its first key makes it a row), then the next cell, and saved
                // while that cell is still being edited.
                kontakte.CurrentCell = kontakte["colVorname", kontakte.NewRowIndex];
                int zeile = kontakte.NewRowIndex;
                foreach (var eingabe in new[] { new[] { "colVorname", "Maria" }, new[] { "colName", name } })
                {
                    kontakte.CurrentCell = kontakte[eingabe[0], zeile];
                    kontakte.BeginEdit(true);
                    // Marking the new line's cell dirty makes the grid turn it into a real row and
                    // add a fresh new line; after DoEvents the current cell's row is read again,
                    // so the next cell is typed into that row and not into the fresh line.
                    kontakte.NotifyCurrentCellDirty(true);
                    Application.DoEvents();
                    zeile = kontakte.CurrentCell.RowIndex;
                    kontakte.BeginEdit(true);
                    kontakte.EditingControl.Text = eingabe[1];
                    kontakte.NotifyCurrentCellDirty(true);
                }
                // No EndEdit precedes the click; the Vorname check below passes only if the save
                // also stores the row whose cell is open.
                Feld<ToolStripButton>(re, "toolStripButton13").PerformClick();
                Application.DoEvents();
                Assert.Equal("Maria", Database.Db.Scalar("SELECT Vorname FROM Ansprechpartner WHERE Name = '" + name + "'"));
            }
        }

        /// <summary>
        /// With Rechnungsprufung on, three buttons set the invoice's StatusId in turn, each change
        /// checked in the database right after its click.
        /// </summary>
        [Fact]
        public void With_invoice_checking_an_invoice_is_checked_released_and_set_back_to_open()
        {
            long rechnung = Rechnung(Database.Db.Unique("Pruefung"));
            // The account its position takes from the article.
            Database.Db.Scalar("UPDATE RechnungenDetails SET Kontierung = '4000' WHERE RechnungId = " + rechnung);
            // The setting is switched on before Main is made and switched off again in finally.
            TeldaTec.Win.Properties.Settings.Default.Rechnungsprufung = true;
            try
            {
                using (Antwort("Speichern?", "No", "Nein"))
                using (Main main = new Main(0))
                {
                    Rechnungen re = Oeffnen(main, rechnung, "tabPage1");
                    // Each pair is a button and the StatusId expected after it, compared as text
                    // because Status returns an object.
                    foreach (var schritt in new[] { new[] { "toolStripButton19", "7" }, new[] { "toolStripButton20", "8" }, new[] { "toolStripButton21", "1" } })
                    {
                        Feld<ToolStripButton>(re, schritt[0]).PerformClick();
                        Application.DoEvents();
                        Assert.Equal(schritt[1], Convert.ToString(Status(rechnung)));
                    }
                }
            }
            finally
            {
                // The window saves the settings, which the next start reads again.
                TeldaTec.Win.Properties.Settings.Default.Rechnungsprufung = false;
                TeldaTec.Win.Properties.Settings.Default.Save();
            }
        }
    }
}
