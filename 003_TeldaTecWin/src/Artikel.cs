using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Article editor (modal): the record of ArtikelSelectById in a grid, saved through
    /// ArtikelUpdateTable; OK saves and closes with DialogResult.OK. Id 0 opens a new article in
    /// the group that the till has put into the artikelgruppe setting.
    /// </summary>
    public class Artikel : OkDialog
    {
        private long id;
        private DataTable artikel;
        private DataGridView gridDaten;

        public Artikel(long id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void Artikel_Load(object sender, EventArgs e)
        {
            artikel = DBAccess.ArtikelSelectById(id);
            if (artikel.Rows.Count == 0)
            {
                DataRow row = artikel.NewRow();
                if (Properties.Settings.Default.artikelgruppe != "")
                    row["Artikelgruppe"] = Properties.Settings.Default.artikelgruppe;
                artikel.Rows.Add(row);
            }
            gridDaten.DataSource = artikel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            BindingContext[artikel].EndCurrentEdit();
            DBAccess.ArtikelUpdateTable(artikel);
            DialogResult = DialogResult.OK;
            // Also closes the editor where FormContainer shows it as a page instead of a dialog.
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            // 
            // Artikel
            // 
            Fenster("Artikel", "Artikel", 800, 300, this.cmdOK_Click, true, this.gridDaten);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.Load += new System.EventHandler(this.Artikel_Load);
            this.ResumeLayout(false);
        }
    }
}
