/*
 * Keeps the loaded asset table in anlagen and the opened row in offen: Lesen reloads the table,
 * Auswahl fills the input from a row, and cmdSpeichern_Click writes the input into offen or a new
 * row, saves the whole table and reloads. Neu clears offen and the input, so the next save adds a
 * row. The plan grid is always read for the year given to the constructor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Anlagen" with the business year, its first and last day and the
    /// SollIst setting: the fixed-asset register. An asset is entered above the list and stored with
    /// "Speichern"; a double click opens it for changing and shows its depreciation plan up to the year below.
    /// </summary>
    public class Fibu_Anlagenliste : Liste
    {
        private readonly int jahr;
        private DataTable anlagen;
        /// <summary>The asset opened for changing; null while a new one is entered.</summary>
        private DataRow offen;

        private Panel panelEingabe;
        private TextBox txtAnlagennr, txtBezeichnung, txtArt, txtKonto, txtDatum, txtWert, txtJahre;
        private Button cmdSpeichern, cmdNeu;
        private DataGridView gridPlan;

        public Fibu_Anlagenliste(string jahr, DateTime beginn, DateTime ende, int sollist)
            : base("Anlagenliste")
        {
            this.jahr = Convert.ToInt32(jahr);
            InitializeComponent();
            Befehle(false, false, true);
        }

        protected override DataTable Lesen()
        {
            // The table is kept in anlagen because saving and deleting write through this same
            // instance.
            anlagen = DBAccess.FibuAnlagenoverview("%");
            return anlagen;
        }

        protected override void Neu()
        {
            offen = null;
            txtAnlagennr.Text = txtBezeichnung.Text = txtArt.Text = txtKonto.Text = txtDatum.Text = txtWert.Text = txtJahre.Text = "";
            gridPlan.DataSource = null;
        }

        /// <summary>Opens the asset of the row: its values in the input, its plan below.</summary>
        protected override void Auswahl(DataGridViewRow zeile)
        {
            offen = ((DataRowView)zeile.DataBoundItem).Row;
            txtAnlagennr.Text = offen["Anlagennr"].ToString();
            txtBezeichnung.Text = offen["Bezeichnung"].ToString();
            txtArt.Text = offen["Art"].ToString();
            txtKonto.Text = offen["Kontonr"].ToString();
            // An empty date or value shows as an empty box; the value is formatted N2 in the
            // current culture, e.g. 1234.5 as 1,234.50 or 1.234,50.
            txtDatum.Text = offen["Anschaffungsdatum"] == DBNull.Value ? "" : Convert.ToDateTime(offen["Anschaffungsdatum"]).ToShortDateString();
            txtWert.Text = offen["Anschaffungswert"] == DBNull.Value ? "" : Convert.ToDecimal(offen["Anschaffungswert"]).ToString("N2");
            txtJahre.Text = offen["Nutzungsdauer"].ToString();
            gridPlan.DataSource = DBAccess.FibuAnlagendetailsId(Id(zeile), jahr);
        }

        private void cmdSpeichern_Click(object sender, EventArgs e)
        {
            DateTime datum;
            decimal wert;
            int jahre;
            long konto;
            // All three must parse and the useful life must be at least one year, or nothing is
            // changed; number, name and kind may stay empty.
            if (!DateTime.TryParse(txtDatum.Text, out datum) || !decimal.TryParse(txtWert.Text, out wert) || !int.TryParse(txtJahre.Text, out jahre) || jahre < 1)
            {
                MessageBox.Show("Bitte Anschaffungsdatum, Anschaffungswert und Nutzungsdauer eingeben.", "Anlagen");
                return;
            }
            // With an opened asset its row is changed in place; otherwise a fresh row of the same
            // table is filled and added only after all fields are set.
            DataRow row = offen ?? anlagen.NewRow();
            row["Anlagennr"] = txtAnlagennr.Text;
            row["Bezeichnung"] = txtBezeichnung.Text;
            row["Art"] = txtArt.Text;
            // A non-numeric account stores DBNull instead of blocking the save.
            row["Kontonr"] = long.TryParse(txtKonto.Text, out konto) ? (object)konto : DBNull.Value;
            row["Anschaffungsdatum"] = datum;
            row["Anschaffungswert"] = wert;
            row["Nutzungsdauer"] = jahre;
            if (offen == null)
            {
                row["LastUpdate"] = 0;
                anlagen.Rows.Add(row);
            }
            DBAccess.FibuUpdateTable(anlagen, "Fibu_Anlagen", 0);
            // The Id is read before AktualSuche and Neu reload the list and clear offen, so the
            // plan of the saved asset can still be shown.
            long id = Convert.ToInt64(row["Id"]);
            AktualSuche();
            Neu();
            gridPlan.DataSource = DBAccess.FibuAnlagendetailsId(id, jahr);
        }

        private void cmdNeu_Click(object sender, EventArgs e)
        {
            Neu();
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            ((DataRowView)zeile.DataBoundItem).Row.Delete();
            // Delete only marks the row; writing the table removes it, and only a null return
            // counts as deleted.
            bool geloescht = DBAccess.FibuUpdateTable(anlagen, "Fibu_Anlagen", 0) == null;
            Neu();
            return geloescht;
        }

        private void InitializeComponent()
        {
            this.panelEingabe = new System.Windows.Forms.Panel();
            this.cmdSpeichern = new System.Windows.Forms.Button();
            this.cmdNeu = new System.Windows.Forms.Button();
            this.gridPlan = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlan)).BeginInit();
            this.panelEingabe.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEingabe
            // 
            this.panelEingabe.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEingabe.Height = 56;
            this.panelEingabe.Name = "panelEingabe";
            this.txtAnlagennr = Fibu_Buchen.Feld(this.panelEingabe, "Anlagennr", "txtAnlagennr", 4, 80);
            this.txtBezeichnung = Fibu_Buchen.Feld(this.panelEingabe, "Bezeichnung", "txtBezeichnung", 88, 180);
            this.txtArt = Fibu_Buchen.Feld(this.panelEingabe, "Art", "txtArt", 272, 90);
            this.txtKonto = Fibu_Buchen.Feld(this.panelEingabe, "Konto", "txtKonto", 366, 70);
            this.txtDatum = Fibu_Buchen.Feld(this.panelEingabe, "Anschaffung", "txtDatum", 440, 90);
            this.txtWert = Fibu_Buchen.Feld(this.panelEingabe, "Wert", "txtWert", 534, 90);
            this.txtJahre = Fibu_Buchen.Feld(this.panelEingabe, "Jahre", "txtJahre", 628, 50);
            this.cmdSpeichern.Location = new System.Drawing.Point(684, 24);
            this.cmdSpeichern.Name = "cmdSpeichern";
            this.cmdSpeichern.Text = "Speichern";
            this.cmdSpeichern.Click += new System.EventHandler(this.cmdSpeichern_Click);
            this.cmdNeu.Location = new System.Drawing.Point(762, 24);
            this.cmdNeu.Name = "cmdNeu";
            this.cmdNeu.Text = "Neu";
            this.cmdNeu.Click += new System.EventHandler(this.cmdNeu_Click);
            this.panelEingabe.Controls.Add(this.cmdSpeichern);
            this.panelEingabe.Controls.Add(this.cmdNeu);
            // 
            // gridPlan
            // 
            this.gridPlan.AllowUserToAddRows = false;
            this.gridPlan.AllowUserToDeleteRows = false;
            this.gridPlan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridPlan.Height = 180;
            this.gridPlan.Name = "gridPlan";
            this.gridPlan.ReadOnly = true;
            // 
            // Fibu_Anlagenliste
            // 
            this.Controls.Add(this.panelEingabe);
            this.Controls.Add(this.gridPlan);
            this.gridDaten.BringToFront();
            this.tMenue.SendToBack();
            ((System.ComponentModel.ISupportInitialize)(this.gridPlan)).EndInit();
            this.panelEingabe.ResumeLayout(false);
            this.panelEingabe.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
