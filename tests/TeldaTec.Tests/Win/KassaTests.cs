/*
 * The till form Kassa_system is driven as a cashier would use it: its buttons are clicked, and its
 * private handlers are invoked by reflection where a key or focus event is needed. MitKassa seeds
 * a till, a cashier, a group and an article, switches the settings to the till's clerk, opens the
 * till from the navigation and logs the cashier in before each job runs. While that happens, a
 * timer confirms the change-money dialog and untitled message boxes. The kassa, till, bediener,
 * artikelId, gruppe and artikel fields are set there and read by the helpers, so the helpers only
 * work inside a MitKassa job. Results are checked in the database, through DBAccess, and in the
 * receipt printer's PDF output that Gedruckt reads.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using TeldaTec.Win.Properties;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>The till as the navigation opens it, against the database stand-in.</summary>
    [Collection("Database")]
    public class KassaTests
    {
        /// <summary>
        /// This is the till form under test; MitKassa assigns it, and Feld, Knopf, Eingabetaste and
        /// Aufruf all read it.
        /// </summary>
        Kassa_system kassa;

        T Feld<T>(string name)
        {
            // The field is looked up on the Kassa_system type, so it only works once kassa has
            // been set.
            return Formular.Feld<T>(kassa, typeof(Kassa_system), name);
        }

        void Klick(Button knopf)
        {
            knopf.PerformClick();
            // DoEvents lets queued messages, BeginInvoke calls and timer ticks run before the test
            // goes on to its next step.
            Application.DoEvents();
        }

        Button Knopf(string container, string text)
        {
            return Feld<Control>(container).Controls.OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>Enter on the till: the form sees the key first (KeyPreview).</summary>
        void Eingabetaste()
        {
            // The private handler is called directly, with the form as sender and '\r' as the key.
            typeof(Kassa_system).GetMethod("Kassa_system_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(kassa, new object[] { kassa, new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }

        /// <summary>
        /// The text of the receipt printer's (cups-pdf's) PDF file written since seit that holds all the texts (its
        /// font's ligatures read as letters), waiting for the print job.
        /// </summary>
        internal static string Gedruckt(DateTime seit, params string[] texte)
        {
            string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The loop makes 300 passes with 200 ms between them, so it polls for about a minute
            // before giving up.
            for (int i = 0; i < 300; i++)
            {
                if (Directory.Exists(ordner))
                    foreach (string datei in Directory.GetFiles(ordner, "*.pdf").Where(d => File.GetLastWriteTime(d) >= seit))
                    {
                        Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + datei + "\" -") { RedirectStandardOutput = true, UseShellExecute = false, StandardOutputEncoding = System.Text.Encoding.UTF8 });
                        // The output is read to the end before WaitForExit, so a full output pipe
                        // cannot stall the process; the ligature characters are then replaced by
                        // their letters so that article names match.
                        string inhalt = p.StandardOutput.ReadToEnd().Replace("\ufb00", "ff").Replace("\ufb01", "fi").Replace("\ufb02", "fl");
                        p.WaitForExit();
                        // One file has to contain every text; a file with only some of them is
                        // skipped and polling continues.
                        if (texte.All(inhalt.Contains)) return inhalt;
                    }
                System.Threading.Thread.Sleep(200);
            }
            // After the timeout an empty string is returned, so the caller's Contains assertions
            // fail.
            return "";
        }

        /// <summary>
        /// These fields are filled by MitKassa. xUnit makes a new instance for each test, so anfang
        /// starts at 0 every time.
        /// </summary>
        long till, bediener, artikelId;
        int anfang;
        string gruppe, artikel;

        /// <summary>
        /// A till with a cashier, a group and an article (2,00 net, 20 % VAT), opened from the navigation; the cashier is
        /// logged in (the day's first login confirms the change money, wechselgeld if given) and job runs on it.
        /// </summary>
        void MitKassa(Action job, string wechselgeld = null)
        {
            string name = Database.Db.Unique("Berger");
            gruppe = Database.Db.Unique("Getränke");
            artikel = Database.Db.Unique("Kaffee");
            // The till is the Bezeichnungen entry of its number: its name and receipt number range.
            till = Database.Db.Insert("INSERT INTO Bezeichnungen (Text, kurz) VALUES ('Kassa', 'K')");
            // The clerk points at the new till through kassanr, and Settings.Default.Sa is set to
            // this clerk's id below.
            long clerk = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name, kassanr) VALUES ('Kassa', " + till + ")");
            // The cashier's till password is 4711.
            bediener = Database.Db.Insert("INSERT INTO Mitarbeiter (Vorname, Name1, Kassier, kassierpas, sort, sorty) VALUES ('Anna', '" + name + "', 1, '4711', 0, 0)");
            long gruppeId = Database.Db.Insert("INSERT INTO Bezeichnungen (Art, akassa, Text, sort) VALUES (2, 1, '" + gruppe + "', 0)");
            // The article costs 2 net at 20 % VAT, which is 2,40 gross; every price in these tests
            // follows from it.
            artikelId = Database.Db.Insert("INSERT INTO Artikel (Text, Artikelgruppe, ArtikelArt, MwStSatz, Preis, sort, sorty) VALUES ('" + artikel + "', " + gruppeId + ", 1, 20, 2, 0, 0)");

            // The old settings are kept so that the finally block can restore them for later
            // tests.
            string rechte = Settings.Default.Rechte, sa = Settings.Default.Sa;
            Settings.Default.Rechte = "111111111111111111111111111111111111111111111100000";
            Settings.Default.Sa = clerk.ToString();
            var bestaetigen = new Timer { Interval = 200 };
            bestaetigen.Tick += (s, e) =>
            {
                foreach (Kassa_Anfang f in Application.OpenForms.OfType<Kassa_Anfang>().ToList())
                {
                    // Each change-money dialog confirmed adds one, which lets tests prove that a
                    // second login did not ask again.
                    anfang++;
                    if (wechselgeld != null) Formular.Feld<TextBox>(f, "txtBetrag").Text = wechselgeld;
                    ((Button)f.AcceptButton).PerformClick();
                }
                // A message the till shows (e.g. a refused entry) is confirmed, so the test goes on to its checks.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "").ToList())
                    foreach (Button ok in f.Controls.OfType<Button>().Where(b => b.Text == "OK").ToList()) ok.PerformClick();
            };
            bestaetigen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    var nav = new ToolNavigation();
                    nav.Show(main.dockPanel);
                    main.Show();
                    Application.DoEvents();
                    // The Kassa icon is found by its caption, and the navigation's handler is
                    // called with its button.
                    nav.PanelEvent(nav.Controls.OfType<OutlookBar>().Single().Controls.OfType<IconPanel>()
                        .SelectMany(p => p.Controls.Cast<Button>()).Single(b => ((PanelIcon)b.Tag).Caption == "Kassa"), EventArgs.Empty);
                    Application.DoEvents();
                    // Opening the till docks a single Kassa_system document into the main window.
                    kassa = main.dockPanel.Documents.OfType<Kassa_system>().Single();

                    // The cashier is picked by a button whose text is first name and surname.
                    Klick(Feld<TableLayoutPanel>("tableLayoutPanel5").Controls.OfType<Button>().Single(b => b.Text == "Anna " + name));
                    TextBox passwort = Feld<TextBox>("textBox25");
                    // A wrong password is typed first, and panel2 has to stay disabled for it.
                    passwort.Text = "4712";
                    Application.DoEvents();
                    Assert.False(Feld<Panel>("panel2").Enabled);
                    passwort.Text = "4711";
                    Application.DoEvents();
                    // The sleep is longer than the timer's 200 ms interval, so the change-money
                    // dialog is confirmed before the job starts.
                    System.Threading.Thread.Sleep(300);
                    Application.DoEvents();
                    job();
                }
            }
            finally
            {
                // Disposing the timer stops it from answering dialogs of later tests; the settings
                // are then restored and saved.
                bestaetigen.Dispose();
                Settings.Default.Rechte = rechte;
                Settings.Default.Sa = sa;
                Settings.Default.Save();
            }
        }

        /// <summary>The article sold as often as its button is pressed.</summary>
        void Verkaufen(int mal)
        {
            // The group button comes first, and each press of the article's button sells one piece
            // at 2,40.
            Klick(Knopf("panel2", gruppe));
            for (int i = 0; i < mal; i++)
                Klick(Knopf("tableLayoutPanel1", artikel));
        }

        /// <summary>The article sold to customer kunde, chosen with "Kunde" in the customer list.</summary>
        void VerkaufenAn(long kunde, int mal)
        {
            Verkaufen(mal);
            // The timer picks the customer in the list that button1 opens, and it is disposed
            // after the click.
            using (Antworten(kunde))
                Klick(Feld<Button>("button1"));
        }

        /// <summary>The till's receipts of its cashier, newest first.</summary>
        DataRow[] Belege()
        {
            // Sorting by Id descending puts the newest receipt at index 0.
            return DBAccess.RechnungenSelectOverview(" where Rechnungen.Benutzer = " + bediener).Select("", "Id DESC");
        }

        [Fact]
        public void A_cash_sale_is_stored_as_an_invoice_of_the_till_and_shows_in_the_day_overview()
        {
            // A payment condition named Bar is created for this cash sale.
            Database.Db.Insert("INSERT INTO Zahlungsbedingungen (Name, artid) VALUES ('Bar', 1)");
            MitKassa(() =>
            {
                Verkaufen(1);
                TextBox menge = Feld<TextBox>("txtmenge");
                menge.Focus();
                Application.DoEvents();
                // Together with the price set below, 3 pieces at 2,50 give 7,50 gross.
                menge.Text = "3";
                Eingabetaste();
                Klick(Feld<Button>("button3"));
                Feld<TextBox>("txtpreis").Text = "2,50";
                Eingabetaste();
                Assert.Equal("7,50 €", Feld<TextBox>("txtbrutt").Text);

                Klick(Feld<Button>("button15"));
                // The time is taken before payment, so Gedruckt ignores PDFs from before this
                // sale.
                DateTime bezahlt = DateTime.Now;
                Feld<TextBox>("txtgegeben").Text = "10";
                Klick(Feld<Button>("button30"));

                DataRow beleg = Assert.Single(Belege());
                string nummer = Convert.ToString(beleg["Nummer"]);
                // The number starts with the till's kurz value 'K'.
                Assert.StartsWith("K", nummer);
                Assert.Equal(till, Convert.ToInt64(beleg["kassa"]));
                Assert.Equal(5, Convert.ToInt32(beleg["StatusId"]));
                Assert.Equal(7.5, Convert.ToDouble(beleg["Bezahlt"]), 2);
                // The receipt is signed by the signing service and printed with its code, which FinanzOnline accepts.
                string code = Convert.ToString(Database.Db.Scalar("SELECT Aufbereitet FROM Bezahlt WHERE RechnungId = " + beleg["Id"]));
                Assert.StartsWith("_R1-AT1_", code);
                Assert.Equal("OK", new Finanzonline().Belegpr(code, till.ToString(), "Beleg"));
                // The first 40 characters of the signing code, together with the article name,
                // identify this sale's printed receipt among the PDFs.
                string bon = Gedruckt(bezahlt, code.Substring(0, 40), artikel);
                Assert.Contains("Beleg-Nr: " + nummer, bon);
                Assert.Contains("Summe EUR 7,50", bon);
                DataRow position = Assert.Single(DBAccess.RechnungenDetailsSelectByRechnungenId((long)beleg["Id"], 1).Select());
                Assert.Equal(artikel, position["Text"]);
                Assert.Equal(3.0, Convert.ToDouble(position["Menge"]), 2);

                // The next sale is a receipt of its own with the next number.
                Verkaufen(1);
                Assert.True(Feld<GroupBox>("groupBox2").Visible);
                Klick(Feld<Button>("button15"));
                Klick(Feld<Button>("button30"));
                // The second sale is stored as a separate receipt, so the cashier now has two.
                Assert.Equal(2, Belege().Length);

                Klick(Feld<Button>("button12"));
                // The day overview lists the first receipt as "Beleg <number> Bar" with 7,50.
                Assert.Contains(Feld<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>(),
                    r => Convert.ToString(r.Cells[0].Value) == "Beleg " + nummer + " Bar" && Convert.ToDouble(r.Cells[1].Value) == 7.5);
                // A receipt left open is taken up again at the next login, which the same day asks no more for the
                // change money.
                Verkaufen(1);
                // button52 ends the cashier's session while one article is still on the receipt,
                // and the password below logs the cashier back in.
                Klick(Feld<Button>("button52"));
                Feld<TextBox>("textBox25").Text = "4711";
                Application.DoEvents();
                // The count is still 1, so the second login of the day showed no change-money
                // dialog.
                Assert.Equal(1, anfang);
                // 2,40 is the one article still on the parked receipt.
                Assert.Equal("2,40 €", Feld<TextBox>("txtbrutt").Text);
                // Its positions, now in the till's large font, have room for their text (Mono draws none that doesn't fit);
                // the print date it hasn't got is empty.
                DataGridView positionen = Formular.Feld<DataGridView>(Feld<GridArtikel>("gridDetails"), typeof(GridArtikel), "gridDaten");
                System.Drawing.Rectangle text = positionen.Rows[0].Cells["colMenge"].ContentBounds;
                // The quantity cell's content has to fit within its row's height.
                Assert.True(text.Top >= 0 && text.Bottom <= positionen.Rows[0].Height);
                Assert.Equal("", Feld<TextBox>("pickerddatum").Text);
                // The menu offers to delete the parked receipts.
                using (Antworten())
                    Klick(Feld<Button>("button12"));
                // With the parked receipt deleted, only the two paid receipts remain.
                Assert.Equal(2, Belege().Length);
                // The receipt opens in the invoice window.
                using (Antworten())
                {
                    // The first paid receipt is opened by its Id, while the timer answers the save
                    // question with No.
                    Rechnungen rechnung = new Rechnungen((long)beleg["Id"], 0);
                    rechnung.Show(kassa.DockPanel);
                    Application.DoEvents();
                    rechnung.Close();
                }
            });
        }
    
        void Aufruf(string name, params object[] args)
        {
            // An unknown handler name makes GetMethod return null, and the Invoke then throws.
            typeof(Kassa_system).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kassa, args);
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the next message box with Yes (OK), the invoice window's save question with No and the customer list
        /// with customer kunde.
        /// </summary>
        Timer Antworten(long kunde = 0)
        {
            // Disposing the returned timer stops it, so callers wrap it in using around the click
            // it should answer.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is Kundenliste && f.Modal)
                    {
                        // The chosen customer is handed over through Settings.Default.kundenid,
                        // and the list is closed with OK.
                        Settings.Default.kundenid = kunde.ToString();
                        f.DialogResult = DialogResult.OK;
                    }
                    // Only a form's controls and their direct children are searched. Because &&
                    // binds tighter than ||, Yes is clicked in any form, but OK only in an
                    // untitled one, and a "Speichern?" form gets No.
                    Button ja = f.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>()
                        .FirstOrDefault(b => f.Text == "Speichern?" ? b.Text == "No" : b.Text.Replace("&", "") == "Yes" || b.Text == "OK" && f.Text == "");
                    if (ja != null) ja.PerformClick();
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void A_sale_by_EAN_with_quantity_and_discount_buttons_is_paid_by_card()
        {
            MitKassa(() =>
            {
                // Adding the article's id to 2000000000000 gives a 13-digit code that is unique to
                // this article.
                long code = 2000000000000 + artikelId;
                Database.Db.Scalar("UPDATE Artikel SET EAN = " + code + " WHERE Id = " + artikelId);
                Klick(Knopf("panel2", gruppe));
                TextBox ean = Feld<TextBox>("txteancode");
                ean.Text = code.ToString();
                // Enter on the EAN box, called directly, adds the article with that code.
                Aufruf("txteancode_KeyPress", ean, new KeyPressEventArgs('\r'));
                Klick(Feld<Button>("buttonmenge"));
                Feld<TextBox>("txtmenge").Text = "2";
                Eingabetaste();
                Klick(Feld<Button>("button18"));
                TextBox text = Feld<TextBox>("txttext");
                text.Text = "Kaffee gross";
                // Setting Text does not raise Leave, so the handler that takes over the changed
                // text is called by hand.
                Aufruf("txttext_Leave", text, EventArgs.Empty);
                Klick(Feld<Button>("buttonrabatt"));
                Feld<TextBox>("txtSollRabatt").Text = "10";
                Eingabetaste();
                // 2 × 2,40 = 4,80, and less 10 % that is 4,32.
                Assert.Equal("4,32 €", Feld<TextBox>("txtbrutt").Text);

                Klick(Feld<Button>("button15"));
                // button49 makes this a card payment, which is stored as "Bankomat".
                Klick(Feld<Button>("button49"));
                Klick(Feld<Button>("button30"));
                DataRow beleg = Assert.Single(Belege());
                Assert.Equal(5, Convert.ToInt32(beleg["StatusId"]));
                Assert.Equal("Bankomat", Database.Db.Scalar("SELECT Zahlungsart FROM Bezahlt WHERE RechnungId = " + beleg["Id"]));
                DataRow[] positionen = DBAccess.RechnungenDetailsSelectByRechnungenId((long)beleg["Id"], 1).Select();
                // The discount is stored as its own position named after its percentage.
                Assert.Contains(positionen, p => Convert.ToString(p["Text"]) == "Rabatt 10%");
                Assert.Contains(positionen, p => Convert.ToString(p["Text"]) == "Kaffee gross" && Convert.ToDouble(p["Menge"]) == 2);

                // "F3" sells the article picked in the article list.
                using (var waehlen = new Timer { Interval = 300 })
                {
                    waehlen.Tick += (s, e) =>
                    {
                        // Each tick picks the article's row in any modal article list through
                        // Auswahlliste's private Auswahl method.
                        foreach (Artikelliste liste in Application.OpenForms.OfType<Artikelliste>().Where(f => f.Modal).ToList())
                        {
                            DataGridView zeilen = Formular.Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                            DataGridViewRow zeile = zeilen.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["colText"].Value) == artikel);
                            typeof(Auswahlliste).GetMethod("Auswahl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(liste, new object[] { zeile });
                        }
                    };
                    waehlen.Start();
                    Klick(Feld<Button>("button6"));
                }
                // The article picked from the list starts a new receipt at 2,40.
                Assert.Equal("2,40 €", Feld<TextBox>("txtbrutt").Text);
            });
        }

        [Fact]
        public void A_sale_by_invoice_becomes_an_open_invoice_of_the_chosen_customer_with_its_delivery_note()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Strasse, Plz, Ort) VALUES ('" + Database.Db.Unique("Huber") + "', 'Hauptstrasse 1', '1010', 'Wien')");
            MitKassa(() =>
            {
                VerkaufenAn(kunde, 2);
                Klick(Feld<Button>("button15"));
                Klick(Feld<Button>("button28"));
                DateTime bezahlt = DateTime.Now;
                Klick(Feld<Button>("button30"));
                DataRow beleg = Assert.Single(Belege());
                // Status 2 is the value this test takes for an open invoice, kept under the chosen
                // customer.
                Assert.Equal(2, Convert.ToInt32(beleg["StatusId"]));
                Assert.Equal(kunde, Convert.ToInt64(beleg["KundenId"]));
                // The delivery note is linked to the invoice through RechnungWId and must have
                // been given a number.
                string lnummer = Convert.ToString(Database.Db.Scalar("SELECT LNummer FROM Lieferscheine WHERE RechnungWId = " + beleg["Id"]));
                Assert.NotEqual("", lnummer);
                Assert.Contains("Lieferschein-Nr: " + lnummer, Gedruckt(bezahlt, artikel));
            });
        }

        [Fact]
        public void A_sale_by_delivery_note_leaves_the_note_and_no_receipt()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Strasse, Plz, Ort) VALUES ('" + Database.Db.Unique("Huber") + "', 'Hauptstrasse 1', '1010', 'Wien')");
            MitKassa(() =>
            {
                VerkaufenAn(kunde, 2);
                // The customer's address is filled in on the till.
                Assert.Equal("Hauptstrasse 1", Feld<TextBox>("txtStrasse").Text);
                // The unpaid sale already exists as a receipt, and its Id is used for the checks
                // below.
                long id = (long)Assert.Single(Belege())["Id"];
                // A position deleted from the receipt is kept by the trigger on the positions.
                Klick(Feld<Button>("button4"));
                string geloescht = "SELECT COUNT(*) FROM Test_Audit WHERE RechnungId = " + id;
                // One deleted position has left exactly one Test_Audit row for this receipt.
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar(geloescht)));
                Klick(Feld<Button>("button15"));
                Klick(Feld<Button>("button53"));
                Klick(Feld<Button>("button30"));
                // Closing by delivery note leaves the cashier with no receipt.
                Assert.Empty(Belege());
                Assert.Equal(2L, Convert.ToInt64(Database.Db.Scalar("SELECT StatusId FROM Lieferscheine WHERE RechnungWId = " + id)));
                // Of the two positions sold, the one not deleted moved to the note.
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM LieferscheineDetails d JOIN Lieferscheine l ON l.Id = d.LieferscheinId WHERE l.RechnungWId = " + id)));
                // The positions that went into the delivery note are deleted with the trigger off, which is on again after.
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar(geloescht)));
                // A position inserted and deleted by hand raises the count to 2, which shows that
                // the trigger is on again.
                long position = Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Text) VALUES (" + id + ", 'Rest')");
                Database.Db.Scalar("DELETE FROM RechnungenDetails WHERE Id = " + position);
                Assert.Equal(2L, Convert.ToInt64(Database.Db.Scalar(geloescht)));
            });
        }

        [Fact]
        public void A_receipt_is_voided_by_a_signed_void_receipt_and_reprinted()
        {
            MitKassa(() =>
            {
                Verkaufen(1);
                Klick(Feld<Button>("button15"));
                // 10 is given for 2,40, so the change is 7,60.
                Feld<TextBox>("txtgegeben").Text = "10";
                Klick(Feld<Button>("button30"));
                DataRow beleg = Assert.Single(Belege());

                Klick(Feld<Button>("button41"));
                DataGridView liste = Feld<DataGridView>("dataGridView4");
                // The receipt is selected in the list by its number.
                liste.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["rcolRNummer"].Value) == Convert.ToString(beleg["Nummer"])).Selected = true;
                Application.DoEvents();
                DateTime storniert = DateTime.Now;
                using (Antworten())
                    Klick(Feld<Button>("button40"));
                // The newest receipt is now the void receipt.
                DataRow storno = Belege()[0];
                Assert.Equal(3, Convert.ToInt32(storno["StatusId"]));
                // The void pays back −2,40, the amount of the original receipt.
                Assert.Equal(-2.4, Convert.ToDouble(Database.Db.Scalar("SELECT Zahlungsbetrag FROM Bezahlt WHERE RechnungId = " + storno["Id"])), 2);
                Assert.Contains("Beleg-Nr: " + storno["Nummer"], Gedruckt(storniert, "Storno", artikel));
                // The original receipt gets the same status 3 as the void.
                Assert.Equal(3, Convert.ToInt32(Database.Db.Scalar("SELECT StatusId FROM Rechnungen WHERE Id = " + beleg["Id"])));

                // The reprint shows what the customer gave and got back, as the receipt did.
                Klick(Feld<Button>("button42"));
                string nachdruck = Gedruckt(storniert, "(Nachdruck)", artikel);
                Assert.Contains("Beleg-Nr: " + beleg["Nummer"], nachdruck);
                Assert.Contains("Gegeben 10,00", nachdruck);
                // 10,00 − 2,40 = 7,60.
                Assert.Contains("Retour 7,60", nachdruck);
            });
        }

        [Fact]
        public void Change_money_and_an_expense_are_booked_shown_in_the_day_overview_edited_and_the_rest_taken_to_the_bank()
        {
            MitKassa(() =>
            {
                Klick(Feld<Button>("button12"));
                Klick(Feld<Button>("button54"));
                // 100 is booked as change money.
                Feld<TextBox>("textBox24").Text = "100";
                Klick(Feld<Button>("button62"));
                Klick(Feld<Button>("button5"));
                Feld<ComboBox>("comboBox5").Text = "Putzmittel";
                // An expense of 12 is booked as Putzmittel.
                Feld<TextBox>("textBox29").Text = "12";
                Klick(Feld<Button>("button62"));
                var tag = Feld<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>()
                    .ToDictionary(r => Convert.ToString(r.Cells[0].Value), r => Convert.ToDouble(r.Cells[1].Value));
                Assert.Equal(100, tag["Wechselgeld"], 2);
                Assert.Equal(-12, tag["Ausgabe Putzmittel"], 2);
                // The cash level is 100 − 12 = 88.
                Assert.Equal(88, tag["Kassastand"], 2);
                Assert.Equal(10.0, Convert.ToDouble(Database.Db.Scalar("SELECT d.soll FROM Fibu_Buchungsdetails d JOIN fibu_BUCH b ON b.Id = d.BuchungId WHERE b.Kassa = " + till + " AND d.Kontonr = 5400")), 2);

                // The finance panel lists the bookings; a changed text is saved.
                Klick(Feld<Button>("button20"));
                DataGridView buchungen = Feld<DataGridView>("gridDatenn");
                // The two bookings are the change money and the expense.
                Assert.Equal(2, buchungen.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                ((DataTable)buchungen.DataSource).Select("Buchungsart = 111")[0]["Text"] = "Reinigung";
                Klick(Feld<Button>("tMainSave"));
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM fibu_BUCH WHERE Kassa = " + till + " AND Text = 'Reinigung'")));

                // The day's closing takes the cash less the change money to the bank: the change money stays.
                Klick(Feld<Button>("button12"));
                using (var abschluss = new Timer { Interval = 300 })
                {
                    // The timer clicks button30 on every page of the day's closing as it opens.
                    abschluss.Tick += (s, e) =>
                    {
                        foreach (Abschlus2 seite in Application.OpenForms.OfType<Abschlus2>().ToList())
                            Formular.Feld<Button>(seite, typeof(Abschlus2), "button30").PerformClick();
                    };
                    abschluss.Start();
                    Klick(Feld<TableLayoutPanel>("tableLayoutPanel4").Controls.OfType<Button>().Single(b => b.Text == "Abschluss"));
                }
                // After the closing, the overview shows a cash level of 100, the change money.
                Assert.Equal(100, Feld<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>()
                    .Where(r => Convert.ToString(r.Cells[0].Value) == "Kassastand").Select(r => Convert.ToDouble(r.Cells[1].Value)).Single(), 2);
            });
        }

        [Fact]
        public void The_change_money_confirmed_at_the_day_s_first_login_is_counted_in_the_day_overview()
        {
            MitKassa(() =>
            {
                Klick(Feld<Button>("button12"));
                var tag = Feld<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>()
                    .ToDictionary(r => Convert.ToString(r.Cells[0].Value), r => Convert.ToDouble(r.Cells[1].Value));
                // The 100 comes from the change money that MitKassa entered at login.
                Assert.Equal(100, tag["Wechselgeld"], 2);
                Assert.Equal(100, tag["Kassastand"], 2);
                // The day has begun: the next login, before any sale, asks no more for it.
                Klick(Feld<Button>("button52"));
                Feld<TextBox>("textBox25").Text = "4711";
                Application.DoEvents();
                Assert.Equal(1, anfang);
            }, "100");
        }

        [Fact]
        public void The_till_printer_button_of_an_invoice_makes_the_owed_monthly_zero_receipt_first()
        {
            // A till whose start receipt is of last month, and one of its paid receipts opened in the invoice window.
            till = Database.Db.Insert("INSERT INTO Bezeichnungen (Text, kurz) VALUES ('" + Database.Db.Unique("Kassa") + "', 'K')");
            long clerk = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name, kassanr) VALUES ('Kassa', " + till + ")");
            // The start receipt is dated a month back, which leaves a monthly receipt owed for
            // this till.
            long start = Database.Db.Insert("INSERT INTO Rechnungen (Nummer, RNummer, Datum, StatusId, kassa) VALUES (1, '1', DATEADD(month, -1, GETDATE()), 5, " + till + ")");
            Database.Db.Insert("INSERT INTO Bezahlt (RechnungId, Datum, Zahlungsart, Zahlungsbetrag, Rechnungsbetrag) VALUES (" + start + ", DATEADD(month, -1, GETDATE()), 'Startbeleg', 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (Nummer, RNummer, Datum, ZDatum, StatusId, kassa, Name1, geprüft, Firmenkunde, "
                + "LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore) VALUES (2, 'K2', GETDATE(), GETDATE(), 5, " + till + ", 'Bar', 0, 0, 0, 0, 0, 0, 0)");
            // In January the owed receipt is the yearly one instead of the monthly one.
            string art = DateTime.Now.Month == 1 ? "Jahresbeleg" : "Monatsbeleg";
            string sa = Settings.Default.Sa;
            // This test opens no till form, so only the clerk setting is switched, and it is
            // restored in finally.
            Settings.Default.Sa = clerk.ToString();
            try
            {
                using (Main main = new Main(0))
                using (Antworten())
                {
                    main.Show();
                    Rechnungen re = new Rechnungen(rechnung, 0);
                    re.Show(main.dockPanel);
                    Application.DoEvents();
                    DateTime gedruckt = DateTime.Now;
                    ToolStripButton kassadrucker = Formular.Feld<ToolStripButton>(re, typeof(Rechnungen), "toolStripButton24");
                    Assert.True(kassadrucker.Visible);
                    kassadrucker.PerformClick();
                    Application.DoEvents();
                    // The newest payment of the owed type for this till is the zero receipt made
                    // by the click.
                    long nullbeleg = Convert.ToInt64(Database.Db.Scalar("SELECT MAX(RechnungId) FROM Bezahlt b JOIN Rechnungen r ON r.Id = b.RechnungId WHERE r.kassa = " + till + " AND Zahlungsart = '" + art + "'"));
                    Assert.StartsWith("_R1-AT1_", Convert.ToString(Database.Db.Scalar("SELECT Aufbereitet FROM Bezahlt WHERE RechnungId = " + nullbeleg)));
                    Assert.Contains("Summe EUR 0,00", Gedruckt(gedruckt, art, "Kassa " + till));
                    // Once the zero receipt exists, KassaMonatJahr returns 0 for this till.
                    Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("EXEC KassaMonatJahr " + till)));
                    re.Close();
                }
            }
            finally
            {
                Settings.Default.Sa = sa;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void A_voucher_is_sold_under_its_code_and_pays_a_later_receipt_with_the_rest_left_on_it()
        {
            // The remainder of Ticks keeps the code between 10000 and 100000009999 and changes
            // from run to run, so each run sells a fresh code.
            string code = (10000 + DateTime.Now.Ticks % 100000000000).ToString();
            MitKassa(() =>
            {
                string gutschein = Database.Db.Unique("Gutschein");
                // The voucher article is copied into the test article's group, with type 8, no VAT
                // and a price of 0; its value is entered when it is sold.
                Database.Db.Insert("INSERT INTO Artikel (Text, Artikelgruppe, ArtikelArt, MwStSatz, Preis, sort, sorty) SELECT '" + gutschein
                    + "', Artikelgruppe, 8, 0, 0, 1, 0 FROM Artikel WHERE Id = " + artikelId);
                Action verkaufen = () =>
                {
                    Klick(Knopf("panel2", gruppe));
                    Klick(Knopf("tableLayoutPanel1", gutschein));
                    // A voucher asks for its code in textBox26, and Enter there takes the code.
                    TextBox nummer = Feld<TextBox>("textBox26");
                    Assert.True(nummer.Visible);
                    nummer.Text = code;
                    Aufruf("textBox26_KeyPress", nummer, new KeyPressEventArgs('\r'));
                };
                // A new code asks for the voucher's value.
                verkaufen();
                // The code is new, so the till asks for a value, and 20 is entered.
                Feld<TextBox>("txtpreis").Text = "20";
                Eingabetaste();
                Klick(Feld<Button>("button15"));
                Klick(Feld<Button>("button30"));
                Assert.Equal(20, Convert.ToDouble(DBAccess.Gutscheinabfrage(code).Rows[0]["summe"]), 2);

                Verkaufen(1);
                Klick(Feld<Button>("button15"));
                TextBox bezahlt = Feld<TextBox>("txtgutschein");
                bezahlt.Focus();
                Application.DoEvents();
                bezahlt.Text = code;
                Aufruf("txtgutschein_KeyPress", bezahlt, new KeyPressEventArgs('\r'));
                DateTime gedruckt = DateTime.Now;
                Klick(Feld<Button>("button30"));
                // Paying 2,40 with the voucher leaves 20 − 2,40 = 17,60 on it.
                Assert.Equal(17.6, Convert.ToDouble(DBAccess.Gutscheinabfrage(code).Rows[0]["summe"]), 2);
                Assert.Contains("Gutschein 2,40", Gedruckt(gedruckt, artikel));
                // The voucher covers the whole receipt, so the payment row holds 0.
                Assert.Equal(0.0, Convert.ToDouble(Database.Db.Scalar("SELECT Zahlungsbetrag FROM Bezahlt WHERE RechnungId = " + Belege()[0]["Id"])), 2);

                // A code that still holds a value is shown instead of being sold again.
                verkaufen();
                Assert.True(Feld<Panel>("panel8").Visible);
                Assert.Equal(code, Feld<Label>("label67").Text);

                // Less given than the voucher leaves open is refused, and the voucher keeps its value.
                Verkaufen(10);
                Klick(Feld<Button>("button15"));
                bezahlt.Focus();
                Application.DoEvents();
                bezahlt.Text = code;
                Aufruf("txtgutschein_KeyPress", bezahlt, new KeyPressEventArgs('\r'));
                TextBox gegeben = Feld<TextBox>("txtgegeben");
                gegeben.Focus();
                Application.DoEvents();
                gegeben.Text = "0";
                // The refusal message for 0 given is answered once with OK.
                using (Frage.Einmal("MessageBoxForm", box => box.DialogResult = DialogResult.OK))
                    Aufruf("Kassa_system_KeyPress", gegeben, new KeyPressEventArgs('\r'));
                Assert.Equal(17.6, Convert.ToDouble(DBAccess.Gutscheinabfrage(code).Rows[0]["summe"]), 2);
                gegeben.Text = "10";
                Aufruf("Kassa_system_KeyPress", gegeben, new KeyPressEventArgs('\r'));
                // Giving 10 covers the 6,40 still open, and the voucher is used up.
                Assert.Equal(0.0, Convert.ToDouble(DBAccess.Gutscheinabfrage(code).Rows[0]["summe"]), 2);
            });
        }

        [Fact]
        public void A_customer_logs_in_with_the_customer_card_and_buys_on_a_receipt_of_their_own()
        {
            string nummer = Database.Db.Unique("K");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Kundennummer, Name1, Strasse) VALUES ('" + nummer + "', 'Gruber', 'Ring 1')");
            MitKassa(() =>
            {
                // After the logout, the customer card box is offered.
                Klick(Feld<Button>("button52"));
                TextBox karte = Feld<TextBox>("textBox27");
                Assert.True(karte.Visible);
                karte.Text = nummer;
                // The card number is taken through textBox25's Enter handler, with the card box as
                // sender.
                Aufruf("textBox25_KeyPress", karte, new KeyPressEventArgs('\r'));
                Assert.Equal("Gruber", Feld<Label>("label52").Text);
                Verkaufen(1);
                // The sale made after the card login is stored as a receipt of that customer.
                DataRow beleg = DBAccess.RechnungenSelectOverview(" where Rechnungen.KundenId = " + kunde).Rows.Cast<DataRow>().Single();
                Assert.Equal("Gruber", beleg["Name1"]);
            });
        }
}
}
