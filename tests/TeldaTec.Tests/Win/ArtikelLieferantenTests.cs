/*
 * Runs the article, supplier, purchase, incoming invoice, production and stock count windows
 * inside a shown Main, and checks both the rows they display and what they store. Test data is
 * either typed into the editors or written straight to the database with Insert, whose returned id
 * is then used to find and mark the row in a list. Liste, Zeilen and Markieren read and move
 * within the gridDaten grid declared on the Liste base type, and Befehl clicks a toolbar button of
 * that base and lets queued events run. Dialogs that a click opens are answered by the handler
 * passed to Frage.Einmal, which wraps the click that opens them. Several tests chain windows, such
 * as a price request turning into an order whose goods receipt raises the stock.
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
    /// <summary>The article and supplier master as the till's "Artikel erfassen"/"Lieferant" and the lists open them.</summary>
    [Collection("Database")]
    public class ArtikelLieferantenTests
    {
        /// <summary>
        /// gridDaten is declared on the Liste base type, so that type is passed to find the field
        /// on every derived list.
        /// </summary>
        static DataGridView Liste(Liste liste)
        {
            return Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
        }

        /// <summary>Clicks a command of the list's toolbar (tMenueNeu, tMenueKopieren, tMenueLoeschen).</summary>
        static void Befehl(Liste liste, string name)
        {
            Feld<ToolStripButton>(liste, typeof(Liste), name).PerformClick();
            Application.DoEvents();
        }

        static DataRow[] Zeilen(Liste liste)
        {
            // Maps each grid row back to its DataRow in display order, so asserts see the list as
            // it is sorted and filtered.
            return Liste(liste).Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row).ToArray();
        }

        static void Markieren(Liste liste, long id)
        {
            DataGridView grid = Liste(liste);
            // Picks the row by its Id, which must be stored as a long, and makes it current so the
            // next toolbar command or key press acts on it.
            DataGridViewRow zeile = grid.Rows.Cast<DataGridViewRow>().Single(z => (long)((DataRowView)z.DataBoundItem).Row["Id"] == id);
            grid.CurrentCell = zeile.Cells[0];
        }

        [Fact]
        public void A_new_article_is_saved_found_in_the_list_and_its_price_changed()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Schraube");
                // With 0 as its first argument the container hosts an Artikel page, which is found
                // below among its controls.
                FormContainer erfassen = new FormContainer(0, "", "", 0, 0);
                erfassen.Show();
                Application.DoEvents();
                Artikel neu = erfassen.Controls.OfType<Artikel>().Single();
                // A new article editor starts with one row, which is filled cell by cell as typed.
                DataGridViewRow zeile = Feld<DataGridView>(neu, typeof(Artikel), "gridDaten").Rows[0];
                zeile.Cells["ArtikelId"].Value = "A-100";
                zeile.Cells["Text"].Value = text;
                zeile.Cells["Preis"].Value = 10f;
                zeile.Cells["MwStSatz"].Value = 20f;
                // cmdOK is declared on the OkDialog base, so that type is used to find it.
                Feld<Button>(neu, typeof(OkDialog), "cmdOK").PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, erfassen.DialogResult);

                Artikelliste liste = new Artikelliste(1);
                liste.Show(main.dockPanel);
                // The search text is set before SucheStart, which fills the list with the matches.
                liste.SucheText = text;
                liste.SucheStart();
                // Assert.Single fails unless the search finds exactly this one article, whose text
                // is unique.
                DataRow gefunden = ((DataRowView)Assert.Single(Liste(liste).Rows.Cast<DataGridViewRow>()).DataBoundItem).Row;
                Assert.Equal("A-100", gefunden["arti"]);
                // The gross price is the net 10 plus 20 % VAT: 10 × 1.2 = 12, compared to three
                // decimals.
                Assert.Equal(12f, (float)gefunden["PreisBrutto"], 3);

                // A double click opens the article as this editor.
                Artikel alt = new Artikel((long)gefunden["Id"]);
                alt.Show();
                Application.DoEvents();
                Feld<DataGridView>(alt, typeof(Artikel), "gridDaten").Rows[0].Cells["Preis"].Value = 12.5f;
                Feld<Button>(alt, typeof(OkDialog), "cmdOK").PerformClick();

                ArtikelSuchen suchen = new ArtikelSuchen(text, 0);
                suchen.Show(main.dockPanel);
                Application.DoEvents();
                DataGridViewRow treffer = Assert.Single(Liste(suchen).Rows.Cast<DataGridViewRow>());
                // The search window reads the stored article again and shows the changed net price
                // 12.5.
                Assert.Equal(12.5f, (float)treffer.Cells["Preis"].Value, 3);
            }
        }

        [Fact]
        public void A_new_supplier_is_saved_with_the_next_number_and_shows_in_the_list()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string name = Database.Db.Unique("Huber");
                // With 1 as its first argument the container hosts the supplier page
                // FormLieferantt.
                FormContainer lieferant = new FormContainer(1, "", "", 0, 0);
                lieferant.Show();
                Application.DoEvents();
                FormLieferantt seite = lieferant.Controls.OfType<FormLieferantt>().Single();
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtVorname").Text = "Hans";
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtName").Text = name;
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtOrt").Text = "Graz";
                // button3 saves the supplier; the container then closes with OK and keeps the new
                // id in lieferantid.
                Feld<Button>(seite, typeof(FormLieferantt), "button3").PerformClick();
                Assert.Equal(DialogResult.OK, lieferant.DialogResult);

                Lieferantenliste liste = new Lieferantenliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataRow neu = Liste(liste).Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row)
                    .Single(r => (long)r["Id"] == lieferant.lieferantid);
                // The list's Name1 holds first name and last name joined by one space.
                Assert.Equal("Hans " + name, neu["Name1"]);
                Assert.Equal("Graz", neu["Ort"]);
                // The new supplier must hold the highest KNr in the table, that is, it got the
                // next number.
                Assert.Equal(Database.Db.Scalar("SELECT MAX(KNr) FROM Lieferanten"), neu["KNr"]);
            }
        }

        [Fact]
        public void The_article_list_makes_finds_copies_and_deletes_an_article()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Mutter");
                Artikelliste liste = new Artikelliste(1);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                // The handler fills and confirms the article editor that tMenueNeu opens; the
                // using block ends the handling after the click.
                using (Frage.Einmal("Artikel", f =>
                {
                    DataGridViewRow zeile = Feld<DataGridView>(f, typeof(Artikel), "gridDaten").Rows[0];
                    zeile.Cells["Text"].Value = text;
                    zeile.Cells["Preis"].Value = 3f;
                    Feld<Button>(f, typeof(OkDialog), "cmdOK").PerformClick();
                }))
                    Befehl(liste, "tMenueNeu");

                // Typed into the search box and Enter.
                liste.SucheText = text;
                // Calls the search box's KeyPress handler with Enter ('\r'), as typing Enter
                // would; the sender is not needed.
                Aufruf(liste, "tMenueSucheText_KeyPress", new object[] { null, new KeyPressEventArgs('\r') });
                long id = (long)Assert.Single(Zeilen(liste))["Id"];

                Befehl(liste, "tMenueKopieren");
                // After copying, the search still matches both rows since the copy has the same
                // text; the copy is the row with the other Id and keeps the price 3.
                DataRow kopie = Assert.Single(Zeilen(liste), r => (long)r["Id"] != id);
                Assert.Equal(3f, (float)kopie["Preis"]);

                Markieren(liste, id);
                // The confirmation asked before deleting is answered Yes.
                using (Frage.Einmal("MessageBoxForm", f => f.DialogResult = DialogResult.Yes))
                    Befehl(liste, "tMenueLoeschen");
                // Only the copy is left once the original is deleted.
                Assert.Equal((long)kopie["Id"], (long)Assert.Single(Zeilen(liste))["Id"]);
            }
        }

        [Fact]
        public void The_supplier_list_makes_edits_and_deletes_a_supplier()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string name = Database.Db.Unique("Holz");
                Lieferantenliste liste = new Lieferantenliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                using (Frage.Einmal("FormContainer", f =>
                {
                    FormLieferantt seite = f.Controls.OfType<FormLieferantt>().Single();
                    Feld<TextBox>(seite, typeof(FormLieferantt), "txtName").Text = name;
                    Feld<Button>(seite, typeof(FormLieferantt), "button3").PerformClick();
                }))
                    Befehl(liste, "tMenueNeu");
                // Typed into the search box and Enter, it is found again.
                Feld<ToolStripTextBox>(liste, typeof(Suchliste), "tMenueSucheText").Text = name;
                Aufruf(liste, "tMenueSucheText_KeyPress", new object[] { null, new KeyPressEventArgs('\r') });
                DataRow neu = Assert.Single(Zeilen(liste));
                Assert.Equal(name, neu["Name1"]);

                // A double click opens the supplier in its editor.
                Markieren(liste, (long)neu["Id"]);
                using (Frage.Einmal("Lieferant", f =>
                {
                    Feld<DataGridView>(f, typeof(Lieferant), "gridDaten").Rows[0].Cells["Ort"].Value = "Linz";
                    Feld<Button>(f, typeof(OkDialog), "cmdOK").PerformClick();
                }))
                    Aufruf(liste, "gridDaten_CellMouseDoubleClick", new object[] { null, new DataGridViewCellMouseEventArgs(0, Liste(liste).CurrentRow.Index, 0, 0,
                            new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                // The list refreshes after the editor closes and shows the changed place.
                Assert.Equal("Linz", Assert.Single(Zeilen(liste), r => (string)r["Name1"] == name)["Ort"]);

                using (Frage.Einmal("MessageBoxForm", f => f.DialogResult = DialogResult.Yes))
                    Befehl(liste, "tMenueLoeschen");
                Assert.DoesNotContain(Zeilen(liste), r => (string)r["Name1"] == name);
            }
        }

        [Fact]
        public void The_purchase_list_copies_and_deletes_a_price_request_and_an_order()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                // Art 1 gives the list of price requests and 2 the list of orders; both kinds are
                // checked the same way.
                foreach (int art in new[] { 1, 2 })
                {
                    string name = Database.Db.Unique("Eisen");
                    // Each record starts with the number E-1 and one position, so the copy can be
                    // told apart by its number and checked for its position.
                    long id = Database.Db.Insert("INSERT INTO Lieferungen (LNummer, Art, Name1, LastUpdate) VALUES ('E-1', " + art + ", '" + name + "', 5)");
                    Database.Db.Insert("INSERT INTO LieferungenDetails (LieferungId, Text, Menge) VALUES (" + id + ", 'Brett', 2)");
                    Einkaufliste liste = new Einkaufliste(0, art);
                    liste.Show(main.dockPanel);
                    Application.DoEvents();
                    Markieren(liste, id);
                    Befehl(liste, "tMenueKopieren");
                    // The copy is numbered in its kind and has the positions.
                    DataRow kopie = Assert.Single(Zeilen(liste), r => r["Name1"] as string == name && (long)r["Id"] != id);
                    // The copy gets a new number of its own kind, never the source's E-1.
                    Assert.NotEqual("E-1", kopie["Nummer"]);
                    // The copy's positions are read from the database: exactly the one position of
                    // the source.
                    Assert.Single(TeldaTec.Logik.DBAccess.LieferungenDetailsSelectByLieferungenId((long)kopie["Id"]).Select());
                    // The original is marked again because copying changed the current row.
                    Markieren(liste, id);
                    using (Frage.Einmal("MessageBoxForm", f => f.DialogResult = DialogResult.Yes))
                        Befehl(liste, "tMenueLoeschen");
                    Assert.DoesNotContain(Zeilen(liste), r => (long)r["Id"] == id);
                }
            }
        }

        [Fact]
        public void An_incoming_invoice_is_entered_for_a_supplier_and_found_in_its_list()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string name = Database.Db.Unique("Eisen");
                long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1) VALUES ('" + name + "')");
                Rechnungseingangsliste liste = new Rechnungseingangsliste();
                liste.Show(main.dockPanel);
                Application.DoEvents();
                // The supplier preset in kundenid is taken instead of asking with the picker.
                TeldaTec.Win.Properties.Settings.Default.kundenid = lieferant.ToString();
                using (Frage.Einmal("Rechnungseingang", f =>
                {
                    Feld<TextBox>(f, typeof(Rechnungseingang), "txtrechnr").Text = name;
                    Feld<TextBox>(f, typeof(Rechnungseingang), "txtrechbetrag").Text = "120";
                    Feld<ToolStripButton>(f, typeof(Rechnungseingang), "tMainSave").PerformClick();
                    // Closing after the save asks a question, answered No; the asserts below show
                    // the saved invoice is kept.
                    using (Frage.Einmal("MessageBoxForm", m => m.DialogResult = DialogResult.No))
                        f.Close();
                }))
                    Befehl(liste, "tMenueNeu");
                // The invoice number was set to the unique name, so exactly one row has it.
                DataRow zeile = Assert.Single(Zeilen(liste), r => r["Nummer"] as string == name);
                Assert.Equal(lieferant, (long)zeile["LieferantId"]);
                Assert.Equal(name, zeile["Name1"]);
                // The amount typed as text "120" is stored as the float 120.
                Assert.Equal(120f, (float)zeile["Betrag"]);
            }
        }

        [Fact]
        public void A_production_raises_the_stock_and_a_stock_count_corrects_it()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Brett");
                long artikel = Database.Db.Insert("INSERT INTO Artikel (ArtikelId, Text, Preis) VALUES ('B-2', '" + text + "', 9)");
                ProduktionsListe produktion = new ProduktionsListe();
                // The search text is set before Show so the list is first filled with only this
                // article.
                Feld<ToolStripTextBox>(produktion, typeof(Suchliste), "tMenueSucheText").Text = text;
                produktion.Show(main.dockPanel);
                Application.DoEvents();
                Markieren(produktion, artikel);
                using (Frage.Einmal("Produktion", f =>
                {
                    Feld<TextBox>(f, typeof(Produktion), "txtmenge").Text = "5";
                    Feld<TextBox>(f, typeof(Produktion), "txtlager").Text = "Halle 1";
                    Feld<ToolStripButton>(f, typeof(Produktion), "toolStripButton2").PerformClick();
                }))
                    Aufruf(produktion, "gridDaten_KeyDown", new object[] { null, new KeyEventArgs(Keys.Return) });
                DataRow zeile = Assert.Single(Zeilen(produktion));
                Assert.Equal("Halle 1", zeile["Lager"]);
                // The list shows the store and the produced quantity 5 from the form.
                Assert.Equal(5f, Convert.ToSingle(zeile["Produziert"]));

                Inventur inventur = new Inventur();
                Feld<ToolStripTextBox>(inventur, typeof(Suchliste), "tMenueSucheText").Text = text;
                inventur.Show(main.dockPanel);
                Application.DoEvents();
                zeile = Assert.Single(Zeilen(inventur));
                // The stock count starts from the stock left by the production: 5.
                Assert.Equal(5f, Convert.ToSingle(zeile["Lager"]));
                zeile["Gezaehlt"] = 3f;
                Feld<ToolStripButton>(inventur, typeof(Inventur), "tMenueSave").PerformClick();
                // Saving the counted 3 replaces the stock, which drops from 5 to 3.
                Assert.Equal(3f, Convert.ToSingle(Assert.Single(Zeilen(inventur))["Lager"]));

                Inventur_Liste liste = new Inventur_Liste();
                Feld<ToolStripTextBox>(liste, typeof(Suchliste), "tMenueSucheText").Text = text;
                liste.Show(main.dockPanel);
                Application.DoEvents();
                Markieren(liste, artikel);
                Application.DoEvents();
                // The history grid is filled for the article marked in the list.
                DataGridView historie = Feld<DataGridView>(liste, typeof(Inventur_Liste), "gridHistorie");
                // Both bookings are listed, the later stock count before the earlier production.
                Assert.Equal(new[] { "Inventur", "Produktion" }, historie.Rows.Cast<DataGridViewRow>().Select(z => z.Cells["Vorgang"].Value));
            }
        }

        [Fact]
        public void An_article_gets_a_supplier_and_an_EAN_and_below_its_minimum_stock_is_proposed_for_ordering()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string name = Database.Db.Unique("Eisen");
                long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1) VALUES ('" + name + "')");
                // A code of its own: the till's tests scan theirs.
                long code = 4000000000000L + DateTime.Now.Ticks % 1000000000L;
                Artikel neu = new Artikel(0);
                neu.Show();
                Application.DoEvents();
                DataGridViewRow zeile = Feld<DataGridView>(neu, typeof(Artikel), "gridDaten").Rows[0];
                zeile.Cells["Text"].Value = name;
                zeile.Cells["Mindestbestand"].Value = 10f;
                // The supplier picker opened by cmdLieferant is answered by making the new
                // supplier's row current and confirming.
                using (Frage.Einmal("LieferantAuswahl", f =>
                {
                    DataGridView auswahl = Feld<DataGridView>(f, typeof(LieferantAuswahl), "gridDaten");
                    // The Id cell holds a boxed long, so Equals with the long id matches only that
                    // supplier.
                    auswahl.CurrentCell = auswahl.Rows.Cast<DataGridViewRow>().Single(z => z.Cells["Id"].Value.Equals(lieferant)).Cells[0];
                    Feld<Button>(f, typeof(OkDialog), "cmdOK").PerformClick();
                }))
                    Feld<Button>(neu, typeof(Artikel), "cmdLieferant").PerformClick();
                // The supplier row added by the picker gets the order number ME-55, which the
                // order proposal shows below.
                Feld<DataGridView>(neu, typeof(Artikel), "gridLieferanten").Rows[0].Cells["colBestellnr"].Value = "ME-55";
                // cmdEan asks for the code in a plain form with one text box; the code is typed
                // and the form closed with OK.
                using (Frage.Einmal("Form", f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = code.ToString();
                    f.DialogResult = DialogResult.OK;
                }))
                    Feld<Button>(neu, typeof(Artikel), "cmdEan").PerformClick();
                Feld<Button>(neu, typeof(OkDialog), "cmdOK").PerformClick();
                // The EAN is read back by the unique text and must equal the code typed in.
                Assert.Equal(code, Database.Db.Scalar("SELECT EAN FROM Artikel WHERE Text = '" + name + "'"));

                // The supplier's editor shows the article.
                Lieferant editor = new Lieferant(lieferant);
                editor.Show();
                Application.DoEvents();
                // The supplier's article grid has exactly the one article linked to him above.
                Assert.Equal(name, Assert.Single(Feld<DataGridView>(editor, typeof(Lieferant), "gridArtikel").Rows.Cast<DataGridViewRow>()).Cells["Text"].Value);
                editor.Close();

                Bestellvorschlag vorschlag = new Bestellvorschlag();
                vorschlag.Show(main.dockPanel);
                Application.DoEvents();
                // Choosing the supplier limits the proposal to his articles.
                Feld<ToolStripComboBox>(vorschlag, typeof(Bestellvorschlag), "tMenueLieferant").ComboBox.SelectedValue = lieferant;
                DataRow vorschlagZeile = Assert.Single(Zeilen(vorschlag));
                Assert.Equal(name, vorschlagZeile["Text"]);
                Assert.Equal("ME-55", vorschlagZeile["Bestellnr"]);
                // No stock was booked for the new article, so the proposed quantity equals its
                // minimum stock of 10.
                Assert.Equal(10f, Convert.ToSingle(vorschlagZeile["Bestellmenge"]));
            }
        }

        [Fact]
        public void The_goods_of_an_order_are_received_and_raise_the_stock()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Latte");
                long artikel = Database.Db.Insert("INSERT INTO Artikel (Text) VALUES ('" + text + "')");
                // Art 2 makes the record an order; its one position orders 4 pieces at 2.5.
                long bestellung = Database.Db.Insert("INSERT INTO Lieferungen (LNummer, Art) VALUES ('B-7', 2)");
                Database.Db.Insert("INSERT INTO LieferungenDetails (LieferungId, ArtikelId, Text, Menge, Einkaufspreis) VALUES ("
                    + bestellung + ", " + artikel + ", '" + text + "', 4, 2.5)");
                Einkaufliste liste = new Einkaufliste(0, 2);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                Markieren(liste, bestellung);
                using (Frage.Einmal("Lieferung", f =>
                {
                    Feld<TextBox>(f, typeof(Lieferung), "txtNr").Text = "LS-9";
                    Feld<ToolStripButton>(f, typeof(Lieferung), "tMainSave").PerformClick();
                }))
                    Feld<ToolStripButton>(liste, typeof(Einkaufliste), "tMenueLieferung").PerformClick();
                // The delivery note number is stored in LieferungenDetails1 under the order's id.
                Assert.Equal("LS-9", Database.Db.Scalar("SELECT liefernr FROM LieferungenDetails1 WHERE LieferungId = " + bestellung));
                // Receiving the order raises the article's stock by the ordered 4.
                Assert.Equal(4f, Convert.ToSingle(Assert.Single(TeldaTec.Logik.DBAccess.ArtikelInventureSuche(text, 0, 0, -1).Select())["Lager"]));
            }
        }

        [Fact]
        public void A_production_order_opens_from_its_list_with_its_positions()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Tisch");
                long auftrag = Database.Db.Insert("INSERT INTO Fertigungsauftrag (Nummer, FNummer, Name1) VALUES (7, 'F-7', 'Huber')");
                Database.Db.Insert("INSERT INTO FertigungsauftragDetails (FertigungsauftragId, Text, Menge, Preis, MwStSatz, Summe) VALUES ("
                    + auftrag + ", '" + text + "', 2, 50, 20, 100)");
                Fertigungsauftragsliste liste = new Fertigungsauftragsliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                Markieren(liste, auftrag);
                // Enter in the grid opens the marked production order as a window in the dock
                // panel.
                Aufruf(liste, "gridDaten_KeyDown", new object[] { null, new KeyEventArgs(Keys.Return) });
                Application.DoEvents();
                Fertigungsauftrag fenster = main.dockPanel.Contents.OfType<Fertigungsauftrag>().Single();
                // The tab text shows the FNummer, not the numeric Nummer 7.
                Assert.Equal("Fertigungsauftrag F-7", fenster.TabText);
                DataGridViewRow position = Assert.Single(Feld<DataGridView>(fenster, typeof(Fertigungsauftrag), "gridDetails").Rows.Cast<DataGridViewRow>());
                Assert.Equal(text, position.Cells["Text"].Value);
            }
        }

        [Fact]
        public void A_price_request_for_a_supplier_becomes_an_order_whose_goods_arrive_and_raise_the_stock()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Brett");
                long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1, Ort) VALUES ('" + text + "', 'Graz')");
                long artikel = Database.Db.Insert("INSERT INTO Artikel (Text) VALUES ('" + text + "')");
                Einkaufliste liste = new Einkaufliste(0, 1);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                // New opens a Bestellung window for a price request, the kind of this list.
                Befehl(liste, "tMenueNeu");
                Bestellung anfrage = main.dockPanel.Contents.OfType<Bestellung>().Single();
                using (Frage.Einmal("LieferantAuswahl", f =>
                {
                    DataGridView auswahl = Feld<DataGridView>(f, typeof(LieferantAuswahl), "gridDaten");
                    auswahl.CurrentCell = auswahl.Rows.Cast<DataGridViewRow>().Single(z => z.Cells["Id"].Value.Equals(lieferant)).Cells[0];
                    Feld<Button>(f, typeof(OkDialog), "cmdOK").PerformClick();
                }))
                    Aufruf(anfrage, "linkKunde_LinkClicked", new object[] { null, null });
                // The positions table of the document's article grid takes the new rows directly.
                DataTable positionen = Feld<GridArtikel>(anfrage, typeof(Belegeditor), "gridDetails").details;
                foreach (float menge in new[] { 3f, 5f })
                {
                    DataRow position = positionen.NewRow();
                    position["ArtikelId"] = artikel;
                    position["Text"] = text;
                    position["Menge"] = menge;
                    position["Preis"] = 2f;
                    // Each position's net sum is price × quantity: 2 × 3 = 6 and 2 × 5 = 10.
                    position["Summe"] = 2f * menge;
                    position["Einkaufspreis"] = 1f;
                    position["MwStSatz"] = 20f;
                    positionen.Rows.Add(position);
                }
                Feld<ToolStripButton>(anfrage, typeof(Belegeditor), "tMainSave").PerformClick();
                DataRow zeile = Assert.Single(Zeilen(liste), r => r["Name1"] as string == text);
                // The saved price request shows its number in the tab text, the same number as in
                // the list.
                Assert.Equal(anfrage.TabText, "Preisanfrage " + zeile["Nummer"]);

                // weiterverarbeiten: the price request becomes an order, and the order's goods arrive.
                TabControl reiter = Feld<TabControl>(anfrage, typeof(Belegeditor), "tabControl1");
                // toolStrip2 with the target buttons sits on the second tab, so that tab is
                // selected first.
                reiter.SelectedIndex = 1;
                Application.DoEvents();
                Feld<ToolStrip>(anfrage, typeof(Belegeditor), "toolStrip2").Items["tZielBestellung"].PerformClick();
                Application.DoEvents();
                // Converting opens a second Bestellung window, told apart by its tab text.
                Bestellung bestellung = main.dockPanel.Contents.OfType<Bestellung>().Single(b => b.TabText.StartsWith("Bestellung"));
                // The loaded order and its goods receipt reckon gross from the positions' net sums (16,00).
                Assert.Equal("Netto 16,00   Brutto 19,20", Feld<Label>(bestellung, typeof(Belegeditor), "lblSumme").Text);
                Feld<TabControl>(bestellung, typeof(Belegeditor), "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                string summen = null, leer = null;
                using (Frage.Einmal("Lieferung", f =>
                {
                    // The goods receipt's sum boxes are read inside the handler, while the form is
                    // still open.
                    summen = Feld<TextBox>(f, typeof(Lieferung), "txtSummeNetto").Text + " " + Feld<TextBox>(f, typeof(Lieferung), "txtSummeBrutto").Text;
                    DataGridView waren = Feld<DataGridView>(Feld<GridWaren>(f, typeof(Lieferung), "gridWaren1"), typeof(GridArtikel), "gridDaten");
                    // The last row of the goods grid is the empty row for new input, whose
                    // quantity cell stays blank.
                    leer = Convert.ToString(waren.Rows[waren.Rows.Count - 1].Cells["colMenge"].Value);
                    Feld<ToolStripButton>(f, typeof(Lieferung), "tMainSave").PerformClick();
                }))
                    Feld<ToolStrip>(bestellung, typeof(Belegeditor), "toolStrip2").Items["tZielLieferung"].PerformClick();
                // The goods receipt shows the same sums without trailing zeros: 16 and 19,2.
                Assert.Equal("16 19,2", summen);
                Assert.Equal("", leer);
                // Both positions arrive: 3 + 5 = 8 pieces in stock.
                Assert.Equal(8f, Convert.ToSingle(Assert.Single(TeldaTec.Logik.DBAccess.ArtikelInventureSuche(text, 0, 0, -1).Select())["Lager"]));
            }
        }

        [Fact]
        public void New_in_an_incoming_invoice_saves_it_and_starts_an_empty_one()
        {
            string name = Database.Db.Unique("Eisen");
            long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1) VALUES ('" + name + "')");
            // An existing invoice R-1 for the supplier is loaded into the editor.
            long id = Database.Db.Insert("INSERT INTO Rechnungseingang (LieferantId, Nummer, Betrag, Name1, Rechnungsdatum, Zahldatum, Skontodatum, Zahlungsziel, Skonto, Skontobetrag, Skontotage, LastUpdate) VALUES (" + lieferant + ", 'R-1', 99.5, '" + name + "', GETDATE(), GETDATE(), GETDATE(), 0, 0, 0, 0, 0)");
            using (Rechnungseingang f = new Rechnungseingang(id))
            {
                f.Show();
                Application.DoEvents();
                Feld<TextBox>(f, "txtrechnr").Text = "R-2";
                TeldaTec.Win.Properties.Settings.Default.kundenid = lieferant.ToString();
                // New first saves the changed number R-2 and then empties the form for a new
                // invoice of the preset supplier.
                Feld<ToolStripButton>(f, "tMenueNew").PerformClick();
                Application.DoEvents();
                // The record typed in is saved, and the window shows the new one for the supplier chosen.
                Assert.Equal("R-2", Database.Db.Scalar("SELECT Nummer FROM Rechnungseingang WHERE Id = " + id));
                Assert.Equal("", Feld<TextBox>(f, "txtrechnr").Text);
                Feld<TextBox>(f, "txtrechnr").Text = "R-3";
                // Closing asks about saving the unsaved R-3, answered Yes.
                using (Frage.Einmal("MessageBoxForm", m => m.DialogResult = DialogResult.Yes))
                    f.Close();
                // The invoice saved on close belongs to the supplier preset in kundenid.
                Assert.Equal(lieferant, Database.Db.Scalar("SELECT LieferantId FROM Rechnungseingang WHERE Nummer = 'R-3' AND Name1 = '" + name + "'"));
            }
        }
    }
}
