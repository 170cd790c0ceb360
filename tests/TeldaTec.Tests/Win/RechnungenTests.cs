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
    /// <summary>The invoice window as the invoice list and the customer list open it, against the database stand-in.</summary>
    [Collection("Database")]
    public class RechnungenTests
    {
        static T Feld<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Aufruf(object form, string name, params object[] args)
        {
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        static void Doppelklick(object form, DataGridView grid, int zeile)
        {
            grid.Rows[zeile].Selected = true;
            Aufruf(form, "gridDaten_CellMouseDoubleClick", grid,
                new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            Application.DoEvents();
        }

        static int Zeile(DataGridView grid, long id)
        {
            return grid.Rows.Cast<DataGridViewRow>().First(z => !z.IsNewRow && Equals(((DataRowView)z.DataBoundItem)["Id"], id)).Index;
        }

        [Fact]
        public void A_new_invoice_for_a_customer_is_saved_with_its_positions_and_opens_again_from_the_customer_list()
        {
            string name = Database.Db.Unique("Maier");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Graz', 0, 0)");
            // The customer list opened as picker: the user double clicks the customer.
            var waehlen = new Timer { Interval = 200 };
            waehlen.Tick += (s, e) =>
            {
                foreach (Kundenliste picker in Application.OpenForms.OfType<Kundenliste>().Where(f => f.Modal).ToList())
                {
                    DataGridView kunden = Feld<DataGridView>(picker, "gridDaten");
                    Doppelklick(picker, kunden, Zeile(kunden, kunde));
                }
            };
            waehlen.Start();
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    RechnungenListe liste = new RechnungenListe(false, 0, "");
                    liste.Show(main.dockPanel);
                    Application.DoEvents();
                    Feld<ToolStripButton>(liste, "toolStripButton2").PerformClick();
                    Application.DoEvents();
                    Rechnungen neu = main.dockPanel.Documents.OfType<Rechnungen>().Single();
                    // "Lieferanschrift wählen" picks the customer of the new invoice.
                    Aufruf(neu, "linkLabel1_LinkClicked_1", null, null);
                    Application.DoEvents();
                    Assert.Equal(name, Feld<TextBox>(neu, "txtName").Text);
                    // A position as the grid holds it: Mono's grid can't be typed into here.
                    DataTable positionen = Feld<GridArtikel>(neu, "gridDetails").details;
                    DataRow position = positionen.NewRow();
                    position["Position"] = 1;
                    position["Text"] = "Beratung";
                    position["Menge"] = 2;
                    position["Preis"] = 50;
                    position["MwStSatz"] = 20;
                    position["Summe"] = 100;
                    positionen.Rows.Add(position);
                    Feld<ToolStripButton>(neu, "tMainSave").PerformClick();
                    Application.DoEvents();

                    DataRow rechnung = DBAccess.RechnungenSelectOverview(" where Rechnungen.KundenId = " + kunde).Rows.Cast<DataRow>().Single();
                    Assert.NotEqual("", rechnung["Nummer"].ToString());
                    Assert.Equal("Rechnung " + rechnung["Nummer"], neu.TabText);
                    Assert.Equal(100, Convert.ToDouble(rechnung["SummeNetto"]), 3);
                    Assert.Equal(120, Convert.ToDouble(rechnung["SummeBrutto"]), 3);

                    Kundenliste kundenliste = new Kundenliste(0);
                    kundenliste.Show(main.dockPanel);
                    Application.DoEvents();
                    DataGridView kundenGrid = Feld<DataGridView>(kundenliste, "gridDaten");
                    kundenGrid.CurrentCell = kundenGrid[kundenGrid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index, Zeile(kundenGrid, kunde)];
                    Application.DoEvents();
                    GridDetailsKunde belege = Feld<GridDetailsKunde>(kundenliste, "gridDetails");
                    Doppelklick(belege, Feld<DataGridView>(belege, "gridDaten"), 0);

                    Rechnungen wieder = main.dockPanel.Documents.OfType<Rechnungen>().Last();
                    Assert.NotSame(neu, wieder);
                    Assert.Equal(name, Feld<TextBox>(wieder, "txtName").Text);
                    DataGridView wiederPositionen = Feld<DataGridView>(Feld<GridArtikel>(wieder, "gridDetails"), "gridDaten");
                    Assert.Equal("Beratung", wiederPositionen["colText", 0].Value);
                    Assert.Equal(120, Convert.ToDouble(wiederPositionen["colSummeBrutto", 0].Value), 3);
                }
            }
            finally
            {
                waehlen.Stop();
            }
        }
    }
}
