/*
 * Drive the invoice list docked in the main window through its context-menu commands and
 * drag-and-drop handlers, and check the results in the database, in files and in the grids. Each
 * test creates its own invoice and shows a fresh list with Liste, which selects that invoice
 * through Waehlen. The test then clicks menu items or calls private handlers by name. Waehlen must
 * run again before a command whenever an earlier step may have changed the selection. Bank lines
 * are found with Zeile, which demands exactly one matching row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The invoice list's commands on the invoice selected in it.</summary>
    public partial class RechnungenTests
    {
        /// <summary>The invoice list shown in the main window, the invoice rechnung selected in it.</summary>
        static RechnungenListe Liste(Main main, long rechnung)
        {
            // The main window is shown before the list docks into its panel, and
            // Application.DoEvents lets pending window messages run so the grid has its rows
            // before one is selected.
            main.Show();
            RechnungenListe liste = new RechnungenListe(false, 0, "");
            liste.Show(main.dockPanel);
            Application.DoEvents();
            Waehlen(liste, rechnung);
            return liste;
        }

        static void Waehlen(RechnungenListe liste, long rechnung)
        {
            DataGridView rechnungen = Feld<DataGridView>(liste, "gridDaten");
            // Clearing first leaves the invoice as the only selected row, so commands that act on
            // the selection touch nothing else.
            rechnungen.ClearSelection();
            // The Zeile overload taking the invoice id yields that invoice's row index within
            // gridDaten.
            rechnungen.Rows[Zeile(rechnungen, rechnung)].Selected = true;
            Application.DoEvents();
        }

        static DataRow Zeile(DataGridView grid, Func<DataRow, bool> welche)
        {
            // Each grid row is mapped to the DataRow behind it. Single throws unless exactly one
            // row satisfies welche, so a duplicate or a missing bank line fails the test here.
            return grid.Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row).Single(welche);
        }

        [Fact]
        public void Anrufen_in_the_list_dials_the_customers_number_through_the_telephone_system()
        {
            long rechnung = Rechnung(Database.Db.Unique("Anruf"));
            // The number is stored with blanks, a slash and a dash, so the menu can be checked to
            // show it as written while the dialled number carries only its digits.
            Database.Db.Scalar("UPDATE Kunden SET Telefon1 = '0316 / 12-34' WHERE Id = (SELECT KundenId FROM Rechnungen WHERE Id = " + rechnung + ")");
            using (Main main = new Main(0))
            {
                RechnungenListe liste = Liste(main, rechnung);
                // The menu's opening handler is called directly, and it must fill the telephone
                // item with the selected invoice's customer number.
                Aufruf(liste, "cListe_Opening", null, new CancelEventArgs());
                ToolStripMenuItem nummer = Feld<ToolStripMenuItem>(liste, "telefonToolStripMenuItem");
                Assert.Equal("0316 / 12-34", nummer.Text);
                nummer.PerformClick();
                // The dialled number is the last line of anrufe.txt in the folder named by the
                // TELDATEC_ANRUFE environment variable: '0316 / 12-34' must arrive as '03161234'.
                Assert.Equal("03161234", File.ReadAllLines(Path.Combine(Environment.GetEnvironmentVariable("TELDATEC_ANRUFE"), "anrufe.txt")).Last());
            }
        }

        [Fact]
        public void A_bank_file_dropped_on_the_list_is_imported_an_invoice_dragged_onto_a_line_is_linked_and_booked_paid()
        {
            long rechnung = Rechnung(Database.Db.Unique("Bank"));
            // A number of letters only, which no other invoice's number is part of.
            string nummer = new string(Database.Db.Unique("R").Select(c => char.IsDigit(c) ? (char)('g' + c - '0') : c).ToArray());
            Database.Db.Scalar("UPDATE Rechnungen SET RNummer = '" + nummer + "' WHERE Id = " + rechnung);
            // Naming the file after the unique number keeps it apart from files written by other
            // runs.
            string datei = Path.Combine(Path.GetTempPath(), nummer + ".csv");
            // One semicolon-separated bank line holds a day.month.year date, the text naming the
            // invoice number, a second date, the amount 120,00 with a decimal comma, and the
            // currency.
            File.WriteAllText(datei, DateTime.Today.ToString("dd.MM.yyyy") + ";Zahlung " + nummer + ";" + DateTime.Today.ToString("dd.MM.yyyy") + ";120,00;EUR\n");
            using (Main main = new Main(0))
            {
                RechnungenListe liste = Liste(main, rechnung);
                DataGridView zeilen = Feld<DataGridView>(liste, "dataGridView1");
                // An OK is queued in advance for the question the import asks, so the prompt does
                // not block the test.
                Frage.Beantworten(DialogResult.OK);
                // The drop handler is called directly with a file-drop payload holding the single
                // path, since a real drag cannot be driven from a test.
                Aufruf(liste, "gridDetails_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { datei }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Application.DoEvents();
                Func<DataRow, bool> bankzeile = z => z["Text"].ToString() == "Zahlung " + nummer;
                // The line names the invoice's number: it is linked at once.
                Assert.Equal(1, Convert.ToInt32(Zeile(zeilen, bankzeile)["anz"]));

                // Unlinked by hand, the line stays unlinked when the list is read again.
                zeilen.ClearSelection();
                zeilen.Rows.Cast<DataGridViewRow>().Single(z => bankzeile(((DataRowView)z.DataBoundItem).Row)).Selected = true;
                using (Antwort("Löschen?", "Yes", "Ja"))
                    Feld<ToolStripMenuItem>(liste, "verknüpfungAufhebenToolStripMenuItem").PerformClick();
                Feld<ToolStripMenuItem>(liste, "toolStripMenuItem4").PerformClick();
                Application.DoEvents();
                // anz counts the invoices linked to the bank line: 1 after the import, 0 after
                // unlinking and reading again, and 1 again after the drop below.
                Assert.Equal(0, Convert.ToInt32(Zeile(zeilen, bankzeile)["anz"]));

                // The invoice selected anew and dropped onto the line's text is linked to it; "Verbuchen" books it paid.
                int index = zeilen.Rows.Cast<DataGridViewRow>().Single(z => bankzeile(((DataRowView)z.DataBoundItem).Row)).Index;
                // Column 2 holds the line's text. A point 2 pixels inside the top-left corner of
                // that cell is turned into screen coordinates, because DragEventArgs carries X and
                // Y on the screen.
                Rectangle zelle = zeilen.GetCellDisplayRectangle(2, index, false);
                Point punkt = zeilen.PointToScreen(new Point(zelle.X + 2, zelle.Y + 2));
                // The invoice is selected only after the point is taken, and gridDaten's selected
                // rows then become the drag payload.
                Waehlen(liste, rechnung);
                DataGridView rechnungen = Feld<DataGridView>(liste, "gridDaten");
                Aufruf(liste, "dataGridView1_DragDrop", null, new DragEventArgs(new DataObject(rechnungen.SelectedRows), 0, punkt.X, punkt.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(1, Convert.ToInt32(Zeile(zeilen, bankzeile)["anz"]));
                Feld<ToolStripMenuItem>(liste, "toolStripMenuItem3").PerformClick();
                // After Verbuchen the invoice must have status 5, the same value the other booking
                // tests expect.
                Assert.Equal(5, Convert.ToInt32(Status(rechnung)));
            }
        }

        [Fact]
        public void SEPA_Einzug_writes_the_direct_debit_of_the_invoice_from_the_customers_account()
        {
            long rechnung = Rechnung(Database.Db.Unique("Sepa"));
            Database.Db.Scalar("UPDATE Kunden SET IBAN = 'AT48 3200 0000 1234 5864' WHERE Id = (SELECT KundenId FROM Rechnungen WHERE Id = " + rechnung + ")");
            // Both settings are saved before the window opens so the export can read them, and
            // they stay stored after the test.
            Einstellungen.Instance.Speichern("xml32", "1");
            Einstellungen.Instance.Speichern("Firmeniban", "AT611904300234573201");
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("sepa") + ".xml");
            using (Main main = new Main(0))
            {
                RechnungenListe liste = Liste(main, rechnung);
                // The save dialog is answered with datei, and the XML is read only after the main
                // window has been disposed.
                using (DateiWaehlen(datei, "Save"))
                    Feld<ToolStripMenuItem>(liste, "elbaToolStripMenuItem").PerformClick();
            }
            var xml = new System.Xml.XmlDocument();
            xml.Load(datei);
            var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
            // The root element's namespace gets the prefix p, because XPath matches namespaced
            // elements only through a prefix.
            ns.AddNamespace("p", xml.DocumentElement.NamespaceURI);
            Assert.Equal("AT611904300234573201", xml.SelectSingleNode("//p:CdtrAcct/p:Id/p:IBAN", ns).InnerText);
            // The customer's IBAN was stored with blanks and must appear in the file without them.
            Assert.Equal("AT483200000012345864", xml.SelectSingleNode("//p:DrctDbtTxInf/p:DbtrAcct/p:Id/p:IBAN", ns).InnerText);
            // The amount 120 is written with a decimal point and two decimal places.
            Assert.Equal("120.00", xml.SelectSingleNode("//p:DrctDbtTxInf/p:InstdAmt", ns).InnerText);
        }

        [Fact]
        public void Bon_drucken_books_the_amount_entered_paid_in_cash()
        {
            long rechnung = Rechnung(Database.Db.Unique("Bon"));
            // The prompt's answer is set up outside the main window's block, so it covers the
            // whole time the window is open. Accepting with OK must book the 120 checked below.
            using (Antwort("Eingabe", "OK"))
            using (Main main = new Main(0))
            {
                RechnungenListe liste = Liste(main, rechnung);
                Feld<ToolStripMenuItem>(liste, "bonDruckenToolStripMenuItem").PerformClick();
            }
            Assert.Equal(5, Convert.ToInt32(Status(rechnung)));
            Assert.Equal("Bar", Database.Db.Scalar("SELECT Zahlungsart FROM Bezahlt WHERE RechnungId = " + rechnung));
            // The paid amount is compared to 120 to 3 decimal places.
            Assert.Equal(120, Convert.ToDouble(Database.Db.Scalar("SELECT Zahlungsbetrag FROM Bezahlt WHERE RechnungId = " + rechnung)), 3);
        }

        [Fact]
        public void The_list_unlocks_an_invoice_sets_it_paid_opens_its_customer_and_keeps_its_columns()
        {
            long rechnung = Rechnung(Database.Db.Unique("Liste"));
            Database.Db.Scalar("UPDATE Rechnungen SET gesperrt = 11 WHERE Id = " + rechnung);
            // The customer's boxes as the customer window stores them.
            Database.Db.Scalar("UPDATE Kunden SET news = 0, weihn = 0, sms = 0 WHERE Id = (SELECT KundenId FROM Rechnungen WHERE Id = " + rechnung + ")");
            using (Main main = new Main(0))
            {
                RechnungenListe liste = Liste(main, rechnung);
                Feld<ToolStripMenuItem>(liste, "rechnungFreischaltenToolStripMenuItem").PerformClick();
                // gesperrt was set to 11 above, and unlocking must bring it back to 0.
                Assert.Equal(0, Convert.ToInt32(Database.Db.Scalar("SELECT gesperrt FROM Rechnungen WHERE Id = " + rechnung)));

                // The invoice is selected again before each command, so the command acts on it
                // whatever the previous command left selected.
                Waehlen(liste, rechnung);
                Feld<ToolStripMenuItem>(liste, "statusAufBezahltÄndernToolStripMenuItem").PerformClick();
                Assert.Equal(5, Convert.ToInt32(Status(rechnung)));

                Waehlen(liste, rechnung);
                Feld<ToolStripMenuItem>(liste, "kundendetailsToolStripMenuItem").PerformClick();
                Application.DoEvents();
                // The customer window opens as a document in the dock panel. Single requires
                // exactly one such window, and its name box must show the invoice's Name1.
                Assert.Equal(Database.Db.Scalar("SELECT Name1 FROM Rechnungen WHERE Id = " + rechnung), Feld<TextBox>(main.dockPanel.Documents.OfType<Kunde>().Single(), "txtName").Text);

                // "Spalten" hides a column, "Spalten speichern" keeps it hidden for the next list.
                ToolStripMenuItem vorname = Feld<ToolStripDropDownButton>(liste, "tMainCol").DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Vorname");
                vorname.PerformClick();
                Feld<ToolStripButton>(liste, "tMainColSave").PerformClick();
                try
                {
                    // A new list reads the saved column settings when it is built, so rcolVorname
                    // must start out hidden.
                    Assert.False(Feld<DataGridView>(new RechnungenListe(false, 0, ""), "gridDaten").Columns["rcolVorname"].Visible);
                }
                finally
                {
                    // Clicking again and saving restores the stored columns even when the check
                    // fails, so later lists keep the column.
                    vorname.PerformClick();
                    Feld<ToolStripButton>(liste, "tMainColSave").PerformClick();
                }
            }
        }
    }
}
