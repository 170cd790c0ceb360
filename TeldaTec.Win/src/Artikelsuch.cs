/*
 * A modal article lookup: the constructor passes the search text to Logik.DBAccess.ArtikelstSuche,
 * binds the returned table to the grid columns defined in InitializeComponent, and sorts the rows
 * by text. Double-clicking a row, or pressing Enter on the row last entered, stores that row in
 * Detail and sets DialogResult to OK, which ends a dialog opened with ShowDialog. The caller reads
 * Detail afterwards. Escape and Abbrechen only close the form, so Detail stays null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TeldaTec.Win
{
    public class Artikelsuch : Form
    {
        #region Fields
        private System.Windows.Forms.ToolStripButton tMenueClose;
        private System.Windows.Forms.ToolStrip tMenue;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colartikelnr3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArtNr3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMwSt3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEinheit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEK3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLP3;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreis3;
        private DataGridViewTextBoxColumn Column4;
        private ToolStripButton tKundeCancel;

        /// <summary>
        /// Row handed back to the caller through Detail; it stays null until a row is chosen.
        /// </summary>
        private System.Windows.Forms.DataGridViewRow detail = null;

        /// <summary>
        /// Index of the row most recently entered, kept by RowEnter so that the Enter key handler
        /// knows which row to return.
        /// </summary>
        private int r = 0;
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Constructors
        public Artikelsuch(string h)
        {
            InitializeComponent();
            // InitializeComponent creates the grid hidden; it is shown here, before the data is
            // bound.
            dataGridView1.Visible = true;
            

            DataTable qryresult = Logik.DBAccess.ArtikelstSuche(h);
           


            // Without this, binding would add a column for every table field; the designer columns
            // pick their fields by DataPropertyName instead.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = qryresult;

            // The column is looked up by its Name, so renaming colText3 in the designer means
            // changing this string too.
            DataGridViewColumn newColumn = this.dataGridView1.Columns["colText3"];
            this.dataGridView1.Sort(newColumn, ListSortDirection.Ascending);

        }




        #endregion Constructors

        #region Methods

        // Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        // Private Methods

        private void Artikelsuch_Activated(object sender, EventArgs e)
        {
            dataGridView1.Focus();
        }

        private void InitializeComponent()
        {
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tKundeCancel = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colartikelnr3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArtNr3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMwSt3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEK3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLP3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreis3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new System.Drawing.Size(78, 22);
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueClose,
            this.tKundeCancel});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(623, 25);
            this.tMenue.TabIndex = 4;
            this.tMenue.Text = "Menue";
            // 
            // tKundeCancel
            // 
            this.tKundeCancel.Image = global::TeldaTec.Win.Properties.Resources.Critical;
            this.tKundeCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tKundeCancel.Name = "tKundeCancel";
            this.tKundeCancel.Size = new System.Drawing.Size(85, 22);
            this.tKundeCancel.Text = "Abbrechen";
            this.tKundeCancel.Click += new System.EventHandler(this.tKundeCancel_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colartikelnr3,
            this.colArtNr3,
            this.colText3,
            this.colMwSt3,
            this.colEinheit,
            this.colEK3,
            this.colLP3,
            this.colPreis3,
            this.Column4});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(623, 379);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dataGridView1_KeyPress);
            // 
            // colartikelnr3
            // 
            this.colartikelnr3.DataPropertyName = "Id";
            this.colartikelnr3.HeaderText = "Id";
            this.colartikelnr3.Name = "colartikelnr3";
            this.colartikelnr3.Visible = false;
            // 
            // colArtNr3
            // 
            this.colArtNr3.DataPropertyName = "ArtikelId";
            this.colArtNr3.HeaderText = "Artikel Nr.";
            this.colArtNr3.Name = "colArtNr3";
            // 
            // colText3
            // 
            this.colText3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText3.DataPropertyName = "Text";
            this.colText3.HeaderText = "Text";
            this.colText3.Name = "colText3";
            // 
            // colMwSt3
            // 
            this.colMwSt3.DataPropertyName = "MwStSatz";
            this.colMwSt3.HeaderText = "Column2";
            this.colMwSt3.Name = "colMwSt3";
            this.colMwSt3.Visible = false;
            // 
            // colEinheit
            // 
            this.colEinheit.DataPropertyName = "Einheit";
            this.colEinheit.HeaderText = "Column1";
            this.colEinheit.Name = "colEinheit";
            this.colEinheit.Visible = false;
            // 
            // colEK3
            // 
            this.colEK3.DataPropertyName = "Einkaufspreis";
            this.colEK3.HeaderText = "Column2";
            this.colEK3.Name = "colEK3";
            this.colEK3.Visible = false;
            // 
            // colLP3
            // 
            this.colLP3.DataPropertyName = "Preis";
            this.colLP3.HeaderText = "Column2";
            this.colLP3.Name = "colLP3";
            this.colLP3.Visible = false;
            // 
            // colPreis3
            // 
            this.colPreis3.DataPropertyName = "Preis";
            this.colPreis3.HeaderText = "Column2";
            this.colPreis3.Name = "colPreis3";
            this.colPreis3.Visible = false;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "ean";
            this.Column4.HeaderText = "Code";
            this.Column4.Name = "Column4";
            // 
            // Artikelsuch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 404);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.tMenue);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Artikelsuch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Artikelsuch";
            this.Activated += new System.EventHandler(this.Artikelsuch_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Artikelsuch_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Artikelsuch_KeyPress);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to OK reports success even when no row was chosen, so Detail
            // may still be null here.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        #endregion Methods
        #region Properties

        public DataGridViewRow Detail
        {
            get { return detail; }
            set { detail = value; }
        }

        #endregion Properties

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 for the header row, so double-clicking a header selects nothing.
            if (e.RowIndex >= 0)
            {
                detail = dataGridView1.Rows[e.RowIndex];
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the current row index in the title bar.
            this.Text = e.RowIndex.ToString();
            r = e.RowIndex;
        }

        private void Artikelsuch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is true, so the form receives Escape even while the grid has focus.
            if (e.KeyChar == (char)Keys.Escape)
                Close();
        }

        private void Artikelsuch_KeyDown(object sender, KeyEventArgs e)
        {

            
        }

        private void tKundeCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {

            // The bounds check keeps a stale or out-of-range r from indexing Rows, for example on
            // an empty grid.
            if (e.KeyCode == Keys.Return && r >= 0 && r < dataGridView1.Rows.Count)
            {
                detail = dataGridView1.Rows[r];
                DialogResult = System.Windows.Forms.DialogResult.OK;

            }
        }

    }

}
