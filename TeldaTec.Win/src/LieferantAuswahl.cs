/*
 * Lists every supplier read-only, one whole row selectable at a time. The grid's double click and
 * the handler given to Fenster both run Auswahl, which leaves the chosen DataRow in Lieferante for
 * the caller to read after the dialog ends with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier picker: every supplier of LieferantenSelect; a double click or OK takes the
    /// current row as Lieferante and closes with OK.
    /// </summary>
    public class LieferantAuswahl : OkDialog
    {
        public DataRow Lieferante = null;

        private DataGridView gridDaten;

        public LieferantAuswahl()
        {
            InitializeComponent();
        }

        private void LieferantAuswahl_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.LieferantenSelect();
        }

        private void Auswahl(object sender, EventArgs e)
        {
            // An empty list has no current row; then nothing is chosen and the dialog stays open.
            if (gridDaten.CurrentRow == null) return;
            Lieferante = ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.DoubleClick += new System.EventHandler(this.Auswahl);
            Fenster("LieferantAuswahl", "Lieferant auswählen", 700, 400, this.Auswahl, false, this.gridDaten);
            this.Load += new System.EventHandler(this.LieferantAuswahl_Load);
            this.ResumeLayout(false);
        }
    }
}
