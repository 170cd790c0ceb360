using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Purchase list: every document of LieferungenSelectOverview. A double click opens it in
    /// Lieferung with the kind this list was opened with (1 price requests, 2 orders and
    /// deliveries), which picks Lieferung's column layout.
    /// </summary>
    public class Einkaufliste : DockContent
    {
        private DataGridView gridDaten;
        private int art;

        public Einkaufliste(int u, int art)
        {
            InitializeComponent();
            this.art = art;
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
            // Einkaufliste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "Einkaufliste";
            this.TabText = "Einkaufliste";
            this.Text = "Einkaufliste";
            this.Load += new System.EventHandler(this.Einkaufliste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void Einkaufliste_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.LieferungenSelectOverview("");
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            Lieferung neu = new Lieferung((long)row["Id"], 0, art);
            // Lieferung closes with OK after a save, so only then is the list read again.
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }
    }
}
