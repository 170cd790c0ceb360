/*
 * Lists rows from DBAccess.SerieSelectById for the id given at construction in a read-only grid.
 * The create button converts that same id with the second argument 0 and reloads the grid from the
 * same query.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Serial invoices of a series template, opened from SerieRechnung (and Rechnungen): the invoices
    /// made from the serial invoice id (SerieSelectById); "Rechnung erstellen" makes one of it at once
    /// (RechnungenUmwandlungSerieById). Only OK/Cancel is read.
    /// </summary>
    public class SerienRechnungen : Form
    {
        /// <summary>
        /// Kept so the click handler converts and reloads the same id that filled the grid in the
        /// constructor.
        /// </summary>
        private long id;
        private DataGridView gridDaten;
        private Panel panelUnten;
        private Button cmdErstellen;
        private Button cmdOK;
        private Button cmdClose;

        public SerienRechnungen(long id)
        {
            InitializeComponent();
            this.id = id;
            gridDaten.DataSource = DBAccess.SerieSelectById(id, 0);
        }

        private void cmdErstellen_Click(object sender, EventArgs e)
        {
            DBAccess.RechnungenUmwandlungSerieById(id, 0);
            // Rebinding is needed because the grid holds the earlier query result and would not
            // otherwise show rows changed by the conversion.
            gridDaten.DataSource = DBAccess.SerieSelectById(id, 0);
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.panelUnten = new System.Windows.Forms.Panel();
            this.cmdErstellen = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.panelUnten.SuspendLayout();
            this.SuspendLayout();
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.panelUnten.Controls.Add(this.cmdErstellen);
            this.panelUnten.Controls.Add(this.cmdOK);
            this.panelUnten.Controls.Add(this.cmdClose);
            this.panelUnten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelUnten.Height = 40;
            this.panelUnten.Name = "panelUnten";
            this.cmdErstellen.Location = new System.Drawing.Point(10, 8);
            this.cmdErstellen.Size = new System.Drawing.Size(130, 25);
            this.cmdErstellen.Name = "cmdErstellen";
            this.cmdErstellen.Text = "Rechnung erstellen";
            this.cmdErstellen.Click += new System.EventHandler(this.cmdErstellen_Click);
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(420, 8);
            this.cmdOK.Size = new System.Drawing.Size(80, 25);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(510, 8);
            this.cmdClose.Size = new System.Drawing.Size(80, 25);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "Schließen";
            // 
            // SerienRechnungen
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.panelUnten);
            this.Name = "SerienRechnungen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serienrechnungen";
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.panelUnten.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
