using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier list: every supplier of LieferantenSelectOverview. Shown with ShowDialog it is a
    /// picker and a double click closes it with OK; shown docked a double click opens the supplier.
    /// "Neu" makes a supplier with FormLieferantt, as the till does; "Löschen" deletes the selected one.
    /// </summary>
    public class Lieferantenliste : Liste
    {
        public Lieferantenliste(int art)
            : base("Lieferantenliste")
        {
            gridDaten.MultiSelect = false;
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SelectOverviewl("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            Lieferant neu = new Lieferant(Id(zeile));
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }

        protected override void Neu()
        {
            FormContainer neu = new FormContainer(1, "", "", 0, 0);
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.LieferantDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
