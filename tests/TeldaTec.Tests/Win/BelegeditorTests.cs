using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>The offer, order and delivery note windows (Belegeditor), against the database stand-in.</summary>
    [Collection("Database")]
    public class BelegeditorTests
    {
        static T Feld<T>(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(form);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Types a value into the document's cell as a user does, and saves.</summary>
        static void Eingeben(Belegeditor beleg, string spalte, string wert)
        {
            DataGridView grid = Feld<DataGridView>(beleg, "gridDaten");
            grid.CurrentCell = grid[spalte, 0];
            grid.BeginEdit(true);
            grid.EditingControl.Text = wert;
            grid.EndEdit();
            Feld<ToolStripButton>(beleg, "tMainSave").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void An_invoice_turned_into_an_offer_is_numbered_when_saved_and_opens_again_from_the_offer_list()
        {
            string name = Database.Db.Unique("Maier");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (Nummer, RNummer, Datum, ZDatum, StatusId, Name1, Ort, geprüft, Firmenkunde, "
                + "LFirmenkunde, MonatsRechnung, Bank, Bar, Nettore) VALUES (1, 'R-1', GETDATE(), GETDATE(), 1, '" + name + "', 'Graz', 0, 0, 0, 0, 0, 0, 0)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Preis, Summe, MwStSatz) VALUES ("
                + rechnung + ", 1, 'Beratung', 2, 50, 100, 20)");
            // Closing the invoice asks whether to save it (Mono's bindings write the unchanged fields back): "No".
            var nein = new Timer { Interval = 200 };
            nein.Tick += (s, e) =>
            {
                foreach (Form frage in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Text == "Speichern?").ToList())
                    frage.Controls.OfType<Button>().First(b => b.Text == "No" || b.Text == "Nein").PerformClick();
            };
            nein.Start();
            using (Main main = new Main(0))
            {
                main.Show();
                Rechnungen re = new Rechnungen(rechnung, 0);
                re.Show(main.dockPanel);
                Application.DoEvents();
                // Tab "Rechnung weiterverarbeiten": all positions are picked; "Angebot" makes the offer.
                Feld<TabControl>(re, "tabControl1").SelectedTab = Feld<TabPage>(re, "tabPage7");
                Application.DoEvents();
                Feld<ToolStripButton>(re, "toolStripButton3").PerformClick();
                Application.DoEvents();
                Angebot angebot = main.dockPanel.Documents.OfType<Angebot>().Single();
                Eingeben(angebot, "Ort", "Wien");

                DataRow row = DBAccess.AngeboteSelectOverview(" where Angebote.Name1 = '" + name + "'").Rows.Cast<DataRow>().Single();
                long nummer = DBAccess.AngeboteSelectMaxNr(DateTime.Now);
                Assert.Equal(Utils.CreateANummer(nummer, DateTime.Now.Date), row["Nummer"]);
                Assert.Equal("Angebot " + row["Nummer"], angebot.TabText);
                Assert.Equal(100, Convert.ToDouble(row["SummeNetto"]), 3);

                Angebotsliste liste = new Angebotsliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
                int zeile = grid.Rows.Cast<DataGridViewRow>().First(z => Equals(((DataRowView)z.DataBoundItem)["Id"], row["Id"])).Index;
                typeof(Liste).GetMethod("gridDaten_CellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(liste,
                    new object[] { grid, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                Application.DoEvents();
                Angebot wieder = main.dockPanel.Documents.OfType<Angebot>().Last();
                Assert.NotSame(angebot, wieder);
                Assert.Equal("Wien", Feld<DataGridView>(wieder, "gridDaten")["Ort", 0].Value);
                Assert.Equal(angebot.TabText, wieder.TabText);
            }
            nein.Stop();
        }

        [Fact]
        public void A_new_order_gets_the_next_number_and_keeps_it_when_saved_again()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                long vorher = DBAccess.AuftraegeSelectMaxNr(DateTime.Now);
                Auftrag auftrag = new Auftrag(0, 0, 0);
                auftrag.Show(main.dockPanel);
                Application.DoEvents();
                Eingeben(auftrag, "Name1", "Huber");
                Eingeben(auftrag, "Ort", "Linz");

                Assert.Equal(vorher + 1, DBAccess.AuftraegeSelectMaxNr(DateTime.Now));
                DataRow row = DBAccess.AuftraegeSelectById(Convert.ToInt64(auftrag.ToolTipText)).Rows[0];
                Assert.Equal(Utils.CreateAuNummer(vorher + 1, DateTime.Now.Date), row["AuNummer"]);
                Assert.Equal("Linz", row["Ort"]);
            }
        }
    }
}
