using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Base of the document editors (quote, order, delivery note): the record of SelectById in a
    /// grid, saved through UpdateTable. The tab text is the kind and the document number, and the
    /// tooltip holds the id, which is how Rechnungen finds an open document.
    /// </summary>
    public abstract class Belegeditor : DockContent
    {
        private long id;
        private int u;
        private string art;
        private string nummerFeld;
        private DataTable daten;
        private DataRow rowDaten = null;
        private ToolStrip toolStrip1;
        private ToolStripButton tMainSave;
        private DataGridView gridDaten;

        /// <param name="art">The kind, which the tab text starts with.</param>
        /// <param name="nummerFeld">The field of the document number.</param>
        protected Belegeditor(long id, int u, string art, string nummerFeld)
        {
            InitializeComponent(art);
            this.id = id;
            this.u = u;
            this.art = art;
            this.nummerFeld = nummerFeld;
            ToolTipText = Convert.ToString(id);
        }

        public DataRow RowDaten
        {
            get { return rowDaten; }
            set { rowDaten = value; }
        }

        protected abstract DataTable SelectById(long id);

        protected abstract void UpdateTable(DataTable table);

        /// <summary>The highest Nummer of the number range of the date.</summary>
        protected abstract long SelectMaxNr(DateTime datum);

        /// <summary>The document number built from Nummer and Datum.</summary>
        protected abstract string CreateNummer(long nummer, DateTime datum);

        private void Belegeditor_Load(object sender, EventArgs e)
        {
            daten = SelectById(id);
            // An unknown id opens an empty document; saving inserts it.
            if (daten.Rows.Count == 0)
                daten.Rows.Add(daten.NewRow());
            gridDaten.DataSource = daten;
            TabText = art + " " + daten.Rows[0][nummerFeld];
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            Speichern();
        }

        /// <summary>
        /// Stores the document and gives it its number.
        /// </summary>
        protected void Speichern()
        {
            if (daten == null)
                Belegeditor_Load(this, EventArgs.Empty);
            gridDaten.EndEdit();
            BindingContext[daten].EndCurrentEdit();
            DataRow row = daten.Rows[0];
            // As with invoices, a new document gets the next number of its number range, and the
            // document number is built once from Nummer and Datum and never rebuilt.
            if (row["Datum"] == DBNull.Value)
                row["Datum"] = DateTime.Now.Date;
            if (row["Nummer"] == DBNull.Value)
                row["Nummer"] = SelectMaxNr(Convert.ToDateTime(row["Datum"])) + 1;
            if (Convert.ToString(row[nummerFeld]) == "")
                row[nummerFeld] = CreateNummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
            UpdateTable(daten);
            id = (long)row["Id"];
            TabText = art + " " + row[nummerFeld];
            ToolTipText = Convert.ToString(id);
        }

        private void InitializeComponent(string art)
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
            // Belegeditor
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.toolStrip1);
            this.Name = GetType().Name;
            this.TabText = art;
            this.Text = art;
            this.Load += new System.EventHandler(this.Belegeditor_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
