using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>The customer window as the customer list opens it, against the database stand-in.</summary>
    [Collection("Database")]
    public class KundeTests
    {
        static T Feld<T>(Kunde kunde, string name)
        {
            return (T)typeof(Kunde).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(kunde);
        }

        [Fact]
        public void A_new_customer_is_saved_by_the_window_and_opens_again()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde neu = new Kunde(0, 0);
                neu.Show(main.dockPanel);
                Application.DoEvents();
                string name = Database.Db.Unique("Kunde");
                // Typed in and left, as a user does: leaving a field writes it into the record.
                foreach (var eingabe in new[] { new[] { "txtName", name }, new[] { "txtOrt", "Wien" } })
                {
                    TextBox feld = Feld<TextBox>(neu, eingabe[0]);
                    feld.Focus();
                    feld.Text = eingabe[1];
                    Feld<TextBox>(neu, "txtStrasse").Focus();
                }
                Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();
                Application.DoEvents();

                long id = (long)DBAccess.KundeSelectSuchezu(name).Rows[0]["Id"];
                Kunde wieder = new Kunde(id, 0);
                wieder.Show(main.dockPanel);
                Application.DoEvents();
                Assert.Equal(name, Feld<TextBox>(wieder, "txtName").Text);
                Assert.Equal("Wien", Feld<TextBox>(wieder, "txtOrt").Text);
            }
        }

        [Fact]
        public void A_contact_of_a_new_customer_is_saved_under_the_stored_customer()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Kunde neu = new Kunde(-1, 0);
                neu.Show(main.dockPanel);
                Application.DoEvents();
                string name = Database.Db.Unique("Kontakt");
                System.Data.DataTable kontakte = (System.Data.DataTable)Feld<DataGridView>(neu, "AnsprechpartnerGrid").DataSource;
                System.Data.DataRow kontakt = kontakte.NewRow();
                kontakt["Name"] = name;
                kontakte.Rows.Add(kontakt);
                Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();

                long kunde = (long)Feld<System.Data.DataTable>(neu, "kunden").Rows[0]["Id"];
                Assert.True(kunde > 0);
                Assert.Equal(kunde, System.Convert.ToInt64(Database.Db.Scalar("SELECT KundenId FROM Ansprechpartner WHERE Name = '" + name + "'")));
            }
        }
    }
}
