using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Order editor: the record of AuftraegeSelectById in a grid, saved through AuftraegeUpdateTable.
    /// The tab text starts with "Auft" and the tooltip holds the id, which is how Rechnungen finds
    /// an open order.
    /// </summary>
    public class Auftrag : DockContent
    {
        private long id;
        private int u;
        private int art;
        private DataTable auftrag;
        private DataRow rowDaten = null;
        private ToolStrip toolStrip1;
        private ToolStripButton tMainSave;
        private DataGridView gridDaten;

        public Auftrag(long id, int u, int art)
        {
            InitializeComponent();
            this.id = id;
            this.u = u;
            this.art = art;
            ToolTipText = Convert.ToString(id);
        }

        public DataRow RowDaten
        {
            get { return rowDaten; }
            set { rowDaten = value; }
        }

        private void Auftrag_Load(object sender, EventArgs e)
        {
            auftrag = DBAccess.AuftraegeSelectById(id);
            // An unknown id opens an empty order; saving inserts it.
            if (auftrag.Rows.Count == 0)
                auftrag.Rows.Add(auftrag.NewRow());
            gridDaten.DataSource = auftrag;
            TabText = "Auftrag " + auftrag.Rows[0]["AuNummer"];
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            BindingContext[auftrag].EndCurrentEdit();
            DBAccess.AuftraegeUpdateTable(auftrag);
            DataRow row = auftrag.Rows[0];
            id = (long)row["Id"];
            // As with invoices, the order number is built once from Nummer and Datum and never
            // rebuilt.
            if (Convert.ToString(row["AuNummer"]) == "" && row["Nummer"] != DBNull.Value)
            {
                row["AuNummer"] = Utils.CreateAuNummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
                DBAccess.AuftraegeUpdateTable(auftrag);
            }
            TabText = "Auftrag " + row["AuNummer"];
            ToolTipText = Convert.ToString(id);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMainSave });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tMainSave
            // 
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            // 
            // Auftrag
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Auftrag";
            this.TabText = "Auftrag";
            this.Text = "Auftrag";
            this.Load += new System.EventHandler(this.Auftrag_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
