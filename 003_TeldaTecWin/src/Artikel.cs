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
    public class Artikel : Form
    {
        private long id;
        private DataTable artikel;
        private DataGridView gridDaten;
        private Panel panelButtons;
        private Button cmdOK;
        private Button cmdCancel;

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
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.cmdOK);
            this.panelButtons.Controls.Add(this.cmdCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(6, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(90, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // Artikel
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(800, 300);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.panelButtons);
            this.Name = "Artikel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Artikel";
            this.Load += new System.EventHandler(this.Artikel_Load);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
