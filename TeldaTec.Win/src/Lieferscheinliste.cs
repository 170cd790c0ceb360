using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Delivery note list: the notes of LieferscheinSelectOverview that the filter selects
    /// (empty for all). A double click opens the note unless a user locked it; "Neu" opens a new note,
    /// "Kopieren" opens a numbered copy, "Löschen" deletes the note with its positions, "Monatsrechnungen"
    /// invoices a month's notes. The editor shows what it saves in the list's row.
    /// </summary>
    public class Lieferscheinliste : Liste
    {
        private string filter;

        public Lieferscheinliste(int art, string filter)
            : base("Lieferscheinliste")
        {
            this.filter = filter;
            Befehle(true, true, true);
            Befehl("tMenueMonat", "Monatsrechnungen", tMenueMonat_Click);
        }

        /// <summary>
        /// "Monatsrechnungen": the notes of a month not yet invoiced become one invoice per customer with
        /// the positions of all the customer's notes.
        /// </summary>
        private void tMenueMonat_Click(object sender, EventArgs e)
        {
            InputBoxResult monat = InputBox.Show("Monat (MM.JJJJ)", "Monatsrechnungen", DateTime.Now.ToString("MM.yyyy"), 300, 300);
            DateTime datum;
            if (monat.ReturnCode != DialogResult.OK
                || !DateTime.TryParseExact("01." + monat.Text, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
                return;
            string sa = Properties.Settings.Default.Sa;
            int anzahl = 0;
            foreach (var kunde in DBAccess.LieferscheinUmwandelmonat(0, datum.Month, datum.Year, sa).Rows.Cast<DataRow>().GroupBy(r => r["KundenId"]))
            {
                long[] scheine = kunde.Select(r => (long)r["Id"]).ToArray();
                long rechnung = DBAccess.RechnungenUmwandlungLLById(scheine[0], 0, sa);
                foreach (DataRow position in DBAccess.LieferscheinSelectByIdU(string.Join(",", scheine)).Rows)
                    DBAccess.RechnungenUmwandlungByDetailsLL((long)position["Id"], rechnung, (long)position["LieferscheinId"]);
                anzahl++;
            }
            MessageBox.Show(anzahl + " Rechnungen erstellt.", "Monatsrechnungen");
            AktualSuche();
        }

        protected override DataTable Lesen()
        {
            return DBAccess.LieferscheinSelectOverview(filter);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (DBAccess.Lieferscheingesperrt(Id(zeile)) == 11)
                MessageBox.Show("Lieferschein von Anwender gesperrt!");
            else
                new Lieferschein(Id(zeile), 0).Zeigen(DockPanel, ((DataRowView)zeile.DataBoundItem).Row, false);
        }

        protected override void Neu()
        {
            new Lieferschein(-1, 0).Zeigen(DockPanel, NeueZeile(), false);
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            new Lieferschein(DBAccess.LieferscheinKopie(Id(zeile), 0), 0).Zeigen(DockPanel, null, true);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.LieferscheinDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
