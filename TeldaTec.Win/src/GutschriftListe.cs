using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Credit note list: the customers' credit notes of GutschriftSelectOverview, or the suppliers' ones while
    /// the gutschriftl setting is on (the entry Einkauf ▸ Gutschriftl sets it, Verkauf ▸ Gutschrift clears it;
    /// both show this one window, which reads its notes again when the setting is set). The list is also read
    /// again whenever it is shown, so it shows what the credit note window saved. A double click opens a credit note unless a user locked it;
    /// "Neu" opens a new one, "Löschen" deletes it with its positions, "Freischalten" releases a user's lock;
    /// "Export" shows the bank list of a day's credit notes (GutschriftExport) in the export window.
    /// </summary>
    public class GutschriftListe : Liste
    {
        public GutschriftListe(int art)
            : base("Gutschriftliste")
        {
            Befehle(true, false, true);
            Befehl("tMenueFreischalten", "Freischalten", tMenueFreischalten_Click);
            Befehl("tMenueExport", "Export", tMenueExport_Click);
            VisibleChanged += delegate { if (Visible) AktualSuche(); };
            Properties.Settings.Default.PropertyChanged += Einstellung_PropertyChanged;
            FormClosed += delegate { Properties.Settings.Default.PropertyChanged -= Einstellung_PropertyChanged; };
        }

        private void Einstellung_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "gutschriftl") AktualSuche();
        }

        protected override DataTable Lesen()
        {
            return DBAccess.GutschriftSelectOverview(Properties.Settings.Default.gutschriftl
                ? " where Gutschrift.Lieferant = 1" : " where ISNULL(Gutschrift.Lieferant, 0) = 0");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Gutschriftgesperrt(Id(zeile)) == 11)
            {
                MessageBox.Show("Gutschrift von Anwender gesperrt!");
                return;
            }
            Gutschrift neu = new Gutschrift(Id(zeile), 0);
            neu.Show(DockPanel);
        }

        protected override void Neu()
        {
            Gutschrift neu = new Gutschrift(-1, 0);
            neu.Show(DockPanel);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.GutschriftDeleteById(Id(zeile), LastUpdate(zeile));
        }

        /// <summary>The day is asked for, today offered; the export window writes the list as CSV.</summary>
        private void tMenueExport_Click(object sender, EventArgs e)
        {
            InputBoxResult datum = InputBox.Show("Datum der Gutschriften", "Export", DateTime.Today.ToShortDateString(), 300, 300);
            if (datum.ReturnCode == DialogResult.OK)
                new Export(DBAccess.GutschriftExport(datum.Text)).Show();
        }

        private void tMenueFreischalten_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow != null)
                DBAccess.Gutschriftsperrenloschen(Id(gridDaten.CurrentRow));
        }
    }
}
