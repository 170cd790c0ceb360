/*
 * Drives the administration window through its grids and toolbar, the way a user would, and checks
 * what lands in the user database and in the program's settings. Zeilen reads a grid's bound
 * table, Waehle moves the current cell to a named row, and MitFirma opens the window inside main
 * and saves a new company before selecting it. Each selection is followed by Application.DoEvents
 * so the window can react and refill the grids that depend on the chosen row. The first test
 * changes Settings.Default and puts the old values back in its finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Win;
using TeldaTec.Win.Properties;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>The administration ("Admin"): companies, users and rights in the user database.</summary>
    [Collection("Database")]
    public class AdminToolTests
    {
        /// <summary>
        /// Returns the DataTable bound to the grid with this field name, so rows can be added or
        /// changed without typing into cells.
        /// </summary>
        static DataTable Zeilen(AdminTool admin, string grid)
        {
            return (DataTable)Feld<DataGridView>(admin, grid).DataSource;
        }

        /// <summary>
        /// Makes the row whose Name cell equals name the current row, as a click on it would.
        /// </summary>
        static void Waehle(AdminTool admin, string grid, string name)
        {
            DataGridView tabelle = Feld<DataGridView>(admin, grid);
            // Single skips the empty new row and throws if no row, or more than one row, has this
            // name, so the names used by the tests must not repeat.
            tabelle.CurrentCell = tabelle.Rows.Cast<DataGridViewRow>().Single(z => !z.IsNewRow && Equals(z.Cells["Name"].Value, name)).Cells["Name"];
            // Lets the window handle the change of the current row before the caller reads grids
            // that depend on it.
            Application.DoEvents();
        }

        /// <summary>The administration opened in main, with the company firma entered, saved and chosen.</summary>
        static AdminTool MitFirma(Main main, string firma)
        {
            main.Show();
            AdminTool admin = new AdminTool();
            admin.Show(main.dockPanel);
            Application.DoEvents();
            // The values follow the column order of the company table: null first, then 0, the
            // name and "rvs_" plus the name.
            Zeilen(admin, "gridFirma").Rows.Add(null, 0L, firma, "rvs_" + firma);
            Feld<ToolStripButton>(admin, "tMainSave").PerformClick();
            Waehle(admin, "gridFirma", firma);
            return admin;
        }

        [Fact]
        public void A_user_made_here_with_his_rights_is_what_the_navigation_of_his_installation_shows()
        {
            // Both settings are overwritten below and written again by the save, so they are kept
            // here and restored in finally.
            string rechte = Settings.Default.Rechte, userid = Settings.Default.userid;
            string firma = Database.Db.Unique("Firma"), name = Database.Db.Unique("anna");
            try
            {
                using (Main main = new Main(0))
                {
                    AdminTool admin = MitFirma(main, firma);
                    DataTable benutzer = Zeilen(admin, "gridBenutzer");
                    DataRow neu = benutzer.NewRow();
                    neu["Name"] = name;
                    neu["Sa"] = 1;
                    benutzer.Rows.Add(neu);
                    Feld<ToolStripButton>(admin, "tMainSave").PerformClick();

                    // The installation runs as this user: he may see the customers, not the suppliers.
                    Waehle(admin, "gridBenutzer", name);
                    DataTable recht = Zeilen(admin, "gridRechte");
                    // BenutzerId of the first rights row is the id of the user just saved, so the
                    // installation now runs as this user.
                    Settings.Default.userid = recht.Rows[0]["BenutzerId"].ToString();
                    // Each right number appears once in the table, so Single finds the row and
                    // throws if there is none; rights 0 and 1 are granted.
                    foreach (int position in new[] { 0, 1 }) recht.Select("Recht = " + position).Single()["erlaubt"] = true;
                    Feld<ToolStripButton>(admin, "tMainSave").PerformClick();
                    // Saving writes the signed-in user's rights to Settings as a string of 51
                    // characters, one per right: "11" for rights 0 and 1, then 49 zeros.
                    Assert.Equal("11" + new string('0', 49), Settings.Default.Rechte);

                    ToolNavigation nav = new ToolNavigation();
                    nav.Show(main.dockPanel);
                    Application.DoEvents();
                    var panel = nav.Controls.OfType<OutlookBar>().Single().Controls.OfType<IconPanel>().Single();
                    // Only the pages allowed by rights 0 and 1 get an icon, in this order.
                    Assert.Equal(new[] { "Startseite", "Kunden" }, panel.Controls.Cast<Control>().Select(b => ((PanelIcon)b.Tag).Caption));

                    // Read again, the user keeps his rights.
                    admin.Close();
                    // A new window reads everything from the database again, so the assert below
                    // checks what was stored, not what was still in memory.
                    admin = new AdminTool();
                    admin.Show(main.dockPanel);
                    Waehle(admin, "gridFirma", firma);
                    Waehle(admin, "gridBenutzer", name);
                    Assert.Equal(new[] { 0, 1 }, Zeilen(admin, "gridRechte").Select("erlaubt = true").Select(r => Convert.ToInt32(r["Recht"])));
                }
            }
            finally
            {
                Settings.Default.Rechte = rechte;
                Settings.Default.userid = userid;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void A_new_user_keeps_the_rights_ticked_before_he_was_saved_and_no_empty_company_is_stored()
        {
            string firma = Database.Db.Unique("Firma"), name = Database.Db.Unique("maria");
            using (Main main = new Main(0))
            {
                AdminTool admin = MitFirma(main, firma);
                DataGridView benutzer = Feld<DataGridView>(admin, "gridBenutzer");
                // Typing into the grid's new row lets the grid create the row itself, unlike the
                // direct DataTable add in the first test.
                benutzer.CurrentCell = benutzer["Name", benutzer.NewRowIndex];
                benutzer.BeginEdit(true);
                benutzer.EditingControl.Text = name;
                benutzer.EndEdit();
                Application.DoEvents();
                // The right is ticked before the user has been saved and so before he has a
                // database id.
                Zeilen(admin, "gridRechte").Select("Recht = 1").Single()["erlaubt"] = true;
                Feld<ToolStripButton>(admin, "tMainSave").PerformClick();
                // Exactly one stored rights row with Recht 1 and erlaubt 1 must belong to this
                // user name.
                Assert.Equal(1L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Benutzerrecht r JOIN Benutzer b ON b.Id = r.BenutzerId WHERE r.Recht = 1 AND r.erlaubt = 1 AND b.Name = '" + name + "'", Database.Db.Catalog("rvs_user"))));

                DataGridView firmen = Feld<DataGridView>(admin, "gridFirma");
                // Moving to the empty new row of the company grid and saving must not store a
                // company without a name.
                firmen.CurrentCell = firmen["Name", firmen.NewRowIndex];
                Feld<ToolStripButton>(admin, "tMainSave").PerformClick();
                // Counts companies whose name is null or empty; there must be none.
                Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("SELECT COUNT(*) FROM Firma WHERE ISNULL(Name, '') = ''", Database.Db.Catalog("rvs_user"))));
            }
        }
    }
}
