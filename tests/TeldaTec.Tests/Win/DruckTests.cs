using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>Printing: a document's preview from its window, saved as PDF, with the report definitions the start loads.</summary>
    [Collection("Database")]
    public class DruckTests
    {
        static T Feld<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Aufruf(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>The text of a PDF's pages, as the report stand-ins write it (one text operator a line).</summary>
        internal static string PdfText(string datei)
        {
            var reader = new iTextSharp.text.pdf.PdfReader(datei);
            var text = new StringBuilder();
            for (int seite = 1; seite <= reader.NumberOfPages; seite++)
                foreach (Match m in Regex.Matches(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(seite)), @"\(((?:\\.|[^\\)])*)\)\s*Tj"))
                    text.AppendLine(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
            reader.Close();
            return text.ToString();
        }

        /// <summary>A customer with an invoice of two positions (100,00 net at 20 %); returns the invoice's Id.</summary>
        static long Rechnung(string name)
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Kundennummer, Vorname, Name1, Strasse, Plz, Ort, Land, Firmenkunde, Nettorechnung, Email1) VALUES ('K-" + name + "', 'Anna', '" + name + "', 'Hauptplatz 3', '4020', 'Linz', 'Österreich', 0, 0, '" + name + "@example.at')");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Anrede, Vorname, Name1, Strasse, Plz, Ort, Nummer, RNummer, Datum, StatusId, Firmenkunde, LFirmenkunde, Bank, Bar, geprüft, DDatum, ZDatum, Nettore, MonatsRechnung, kassa, Provision, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, AnsprechpartnerId, Vorwort, LastUpdate) VALUES ("
                + kunde + ", 'Frau', 'Anna', '" + name + "', 'Hauptplatz 3', '4020', 'Linz', 7, 'R-7', GETDATE(), 1, 0, 0, 0, 0, 0, '19000101', '19000101', 0, 0, 0, 0, 1, 0, 0, 0, 'Wir danken für Ihren Auftrag.', 1)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einheit, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, LastUpdate) VALUES ("
                + rechnung + ", 1, 'Wartung Heizung', 2, 'Std', 0, 45, 0, 20, 90, 1)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einheit, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, LastUpdate) VALUES ("
                + rechnung + ", 2, 'Dichtung', 1, 'Stk', 0, 10, 0, 20, 10, 1)");
            return rechnung;
        }

        /// <summary>The invoice's preview as the invoice list's "Drucken" opens it.</summary>
        static Viewer Vorschau(Main main, long rechnung)
        {
            RechnungenListe liste = new RechnungenListe(false, 0, "");
            liste.Show(main.dockPanel);
            Application.DoEvents();
            DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(z => !z.IsNewRow && Equals(((DataRowView)z.DataBoundItem)["Id"], rechnung)).Selected = true;
            Feld<ToolStripButton>(liste, "toolStripButton6").PerformClick();
            Application.DoEvents();
            return main.dockPanel.Documents.OfType<Viewer>().Single();
        }

        static void Rechnungstext(string text, string name)
        {
            Assert.Contains("Anna " + name, text);
            Assert.Contains("Hauptplatz 3", text);
            Assert.Contains("4020 Linz", text);
            Assert.Contains("Rechnung R-7", text);
            Assert.Contains("Wartung Heizung", text);
            Assert.Contains("Dichtung", text);
            Assert.Matches(@"Summe netto\s+100,00", text);
            Assert.Matches(@"MwSt 20 %\s+20,00", text);
            Assert.Matches(@"Gesamtbetrag\s+120,00", text);
        }

        [Fact]
        public void An_invoice_printed_from_the_invoice_list_shows_its_customer_positions_and_total_and_is_saved_as_PDF()
        {
            string name = Database.Db.Unique("Gruber");
            long rechnung = Rechnung(name);
            using (Main main = new Main(0))
            {
                main.Show();
                Viewer vorschau = Vorschau(main, rechnung);
                // The preview is shown at once, and with it the viewer's buttons.
                Assert.True(Feld<Panel>(vorschau, "panelLeft").Enabled);
                string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Rechnung") + ".pdf");
                Aufruf(vorschau, "ExportReport", datei);
                string text = PdfText(datei);
                File.Delete(datei);
                Rechnungstext(text, name);
            }
        }

        [Fact]
        public void An_invoice_mailed_from_its_preview_reaches_the_mail_server_with_its_PDF()
        {
            string name = Database.Db.Unique("Gruber");
            long rechnung = Rechnung(name);
            using (Main main = new Main(0))
            {
                main.Show();
                Viewer vorschau = Vorschau(main, rechnung);
                Feld<Button>(vorschau, "cmdSend").PerformClick();
            }
            string mail = null;
            for (int i = 0; i < 50 && mail == null; i++, System.Threading.Thread.Sleep(100))
                mail = Directory.GetFiles(Environment.GetEnvironmentVariable("TELDATEC_MAIL"), "*.eml").Select(File.ReadAllText)
                    .FirstOrDefault(m => m.Contains("X-Envelope-To: " + name + "@example.at"));
            Assert.NotNull(mail);
            Assert.Contains("Subject: Rechnung R-7", mail);
            Match anhang = Regex.Match(mail, "filename=\"?Rechnung_R-7.pdf\"?\\r\\n(?:.+\\r\\n)*\\r\\n([A-Za-z0-9+/=\\r\\n]+)");
            Assert.True(anhang.Success);
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Anhang") + ".pdf");
            File.WriteAllBytes(datei, Convert.FromBase64String(anhang.Groups[1].Value));
            string text = PdfText(datei);
            File.Delete(datei);
            Rechnungstext(text, name);
        }
    
        [Fact]
        public void Berichte_shows_the_turnover_per_customer_of_the_period()
        {
            string huber = Database.Db.Unique("Huber"), maier = Database.Db.Unique("Maier");
            Rechnung(huber);
            long zweite = Rechnung(maier);
            Database.Db.Scalar("UPDATE RechnungenDetails SET Summe = 200 WHERE RechnungId = " + zweite + " AND Position = 1");
            using (Main main = new Main(0))
            {
                main.Show();
                Berichte berichte = new Berichte();
                berichte.Show(main.dockPanel);
                Application.DoEvents();
                TreeView baum = Feld<TreeView>(berichte, "treeView1");
                baum.SelectedNode = baum.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Umsatz pro Kunde");
                Application.DoEvents();
                string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Bericht") + ".pdf");
                Feld<C1.C1Report.C1Report>(berichte, "c1Report1").RenderToFile(datei, C1.C1Report.FileFormatEnum.PDF);
                string text = PdfText(datei);
                File.Delete(datei);
                Assert.Contains("Auswertungszeitraum  01.01." + DateTime.Now.Year, text);
                // One line per customer, the larger turnover first: 210,00 for Maier, 100,00 for Huber.
                Assert.Matches(maier + @"\s+Linz\s+210,00", text);
                Assert.Matches(huber + @"\s+Linz\s+100,00", text);
                Assert.True(text.IndexOf(maier) < text.IndexOf(huber));
                Assert.Matches(@"\nSumme\s+\d", text);
            }
        }
    }
}
