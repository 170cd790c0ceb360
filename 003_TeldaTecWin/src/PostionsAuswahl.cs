using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Position picker: the positions ArtikelSelectTextByString finds for the search text. Its
    /// columns carry the names of GridDetailsKunde's grid (colText, colPreis, Column1 for the
    /// document number, ...), because the caller copies Detail.Cells[name] into its own row by
    /// column name. Shown with ShowDialog a double click or Enter hands the row back through Detail
    /// and closes with OK.
    /// </summary>
    public class PostionsAuswahl : DockContent
    {
        /// <summary>Column name and data field, as in GridDetailsKunde.</summary>
        private static readonly string[,] spalten = {
            { "colStatus", "" }, { "Column1", "Rnummer" }, { "Column2", "Datum" }, { "colArtNr", "ArtikelId" },
            { "colText", "Text" }, { "colMwSt", "MwStSatz" }, { "colEK", "Einkaufspreis" }, { "colEKBrutto", "EKBrutto" },
            { "colDB", "DB" }, { "colDBBrutto", "DBBrutto" }, { "colDBProz", "DBProz" }, { "colLP", "Listenpreis" },
            { "colLPBrutto", "LPBrutto" }, { "colRabatt", "Rabatt" }, { "colPreis", "Preis" }, { "colPreisBrutto", "PreisBrutto" },
            { "colSumme", "Summe" }, { "colSummeBrutto", "SummeBrutto" } };

        private ToolStrip tMenue;
        private ToolStripTextBox tMenueSucheText;
        private DataGridView gridDaten;
        private DataGridViewRow detail = null;

        public PostionsAuswahl(int art)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueSucheText
            // 
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.AutoGenerateColumns = false;
            for (int i = 0; i < spalten.GetLength(0); i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = spalten[i, 0];
                col.DataPropertyName = spalten[i, 1];
                col.HeaderText = spalten[i, 1];
                this.gridDaten.Columns.Add(col);
            }
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDaten_KeyDown);
            // 
            // PostionsAuswahl
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "PostionsAuswahl";
            this.TabText = "Positionsauswahl";
            this.Text = "Positionsauswahl";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string SucheText
        {
            get { return tMenueSucheText.Text; }
            set { tMenueSucheText.Text = value; }
        }

        /// <summary>
        /// The row picked with a double click or Enter; null until one is picked.
        /// </summary>
        public DataGridViewRow Detail
        {
            get { return detail; }
        }

        public void SucheStart()
        {
            gridDaten.DataSource = DBAccess.ArtikelSelectTextByString(SucheText, 0, 0);
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SucheStart();
                e.Handled = true;
            }
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) picks nothing.
            if (e.RowIndex >= 0) Auswahl(gridDaten.Rows[e.RowIndex]);
        }

        private void gridDaten_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && gridDaten.CurrentRow != null)
            {
                Auswahl(gridDaten.CurrentRow);
                e.Handled = true;
            }
        }

        private void Auswahl(DataGridViewRow row)
        {
            // Docked from the navigation there is no caller to hand the row to.
            if (Modal)
            {
                detail = row;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
