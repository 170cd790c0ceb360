/*
 * Drives the treatment, cattle master and vaccination windows of the large-animal practice against
 * the database. Betrieb writes a farm customer, its cow with ear tag "AT" + lfbis + "6789" and two
 * medicines whose texts end in lfbis, so each test finds only its own rows. The treatment test
 * answers the chain of modal dialogs from a WinForms Timer, which keeps ticking while each
 * dialog's message loop runs, and a counter tracks which animal and medicine come next. The other
 * two tests write their data directly, open the window and check its grids, a stored insemination
 * and a vaccination reminder.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using TeldaTec.Win.Tierarzt;
using Properties = TeldaTec.Win.Properties;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The large-animal practice: treatments (Weldator), the cattle master (RinderStamm) and vaccinations due (Impf).</summary>
    [Collection("Database")]
    public class BehandlungTests
    {
        /// <summary>A farm with the number lfbis, its cow Berta and the medicines Penicillin and Eutersalbe.</summary>
        static long Betrieb(int lfbis, string hof)
        {
            // The farm is a company customer whose customer number is lfbis, the number the
            // treatment and cattle windows look the farm up by.
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Kundennummer, Name1, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('" + lfbis + "', '" + hof + "', 1, 0, 0, 0, 0)");
            Database.Db.Insert("INSERT INTO TierStamm (KundenId, Ohrmarkennummer, kurz, Name) VALUES (" + kunde + ", 'AT" + lfbis + "6789', '6789', 'Berta')");
            // As the article editor saves a new article.
            foreach (string medikament in new[] { "Penicillin", "Eutersalbe" })
                Database.Db.Scalar("EXEC ArtikelInsert @ArtikelId = '" + lfbis + medikament + "', @Text = '" + medikament + " " + lfbis + "', @Artikelgruppe = 1, @Preis = 10, @MwStSatz = 13");
            return kunde;
        }

        [Fact]
        public void A_treatment_of_two_positions_for_an_ear_tag_becomes_the_farm_s_delivery_note_of_the_month()
        {
            // A six-digit farm number from 100000 to 999999, so repeated runs use different farms.
            int lfbis = new Random().Next(100000, 999999);
            long kunde = Betrieb(lfbis, Database.Db.Unique("Hof"));
            string[] medikamente = { "Penicillin " + lfbis, "Eutersalbe " + lfbis };
            int tiere = 0;
            // The modal dialogs block the calls below, so this timer answers them every 100 ms
            // from inside their message loops.
            var antworten = new Timer { Interval = 100 };
            antworten.Tick += (s, e) =>
            {
                // The open modal forms are copied first, because answering one closes it and
                // changes Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (f is Kundenliste)
                    {
                        Properties.Settings.Default.kundenid = kunde.ToString();
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f is Ohrmarken_eingabe eingabe && Feld<DataTable>(eingabe, "rinder") != null)
                    {
                        // tiere++ < 2 gives the ear tag "6789" to the first two prompts and an
                        // empty string from the third on.
                        eingabe.Ohr = tiere++ < 2 ? "6789" : "";
                        Aufruf(eingabe, "textBox1_KeyDown", eingabe, new KeyEventArgs(Keys.Return));
                    }
                    else if (f is Artikel_suchen suche)
                    {
                        DataGridView liste = Feld<DataGridView>(suche, "gridArtikelSuchen");
                        // medikamente[tiere - 1] picks Penicillin after the first ear tag and
                        // Eutersalbe after the second.
                        DataGridViewRow zeile = liste.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem != null
                            && (string)((DataRowView)r.DataBoundItem).Row["Text"] == medikamente[tiere - 1]);
                        // The search list may not be filled yet; the form is tried again on the
                        // next tick.
                        if (zeile == null) continue;
                        liste.ClearSelection();
                        zeile.Selected = true;
                        Aufruf(suche, "gridArtikelSuchen_KeyDown", liste, new KeyEventArgs(Keys.Return));
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                        f.DialogResult = DialogResult.Yes;
                    else if (f.Text == "Monatslieferscheine")
                        f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            };
            antworten.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    Weldator fenster = new Weldator(-1, 0);
                    fenster.Show(main.dockPanel);
                    Feld<ToolStripTextBox>(fenster, "tMenueDiagnose").Text = "Mastitis";
                    Feld<ToolStrip>(fenster, "tMenue").Items["tMenueNeu"].PerformClick();
                    DataTable liste = (DataTable)Feld<DataGridView>(fenster, "gridDaten").DataSource;
                    // Sorted by text, "Eutersalbe …" comes before "Penicillin …", hence the order
                    // 1, 0; the rows must carry the farm, full ear tag, animal name and diagnosis.
                    Assert.Equal(new[] { medikamente[1], medikamente[0] }, liste.Rows.Cast<DataRow>()
                        .Where(r => (string)r["Kundennummer"] == lfbis.ToString() && (string)r["Ohr"] == "AT" + lfbis + "6789"
                            && (string)r["Tiername"] == "Berta" && (string)r["Diagnose"] == "Mastitis")
                        .Select(r => (string)r["Text"]).OrderBy(t => t));
                    // tMenueMonat books the treatments as the farm's monthly delivery note,
                    // confirmed through the Monatslieferscheine dialog.
                    Feld<ToolStrip>(fenster, "tMenue").Items["tMenueMonat"].PerformClick();
                }
            }
            finally
            {
                // Stopped in finally so the timer never answers forms opened by later tests.
                antworten.Stop();
            }
            // Both positions reach the farm's delivery note, each text ending in the ear tag and
            // animal name in brackets.
            Assert.Equal(2, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM LieferscheineDetails d JOIN Lieferscheine l ON l.Id = d.LieferscheinId WHERE l.KundenId = "
                + kunde + " AND d.Text LIKE '% (AT" + lfbis + "6789 Berta)'")));
        }

        [Fact]
        public void The_cattle_master_shows_an_animal_s_treatments_and_stores_its_inseminations()
        {
            int lfbis = new Random().Next(100000, 999999);
            long kunde = Betrieb(lfbis, Database.Db.Unique("Hof"));
            // The treatment record for the farm is written directly, then one detail with the
            // diagnosis Lahm for the cow's ear tag.
            long behandlung = DBAccess.BehandlungInsert(lfbis, 1, "", "", 0);
            long artikel = Convert.ToInt64(Database.Db.Scalar("SELECT Id FROM Artikel WHERE ArtikelId = '" + lfbis + "Eutersalbe'"));
            DBAccess.BehandlungUmwandlungByDetailseinzel(artikel, behandlung, "1", "Lahm", "", "", "", "", true, "", "", "AT" + lfbis + "6789", "Berta", "", "");
            using (Main main = new Main(0))
            {
                main.Show();
                RinderStamm fenster = new RinderStamm();
                fenster.Show(main.dockPanel);
                ToolStripTextBox betrieb = Feld<ToolStripTextBox>(fenster, "tMenueBetrieb");
                betrieb.Text = lfbis.ToString();
                // Enter in the farm box loads the farm's animals and the treatments of the
                // selected animal.
                Aufruf(fenster, "tMenueBetrieb_KeyDown", betrieb, new KeyEventArgs(Keys.Return));
                Application.DoEvents();
                Assert.Equal("Berta", ((DataTable)Feld<DataGridView>(fenster, "gridRinder").DataSource).Rows.Cast<DataRow>().Single()["Name"]);
                Assert.Equal("Lahm", ((DataTable)Feld<DataGridView>(fenster, "gridBehandlungen").DataSource).Rows.Cast<DataRow>().Single()["Diagnose"]);
                DataTable besamungen = (DataTable)Feld<DataGridView>(fenster, "gridBesamungen").DataSource;
                DataRow besamung = besamungen.NewRow();
                besamung["Datum"] = new DateTime(2026, 3, 1);
                besamung["BesamerId"] = 1L;
                besamung["Stier"] = "Romeo";
                besamungen.Rows.Add(besamung);
                // Saving stores the new insemination row with the staff member with Id 1.
                Feld<ToolStripButton>(fenster, "tMenueSpeichern").PerformClick();
                DataGridViewRow gezeigt = Feld<DataGridView>(fenster, "gridBesamungen").Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["colStier"].Value == "Romeo");
                // The grid shows the name of staff member 1 in place of the stored BesamerId.
                Assert.Equal(Database.Db.Scalar("SELECT Name FROM Sachbearbeiter WHERE Id = 1"), gezeigt.Cells["colBesamer"].FormattedValue);
            }
            // The stored insemination is read back by the ear tag and must name the bull Romeo.
            Assert.Equal("Romeo", DBAccess.BesamungSelectById("AT" + lfbis + "6789").Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r["BesamerId"]) == 1)["Stier"]);
        }

        [Fact]
        public void An_animal_whose_vaccination_is_due_is_listed_and_its_reminder_names_it()
        {
            // The random customer number keeps this test's animals apart from those of other runs.
            long knr = new Random().Next(100000, 999999);
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, KNr, Firmenkunde, Nettorechnung, news, weihn, sms) VALUES ('" + Database.Db.Unique("Huber") + "', " + knr + ", 0, 0, 0, 0, 0)");
            Database.Db.Insert("INSERT INTO TierStamm (KundenId, Name, Impfung) VALUES (" + kunde + ", 'Bello', GETDATE())");
            // The second animal's vaccination is a year away, so it must not be listed as due.
            Database.Db.Insert("INSERT INTO TierStamm (KundenId, Name, Impfung) VALUES (" + kunde + ", 'Minka', DATEADD(year, 1, GETDATE()))");
            using (Main main = new Main(0))
            {
                main.Show();
                Impf fenster = new Impf(0);
                fenster.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView liste = Feld<DataGridView>(fenster, "gridDaten");
                // Single on the customer number proves only the animal with the vaccination due
                // today is listed.
                DataGridViewRow bello = liste.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt64(r.Cells["KNr"].Value) == knr);
                Assert.Equal("Bello", bello.Cells["Tiername"].Value);
                liste.CurrentCell = bello.Cells["Tiername"];
                // The reminder for the current row opens as a report window in the dock panel.
                Feld<ToolStripButton>(fenster, "tMenueErinnerung").PerformClick();
                var erinnerung = main.dockPanel.Contents.OfType<TeldaTec.Win.Fibu.Fibu_Report>().Single();
                // The report's text field names the animal of the current row.
                Assert.Equal("Bei Bello ist die nächste Impfung fällig.", Feld<C1.C1Report.C1Report>(erinnerung, "c1Report1").Fields["Field4"].Text);
            }
        }
    }
}
