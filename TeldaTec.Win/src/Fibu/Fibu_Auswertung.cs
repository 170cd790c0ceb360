/*
 * Collects the evaluation and its parameters in a list and a panel of rows, and on "Anzeigen" or a
 * double click in the list opens a new Fibu_Report in the same dock panel; the kind of evaluation
 * decides which Open method receives which inputs. The cost-centre list comes from
 * FibuKostenstelle(1).
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Auswertungfibu" with the business year, its first and last day and
    /// the SollIst setting: an evaluation of Fibu_Report chosen from the list and shown for a period (at
    /// first the business year), the account range and the cost centre; the U30 for a month or a quarter.
    /// "Positionen" lists the positions of the GuV or the BWA (Fibu_AusDef).
    /// </summary>
    public class Fibu_Auswertung : DockContent
    {
        private ToolStrip tMenue;
        private ToolStripButton tMenueClose;
        private ToolStripButton tMenueAnzeigen;
        private ToolStripButton tMenuePositionen;
        private ListBox lstAuswertung;
        private Panel panelDaten;
        private TextBox txtVon, txtBis, txtKontoVon, txtKontoBis;
        private ComboBox cboKostenstelle, cboQuartal;

        public Fibu_Auswertung(string jahr, DateTime beginn, DateTime ende, int sollist)
        {
            InitializeComponent();
            this.Text = this.TabText = "Fibu Auswertung " + jahr;
            // The period starts as the whole business year; it stays free text and is parsed only
            // when an evaluation is shown.
            txtVon.Text = beginn.ToShortDateString();
            txtBis.Text = ende.ToShortDateString();
            cboKostenstelle.DisplayMember = "Text";
            cboKostenstelle.ValueMember = "Nummer";
            cboKostenstelle.DataSource = DBAccess.FibuKostenstelle(1);
            cboQuartal.SelectedIndex = 0;
            // The first evaluation and "Monat" are preselected, so Anzeigen works without a click
            // in the list.
            lstAuswertung.SelectedIndex = 0;
        }

        /// <summary>Shows the chosen evaluation in a new Fibu_Report window.</summary>
        private void tMenueAnzeigen_Click(object sender, EventArgs e)
        {
            DateTime von, bis;
            // Without a selection or with a date that does not parse, nothing opens and no message
            // is shown.
            if (lstAuswertung.SelectedItem == null || !DateTime.TryParse(txtVon.Text, out von) || !DateTime.TryParse(txtBis.Text, out bis)) return;
            string auswertung = lstAuswertung.SelectedItem.ToString();
            // With no cost centre selected, 0 is passed, as text.
            string kostenstelle = Convert.ToString(cboKostenstelle.SelectedValue ?? 0);
            Fibu_Report report = new Fibu_Report();
            // Only these two get the account range and cost centre; the U30 gets the index of
            // cboQuartal (0 for Monat, 1 to 4 for the quarters), all others just the period.
            if (auswertung == "Summen- u. Saldenliste" || auswertung == "Konto-Auszug")
                report.OpenSaldo(auswertung, "Alle", false, von, bis, txtKontoVon.Text, txtKontoBis.Text, kostenstelle, "0", cboKostenstelle.Text, "");
            else if (auswertung == "U30")
                report.OpenUST30(false, von, bis, cboQuartal.SelectedIndex);
            else
                report.OpenAuswertung(auswertung, false, von, bis);
            report.Show(DockPanel);
        }

        private void tMenuePositionen_Click(object sender, EventArgs e)
        {
            // Every entry but the BWA opens the GuV positions.
            string art = lstAuswertung.Text == "Betriebswirtschaftliche Auswertung" ? "BWA" : "GUV";
            Fibu_AusDef dlg = new Fibu_AusDef(art);
            dlg.ShowDialog();
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.tMenueAnzeigen = new System.Windows.Forms.ToolStripButton();
            this.tMenuePositionen = new System.Windows.Forms.ToolStripButton();
            this.lstAuswertung = new System.Windows.Forms.ListBox();
            this.panelDaten = new System.Windows.Forms.Panel();
            this.cboKostenstelle = new System.Windows.Forms.ComboBox();
            this.cboQuartal = new System.Windows.Forms.ComboBox();
            this.tMenue.SuspendLayout();
            this.panelDaten.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMenueClose, this.tMenueAnzeigen, this.tMenuePositionen });
            this.tMenue.Name = "tMenue";
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            this.tMenueAnzeigen.Name = "tMenueAnzeigen";
            this.tMenueAnzeigen.Text = "Anzeigen";
            this.tMenueAnzeigen.Click += new System.EventHandler(this.tMenueAnzeigen_Click);
            this.tMenuePositionen.Name = "tMenuePositionen";
            this.tMenuePositionen.Text = "Positionen";
            this.tMenuePositionen.Click += new System.EventHandler(this.tMenuePositionen_Click);
            // 
            // lstAuswertung
            // 
            this.lstAuswertung.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstAuswertung.Items.AddRange(new object[] {
            "Summen- u. Saldenliste", "Summen- u. Saldenliste Jahre", "Konto-Auszug", "Buchungsjournal",
            "OP-Liste Kunden", "OP-Liste Lieferanten", "Wareneingangsbuch", "Gewinn u. Verlustrechnung",
            "Betriebswirtschaftliche Auswertung", "U30"});
            this.lstAuswertung.Name = "lstAuswertung";
            this.lstAuswertung.Width = 280;
            this.lstAuswertung.DoubleClick += new System.EventHandler(this.tMenueAnzeigen_Click);
            // 
            // panelDaten
            // 
            this.panelDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDaten.Name = "panelDaten";
            this.txtVon = Feld(0, "Von", "txtVon");
            this.txtBis = Feld(1, "Bis", "txtBis");
            this.txtKontoVon = Feld(2, "Konten von", "txtKontoVon");
            this.txtKontoVon.Text = "0";
            this.txtKontoBis = Feld(3, "Konten bis", "txtKontoBis");
            this.txtKontoBis.Text = "999999";
            Zeile(4, "Kostenstelle", this.cboKostenstelle);
            this.cboKostenstelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKostenstelle.Name = "cboKostenstelle";
            Zeile(5, "U30 für", this.cboQuartal);
            this.cboQuartal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQuartal.Items.AddRange(new object[] { "Monat", "1. Quartal", "2. Quartal", "3. Quartal", "4. Quartal" });
            this.cboQuartal.Name = "cboQuartal";
            // 
            // Fibu_Auswertung
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.panelDaten);
            this.Controls.Add(this.lstAuswertung);
            this.Controls.Add(this.tMenue);
            this.Name = "Fibu_Auswertung";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.panelDaten.ResumeLayout(false);
            this.panelDaten.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox Feld(int zeile, string text, string name)
        {
            TextBox feld = new System.Windows.Forms.TextBox();
            feld.Name = name;
            Zeile(zeile, text, feld);
            return feld;
        }

        private void Zeile(int zeile, string text, Control eingabe)
        {
            // Every row goes to panelDaten with the same two layout numbers, so the inputs line
            // up.
            EinstellungFibu.Zeile(this.panelDaten, zeile, text, eingabe, 130, 200);
        }
    }
}
