using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier picker: every supplier of LieferantenSelect; a double click or OK takes the
    /// current row as Lieferante and closes with OK.
    /// </summary>
    public class LieferantAuswahl : Form
    {
        public DataRow Lieferante = null;

        private DataGridView gridDaten;
        private Panel panelButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public LieferantAuswahl()
        {
            InitializeComponent();
        }

        private void LieferantAuswahl_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.LieferantenSelect();
        }

        private void Auswahl(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            Lieferante = ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.DoubleClick += new System.EventHandler(this.Auswahl);
            this.panelButtons.Controls.Add(this.cmdOK);
            this.panelButtons.Controls.Add(this.cmdCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            this.cmdOK.Location = new System.Drawing.Point(6, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.Auswahl);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(90, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // LieferantAuswahl
            // 
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.panelButtons);
            this.Name = "LieferantAuswahl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lieferant auswählen";
            this.Load += new System.EventHandler(this.LieferantAuswahl_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
