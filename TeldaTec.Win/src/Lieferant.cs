/*
 * Shows one supplier's record in an editable grid, with the supplier article list below it,
 * narrowed to this supplier by a view filter. The record table is kept in a field because OK
 * writes that same table back, so Load must run before OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier editor (modal): the record of LieferantenSelectById in a grid, saved through
    /// LieferantenUpdateTable; OK saves and closes with DialogResult.OK. Below it the supplier's articles
    /// (LieferantenartikelSelect), which the article editor assigns. New suppliers are made by
    /// FormLieferantt, which gives them their number.
    /// </summary>
    public class Lieferant : OkDialog
    {
        private long id;
        private DataTable lieferant;
        private DataGridView gridDaten;
        private DataGridView gridArtikel;

        public Lieferant(long id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void Lieferant_Load(object sender, EventArgs e)
        {
            lieferant = DBAccess.LieferantenSelectById(id);
            gridDaten.DataSource = lieferant;
            DataTable artikel = DBAccess.LieferantenartikelSelect();
            // The whole result is fetched and narrowed here in the view. With id 42 the expression
            // reads LieferantId = 42.
            artikel.DefaultView.RowFilter = "LieferantId = " + id;
            gridArtikel.DataSource = artikel.DefaultView;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            // Both commits must run before the update. EndEdit ends the open cell, and
            // EndCurrentEdit moves the pending row edit into the table; without them the last
            // typed value is not saved.
            BindingContext[lieferant].EndCurrentEdit();
            DBAccess.LieferantenUpdateTable(lieferant);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.gridArtikel = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDaten.Height = 90;
            this.gridDaten.Name = "gridDaten";
            // 
            // gridArtikel
            // 
            this.gridArtikel.AllowUserToAddRows = false;
            this.gridArtikel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridArtikel.Name = "gridArtikel";
            this.gridArtikel.ReadOnly = true;
            // 
            // Lieferant
            // 
            Fenster("Lieferant", "Lieferant", 800, 400, this.cmdOK_Click, true, this.gridArtikel);
            this.Controls.Add(this.gridDaten);
            this.Load += new System.EventHandler(this.Lieferant_Load);
            this.ResumeLayout(false);
        }
    }
}
