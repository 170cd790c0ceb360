/*
 * Shows one production order in two read-only grids, the head above its positions, both read by id
 * when the window loads. Every print reuses the same Viewer.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// A production order, as the customer's order made it: its head (FertigungSelectById) and its
    /// positions (FertigungDetailsSelectByAngebotId); "Drucken" prints it (Viewer.OpenFertigung).
    /// </summary>
    public class Fertigungsauftrag : DockContent
    {
        private long id;
        private Viewer viewer = null;
        private ToolStrip tMain;
        private ToolStripButton tMainClose;
        private ToolStripButton tMainPrint;
        private DataGridView gridDaten;
        private DataGridView gridDetails;

        public Fertigungsauftrag(long id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void Fertigungsauftrag_Load(object sender, EventArgs e)
        {
            // Head and positions are read on Load. TabText takes FNummer from the first head row
            // and stays "Fertigungsauftrag" when the id finds none.
            gridDaten.DataSource = DBAccess.FertigungSelectById(id);
            gridDetails.DataSource = DBAccess.FertigungDetailsSelectByAngebotId(id, 0);
            if (gridDaten.Rows.Count > 0)
                TabText = "Fertigungsauftrag " + gridDaten.Rows[0].Cells["FNummer"].Value;
        }

        private void tMainPrint_Click(object sender, EventArgs e)
        {
            // The previous viewer, null on the first click, is passed to Beleghilfe.Vorschau, and
            // whatever it returns is kept for the next print.
            viewer = Beleghilfe.Vorschau(viewer, DockPanel);
            viewer.OpenFertigung(id);
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tMainPrint = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.gridDetails = new System.Windows.Forms.DataGridView();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainClose,
            this.tMainPrint});
            this.tMain.Name = "tMain";
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            this.tMainPrint.Name = "tMainPrint";
            this.tMainPrint.Text = "Drucken";
            this.tMainPrint.Click += new System.EventHandler(this.tMainPrint_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDaten.Height = 70;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            // 
            // gridDetails
            // 
            this.gridDetails.AllowUserToAddRows = false;
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = true;
            // 
            // Fertigungsauftrag
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDetails);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMain);
            this.Name = "Fertigungsauftrag";
            this.TabText = "Fertigungsauftrag";
            this.Text = "Fertigungsauftrag";
            this.Load += new System.EventHandler(this.Fertigungsauftrag_Load);
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
