/*
 * Heat billing is exercised through the real forms, with WinForms timers answering the dialogs and
 * prompts that open while a click or double-click is still running. Each test seeds its own rows
 * through Database.Db, drives the forms through their private fields and handlers, and then checks
 * the outcome in the database or on screen. The first test opens a member from the Genossenschaft
 * list and lets a timer fill and bill a new meter. The second shows a stored reading protocol, and
 * the last two call the credit-note export and open WExport.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>Heat billing: a member's meter entered in the Mitglied dialog and billed by "Wärmerechnung", its reading
    /// protocol; WExport's credit note export.</summary>
    [Collection("Database")]
    public class HeizwerkTests
    {
        [Fact]
        public void A_meter_entered_for_a_member_is_billed_from_its_new_reading()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + Database.Db.Unique("Wärme") + "', 'Zwettl', 0, 0)");
            string zaehler = Database.Db.Unique("Z");
            bool gerechnet = false;
            var eingabe = new Timer { Interval = 100 };
            // Every 100 ms the tick either answers a visible "Wärmerechnung" prompt or, once,
            // fills the open Mitglied dialog; it runs on the UI thread while the double-click
            // below is still being handled.
            eingabe.Tick += (s, e) =>
            {
                // The prompt is checked before the dialog because the Mitglied dialog stays open
                // while the prompt is shown; with the order reversed, the gerechnet flag would
                // return early and the prompt would never be answered.
                Form frage = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Wärmerechnung" && f.Visible);
                if (frage != null)
                {
                    TextBox text = frage.Controls.OfType<TextBox>().Single();
                    // The prompt showing the meter's reading of 100 gets 150 as the new reading;
                    // any other prompt with that title gets 80.
                    text.Text = text.Text == "100" ? "150" : "80";
                    ((Button)frage.AcceptButton).PerformClick();
                    return;
                }
                Mitglied dialog = Application.OpenForms.OfType<Mitglied>().FirstOrDefault();
                if (dialog == null || gerechnet) return;
                // The flag is set before the grid is touched, so later ticks never add a second
                // meter row while the dialog is still open.
                gerechnet = true;
                DataGridView zahler = Feld<DataGridView>(dialog, typeof(Mitglied), "gridZahler");
                DataTable tabelle = (DataTable)zahler.DataSource;
                // The new row goes straight into the grid's DataTable with the meter number and a
                // reading of 100, which is the value the reading prompt is expected to show.
                DataRow neu = tabelle.NewRow();
                neu["Zahlernummer"] = zaehler;
                neu["endemw"] = 100f;
                tabelle.Rows.Add(neu);
                // This makes row 0, the new meter, the grid's current row before the billing
                // button is clicked.
                zahler.CurrentCell = zahler.Rows[0].Cells["Zahlernummer"];
                // After this tick, so that the timer answers the questions the button asks.
                dialog.BeginInvoke(new Action(() =>
                {
                    Feld<ToolStripButton>(dialog, typeof(Mitglied), "tZahlerRechnung").PerformClick();
                    Feld<Button>(dialog, typeof(OkDialog), "cmdOK").PerformClick();
                }));
            };
            eingabe.Start();
            using (Genossenschaft liste = new Genossenschaft())
            {
                liste.Show();
                Application.DoEvents();
                DataGridView mitglieder = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                // The row of the new customer is found by its Id, and the list's double-click
                // handler is called with that row index as a left double click.
                int zeile = mitglieder.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, kunde)).Index;
                Aufruf(liste, "gridDaten_CellMouseDoubleClick", new object[] { mitglieder, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            }
            eingabe.Stop();
            // Billing leaves a Zahler row that starts at 100 and ends at 150, and the invoice
            // detail's quantity of 50 is 150 − 100.
            Assert.Equal(150f, Convert.ToSingle(Database.Db.Scalar("SELECT endemw FROM Zahler WHERE Zahlernummer = '" + zaehler + "' AND Anfangmw = 100")));
            Assert.Equal(4800f, Convert.ToSingle(Database.Db.Scalar("SELECT r.Rechnungsbetrag FROM Rechnungen r JOIN RechnungenDetails d ON d.RechnungId = r.Id WHERE r.KundenId = " + kunde + " AND d.Menge = 50")));
        }

        [Fact]
        public void A_meter_s_stored_reading_protocol_is_shown()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + Database.Db.Unique("Wärme") + "', 'Zwettl', 0, 0)");
            // The meter is inserted directly, so the Mitglied dialog lists it as the only row of
            // gridZahler.
            long zaehler = Database.Db.Insert("INSERT INTO Zahler (KundenId, Zahlernummer, endemw) VALUES (" + kunde + ", '" + Database.Db.Unique("Z") + "', 10)");
            using (var bild = new System.Drawing.Bitmap(30, 20))
            using (var daten = new System.IO.MemoryStream())
            {
                // A blank 30×20 PNG is stored as the protocol, and the window has to show an image
                // of exactly that size.
                bild.Save(daten, System.Drawing.Imaging.ImageFormat.Png);
                Assert.True(TeldaTec.Logik.DBAccess.protokollspeichern(zaehler, daten.ToArray()));
            }
            // The value stays Size.Empty if no "Protokoll" window ever appears, and the final
            // assertion then fails.
            System.Drawing.Size gezeigt = System.Drawing.Size.Empty;
            var anzeige = new Timer { Interval = 100 };
            anzeige.Tick += (s, e) =>
            {
                Form protokoll = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text.StartsWith("Protokoll ") && f.Visible);
                if (protokoll == null) return;
                gezeigt = protokoll.Controls.OfType<PictureBox>().Single().Image.Size;
                // The window is closed once its image size has been read, so the protocol button's
                // click can return.
                protokoll.Close();
            };
            anzeige.Start();
            using (Mitglied dialog = new Mitglied(kunde))
            {
                dialog.Show();
                Application.DoEvents();
                DataGridView zahler = Feld<DataGridView>(dialog, typeof(Mitglied), "gridZahler");
                zahler.CurrentCell = zahler.Rows[0].Cells["Zahlernummer"];
                Feld<ToolStripButton>(dialog, typeof(Mitglied), "tZahlerProtokoll").PerformClick();
            }
            anzeige.Stop();
            Assert.Equal(new System.Drawing.Size(30, 20), gezeigt);
        }

        [Fact]
        public void The_credit_note_export_takes_the_customers_credit_notes_of_the_number_range_with_their_bank_account()
        {
            string name = Database.Db.Unique("Gutschrift");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Kundennummer, IBAN, Swift, Firmenkunde, Nettorechnung) VALUES ('" + name + "', '4711', 'AT611904300234573201', 'RZOOAT2L', 0, 0)");
            int jahr = 2031;
            // Three credit notes are numbered 8001 to 8003, each with one detail of 2 × 50 = 100
            // net at 20 % VAT.
            foreach (int nummer in new[] { 8001, 8002, 8003 })
            {
                long gutschrift = Database.Db.Insert("INSERT INTO Gutschrift (Nummer, GNummer, Datum, KundenId, Name1) VALUES (" + nummer + ", '" + nummer + "', '" + jahr + "-03-01', " + kunde + ", '" + name + "')");
                Database.Db.Insert("INSERT INTO GutschriftDetails (GutschriftId, Position, Text, Menge, Preis, MwStSatz, Summe) VALUES (" + gutschrift + ", 1, 'Hackgut', 2, 50, 20, 100)");
            }
            // The range 8002 to 8003 includes both ends and leaves 8001 out, so the export returns
            // exactly two rows in number order.
            DataRow[] zeilen = TeldaTec.Logik.DBAccess.gutschriftExport(jahr.ToString(), "8002", "8003", "01.04.2031").Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { "8002", "8003" }, zeilen.Select(z => (string)z["row"]));
            Assert.All(zeilen, z =>
            {
                // The account fields are taken from the customer's IBAN and Swift columns.
                Assert.Equal("AT611904300234573201", z["konto"]);
                Assert.Equal("RZOOAT2L", z["blz"]);
                // 100 net plus 20 % VAT gives 120 gross, with 20 of VAT.
                Assert.Equal(120m, Convert.ToDecimal(z["SummeBrutto"]));
                Assert.Equal(20m, Convert.ToDecimal(z["MWST"]));
            });
        }

        [Fact]
        public void WExport_opens_on_the_previous_month()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                WExport fenster = new WExport();
                fenster.Show(main.dockPanel);
                Application.DoEvents();
                // If the test runs in January, the previous month is December of the year before,
                // so the month box must show index 12 and the year box a year less.
                DateTime vormonat = DateTime.Today.AddMonths(-1);
                Assert.Equal(vormonat.Month, Feld<ComboBox>(fenster, typeof(WExport), "MonatMail").SelectedIndex);
                Assert.Equal(vormonat.Year, (int)Feld<NumericUpDown>(fenster, typeof(WExport), "Jahrm").Value);
            }
        }
    }
}
