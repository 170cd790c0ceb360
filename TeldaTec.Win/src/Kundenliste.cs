/*
 * Shows customers in a grid, either docked or as a modal picker, with the documents of the
 * selected customer below. On Load, and on Enter in the search box, AktualSuche replaces the
 * shared table daten and binds it to gridDaten. Each change of the current row or of the document
 * type makes OpenDetails pass that row's Id and the chosen RvsTyp to gridDetails. A double click,
 * or Enter in a picker, goes through Auswahl. In a picker Auswahl stores the Id and closes with
 * OK; otherwise OpenKunde opens the customer window tied to the list row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Customer list: every customer of KundenSelectOverview, or those whose number, name, street or
    /// town contain the search text (KundeSelectSuchezu). Below it GridDetailsKunde shows the
    /// documents of the selected customer of the chosen type and opens them through OpenRechnung,
    /// OpenAngebot, OpenAuftrag and OpenLieferschein. A double click opens the customer; shown with
    /// ShowDialog the list is a picker and a double click or Enter closes it with OK, Escape without.
    /// "Neu" opens the customer window for a new customer, "Kopieren" opens a copy of the selected
    /// one, "Löschen" deletes it; the window shows the list row it was handed (RowKunde) as saved.
    /// </summary>
    public class Kundenliste : DockContent
    {
        private ToolStrip tMenue;
        private ToolStripTextBox tMenueSucheText;
        private ToolStripComboBox tMenueTyp;
        private ToolStripButton tMenueNeu;
        private ToolStripButton tMenueKopieren;
        private ToolStripButton tMenueLoeschen;
        /// <summary>
        /// Bound to gridDaten and replaced by each AktualSuche. Neu adds rows to it. Kopieren looks
        /// up the copy with Rows.Find, which needs the query's table to carry a primary key.
        /// </summary>
        private DataTable daten;
        private SplitContainer splitContainer1;
        private DataGridView gridDaten;
        private GridDetailsKunde gridDetails;

        public Kundenliste(int art)
        {
            InitializeComponent();
            // OpenDetails casts SelectedItem back to RvsTyp. Setting SelectedIndex here fires
            // SelectedIndexChanged, but the grid has no current row yet, so OpenDetails returns at
            // once.
            tMenueTyp.Items.AddRange(new object[] { RvsTyp.Rechnung, RvsTyp.Angebot, RvsTyp.Auftrag, RvsTyp.Lieferschein });
            tMenueTyp.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueTyp = new System.Windows.Forms.ToolStripComboBox();
            this.tMenueNeu = new System.Windows.Forms.ToolStripButton();
            this.tMenueKopieren = new System.Windows.Forms.ToolStripButton();
            this.tMenueLoeschen = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.gridDetails = new TeldaTec.Win.GridDetailsKunde();
            this.tMenue.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText,
            this.tMenueNeu,
            this.tMenueKopieren,
            this.tMenueLoeschen,
            this.tMenueTyp});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueSucheText
            // 
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            // 
            // tMenueNeu
            // 
            this.tMenueNeu.Name = "tMenueNeu";
            this.tMenueNeu.Text = "Neu";
            this.tMenueNeu.Click += new System.EventHandler(this.tMenueNeu_Click);
            // 
            // tMenueKopieren
            // 
            this.tMenueKopieren.Name = "tMenueKopieren";
            this.tMenueKopieren.Text = "Kopieren";
            this.tMenueKopieren.Click += new System.EventHandler(this.tMenueKopieren_Click);
            // 
            // tMenueLoeschen
            // 
            this.tMenueLoeschen.Name = "tMenueLoeschen";
            this.tMenueLoeschen.Text = "Löschen";
            this.tMenueLoeschen.Click += new System.EventHandler(this.tMenueLoeschen_Click);
            // 
            // tMenueTyp
            // 
            this.tMenueTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tMenueTyp.Name = "tMenueTyp";
            this.tMenueTyp.SelectedIndexChanged += new System.EventHandler(this.tMenueTyp_SelectedIndexChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridDaten);
            this.splitContainer1.Panel2.Controls.Add(this.gridDetails);
            this.splitContainer1.Size = new System.Drawing.Size(800, 475);
            this.splitContainer1.SplitterDistance = 280;
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDaten_KeyDown);
            this.gridDaten.SelectionChanged += new System.EventHandler(this.gridDaten_SelectionChanged);
            // 
            // gridDetails
            // 
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = true;
            // 
            // Kundenliste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tMenue);
            this.KeyPreview = true;
            this.Name = "Kundenliste";
            this.TabText = "Kundenliste";
            this.Text = "Kundenliste";
            this.Load += new System.EventHandler(this.Kundenliste_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Kundenliste_KeyDown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Kundenliste_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            // Only an empty box reads all customers; any other text, even a single space, goes to
            // the search query.
            if (tMenueSucheText.Text == "")
                daten = DBAccess.SelectOverview("");
            else
                daten = DBAccess.KundeSelectSuchezu(tMenueSucheText.Text);
            // Rebinding drops any unsaved row Neu added to the old table; the customer window
            // still holds that row through RowKunde.
            gridDaten.DataSource = daten;
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AktualSuche();
                // Marks the key handled so the text box does no further processing of the Enter
                // character.
                e.Handled = true;
            }
        }

        private void tMenueTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            OpenDetails();
        }

        private void gridDaten_SelectionChanged(object sender, EventArgs e)
        {
            OpenDetails();
        }

        /// <summary>
        /// Shows the documents of the chosen type of the current customer.
        /// </summary>
        private void OpenDetails()
        {
            // Selection events also fire while the grid is being bound, when no row is current
            // yet.
            if (gridDaten.CurrentRow == null || tMenueTyp.SelectedItem == null) return;
            // Rows are DataRowViews because the source is a DataTable; the (long) unboxing needs
            // the Id column to hold Int64 values.
            DataRow row = ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row;
            gridDetails.Open((RvsTyp)tMenueTyp.SelectedItem, (long)row["Id"]);
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex < 0) return;
            Auswahl(((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row);
        }

        private void gridDaten_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects only in a picker; in the docked list the grid handles Enter as usual.
            if (e.KeyCode == Keys.Enter && Modal && gridDaten.CurrentRow != null)
            {
                Auswahl(((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row);
                e.Handled = true;
            }
        }

        private void Kundenliste_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && Modal) DialogResult = DialogResult.Cancel;
        }

        private void Auswahl(DataRow row)
        {
            if (Modal)
            {
                // The picked customer goes back through the kundenid setting, as the callers read it.
                Properties.Settings.Default.kundenid = row["Id"].ToString();
                // Setting DialogResult on a form shown with ShowDialog closes it.
                DialogResult = DialogResult.OK;
                return;
            }
            OpenKunde(row);
        }

        /// <summary>
        /// Opens the customer of the row; a row added to the list (negative Id) opens a new customer.
        /// In a picker the window is a dialog that closes when it has saved (art 2).
        /// </summary>
        private void OpenKunde(DataRow row)
        {
            // The window gets art 2 when the list is modal and 0 when it is docked.
            Kunde neu = new Kunde((long)row["Id"], Modal ? 2 : 0);
            neu.RowKunde = row;
            if (Modal)
                neu.ShowDialog();
            else
                neu.Show(DockPanel);
        }

        private void tMenueNeu_Click(object sender, EventArgs e)
        {
            // The row starts empty and is added so the list shows whatever the customer window
            // writes into it.
            DataRow row = daten.NewRow();
            daten.Rows.Add(row);
            OpenKunde(row);
        }

        private void tMenueKopieren_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            // KundeKopieren returns the Id of the copy; 0 or less opens nothing.
            long id = DBAccess.KundeKopieren((long)((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row["Id"]);
            // Re-reading first puts the copy into daten so Find can locate it.
            AktualSuche();
            // The copy has no number yet; the customer window gives it the next one when it opens.
            if (id > 0) OpenKunde(daten.Rows.Find(id));
        }

        private void tMenueLoeschen_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            DataRow row = ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row;
            if (MessageBox.Show("Wollen Sie den Datensatz löschen?", "Löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The row's LastUpdate goes with the Id to the delete; on success or failure the
                // list is re-read.
                if (!DBAccess.KundenDeleteById((long)row["Id"], (long)row["LastUpdate"]))
                    MessageBox.Show("Das Löschen ist fehlgeschlagen!");
                AktualSuche();
            }
        }

        /// <summary>Escape closes the picker without a choice.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // ProcessCmdKey sees Escape before the focused control does, so the picker closes from
            // any control.
            if (Modal && keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void OpenRechnung(long id, int art)
        {
            // The given art is passed straight to the editor, which opens docked in the list's
            // DockPanel, as do the other three Open methods.
            Rechnungen neu = new Rechnungen(id, art);
            neu.Show(DockPanel);
        }

        public void OpenAngebot(long id, int art)
        {
            Angebot neu = new Angebot(id, art);
            neu.Show(DockPanel);
        }

        public void OpenAuftrag(long id, int art)
        {
            // Auftrag takes a third argument, passed here as 0.
            Auftrag neu = new Auftrag(id, art, 0);
            neu.Show(DockPanel);
        }

        public void OpenLieferschein(long id, int art)
        {
            Lieferschein neu = new Lieferschein(id, art);
            neu.Show(DockPanel);
        }
    }
}
