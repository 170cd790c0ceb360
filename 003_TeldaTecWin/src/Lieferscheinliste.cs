using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note list: the notes of LieferscheinSelectOverview that the filter selects
    /// (empty for all). A double click opens the note.
    /// </summary>
    public class Lieferscheinliste : DockContent
    {
        private DataGridView gridDaten;
        private string filter;

        public Lieferscheinliste(int art, string filter)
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
            // Lieferscheinliste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "Lieferscheinliste";
            this.TabText = "Lieferscheinliste";
            this.Text = "Lieferscheinliste";
            this.Load += new System.EventHandler(this.Lieferscheinliste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void Lieferscheinliste_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.LieferscheinSelectOverview(filter);
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
            Lieferschein neu = new Lieferschein((long)row["Id"], 0);
            neu.Show(DockPanel);
        }
    }
}
