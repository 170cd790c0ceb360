/*
 * Anzeigen is the single refresh path for the constructor and the button. It reads month, year and
 * branch, refills feiertage, then rebinds both grids, so the cell formatter always sees the
 * holidays of the month being shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// The leave planner ("Urlaubsplaner"): the employees of a branch (all without one) with the codes of
    /// their absences on each day of a month (DBAccess.standortSelect), coloured as in the employee's leave
    /// chart and the holidays of the year (DBAccess.ZeitSelectfeier) marked; below them the employees with
    /// their branch and working-time model (DBAccess.Mitarbeiterover).
    /// </summary>
    public class Urlaubsplan : DockContent
    {
        private ToolStrip tMain;
        private ToolStripComboBox cbmmonat;
        private ToolStripComboBox cbmfilialle;
        private ToolStripButton tMainAnzeigen;
        private NumericUpDown numJahr;
        private DataGridView gridDaten;
        private DataGridView gridMitarbeiter;
        private readonly List<int> feiertage = new List<int>();

        public Urlaubsplan()
        {
            InitializeComponent();
            cbmmonat.Items.AddRange(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames);
            // MonthNames holds thirteen entries; dropping the last leaves indexes 0 to 11 for
            // months 1 to 12.
            cbmmonat.Items.RemoveAt(12);
            cbmmonat.SelectedIndex = DateTime.Now.Month - 1;
            numJahr.Value = DateTime.Now.Year;
            Beleghilfe.Auswahl(cbmfilialle.ComboBox, "Name", DBAccess.FilialleSelect(0));
            // With no branch chosen, SelectedValue is null, which Anzeigen turns into branch 0.
            cbmfilialle.SelectedIndex = -1;
            Anzeigen();
        }

        private void Anzeigen()
        {
            int monat = cbmmonat.SelectedIndex + 1, jahr = Convert.ToInt32(numJahr.Value);
            short filiale = cbmfilialle.ComboBox.SelectedValue == null ? (short)0 : Convert.ToInt16(cbmfilialle.ComboBox.SelectedValue);
            feiertage.Clear();
            // The query returns the whole year, so only dates in the shown month are kept, and
            // only as day numbers: 03.10. is kept as 3 only when monat is 10.
            foreach (DataRow row in DBAccess.ZeitSelectfeier(jahr).Rows)
                if (Convert.ToDateTime(row["datum"]).Month == monat) feiertage.Add(Convert.ToDateTime(row["datum"]).Day);
            gridDaten.DataSource = DBAccess.standortSelect(monat, (short)jahr, filiale, 0);
            gridMitarbeiter.DataSource = DBAccess.Mitarbeiterover(0, filiale);
        }

        private void tMainAnzeigen_Click(object sender, EventArgs e)
        {
            Anzeigen();
        }

        /// <summary>The absence codes in the colours of the employee's leave chart; holidays red.</summary>
        private void gridDaten_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Column 0 and the header row are skipped; from column 1 on, a column index is taken
            // as the day of the month.
            if (e.ColumnIndex < 1 || e.RowIndex < 0) return;
            string code = Convert.ToString(e.Value);
            // An absence code's colour wins over the holiday red. A holiday column is red only in
            // cells without one of the six codes, and all other cells keep the default colour.
            string farbe = code == "U" ? "#92D050" : code == "K" ? "#FFFF00" : code == "SU" ? "#0070C0" : code == "FE" ? "#FF0000"
                : code == "A" ? "#FFC000" : code == "S" ? "#4F6228" : feiertage.Contains(e.ColumnIndex) ? "#FF0000" : null;
            if (farbe != null) e.CellStyle.BackColor = ColorTranslator.FromHtml(farbe);
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.cbmmonat = new System.Windows.Forms.ToolStripComboBox();
            this.cbmfilialle = new System.Windows.Forms.ToolStripComboBox();
            this.tMainAnzeigen = new System.Windows.Forms.ToolStripButton();
            this.numJahr = new System.Windows.Forms.NumericUpDown();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.gridMitarbeiter = new System.Windows.Forms.DataGridView();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain: month, year, branch, "Anzeigen"
            // 
            this.numJahr.Maximum = 2100;
            this.numJahr.Minimum = 2000;
            this.numJahr.Name = "numJahr";
            this.numJahr.Width = 70;
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbmmonat, new System.Windows.Forms.ToolStripControlHost(this.numJahr), this.cbmfilialle, this.tMainAnzeigen });
            this.tMain.Name = "tMain";
            this.cbmmonat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmmonat.Name = "cbmmonat";
            this.cbmfilialle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbmfilialle.Name = "cbmfilialle";
            this.cbmfilialle.ToolTipText = "Filiale (leer: alle)";
            this.tMainAnzeigen.Name = "tMainAnzeigen";
            this.tMainAnzeigen.Text = "Anzeigen";
            this.tMainAnzeigen.Click += new System.EventHandler(this.tMainAnzeigen_Click);
            // 
            // gridDaten, gridMitarbeiter
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDaten_CellFormatting);
            this.gridMitarbeiter.AllowUserToAddRows = false;
            this.gridMitarbeiter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridMitarbeiter.Height = 150;
            this.gridMitarbeiter.Name = "gridMitarbeiter";
            this.gridMitarbeiter.ReadOnly = true;
            // 
            // Urlaubsplan
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.gridMitarbeiter);
            this.Controls.Add(this.tMain);
            this.Name = "Urlaubsplan";
            this.TabText = "Urlaubsplan";
            this.Text = "Urlaubsplan";
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
