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
    /// <summary>A credit note made from an invoice, edited and saved in its window and opened again from the list.</summary>
    [Collection("Database")]
    public class GutschriftTests
    {
        static T Feld<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static Gutschrift AusListe(Main main, long id)
        {
            GutschriftListe liste = new GutschriftListe(0);
            liste.Show(main.dockPanel);
            Application.DoEvents();
            DataGridView grid = (DataGridView)typeof(Liste).GetField("gridDaten", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(liste);
            int zeile = grid.Rows.Cast<DataGridViewRow>().First(z => Equals(((DataRowView)z.DataBoundItem)["Id"], id)).Index;
            typeof(Liste).GetMethod("gridDaten_CellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(liste, new object[] { grid,
                new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            Application.DoEvents();
            return main.dockPanel.Documents.OfType<Gutschrift>().Last();
        }

        [Fact]
        public void A_credit_note_made_from_an_invoice_is_saved_in_its_window_and_opens_again_from_the_list()
        {
            string name = Database.Db.Unique("Huber");
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + name + "', 'Linz', 0, 0)");
            long rechnung = Database.Db.Insert("INSERT INTO Rechnungen (KundenId, Name1, Ort, Nummer, RNummer, Datum, StatusId, Firmenkunde, LFirmenkunde, Bank, Bar, geprüft, DDatum, ZDatum, Nettore, MonatsRechnung, kassa, Provision, SachbearbeiterId, ZahlungsbedingungId, LieferbedingungId, AnsprechpartnerId, LastUpdate) VALUES ("
                + kunde + ", '" + name + "', 'Linz', 1, '1', GETDATE(), 1, 0, 0, 0, 0, 0, '19000101', '19000101', 0, 0, 0, 0, 0, 0, 0, 0, 1)");
            Database.Db.Insert("INSERT INTO RechnungenDetails (RechnungId, Position, Text, Menge, Einkaufspreis, Preis, Rabatt, MwStSatz, Summe, LastUpdate) VALUES ("
                + rechnung + ", 1, 'Wartung', 1, 0, 80, 0, 20, 80, 1)");
            long nummer = DBAccess.GutschriftSelectMaxNr(DateTime.Now) + 1;
            // As the invoice window's "Gutschrift" button makes it from the chosen positions.
            long id = DBAccess.RechnungenUmwandlungGById(rechnung, 0, "");
            foreach (DataRow zeile in DBAccess.RechnungenSelectByIdU(rechnung).Rows)
                DBAccess.RechnungenUmwandlungByDetailsG((long)zeile["Id"], id, rechnung);

            using (Main main = new Main(0))
            {
                main.Show();
                Gutschrift gutschrift = AusListe(main, id);
                Assert.Equal(name, Feld<TextBox>(gutschrift, "txtName").Text);
                Assert.Equal(Utils.CreateGNummer(nummer, DateTime.Now), Feld<TextBox>(gutschrift, "txtNummerAn").Text);
                DataTable positionen = Feld<GridArtikel>(gutschrift, "gridDetails").details;
                Assert.Equal("Wartung", positionen.Rows[0]["Text"]);
                positionen.Rows[0]["Text"] = "Wartung storniert";
                TextBox ort = Feld<TextBox>(gutschrift, "txtOrt");
                ort.Focus();
                ort.Text = "Wels";
                // The window saves on every tab switch.
                Feld<TabControl>(gutschrift, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                gutschrift.Close();

                Gutschrift wieder = AusListe(main, id);
                Assert.Equal("Wels", Feld<TextBox>(wieder, "txtOrt").Text);
                Assert.Equal("Wartung storniert", Feld<GridArtikel>(wieder, "gridDetails").details.Rows[0]["Text"]);
                Assert.Equal(rechnung, Convert.ToInt64(DBAccess.GutschriftSelectById(id).Rows[0]["RechnungId"]));
            }
        }
    }
}
