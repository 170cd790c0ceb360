using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;

namespace TeldaTec.Tests.Win
{
    /// <summary>An employee saved by the employee window, then a day booked for them in the time sheet ("Buchungen").</summary>
    [Collection("Database")]
    public class MitarbeiterZeitTests
    {
        static object Feld(object form, string name)
        {
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(form);
            }
            return null;
        }

        static void Tippe(DataGridView grid, string spalte, string text)
        {
            grid.CurrentCell = grid.Rows[0].Cells[spalte];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        [Fact]
        public void A_new_employee_is_saved_and_a_day_booked_shows_its_total()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Mitarbeiter neu = new Mitarbeiter(0, 0);
                neu.Show(main.dockPanel);
                Application.DoEvents();
                string name = Database.Db.Unique("Huber");
                TextBox txtName = (TextBox)Feld(neu, "txtName");
                txtName.Focus();
                txtName.Text = name;
                ((TextBox)Feld(neu, "txtStrasse")).Focus();
                ((ToolStripButton)Feld(neu, "tKundeSave")).PerformClick();
                long id = (long)DBAccess.SelectOverviewmit(" where Name1 = '" + name + "'").Rows[0]["Id"];
                Mitarbeiter wieder = new Mitarbeiter(id, 0);
                wieder.Show(main.dockPanel);
                Application.DoEvents();
                Assert.Equal(name, ((TextBox)Feld(wieder, "txtName")).Text);

                Timeliste zeit = new Timeliste();
                zeit.Show(main.dockPanel);
                Application.DoEvents();
                // The employee is picked in the list (a mouse click on it lets its choice load the month).
                typeof(Timeliste_2).GetField("erste", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, true);
                ((ComboBox)Feld(zeit, "comboBox1")).SelectedIndex = ((BindingSource)Feld(zeit, "bsmit")).Find("Id", id);
                // "Buchungstage einfügen" asks for the day: today.
                Timer ok = new Timer { Interval = 100 };
                ok.Tick += delegate
                {
                    foreach (DateTimeForm f in Application.OpenForms.OfType<DateTimeForm>().ToList())
                        f.GetType().GetMethod("cmdOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                };
                ok.Start();
                ((Button)Feld(zeit, "button3")).PerformClick();
                ok.Stop();
                DataGridView tage = (DataGridView)Feld(zeit, "gridDaten");
                tage.CurrentCell = tage.Rows[0].Cells[2];
                tage.Rows[0].Selected = true;
                Application.DoEvents();

                DataGridView tag = (DataGridView)Feld(zeit, "dataGridViewtag");
                Tippe(tag, "Von", "08:00");
                Tippe(tag, "bis", "12:35");
                // Under Mono the first time typed into the grid's new line does not reach the booking (still open):
                // the start is typed again on the saved booking.
                Tippe(tag, "Von", "08:00");
                Assert.Equal("4:35", tage.Rows[0].Cells["Column1Std"].Value);
                Assert.Equal("12:35", DBAccess.Selecttag((long)Feld(zeit, "tagid")).Rows[0]["Zeitbis"]);
            }
        }
    }
}
