using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Base of the list windows: a read-only grid gridDaten docked fill, filled on Load with what
    /// Lesen gives. A double click or Enter on a row calls Auswahl, which opens the record or closes a picker.
    /// The toolbar tMenue holds the commands Neu, Kopieren and Löschen of the lists that offer them
    /// (Befehle).
    /// </summary>
    public abstract class Liste : DockContent
    {
        protected DataGridView gridDaten;
        protected ToolStrip tMenue;
        private ToolStripButton tMenueNeu;
        private ToolStripButton tMenueKopieren;
        private ToolStripButton tMenueLoeschen;

        protected Liste(string text)
        {
            InitializeComponent(text);
        }

        private void InitializeComponent(string text)
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueNeu = new System.Windows.Forms.ToolStripButton();
            this.tMenueKopieren = new System.Windows.Forms.ToolStripButton();
            this.tMenueLoeschen = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDaten_KeyDown);
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueNeu,
            this.tMenueKopieren,
            this.tMenueLoeschen});
            this.tMenue.Name = "tMenue";
            this.tMenue.Visible = false;
            // 
            // tMenueNeu
            // 
            this.tMenueNeu.Name = "tMenueNeu";
            this.tMenueNeu.Text = "Neu";
            this.tMenueNeu.Visible = false;
            this.tMenueNeu.Click += new System.EventHandler(this.tMenueNeu_Click);
            // 
            // tMenueKopieren
            // 
            this.tMenueKopieren.Name = "tMenueKopieren";
            this.tMenueKopieren.Text = "Kopieren";
            this.tMenueKopieren.Visible = false;
            this.tMenueKopieren.Click += new System.EventHandler(this.tMenueKopieren_Click);
            // 
            // tMenueLoeschen
            // 
            this.tMenueLoeschen.Name = "tMenueLoeschen";
            this.tMenueLoeschen.Text = "Löschen";
            this.tMenueLoeschen.Visible = false;
            this.tMenueLoeschen.Click += new System.EventHandler(this.tMenueLoeschen_Click);
            // 
            // Liste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = GetType().Name;
            this.TabText = text;
            this.Text = text;
            this.Load += new System.EventHandler(this.Liste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Shows the toolbar with the commands the list offers.</summary>
        protected void Befehle(bool neu, bool kopieren, bool loeschen)
        {
            tMenueNeu.Visible = neu;
            tMenueKopieren.Visible = kopieren;
            tMenueLoeschen.Visible = loeschen;
            tMenue.Visible = true;
        }

        /// <summary>A further command of the list, after those on the toolbar.</summary>
        protected void Befehl(string name, string text, EventHandler klick)
        {
            ToolStripButton knopf = new ToolStripButton(text);
            knopf.Name = name;
            knopf.Click += klick;
            tMenue.Items.Add(knopf);
            tMenue.Visible = true;
        }

        /// <summary>"Neu": opens the editor for a new record.</summary>
        protected virtual void Neu()
        {
        }

        /// <summary>"Kopieren": copies the record of the row.</summary>
        protected virtual void Kopieren(DataGridViewRow zeile)
        {
        }

        /// <summary>"Löschen": deletes the record of the row; false if it could not be deleted.</summary>
        protected virtual bool Loeschen(DataGridViewRow zeile)
        {
            return false;
        }

        /// <summary>The LastUpdate of the record in the row, which the delete procedures check.</summary>
        protected static long LastUpdate(DataGridViewRow zeile)
        {
            return (long)((DataRowView)zeile.DataBoundItem).Row["LastUpdate"];
        }

        /// <summary>The rows the list shows.</summary>
        protected abstract DataTable Lesen();

        /// <summary>What a double click or Enter on a row does; nothing unless a list says.</summary>
        protected virtual void Auswahl(DataGridViewRow zeile)
        {
        }

        /// <summary>Reads the list when the window opens, unless a picker's caller has already searched.</summary>
        protected virtual void Laden()
        {
            if (gridDaten.DataSource == null) AktualSuche();
        }

        protected void AktualSuche()
        {
            gridDaten.DataSource = Lesen();
        }

        /// <summary>The Id of the record in the row.</summary>
        protected static long Id(DataGridViewRow zeile)
        {
            return (long)((DataRowView)zeile.DataBoundItem).Row["Id"];
        }

        /// <summary>A new row of the list, which the editor of a new record fills in when it saves it.</summary>
        protected DataRow NeueZeile()
        {
            DataTable daten = (DataTable)gridDaten.DataSource;
            DataRow row = daten.NewRow();
            daten.Rows.Add(row);
            return row;
        }

        private void Liste_Load(object sender, EventArgs e)
        {
            Laden();
        }

        private void tMenueNeu_Click(object sender, EventArgs e)
        {
            Neu();
        }

        private void tMenueKopieren_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            Kopieren(gridDaten.CurrentRow);
            AktualSuche();
        }

        private void tMenueLoeschen_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            DialogResult result = MessageBox.Show("Wollen Sie den Datensatz löschen?", "Löschen?",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes) return;
            if (!Loeschen(gridDaten.CurrentRow))
                MessageBox.Show("Der Datensatz konnte nicht gelöscht werden.", "Löschen");
            AktualSuche();
        }

        /// <summary>Escape closes a picker without a choice.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (Modal && keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex >= 0) Auswahl(gridDaten.Rows[e.RowIndex]);
        }

        private void gridDaten_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && gridDaten.CurrentRow != null)
            {
                Auswahl(gridDaten.CurrentRow);
                e.Handled = true;
            }
        }
    }
}
