/*
 * Loads seven tables from DBAccess into DataTable fields, each bound to one grid on its own tab
 * page, and writes them all back with timeUpdateTable on save. Two tables depend on a selection:
 * the days follow the model current in gridModelle, and the holidays follow the year in numJahr.
 * Each is read again when its selection changes. New rows come only from "Neue Zeile", which finds
 * its grid through the Tag that Seite sets on the selected page.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// The time settings ("EinstellungenZeit"): working-time models and their days, the holidays of a
    /// year, the factors of time windows, the branches with their model, the booking kinds and the time
    /// clocks. "Neue Zeile" adds a line to the table shown, "Speichern" writes every table through
    /// DBAccess.timeUpdateTable (lines are not deleted here).
    /// </summary>
    public class EinstellungZeit : DockContent
    {
        private ToolStrip tMain;
        private ToolStripButton tMainSave;
        private ToolStripButton tMainNeu;
        private ToolStripButton tMainClose;
        private TabControl tabControl1;
        private DataGridView gridModelle, gridTage, gridFeiertage, gridFaktoren, gridFilialen, gridStatus, gridGeraete;
        private NumericUpDown numJahr;
        private DataTable modelle, tage, feiertage, faktoren, filialen, status, geraete;

        public EinstellungZeit()
        {
            InitializeComponent();
            // This is set before feiertage is read, so the null check in numJahr_ValueChanged
            // ignores the ValueChanged it raises. FeiertageLesen below does the first read.
            numJahr.Value = DateTime.Now.Year;
            modelle = DBAccess.ZeitSelect(0);
            // Binding the models raises SelectionChanged while tage is still null, and that call
            // is skipped. TageLesen runs last, once a current model exists.
            gridModelle.DataSource = modelle;
            faktoren = Lesen(gridFaktoren, DBAccess.Selectfaktor());
            filialen = Lesen(gridFilialen, DBAccess.FilialeSelectn(0));
            status = Lesen(gridStatus, DBAccess.Selectstatus(0));
            geraete = Lesen(gridGeraete, DBAccess.LieferbedingungenSelectn("Geraet"));
            FeiertageLesen();
            TageLesen();
        }

        private static DataTable Lesen(DataGridView grid, DataTable daten)
        {
            grid.DataSource = daten;
            return daten;
        }

        /// <summary>The days of the model selected on the left; new days belong to it.</summary>
        private void TageLesen()
        {
            long modell = Modell();
            tage = DBAccess.ZeitSelectdetails(modell);
            // A row added with "Neue Zeile" gets this model's Id without it being typed in. Saving
            // sets it again for every added row.
            tage.Columns["ModellId"].DefaultValue = modell;
            gridTage.DataSource = tage;
        }

        private long Modell()
        {
            if (gridModelle.CurrentRow == null || !(gridModelle.CurrentRow.DataBoundItem is DataRowView)) return 0;
            object id = ((DataRowView)gridModelle.CurrentRow.DataBoundItem)["Id"];
            // Returns 0 when no row is current, when the current row is not bound to a
            // DataRowView, or when its Id is DBNull, as for a model added but not yet saved.
            return id == DBNull.Value ? 0 : Convert.ToInt64(id);
        }

        private void FeiertageLesen()
        {
            feiertage = DBAccess.ZeitSelectfeier(Convert.ToInt32(numJahr.Value));
            gridFeiertage.DataSource = feiertage;
        }

        private void gridModelle_SelectionChanged(object sender, EventArgs e)
        {
            // Days with unsaved changes are not replaced. Switching models keeps those edits, but
            // the previous model's days stay on show until Speichern.
            if (tage != null && tage.GetChanges() == null) TageLesen();
        }

        private void numJahr_ValueChanged(object sender, EventArgs e)
        {
            if (feiertage != null) FeiertageLesen();
        }

        private void tMainNeu_Click(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)tabControl1.SelectedTab.Tag;
            // Under Mono a click on the days grid while a model's name is still edited leaves no control focused; the days grid is then the window's ActiveControl.
            if (grid == gridModelle && (gridTage.ContainsFocus || ActiveControl == gridTage)) grid = gridTage;
            // The row is added to the bound DataTable directly, because Seite turns
            // AllowUserToAddRows off on every grid.
            DataTable daten = (DataTable)grid.DataSource;
            daten.Rows.Add(daten.NewRow());
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            foreach (DataGridView grid in new[] { gridModelle, gridTage, gridFeiertage, gridFaktoren, gridFilialen, gridStatus, gridGeraete })
                grid.EndEdit();
            // This also commits the models' pending row edit on its binding manager, which the
            // grid's EndEdit alone may leave open. Without it, a name just typed might not be
            // saved.
            BindingContext[modelle].EndCurrentEdit();
            DBAccess.timeUpdateTable(modelle, "Arbeitszeitmodell");
            long modell = Modell();
            // Every added day gets the model current at save time, replacing the ModellId that was
            // defaulted when the days were read.
            foreach (DataRow row in tage.Rows)
                if (row.RowState == DataRowState.Added) row["ModellId"] = modell;
            DBAccess.timeUpdateTable(tage, "ArbeitszeitmodellDetails");
            DBAccess.timeUpdateTable(feiertage, "Feiertage");
            DBAccess.timeUpdateTable(faktoren, "Zeitfaktor");
            DBAccess.timeUpdateTable(filialen, "Filialen");
            DBAccess.timeUpdateTable(status, "Buchungsstatus");
            DBAccess.timeUpdateTable(geraete, "Geraet");
            TageLesen();
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Id and LastUpdate are the database's, the model of a day is the one selected.
            foreach (DataGridViewColumn col in ((DataGridView)sender).Columns)
            {
                if (col.Name == "Id" || col.Name == "LastUpdate" || col.Name == "ModellId") col.Visible = false;
                if (col.Name == "Tag") col.HeaderText = "Tag (1 = Montag)";
                if (col.Name == "AzModellId") col.HeaderText = "Arbeitszeitmodell (Id)";
            }
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainNeu = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.numJahr = new System.Windows.Forms.NumericUpDown();
            this.gridModelle = new System.Windows.Forms.DataGridView();
            this.gridTage = new System.Windows.Forms.DataGridView();
            this.gridFeiertage = new System.Windows.Forms.DataGridView();
            this.gridFaktoren = new System.Windows.Forms.DataGridView();
            this.gridFilialen = new System.Windows.Forms.DataGridView();
            this.gridStatus = new System.Windows.Forms.DataGridView();
            this.gridGeraete = new System.Windows.Forms.DataGridView();
            this.tMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMainSave, this.tMainNeu, this.tMainClose });
            this.tMain.Name = "tMain";
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            this.tMainNeu.Name = "tMainNeu";
            this.tMainNeu.Text = "Neue Zeile";
            this.tMainNeu.Click += new System.EventHandler(this.tMainNeu_Click);
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // tabControl1: one page a table; the models' page holds the models (left) and the days of the one selected
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            Seite("Arbeitszeitmodelle", this.gridModelle, this.gridTage);
            Seite("Feiertage", this.gridFeiertage, this.numJahr);
            Seite("Faktoren", this.gridFaktoren, null);
            Seite("Filialen", this.gridFilialen, null);
            Seite("Buchungsarten", this.gridStatus, null);
            Seite("Geräte", this.gridGeraete, null);
            this.gridModelle.Dock = System.Windows.Forms.DockStyle.Left;
            this.gridModelle.Width = 260;
            this.gridModelle.SelectionChanged += new System.EventHandler(this.gridModelle_SelectionChanged);
            // Mono ends the models' edit after the click into the days and leaves no control focused; the days take it then.
            this.gridTage.MouseDown += (s, e) => BeginInvoke((System.Action)(() => gridTage.Focus()));
            this.numJahr.Dock = System.Windows.Forms.DockStyle.Top;
            this.numJahr.Maximum = 2100;
            this.numJahr.Minimum = 2000;
            this.numJahr.Name = "numJahr";
            this.numJahr.ValueChanged += new System.EventHandler(this.numJahr_ValueChanged);
            // 
            // EinstellungZeit
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tMain);
            this.Name = "EinstellungZeit";
            this.TabText = "Einstellungen Zeit";
            this.Text = "Einstellungen Zeit";
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>A page holding grid (its Tag, for "Neue Zeile") docked fill and, above or beside it, zusatz.</summary>
        private void Seite(string text, DataGridView grid, Control zusatz)
        {
            TabPage seite = new TabPage(text);
            seite.Name = text;
            seite.Tag = grid;
            // zusatz takes part only when it is itself a grid; otherwise the as-cast gives null
            // and it is skipped. Both grids get the same settings and the column handling of
            // grid_DataBindingComplete.
            foreach (DataGridView g in new[] { zusatz as DataGridView, grid })
            {
                if (g == null) continue;
                g.AllowUserToAddRows = false;
                g.AllowUserToDeleteRows = false;
                g.Dock = System.Windows.Forms.DockStyle.Fill;
                g.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grid_DataBindingComplete);
                seite.Controls.Add(g);
            }
            if (zusatz != null && !(zusatz is DataGridView)) seite.Controls.Add(zusatz);
            this.tabControl1.TabPages.Add(seite);
        }
    }
}
