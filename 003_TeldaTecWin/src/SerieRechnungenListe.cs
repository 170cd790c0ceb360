using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Recurring invoice list: every template of SerieRechnungenSelectOverview. A double click opens
    /// the template in SerieRechnung.
    /// </summary>
    public class SerieRechnungenListe : DockContent
    {
        private DataGridView gridDaten;

        public SerieRechnungenListe()
        {
            InitializeComponent();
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
            // SerieRechnungenListe
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "SerieRechnungenListe";
            this.TabText = "Serienrechnungen";
            this.Text = "Serienrechnungen";
            this.Load += new System.EventHandler(this.SerieRechnungenListe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void SerieRechnungenListe_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.SerieRechnungenSelectOverview("");
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            SerieRechnung neu = new SerieRechnung((long)row["Id"], 0);
            neu.Show(DockPanel);
        }
    }
}
