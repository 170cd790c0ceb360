/*
 * Drives the employee list, the employee window, the time sheet (Timeliste), the time settings and
 * the leave and survey lists through their named controls and non-public handlers, with rows made
 * straight in the database. Tippe types into the first line of a grid and commits it. Zeitliste
 * and Mitarbeiter make an employee to work on. The local Aufruf calls a handler by name and runs
 * DoEvents afterwards, so the handler's follow-up work has finished. Modal questions are answered
 * through Frage.Jedesmal, or by a timer while the call that shows them is still running.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>
    /// Employees made and deleted through the employee list, days booked for them in the time sheet ("Buchungen"),
    /// and time recording on data: the time settings, an employee's model, devices and accounts, the time sheet's
    /// commands and the leave planner, through their windows.
    /// </summary>
    [Collection("Database")]
    public class MitarbeiterZeitTests
    {
        static void Tippe(DataGridView grid, string spalte, string text)
        {
            // Only the first line is typed into. BeginEdit(true) opens the editing control, whose
            // Text then takes the value as typed input would.
            grid.CurrentCell = grid.Rows[0].Cells[spalte];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // Marking the cell dirty tells the grid that it changed, so EndEdit pushes the
            // editor's text into the cell and the grid's value handling runs.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            // DoEvents lets the handlers that store the booking run before the caller checks the
            // database.
            Application.DoEvents();
        }

        static DataRow[] Zeilen(Mitarbeiterliste liste)
        {
            // Each shown row is mapped back to the DataRow it is bound to, so its columns can be
            // read by name.
            return Feld<DataGridView>(liste, "gridDaten").Rows.Cast<DataGridViewRow>().Select(z => ((DataRowView)z.DataBoundItem).Row).ToArray();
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
                // The next number is read before Neu, since the new window must offer the current
                // highest number plus one.
                long nr = DBAccess.MitarbeiterSelectMaxNr() + 1;
                Feld<ToolStripButton>(liste, "tMenueNeu").PerformClick();
                // Single: the window that Neu opened must be the only Mitarbeiter docked in this
                // fresh main window.
                Mitarbeiter neu = main.dockPanel.Contents.OfType<Mitarbeiter>().Single();
                Application.DoEvents();
                Assert.Equal(nr.ToString(), Feld<TextBox>(neu, "txtKNr").Text);
                string name = Database.Db.Unique("Huber");
                TextBox txtName = Feld<TextBox>(neu, "txtName");
                txtName.Focus();
                txtName.Text = name;
                // The code the window put in txtKundennummer is kept, to be compared with the
                // stored personalnr below.
                string kennung = Feld<TextBox>(neu, "txtKundennummer").Text;
                Feld<ToolStripButton>(neu, "tKundeSave").PerformClick();
                // Saved, the window closes without asking, and the list shows the employee.
                Feld<ToolStripButton>(neu, "tKundeClose").PerformClick();
                Application.DoEvents();
                // A disposed window shows that the close went through with no question left open.
                Assert.True(neu.IsDisposed);
                // Typed into the search box and Enter, it is found again.
                Feld<ToolStripTextBox>(liste, "tMenueSucheText").Text = name;
                // The KeyPress handler is declared on Suchliste, the list's base type. It is
                // looked up there because GetMethod doesn't return the private methods of a base
                // type.
                typeof(Suchliste).GetMethod("tMenueSucheText_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(liste, new object[] { null, new KeyPressEventArgs('\r') });
                DataRow zeile = Assert.Single(Zeilen(liste));
                Assert.Equal(name, zeile["Name1"]);
                // Its personnel number is the code the window gave it.
                Assert.Equal(kennung, zeile["personalnr"]);

                DataGridView grid = Feld<DataGridView>(liste, "gridDaten");
                // The employee's row is made current by matching the very DataRow found above.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => ((DataRowView)z.DataBoundItem).Row == zeile).Cells[0];
                // Every MessageBoxForm shown while the using block lasts is answered Yes, which
                // confirms the delete.
                using (Frage.Jedesmal("MessageBoxForm", f => f.DialogResult = DialogResult.Yes))
                {
                    Feld<ToolStripButton>(liste, "tMenueLoeschen").PerformClick();
                    Application.DoEvents();
                }
                // as string turns a DBNull name into null instead of throwing.
                Assert.DoesNotContain(Zeilen(liste), r => r["Name1"] as string == name);
            }
        }

        /// <summary>The time sheet of a new employee, shown with the employee picked in the list (as a mouse click on it does).</summary>
        static Timeliste Zeitliste(Main main)
        {
            string name = Database.Db.Unique("Huber");
            // The employee is inserted with only a name and a KNr, without a time model.
            long id = Database.Db.Insert("INSERT INTO Mitarbeiter (Name1, KNr) VALUES ('" + name + "', 1)");
            Timeliste zeit = new Timeliste();
            zeit.Show(main.dockPanel);
            Application.DoEvents();
            // The field erste is declared on Timeliste_2, which Timeliste must derive from for
            // SetValue to accept the call. It is set before the selection below.
            typeof(Timeliste_2).GetField("erste", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, true);
            // The combo box index is the employee's position in the bsmit binding source, found by
            // Id. Find gives -1 for a missing id, which would leave the combo box with no
            // selection.
            Feld<ComboBox>(zeit, "comboBox1").SelectedIndex = Feld<BindingSource>(zeit, "bsmit").Find("Id", id);
            return zeit;
        }

        [Fact]
        public void A_time_typed_before_the_month_has_a_day_is_booked_on_a_new_day_of_today_and_a_bad_one_reported_once()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Timeliste zeit = Zeitliste(main);
                DataGridView tag = Feld<DataGridView>(zeit, "dataGridViewtag");
                // A one-element array holds the count that the lambda raises for each message box,
                // and each box is answered with OK.
                int[] anzahl = new int[1];
                using (Frage.Jedesmal("MessageBoxForm", f => { anzahl[0]++; f.DialogResult = DialogResult.OK; }))
                {
                    // The month has no day yet: the first key makes today's day, which is shown, and the time is booked.
                    Tippe(tag, "Von", "08:00");
                    // A well-formed time must bring no message.
                    Assert.Equal(0, anzahl[0]);
                    // The one day's Id is used to find its booking and that booking's start time.
                    DataRow tage = Assert.Single(((DataTable)Feld<DataGridView>(zeit, "gridDaten").DataSource).Select());
                    Assert.Equal(DateTime.Today, tage["datum"]);
                    Assert.Equal("08:00", Assert.Single(DBAccess.Selecttag((long)tage["Id"]).Select())["Zeitvon"]);
                    // A time that can't be read is reported once per check, not after every OK.
                    Tippe(tag, "Von", "8:7x");
                }
                // The bad time must be reported at least once. A message repeated after every OK
                // would push the count past four.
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
                DataGridView tag = Feld<DataGridView>(zeit, "dataGridViewtag");

                // "Buchungstage einfügen" asks for the day: today.
                Timer ok = new Timer { Interval = 100 };
                ok.Tick += delegate
                {
                    // ToList copies the open forms, because OK closes the dialog and changes the
                    // collection.
                    foreach (DateTimeForm f in Application.OpenForms.OfType<DateTimeForm>().ToList())
                        f.GetType().GetMethod("cmdOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                };
                ok.Start();
                Feld<Button>(zeit, "button3").PerformClick();
                ok.Stop();
                DataGridView tage = Feld<DataGridView>(zeit, "gridDaten");
                // The new day is made current and selected, so the times typed next go to it.
                tage.CurrentCell = tage.Rows[0].Cells[2];
                tage.Rows[0].Selected = true;
                Application.DoEvents();

                Tippe(tag, "Von", "08:00");
                Tippe(tag, "bis", "12:35");
                // From 08:00 to 12:35 is 4 hours 35 minutes, which the day's total column shows as
                // 4:35.
                Assert.Equal("4:35", tage.Rows[0].Cells["Column1Std"].Value);
                Assert.Equal("Arbeitszeit", tag.Rows[0].Cells["colBezeichnung"].FormattedValue);
                // tagid is the window's id for the shown day, and exactly one booking must be
                // stored for it.
                DataRow buchung = Assert.Single(DBAccess.Selecttag(Feld<long>(zeit, "tagid")).Select());
                Assert.Equal("08:00", buchung["Zeitvon"]);
                Assert.Equal("12:35", buchung["Zeitbis"]);
            }
        }

        [Fact]
        public void After_Enter_in_bis_the_next_time_typed_goes_into_a_new_line()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                Timeliste zeit = Zeitliste(main);
                DataGridView tag = Feld<DataGridView>(zeit, "dataGridViewtag");
                Tippe(tag, "Von", "08:00");
                tag.CurrentCell = tag.Rows[0].Cells["bis"];
                tag.BeginEdit(true);
                tag.EditingControl.Text = "12:00";
                tag.NotifyCurrentCellDirty(true);
                // ProcessCmdKey gets Return while the cell is still in edit, as a press of Enter
                // in bis would reach the grid. An empty Message fills the first parameter.
                typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tag, new object[] { new Message(), Keys.Return });
                Application.DoEvents();
                // Typed as is, without a click: it lands in a line of its own.
                tag.BeginEdit(true);
                tag.EditingControl.Text = "13:00";
                tag.NotifyCurrentCellDirty(true);
                tag.EndEdit();
                Application.DoEvents();
                // Both bookings of the day, sorted: the first line keeps 08:00 and the second
                // starts at 13:00.
                Assert.Equal(new[] { "08:00", "13:00" }, DBAccess.Selecttag(Feld<long>(zeit, "tagid")).Select().Select(r => (string)r["Zeitvon"]).OrderBy(v => v));
            }
        }

        static void Aufruf(object form, string methode)
        {
            // The walk goes from the form's own type up through its base types, because GetMethod
            // with NonPublic finds private methods only on the type asked, not on its bases.
            for (Type t = form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methode, BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null)
                {
                    // A handler with parameters gets a null sender and EventArgs.Empty, and one
                    // without parameters gets none. If no type declares the name, nothing is
                    // invoked.
                    m.Invoke(form, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
                    Application.DoEvents();
                    return;
                }
            }
        }

        static void Reiter(Mitarbeiter fenster, string text)
        {
            TabControl reiter = Feld<TabControl>(fenster, "tabControl1");
            // Single fails if no tab, or more than one, has that text.
            reiter.SelectedTab = reiter.TabPages.Cast<TabPage>().Single(p => p.Text == text);
            Application.DoEvents();
        }

        /// <summary>A model working Monday to Friday 08:00-16:30 with 30 minutes' break, and an employee working by it.</summary>
        static long Mitarbeiter(out long modell)
        {
            // Each call makes a new model with a unique name, so the tests don't share one.
            modell = Database.Db.Insert("INSERT INTO Arbeitszeitmodell (Bezeichnung) VALUES ('" + Database.Db.Unique("Modell") + "')");
            for (int tag = 1; tag <= 5; tag++)
                Database.Db.Scalar("INSERT INTO ArbeitszeitmodellDetails (ModellId, Tag, arbeitsbeginn, arbeitsende, Pause) VALUES ("
                    + modell + ", " + tag + ", '08:00', '16:30', 30)");
            // The employee works by the model and has 25 days of leave, which at 8:00 a day is 200
            // hours.
            return Database.Db.Insert("INSERT INTO Mitarbeiter (Name1, KNr, AzModellId, Urlaubsanspruch) VALUES ('"
                + Database.Db.Unique("Huber") + "', 1, " + modell + ", 25)");
        }

        /// <summary>The time settings (Zeiterfassung ▸ EinstellungenZeit) opened in main.</summary>
        static EinstellungZeit Einstellung(Main main)
        {
            // Shows main as well, so the tests that use this helper don't show it themselves.
            main.Show();
            EinstellungZeit einstellung = new EinstellungZeit();
            einstellung.Show(main.dockPanel);
            Application.DoEvents();
            return einstellung;
        }

        [Fact]
        public void The_time_settings_store_a_model_and_a_holiday_which_make_the_days_of_the_time_sheet()
        {
            using (Main main = new Main(0))
            {
                EinstellungZeit einstellung = Einstellung(main);
                string name = Database.Db.Unique("Vollzeit");
                // Rows are added to the window's own tables, as the grids bound to them would add
                // them.
                DataTable modelle = Feld<DataTable>(einstellung, "modelle");
                DataRow neuesModell = modelle.NewRow();
                neuesModell["Bezeichnung"] = name;
                modelle.Rows.Add(neuesModell);
                // The first save stores the model on its own, before any day is given to it.
                Aufruf(einstellung, "tMainSave_Click");
                DataGridView gridModelle = Feld<DataGridView>(einstellung, "gridModelle");
                // Making the new model current shows its days, so the day rows added next belong
                // to it.
                gridModelle.CurrentCell = gridModelle.Rows.Cast<DataGridViewRow>().Single(z => (string)z.Cells["Bezeichnung"].Value == name).Cells["Bezeichnung"];
                Application.DoEvents();
                DataTable tage = Feld<DataTable>(einstellung, "tage");
                foreach (int tag in new[] { 1, 3 })
                {
                    DataRow row = tage.NewRow();
                    // Each row is added to tage before its fields are set, in the same order as a
                    // new grid line.
                    tage.Rows.Add(row);
                    // Days 1 and 3, each 07:30 to 12:00, which is 4:30 of work.
                    row["Tag"] = tag;
                    row["arbeitsbeginn"] = "07:30";
                    row["arbeitsende"] = "12:00";
                }
                DataTable feiertage = Feld<DataTable>(einstellung, "feiertage");
                DataRow feiertag = feiertage.NewRow();
                feiertag["datum"] = new DateTime(2031, 1, 15);
                feiertage.Rows.Add(feiertag);
                // The second save stores the days and the holiday.
                Aufruf(einstellung, "tMainSave_Click");

                // The model's id is found by its unique name among the models that ZeitSelect(0)
                // returns.
                long modell = (long)DBAccess.ZeitSelect(0).Select("Bezeichnung = '" + name + "'")[0]["Id"];
                Assert.Equal(2, DBAccess.ZeitSelectdetails(modell).Rows.Count);
                Assert.Contains(DBAccess.ZeitSelectfeier(2031).Select(), r => Convert.ToDateTime(r["datum"]) == new DateTime(2031, 1, 15));
                long person = Database.Db.Insert("INSERT INTO Mitarbeiter (Name1, KNr, AzModellId) VALUES ('" + Database.Db.Unique("Huber") + "', 1, " + modell + ")");
                // January 2031: its nine Mondays and Wednesdays, each 4:30 to work; Wednesday the 15th a holiday worked as the model says.
                DataTable monat = DBAccess.Selectmonat(person, new DateTime(2031, 1, 1), new DateTime(2031, 1, 31), 0);
                Assert.Equal(9, monat.Rows.Count);
                Assert.All(monat.Select(), r => Assert.Equal("4:30", r["soll"]));
                Assert.Equal("4:30", monat.Select().Single(r => Convert.ToDateTime(r["datum"]).Day == 15)["ist"]);
            }
        }

        [Fact]
        public void A_new_models_day_is_added_to_the_days_grid_clicked_while_the_models_name_was_still_typed()
        {
            using (Main main = new Main(0))
            {
                EinstellungZeit einstellung = Einstellung(main);
                string name = Database.Db.Unique("Vollzeit");
                // tMainNeu adds a model line.
                Aufruf(einstellung, "tMainNeu_Click");
                DataGridView gridModelle = Feld<DataGridView>(einstellung, "gridModelle");
                // The last line is the one tMainNeu added. Its name is typed, but the edit is left
                // open.
                gridModelle.CurrentCell = gridModelle.Rows[gridModelle.Rows.Count - 1].Cells["Bezeichnung"];
                gridModelle.BeginEdit(true);
                gridModelle.EditingControl.Text = name;
                gridModelle.NotifyCurrentCellDirty(true);
                // A click on the days grid selects it; Mono's models grid ends its edit and no control keeps the focus.
                Feld<DataGridView>(einstellung, "gridTage").Select();
                // With the days grid selected, the same tMainNeu now adds a day, which must land
                // in tage as its only row.
                Aufruf(einstellung, "tMainNeu_Click");
                DataRow tag = Assert.Single(Feld<DataTable>(einstellung, "tage").Select());
                tag["Tag"] = 1;
                tag["arbeitsbeginn"] = "08:00";
                tag["arbeitsende"] = "16:00";
                // The save must store the model under the typed name, although its edit was never
                // ended, together with its one day and that day's start time.
                Aufruf(einstellung, "tMainSave_Click");
                DataRow modell = Assert.Single(DBAccess.ZeitSelect(0).Select("Bezeichnung = '" + name + "'"));
                Assert.Equal("08:00", Convert.ToString(Assert.Single(DBAccess.ZeitSelectdetails((long)modell["Id"]).Select())["arbeitsbeginn"]));
            }
        }

        [Fact]
        public void An_employee_is_linked_to_a_time_clock_and_unlinked_again()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                // Both are declared in one statement: the out parameter sets modell, and person
                // gets the employee's id.
                long modell, person = Mitarbeiter(out modell);
                string geraet = Database.Db.Unique("Terminal");
                // A device made for this test, found by its Idd in the window's list of all
                // devices.
                long id = Database.Db.Insert("INSERT INTO Geraet (Bezeichnung) VALUES ('" + geraet + "')");
                Mitarbeiter fenster = new Mitarbeiter(person, 0);
                fenster.Show(main.dockPanel);
                Application.DoEvents();
                Reiter(fenster, "Zeiterfassung");
                DataGridView alle = Feld<DataGridView>(fenster, "dataGridViewper");
                alle.CurrentCell = alle.Rows.Cast<DataGridViewRow>().Single(z => (long)z.Cells["Idd"].Value == id).Cells[0];
                // button8 links the current device to the employee, and the employee's own grid
                // must then show that device alone.
                Feld<Button>(fenster, "button8").PerformClick();
                DataGridView seine = Feld<DataGridView>(fenster, "dataGridViewzeiter");
                Assert.Equal(id, Convert.ToInt64(Assert.Single(seine.Rows.Cast<DataGridViewRow>()).Cells["colIdd"].Value));
                // The first five characters of the device's UserName, trimmed, must read Huber,
                // the start of the employee's unique name.
                Assert.Equal("Huber", ((string)DBAccess.Selectdevice(0).Select("Idd = " + id)[0]["UserName"]).Substring(0, 5).Trim());

                seine.CurrentCell = seine.Rows[0].Cells[0];
                seine.Rows[0].Selected = true;
                // button9 removes the selected link once its question is answered Yes, and no link
                // may be left for the employee.
                using (Frage.Jedesmal("MessageBoxForm", f => f.DialogResult = DialogResult.Yes))
                    Feld<Button>(fenster, "button9").PerformClick();
                Assert.Equal(0, DBAccess.MitarbeiterdetailszeitSelectById(person).Rows.Count);
            }
        }

        [Fact]
        public void The_time_sheet_books_leave_and_sickness_deletes_and_inserts_lines_corrects_the_leave_and_closes_the_month()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                long modell, person = Mitarbeiter(out modell);
                Timeliste zeit = new Timeliste();
                zeit.Show(main.dockPanel);
                Application.DoEvents();
                // Opened as in Zeitliste, but for an employee with the model, so the month holds
                // the model's working days.
                typeof(Timeliste_2).GetField("erste", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, true);
                Feld<ComboBox>(zeit, "comboBox1").SelectedIndex = Feld<BindingSource>(zeit, "bsmit").Find("Id", person);
                Application.DoEvents();
                DataGridView tage = Feld<DataGridView>(zeit, "gridDaten");
                // The month holds the model's working days, each with its target time.
                Assert.All(tage.Rows.Cast<DataGridViewRow>(), z => Assert.NotEqual(DayOfWeek.Sunday, Convert.ToDateTime(z.Cells["Column1da"].Value).DayOfWeek));
                // Leave goes on the first line and sickness on the second. Each line is made
                // current and is the only selected line before its menu handler runs.
                foreach (var buchung in new[] { new { Zeile = 0, Menue = "urlaubToolStripMenuItem_Click" }, new { Zeile = 1, Menue = "krankToolStripMenuItem_Click" } })
                {
                    tage.ClearSelection();
                    tage.CurrentCell = tage.Rows[buchung.Zeile].Cells[2];
                    tage.Rows[buchung.Zeile].Selected = true;
                    Application.DoEvents();
                    Aufruf(zeit, buchung.Menue);
                }
                // tagid now names the last day handled, which is the sick day.
                long tag = Feld<long>(zeit, "tagid");
                // The sick day is booked as the model's whole day, 08:00 to 16:30, and counts as
                // 8:00 after the 30 minutes' break.
                DataRow krank = Assert.Single(DBAccess.Selecttag(tag).Select());
                Assert.Equal("08:00", krank["Zeitvon"]);
                Assert.Equal("16:30", krank["Zeitbis"]);
                Assert.Equal("8:00", DBAccess.Selecttagpruf(tag).Rows[0]["ist"]);

                // "Zeile einfügen" on the booking adds a line from its end; that line marked (as by its row header) and Del leave the one booking.
                typeof(Timeliste_2).GetField("tagi", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zeit, (long)krank["Id"]);
                Aufruf(zeit, "zeileEinfügenToolStripMenuItem_Click");
                DataRow neu = DBAccess.Selecttag(tag).Select().Single(r => (long)r["Id"] != (long)krank["Id"]);
                Assert.Equal("16:30", neu["Zeitvon"]);
                DataGridView zeilen = Feld<DataGridView>(zeit, "dataGridViewtag");
                zeilen.ClearSelection();
                zeilen.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells[0].Value, neu["Id"])).Selected = true;
                // ProcessDataGridViewKey with Delete is the grid's own handling of the Del key for
                // the selected rows.
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(zeilen, new object[] { new KeyEventArgs(Keys.Delete) });
                Assert.Equal(krank["Id"], Assert.Single(DBAccess.Selecttag(tag).Select())["Id"]);

                // "Kor. Urlaub": the leave left (25 days of 8 hours less the day taken) corrected by two hours.
                DataRow mitarbeiter = DBAccess.Mitarbeiter(0, 0, 0, 0, new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, person).Rows[0];
                // 25 days of 8 hours make 200:00, and the one leave day taken leaves 192:00.
                Assert.Equal("192:00", mitarbeiter["neuerurlaub"]);
                string[] stand = ((string)Feld<DataRow>(zeit, "Rowmit")["neuerurlaub"]).Split(':');
                // The corrected value in minutes, taken from the window's current stand in Rowmit:
                // 192 × 60 + 0 − 120 = 11400.
                string wert = (Convert.ToInt32(stand[0]) * 60 + Convert.ToInt32(stand[1]) - 120).ToString();
                // The correction dialog AZ_Auszahlung gets that value, and its OK is pressed as
                // soon as it appears.
                using (Frage.Jedesmal("AZ_Auszahlung", f => { Feld<TextBox>(f, "txtWert").Text = wert; Aufruf(f, "cmdOK_Click"); }))
                    Aufruf(zeit, "korUrlaubToolStripMenuItem_Click");
                mitarbeiter = DBAccess.Mitarbeiter(0, 0, 0, 0, new DateTime(DateTime.Now.Year, 1, 1), DateTime.Now, person).Rows[0];
                // 11400 minutes are 190:00.
                Assert.Equal("190:00", mitarbeiter["neuerurlaub"]);

                // The print closes the month; printing the next one asks to lock it first.
                DateTime erster = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // StatusSp runs monatab for this employee with the current month's year and month.
                DBAccess.StatusSp(" monatab " + person + "," + erster.Year + "," + erster.Month + ",2");
                DateTime naechster = erster.AddMonths(1);
                // For the following month timeprufensperre must give 0.
                Assert.Equal(0, DBAccess.timeprufensperre(person, naechster.Year.ToString(), naechster.Month.ToString()));
                // Its balance: the two days booked less the target of every day.
                DataRow konto = Assert.Single(DBAccess.Mitarbeiteraz(person).Select("art = 1"));
                // The two booked days count 480 minutes each, and every line of the month has a
                // target of 480. With 22 lines, for example, that is 960 − 10560 = −9600 minutes.
                Assert.Equal(2 * 480 - 480 * tage.Rows.Count, Convert.ToInt32(konto["ZA"]));
                // The employee's ZA-Verwaltung sums it.
                Mitarbeiter fenster = new Mitarbeiter(person, 0);
                fenster.Show(main.dockPanel);
                Reiter(fenster, "ZA-Verwaltung");
                // txtzam must show that same ZA value as text.
                Assert.Equal(Convert.ToString(konto["ZA"]), Feld<TextBox>(fenster, "txtzam").Text);
            }
        }

        [Fact]
        public void The_leave_planner_and_the_employee_show_the_leave_taken()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                long modell, person = Mitarbeiter(out modell);
                DateTime tag = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                while (tag.DayOfWeek == DayOfWeek.Saturday || tag.DayOfWeek == DayOfWeek.Sunday) tag = tag.AddDays(1);
                // The day is booked through timeeinzel, and both the planner and the employee
                // window must show it as U.
                DBAccess.timeeinzel(person, tag, 3);

                Urlaubsplan plan = new Urlaubsplan();
                plan.Show(main.dockPanel);
                Application.DoEvents();
                DataTable zeilen = (DataTable)Feld<DataGridView>(plan, "gridDaten").DataSource;
                // The planner's line is found by the employee's stored name, which its Mitarbeiter
                // column contains.
                DataRow zeile = zeilen.Select().Single(r => ((string)r["Mitarbeiter"]).Contains(DBAccess.MitarbeiterSelectById(person).Rows[0]["Name1"].ToString()));
                // The planner's day columns are named by the day of the month.
                Assert.Equal("U", zeile[tag.Day.ToString()]);

                Mitarbeiter fenster = new Mitarbeiter(person, 0);
                fenster.Show(main.dockPanel);
                Application.DoEvents();
                Reiter(fenster, "Urlaubsverwaltung");
                // 25 days less the one taken leaves 24, formatted with N in the current culture,
                // as the field shows it.
                Assert.Equal((24f).ToString("N"), Feld<TextBox>(fenster, "txtrest").Text);
                Reiter(fenster, "Urlaubsgrafik");
                DataTable grafik = (DataTable)Feld<DataGridView>(fenster, "dataGridViewurlaub").DataSource;
                // The leave chart names its columns by the date as dd.MM.yyyy, and its second row
                // must mark the day U.
                Assert.Equal("U", grafik.Rows[1][tag.ToString("dd.MM.yyyy")]);
            }
        }

        [Fact]
        public void The_survey_list_shows_the_open_and_current_surveys_with_their_customer()
        {
            using (Main main = new Main(0))
            {
                main.Show();
                string name = Database.Db.Unique("Kunde");
                long kunde = Database.Db.Insert("INSERT INTO Kunden (Name1) VALUES ('" + name + "')");
                // Two surveys for the customer, with status 1 and status 3; the opened list must
                // show only the one with status 1.
                foreach (int status in new[] { 1, 3 })
                    Database.Db.Scalar("INSERT INTO Umfrage (KundenId, StatusId, Bezeichnung) VALUES (" + kunde + ", " + status + ", 'Zufriedenheit')");
                UmfrageListe liste = new UmfrageListe();
                liste.Show(main.dockPanel);
                Application.DoEvents();
                DataTable zeilen = (DataTable)Feld<DataGridView>(liste, "gridDaten").DataSource;
                Assert.Equal(1, Convert.ToInt32(Assert.Single(zeilen.Select("KName1 = '" + name + "'"))["StatusId"]));

                // Searched by the customer's name the survey is found, among the current ones it is not.
                Feld<ToolStripTextBox>(liste, "tMenueSucheText").Text = name;
                // AktualSuche runs the search for the typed text.
                Aufruf(liste, "AktualSuche");
                Assert.Equal(name, Assert.Single(((DataTable)Feld<DataGridView>(liste, "gridDaten").DataSource).Select())["KName1"]);
                // Choosing the third status entry must leave the list with no rows.
                Feld<ToolStripComboBox>(liste, "tMenueStatus").SelectedIndex = 2;
                Assert.Empty(((DataTable)Feld<DataGridView>(liste, "gridDaten").DataSource).Select());
            }
        }
    }
}
