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
    /// <summary>Employees made and deleted through the employee list, and days booked for them in the time sheet ("Buchungen").</summary>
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

        /// <summary>Closes each message box with OK once it is up and counts them.</summary>
        static Timer Meldungen(int[] anzahl)
        {
            Timer warten = new Timer { Interval = 50 };
            warten.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    anzahl[0]++;
                    f.DialogResult = f.Text == "Löschen?" ? DialogResult.Yes : DialogResult.OK;
                }
            };
            warten.Start();
            return warten;
        }

        static DataRow[] Zeilen(Mitarbeiterliste liste)
        {
            return ((DataGridView)Feld(liste, "gridDaten")).Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row).ToArray();
        }

        [Fact]
        public void The_employee_list_makes_a_new_employee_with_the_next_number_and_deletes_it()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Mitarbeiterliste liste = new Mitarbeiterliste();
                liste.Show(main.dockPanel);
                Application.DoEvents();
                long nr = DBAccess.MitarbeiterSelectMaxNr() + 1;
                ((ToolStripButton)Feld(liste, "tMenueNeu")).PerformClick();
                Mitarbeiter neu = main.dockPanel.Contents.OfType<Mitarbeiter>().Single();
                Application.DoEvents();
                Assert.Equal(nr.ToString(), ((TextBox)Feld(neu, "txtKNr")).Text);
                string name = Database.Db.Unique("Huber");
                TextBox txtName = (TextBox)Feld(neu, "txtName");
                txtName.Focus();
                txtName.Text = name;
                ((ToolStripButton)Feld(neu, "tKundeSave")).PerformClick();
                // Saved, the window closes without asking, and the list shows the employee.
                ((ToolStripButton)Feld(neu, "tKundeClose")).PerformClick();
                Application.DoEvents();
                Assert.True(neu.IsDisposed);
                DataRow zeile = Assert.Single(Zeilen(liste), r => (string)r["Name1"] == name);

                DataGridView grid = (DataGridView)Feld(liste, "gridDaten");
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => ((DataRowView)z.DataBoundItem).Row == zeile).Cells[0];
                using (Meldungen(new int[1]))
                {
                    ((ToolStripButton)Feld(liste, "tMenueLoeschen")).PerformClick();
                    Application.DoEvents();
                }
                Assert.DoesNotContain(Zeilen(liste), r => (string)r["Name1"] == name);
            }
        }

        /// <summary>The time sheet of a new employee, shown with the employee picked in the list (as a mouse click on it does).</summary>
        static Timeliste Zeitliste(Main main)
        {
            string name = Database.Db.Unique("Huber");
            long id = Database.Db.Insert("INSERT INTO Mitarbeiter (Name1, KNr) VALUES ('" + name + "', 1)");
            Timeliste zeit = new Timeliste();
            zeit.Show(main.dockPanel);
            Application.DoEvents();
            typeof(Timeliste_2).GetField("erste", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, true);
            ((ComboBox)Feld(zeit, "comboBox1")).SelectedIndex = ((BindingSource)Feld(zeit, "bsmit")).Find("Id", id);
            return zeit;
        }

        [Fact]
        public void A_time_that_cant_be_read_is_reported_once_per_check_not_after_every_OK()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Timeliste zeit = Zeitliste(main);
                // No day is shown yet, so the typed time has no date to be read with.
                int[] anzahl = new int[1];
                using (Meldungen(anzahl))
                    Tippe((DataGridView)Feld(zeit, "dataGridViewtag"), "Von", "08:00");
                Assert.InRange(anzahl[0], 1, 4);
            }
        }

        [Fact]
        public void A_day_booked_in_the_first_line_of_the_time_sheet_shows_its_total()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Timeliste zeit = Zeitliste(main);
                DataGridView tag = (DataGridView)Feld(zeit, "dataGridViewtag");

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

                Tippe(tag, "Von", "08:00");
                Tippe(tag, "bis", "12:35");
                Assert.Equal("4:35", tage.Rows[0].Cells["Column1Std"].Value);
                DataRow buchung = Assert.Single(DBAccess.Selecttag((long)Feld(zeit, "tagid")).Select());
                Assert.Equal("08:00", buchung["Zeitvon"]);
                Assert.Equal("12:35", buchung["Zeitbis"]);
            }
        }
    }
}
