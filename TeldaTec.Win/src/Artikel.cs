/*
 * Keeps three tables in the editor's state: the article, every supplier link filtered to this
 * article through the table's view, and the article's parts. The field id starts as the opened
 * article's id, or 0 for a new one, and Speichern replaces it with the stored id. Rows added by
 * the buttons before the first save carry 0 and are rewired to the new id when saving. Saving
 * writes the article before its suppliers and parts, and the EAN button saves first so that the
 * code is tied to a stored article.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Article editor (modal): the record of ArtikelSelectById in a grid, saved through
    /// ArtikelUpdateTable; OK saves and closes with DialogResult.OK. Id 0 opens a new article in
    /// the group that the till has put into the artikelgruppe setting. Below it the article's suppliers
    /// (LieferantenartikelSelect, saved through ArtikellieferantDetailsUpdateTable; "Lieferant..." adds one
    /// picked in LieferantAuswahl) and its parts (ArtikelunternDetailsSelectByRechnungenId, saved through
    /// ArtikelunterDetailsUpdateTable; "Teil..." adds one picked in the article list); "EAN-Code" stores a
    /// scanned code (artikelean). Its unit is offered from EinheitenSelect1.
    /// </summary>
    public class Artikel : OkDialog
    {
        private long id;
        private DataTable artikel;
        private DataTable lieferanten;
        private DataTable teile;
        private DataGridView gridDaten;
        private TabControl tabDetails;
        private TabPage tabLieferanten;
        private TabPage tabTeile;
        private DataGridView gridLieferanten;
        private DataGridViewTextBoxColumn colLieferant;
        private DataGridViewTextBoxColumn colBestellnr;
        private DataGridViewTextBoxColumn colLieferantEK;
        private DataGridView gridTeile;
        private DataGridViewTextBoxColumn colTeil;
        private DataGridViewTextBoxColumn colTeilMenge;
        private Button cmdEan;
        private Button cmdLieferant;
        private Button cmdTeil;

        public Artikel(long id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void Artikel_Load(object sender, EventArgs e)
        {
            // An empty result, as for id 0, leads to one blank row, so row 0 exists from here on.
            artikel = DBAccess.ArtikelSelectById(id);
            if (artikel.Rows.Count == 0)
            {
                DataRow row = artikel.NewRow();
                // The group is preset only when the setting is not empty.
                if (Properties.Settings.Default.artikelgruppe != "")
                    row["Artikelgruppe"] = Properties.Settings.Default.artikelgruppe;
                artikel.Rows.Add(row);
            }
            gridDaten.DataSource = artikel;
            // The units offered for the unit column (the text stays free, as in the position grids).
            AutoCompleteStringCollection einheiten = new AutoCompleteStringCollection();
            foreach (DataRow row in DBAccess.EinheitenSelect1().Rows)
                einheiten.Add(Convert.ToString(row["Einheit"]));
            // The collection is kept in Tag so the editing handler can fetch it without reloading
            // the units.
            gridDaten.Tag = einheiten;

            lieferanten = DBAccess.LieferantenartikelSelect();
            // For a new article the filter is ArtikelId = 0, which matches exactly the supplier
            // rows added before the first save.
            lieferanten.DefaultView.RowFilter = "ArtikelId = " + id;
            // Shown, not stored: the supplier is LieferantId, the article ArtikelId.
            lieferanten.Columns["Name1"].ReadOnly = true;
            lieferanten.Columns["Text"].ReadOnly = true;
            gridLieferanten.DataSource = lieferanten.DefaultView;

            // The second argument is always 0 here; for a new article id is 0 as well.
            teile = DBAccess.ArtikelunternDetailsSelectByRechnungenId(id, 0);
            gridTeile.DataSource = teile;
        }

        private void gridDaten_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one TextBox for all its text columns, so autocompletion must be
            // switched off explicitly for the other columns, or the unit list would follow the
            // editor into them.
            TextBox feld = e.Control as TextBox;
            if (feld == null) return;
            bool einheit = gridDaten.CurrentCell.OwningColumn.DataPropertyName == "Einheit";
            feld.AutoCompleteCustomSource = einheit ? (AutoCompleteStringCollection)gridDaten.Tag : null;
            feld.AutoCompleteSource = einheit ? AutoCompleteSource.CustomSource : AutoCompleteSource.None;
            feld.AutoCompleteMode = einheit ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Speichern();
            // If Speichern throws, DialogResult is never set and the dialog stays open.
            DialogResult = DialogResult.OK;
            // Also closes the editor where FormContainer shows it as a page instead of a dialog.
            Close();
        }

        /// <summary>The article first, so that a new one has its Id for its suppliers and parts.</summary>
        private void Speichern()
        {
            foreach (DataGridView grid in new[] { gridDaten, gridLieferanten, gridTeile })
            {
                // EndEdit and EndCurrentEdit push a cell or row still being edited into its table;
                // without them, the last typed value would be missing from the update.
                grid.EndEdit();
                BindingContext[grid.DataSource].EndCurrentEdit();
            }
            DBAccess.ArtikelUpdateTable(artikel);
            // The cast needs a non-null Int64 in Id after the update; for a new article, this must
            // be the id written back by ArtikelUpdateTable.
            id = (long)artikel.Rows[0]["Id"];
            // Select skips deleted rows. For example, after the first save gives the article id
            // 57, every added supplier row with ArtikelId 0 gets 57.
            foreach (DataRow row in lieferanten.Select("ArtikelId = 0"))
                row["ArtikelId"] = id;
            // The filter is reset because the old filter on 0 would now hide the rewired rows.
            lieferanten.DefaultView.RowFilter = "ArtikelId = " + id;
            // The whole table goes to the update, including the rows of other articles hidden by
            // the filter.
            DBAccess.ArtikellieferantDetailsUpdateTable(lieferanten);
            foreach (DataRow row in teile.Rows)
                if (row.RowState != DataRowState.Deleted)
                {
                    row["HauptartikelId"] = id;
                    row["Set"] = true;
                }
            DBAccess.ArtikelunterDetailsUpdateTable(teile);
        }

        private void cmdEan_Click(object sender, EventArgs e)
        {
            InputBoxResult ean = InputBox.Show("EAN-Code scannen oder eingeben", "EAN-Code", "", 300, 300);
            // A cancelled dialog or an empty input changes nothing and does not save.
            if (ean.ReturnCode != DialogResult.OK || ean.Text == "") return;
            // A new article is stored first, so that the code has an article.
            Speichern();
            // An empty return string is treated as a failed store.
            if (DBAccess.artikelean(id, ean.Text) == "")
                MessageBox.Show("Der EAN-Code " + ean.Text + " wurde nicht gespeichert.", "EAN-Code");
            // The article is reloaded and rebound so that the grid shows the stored state after
            // the save.
            artikel = DBAccess.ArtikelSelectById(id);
            gridDaten.DataSource = artikel;
        }

        private void cmdLieferant_Click(object sender, EventArgs e)
        {
            LieferantAuswahl auswahl = new LieferantAuswahl();
            if (auswahl.ShowDialog() != DialogResult.OK) return;
            DataRow row = lieferanten.NewRow();
            // Before the first save, id is 0 here; Speichern later replaces it with the real id.
            row["ArtikelId"] = id;
            row["LieferantId"] = auswahl.Lieferante["Id"];
            row["Name1"] = auswahl.Lieferante["Name1"];
            lieferanten.Rows.Add(row);
        }

        private void cmdTeil_Click(object sender, EventArgs e)
        {
            // The picked row's colArtNr cell becomes the part's ArtikelId, and the quantity starts
            // at 1.
            Artikelliste auswahl = new Artikelliste(0);
            if (auswahl.ShowDialog() != DialogResult.OK) return;
            DataRow row = teile.NewRow();
            row["ArtikelId"] = auswahl.Detail.Cells["colArtNr"].Value;
            row["Text"] = auswahl.Detail.Cells["colText"].Value;
            row["Menge"] = 1;
            teile.Rows.Add(row);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // This closes without calling Speichern, so edits in all three tables are dropped.
            Close();
        }

        /// <summary>
        /// User-added rows are off in all three grids, so new rows come only from Load and the two
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tabDetails = new System.Windows.Forms.TabControl();
            this.tabLieferanten = new System.Windows.Forms.TabPage();
            this.tabTeile = new System.Windows.Forms.TabPage();
            this.gridLieferanten = new System.Windows.Forms.DataGridView();
            this.colLieferant = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBestellnr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLieferantEK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridTeile = new System.Windows.Forms.DataGridView();
            this.colTeil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTeilMenge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdEan = new System.Windows.Forms.Button();
            this.cmdLieferant = new System.Windows.Forms.Button();
            this.cmdTeil = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDaten.Height = 90;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridDaten_EditingControlShowing);
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.tabLieferanten);
            this.tabDetails.Controls.Add(this.tabTeile);
            this.tabDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDetails.Name = "tabDetails";
            // 
            // tabLieferanten
            // 
            this.tabLieferanten.Controls.Add(this.gridLieferanten);
            this.tabLieferanten.Name = "tabLieferanten";
            this.tabLieferanten.Text = "Lieferanten";
            // 
            // gridLieferanten
            // 
            this.gridLieferanten.AllowUserToAddRows = false;
            this.gridLieferanten.AutoGenerateColumns = false;
            this.gridLieferanten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLieferant,
            this.colBestellnr,
            this.colLieferantEK});
            this.gridLieferanten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLieferanten.Name = "gridLieferanten";
            this.colLieferant.DataPropertyName = "Name1";
            this.colLieferant.HeaderText = "Lieferant";
            this.colLieferant.Name = "colLieferant";
            this.colLieferant.ReadOnly = true;
            this.colLieferant.Width = 250;
            this.colBestellnr.DataPropertyName = "Bestellnr";
            this.colBestellnr.HeaderText = "Bestellnr.";
            this.colBestellnr.Name = "colBestellnr";
            this.colLieferantEK.DataPropertyName = "Einkaufspreis";
            this.colLieferantEK.HeaderText = "Einkaufspreis";
            this.colLieferantEK.Name = "colLieferantEK";
            // 
            // tabTeile
            // 
            this.tabTeile.Controls.Add(this.gridTeile);
            this.tabTeile.Name = "tabTeile";
            this.tabTeile.Text = "Stückliste";
            // 
            // gridTeile
            // 
            this.gridTeile.AllowUserToAddRows = false;
            this.gridTeile.AutoGenerateColumns = false;
            this.gridTeile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTeil,
            this.colTeilMenge});
            this.gridTeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTeile.Name = "gridTeile";
            this.colTeil.DataPropertyName = "Text";
            this.colTeil.HeaderText = "Artikel";
            this.colTeil.Name = "colTeil";
            this.colTeil.ReadOnly = true;
            this.colTeil.Width = 250;
            this.colTeilMenge.DataPropertyName = "Menge";
            this.colTeilMenge.HeaderText = "Menge";
            this.colTeilMenge.Name = "colTeilMenge";
            // 
            // cmdEan
            // 
            this.cmdEan.Location = new System.Drawing.Point(174, 6);
            this.cmdEan.Name = "cmdEan";
            this.cmdEan.Text = "EAN-Code";
            this.cmdEan.Click += new System.EventHandler(this.cmdEan_Click);
            // 
            // cmdLieferant
            // 
            this.cmdLieferant.Location = new System.Drawing.Point(258, 6);
            this.cmdLieferant.Name = "cmdLieferant";
            this.cmdLieferant.Text = "Lieferant...";
            this.cmdLieferant.Click += new System.EventHandler(this.cmdLieferant_Click);
            // 
            // cmdTeil
            // 
            this.cmdTeil.Location = new System.Drawing.Point(342, 6);
            this.cmdTeil.Name = "cmdTeil";
            this.cmdTeil.Text = "Teil...";
            this.cmdTeil.Click += new System.EventHandler(this.cmdTeil_Click);
            // 
            // Artikel
            // 
            Fenster("Artikel", "Artikel", 800, 400, this.cmdOK_Click, true, this.tabDetails);
            this.Controls.Add(this.gridDaten);
            this.panelButtons.Controls.Add(this.cmdEan);
            this.panelButtons.Controls.Add(this.cmdLieferant);
            this.panelButtons.Controls.Add(this.cmdTeil);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.Load += new System.EventHandler(this.Artikel_Load);
            this.ResumeLayout(false);
        }
    }
}
