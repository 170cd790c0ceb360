/*
 * Drives the offer, order and delivery note windows end to end. Each test seeds customers and
 * documents with SQL through Database.Db, then opens the real forms inside a Main window. It
 * presses their toolbar buttons or calls their private handlers by reflection, and checks both the
 * database rows and the list grids. Modal dialogs would block the test thread, so WinForms timers
 * answer them: their Tick runs on the UI thread while the dialog's own message loop pumps.
 * Application.DoEvents after each action lets queued events settle before asserting. All tests
 * share the xUnit "Database" collection, so none of them runs in parallel with another test of
 * that collection.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The offer, order and delivery note windows (Belegeditor) and their lists, against the database stand-in.</summary>
    [Collection("Database")]
    public class BelegeditorTests
    {
        /// <summary>
        /// Looks the private instance method up on the given type rather than on form's runtime
        /// type, so handlers declared on a base such as Belegeditor can be invoked on a derived
        /// window. DoEvents afterwards lets windows or refreshes the handler queued take effect
        /// before the caller asserts.
        /// </summary>
        static void Aufruf(object form, Type typ, string name, params object[] args)
        {
            typ.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            Application.DoEvents();
        }

        /// <summary>
        /// PerformClick raises Click synchronously, so a modal dialog the handler opens keeps this
        /// call blocked until a timer answers it. The following DoEvents flushes what the click
        /// queued.
        /// </summary>
        static void Klick(object form, string name)
        {
            Feld<ToolStripButton>(form, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Skips rows marked Deleted because reading a column of a deleted DataRow throws. Equals
        /// compares boxed values, so a boxed Int32 Id would never equal the long id; only an Int64
        /// column matches. The result is null when the row is absent, which the delete test
        /// asserts, and SingleOrDefault throws if two live rows share the Id.
        /// </summary>
        static DataRow Zeile(Liste liste, long id)
        {
            return ((DataTable)Feld<DataGridView>(liste, "gridDaten").DataSource).Rows.Cast<DataRow>()
                .SingleOrDefault(r => r.RowState != DataRowState.Deleted && Equals(r["Id"], id));
        }

        /// <summary>
        /// A private (Firmenkunde 0), gross-invoiced (Nettorechnung 0) customer in Graz; the key
        /// comes back from Db.Insert.
        /// </summary>
        static long Kunde(string name)
        {
            return Database.Db.Insert("INSERT INTO Kunden (Name1, Vorname, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Franz', 'Graz', 0, 0)");
        }

        /// <summary>
        /// Offer with status 1 dated today. Its two positions have Summe = Menge × Preis: 2 × 50 =
        /// 100 for Beratung and 1 × 80 = 80 for Montage, both at 20 % VAT. Later checks expect
        /// exactly these texts, in this order.
        /// </summary>
        static long Angebot(long kunde, string name)
        {
            long angebot = Database.Db.Insert("INSERT INTO Angebote (KundenId, Name1, Ort, Datum, StatusId, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Graz', GETDATE(), 1, 1)");
            Database.Db.Insert("INSERT INTO AngeboteDetails (AngebotId, Position, Text, Menge, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis) VALUES (" + angebot + ", 1, 'Beratung', 2, 50, 20, 100, 0, 0, 0)");
            Database.Db.Insert("INSERT INTO AngeboteDetails (AngebotId, Position, Text, Menge, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis) VALUES (" + angebot + ", 2, 'Montage', 1, 80, 20, 80, 0, 0, 0)");
            return angebot;
        }

        /// <summary>
        /// Numbers the new row one past the current row count: on an empty table the first row gets
        /// 1 and the second gets 2. Summe is precomputed the same way as in the seeded offers, e.g.
        /// 2 × 50 = 100. The row is returned so the caller can select it in the grid.
        /// </summary>
        static DataRow Position(DataTable positionen, string text, double menge, double preis)
        {
            DataRow position = positionen.NewRow();
            position["Position"] = positionen.Rows.Count + 1;
            position["Text"] = text;
            position["Menge"] = menge;
            position["Preis"] = preis;
            position["MwStSatz"] = 20;
            position["Summe"] = menge * preis;
            positionen.Rows.Add(position);
            return position;
        }

        [Fact]
        public void A_new_offer_for_a_chosen_customer_is_saved_numbered_with_its_positions_and_shown_in_its_list()
        {
            string name = Database.Db.Unique("Huber");
            long kunde = Kunde(name);
            // The customer list opened as picker: the user double clicks the customer.
            var waehlen = new Timer { Interval = 200 };
            // Runs on every tick until finally stops it. The Modal and Visible filter makes ticks
            // before or after the picker do nothing. When the picker is up, the tick finds the
            // customer's row by Id, selects it and raises the private double click handler as a
            // user's double click would.
            waehlen.Tick += (s, e) =>
            {
                foreach (Kundenliste picker in Application.OpenForms.OfType<Kundenliste>().Where(f => !f.IsDisposed && f.Modal && f.Visible).ToList())
                {
                    DataGridView kunden = Feld<DataGridView>(picker, "gridDaten");
                    // IsNewRow is skipped because the grid's placeholder row has no DataBoundItem
                    // to cast. First throws if the customer is not listed.
                    int zeile = kunden.Rows.Cast<DataGridViewRow>().First(z => !z.IsNewRow && Equals(((DataRowView)z.DataBoundItem)["Id"], kunde)).Index;
                    kunden.Rows[zeile].Selected = true;
                    Aufruf(picker, typeof(Kundenliste), "gridDaten_CellMouseDoubleClick", kunden,
                        new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                }
            };
            waehlen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    Angebotsliste liste = new Angebotsliste(0);
                    liste.Show(main.dockPanel);
                    Application.DoEvents();
                    Klick(liste, "tMenueNeu");
                    Angebot angebot = main.dockPanel.Documents.OfType<Angebot>().Single();
                    // Resolved on Belegeditor, where the handler is declared; the waehlen timer
                    // answers the customer picker this opens, after which txtName holds the chosen
                    // customer's name.
                    Aufruf(angebot, typeof(Belegeditor), "linkKunde_LinkClicked", null, null);
                    Assert.Equal(name, Feld<TextBox>(angebot, "txtName").Text);
                    GridArtikel grid = Feld<GridArtikel>(angebot, "gridDetails");
                    // The same two positions Angebot seeds, so the saved details can be compared
                    // by text.
                    Position(grid.details, "Beratung", 2, 50);
                    DataRow montage = Position(grid.details, "Montage", 1, 80);
                    // "Artikel anlegen" on the chosen position saves the offer and makes the article of the position.
                    ((DataGridView)grid.Controls.Find("gridDaten", true)[0]).Rows.Cast<DataGridViewRow>()
                        .Single(z => z.DataBoundItem != null && ((DataRowView)z.DataBoundItem).Row == montage).Selected = true;
                    // The "Artikel anlegen" prompt has exactly one TextBox. The tick stops itself
                    // first, types an article number built from the unique name, and sets
                    // DialogResult to OK, which closes the modal form.
                    var nummer = new Timer { Interval = 200 };
                    nummer.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.Text == "Artikel anlegen").ToList())
                        {
                            nummer.Stop();
                            f.Controls.OfType<TextBox>().Single().Text = "M-" + name;
                            f.DialogResult = DialogResult.OK;
                        }
                    };
                    nummer.Start();
                    // Blocks until the timer above has answered the prompt.
                    Klick(angebot, "tMainArtikel");

                    // ToolTipText carries the saved offer's Id; the conversion throws if the
                    // tooltip is empty.
                    long id = Convert.ToInt64(angebot.ToolTipText);
                    DataRow beleg = DBAccess.AngeboteSelectById(id).Rows[0];
                    Assert.Equal(kunde, beleg["KundenId"]);
                    // The expected number is rebuilt from today's highest offer number through
                    // Utils.CreateANummer. This holds only if no other offer is numbered between
                    // the save and this query.
                    Assert.Equal(Utils.CreateANummer(DBAccess.AngeboteSelectMaxNr(DateTime.Now), DateTime.Now.Date), beleg["ANummer"]);
                    Assert.Equal("Angebot " + beleg["ANummer"], angebot.TabText);
                    Assert.Equal(new[] { "Beratung", "Montage" },
                        DBAccess.AngeboteDetailsSelectByAngebotId(id, 1).Rows.Cast<DataRow>().Select(r => (string)r["Text"]));
                    // The list shows the new offer without a manual refresh, with its number in
                    // Nummer and the customer name in Name1.
                    DataRow zeile = Zeile(liste, id);
                    Assert.Equal(beleg["ANummer"], zeile["Nummer"]);
                    Assert.Equal(name, zeile["Name1"]);
                    // The article comes from the Montage position: its key lands in the second
                    // detail row's ArtikelId, and its text and price of 80 are taken from that
                    // position.
                    DataRow artikel = DBAccess.Abfragetable("select * from Artikel where ArtikelId = 'M-" + name + "'").Rows[0];
                    Assert.Equal(artikel["Id"], DBAccess.AngeboteDetailsSelectByAngebotId(id, 1).Rows[1]["ArtikelId"]);
                    Assert.Equal("M-" + name, artikel["ArtikelId"]);
                    Assert.Equal("Montage", artikel["Text"]);
                    Assert.Equal(80.0, Convert.ToDouble(artikel["Preis"]), 3);
                }
            }
            finally
            {
                waehlen.Stop();
            }
        }

        [Fact]
        public void An_offer_turns_into_an_order_a_delivery_note_and_an_invoice_each_with_the_customer_and_positions()
        {
            string name = Database.Db.Unique("Berger");
            long kunde = Kunde(name);
            long angebot = Angebot(kunde, name);
            using (Main main = new Main(0))
            {
                main.Show();
                // Each loop pass converts the current document and moves beleg on to the window
                // the conversion opened.
                Belegeditor beleg = new Angebot(angebot, 0);
                beleg.Show(main.dockPanel);
                Application.DoEvents();
                // The order matters: the offer becomes an order, that order becomes a delivery
                // note, and the delivery note becomes an invoice.
                foreach (string ziel in new[] { "Auftrag", "Lieferschein", "Rechnung" })
                {
                    // Tab "weiterverarbeiten": all positions are picked.
                    Feld<TabControl>(beleg, "tabControl1").SelectedIndex = 1;
                    Application.DoEvents();
                    // The button name is built from the target, e.g. tZielAuftrag.
                    Feld<ToolStrip>(beleg, "toolStrip2").Items["tZiel" + ziel].PerformClick();
                    Application.DoEvents();
                    Assert.True(beleg.IsDisposed);
                    // DockContent checks the new window and hands it back as the next source; when
                    // no Belegeditor is docked it returns null and skips its checks.
                    DockContent(main, ziel, out beleg);
                }
                Assert.Single(main.dockPanel.Documents.OfType<Rechnungen>());
                // Filtering by the customer's key picks this test's invoice among those other
                // tests left behind.
                long id = (long)DBAccess.RechnungenSelectOverview(" where Rechnungen.KundenId = " + kunde).Rows[0]["Id"];
                DataRow kopf = DBAccess.RechnungenSelectById(id).Rows[0];
                Assert.Equal(kunde, kopf["KundenId"]);
                // Numbered at once, so the invoice list shows its number.
                Assert.Equal(Convert.ToString(kopf["Nummer"]), kopf["RNummer"]);
                // LiNummer must be filled in.
                Assert.NotEqual("", kopf["LiNummer"]);
                Assert.Equal(new[] { "Beratung", "Montage" },
                    DBAccess.RechnungenDetailsSelectByRechnungenId(id, 1).Rows.Cast<DataRow>().Select(r => (string)r["Text"]));
                DataRow auftrag = DBAccess.AuftraegeSelectOverview(" where Auftraege.KundenId = " + kunde).Rows[0];
                // The order counts exactly one delivery note, the one made in the second pass.
                Assert.Equal(1, DBAccess.AuftragLieferscheinanzahl((long)auftrag["Id"]).Rows[0]["Anzahl"]);
            }
        }

        [Fact]
        public void An_offer_for_a_customer_invoiced_net_is_reckoned_without_VAT_and_so_is_the_order_made_from_it()
        {
            string name = Database.Db.Unique("Nord");
            // A company customer with Nettorechnung 1 and a UId, so documents for it are expected
            // to leave VAT out.
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung, UId) VALUES ('" + name + "', 'Graz', 1, 1, 'DE123456789')");
            // Settings.Default is shared by every test, so the mwst value is kept here and
            // restored in finally after being emptied below.
            string mwst = TeldaTec.Win.Properties.Settings.Default.mwst;
            // SerienTests.Waehlen returns a Timer that answers the customer picker for kunde; it
            // is stopped in finally.
            Timer waehlen = SerienTests.Waehlen(kunde);
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    Belegeditor beleg = new Angebot(-1, 0);
                    beleg.Show(main.dockPanel);
                    Application.DoEvents();
                    Aufruf(beleg, typeof(Belegeditor), "linkKunde_LinkClicked", null, null);
                    GridArtikel positionen = Feld<GridArtikel>(beleg, "gridDetails");
                    // Cells are typed one by one in this order. For a net customer the gross sum
                    // stays at 1 × 100 = 100 instead of the 120 that 20 % VAT would give.
                    RechnungenTests.Tippen(positionen, 0, "colMenge", "1");
                    RechnungenTests.Tippen(positionen, 0, "colText", "Maschine");
                    RechnungenTests.Tippen(positionen, 0, "colMwSt", "20");
                    RechnungenTests.Tippen(positionen, 0, "colPreis", "100");
                    Assert.Equal(100, Convert.ToDouble(positionen.details.Rows[0]["SummeBrutto"]), 3);
                    // The offer is stored before the conversion tab is used.
                    Klick(beleg, "tMainSave");
                    Feld<TabControl>(beleg, "tabControl1").SelectedIndex = 1;
                    Application.DoEvents();
                    Feld<ToolStrip>(beleg, "toolStrip2").Items["tZielAuftrag"].PerformClick();
                    Application.DoEvents();

                    // The order is net as the offer is: a price typed into it is reckoned without VAT.
                    TeldaTec.Win.Properties.Settings.Default.mwst = "";
                    // The order from the conversion is closed and reopened from the database by
                    // its Id, so the check below runs on what was stored.
                    beleg = main.dockPanel.Documents.OfType<Auftrag>().Single();
                    beleg.Close();
                    long auftrag = (long)DBAccess.AuftraegeSelectOverview(" where Auftraege.KundenId = " + kunde).Rows[0]["Id"];
                    beleg = new Auftrag(auftrag, 0, 0);
                    beleg.Show(main.dockPanel);
                    Application.DoEvents();
                    positionen = Feld<GridArtikel>(beleg, "gridDetails");
                    RechnungenTests.Tippen(positionen, 0, "colPreis", "200");
                    // Even with mwst emptied, 200 typed into the reopened order must give a
                    // SummeBrutto of 200, as it did for the offer.
                    Assert.Equal(200, Convert.ToDouble(positionen.details.Rows[0]["SummeBrutto"]), 3);
                }
            }
            finally
            {
                waehlen.Stop();
                TeldaTec.Win.Properties.Settings.Default.mwst = mwst;
            }
        }

        /// <summary>The window the last conversion opened: numbered, with the customer and the two positions.</summary>
        static void DockContent(Main main, string art, out Belegeditor beleg)
        {
            // Null when no Belegeditor is docked; throws if more than one is.
            beleg = main.dockPanel.Documents.OfType<Belegeditor>().SingleOrDefault();
            if (beleg == null) return;
            // The two checks together require the type word followed by something, e.g. "Auftrag
            // A-1" passes while a bare "Auftrag " fails.
            Assert.StartsWith(art + " ", beleg.TabText);
            Assert.NotEqual(art + " ", beleg.TabText);
            // Graz comes over from the seeded customer and offer.
            Assert.Equal("Graz", Feld<TextBox>(beleg, "txtOrt").Text);
            // Under Mono the positions end in an empty line of the grid's own.
            Assert.Equal(new[] { "Beratung", "Montage" }, Feld<GridArtikel>(beleg, "gridDetails").details.Rows.Cast<DataRow>()
                .Where(r => r["Text"] != DBNull.Value).Select(r => (string)r["Text"]));
        }

        [Fact]
        public void The_offer_list_copies_an_offer_numbered_with_its_positions_and_deletes_it_with_them()
        {
            string name = Database.Db.Unique("Wagner");
            long angebot = Angebot(Kunde(name), name);
            using (Main main = new Main(0))
            {
                main.Show();
                Angebotsliste liste = new Angebotsliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
                // Making a cell of the offer's row current is what tells Kopieren which offer to
                // copy.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(((DataRowView)z.DataBoundItem)["Id"], angebot)).Cells[1];
                Klick(liste, "tMenueKopieren");
                Angebot kopie = main.dockPanel.Documents.OfType<Angebot>().Single();
                // The copy opens with its own new Id in ToolTipText, distinct from the original's.
                long id = Convert.ToInt64(kopie.ToolTipText);
                Assert.Equal(2, DBAccess.AngeboteDetailsSelectByAngebotId(id, 1).Rows.Count);
                // The copy carries its own ANummer, and the list row shows it.
                Assert.Equal(DBAccess.AngeboteSelectById(id).Rows[0]["ANummer"], Zeile(liste, id)["Nummer"]);
                kopie.Close();

                // This time the copy is made current, so the delete below removes it and leaves
                // the original.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(((DataRowView)z.DataBoundItem)["Id"], id)).Cells[1];
                // Answers the "Löschen?" question with whichever button is labelled Yes or Ja, so
                // both English and German message box captions work.
                var ja = new Timer { Interval = 200 };
                ja.Tick += (s, e) =>
                {
                    foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.Text == "Löschen?").ToList())
                    {
                        ja.Stop();
                        frage.Controls.OfType<Button>().First(b => b.Text == "Yes" || b.Text == "Ja").PerformClick();
                    }
                };
                ja.Start();
                Klick(liste, "tMenueLoeschen");
                // The row, the header and the details are all gone, while the original offer is
                // still listed.
                Assert.Null(Zeile(liste, id));
                Assert.Equal(0, DBAccess.AngeboteSelectById(id).Rows.Count);
                Assert.Equal(0, DBAccess.AngeboteDetailsSelectByAngebotId(id, 1).Rows.Count);
                Assert.NotNull(Zeile(liste, angebot));
            }
        }

        [Fact]
        public void The_month_s_delivery_notes_become_one_invoice_per_customer_with_all_their_positions()
        {
            string name = Database.Db.Unique("Moser");
            long kunde = Kunde(name);
            long[] scheine = new long[2];
            // Two delivery notes for the customer, dated today, one position each: "Lieferung 0"
            // and "Lieferung 1" at 1 × 10.
            for (int i = 0; i < 2; i++)
            {
                scheine[i] = Database.Db.Insert("INSERT INTO Lieferscheine (KundenId, Name1, Ort, Datum, StatusId, LastUpdate) VALUES ("
                    + kunde + ", '" + name + "', 'Graz', GETDATE(), 1, 1)");
                Database.Db.Insert("INSERT INTO LieferscheineDetails (LieferscheinId, Position, Text, Menge, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis) VALUES ("
                    + scheine[i] + ", 1, 'Lieferung " + i + "', 1, 10, 20, 10, 0, 0, 0)");
            }
            // Presses OK on every "Monatsrechnungen" prompt that shows up. The timer keeps running
            // until finally stops it.
            var antworten = new Timer { Interval = 200 };
            antworten.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.Text == "Monatsrechnungen").ToList())
                    f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            antworten.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    Lieferscheinliste liste = new Lieferscheinliste(0, "");
                    liste.Show(main.dockPanel);
                    Application.DoEvents();
                    // tMenueMonat is reached through the tMenue ToolStrip's Items, not as a field
                    // of its own.
                    Feld<ToolStrip>(liste, "tMenue").Items["tMenueMonat"].PerformClick();
                    Application.DoEvents();
                }
            }
            finally
            {
                antworten.Stop();
            }
            // Single proves both notes were merged into exactly one invoice for this customer.
            DataRow rechnung = DBAccess.RechnungenSelectOverview(" where Rechnungen.KundenId = " + kunde).Rows.Cast<DataRow>().Single();
            // Sorted, so the order of the invoice's details is not part of the check.
            Assert.Equal(new[] { "Lieferung 0", "Lieferung 1" }, DBAccess.RechnungenDetailsSelectByRechnungenId((long)rechnung["Id"], 1).Rows
                .Cast<DataRow>().Select(r => (string)r["Text"]).OrderBy(t => t));
            // Each delivery note's RechnungWId points back to that invoice.
            Assert.All(scheine, l => Assert.Equal(rechnung["Id"], DBAccess.LieferscheinSelectById(l).Rows[0]["RechnungWId"]));
        }

        [Fact]
        public void The_position_picker_finds_earlier_invoice_positions_by_text_with_their_invoice()
        {
            string text = Database.Db.Unique("Wartung");
            // An invoice with no customer, holding one position of 2 × 50 = 100 net at a purchase
            // price of 30.
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (RNummer, Datum, StatusId) VALUES ('R-" + text + "', GETDATE(), 1)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einkaufspreis, Preis, MwStSatz, Summe) VALUES ("
                + rechnung + ", 1, '" + text + "', 2, 30, 50, 20, 100)");
            using (PostionsAuswahl auswahl = new PostionsAuswahl(0))
            {
                // Drops the first three characters, so the search must also match text in the
                // middle of a position.
                auswahl.SucheText = text.Substring(3);
                auswahl.SucheStart();
                DataGridViewRow zeile = Feld<DataGridView>(auswahl, "gridDaten").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("R-" + text, zeile.Cells["Column1"].Value);
                // Gross is 100 plus 20 % VAT, giving 120.
                Assert.Equal(120.0, Convert.ToDouble(zeile.Cells["colSummeBrutto"].Value), 3);
                // colDB is Summe 100 minus Menge × Einkaufspreis, 2 × 30 = 60, giving 40.
                Assert.Equal(40.0, Convert.ToDouble(zeile.Cells["colDB"].Value), 3);
            }
        }
    }
}
