/*
 * Tests printing end to end. Documents are seeded by SQL, then the real list, editor or viewer is
 * opened inside Main and asked to print, save or send. Every resulting PDF goes through PdfText,
 * whether it was rendered from a window's C1 report, exported from a Viewer, saved through the
 * save dialog or taken from a mail attachment. PdfText turns each text showing operator into one
 * line, so assertions match labels and values with regexes that allow whitespace between them.
 * Mails are read back from .eml files in the directory named by TELDATEC_MAIL. Dialogs are
 * answered by timers, and settings a test changes are reset in finally.
 */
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
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>Printing: a document's preview from its window, saved as PDF, with the report definitions the start loads.</summary>
    [Collection("Database")]
    public class DruckTests
    {
        /// <summary>The text of a PDF's pages, as the report stand-ins write it (one text operator a line).</summary>
        internal static string PdfText(string datei)
        {
            // The content streams are read raw rather than through a text extractor, and their
            // bytes are decoded as code page 1252 so that umlauts in literal strings come through.
            var reader = new iTextSharp.text.pdf.PdfReader(datei);
            var text = new StringBuilder();
            // Pages count from 1. Each match is a parenthesised literal followed by Tj, with
            // backslash escapes allowed inside; "(a\)b) Tj" yields a\)b, and the replace drops the
            // backslash to give a)b. TJ arrays and hex strings are not read.
            for (int seite = 1; seite <= reader.NumberOfPages; seite++)
                foreach (Match m in Regex.Matches(Encoding.GetEncoding(1252).GetString(reader.GetPageContent(seite)), @"\(((?:\\.|[^\\)])*)\)\s*Tj"))
                    text.AppendLine(Regex.Replace(m.Groups[1].Value, @"\\(.)", "$1"));
            // Closing releases the file so callers can delete it right after.
            reader.Close();
            return text.ToString();
        }

        /// <summary>A customer with an invoice of two positions (100,00 net at 20 %); returns the invoice's Id.</summary>
        static long Rechnung(string name)
        {
            // The e-mail address is the name at example.at, which Mail later matches as the
            // envelope recipient.
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Kundennummer, Vorname, Name1, Strasse, Plz, Ort, Land, Firmenkunde, Nettorechnung, Email1) VALUES ('K-" + name + "', 'Anna', '" + name + "', 'Hauptplatz 3', '4020', 'Linz', 'Österreich', 0, 0, '" + name + "@example.at')");
            // The invoice head carries its own copy of the address and the number R-7, which the
            // printed text is checked against.
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Anrede, Vorname, Name1, Strasse, Plz, Ort, Nummer, RNummer, Datum, StatusId, Firmenkunde, LFirmenkunde, Bank, Bar, geprüft, DDatum, ZDatum, Nettore, MonatsRechnung, kassa, Provision, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, AnsprechpartnerId, Vorwort, LastUpdate) VALUES ("
                + kunde + ", 'Frau', 'Anna', '" + name + "', 'Hauptplatz 3', '4020', 'Linz', 7, 'R-7', GETDATE(), 1, 0, 0, 0, 0, 0, '19000101', '19000101', 0, 0, 0, 0, 1, 0, 0, 0, 'Wir danken für Ihren Auftrag.', 1)");
            // Two positions, 2 × 45 = 90 and 1 × 10 = 10, make 100 net, 20 VAT at 20 % and 120 in
            // total: the figures Rechnungstext expects.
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
            // Clearing first leaves only this invoice selected when the button is pressed.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(z => !z.IsNewRow && Equals(((DataRowView)z.DataBoundItem)["Id"], rechnung)).Selected = true;
            Feld<ToolStripButton>(liste, "toolStripButton6").PerformClick();
            Application.DoEvents();
            // The button docks a Viewer into main; Single asserts there is exactly one.
            return main.dockPanel.Documents.OfType<Viewer>().Single();
        }

        static void Rechnungstext(string text, string name)
        {
            // Amounts use the German comma format, and \s+ spans the line break PdfText puts
            // between a label and its value.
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
                // The same invoice checks as for the mailed PDF, run on the preview's own export.
                Rechnungstext(Vorschautext(vorschau), name);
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
                // The mail is looked up only after the window is gone; Mail polls because the
                // message file may arrive later.
                Feld<Button>(vorschau, "cmdSend").PerformClick();
            }
            Rechnungstext(Anhangtext(Mail(name, "Rechnung R-7"), "Rechnung_R-7.pdf"), name);
        }

        /// <summary>The mail the SMTP stand-in received for the customer name (name@example.at) with that subject.</summary>
        static string Mail(string name, string betreff)
        {
            // Polls up to 50 times, 100 ms apart (about five seconds), reading every .eml until
            // one has both the envelope recipient and the subject. The sleep sits in the iterator,
            // so it also runs once after the mail is found.
            string mail = null;
            for (int i = 0; i < 50 && mail == null; i++, System.Threading.Thread.Sleep(100))
                mail = Directory.GetFiles(Environment.GetEnvironmentVariable("TELDATEC_MAIL"), "*.eml").Select(File.ReadAllText)
                    .FirstOrDefault(m => m.Contains("X-Envelope-To: " + name + "@example.at") && m.Contains("Subject: " + betreff));
            Assert.NotNull(mail);
            return mail;
        }

        /// <summary>The text of the mail's PDF attachment of that file name.</summary>
        static string Anhangtext(string mail, string dateiname)
        {
            // Finds the MIME part whose header names the file, quoted or not, skips the remaining
            // header lines up to the blank line, and captures the base64 body with its CRLF
            // breaks. The capture stops at the first character outside that set, such as the "-"
            // of the next boundary. Convert.FromBase64String ignores the embedded whitespace.
            Match anhang = Regex.Match(mail, "filename=\"?" + Regex.Escape(dateiname) + "\"?\\r\\n(?:.+\\r\\n)*\\r\\n([A-Za-z0-9+/=\\r\\n]+)");
            Assert.True(anhang.Success);
            // A unique temp name, because PdfText needs a path; the file is deleted once read.
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Anhang") + ".pdf");
            File.WriteAllBytes(datei, Convert.FromBase64String(anhang.Groups[1].Value));
            string text = PdfText(datei);
            File.Delete(datei);
            return text;
        }
    
        [Fact]
        public void Berichte_shows_the_turnover_per_customer_of_the_period()
        {
            string huber = Database.Db.Unique("Huber"), maier = Database.Db.Unique("Maier");
            Rechnung(huber);
            long zweite = Rechnung(maier);
            // Raises Maier's first position from 90 to 200, so Maier's turnover becomes 200 + 10 =
            // 210 against Huber's 100.
            Database.Db.Scalar("UPDATE RechnungenDetails SET Summe = 200 WHERE RechnungId = " + zweite + " AND Position = 1");
            using (Main main = new Main(0))
            {
                main.Show();
                Berichte berichte = new Berichte();
                berichte.Show(main.dockPanel);
                Application.DoEvents();
                TreeView baum = Feld<TreeView>(berichte, "treeView1");
                // Selecting the node is what loads that report into c1Report1.
                baum.SelectedNode = baum.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Umsatz pro Kunde");
                Application.DoEvents();
                string text = Berichtstext(berichte);
                Assert.Contains("Auswertungszeitraum  01.01." + DateTime.Now.Year, text);
                // One line per customer, the larger turnover first: 210,00 for Maier, 100,00 for Huber.
                Assert.Matches(maier + @"\s+Linz\s+210,00", text);
                Assert.Matches(huber + @"\s+Linz\s+100,00", text);
                // The larger turnover is listed first.
                Assert.True(text.IndexOf(maier) < text.IndexOf(huber));
                Assert.Matches(@"\nSumme\s+\d", text);
            }
        }
    
        /// <summary>A PKCS#12 file with a self-signed certificate and its key, for the signing setting "cert".</summary>
        static void Zertifikat(string datei, string passwort)
        {
            // A 2048-bit RSA key pair.
            var schluessel = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
            schluessel.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), 2048));
            var paar = schluessel.GenerateKeyPair();
            // Self-signed: the issuer and subject share one name.
            var name = new Org.BouncyCastle.Asn1.X509.X509Name("CN=TeldaTec Test");
            var erzeuger = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            erzeuger.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            erzeuger.SetIssuerDN(name);
            erzeuger.SetSubjectDN(name);
            // Valid from a day back to thirty days ahead, so small clock differences cannot make
            // it not yet valid.
            erzeuger.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            erzeuger.SetNotAfter(DateTime.UtcNow.AddDays(30));
            erzeuger.SetPublicKey(paar.Public);
            var zertifikat = erzeuger.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", paar.Private));
            var store = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
            // Stored under the alias "test" with a chain of just this certificate, and saved
            // protected by the password.
            store.SetKeyEntry("test", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(paar.Private), new[] { new Org.BouncyCastle.Pkcs.X509CertificateEntry(zertifikat) });
            using (var fs = File.Create(datei))
                store.Save(fs, passwort.ToCharArray(), new Org.BouncyCastle.Security.SecureRandom());
        }

        /// <summary>The preview's "Speichern": the user names the file in the save dialog (Mono's, found through its fields) and saves.</summary>
        static void Speichern(Viewer vorschau, string datei)
        {
            // The Viewer's own dlgSave, whose internals the tick reads.
            SaveFileDialog dialog = Feld<SaveFileDialog>(vorschau, "dlgSave");
            var speichern = new Timer { Interval = 200 };
            speichern.Tick += (s, e) =>
            {
                // Waits until the dialog's private form is visible, stops itself, types the path
                // into the file name box and presses the save button.
                Form form = Feld<Form>(dialog, typeof(FileDialog), "form");
                if (form == null || !form.Visible) return;
                speichern.Stop();
                Feld<ComboBox>(dialog, typeof(FileDialog), "fileNameComboBox").Text = datei;
                Feld<Button>(dialog, typeof(FileDialog), "openSaveButton").PerformClick();
            };
            speichern.Start();
            // Blocks while the save dialog is modal.
            Feld<Button>(vorschau, "cmdSave").PerformClick();
            // Stops the timer in case the dialog never showed.
            speichern.Stop();
        }

        [Fact]
        public void A_credit_note_saved_from_its_preview_is_signed_with_the_certificate_the_settings_name()
        {
            string name = Database.Db.Unique("Huber");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Wels', 0, 0)");
            // An invoice of the same id keeps its amounts when the credit note is printed.
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Rechnungsbetrag, Rechnungsbetragsk, LastUpdate) VALUES (" + kunde + ", 7, 7, 1)");
            // IDENTITY_INSERT lets the credit note take the invoice's Id explicitly, so both rows
            // share one key.
            long gutschrift = Database.Db.Insert("SET IDENTITY_INSERT Gutschrift ON; INSERT INTO Gutschrift (Id, KundenId, Name1, Ort, Nummer, GNummer, Datum, StatusId, Firmenkunde, LastUpdate) VALUES ("
                + rechnung + ", " + kunde + ", '" + name + "', 'Wels', 4, 'G-4', GETDATE(), 1, 0, 1)");
            Database.Db.Insert("INSERT INTO GutschriftDetails (GutschriftId, Position, Text, Menge, Preis, MwStSatz, Summe, LastUpdate) VALUES (" + gutschrift + ", 1, 'Storno Fenster', 1, 100, 20, 100, 1)");
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Gutschrift") + ".pdf");
            using (Main main = new Main(0))
            {
                main.Show();
                // The certificate is written before the settings name it by its bare file name,
                // with the password certpas holds.
                Zertifikat(Path.Combine("c://Alrevan//Temp", "test.pfx"), "geheim");
                Einstellungen.Instance.Speichern("cert", "test.pfx");
                Einstellungen.Instance.Speichern("certpas", "geheim");
                // Signing is switched on only around the save; finally turns it off again because
                // Einstellungen keeps it for later tests.
                Einstellungen.Instance.Speichern("signGutschrift", true);
                try
                {
                    Viewer vorschau = new Viewer();
                    vorschau.Show(main.dockPanel);
                    vorschau.OpenGutschrift(gutschrift, 1);
                    Speichern(vorschau, datei);
                }
                finally
                {
                    Einstellungen.Instance.Speichern("signGutschrift", false);
                }
            }
            // Exactly one signature, and it verifies against the embedded certificate.
            var reader = new iTextSharp.text.pdf.PdfReader(datei);
            var signaturen = reader.AcroFields.GetSignatureNames();
            Assert.Single(signaturen);
            Assert.True(reader.AcroFields.VerifySignature((string)signaturen[0]).Verify());
            reader.Close();
            Assert.Contains("Gutschrift G-4", PdfText(datei));
            File.Delete(datei);
            // Saving moves the credit note to status 2.
            Assert.Equal(2, Convert.ToInt32(Database.Db.Scalar("SELECT StatusId FROM Gutschrift WHERE Id = " + gutschrift)));
            // An EmailSp row records the save together with the path the dialog was given.
            Assert.Equal(datei, Database.Db.Scalar("SELECT Export FROM EmailSp WHERE Druckart = 'Speichern' AND art = 5 AND ArtId = " + gutschrift));
            // The invoice sharing the Id still has a Rechnungsbetrag of 7.
            Assert.Equal(7.0, Convert.ToDouble(Database.Db.Scalar("SELECT Rechnungsbetrag FROM Rechnungen WHERE Id = " + rechnung)));
        }

        /// <summary>The text of the C1 report (c1Report1) a window shows, rendered as PDF.</summary>
        static string Berichtstext(object fenster)
        {
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Bericht") + ".pdf");
            // Renders the window's c1Report1 straight to PDF, without a preview or dialog.
            Feld<C1.C1Report.C1Report>(fenster, "c1Report1").RenderToFile(datei, C1.C1Report.FileFormatEnum.PDF);
            string text = PdfText(datei);
            File.Delete(datei);
            return text;
        }

        /// <summary>The preview's report as the PDF it saves.</summary>
        static string Vorschautext(Viewer vorschau)
        {
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Vorschau") + ".pdf");
            Aufruf(vorschau, "ExportReport", datei);
            string text = PdfText(datei);
            File.Delete(datei);
            return text;
        }

        [Fact]
        public void An_order_printed_from_its_editor_shows_each_position_with_its_unit()
        {
            string name = Database.Db.Unique("Moser");
            // A company customer (Firmenkunde 1) invoiced gross.
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Graz', 1, 0)");
            long auftrag = Database.Db.Insert("INSERT INTO Auftraege (KundenId, Name1, Ort, Nummer, AuNummer, Datum, StatusId, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Graz', 3, 'A-3', GETDATE(), 1, 1)");
            Database.Db.Insert("INSERT INTO AuftraegeDetails (AuftragId, Position, Text, Menge, Einheit, Preis, MwStSatz, Summe, Einkaufspreis, Rabatt, Listenpreis) VALUES ("
                + auftrag + ", 1, 'Montage', 2, 'Std', 45, 20, 90, 0, 0, 0)");
            using (Main main = new Main(0))
            {
                main.Show();
                AuftraegeListe liste = new AuftraegeListe(0, "");
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(z => Equals(((DataRowView)z.DataBoundItem)["Id"], auftrag)).Cells[1];
                // The list's private Auswahl, given the current row, opens the order in its
                // editor.
                Aufruf(liste, "Auswahl", grid.CurrentRow);
                Application.DoEvents();
                // Printing from the editor docks a Viewer, which Single finds below.
                Feld<ToolStripButton>(main.dockPanel.Documents.OfType<Auftrag>().Single(), "tMainPrint").PerformClick();
                Application.DoEvents();
                string text = Vorschautext(main.dockPanel.Documents.OfType<Viewer>().Single());
                Assert.Contains("Auftrag A-3", text);
                // The quantity and its unit come before the position text.
                Assert.Matches(@"2 Std\s+Montage", text);
            }
        }

        [Fact]
        public void The_order_proposal_prints_the_articles_below_their_minimum_stock()
        {
            string text = Database.Db.Unique("Ventil");
            long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1) VALUES ('" + text + "')");
            // An article with a minimum stock of 6, a purchase price of 8 and no stock recorded.
            long artikel = Database.Db.Insert("INSERT INTO Artikel (ArtikelId, Text, Einkaufspreis, Mindestbestand) VALUES ('V-1', '" + text + "', 8, 6)");
            // Links the article to the supplier with order number BN-4, which the proposal prints.
            Database.Db.Insert("INSERT INTO Artikellieferant (ArtikelId, LieferantId, Bestellnr) VALUES (" + artikel + ", " + lieferant + ", 'BN-4')");
            using (Main main = new Main(0))
            {
                main.Show();
                Bestellvorschlag vorschlag = new Bestellvorschlag();
                vorschlag.Show(main.dockPanel);
                Application.DoEvents();
                // Choosing the supplier limits the proposal to that supplier's articles.
                Feld<ToolStripComboBox>(vorschlag, "tMenueLieferant").ComboBox.SelectedValue = lieferant;
                Feld<ToolStripButton>(vorschlag, "tMenuePrint").PerformClick();
                // Last takes the most recently opened report window.
                TeldaTec.Win.Fibu.Fibu_Report druck = Application.OpenForms.OfType<TeldaTec.Win.Fibu.Fibu_Report>().Last();
                string pdf = Berichtstext(druck);
                druck.Close();
                // Lager 0, Mindestbestand 6: six to order at 8,00.
                Assert.Matches("V-1\\s+" + text + @"\s+BN-4\s+0\s+6\s+6\s+8,00", pdf);
            }
        }

        [Fact]
        public void The_time_sheet_prints_for_an_employee_known_by_the_first_name_only()
        {
            string vorname = Database.Db.Unique("Anna");
            // Only Vorname is set for the employee.
            long person = Database.Db.Insert("INSERT INTO Mitarbeiter (Vorname) VALUES ('" + vorname + "')");
            string heute = DateTime.Today.ToString("yyyy-MM-dd");
            // One booking today from 07:00 to 15:30 with no pause and Faktor 1, which is 8.5
            // hours, printed as 8,50.
            long tag = Database.Db.Insert("INSERT INTO Buchungen (PersonId, datum) VALUES (" + person + ", '" + heute + "')");
            Database.Db.Scalar("INSERT INTO BuchungsDetails (BuchungId, von, bis, Pause, Faktor, statusId) VALUES ("
                + tag + ", '" + heute + " 07:00', '" + heute + " 15:30', 0, 1, 1)");
            using (Main main = new Main(0))
            {
                main.Show();
                Timeliste zeit = new Timeliste();
                zeit.Show(main.dockPanel);
                Application.DoEvents();
                // The field is looked up on Timeliste_2, so zeit must be an instance of it for
                // SetValue to accept it.
                typeof(Timeliste_2).GetField("erste", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, true);
                // BindingSource.Find gives the position of the employee's row, used as the combo's
                // index on the assumption that the items follow bsmit's order.
                Feld<ComboBox>(zeit, "comboBox1").SelectedIndex = Feld<BindingSource>(zeit, "bsmit").Find("Id", person);
                Application.DoEvents();
                // The overview handler fills the window's viewer, which is then exported.
                Aufruf(zeit, "tMainOverview_Click", null, null);
                string text = Vorschautext(Feld<Viewer>(zeit, "viewer"));
                Assert.Contains("Stundenblatt " + vorname, text);
                Assert.Matches(@"07:00 15:30\s+0 Arbeitszeit\s+8,50", text);
            }
        }

        [Fact]
        public void An_order_to_a_supplier_saved_from_its_preview_is_marked_ordered_with_its_print_date()
        {
            string name = Database.Db.Unique("Berger");
            long lieferant = Database.Db.Insert("INSERT INTO Lieferanten (Name1, Ort) VALUES ('" + name + "', 'Linz')");
            // A supplier order (Art 2) with status 1 and one position of 10 × 12 = 120.
            long bestellung = Database.Db.Insert("INSERT INTO Lieferungen (Nummer, LNummer, Art, LieferantenId, Name1, Ort, Datum, StatusId, LastUpdate) VALUES (5, 'B-5', 2, "
                + lieferant + ", '" + name + "', 'Linz', GETDATE(), 1, 1)");
            Database.Db.Insert("INSERT INTO LieferungenDetails (LieferungId, Position, Text, Menge, Preis, MwStSatz, Summe) VALUES (" + bestellung + ", 1, 'Ventil', 10, 12, 20, 120)");
            string datei = Path.Combine(Path.GetTempPath(), Database.Db.Unique("Bestellung") + ".pdf");
            using (Main main = new Main(0))
            {
                main.Show();
                Viewer vorschau = new Viewer();
                vorschau.Show(main.dockPanel);
                vorschau.OpenBestellung(bestellung);
                Speichern(vorschau, datei);
            }
            string text = PdfText(datei);
            File.Delete(datei);
            Assert.Contains("Bestellung B-5", text);
            // Saving marks the order as ordered (status 2) and fills DDatum.
            Assert.Equal(2, Convert.ToInt32(Database.Db.Scalar("SELECT StatusId FROM Lieferungen WHERE Id = " + bestellung)));
            Assert.NotNull(Database.Db.Scalar("SELECT DDatum FROM Lieferungen WHERE Id = " + bestellung));
        }

        [Fact]
        public void With_the_setting_Rechnungaaa_an_invoice_prints_through_Reportviewer_with_its_positions_and_totals()
        {
            string name = Database.Db.Unique("Gruber");
            long rechnung = Rechnung(name);
            using (Main main = new Main(0))
            {
                main.Show();
                // As the invoice list's "Drucken" opens it for a customer without e-mail, here shown instead of printed.
                Reportviewer viewer = new Reportviewer();
                // Rendered straight from the Reportviewer's report instead of a printer.
                viewer.OpenRechnungen(rechnung, false, 5);
                string text = Berichtstext(viewer);
                Assert.Contains("Anna " + name, text);
                Assert.Contains("Rechnung R-7", text);
                // One line per position: quantity and unit, text, price, VAT rate and sum.
                Assert.Matches(@"2 Std\s+Wartung Heizung\s+45,00\s+20\s+90,00", text);
                Assert.Matches(@"Summe netto\s+100,00", text);
                Assert.Matches(@"Gesamtbetrag\s+120,00", text);
            }
        }

        [Fact]
        public void A_reminder_mailed_from_the_C1_preview_carries_the_reminder_and_the_invoice()
        {
            string name = Database.Db.Unique("Gruber");
            long rechnung = Rechnung(name);
            // Status 4 with a first reminder dated today.
            Database.Db.Scalar("UPDATE Rechnungen SET StatusId = 4, MahnDatum1 = GETDATE() WHERE Id = " + rechnung);
            using (Main main = new Main(0))
            {
                main.Show();
                // The invoice list's "Zahlungserrinnerung" with the setting report; the user sends the mail window as it comes.
                FlexViewer flex = new FlexViewer();
                flex.OpenMahnungr(rechnung, "1");
                flex.Show();
                // Presses cmdSenden on every visible Mail window on every tick, until the timer is
                // stopped once cmdSend returns.
                var senden = new Timer { Interval = 200 };
                senden.Tick += (s, e) =>
                {
                    foreach (Mail fenster in Application.OpenForms.OfType<Mail>().Where(f => f.Visible).ToList())
                        Feld<Button>(fenster, "cmdSenden").PerformClick();
                };
                senden.Start();
                Feld<Button>(flex, "cmdSend").PerformClick();
                senden.Stop();
            }
            // The mail carries two PDFs: the reminder itself and the invoice as R-7.pdf.
            string mail = Mail(name, "Zahlungserinnerung R-7");
            Assert.Contains("Zahlungserinnerung", Anhangtext(mail, "Zahlungserinnerung_R-7.pdf"));
            string text = Anhangtext(mail, "R-7.pdf");
            Assert.Contains("Rechnung R-7", text);
            Assert.Matches(@"Gesamtbetrag\s+120,00", text);
        }
    }
}
