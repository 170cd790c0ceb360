using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Quote editor: the record of AngeboteSelectById in a grid, saved through AngeboteUpdateTable.
    /// The tab text starts with "Ange" and the tooltip holds the id, which is how Rechnungen finds
    /// an open quote.
    /// </summary>
    public class Angebot : DockContent
    {
        private long id;
        private int u;
        private DataTable angebot;
        private DataRow rowDaten = null;
        private ToolStrip toolStrip1;
        private ToolStripButton tMainSave;
        private DataGridView gridDaten;

        public Angebot(long id, int u)
        {
            InitializeComponent();
            this.id = id;
            this.u = u;
            ToolTipText = Convert.ToString(id);
        }

        public DataRow RowDaten
        {
            get { return rowDaten; }
            set { rowDaten = value; }
        }

        private void Angebot_Load(object sender, EventArgs e)
        {
            angebot = DBAccess.AngeboteSelectById(id);
            // An unknown id opens an empty quote; saving inserts it.
            if (angebot.Rows.Count == 0)
                angebot.Rows.Add(angebot.NewRow());
            gridDaten.DataSource = angebot;
            TabText = "Angebot " + angebot.Rows[0]["ANummer"];
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            BindingContext[angebot].EndCurrentEdit();
            DBAccess.AngeboteUpdateTable(angebot);
            DataRow row = angebot.Rows[0];
            id = (long)row["Id"];
            // As with invoices, the quote number is built once from Nummer and Datum and never
            // rebuilt.
            if (Convert.ToString(row["ANummer"]) == "" && row["Nummer"] != DBNull.Value)
            {
                row["ANummer"] = Utils.CreateANummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
                DBAccess.AngeboteUpdateTable(angebot);
            }
            TabText = "Angebot " + row["ANummer"];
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
            // Angebot
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Angebot";
            this.TabText = "Angebot";
            this.Text = "Angebot";
            this.Load += new System.EventHandler(this.Angebot_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
