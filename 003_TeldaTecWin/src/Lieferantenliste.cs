using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier list: every supplier of LieferantenSelectOverview. Shown with ShowDialog it is a
    /// picker and a double click closes it with OK.
    /// </summary>
    public class Lieferantenliste : Liste
    {
        public Lieferantenliste(int art)
            : base("Lieferantenliste")
        {
            gridDaten.MultiSelect = false;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SelectOverviewl("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (Modal) DialogResult = DialogResult.OK;
        }
    }
}
