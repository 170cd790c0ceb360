/*
 * Opens the bookkeeping windows directly and drives them by calling their private handlers through
 * Formular.Aufruf, filling controls found by name with Feld. It then checks the bookings, open
 * items, chart rows, settings and report rows the windows leave behind. Every year-bound window
 * gets the current year and the calendar bounds in Jahr, Beginn and Ende. A timer from Antworten
 * closes modal message boxes and passes other modal forms to a callback, so handlers that show
 * dialogs do not block the test. Names come from Database.Db.Unique and years or numbers from
 * Random, so rows left by earlier runs are not matched.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using TeldaTec.Win.Fibu;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The bookkeeping windows as the Fibu band opens them, against the database stand-in.</summary>
    [Collection("Database")]
    public class FibuTests
    {
        static readonly int Jahr = DateTime.Now.Year;
        /// <summary>
        /// Beginn and Ende span the whole calendar year, for example 1 January to 31 December, and
        /// are passed to every window constructor below.
        /// </summary>
        static readonly DateTime Beginn = new DateTime(Jahr, 1, 1), Ende = new DateTime(Jahr, 12, 31);


        /// <summary>
        /// Runs the handler, then lets queued window messages run, so grids the handler refreshed
        /// are filled before the asserts read them.
        /// </summary>
        static void Aufruf(object form, string name, params object[] args)
        {
            Formular.Aufruf(form, name, args);
            Application.DoEvents();
        }

        /// <summary>Answers every modal window that comes up while the block runs: message boxes with OK.</summary>
        static Timer Antworten(Action<Form> antwort = null)
        {
            // A Windows Forms timer ticks on the UI thread every 100 ms. A modal dialog runs its
            // own message loop, so the ticks still fire while the handler under test waits on the
            // dialog.
            Timer warten = new Timer { Interval = 100 };
            warten.Tick += (s, e) =>
            {
                // ToList takes a snapshot, because setting DialogResult closes forms and would
                // change OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // Message boxes are recognised by their form type name and answered OK. Any
                    // other modal form goes to antwort, and stays open when none is given.
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.OK;
                    else if (antwort != null) antwort(f);
                }
            };
            warten.Start();
            // Callers dispose the timer in a using block, which stops the answering when the block
            // ends.
            return warten;
        }

        static long Kunde()
        {
            // A random customer number from 1000 to 90999.
            long knr = 1000 + new Random().Next(90000);
            Database.Db.Insert("INSERT INTO Kunden (KNr, Name1) VALUES (" + knr + ", 'Fibu')");
            // The returned account number is 200000 plus the customer number; for example, KNr
            // 4711 gives account 204711.
            return 200000 + knr;
        }

        /// <summary>
        /// Fills the booking form and runs its booking handler once. opnr carries the document
        /// number of an earlier booking that a payment clears, and stays empty for plain bookings.
        /// </summary>
        static void Buchen(Fibu_Buchen buchen, string beleg, object konto, object gegenkonto, string betrag, string steuer, string opnr = "")
        {
            Feld<TextBox>(buchen, "txtBeleg").Text = beleg;
            Feld<TextBox>(buchen, "txtKonto").Text = konto.ToString();
            Feld<TextBox>(buchen, "txtGegenkonto").Text = gegenkonto.ToString();
            // Amounts are typed with a decimal comma, as in "120,00".
            Feld<TextBox>(buchen, "txtBetrag").Text = betrag;
            Feld<TextBox>(buchen, "txtOpnr").Text = opnr;
            // Tax is chosen by the combo box's value, so the string must match one of its item
            // values.
            Feld<ComboBox>(buchen, "cboSteuer").SelectedValue = steuer;
            Aufruf(buchen, "cmdBuchen_Click", buchen, EventArgs.Empty);
        }

        /// <summary>The evaluations window as the Fibu band opens it, for the bookings of the day tag (all the year without one).</summary>
        static Fibu_Auswertung Auswertung(Main main, DateTime? tag = null)
        {
            main.Show();
            var auswertung = new Fibu_Auswertung(Jahr.ToString(), Beginn, Ende, 0);
            auswertung.Show(main.dockPanel);
            if (tag != null)
            {
                // With a tag, both date fields are narrowed to that one day; without one, the
                // window keeps its year bounds.
                Feld<TextBox>(auswertung, "txtVon").Text = tag.Value.ToShortDateString();
                Feld<TextBox>(auswertung, "txtBis").Text = tag.Value.ToShortDateString();
            }
            return auswertung;
        }

        /// <summary>Shows the evaluation art and gives the rows of its report.</summary>
        static DataTable Auswerten(Main main, Fibu_Auswertung auswertung, string art)
        {
            Feld<ListBox>(auswertung, "lstAuswertung").SelectedItem = art;
            Aufruf(auswertung, "tMenueAnzeigen_Click", auswertung, EventArgs.Empty);
            // Each report opens as a new Fibu_Report document in the dock panel, so the last one
            // is the report just shown. Its C1Report's Recordset holds the rows.
            return (DataTable)Feld<C1.C1Report.C1Report>(main.dockPanel.Documents.OfType<Fibu_Report>().Last(), "c1Report1").DataSource.Recordset;
        }

        static decimal Summe(string sql)
        {
            // Convert.ToDecimal throws on a DBNull result, so every query passed here must find a
            // value.
            return Convert.ToDecimal(Database.Db.Scalar(sql));
        }

        [Fact]
        public void The_settings_enter_the_business_year_with_its_chart_of_accounts()
        {
            // A year 40 to 89 years ahead, far from years that hold chart data.
            int jahr = Jahr + 40 + new Random().Next(50);
            using (var fenster = new EinstellungFibu())
            {
                Feld<ComboBox>(fenster, "cboJahr").Text = jahr.ToString();
                // With both fields emptied, the Beginn check below expects 1 January of the chosen
                // year to be stored.
                Feld<TextBox>(fenster, "txtBeginn").Text = "";
                Feld<TextBox>(fenster, "txtEnde").Text = "";
                Feld<ComboBox>(fenster, "cboSollIst").SelectedIndex = 1;
                Aufruf(fenster, "tMenueSave_Click", fenster, EventArgs.Empty);
            }
            string wert;
            Einstellungen.Instance.Laden("Beginn", out wert);
            Assert.Equal(new DateTime(jahr, 1, 1), Convert.ToDateTime(wert));
            Einstellungen.Instance.Laden("SollIst", out wert);
            Assert.Equal("1", wert);
            // Saving must create exactly one fibu_Jahr row for the year and a chart for it,
            // checked here through account 2800.
            Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM fibu_Jahr WHERE Jahr = " + jahr)));
            Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Fibu_RAHMEN WHERE Ktonr = 2800 AND Jahr = " + jahr)));
            new EinstellungFibu().Dispose();
            // These settings are shared by all tests, so the current year and its bounds are
            // written back for the others that read them.
            Einstellungen.Instance.Speichern("Jahr", Jahr.ToString());
            Einstellungen.Instance.Speichern("Beginn", Beginn.ToShortDateString());
            Einstellungen.Instance.Speichern("Ende", Ende.ToShortDateString());
        }

        [Fact]
        public void A_mistyped_first_day_of_the_business_year_is_not_stored()
        {
            string beginn, wert;
            Einstellungen.Instance.Laden("Beginn", out beginn);
            using (Antworten())
            using (var fenster = new EinstellungFibu())
            {
                // Month 13 cannot be a date. The error box is closed by Antworten, and Beginn must
                // still hold the value read before.
                Feld<TextBox>(fenster, "txtBeginn").Text = "1.13." + Jahr;
                Aufruf(fenster, "tMenueSave_Click", fenster, EventArgs.Empty);
            }
            Einstellungen.Instance.Laden("Beginn", out wert);
            Assert.Equal(beginn, wert);
        }

        [Fact]
        public void A_sale_with_tax_opens_an_item_that_its_payment_clears()
        {
            long kunde = Kunde();
            string beleg = Database.Db.Unique("AR");
            using (var buchen = new Fibu_Buchen(Jahr.ToString(), Beginn, Ende, 0))
            {
                buchen.Show();
                Application.DoEvents();
                // A 120,00 sale from the customer account to 4000 with tax code 02 is expected to
                // split into 100 credited to 4000 and 20 credited to 3520.
                Buchen(buchen, beleg, kunde, 4000, "120,00", "02");
                long id = Convert.ToInt64(Database.Db.Scalar("SELECT Id FROM fibu_BUCH WHERE Belegnr = '" + beleg + "'"));
                Assert.Equal(120m, Summe("SELECT soll FROM Fibu_Buchungsdetails WHERE BuchungId = " + id + " AND Kontonr = " + kunde));
                Assert.Equal(100m, Summe("SELECT haben FROM Fibu_Buchungsdetails WHERE BuchungId = " + id + " AND Kontonr = 4000"));
                Assert.Equal(20m, Summe("SELECT haben FROM Fibu_Buchungsdetails WHERE BuchungId = " + id + " AND Kontonr = 3520"));
                // Three detail lines, one per account touched.
                Assert.Equal(3, Feld<DataGridView>(buchen, "gridZeilen").Rows.Count);
                DataTable offen = DBAccess.FibuOP(Jahr, kunde.ToString(), 0);
                // The whole 120 stays open on the customer's account as a single item.
                Assert.Equal(120m, Convert.ToDecimal(offen.Rows.Cast<DataRow>().Single()["offen"]));

                // The payment books 2800 against the customer with code 00. Passing the sale's
                // document number as opnr must clear the open item, while the sale stays listed in
                // gridDaten.
                Buchen(buchen, Database.Db.Unique("B"), 2800, kunde, "120,00", "00", beleg);
                Assert.Empty(DBAccess.FibuOP(Jahr, kunde.ToString(), 0).Rows);
                Assert.Contains(Feld<DataGridView>(buchen, "gridDaten").Rows.Cast<DataGridViewRow>(), z => z.Cells["Belegnr"].Value.ToString() == beleg);
            }
        }

        [Fact]
        public void A_dropped_bank_export_is_imported_its_lines_get_accounts_by_a_rule_made_from_a_line_and_by_hand_and_are_booked()
        {
            string regel = Database.Db.Unique("Papier"), anderer = Database.Db.Unique("Strom");
            // GetTempFileName creates the file and WriteAllText overwrites it. Each line after the
            // header holds one semicolon-separated transaction, with its date in the sixth field,
            // its amount next and the payee name in the eleventh and sixteenth fields.
            string datei = Path.GetTempFileName();
            // The bank's export begins with its header line.
            File.WriteAllText(datei, "Buchungsdatum;;;;;;;;;;;;;;;;;;;;;\n" +
                "AT;;;;;15.12." + Jahr + ";-60,00;-60,00;;;" + regel + ";Rechnung;;;;" + regel + ";;AT61;RZ;;;940,00\n" +
                "AT;;;;;16.12." + Jahr + ";-30,00;-30,00;;;" + anderer + ";Strom;;;;" + anderer + ";;AT62;RZ;;;910,00\n");
            // The rule made from the line: its name goes to account 7600.
            using (Antworten(f =>
            {
                // Antworten passes the rule dialog here. It picks account 7600 and confirms, which
                // gives the rule its account.
                Feld<ComboBox>(f, "cboKonto").SelectedValue = 7600L;
                Aufruf(f, "cmdOK_Click", f, EventArgs.Empty);
            }))
            using (var bank = new Bankbeleg())
            {
                bank.Show();
                Application.DoEvents();
                var daten = new DataObject(DataFormats.FileDrop, new[] { datei });
                // The drop is simulated by calling the grid's DragDrop handler with a FileDrop
                // payload naming the temporary file.
                Aufruf(bank, "gridDaten_DragDrop", bank, new DragEventArgs(daten, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                var grid = Feld<DataGridView>(bank, "gridDaten");
                grid.Rows.Cast<DataGridViewRow>().Single(z => !z.IsNewRow && ((DataRowView)z.DataBoundItem).Row["Kundenname"].ToString() == regel).Selected = true;
                // Selecting the regel line and running cListeBearbeiten_Click opens the rule
                // dialog answered above. The imported row must then carry 7600 in Fibukonto_R.
                Aufruf(bank, "cListeBearbeiten_Click", bank, EventArgs.Empty);
                long zeile = Convert.ToInt64(Database.Db.Scalar("SELECT Id FROM Fibu_Kontoauszug_Raiba WHERE Kundenname = '" + regel + "'"));
                Assert.Equal(7600L, Convert.ToInt64(Database.Db.Scalar("SELECT Fibukonto_R FROM Fibu_Kontoauszug_Raiba WHERE Id = " + zeile)));

                // The other line's account chosen in its combo box and kept when the tab changes.
                var row = grid.Rows.Cast<DataGridViewRow>().Single(z => !z.IsNewRow && ((DataRowView)z.DataBoundItem).Row["Kundenname"].ToString() == anderer);
                grid.CurrentCell = row.Cells["colKonto"];
                // The account cell edits through a ComboBox. After its value is set, switching
                // tabs away and back must write the account to the table without a save click.
                grid.BeginEdit(false);
                var konto = (ComboBox)grid.EditingControl;
                konto.SelectedValue = 7600L;
                Application.DoEvents();
                var tabs = Feld<TabControl>(bank, "tabControl1");
                tabs.SelectedIndex = 1;
                Application.DoEvents();
                tabs.SelectedIndex = 0;
                Application.DoEvents();
                Assert.Equal(7600L, Convert.ToInt64(Database.Db.Scalar("SELECT Fibukonto_R FROM Fibu_Kontoauszug_Raiba WHERE Kundenname = '" + anderer + "'")));

                // toolStripButton1 books every line. Each booking's Stapel holds the statement
                // row's Id. The 60 line is credited to 2800, the 30 line is debited to 7600, and
                // the grid is left with only its new-row placeholder.
                Aufruf(bank, "toolStripButton1_Click", bank, EventArgs.Empty);
                Assert.Equal(60m, Summe("SELECT d.haben FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId WHERE b.Stapel = " + zeile + " AND d.Kontonr = 2800"));
                Assert.Equal(30m, Summe("SELECT d.soll FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId JOIN Fibu_Kontoauszug_Raiba k ON k.Id = b.Stapel WHERE k.Kundenname = '" + anderer + "' AND d.Kontonr = 7600"));
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), z => !z.IsNewRow);
            }
        }

        [Fact]
        public void The_accounts_show_their_balances_are_copied_to_a_year_and_deleted_unless_booked()
        {
            using (var buchen = new Fibu_Buchen(Jahr.ToString(), Beginn, Ende, 0))
            {
                buchen.Show();
                // A 50,00 booking on 9600 against 2800 gives that account a balance in the current
                // year.
                Buchen(buchen, Database.Db.Unique("K"), 9600, 2800, "50,00", "00");
            }
            // A target year 100 to 199 years ahead, which starts with no chart rows.
            int ziel = Jahr + 100 + new Random().Next(100);
            // The copy asks for the target year in a dialog with one text box. The answer types
            // ziel there and confirms.
            using (Antworten(f => { f.Controls.OfType<TextBox>().Single().Text = ziel.ToString(); f.DialogResult = DialogResult.OK; }))
            using (var konten = new Fibu_Konten("%", "0", 2, Jahr.ToString()))
            {
                konten.Show();
                Application.DoEvents();
                var grid = Feld<DataGridView>(konten, "gridDaten");
                DataGridViewRow privat = grid.Rows.Cast<DataGridViewRow>().Single(z => Convert.ToInt64(z.Cells["Ktonr"].Value) == 9600);
                // The grid's saldo for 9600 is compared with the sum of all debits booked on 9600
                // this year.
                Assert.Equal(Summe("SELECT SUM(d.soll) FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId WHERE d.Kontonr = 9600 AND b.Jahr = " + Jahr),
                    Convert.ToDecimal(privat.Cells["saldo"].Value));
                // Kopieren is called with the account's grid row and must add one chart row for
                // 9600 in ziel.
                Aufruf(konten, "Kopieren", privat);
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Fibu_RAHMEN WHERE Ktonr = 9600 AND Jahr = " + ziel)));

                // Loeschen is private and returns whether it deleted. It must refuse the booked
                // account in the current year but delete the unbooked copy in ziel, which leaves
                // that year's chart empty.
                Assert.False((bool)typeof(Fibu_Konten).GetMethod("Loeschen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(konten, new object[] { privat }));
                using (var leer = new Fibu_Konten("%", "0", 2, ziel.ToString()))
                {
                    leer.Show();
                    Application.DoEvents();
                    // The target year holds only the copied account, so its grid has a single row.
                    DataGridViewRow kopie = Feld<DataGridView>(leer, "gridDaten").Rows.Cast<DataGridViewRow>().Single();
                    Assert.True((bool)typeof(Fibu_Konten).GetMethod("Loeschen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(leer, new object[] { kopie }));
                }
                Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Fibu_RAHMEN WHERE Jahr = " + ziel)));
            }
        }

        [Fact]
        public void The_evaluations_show_the_trial_balance_and_the_VAT_return_of_the_bookings()
        {
            string beleg = Database.Db.Unique("U");
            DateTime tag = new DateTime(Jahr, 2, 10);
            using (var buchen = new Fibu_Buchen(Jahr.ToString(), Beginn, Ende, 0))
            {
                buchen.Show();
                // Both bookings are dated tag, the one day the evaluation is narrowed to.
                Feld<TextBox>(buchen, "txtDatum").Text = tag.ToShortDateString();
                Buchen(buchen, beleg, 2000, 4010, "110,00", "01");
                Feld<TextBox>(buchen, "txtDatum").Text = tag.ToShortDateString();
                // 110,00 with code 01 and 24,00 with code 02 feed the U30 checks below, which
                // expect 100 in field 029 and 6 in field 095.
                Buchen(buchen, beleg + "E", 5000, 3300, "24,00", "02");
            }
            using (Main main = new Main(0))
            using (var auswertung = Auswertung(main, tag))
            {
                ListBox liste = Feld<ListBox>(auswertung, "lstAuswertung");
                liste.SelectedItem = "U30";
                // Showing U30 fills the Fibu_U30 table, which is read directly instead of the
                // report rows.
                Aufruf(auswertung, "tMenueAnzeigen_Click", auswertung, EventArgs.Empty);
                Assert.Equal(100m, Summe("SELECT [029] FROM Fibu_U30"));
                Assert.Equal(6m, Summe("SELECT [095] FROM Fibu_U30"));

                var zeilen = Auswerten(main, auswertung, "Summen- u. Saldenliste");
                // The preview must hold a document, so the report was rendered. Account 4010 must
                // show 100 on its credit side.
                Assert.NotNull(Feld<C1.Win.C1Preview.C1PrintPreviewControl>(main.dockPanel.Documents.OfType<Fibu_Report>().Last(), "c1PrintPreview1").Document);
                Assert.Equal(100m, Convert.ToDecimal(zeilen.Rows.Cast<DataRow>().Single(z => Convert.ToInt64(z["Ktonr"]) == 4010)["haben"]));
            }
        }
        [Fact]
        public void The_suppliers_open_items_show_an_item_once_when_the_chart_has_its_account_in_two_years()
        {
            // The account number is 300000 plus the value Insert returns for the new supplier.
            long konto = 300000 + Database.Db.Insert("INSERT INTO Lieferanten (Name1) VALUES ('" + Database.Db.Unique("Holz") + "')");
            Database.Db.Insert("INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Ktrnr, Konto, Klasse) VALUES (" + Jahr + ", " + konto + ", " + konto + ", 'Holz', 3)");
            // The same account is in the chart for two years, the second without Ktrnr. Single
            // below requires the item to be listed once all the same.
            Database.Db.Insert("INSERT INTO Fibu_RAHMEN (Jahr, Ktonr, Konto, Klasse) VALUES (" + (Jahr + 1) + ", " + konto + ", 'Holz', 3)");
            // One open item with 120 credited, dated 17 March of the current year in yyyymmdd
            // form.
            Database.Db.Insert("INSERT INTO Fibu_Op (Kontonr, Opnr, Datum, Betrags, Betragh, B_art) VALUES (" + konto + ", 'E-1', '" + Jahr + "0317', 0, 120, 0)");
            using (Main main = new Main(0))
            using (var auswertung = Auswertung(main))
            {
                var zeilen = Auswerten(main, auswertung, "OP-Liste Lieferanten");
                Assert.Equal(120m, Convert.ToDecimal(zeilen.Select("Kontonr = " + konto).Single()["haben"]));
            }
        }

        [Fact]
        public void The_trial_balance_and_the_BWA_count_an_account_once_when_the_chart_is_copied_to_the_next_year()
        {
            // FibuJahr is called for the next year, so the booked account also has a chart row in
            // that year.
            DBAccess.FibuJahr(Jahr + 1);
            DateTime tag = new DateTime(Jahr, 3, 17);
            using (var buchen = new Fibu_Buchen(Jahr.ToString(), Beginn, Ende, 0))
            {
                buchen.Show();
                Feld<TextBox>(buchen, "txtDatum").Text = tag.ToShortDateString();
                Buchen(buchen, Database.Db.Unique("B"), 7600, 2800, "35,50", "00");
            }
            // The expected amount is the net debit on 7600 over that whole day, read straight from
            // the details, so bookings from earlier runs on the same day are counted too. Style
            // 104 in CONVERT reads the dates as dd.mm.yyyy.
            decimal gebucht = Summe("SELECT SUM(d.soll - d.haben) FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId WHERE d.Kontonr = 7600 AND b.Bdat BETWEEN CONVERT(DATETIME, '" + tag.ToString("dd.MM.yyyy") + "', 104) AND CONVERT(DATETIME, '" + tag.ToString("dd.MM.yyyy") + " 23:59', 104)");
            using (Main main = new Main(0))
            using (var auswertung = Auswertung(main, tag))
            {
                foreach (string art in new[] { "Summen- u. Saldenliste", "Betriebswirtschaftliche Auswertung" })
                {
                    var zeilen = Auswerten(main, auswertung, art);
                    // The trial balance has a Ktonr column and is matched by account, with the
                    // amount in soll. The BWA has no such column, so its row is found by Varbez
                    // "S" and its amount is in ss.
                    DataRow zeile = zeilen.Rows.Cast<DataRow>().Single(z => zeilen.Columns.Contains("Ktonr") ? Convert.ToInt64(z["Ktonr"]) == 7600 : z["Varbez"].ToString() == "S");
                    Assert.Equal(gebucht, Convert.ToDecimal(zeile[zeilen.Columns.Contains("Ktonr") ? "soll" : "ss"]));
                }
            }
        }

            [Fact]
        public void A_fixed_asset_is_entered_and_shows_its_depreciation_up_to_the_year()
        {
            string nummer = Database.Db.Unique("A");
            using (var anlagen = new Fibu_Anlagenliste(Jahr.ToString(), Beginn, Ende, 0))
            {
                anlagen.Show();
                Application.DoEvents();
                Feld<TextBox>(anlagen, "txtAnlagennr").Text = nummer;
                Feld<TextBox>(anlagen, "txtBezeichnung").Text = "Lieferwagen";
                // Acquired 1 March of last year for 1000,00 over 4 years. The plan must hold two
                // years with 250 each, leaving 500 at the end of the current year: 1000 - 250 -
                // 250.
                Feld<TextBox>(anlagen, "txtDatum").Text = new DateTime(Jahr - 1, 3, 1).ToShortDateString();
                Feld<TextBox>(anlagen, "txtWert").Text = "1000,00";
                Feld<TextBox>(anlagen, "txtJahre").Text = "4";
                Aufruf(anlagen, "cmdSpeichern_Click", anlagen, EventArgs.Empty);
                DataTable plan = (DataTable)Feld<DataGridView>(anlagen, "gridPlan").DataSource;
                Assert.Equal(2, plan.Rows.Count);
                Assert.Equal(250m, Convert.ToDecimal(plan.Rows[1]["AfA"]));
                Assert.Equal(500m, Convert.ToDecimal(plan.Rows[1]["Buchwert_Ende"]));
                Assert.Contains(Feld<DataGridView>(anlagen, "gridDaten").Rows.Cast<DataGridViewRow>(), z => z.Cells["Anlagennr"].Value.ToString() == nummer);
            }
        }
            [Fact]
        public void An_imported_ELBA_payment_is_booked_to_the_invoice_its_text_names()
        {
            string nummer = Database.Db.Unique("R");
            // Insert returns the invoice's Id, which the checks after the window closes read back.
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (RNummer, Name1, StatusId, Rechnungsbetragsk) VALUES ('" + nummer + "', 'Elba', 2, 120)");
            // Elba_import records a 120.00 payment on 15 December whose text names the invoice
            // number. The date and amount are passed as text, day first and with a decimal point.
            DBAccess.StatusSp(" [dbo].[Elba_import]  '15.12." + Jahr + "','120.00','Zahlung " + nummer + "'");
            using (var elba = new Elba_Verbuchen())
            {
                elba.Show();
                Application.DoEvents();
                var grid = Feld<DataGridView>(elba, "gridDaten");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), z => z.Cells["RNummer"].Value.ToString() == nummer);
                // Booking must remove the matched payment from the grid and set the invoice's
                // StatusId to 5 and its ZDatum to the payment date.
                Aufruf(elba, "tMenueVerbuchen_Click", elba, EventArgs.Empty);
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), z => z.Cells["RNummer"].Value.ToString() == nummer);
            }
            Assert.Equal(5L, Convert.ToInt64(Database.Db.Scalar("SELECT StatusId FROM Rechnungen WHERE Id = " + rechnung)));
            Assert.Equal(new DateTime(Jahr, 12, 15), Convert.ToDateTime(Database.Db.Scalar("SELECT ZDatum FROM Rechnungen WHERE Id = " + rechnung)));
        }
    }
}
