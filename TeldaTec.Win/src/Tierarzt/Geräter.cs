/*
 * Loads one customer's service devices into a table that is bound to an editable grid, and writes
 * changes back on Speichern. Laden sets column defaults, so rows added in the grid carry the
 * customer id and a zero LastUpdate without those columns being shown. Speichern commits pending
 * edits, writes the table and calls Laden again, so the grid then shows the stored state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using TeldaTec.Logik;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Devices with a service interval of one customer, shown inside the customer window's tab: each device with its
    /// serial number, last service, interval in months and the next service; entered and changed in the grid and
    /// stored by Speichern.
    /// </summary>
    public class Geräter : Form
    {
        private long kundenId;
        private DataTable geraete;
        private ToolStrip tMenue;
        private ToolStripButton tMenueSpeichern;
        private DataGridView gridDaten;

        public Geräter(long kundenId)
        {
            // The id is stored before Laden runs, because Laden uses it both as the query
            // parameter and as the column default.
            this.kundenId = kundenId;
            InitializeComponent();
            Laden();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSpeichern = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new TeldaTec.Win.EnterDataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMenueSpeichern });
            this.tMenue.Name = "tMenue";
            this.tMenueSpeichern.Name = "tMenueSpeichern";
            this.tMenueSpeichern.Text = "Speichern";
            this.tMenueSpeichern.Click += new System.EventHandler(this.tMenueSpeichern_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDaten_DataBindingComplete);
            // 
            // Geräter
            // 
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "Geräter";
            this.Text = "Geräte";
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Laden()
        {
            SqlCommand abfrage = new SqlCommand("EXEC [dbo].[GeraeteserviceSelectById] @kundenId");
            abfrage.Parameters.AddWithValue("@kundenId", kundenId);
            geraete = DBAccess.Abfragetable(abfrage);
            // A row added in the grid takes this customer's id even though the KundenId column is
            // hidden.
            geraete.Columns["KundenId"].DefaultValue = kundenId;
            geraete.Columns["LastUpdate"].DefaultValue = 0L;
            // The next service is worked out from the others and not stored.
            geraete.Columns["Naechster"].ReadOnly = true;
            gridDaten.DataSource = geraete;
        }

        private void gridDaten_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (string spalte in new[] { "Id", "LastUpdate", "KundenId" })
                gridDaten.Columns[spalte].Visible = false;
            gridDaten.Columns["Naechster"].HeaderText = "Nächster Service";
        }

        private void tMenueSpeichern_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            this.BindingContext[geraete].EndCurrentEdit();
            // Only rows added since the last load are checked. An added row left without a
            // Bezeichnung is deleted, so blank grid rows are not written.
            foreach (DataRow row in geraete.Select("", "", DataViewRowState.Added))
                if (row["Bezeichnung"] == DBNull.Value) row.Delete();
            DBAccess.FibuUpdateTable(geraete, "Geraeteservice", 0);
            Laden();
        }
    }
}
