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
        Kassa_system kassa;

        T Feld<T>(string name)
        {
            return (T)typeof(Kassa_system).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kassa);
        }

        void Klick(Button knopf)
        {
            knopf.PerformClick();
            Application.DoEvents();
        }

        Button Knopf(string container, string text)
        {
            return Feld<Control>(container).Controls.OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>Enter on the till: the form sees the key first (KeyPreview).</summary>
        void Eingabetaste()
        {
            typeof(Kassa_system).GetMethod("Kassa_system_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(kassa, new object[] { kassa, new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }

        /// <summary>
        /// The text of the receipt printer's (cups-pdf's) PDF file written since seit that holds text, waiting for the
        /// print job.
        /// </summary>
        internal static string Gedruckt(string text, DateTime seit)
        {
            string ordner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            for (int i = 0; i < 100; i++)
            {
                if (Directory.Exists(ordner))
                    foreach (string datei in Directory.GetFiles(ordner, "*.pdf").Where(d => File.GetLastWriteTime(d) >= seit.AddSeconds(-1)))
                    {
                        Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + datei + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                        string inhalt = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        if (inhalt.Contains(text)) return inhalt;
                    }
                System.Threading.Thread.Sleep(200);
            }
            return "";
        }

        [Fact]
        public void A_cash_sale_is_stored_as_an_invoice_of_the_till_and_shows_in_the_day_overview()
        {
            string name = Database.Db.Unique("Berger"), gruppe = Database.Db.Unique("Getränke"), artikel = Database.Db.Unique("Kaffee");
            // The till is the Bezeichnungen entry of its number: its name and receipt number range.
            long till = Database.Db.Insert("INSERT INTO Bezeichnungen (Text, kurz) VALUES ('Kassa', 'K')");
            long clerk = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name, kassanr) VALUES ('Kassa', " + till + ")");
            long bediener = Database.Db.Insert("INSERT INTO Mitarbeiter (Vorname, Name1, Kassier, kassierpas, sort, sorty) VALUES ('Anna', '" + name + "', 1, '4711', 0, 0)");
            long gruppeId = Database.Db.Insert("INSERT INTO Bezeichnungen (Art, akassa, Text, sort) VALUES (2, 1, '" + gruppe + "', 0)");
            Database.Db.Insert("INSERT INTO Artikel (Text, Artikelgruppe, ArtikelArt, MwStSatz, Preis, sort, sorty) VALUES ('" + artikel + "', " + gruppeId + ", 1, 20, 2, 0, 0)");
            Database.Db.Insert("INSERT INTO Zahlungsbedingungen (Name, artid) VALUES ('Bar', 1)");

            string rechte = Settings.Default.Rechte, sa = Settings.Default.Sa;
            Settings.Default.Rechte = "111111111111111111111111111111111111111111111100000";
            Settings.Default.Sa = clerk.ToString();
            // The first login of the day shows the change money in the till; the user confirms it.
            var bestaetigen = new Timer { Interval = 200 };
            bestaetigen.Tick += (s, e) => { foreach (Kassa_Anfang f in Application.OpenForms.OfType<Kassa_Anfang>().ToList()) ((Button)f.AcceptButton).PerformClick(); };
            bestaetigen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    var nav = new ToolNavigation();
                    nav.Show(main.dockPanel);
                    main.Show();
                    Application.DoEvents();
                    nav.PanelEvent(nav.Controls.OfType<OutlookBar>().Single().Controls.OfType<IconPanel>()
                        .SelectMany(p => p.Controls.Cast<Button>()).Single(b => ((PanelIcon)b.Tag).Caption == "Kassa"), EventArgs.Empty);
                    Application.DoEvents();
                    kassa = main.dockPanel.Documents.OfType<Kassa_system>().Single();

                    Klick(Feld<TableLayoutPanel>("tableLayoutPanel5").Controls.OfType<Button>().Single(b => b.Text == "Anna " + name));
                    TextBox passwort = Feld<TextBox>("textBox25");
                    passwort.Text = "4712";
                    Application.DoEvents();
                    Assert.False(Feld<Panel>("panel2").Enabled);
                    passwort.Text = "4711";
                    Application.DoEvents();

                    Klick(Knopf("panel2", gruppe));
                    Klick(Knopf("tableLayoutPanel1", artikel));
                    TextBox menge = Feld<TextBox>("txtmenge");
                    menge.Focus();
                    Application.DoEvents();
                    menge.Text = "3";
                    Eingabetaste();
                    Klick(Feld<Button>("button3"));
                    Feld<TextBox>("txtpreis").Text = "2,50";
                    Eingabetaste();
                    Assert.Equal("7,50 €", Feld<TextBox>("txtbrutt").Text);

                    Klick(Feld<Button>("button15"));
                    DateTime bezahlt = DateTime.Now;
                    Feld<TextBox>("txtgegeben").Text = "10";
                    Klick(Feld<Button>("button30"));

                    DataRow beleg = Assert.Single(DBAccess.RechnungenSelectOverview(" where Rechnungen.Benutzer = " + bediener).Select());
                    string nummer = Convert.ToString(beleg["Nummer"]);
                    Assert.StartsWith("K", nummer);
                    Assert.Equal(till, Convert.ToInt64(beleg["kassa"]));
                    Assert.Equal(5, Convert.ToInt32(beleg["StatusId"]));
                    Assert.Equal(7.5, Convert.ToDouble(beleg["Bezahlt"]), 2);
                    // The receipt is signed by the signing service and printed with its code, which FinanzOnline accepts.
                    string code = Convert.ToString(Database.Db.Scalar("SELECT Aufbereitet FROM Bezahlt WHERE RechnungId = " + beleg["Id"]));
                    Assert.StartsWith("_R1-AT1_", code);
                    Assert.Equal("OK", new Finanzonline().Belegpr(code, till.ToString(), "Beleg"));
                    string bon = Gedruckt("Beleg-Nr: " + nummer, bezahlt);
                    Assert.Contains("Summe EUR 7,50", bon);
                    Assert.Contains(code.Substring(0, 40), bon.Replace("\n", ""));
                    DataRow position = Assert.Single(DBAccess.RechnungenDetailsSelectByRechnungenId((long)beleg["Id"], 1).Select());
                    Assert.Equal(artikel, position["Text"]);
                    Assert.Equal(3.0, Convert.ToDouble(position["Menge"]), 2);

                    Klick(Feld<Button>("button12"));
                    Assert.Contains(Feld<DataGridView>("dataGridView3").Rows.Cast<DataGridViewRow>(),
                        r => Convert.ToString(r.Cells[0].Value) == "Beleg " + nummer + " Bar" && Convert.ToDouble(r.Cells[1].Value) == 7.5);
                }
            }
            finally
            {
                bestaetigen.Dispose();
                Settings.Default.Rechte = rechte;
                Settings.Default.Sa = sa;
                Settings.Default.Save();
            }
        }
    }
}
