using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Provision": the clerks with the net sales and the commission of their
    /// invoices (ProvisionSelectOverview). A double click opens the clerk's invoices in the Provision dialog; the
    /// list is read again once they are saved.
    /// </summary>
    public class Provisionliste : Liste
    {
        public Provisionliste()
            : base("Provisionsliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.ProvisionSelectOverview(0);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (new Provision(Id(zeile)).ShowDialog() == DialogResult.OK) AktualSuche();
        }
    }

    /// <summary>
    /// The invoices of a clerk with their commission rate (ProvisionDetailsSelectByProvisionId); the rate is
    /// edited, OK saves it through ProvisionDetailsUpdateTable.
    /// </summary>
    public class Provision : OkDialog
    {
        private DataTable provision;
        private DataGridView gridDaten;

        public Provision(long sachbearbeiterId)
        {
            InitializeComponent();
            provision = DBAccess.ProvisionDetailsSelectByProvisionId(sachbearbeiterId);
            gridDaten.DataSource = provision;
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
            this.gridDaten.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDaten_DataBindingComplete);
            // 
            // Provision
            // 
            Fenster("Provision", "Provision", 700, 400, new System.EventHandler(this.cmdOK_Click), false, this.gridDaten);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void gridDaten_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn spalte in gridDaten.Columns)
                spalte.ReadOnly = spalte.Name != "Provision";
            gridDaten.Columns["Id"].Visible = false;
            gridDaten.Columns["LastUpdate"].Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            this.BindingContext[provision].EndCurrentEdit();
            DBAccess.ProvisionDetailsUpdateTable(provision);
            DialogResult = DialogResult.OK;
        }
    }
}
