/*
 * Test more commands of the invoice window: closing text blocks, the clerk choice, clearing the
 * bookkeeping mark, saved column widths and the series window. Each test stores an invoice with
 * Rechnung, opens it on a tab with Oeffnen and answers the save question with No through an
 * Antwort timer alive for the whole test, as the other part of RechnungenTests does; a further
 * timer closes the series window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The invoice window's further commands: closing text blocks, clerk, bookkeeping mark, columns, series.</summary>
    public partial class RechnungenTests
    {
        /// <summary>
        /// Two text blocks are saved under their names, each shows its text when chosen, the last
        /// chosen one is deleted, Standardtext goes to its own key, and the window then closes on
        /// No.
        /// </summary>
        [Fact]
        public void Closing_text_blocks_are_saved_chosen_and_deleted_and_the_window_closes_afterwards()
        {
            long rechnung = Rechnung(Database.Db.Unique("Text"));
            string erster = Database.Db.Unique("Hinweis"), zweiter = Database.Db.Unique("Dank");
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage2");
                ToolStripComboBox bausteine = Feld<ToolStripComboBox>(re, "txttextbaustein");
                TextBox nachwort = Feld<TextBox>(re, "txtNachwort");
                foreach (string name in new[] { erster, zweiter })
                {
                    bausteine.Text = name;
                    nachwort.Text = "Text von " + name;
                    Feld<ToolStripButton>(re, "toolStripButton16").PerformClick();
                }
                // Each choice from the opened list shows its block's text.
                foreach (string name in new[] { erster, zweiter })
                {
                    // The index is set while the list is dropped down, as a user's pick is;
                    // FindStringExact gives -1 for a missing name, which would clear the choice
                    // and fail the assertion.
                    bausteine.ComboBox.DroppedDown = true;
                    bausteine.ComboBox.SelectedIndex = bausteine.ComboBox.FindStringExact(name);
                    bausteine.ComboBox.DroppedDown = false;
                    Assert.Equal("Text von " + name, nachwort.Text);
                }
                // toolStripButton15 deletes the block chosen last, the second one, which
                // FindStringExact then no longer finds.
                Feld<ToolStripButton>(re, "toolStripButton15").PerformClick();
                Assert.Equal(-1, bausteine.ComboBox.FindStringExact(zweiter));
                // The standard text is kept under its own key, StRechnungenNachwort.
                bausteine.Text = "Standardtext";
                nachwort.Text = "Text von " + zweiter;
                Feld<ToolStripButton>(re, "toolStripButton16").PerformClick();
                string standard;
                Assert.True(TeldaTec.Logik.Einstellungen.Instance.Laden("StRechnungenNachwort", out standard));
                Assert.Equal("Text von " + zweiter, standard);

                Seite(re, "tabPage1");
                Feld<ToolStripButton>(re, "tMainClose").PerformClick();
                Application.DoEvents();
                Assert.True(re.IsDisposed);
            }
        }

        [Fact]
        public void The_clerk_is_written_at_once_the_bookkeeping_mark_cleared_columns_kept_and_the_series_shown()
        {
            long rechnung = Rechnung(Database.Db.Unique("Befehle"));
            long bearbeiter = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name, aktiv) VALUES ('" + Database.Db.Unique("Berger") + "', 1)");
            // A bookkeeping mark is set first so that clearing it can be seen.
            Database.Db.Scalar("UPDATE Rechnungen SET Buchhaltung = GETDATE() WHERE Id = " + rechnung);
            bool serie = false;
            var fenster = new Timer { Interval = 200 };
            fenster.Tick += (s, e) =>
            {
                // The forms are copied before closing, since closing a form removes it from
                // OpenForms while it is being enumerated.
                foreach (SerienRechnungen f in Application.OpenForms.OfType<SerienRechnungen>().ToList())
                {
                    serie = true;
                    f.Close();
                }
            };
            using (fenster)
            using (Antwort("Speichern?", "No", "Nein"))
            using (Main main = new Main(0))
            {
                Rechnungen re = Oeffnen(main, rechnung, "tabPage8");
                // No save click follows: the SachbearbeiterId is asserted right after the choice.
                Feld<ComboBox>(re, "cboSb").SelectedValue = bearbeiter;
                Assert.Equal(bearbeiter, Convert.ToInt64(Database.Db.Scalar("SELECT SachbearbeiterId FROM Rechnungen WHERE Id = " + rechnung)));

                using (Antwort("Buchhaltung?", "Yes", "Ja"))
                    Feld<ToolStripMenuItem>(re, "buchhaltungLöschenToolStripMenuItem").PerformClick();
                Assert.Equal(DBNull.Value, Database.Db.Scalar("SELECT Buchhaltung FROM Rechnungen WHERE Id = " + rechnung));

                // "Spalten speichern" of the documents keeps their widths for the next window.
                DataGridViewColumn spalte = Feld<DataGridView>(re, "datadocument").Columns["colName"];
                // Adding 37 makes the width differ from the one loaded.
                int breite = spalte.Width + 37;
                spalte.Width = breite;
                Feld<ToolStripMenuItem>(re, "toolStripMenuItem3").PerformClick();
                fenster.Start();
                Seite(re, "tabPage2");
                Feld<Button>(re, "button13").PerformClick();
                // serie can be true right after PerformClick only if the timer ticked during the
                // click, as it does while a modal window pumps its messages.
                Assert.True(serie);
                Feld<ToolStripButton>(re, "tMainClose").PerformClick();
                Application.DoEvents();

                Rechnungen wieder = Oeffnen(main, rechnung, "tabPage8");
                Assert.Equal(breite, Feld<DataGridView>(wieder, "datadocument").Columns["colName"].Width);
            }
        }
    }
}
