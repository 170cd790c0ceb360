/*
 * Each test opens a customer list (Kundenliste) in a fresh main window, drives its toolbar, search
 * box and grids, and then checks the grid's rows and the Kunden table. Suchen, Zeilen and
 * NeuerKunde are the shared steps: searching by pressing Enter in the search box, reading the
 * grid's rows back as their DataRows, and making a customer through the list's Neu button.
 * Confirmations are answered ahead of time through Frage. The picker test answers a modal dialog
 * from a timer, because the call that shows the dialog doesn't return until it closes.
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
    /// <summary>The customer list's commands, as a user gives them, against the database stand-in.</summary>
    [Collection("Database")]
    public class KundenlisteTests
    {
        /// <summary>Types the text into the list's search box and presses Enter.</summary>
        static void Suchen(Kundenliste liste, string text)
        {
            Feld<ToolStripTextBox>(liste, "tMenueSucheText").Text = text;
            // The KeyPress handler gets a carriage return, the character Enter sends, so the list
            // runs its search as it would on a real Enter.
            Aufruf(liste, "tMenueSucheText_KeyPress", null, new KeyPressEventArgs('\r'));
        }

        static DataRow[] Zeilen(Kundenliste liste)
        {
            // Each grid row is mapped back to the DataRow it is bound to, so the asserts can read
            // columns by name and see RowState.
            return Feld<DataGridView>(liste, "gridDaten").Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row).ToArray();
        }

        static Kunde NeuerKunde(Main main, Kundenliste liste, string name)
        {
            // The Neu button docks a new Kunde window, and the newest one in the dock panel is
            // taken as the one just opened.
            Feld<ToolStripButton>(liste, "tMenueNeu").PerformClick();
            Application.DoEvents();
            Kunde kunde = main.dockPanel.Contents.OfType<Kunde>().Last();
            TextBox feld = Feld<TextBox>(kunde, "txtName");
            feld.Focus();
            feld.Text = name;
            // The focus moves on so that the name field's leave runs. The customer is not saved
            // here; callers save it or cancel it.
            Feld<TextBox>(kunde, "txtStrasse").Focus();
            return kunde;
        }

        [Fact]
        public void Neu_opens_a_new_customer_whom_the_list_shows_as_saved_and_the_search_finds()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kundenliste liste = new Kundenliste(0);
                liste.Show(main.dockPanel);
                string name = Database.Db.Unique("Berger");
                Kunde kunde = NeuerKunde(main, liste, name);
                Feld<ToolStripButton>(kunde, "tKundeSave").PerformClick();
                Application.DoEvents();

                // The list must already show the saved customer without a search, and Single fails
                // if it shows none or two.
                DataRow zeile = Zeilen(liste).Single(z => Equals(z["Name1"], name));
                Assert.True((long)zeile["Id"] > 0);
                // Saving must also give the customer a number.
                Assert.NotEqual("", zeile["Kundennummer"].ToString());
                Suchen(liste, name);
                // The search must narrow the grid to this one customer, with the same Id.
                Assert.Equal((long)zeile["Id"], (long)Assert.Single(Zeilen(liste))["Id"]);
            }
        }

        [Fact]
        public void Abbrechen_on_a_new_customer_removes_it_from_the_list_and_the_database()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kundenliste liste = new Kundenliste(0);
                liste.Show(main.dockPanel);
                string name = Database.Db.Unique("Verworfen");
                Kunde kunde = NeuerKunde(main, liste, name);
                // Leaving the address stores the new customer, as the window does.
                Aufruf(kunde, "grpAnschrift_Leave", null, EventArgs.Empty);
                // The Leave handler has written the customer, so exactly one row carries the name
                // before Abbrechen.
                Assert.Equal(1, DBAccess.KundeSelectSuchezu(name).Rows.Count);

                Feld<ToolStripButton>(kunde, "tKundeCancel").PerformClick();
                Application.DoEvents();
                Assert.Empty(DBAccess.KundeSelectSuchezu(name).Rows);
                // Rows that the cancel marked Deleted are skipped first, because reading a field
                // of a deleted DataRow throws; && keeps the name from being read for them.
                Assert.DoesNotContain(Zeilen(liste), z => z.RowState != DataRowState.Deleted && Equals(z["Name1"], name));
            }
        }

        [Fact]
        public void Kopieren_opens_a_copy_with_the_next_number_and_Loeschen_deletes_it()
        {
            string name = Database.Db.Unique("Kopie");
            // The original has number 7 in both Kundennummer and KNr and Ort Linz, so the copy's
            // fields and its number can be told from the original's.
            Database.Db.Insert("INSERT INTO Kunden (Name1, Kundennummer, KNr, Ort, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('" + name + "', '7', 7, 'Linz', 1, 0, 0, 0, 0)");
            using (Main main = new Main(0))
            {
                main.Show();
                Kundenliste liste = new Kundenliste(0);
                liste.Show(main.dockPanel);
                Suchen(liste, name);
                Feld<ToolStripButton>(liste, "tMenueKopieren").PerformClick();
                Application.DoEvents();

                // Ordered by Id, the original comes first and the copy, inserted later, second.
                DataRow[] zeilen = DBAccess.KundeSelectSuchezu(name).Select("", "Id");
                Assert.Equal(2, zeilen.Length);
                Assert.Equal("Linz", zeilen[1]["Ort"]);
                // The copy's KNr must equal what KundenSelectMaxNr reports after the copy, not the
                // 7 of the original.
                Assert.Equal(Convert.ToInt64(DBAccess.KundenSelectMaxNr(0)), (long)zeilen[1]["KNr"]);
                // The window that Kopieren opened is the newest Kunde in the dock panel, and it
                // must show the copy.
                Assert.Equal((long)zeilen[1]["Id"], (long)main.dockPanel.Contents.OfType<Kunde>().Last().RowKunde["Id"]);

                DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
                // Making a cell of the copy's row current picks that row for Loeschen.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, zeilen[1]["Id"])).Cells["Name1"];
                // The confirmation is answered Yes before the click, because the question is asked
                // inside PerformClick.
                Frage.Beantworten(DialogResult.Yes);
                Feld<ToolStripButton>(liste, "tMenueLoeschen").PerformClick();
                // Only the original is left, both in the database and in the list.
                Assert.Equal((long)zeilen[0]["Id"], (long)Assert.Single(DBAccess.KundeSelectSuchezu(name).Rows.Cast<DataRow>())["Id"]);
                Assert.Single(Zeilen(liste));
            }
        }

        [Fact]
        public void The_picker_returns_the_customer_found_by_the_search_on_Enter()
        {
            string name = Database.Db.Unique("Picker");
            long id = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Wels', 0, 0)");
            // KundeAuswahl below shows the picker modally and returns only once it closes. A
            // Windows Forms timer ticks on the UI thread while the modal dialog pumps messages, so
            // it can do the user's part.
            var waehlen = new Timer { Interval = 100 };
            waehlen.Tick += (s, e) =>
            {
                // ToList copies the forms, because Enter ends the picker and changes
                // Application.OpenForms. Until a modal list is open, the timer keeps ticking.
                foreach (Kundenliste picker in Application.OpenForms.OfType<Kundenliste>().Where(f => f.Modal).ToList())
                {
                    waehlen.Stop();
                    Suchen(picker, name);
                    // Enter in the result grid chooses the one customer the search left, and
                    // KundeAuswahl returns that customer.
                    Aufruf(picker, "gridDaten_KeyDown", null, new KeyEventArgs(Keys.Enter));
                }
            };
            waehlen.Start();
            DataRow kunde = Beleghilfe_KundeAuswahl();
            Assert.Equal(id, (long)kunde["Id"]);
        }

        [Fact]
        public void The_offers_orders_and_delivery_notes_of_the_chosen_customer_show_below_the_list()
        {
            string name = Database.Db.Unique("Belege");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Steyr', 0, 0)");
            // One offer, one order and one delivery note for the customer, each with a single
            // detail line, so each document kind has exactly one entry.
            long angebot = Database.Db.Insert("INSERT INTO Angebote (ANummer, Datum, KundenId) VALUES ('A-1', GETDATE(), " + kunde + ")");
            Database.Db.Insert("INSERT INTO AngeboteDetails (AngebotId, Position, Text, Menge, Einkaufspreis, Preis, MwStSatz, Summe) VALUES (" + angebot + ", 1, 'Beratung', 2, 0, 10, 20, 20)");
            long auftrag = Database.Db.Insert("INSERT INTO Auftraege (AuNummer, Datum, KundenId) VALUES ('AU-1', GETDATE(), " + kunde + ")");
            Database.Db.Insert("INSERT INTO AuftraegeDetails (AuftragId, Position, Text, Menge, Einkaufspreis, Preis, MwStSatz, Summe) VALUES (" + auftrag + ", 1, 'Montage', 1, 0, 50, 20, 50)");
            long lieferschein = Database.Db.Insert("INSERT INTO Lieferscheine (LNummer, Datum, KundenId) VALUES ('L-1', GETDATE(), " + kunde + ")");
            Database.Db.Insert("INSERT INTO LieferscheineDetails (LieferscheinId, Position, Text, Menge, Einkaufspreis, Preis, MwStSatz, Summe) VALUES (" + lieferschein + ", 1, 'Kabel', 3, 0, 1, 20, 3)");
            using (Main main = new Main(0))
            {
                main.Show();
                Kundenliste liste = new Kundenliste(0);
                liste.Show(main.dockPanel);
                Suchen(liste, name);
                ToolStripComboBox typ = Feld<ToolStripComboBox>(liste, "tMenueTyp");
                // The documents grid sits inside the list's GridDetailsKunde control, under the
                // same name as the list's own grid.
                DataGridView belege = Feld<DataGridView>(Feld<GridDetailsKunde>(liste, "gridDetails"), "gridDaten");
                foreach (object[] erwartet in new[] { new object[] { RvsTyp.Angebot, "A-1", angebot }, new object[] { RvsTyp.Auftrag, "AU-1", auftrag }, new object[] { RvsTyp.Lieferschein, "L-1", lieferschein } })
                {
                    // Choosing a document kind in tMenueTyp must fill the details grid with that
                    // kind, with Rnummer and Idr as that document's number and id.
                    typ.SelectedItem = erwartet[0];
                    // Only the documents: no new row that an arrow key would step into.
                    DataRowView zeile = (DataRowView)Assert.Single(belege.Rows.Cast<DataGridViewRow>()).DataBoundItem;
                    Assert.Equal(erwartet[1], zeile["Rnummer"]);
                    Assert.Equal(erwartet[2], zeile["Idr"]);
                }
            }
        }

        /// <summary>The invoice's customer picker (Beleghilfe is internal to the program).</summary>
        static DataRow Beleghilfe_KundeAuswahl()
        {
            // Beleghilfe is looked up by its full name in the program's assembly, and its static
            // KundeAuswahl is invoked with no instance and no arguments.
            return (DataRow)typeof(Kundenliste).Assembly.GetType("TeldaTec.Win.Beleghilfe").GetMethod("KundeAuswahl").Invoke(null, null);
        }
    }
}
