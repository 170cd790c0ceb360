using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Cooperative members: the customers with their membership, as Genladen reads them. A double
    /// click opens the customer's membership (MitgliederSelectById) in the Mitglied dialog; the list
    /// is read again once it is saved.
    /// </summary>
    public class Genossenschaft : Liste
    {
        public Genossenschaft()
            : base("Mitglieder")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.Genladen();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (new Mitglied(Id(zeile)).ShowDialog() == DialogResult.OK) AktualSuche();
        }
    }

    /// <summary>
    /// The membership of a customer (MitgliedSelectInfo, a new one when it has none) in a grid; OK
    /// saves it through MitgliederDetailsUpdateTable.
    /// </summary>
    public class Mitglied : OkDialog
    {
        private long kundenId;
        private DataTable mitglied;
        private DataGridView gridDaten;

        public Mitglied(long kundenId)
        {
            this.kundenId = kundenId;
            InitializeComponent();
            mitglied = DBAccess.MitgliederSelectById(kundenId, 0);
            if (mitglied.Rows.Count == 0)
            {
                DataRow row = mitglied.NewRow();
                row["KundenId"] = kundenId;
                row["Eintritt"] = DateTime.Today;
                mitglied.Rows.Add(row);
            }
            gridDaten.DataSource = mitglied;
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
            // Mitglied
            // 
            Fenster("Mitglied", "Mitglied", 700, 130, new System.EventHandler(this.cmdOK_Click), false, this.gridDaten);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        private void gridDaten_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (string spalte in new[] { "Id", "LastUpdate", "KundenId" })
                gridDaten.Columns[spalte].Visible = false;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            this.BindingContext[mitglied].EndCurrentEdit();
            DBAccess.MitgliederDetailsUpdateTable(mitglied);
            DialogResult = DialogResult.OK;
        }
    }
}
