/*
 * Two UI tests drive the Schedule form inside a shown Main window by clicking its toolbar buttons,
 * then check the Schedule table with SQL counts. The first swaps the clerk row in Positionsdaten
 * for a one-row table of mail account fields and fills that account's Exchange calendar with
 * twenty appointments through EWS. It then creates, syncs and deletes an appointment, and its
 * finally block puts the original clerk row back. The second saves two appointments, starts
 * editing the first, deletes it, and checks that only the first is gone.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using TeldaTec.Logik;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The calendar ("VSLiveAgenda") with the clerk's Exchange calendar (stubs/Exchange).</summary>
    [Collection("Database")]
    public class ScheduleTests
    {
        [Fact]
        public void An_appointment_made_here_reaches_Exchange_comes_back_once_and_is_deleted_in_both()
        {
            // Kept because the clerk row is a shared global that the test replaces below; the
            // finally block restores it even when an assert fails.
            DataRow sachbearbeiter = Positionsdaten.Instance.SaRowId;
            DataTable konto = new DataTable();
            // Rows.Add below fills these columns by position, so the values land as domain, user
            // and password in this order.
            foreach (string spalte in new[] { "EmailDomain", "EmailBenutzer", "EmailPasswort" }) konto.Columns.Add(spalte);
            string betreff = Database.Db.Unique("Beratung");
            try
            {
                using (Main main = new Main(0))
                {
                    main.Show();
                    // The clerk's mail account, which the start loads from his row.
                    string benutzer = Database.Db.Unique("kalender");
                    // Rows.Add returns the added row, so the form sees a clerk row holding only
                    // the three account columns.
                    Positionsdaten.Instance.SaRowId = konto.Rows.Add("firma", benutzer, "geheim");
                    // His calendar already holds twenty later appointments, ahead of the new one.
                    ExchangeService service = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                    // WebCredentials takes user, password and domain, the same three values the
                    // clerk row holds, so the test fills that same mailbox.
                    service.Credentials = new WebCredentials(benutzer, "geheim", "firma");
                    service.Url = new Uri("https://exchange.example/EWS/Exchange.asmx");
                    // Days one to twenty, each a one-hour slot from midnight; for example, tag 3
                    // runs from midnight to 1 a.m. three days from today. SendToNone saves without
                    // sending invitations.
                    for (int tag = 1; tag <= 20; tag++)
                        new Appointment(service) { Subject = "Wartung", Start = DateTime.Today.AddDays(tag), End = DateTime.Today.AddDays(tag).AddHours(1) }
                            .Save(SendInvitationsMode.SendToNone);
                    Schedule kalender = new Schedule();
                    kalender.Show(main.dockPanel);
                    // Pending window messages are processed before any button is clicked.
                    Application.DoEvents();
                    Feld<ToolStripButton>(kalender, "tMainNew").PerformClick();
                    DataGridView grid = Feld<DataGridView>(kalender, "gridDaten");
                    // After New the grid must already be in edit mode, since EditingControl is
                    // used directly.
                    grid.EditingControl.Text = betreff;
                    Feld<ToolStripButton>(kalender, "tMainSave").PerformClick();
                    Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Schedule WHERE subject = '" + betreff + "'")));

                    // Taken over from Exchange, it is the same appointment, now with its Exchange Id.
                    Feld<ToolStripButton>(kalender, "tMainExchange").PerformClick();
                    // Single throws unless exactly one grid row has the subject, which is how the
                    // test checks the appointment came back only once.
                    DataRow termin = ((DataTable)grid.DataSource).Select("subject = '" + betreff + "'").Single();
                    Assert.NotEqual(DBNull.Value, termin["properties"]);

                    // Setting the current cell picks the row that the delete acts on.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["subject"].Value, betreff)).Cells["subject"];
                    Frage.Beantworten(DialogResult.Yes);
                    Feld<ToolStripButton>(kalender, "tMainDelete").PerformClick();
                    // A second sync after the delete must not bring the appointment back, which
                    // the count of zero checks.
                    Feld<ToolStripButton>(kalender, "tMainExchange").PerformClick();
                    Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Schedule WHERE subject = '" + betreff + "'")));
                }
            }
            finally
            {
                Positionsdaten.Instance.SaRowId = sachbearbeiter;
            }
        }

        [Fact]
        public void Deleting_an_appointment_in_edit_leaves_the_next_one_as_it_was()
        {
            // The second subject only marks the neighbouring appointment that must survive the
            // delete.
            string erster = Database.Db.Unique("Termin A"), zweiter = Database.Db.Unique("Termin C");
            using (Main main = new Main(0))
            {
                main.Show();
                Schedule kalender = new Schedule();
                kalender.Show(main.dockPanel);
                Application.DoEvents();
                DataGridView grid = Feld<DataGridView>(kalender, "gridDaten");
                foreach (string betreff in new[] { erster, zweiter })
                {
                    Feld<ToolStripButton>(kalender, "tMainNew").PerformClick();
                    grid.EditingControl.Text = betreff;
                    Feld<ToolStripButton>(kalender, "tMainSave").PerformClick();
                }
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(z => Equals(z.Cells["subject"].Value, erster)).Cells["subject"];
                // The first row is put back into edit and its text changed but never saved, so the
                // delete runs while an edit is open.
                grid.BeginEdit(true);
                grid.EditingControl.Text = "verschoben";
                Frage.Beantworten(DialogResult.Yes);
                Feld<ToolStripButton>(kalender, "tMainDelete").PerformClick();
                // Neither the stored subject nor the unsaved edited one may remain.
                Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Schedule WHERE subject IN ('" + erster + "', 'verschoben')")));
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Schedule WHERE subject = '" + zweiter + "'")));
            }
        }
    }
}
