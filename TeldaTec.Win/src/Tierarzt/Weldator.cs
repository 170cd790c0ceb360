using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Grossrinder" when a Weldator.ini lies next to the program: the treatments of
    /// the farms (BehandlungSelectOverviewohr), one row for each position with the treated animal, found by ear tag,
    /// animal or farm (Enter in the search box). "Neu" starts a treatment of a farm picked in the customer list,
    /// "Behandeln" adds to the chosen one: for each animal its ear tag (Ohrmarken_eingabe, the farm's herd) and its
    /// positions (Artikel_suchen) with the diagnosis of the box "Diagnose", until the ear tag is left empty.
    /// "Monatslieferscheine" makes a month's treatments one delivery note per farm, "Verrechnen" bills the chosen
    /// farm a charge. A double click opens the treatment as an order, "Löschen" deletes it.
    /// </summary>
    public class Weldator : Liste
    {
        private string filter = "";
        private ToolStripTextBox tMenueSucheText;
        private ToolStripTextBox tMenueDiagnose;

        public Weldator(int id, int art)
            : base("Weldator")
        {
            Befehle(true, false, true);
            tMenueSucheText = new ToolStripTextBox("tMenueSucheText");
            tMenueSucheText.AutoSize = false;
            tMenueSucheText.Size = new System.Drawing.Size(150, 25);
            tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            tMenueSucheText.ToolTipText = "Ohrmarke, Tier oder Betrieb (Enter)";
            tMenueSucheText.KeyDown += new KeyEventHandler(tMenueSucheText_KeyDown);
            tMenueDiagnose = new ToolStripTextBox("tMenueDiagnose");
            tMenueDiagnose.AutoSize = false;
            tMenueDiagnose.Size = new System.Drawing.Size(200, 25);
            tMenueDiagnose.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            tMenue.Items.Insert(0, tMenueSucheText);
            Befehl("tMenueBehandeln", "Behandeln", tMenueBehandeln_Click);
            tMenue.Items.Add(new ToolStripLabel("Diagnose"));
            tMenue.Items.Add(tMenueDiagnose);
            Befehl("tMenueMonat", "Monatslieferscheine", tMenueMonat_Click);
            Befehl("tMenueVerrechnen", "Verrechnen", tMenueVerrechnen_Click);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.BehandlungSelectOverviewohr(filter);
        }

        private void tMenueSucheText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            string suche = tMenueSucheText.Text.Replace("'", "''");
            filter = suche == "" ? "" : " WHERE AuftraegeDetails.Ohr LIKE '%" + suche + "%' OR AuftraegeDetails.nametier LIKE '%" + suche
                + "%' OR Auftraege.Name1 LIKE '%" + suche + "%' OR Kunden.Kundennummer LIKE '%" + suche + "%'";
            AktualSuche();
            e.SuppressKeyPress = true;
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Auftrag(Id(zeile), 0, 0).Zeigen(DockPanel, null, false);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.AuftraegeDeleteById(Id(zeile), LastUpdate(zeile));
        }

        /// <summary>"Neu": a treatment of the farm picked in the customer list, its animals and positions entered at once.</summary>
        protected override void Neu()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde == null) return;
            int betrieb;
            if (!int.TryParse(Convert.ToString(kunde["Kundennummer"]), out betrieb))
            {
                MessageBox.Show("Die Kundennummer des Betriebs ist keine Betriebsnummer.");
                return;
            }
            int sa;
            int.TryParse(Properties.Settings.Default.Sa, out sa);
            long behandlung = DBAccess.BehandlungInsert(betrieb, sa, "", Environment.MachineName, 0);
            Behandeln(behandlung, betrieb.ToString());
        }

        private void tMenueBehandeln_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            Behandeln(Id(gridDaten.CurrentRow), Convert.ToString(((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row["Kundennummer"]));
        }

        /// <summary>
        /// The animals of treatment behandlung of the farm lfbis: an ear tag, then its positions, until no ear tag is given.
        /// Artikel_suchen reads the animal and the diagnosis from the settings as well as from its arguments.
        /// </summary>
        private void Behandeln(long behandlung, string lfbis)
        {
            while (behandlung > 0)
            {
                Ohrmarken_eingabe eingabe = new Ohrmarken_eingabe(lfbis, "", "");
                if (eingabe.ShowDialog() != DialogResult.OK || eingabe.Ohr == "") break;
                Properties.Settings.Default.ohr = eingabe.Ohr;
                Properties.Settings.Default.nametier = eingabe.Name;
                Properties.Settings.Default.Diagnose = tMenueDiagnose.Text;
                new Artikel_suchen(behandlung, eingabe.Name, eingabe.Ohr, tMenueDiagnose.Text, Properties.Settings.Default.di,
                    Properties.Settings.Default.Art, Properties.Settings.Default.b, "", 0, "").ShowDialog();
            }
            AktualSuche();
        }

        /// <summary>"Monatslieferscheine": the treatments of a month not yet delivered, one delivery note per farm.</summary>
        private void tMenueMonat_Click(object sender, EventArgs e)
        {
            InputBoxResult monat = InputBox.Show("Monat (MM.JJJJ)", "Monatslieferscheine", DateTime.Now.ToString("MM.yyyy"), 300, 300);
            DateTime datum;
            if (monat.ReturnCode != DialogResult.OK
                || !DateTime.TryParseExact("01." + monat.Text, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
                return;
            string sa = Properties.Settings.Default.Sa;
            int offen = DBAccess.BehandlungUmwandelmonat1(0, datum.Month, datum.Year, sa).Rows.Count;
            if (offen == 0 || MessageBox.Show(offen + " Behandlungen in Lieferscheine übernehmen?", "Monatslieferscheine",
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            int anzahl = DBAccess.BehandlungUmwandelmonat(0, datum.Month, datum.Year, sa).Rows.Count;
            MessageBox.Show(anzahl + " Lieferscheine erstellt.", "Monatslieferscheine");
            AktualSuche();
        }

        /// <summary>"Verrechnen": a charge (text, quantity, price at 20 % VAT) to the chosen farm as a new invoice, which opens.</summary>
        private void tMenueVerrechnen_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            string lfbis = Convert.ToString(((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row["Kundennummer"]);
            InputBoxResult text = InputBox.Show("Text", "Verrechnen", "", 300, 300);
            if (text.ReturnCode != DialogResult.OK || text.Text == "") return;
            InputBoxResult menge = InputBox.Show("Menge", "Verrechnen", "1", 300, 300);
            InputBoxResult preis = InputBox.Show("Preis", "Verrechnen", "0", 300, 300);
            float m, p;
            int sa;
            if (menge.ReturnCode != DialogResult.OK || preis.ReturnCode != DialogResult.OK
                || !float.TryParse(menge.Text, out m) || !float.TryParse(preis.Text, out p))
                return;
            int.TryParse(Properties.Settings.Default.Sa, out sa);
            DataTable rechnung = DBAccess.verrech(lfbis, m, p, 20, text.Text, sa, 0, DateTime.Today.ToString("yyyy-MM-dd"), 0, 0, "");
            if (rechnung.Rows.Count > 0)
                new Rechnungen((long)rechnung.Rows[0]["Id"], 0).Show(DockPanel);
        }
    }
}
