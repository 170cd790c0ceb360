using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "ProduktionsListe": the articles of ArtikelProduktionSuche for
    /// the search text, with the values of their last production and the quantity produced. A double
    /// click enters a new production of the article in Produktion, offering those values again.
    /// </summary>
    public class ProduktionsListe : Suchliste
    {
        public ProduktionsListe()
            : base("Produktionsliste")
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.ArtikelProduktionSuche(tMenueSucheText.Text, 0);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            DataRow row = ((DataRowView)zeile.DataBoundItem).Row;
            Produktion neu = new Produktion(Convert.ToString(row["Text"]), Id(zeile), Convert.ToString(row["Preis"]),
                Convert.ToString(row["Kg"]), Convert.ToString(row["Durchmesser"]), Convert.ToString(row["Lager"]),
                Convert.ToString(row["Frei"]));
            if (neu.ShowDialog() == DialogResult.OK) AktualSuche();
        }
    }
}
