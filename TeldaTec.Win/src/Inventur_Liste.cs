/*
 * Overrides Lesen to fill the inherited article grid from the search box text. On each change of
 * that grid's current row, it reloads the two read-only detail grids in the bottom split panel for
 * that row's id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Inventure": the articles with their stock (ArtikelInventureSuche);
    /// below, the selected article's stock per store (ArtikellagerOverview) and the movements of its
    /// stock (PositionenSelectartikellagerhistorie).
    /// </summary>
    public class Inventur_Liste : Suchliste
    {
        private SplitContainer splitDetails;
        private DataGridView gridLager;
        private DataGridView gridHistorie;

        public Inventur_Liste()
            : base("Inventurliste")
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.splitDetails = new System.Windows.Forms.SplitContainer();
            this.gridLager = new System.Windows.Forms.DataGridView();
            this.gridHistorie = new System.Windows.Forms.DataGridView();
            this.splitDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitDetails
            // 
            this.splitDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitDetails.Height = 200;
            this.splitDetails.Name = "splitDetails";
            this.splitDetails.Panel1.Controls.Add(this.gridLager);
            this.splitDetails.Panel2.Controls.Add(this.gridHistorie);
            this.splitDetails.SplitterDistance = 300;
            // 
            // gridLager
            // 
            this.gridLager.AllowUserToAddRows = false;
            this.gridLager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLager.Name = "gridLager";
            this.gridLager.ReadOnly = true;
            // 
            // gridHistorie
            // 
            this.gridHistorie.AllowUserToAddRows = false;
            this.gridHistorie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHistorie.Name = "gridHistorie";
            this.gridHistorie.ReadOnly = true;
            // 
            // Inventur_Liste
            // 
            this.Controls.Add(this.splitDetails);
            this.gridDaten.MultiSelect = false;
            this.gridDaten.SelectionChanged += new System.EventHandler(this.gridDaten_SelectionChanged);
            this.splitDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.ArtikelInventureSuche(tMenueSucheText.Text, 0, 0, -1);
        }

        private void gridDaten_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows; the detail grids then keep showing the
            // previously selected article.
            if (gridDaten.CurrentRow == null) return;
            long id = Id(gridDaten.CurrentRow);
            gridLager.DataSource = DBAccess.ArtikellagerOverview(id);
            // This query takes the id as text.
            gridHistorie.DataSource = DBAccess.PositionenSelectartikellagerhistorie(id.ToString(), 0, 0, 0, 0, -1);
        }
    }
}
