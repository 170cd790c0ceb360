/*
 * Keeps the loaded bookings in buchungen, the opened one in offen and the taken-over bank line in
 * stapel; the two toolbar combos choose what Lesen loads and reload the list on every change.
 * cmdBuchen_Click checks the input, writes it into offen or a new row, saves the whole table and
 * resets with Neu, while Bank fills the input from a statement line and sets stapel. Feld and
 * Eingabe are static so other lists, such as the asset list, build the same label-above-input
 * rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Buchen" with the business year, its first and last day and the
    /// SollIst setting: the bookings of the year of one kind, entered in the dialog or from a batch. A booking
    /// is entered above the list (Konto an Gegenkonto, gross amount, tax code, cost centre, open item number)
    /// and written with "Buchen"; a double click opens one for changing and shows its lines below. F11 or
    /// "Bank" takes over a line of the bank statements (Bankbeleg).
    /// </summary>
    public class Fibu_Buchen : Liste
    {
        private readonly string jahr;
        private readonly DateTime beginn, ende;
        private DataTable buchungen;
        /// <summary>The booking opened for changing; null while a new one is entered.</summary>
        private DataRow offen;
        /// <summary>The bank statement line a new booking takes over, else 0.</summary>
        private long stapel;

        private ToolStripComboBox cboArt;
        private ToolStripComboBox cboBuchungsart;
        private ToolStripButton tMenueBank;
        private Panel panelEingabe;
        private TextBox txtDatum, txtBeleg, txtKonto, txtGegenkonto, txtBetrag, txtOpnr, txtText;
        private ComboBox cboSteuer, cboKostenstelle;
        private Button cmdBuchen, cmdNeu;
        private DataGridView gridZeilen;

        public Fibu_Buchen(string jahr, DateTime beginn, DateTime ende, int sollist)
            : base("Fibu Buchen")
        {
            this.jahr = jahr;
            this.beginn = beginn;
            this.ende = ende;
            InitializeComponent();
            this.Text = this.TabText = "Fibu Buchen " + jahr;
            Befehle(false, false, true);
            // The booking kinds of the year get an "Alle" entry with Id 0 in front; Lesen passes
            // that 0 on, and a new booking saved under "Alle" gets kind 5.
            DataTable arten = DBAccess.fibubuchungsart(0, Convert.ToInt32(jahr));
            DataRow alle = arten.NewRow();
            alle["Id"] = 0;
            alle["Text"] = "Alle";
            arten.Rows.InsertAt(alle, 0);
            cboBuchungsart.ComboBox.DisplayMember = "Text";
            cboBuchungsart.ComboBox.ValueMember = "Id";
            cboBuchungsart.ComboBox.DataSource = arten;
            cboArt.SelectedIndex = 0;
            cboSteuer.DisplayMember = "Text";
            cboSteuer.ValueMember = "StId";
            cboSteuer.DataSource = DBAccess.fibusteuer("");
            cboKostenstelle.DisplayMember = "Text";
            cboKostenstelle.ValueMember = "Nummer";
            cboKostenstelle.DataSource = DBAccess.FibuKostenstelle(1);
            // Attached only after the combos are filled and preset, so this setup does not trigger
            // a reload; Neu below needs the tax and cost-centre lists already bound.
            cboArt.SelectedIndexChanged += new EventHandler(this.Auswahl_Changed);
            cboBuchungsart.SelectedIndexChanged += new EventHandler(this.Auswahl_Changed);
            Neu();
        }

        protected override DataTable Lesen()
        {
            // Before binding, or with nothing selected, 0 is used, the same as "Alle".
            int art = cboBuchungsart.ComboBox.SelectedValue == null ? 0 : Convert.ToInt32(cboBuchungsart.ComboBox.SelectedValue);
            // The table is kept in buchungen because saving and deleting write through this same
            // instance; cboArt.Text passes "Dialogbuchung" or "Stapelbuchung".
            buchungen = DBAccess.Fibuselectoverview(jahr, cboArt.Text, art);
            return buchungen;
        }

        private void Auswahl_Changed(object sender, EventArgs e)
        {
            AktualSuche();
        }

        /// <summary>Clears the input for a new booking dated today, or the first day of another year.</summary>
        protected override void Neu()
        {
            offen = null;
            stapel = 0;
            DateTime heute = DateTime.Today;
            // Today is used when it lies from beginn to ende, both included; otherwise the first
            // day of the business year.
            txtDatum.Text = (heute >= beginn && heute <= ende ? heute : beginn).ToShortDateString();
            txtBeleg.Text = txtKonto.Text = txtGegenkonto.Text = txtBetrag.Text = txtOpnr.Text = txtText.Text = "";
            // "00" is the tax code used whenever none is chosen, here and when saving.
            cboSteuer.SelectedValue = "00";
            if (cboKostenstelle.Items.Count > 0) cboKostenstelle.SelectedIndex = 0;
            cmdBuchen.Text = "Buchen";
            txtDatum.Focus();
        }

        /// <summary>Opens the booking of the row: its values in the input, its lines below.</summary>
        protected override void Auswahl(DataGridViewRow zeile)
        {
            offen = ((DataRowView)zeile.DataBoundItem).Row;
            // Keeping the row's Stapel means a changed booking keeps its link to a bank line.
            stapel = Convert.ToInt64(offen["Stapel"]);
            txtDatum.Text = Convert.ToDateTime(offen["Bdat"]).ToShortDateString();
            txtBeleg.Text = offen["Belegnr"].ToString();
            txtKonto.Text = offen["Kontonr"].ToString();
            txtGegenkonto.Text = offen["Gegenkonto"].ToString();
            txtBetrag.Text = offen["Betrag"] == DBNull.Value ? "" : Convert.ToDecimal(offen["Betrag"]).ToString("N2");
            txtOpnr.Text = offen["Opnr"].ToString();
            txtText.Text = offen["Text"].ToString();
            cboSteuer.SelectedValue = offen["StId"] == DBNull.Value ? "00" : offen["StId"];
            // A null tax code or cost centre falls back to "00" and 0, the same defaults a save
            // writes.
            cboKostenstelle.SelectedValue = offen["Kanummer"] == DBNull.Value ? 0 : offen["Kanummer"];
            cmdBuchen.Text = "Ändern";
            gridZeilen.DataSource = DBAccess.Fibubuch(Id(zeile), 0);
        }

        private void cmdBuchen_Click(object sender, EventArgs e)
        {
            DateTime datum;
            long konto, gegenkonto;
            decimal betrag;
            // The date must parse and lie from beginn to ende inclusive; otherwise the message
            // names the year and nothing is saved.
            if (!DateTime.TryParse(txtDatum.Text, out datum) || datum < beginn || datum > ende)
            {
                MessageBox.Show("Das Datum liegt nicht im Geschäftsjahr " + jahr + ".", "Buchen");
                return;
            }
            // Accounts must be whole numbers; the amount is parsed in the current culture, so
            // "1.234,50" and "1234,5" both work under German settings.
            if (!long.TryParse(txtKonto.Text, out konto) || !long.TryParse(txtGegenkonto.Text, out gegenkonto) || !decimal.TryParse(txtBetrag.Text, out betrag))
            {
                MessageBox.Show("Bitte Konto, Gegenkonto und Betrag eingeben.", "Buchen");
                return;
            }
            DataRow row = offen ?? buchungen.NewRow();
            row["Bdat"] = datum;
            row["Belegnr"] = txtBeleg.Text;
            row["Kontonr"] = konto;
            row["Gegenkonto"] = gegenkonto;
            row["Betrag"] = betrag;
            row["StId"] = cboSteuer.SelectedValue ?? "00";
            row["Kanummer"] = cboKostenstelle.SelectedValue ?? 0;
            // An empty open item number is stored as DBNull, not as an empty string.
            row["Opnr"] = txtOpnr.Text == "" ? (object)DBNull.Value : txtOpnr.Text;
            row["Text"] = txtText.Text;
            row["Stapel"] = stapel;
            // Only a new row gets the fixed fields LastUpdate 0, Art "D", the year and the booking
            // kind, so changing a booking never moves it to another year or kind.
            if (offen == null)
            {
                int art = Convert.ToInt32(cboBuchungsart.ComboBox.SelectedValue);
                row["LastUpdate"] = 0;
                row["Art"] = "D";
                row["Jahr"] = Convert.ToInt32(jahr);
                row["Buchungsart"] = art == 0 ? 5 : art;
                buchungen.Rows.Add(row);
            }
            DBAccess.FibuUpdateTable(buchungen, "Fibu_Buchungen", 0);
            // The Id is read before AktualSuche and Neu reload the list and clear offen, so the
            // lines of the saved booking can still be shown below.
            long id = Convert.ToInt64(row["Id"]);
            AktualSuche();
            Neu();
            gridZeilen.DataSource = DBAccess.Fibubuch(id, 0);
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
            bool geloescht = DBAccess.FibuUpdateTable(buchungen, "Fibu_Buchungen", 0) == null;
            gridZeilen.DataSource = null;
            Neu();
            return geloescht;
        }

        /// <summary>
        /// A line of the bank statements as a new booking: money received on the bank account 2800 against
        /// the line's account, money paid on the line's account against 2800.
        /// </summary>
        private void Bank()
        {
            Bankbeleg dlg = new Bankbeleg();
            // Cancel or no chosen line leaves the current input untouched; Neu runs only once a
            // line is chosen.
            if (dlg.ShowDialog() != DialogResult.OK || dlg.Kunde == null) return;
            DataRow zeile = dlg.Kunde;
            Neu();
            decimal betrag = Convert.ToDecimal(zeile["betrag"]);
            string konto = zeile["Fibukonto_R"].ToString();
            txtDatum.Text = Convert.ToDateTime(zeile["Datum"]).ToShortDateString();
            txtBeleg.Text = "B" + zeile["Id"];
            // Example: +150.00 gives Konto 2800 and the line's account as Gegenkonto; -150.00
            // swaps them, and 150.00 is shown either way. A zero amount counts as received.
            txtKonto.Text = betrag >= 0 ? "2800" : konto;
            txtGegenkonto.Text = betrag >= 0 ? konto : "2800";
            txtBetrag.Text = Math.Abs(betrag).ToString("N2");
            txtText.Text = zeile["Verwendungszweck"].ToString();
            // Set after Neu, which resets stapel to 0, so the saved booking carries the line's Id.
            stapel = Convert.ToInt64(zeile["Id"]);
        }

        private void tMenueBank_Click(object sender, EventArgs e)
        {
            Bank();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F11 is caught here before the focused control sees it and does the same as the Bank
            // button.
            if (keyData == Keys.F11)
            {
                Bank();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.cboArt = new System.Windows.Forms.ToolStripComboBox();
            this.cboBuchungsart = new System.Windows.Forms.ToolStripComboBox();
            this.tMenueBank = new System.Windows.Forms.ToolStripButton();
            this.panelEingabe = new System.Windows.Forms.Panel();
            this.cboSteuer = new System.Windows.Forms.ComboBox();
            this.cboKostenstelle = new System.Windows.Forms.ComboBox();
            this.cmdBuchen = new System.Windows.Forms.Button();
            this.cmdNeu = new System.Windows.Forms.Button();
            this.gridZeilen = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridZeilen)).BeginInit();
            this.panelEingabe.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cboArt, this.cboBuchungsart, this.tMenueBank });
            this.cboArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboArt.Items.AddRange(new object[] { "Dialogbuchung", "Stapelbuchung" });
            this.cboArt.Name = "cboArt";
            this.cboBuchungsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuchungsart.Name = "cboBuchungsart";
            this.tMenueBank.Name = "tMenueBank";
            this.tMenueBank.Text = "Bank (F11)";
            this.tMenueBank.Click += new System.EventHandler(this.tMenueBank_Click);
            // 
            // panelEingabe
            // 
            this.panelEingabe.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEingabe.Height = 56;
            this.panelEingabe.Name = "panelEingabe";
            this.txtDatum = Feld("Datum", "txtDatum", 4, 80);
            this.txtBeleg = Feld("Beleg", "txtBeleg", 88, 70);
            this.txtKonto = Feld("Konto", "txtKonto", 162, 70);
            this.txtGegenkonto = Feld("Gegenkonto", "txtGegenkonto", 236, 70);
            this.txtBetrag = Feld("Betrag", "txtBetrag", 310, 80);
            Eingabe("Steuer", this.cboSteuer, 394, 90);
            this.cboSteuer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSteuer.Name = "cboSteuer";
            Eingabe("Kostenstelle", this.cboKostenstelle, 488, 90);
            this.cboKostenstelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKostenstelle.Name = "cboKostenstelle";
            this.txtOpnr = Feld("OP-Nr", "txtOpnr", 582, 70);
            this.txtText = Feld("Text", "txtText", 656, 160);
            this.cmdBuchen.Location = new System.Drawing.Point(822, 24);
            this.cmdBuchen.Name = "cmdBuchen";
            this.cmdBuchen.Click += new System.EventHandler(this.cmdBuchen_Click);
            this.cmdNeu.Location = new System.Drawing.Point(900, 24);
            this.cmdNeu.Name = "cmdNeu";
            this.cmdNeu.Text = "Neu";
            this.cmdNeu.Click += new System.EventHandler(this.cmdNeu_Click);
            this.panelEingabe.Controls.Add(this.cmdBuchen);
            this.panelEingabe.Controls.Add(this.cmdNeu);
            // 
            // gridZeilen
            // 
            this.gridZeilen.AllowUserToAddRows = false;
            this.gridZeilen.AllowUserToDeleteRows = false;
            this.gridZeilen.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridZeilen.Height = 150;
            this.gridZeilen.Name = "gridZeilen";
            this.gridZeilen.ReadOnly = true;
            // 
            // Fibu_Buchen
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.panelEingabe);
            this.Controls.Add(this.gridZeilen);
            this.gridDaten.BringToFront();
            this.tMenue.SendToBack();
            ((System.ComponentModel.ISupportInitialize)(this.gridZeilen)).EndInit();
            this.panelEingabe.ResumeLayout(false);
            this.panelEingabe.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox Feld(string text, string name, int x, int breite)
        {
            return Feld(this.panelEingabe, text, name, x, breite);
        }

        private void Eingabe(string text, Control eingabe, int x, int breite)
        {
            Eingabe(this.panelEingabe, text, eingabe, x, breite);
        }

        /// <summary>A text box with its label above it in an input panel.</summary>
        internal static TextBox Feld(Panel panel, string text, string name, int x, int breite)
        {
            TextBox feld = new System.Windows.Forms.TextBox();
            feld.Name = name;
            Eingabe(panel, text, feld, x, breite);
            return feld;
        }

        internal static void Eingabe(Panel panel, string text, Control eingabe, int x, int breite)
        {
            Label label = new System.Windows.Forms.Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, 6);
            label.Text = text;
            // The label sits at y 6 and the input at y 25 of the same x, so in the 56-high panel
            // each field is a column with its caption above.
            eingabe.Location = new System.Drawing.Point(x, 25);
            eingabe.Size = new System.Drawing.Size(breite, 22);
            panel.Controls.Add(label);
            panel.Controls.Add(eingabe);
        }
    }
}
