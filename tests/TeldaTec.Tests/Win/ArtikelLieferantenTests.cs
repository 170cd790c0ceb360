using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>The article and supplier master as the till's "Artikel erfassen"/"Lieferant" and the lists open them.</summary>
    [Collection("Database")]
    public class ArtikelLieferantenTests
    {
        static T Feld<T>(object fenster, Type typ, string name)
        {
            return (T)typ.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fenster);
        }

        static DataGridView Liste(Liste liste)
        {
            return Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
        }

        [Fact]
        public void A_new_article_is_saved_found_in_the_list_and_its_price_changed()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string text = Database.Db.Unique("Schraube");
                FormContainer erfassen = new FormContainer(0, "", "", 0, 0);
                erfassen.Show();
                Application.DoEvents();
                Artikel neu = erfassen.Controls.OfType<Artikel>().Single();
                DataGridViewRow zeile = Feld<DataGridView>(neu, typeof(Artikel), "gridDaten").Rows[0];
                zeile.Cells["ArtikelId"].Value = "A-100";
                zeile.Cells["Text"].Value = text;
                zeile.Cells["Preis"].Value = 10f;
                zeile.Cells["MwStSatz"].Value = 20f;
                Feld<Button>(neu, typeof(OkDialog), "cmdOK").PerformClick();
                Application.DoEvents();
                Assert.Equal(DialogResult.OK, erfassen.DialogResult);

                Artikelliste liste = new Artikelliste(1);
                liste.Show(main.dockPanel);
                liste.SucheText = text;
                liste.SucheStart();
                DataRow gefunden = ((DataRowView)Assert.Single(Liste(liste).Rows.Cast<DataGridViewRow>()).DataBoundItem).Row;
                Assert.Equal("A-100", gefunden["arti"]);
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
                FormContainer lieferant = new FormContainer(1, "", "", 0, 0);
                lieferant.Show();
                Application.DoEvents();
                FormLieferantt seite = lieferant.Controls.OfType<FormLieferantt>().Single();
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtVorname").Text = "Hans";
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtName").Text = name;
                Feld<TextBox>(seite, typeof(FormLieferantt), "txtOrt").Text = "Graz";
                Feld<Button>(seite, typeof(FormLieferantt), "button3").PerformClick();
                Assert.Equal(DialogResult.OK, lieferant.DialogResult);

                Lieferantenliste liste = new Lieferantenliste(0);
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataRow neu = Liste(liste).Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row)
                    .Single(r => (long)r["Id"] == lieferant.lieferantid);
                Assert.Equal("Hans " + name, neu["Name1"]);
                Assert.Equal("Graz", neu["Ort"]);
                Assert.Equal(Database.Db.Scalar("SELECT MAX(KNr) FROM Lieferanten"), neu["KNr"]);
            }
        }
    }
}
