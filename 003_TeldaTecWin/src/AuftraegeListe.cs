using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order list: the orders of AuftraegeSelectOverview that the filter selects (empty for all).
    /// A double click opens the order.
    /// </summary>
    public class AuftraegeListe : DockContent
    {
        private DataGridView gridDaten;
        private string filter;

        public AuftraegeListe(int art, string filter)
        {
            InitializeComponent();
            this.filter = filter;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            // 
            // AuftraegeListe
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "AuftraegeListe";
            this.TabText = "Auftragsliste";
            this.Text = "Auftragsliste";
            this.Load += new System.EventHandler(this.AuftraegeListe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void AuftraegeListe_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.AuftraegeSelectOverview(filter);
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            Auftrag neu = new Auftrag((long)row["Id"], 0, 0);
            neu.Show(DockPanel);
        }
    }
}
