using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Employee list: every employee of MitarbeiterSelectOverview. A double click opens the employee
    /// in Mitarbeiter.
    /// </summary>
    public class Mitarbeiterliste : DockContent
    {
        private DataGridView gridDaten;

        public Mitarbeiterliste()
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
            // Mitarbeiterliste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "Mitarbeiterliste";
            this.TabText = "Mitarbeiterliste";
            this.Text = "Mitarbeiterliste";
            this.Load += new System.EventHandler(this.Mitarbeiterliste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void Mitarbeiterliste_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.SelectOverviewmit("");
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            Mitarbeiter neu = new Mitarbeiter((long)row["Id"], 0);
            neu.Show(DockPanel);
        }
    }
}
