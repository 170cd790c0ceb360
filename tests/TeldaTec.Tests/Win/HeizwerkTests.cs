using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>Heat billing: a member's meter entered in the Mitglied dialog and billed by "Wärmerechnung".</summary>
    [Collection("Database")]
    public class HeizwerkTests
    {
        static T Feld<T>(object form, Type typ, string name)
        {
            return (T)typ.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void A_meter_entered_for_a_member_is_billed_from_its_new_reading()
        {
            long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1, Ort, Firmenkunde, Nettorechnung) VALUES ('" + Database.Db.Unique("Wärme") + "', 'Zwettl', 0, 0)");
            string zaehler = Database.Db.Unique("Z");
            bool gerechnet = false;
            var eingabe = new Timer { Interval = 100 };
            eingabe.Tick += (s, e) =>
            {
                Form frage = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Wärmerechnung" && f.Visible);
                if (frage != null)
                {
                    TextBox text = frage.Controls.OfType<TextBox>().Single();
                    text.Text = text.Text == "100" ? "150" : "80";
                    ((Button)frage.AcceptButton).PerformClick();
                    return;
                }
                Mitglied dialog = Application.OpenForms.OfType<Mitglied>().FirstOrDefault();
                if (dialog == null || gerechnet) return;
                gerechnet = true;
                DataGridView zahler = Feld<DataGridView>(dialog, typeof(Mitglied), "gridZahler");
                DataTable tabelle = (DataTable)zahler.DataSource;
                DataRow neu = tabelle.NewRow();
                neu["Zahlernummer"] = zaehler;
                neu["endemw"] = 100f;
                tabelle.Rows.Add(neu);
                zahler.CurrentCell = zahler.Rows[0].Cells["Zahlernummer"];
                // After this tick, so that the timer answers the questions the button asks.
                dialog.BeginInvoke(new Action(() =>
                {
                    Feld<ToolStripButton>(dialog, typeof(Mitglied), "tZahlerRechnung").PerformClick();
                    Feld<Button>(dialog, typeof(OkDialog), "cmdOK").PerformClick();
                }));
            };
            eingabe.Start();
            using (Genossenschaft liste = new Genossenschaft())
            {
                liste.Show();
                Application.DoEvents();
                DataGridView mitglieder = Feld<DataGridView>(liste, typeof(Liste), "gridDaten");
                int zeile = mitglieder.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["Id"].Value, kunde)).Index;
                typeof(Liste).GetMethod("gridDaten_CellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(liste,
                    new object[] { mitglieder, new DataGridViewCellMouseEventArgs(0, zeile, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
            }
            eingabe.Stop();
            Assert.Equal(150f, Convert.ToSingle(Database.Db.Scalar("SELECT endemw FROM Zahler WHERE Zahlernummer = '" + zaehler + "' AND Anfangmw = 100")));
            Assert.Equal(4800f, Convert.ToSingle(Database.Db.Scalar("SELECT r.Rechnungsbetrag FROM Rechnungen r JOIN RechnungenDetails d ON d.RechnungId = r.Id WHERE r.KundenId = " + kunde + " AND d.Menge = 50")));
        }
    }
}
