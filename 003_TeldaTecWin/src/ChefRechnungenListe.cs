using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Management invoice overview: every invoice of RechnungenSelectOverviews. A double click opens
    /// the invoice unless a user has locked it, as in RechnungenListe.
    /// </summary>
    public class ChefRechnungenListe : DockContent
    {
        private DataGridView gridDaten;

        public ChefRechnungenListe(bool chef)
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
            // ChefRechnungenListe
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "ChefRechnungenListe";
            this.TabText = "Chefübersicht";
            this.Text = "Chefübersicht";
            this.Load += new System.EventHandler(this.ChefRechnungenListe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void ChefRechnungenListe_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.RechnungenSelectOverviews("");
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            // 11 is the lock code of Rechnunggesperrt; any other value opens the invoice.
            if (DBAccess.Rechnunggesperrt((long)row["Id"]) == 11)
            {
                MessageBox.Show("Rechnung von Anwender gesperrt!");
            }
            else
            {
                Rechnungen neu = new Rechnungen((long)row["Id"], 10);
                neu.Show(DockPanel);
            }
        }
    }
}
