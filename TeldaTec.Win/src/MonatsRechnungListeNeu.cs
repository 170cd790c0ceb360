using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Monthly invoices: what AuswahlMonatsRListe gives as due in the month chosen in the window (at
    /// first the year and month passed in), the serial invoices and orders with the invoice made of
    /// each for that month. "Erstellen" makes the invoices of the selected rows that have none yet,
    /// dated as the new date (AuswahlMonatsRErz, AuswahlMonatsAErz); a double click opens a row's
    /// invoice.
    /// </summary>
    public class MonatsRechnungListeNeu : Liste
    {
        private ToolStripComboBox cboMonat;
        private ToolStripTextBox txtJahr;
        private DateTimePicker dpNeu;
        private ToolStripButton tAnzeigen;
        private ToolStripButton tErstellen;

        public MonatsRechnungListeNeu(string jahr, int monat, DateTime datumalt, DateTime datumneu)
            : base("Monatsrechnungen")
        {
            InitializeComponent();
            txtJahr.Text = jahr;
            cboMonat.SelectedIndex = Math.Min(Math.Max(monat, 1), 12) - 1;
            dpNeu.Value = datumneu;
        }

        private void InitializeComponent()
        {
            this.cboMonat = new System.Windows.Forms.ToolStripComboBox();
            this.txtJahr = new System.Windows.Forms.ToolStripTextBox();
            this.dpNeu = new System.Windows.Forms.DateTimePicker();
            this.tAnzeigen = new System.Windows.Forms.ToolStripButton();
            this.tErstellen = new System.Windows.Forms.ToolStripButton();
            this.cboMonat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonat.Items.AddRange(new object[] { "Jänner", "Februar", "März", "April", "Mai", "Juni", "Juli",
                "August", "September", "Oktober", "November", "Dezember" });
            this.cboMonat.Name = "cboMonat";
            this.txtJahr.Name = "txtJahr";
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.txtJahr.TextBox.MinimumSize = new System.Drawing.Size(50, 0);
            this.dpNeu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpNeu.Name = "dpNeu";
            this.dpNeu.Width = 110;
            this.tAnzeigen.Name = "tAnzeigen";
            this.tAnzeigen.Text = "Anzeigen";
            this.tAnzeigen.Click += delegate { AktualSuche(); };
            this.tErstellen.Name = "tErstellen";
            this.tErstellen.Text = "Erstellen";
            this.tErstellen.Click += new System.EventHandler(this.tErstellen_Click);
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripLabel("Monat"),
            this.cboMonat,
            this.txtJahr,
            new System.Windows.Forms.ToolStripLabel("Rechnungsdatum"),
            new System.Windows.Forms.ToolStripControlHost(this.dpNeu),
            this.tAnzeigen,
            this.tErstellen});
            this.tMenue.Visible = true;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AuswahlMonatsRListe(txtJahr.Text, cboMonat.SelectedIndex + 1, dpNeu.Value);
        }

        /// <summary>
        /// The invoices of the selected rows without one, for the chosen month; the monthly texts of
        /// the settings (StMRechnungenVorwort/-Nachwort), where they are set, replace their own.
        /// </summary>
        private void tErstellen_Click(object sender, EventArgs e)
        {
            DateTime datumalt = new DateTime(Convert.ToInt32(txtJahr.Text), cboMonat.SelectedIndex + 1, 1);
            string text;
            bool monatstext = Einstellungen.Instance.Laden("StMRechnungenVorwort", out text);
            foreach (DataGridViewRow zeile in gridDaten.SelectedRows)
            {
                DataRow row = ((DataRowView)zeile.DataBoundItem).Row;
                if (row["RechnungId"] != DBNull.Value) continue;
                long neu = (string)row["Art"] == "Auftrag"
                    ? DBAccess.AuswahlMonatsAErz(Id(zeile), dpNeu.Value.Date, datumalt)
                    : DBAccess.AuswahlMonatsRErz(Id(zeile), dpNeu.Value.Date, datumalt);
                if (neu > 0 && monatstext) DBAccess.RechnungenTextMSp(neu);
            }
            AktualSuche();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            object rechnung = ((DataRowView)zeile.DataBoundItem).Row["RechnungId"];
            if (rechnung != DBNull.Value) new Rechnungen(Convert.ToInt64(rechnung), 0).Show(DockPanel);
        }
    }
}
