using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier list: every supplier of LieferantenSelectOverview. Shown with ShowDialog it is a
    /// picker and a double click closes it with OK.
    /// </summary>
    public class Lieferantenliste : DockContent
    {
        private DataGridView gridDaten;

        public Lieferantenliste(int art)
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
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            // 
            // Lieferantenliste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = "Lieferantenliste";
            this.TabText = "Lieferantenliste";
            this.Text = "Lieferantenliste";
            this.Load += new System.EventHandler(this.Lieferantenliste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void Lieferantenliste_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.SelectOverviewl("");
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) picks nothing.
            if (e.RowIndex >= 0 && Modal) DialogResult = DialogResult.OK;
        }
    }
}
