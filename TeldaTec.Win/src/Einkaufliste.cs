using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Purchase list: the documents of LieferungenSelectOverview of the kind this list was opened with
    /// (Lieferungen.Art 1 price requests, 2 orders). A double click opens the document in Bestellung, "Neu" a
    /// new one, "Kopieren" a copy; "Löschen" deletes the selected price request (LieferungenDeleteById) or
    /// order (BestellungDeleteById). The order list's "Lieferung" opens the goods receipt of the selected
    /// order (Lieferung, with the kind's column layout); the list is read again after it saved.
    /// </summary>
    public class Einkaufliste : Liste
    {
        private int art;
        private ToolStripButton tMenueLieferung;

        public Einkaufliste(int u, int art)
            : base("Einkaufliste")
        {
            this.art = art;
            Befehle(true, true, true);
            if (art == 2)
            {
                this.tMenueLieferung = new System.Windows.Forms.ToolStripButton();
                this.tMenueLieferung.Name = "tMenueLieferung";
                this.tMenueLieferung.Text = "Lieferung";
                this.tMenueLieferung.Click += new System.EventHandler(this.tMenueLieferung_Click);
                this.tMenue.Items.Add(this.tMenueLieferung);
            }
        }

        protected override DataTable Lesen()
        {
            return DBAccess.LieferungenSelectOverview(" where Lieferungen.Art = " + art);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Bestellung(Id(zeile), 0, art).Zeigen(DockPanel, ((DataRowView)zeile.DataBoundItem).Row, false);
        }

        protected override void Neu()
        {
            new Bestellung(-1, 0, art).Zeigen(DockPanel, NeueZeile(), false);
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            new Bestellung(Bestellung.Kopie(Id(zeile), art), 0, art).Zeigen(DockPanel, null, true);
        }

        private void tMenueLieferung_Click(object sender, System.EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            Lieferung neu = new Lieferung(Id(gridDaten.CurrentRow), 0, art);
            // Lieferung closes with OK after a save, so only then is the list read again.
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            if (art == 1)
                return DBAccess.LieferungenDeleteById(Id(zeile), LastUpdate(zeile));
            else
                return DBAccess.BestellungDeleteById(Id(zeile));
        }
    }
}
