/*
 * Loads the export definitions for one art into a grid and lets the user pick one with a
 * double-click. The double-click handler copies the row's "Varbez" value into def, sets
 * DialogResult to OK and closes the form. A caller therefore shows the form with ShowDialog and
 * reads Def once it returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using TeldaTec.Logik;
using TeldaTec.Win.Properties;

namespace TeldaTec.Win
{
    /// <summary>
    /// Dialog that lists the export definitions for one art and returns the chosen one through Def.
    /// </summary>
    public class Fibu_AusDef : Form
    {
        private DataTable konto = null;
        private ToolStrip tMenue;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tMenueNew;
        private ToolStripSeparator tMenueSep2;
        private DataGridView gridDaten;
        // Definition (Aufruf)
        private string def = "";

        public Fibu_AusDef(string art)
        {
            InitializeComponent();
            // Binding this table makes the grid create its columns from it. The double-click
            // handler later reaches the rows of the same table through DataBoundItem.
            konto = DBAccess.fibuausdef(art);
            gridDaten.DataSource = konto;
        }

        /// <summary>
        /// Empty until a row is double-clicked; read it after ShowDialog returns OK.
        /// </summary>
        public string Def
        {
            get
            {
                return def;
            }
            // A value set here before the dialog is shown is returned unchanged unless a row is
            // double-clicked, which overwrites it.
            set
            {
                def = value;
            }
        }
        private void tMenueNew_Click(object sender, EventArgs e)
        {

        }

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, and rows with no DataBoundItem have no table row
            // behind them.
            if (e.RowIndex >= 0 && gridDaten.Rows[e.RowIndex].DataBoundItem != null)
            {
                // The bound table must have a column "Varbez".
                DataRow row = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row;
                def = row["Varbez"].ToString();
                // On a modal dialog this already closes it, and Close also ends a form shown
                // without ShowDialog.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region Designer
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelˆscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so here it stays null and only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode f¸r die Designerunterst¸tzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge‰ndert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tMenue = new ToolStrip();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tMenueNew = new ToolStripButton();
            this.tMenueSep2 = new ToolStripSeparator();
            this.gridDaten = new DataGridView();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new ToolStripItem[] {
            this.toolStripSeparator6,
            this.toolStripSeparator1,
            this.tMenueNew,
            this.tMenueSep2});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(760, 25);
            this.tMenue.TabIndex = 10;
            this.tMenue.Text = "Menue";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tMenueNew
            // 
            this.tMenueNew.Image = ((System.Drawing.Image)(Resources.Neu));
            this.tMenueNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueNew.Name = "tMenueNew";
            this.tMenueNew.Size = new System.Drawing.Size(58, 22);
            this.tMenueNew.Text = "Neu...";
            this.tMenueNew.Click += new System.EventHandler(this.tMenueNew_Click);
            // 
            // tMenueSep2
            // 
            this.tMenueSep2.Name = "tMenueSep2";
            this.tMenueSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // gridDaten
            // 
            this.gridDaten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDaten.Dock = DockStyle.Fill;
            this.gridDaten.Location = new System.Drawing.Point(0, 25);
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.Size = new System.Drawing.Size(760, 440);
            this.gridDaten.TabIndex = 11;
            this.gridDaten.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            // 
            // Fibu_AusDef
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 465);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "Fibu_AusDef";
            this.Text = "Fibu_AusDef";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
    #endregion
    #endregion
}
