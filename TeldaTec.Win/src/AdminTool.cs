using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Admin": the companies (FirmaSelectOverview), the users of the chosen one
    /// (Firmausertable) and the rights of the chosen user (BenutzerrechteSelectbyid), kept in the user database.
    /// "Speichern" stores all three; the rights of the user this installation runs as (setting userid) become its
    /// setting Rechte, which the navigation and the windows test.
    /// </summary>
    public class AdminTool : DockContent
    {
        private ToolStrip tMain;
        private ToolStripButton tMainSave;
        private ToolStripButton tMainClose;
        private DataGridView gridFirma;
        private DataGridView gridBenutzer;
        private DataGridView gridRechte;
        private DataTable firmen;
        private DataTable benutzer;
        private DataTable rechte;
        private DataRow rechteBenutzer;

        public AdminTool()
        {
            InitializeComponent();
            firmen = DBAccess.FirmaSelectOverview();
            gridFirma.DataSource = firmen;
        }

        private void InitializeComponent()
        {
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.gridFirma = new TeldaTec.Win.EnterDataGridView();
            this.gridBenutzer = new TeldaTec.Win.EnterDataGridView();
            this.gridRechte = new TeldaTec.Win.EnterDataGridView();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMainSave, this.tMainClose });
            this.tMain.Name = "tMain";
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // gridFirma, gridBenutzer, gridRechte: one above the other, the rights filling the rest
            // 
            this.gridFirma.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridFirma.Height = 180;
            this.gridFirma.Name = "gridFirma";
            this.gridFirma.SelectionChanged += new System.EventHandler(this.gridFirma_SelectionChanged);
            this.gridBenutzer.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridBenutzer.Height = 180;
            this.gridBenutzer.Name = "gridBenutzer";
            this.gridBenutzer.SelectionChanged += new System.EventHandler(this.gridBenutzer_SelectionChanged);
            this.gridRechte.AllowUserToAddRows = false;
            this.gridRechte.AllowUserToDeleteRows = false;
            this.gridRechte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRechte.Name = "gridRechte";
            foreach (DataGridView grid in new[] { this.gridFirma, this.gridBenutzer, this.gridRechte })
                grid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grid_DataBindingComplete);
            // 
            // AdminTool
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.gridRechte);
            this.Controls.Add(this.gridBenutzer);
            this.Controls.Add(this.gridFirma);
            this.Controls.Add(this.tMain);
            this.Name = "AdminTool";
            this.TabText = "Administration";
            this.Text = "Administration";
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // The keys are the database's; a right is only granted or not.
            foreach (string spalte in new[] { "Id", "LastUpdate", "FirmaId", "BenutzerId" })
                if (grid.Columns.Contains(spalte)) grid.Columns[spalte].Visible = false;
            if (grid == gridRechte)
                foreach (DataGridViewColumn spalte in grid.Columns) spalte.ReadOnly = spalte.Name != "erlaubt";
        }

        /// <summary>The users of the chosen company; a new one is that company's.</summary>
        private void gridFirma_SelectionChanged(object sender, EventArgs e)
        {
            if (gridFirma.CurrentRow == null || gridFirma.CurrentRow.IsNewRow) return;
            long firma = (long)((DataRowView)gridFirma.CurrentRow.DataBoundItem).Row["Id"];
            benutzer = DBAccess.Firmausertable(firma.ToString());
            benutzer.Columns["FirmaId"].DefaultValue = firma;
            gridBenutzer.DataSource = benutzer;
        }

        private void gridBenutzer_SelectionChanged(object sender, EventArgs e)
        {
            if (gridBenutzer.CurrentRow == null || gridBenutzer.CurrentRow.IsNewRow) return;
            rechteBenutzer = ((DataRowView)gridBenutzer.CurrentRow.DataBoundItem).Row;
            rechte = DBAccess.BenutzerrechteSelectbyid((long)rechteBenutzer["Id"]);
            gridRechte.DataSource = rechte;
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            // Mono's Validate does nothing: the cell and the line still being edited in a grid are ended here.
            foreach (DataGridView grid in new[] { gridFirma, gridBenutzer, gridRechte })
                if (grid.DataSource != null)
                {
                    grid.EndEdit();
                    BindingContext[grid.DataSource].EndCurrentEdit();
                }
            // Under Mono a grid's new line is a row as soon as it is entered; a company left empty is not stored (the
            // grid, left on it, would add it again).
            foreach (DataRow row in firmen.Select("", "", DataViewRowState.Added))
                if (EnterDataGridView.Leer(row))
                {
                    gridFirma.CurrentCell = null;
                    row.Delete();
                }
            DBAccess.FirmaUpdateTable(firmen);
            if (benutzer != null) DBAccess.BenutzerUpdateTable(benutzer);
            if (rechte != null)
            {
                // A user saved just now has his Id from the database only now.
                if (rechteBenutzer.RowState != DataRowState.Detached)
                    foreach (DataRow row in rechte.Select("BenutzerId < 0")) row["BenutzerId"] = rechteBenutzer["Id"];
                DBAccess.FirmaDetailsUpdateTable(rechte);
                string userid = Convert.ToString(rechte.Rows[0]["BenutzerId"]);
                if (userid == Properties.Settings.Default.userid)
                {
                    // One flag a position, as long as the default string; a position without a right is denied.
                    char[] recht = new string('0', Properties.Settings.Default.Properties["Rechte"].DefaultValue.ToString().Length).ToCharArray();
                    foreach (DataRow row in rechte.Rows.Cast<DataRow>().Where(r => Convert.ToBoolean(r["erlaubt"])))
                        recht[Convert.ToInt32(row["Recht"])] = '1';
                    Properties.Settings.Default.Rechte = new string(recht);
                    Properties.Settings.Default.Save();
                }
            }
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
