/*
 * Lists, read-only, the rows that TierestammSelect returns for the art given to the constructor,
 * and opens a reminder for the current row as a document in the same dock panel. The rows are
 * loaded when the window loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Impf": the animals whose vaccination (the customer window's Tierstamm, Impfung)
    /// is due by the end of next month, with their owner (TierestammSelect with art 0). "Erinnerung" shows the
    /// reminder of the chosen animal (Fibu_Report.OpenImpfung) with the text of the box, "Tier" standing for its name.
    /// </summary>
    public class Impf : DockContent
    {
        private int art;
        private ToolStrip tMenue;
        private ToolStripTextBox tMenueText;
        private ToolStripButton tMenueErinnerung;
        private DataGridView gridDaten;

        public Impf(int art)
        {
            this.art = art;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueText = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueErinnerung = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueText,
            this.tMenueErinnerung});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueText
            // 
            this.tMenueText.AutoSize = false;
            this.tMenueText.Name = "tMenueText";
            this.tMenueText.Size = new System.Drawing.Size(400, 25);
            this.tMenueText.TextBox.MinimumSize = new System.Drawing.Size(400, 0);
            this.tMenueText.Text = "Bei Tier ist die nächste Impfung fällig.";
            // 
            // tMenueErinnerung
            // 
            this.tMenueErinnerung.Name = "tMenueErinnerung";
            this.tMenueErinnerung.Text = "Erinnerung";
            this.tMenueErinnerung.Click += new System.EventHandler(this.tMenueErinnerung_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Impf
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "Impf";
            this.TabText = "Impfungen";
            this.Text = "Impfungen";
            this.Load += new System.EventHandler(this.Impf_Load);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Impf_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.TierestammSelect(0, art, 0, 0);
        }

        private void tMenueErinnerung_Click(object sender, EventArgs e)
        {
            // With no current row, for example when the list is empty, the click does nothing.
            if (gridDaten.CurrentRow == null) return;
            Fibu.Fibu_Report erinnerung = new Fibu.Fibu_Report();
            // The cast expects each bound item to be a DataRowView. Its underlying row is handed
            // on together with the text typed in the box.
            erinnerung.OpenImpfung(((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row, tMenueText.Text, false);
            erinnerung.Show(DockPanel);
        }
    }
}
