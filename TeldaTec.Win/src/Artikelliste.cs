using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Article list: every article of ArtikelSelectOverview, or those that ArtikelSelectSuche finds for
    /// the search text. Its columns carry the names of the position grids (colArtNr, colText, colPreis,
    /// ...). Shown with ShowDialog it is a picker (see Auswahlliste); shown docked a double click opens
    /// the article. "Neu" opens the editor for a new article, "Kopieren" and "Löschen" act on the
    /// selected one.
    /// </summary>
    public class Artikelliste : Auswahlliste
    {
        /// <summary>Column name and data field, as in GridArtikel.</summary>
        private static readonly string[,] spalten = {
            { "colArtNr", "ArtikelId" }, { "colarti", "arti" }, { "colText", "Text" }, { "colEinheit", "Einheit" }, { "colMwSt", "MwStSatz" },
            { "colEK", "Einkaufspreis" }, { "colEKBrutto", "EKBrutto" }, { "colDB", "DB" }, { "colDBBrutto", "DBBrutto" },
            { "colDBProz", "DBProz" }, { "colLP", "Listenpreis" }, { "colLPBrutto", "LPBrutto" }, { "colRabatt", "Rabatt" },
            { "colPreis", "Preis" }, { "colPreisBrutto", "PreisBrutto" }, { "colSumme", "Summe" }, { "colSummeBrutto", "SummeBrutto" } };

        public Artikelliste(int art)
            : base("Artikelliste", spalten)
        {
            Befehle(true, true, true);
        }

        protected override DataTable Lesen()
        {
            if (SucheText == "")
                return DBAccess.ArtikelSelectOverview("");
            else
                // -1 leaves the store out of the search.
                return DBAccess.ArtikelSelectSuche(SucheText, 0, -1);
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (Modal)
            {
                base.Auswahl(zeile);
            }
            else
            {
                Artikel neu = new Artikel(Id(zeile));
                neu.ShowDialog();
                SucheStart();
            }
        }

        protected override void Neu()
        {
            Artikel neu = new Artikel(0);
            if (neu.ShowDialog() == DialogResult.OK) SucheStart();
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            DBAccess.artikelkopieren(Id(zeile));
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.ArtikelDeleteById(Id(zeile), LastUpdate(zeile));
        }
    }
}
