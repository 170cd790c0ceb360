using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Supplier list: every supplier of LieferantenSelectOverview, or those whose name or town holds the search
    /// text (Tools.GetSuchFilterSQLLl). Shown with ShowDialog it is a
    /// picker and a double click closes it with OK; shown docked a double click opens the supplier.
    /// "Neu" makes a supplier with FormLieferantt, as the till does; "Löschen" deletes the selected one.
    /// </summary>
    public class Lieferantenliste : Suchliste
    {
        /// <summary>The columns the search looks in.</summary>
        private static readonly Dictionary<string, Suchfeld> felder = new Dictionary<string, Suchfeld> {
            { "Name1", Suchfeld.Alle }, { "Name2", Suchfeld.Alle }, { "Vorname", Suchfeld.Alle }, { "Ort", Suchfeld.Alle } };

        public Lieferantenliste(int art)
            : base("Lieferantenliste")
        {
            gridDaten.MultiSelect = false;
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            string suche = Tools.GetSuchFilterSQLLl((DataTable)gridDaten.DataSource, tMenueSucheText.Text, "Alle", felder);
            return DBAccess.SelectOverviewl(suche == "" ? "" : " WHERE " + suche);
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
