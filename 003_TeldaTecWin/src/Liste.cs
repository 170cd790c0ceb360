using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Base of the list windows: a read-only grid gridDaten docked fill, filled on Load with what
    /// Lesen gives. A double click on a row calls Auswahl, which opens the record or closes a picker.
    /// </summary>
    public abstract class Liste : DockContent
    {
        protected DataGridView gridDaten;

        protected Liste(string text)
        {
            InitializeComponent(text);
        }

        private void InitializeComponent(string text)
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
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
            // 
            // Liste
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Name = GetType().Name;
            this.TabText = text;
            this.Text = text;
            this.Load += new System.EventHandler(this.Liste_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>The rows the list shows.</summary>
        protected abstract DataTable Lesen();

        /// <summary>What a double click (or a picker's Enter) on a row does; nothing unless a list says.</summary>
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

        private void Liste_Load(object sender, EventArgs e)
        {
            Laden();
        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double click on the column header (row -1) opens nothing.
            if (e.RowIndex >= 0) Auswahl(gridDaten.Rows[e.RowIndex]);
        }
    }
}
