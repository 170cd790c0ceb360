/*
 * Shows the herd of one farm, and for the chosen animal its treatments read-only and its
 * inseminations editable. Pressing Enter with a whole number in the farm box loads the herd. Each
 * selection change reloads both lower grids and keeps the ear tag in ohr, so new inseminations
 * default to it. The inseminator column is bound to the BesamerSelect table, and CellFormatting
 * maps a stored id to a name from that same table. Speichern commits edits, drops new rows without
 * a date, writes the table and reloads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Angebote" under Grosstiere: the cattle master. Enter in the box "Betrieb" lists
    /// the herd of the farm with that number (Auswahlrinder); the chosen animal shows its treatments (TierebeSelect) and
    /// its inseminations (BesamungSelectById), which are entered and changed in their grid, the inseminator chosen
    /// among the clerks (BesamerSelect), and stored by Speichern.
    /// </summary>
    public class RinderStamm : DockContent
    {
        private DataTable besamungen;
        private string ohr = "";
        private ToolStrip tMenue;
        private ToolStripTextBox tMenueBetrieb;
        private ToolStripButton tMenueSpeichern;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private DataGridView gridRinder;
        private DataGridView gridBehandlungen;
        private DataGridView gridBesamungen;
        private DataGridViewTextBoxColumn colDatum;
        private DataGridViewComboBoxColumn colBesamer;
        private DataGridViewTextBoxColumn colStier;
        private DataGridViewTextBoxColumn colBemerkung;

        public RinderStamm()
        {
            InitializeComponent();
            // CellFormatting casts this source back to a DataTable, so it has to remain one.
            colBesamer.DataSource = DBAccess.BesamerSelect();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueBetrieb = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueSpeichern = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.gridRinder = new System.Windows.Forms.DataGridView();
            this.gridBehandlungen = new System.Windows.Forms.DataGridView();
            // The account grid of the bank lines: Mono's combo box cell of the inseminator hands on his name, the grid his Id.
            this.gridBesamungen = new TeldaTec.Win.Fibu.Mykontogridfibukonto();
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBesamer = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colStier = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBemerkung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tMenue.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRinder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBehandlungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBesamungen)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripLabel("Betrieb"),
            this.tMenueBetrieb,
            this.tMenueSpeichern});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueBetrieb
            // 
            this.tMenueBetrieb.AutoSize = false;
            this.tMenueBetrieb.Name = "tMenueBetrieb";
            this.tMenueBetrieb.Size = new System.Drawing.Size(150, 25);
            this.tMenueBetrieb.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tMenueBetrieb.ToolTipText = "Betriebsnummer (Enter)";
            this.tMenueBetrieb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tMenueBetrieb_KeyDown);
            // 
            // tMenueSpeichern
            // 
            this.tMenueSpeichern.Name = "tMenueSpeichern";
            this.tMenueSpeichern.Text = "Speichern";
            this.tMenueSpeichern.Click += new System.EventHandler(this.tMenueSpeichern_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.gridRinder);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 575);
            this.splitContainer1.SplitterDistance = 400;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.gridBehandlungen);
            this.splitContainer2.Panel2.Controls.Add(this.gridBesamungen);
            this.splitContainer2.Size = new System.Drawing.Size(596, 575);
            this.splitContainer2.SplitterDistance = 250;
            // 
            // gridRinder
            // 
            this.gridRinder.AllowUserToAddRows = false;
            this.gridRinder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRinder.Name = "gridRinder";
            this.gridRinder.ReadOnly = true;
            this.gridRinder.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRinder.SelectionChanged += new System.EventHandler(this.gridRinder_SelectionChanged);
            // 
            // gridBehandlungen
            // 
            this.gridBehandlungen.AllowUserToAddRows = false;
            this.gridBehandlungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBehandlungen.Name = "gridBehandlungen";
            this.gridBehandlungen.ReadOnly = true;
            // 
            // gridBesamungen
            // 
            this.gridBesamungen.AutoGenerateColumns = false;
            this.gridBesamungen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDatum,
            this.colBesamer,
            this.colStier,
            this.colBemerkung});
            this.gridBesamungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBesamungen.Name = "gridBesamungen";
            this.gridBesamungen.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridBesamungen_CellFormatting);
            this.colDatum.DataPropertyName = "Datum";
            this.colDatum.HeaderText = "Datum";
            this.colDatum.Name = "colDatum";
            // The inseminator is chosen by name.
            this.colBesamer.DataPropertyName = "BesamerId";
            this.colBesamer.DisplayMember = "Name";
            this.colBesamer.HeaderText = "Besamer";
            this.colBesamer.Name = "colBesamer";
            this.colBesamer.ValueMember = "Id";
            this.colStier.DataPropertyName = "Stier";
            this.colStier.HeaderText = "Stier";
            this.colStier.Name = "colStier";
            this.colBemerkung.DataPropertyName = "Bemerkung";
            this.colBemerkung.HeaderText = "Bemerkung";
            this.colBemerkung.Name = "colBemerkung";
            // 
            // RinderStamm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tMenue);
            this.Name = "RinderStamm";
            this.TabText = "Rinderstamm";
            this.Text = "Rinderstamm";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridRinder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBehandlungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBesamungen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tMenueBetrieb_KeyDown(object sender, KeyEventArgs e)
        {
            int lfbis;
            // Other keys leave the grid unchanged, and so does text that is not a whole number,
            // such as "12a".
            if (e.KeyCode != Keys.Return || !int.TryParse(tMenueBetrieb.Text, out lfbis)) return;
            gridRinder.DataSource = DBAccess.Auswahlrinder(lfbis);
            // This stops the Enter from being passed on to the box as a key press.
            e.SuppressKeyPress = true;
        }

        /// <summary>The chosen animal's treatments and inseminations; a new insemination is of its ear tag.</summary>
        private void gridRinder_SelectionChanged(object sender, EventArgs e)
        {
            // The handler can run with no bound current row, for example when the grid is empty.
            // In that case the lower grids keep their data.
            if (gridRinder.CurrentRow == null || gridRinder.CurrentRow.DataBoundItem == null) return;
            DataRow tier = ((DataRowView)gridRinder.CurrentRow.DataBoundItem).Row;
            ohr = Convert.ToString(tier["Ohrmarkennummer"]);
            gridBehandlungen.DataSource = DBAccess.TierebeSelect(Convert.ToInt64(tier["Id"]));
            BesamungenLaden();
        }

        private void BesamungenLaden()
        {
            besamungen = DBAccess.BesamungSelectById(ohr);
            // Rows added in the grid take the chosen animal's ear tag.
            besamungen.Columns["Ohrmarkennummer"].DefaultValue = ohr;
            besamungen.Columns["LastUpdate"].DefaultValue = 0L;
            gridBesamungen.DataSource = besamungen;
        }

        /// <summary>Mono's combo box cell shows the inseminator's Id; his name is given here.</summary>
        private void gridBesamungen_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (gridBesamungen.Columns[e.ColumnIndex] != colBesamer || e.Value == null || e.Value == DBNull.Value) return;
            // The value is converted to a number before it goes into the filter, so a value of 7
            // gives "Id = 7". With no match, the raw value stays in the cell.
            DataRow[] besamer = ((DataTable)colBesamer.DataSource).Select("Id = " + Convert.ToInt64(e.Value));
            if (besamer.Length > 0)
            {
                e.Value = besamer[0]["Name"];
                e.FormattingApplied = true;
            }
        }

        private void tMenueSpeichern_Click(object sender, EventArgs e)
        {
            // Before any animal has been chosen there is no table to save.
            if (besamungen == null) return;
            gridBesamungen.EndEdit();
            this.BindingContext[besamungen].EndCurrentEdit();
            // Only rows added since the last load and left without a date are deleted before
            // writing.
            foreach (DataRow row in besamungen.Select("", "", DataViewRowState.Added))
                if (row["Datum"] == DBNull.Value) row.Delete();
            DBAccess.FibuUpdateTable(besamungen, "Besamung", 0);
            BesamungenLaden();
        }
    }
}
