using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note editor: the record of LieferscheinSelectById in a grid, saved through LieferscheinUpdateTable.
    /// The tab text starts with "Lief" and the tooltip holds the id, which is how Rechnungen finds
    /// an open delivery note.
    /// </summary>
    public class Lieferschein : DockContent
    {
        private long id;
        private int u;
        private DataTable lieferschein;
        private DataRow rowDaten = null;
        private ToolStrip toolStrip1;
        private ToolStripButton tMainSave;
        private DataGridView gridDaten;

        public Lieferschein(long id, int u)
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

        private void Lieferschein_Load(object sender, EventArgs e)
        {
            lieferschein = DBAccess.LieferscheinSelectById(id);
            // An unknown id opens an empty note; saving inserts it.
            if (lieferschein.Rows.Count == 0)
                lieferschein.Rows.Add(lieferschein.NewRow());
            gridDaten.DataSource = lieferschein;
            TabText = "Lieferschein " + lieferschein.Rows[0]["LNummer"];
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            lerzeugen();
        }

        /// <summary>
        /// Stores the note and gives it its number. The till calls it on a note it has just
        /// converted from a receipt, between Show and Close.
        /// </summary>
        public void lerzeugen()
        {
            if (lieferschein == null)
                Lieferschein_Load(this, EventArgs.Empty);
            gridDaten.EndEdit();
            BindingContext[lieferschein].EndCurrentEdit();
            DBAccess.LieferscheinUpdateTable(lieferschein);
            DataRow row = lieferschein.Rows[0];
            id = (long)row["Id"];
            // As with invoices, the note number is built once from Nummer and Datum and never
            // rebuilt.
            if (Convert.ToString(row["LNummer"]) == "" && row["Nummer"] != DBNull.Value)
            {
                row["LNummer"] = Utils.CreateLNummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
                DBAccess.LieferscheinUpdateTable(lieferschein);
            }
            TabText = "Lieferschein " + row["LNummer"];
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
            // Lieferschein
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Lieferschein";
            this.TabText = "Lieferschein";
            this.Text = "Lieferschein";
            this.Load += new System.EventHandler(this.Lieferschein_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
