using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Position picker (see Auswahlliste): the positions ArtikelSelectTextByString finds for the
    /// search text. Its columns carry the names of GridDetailsKunde's grid (colText, colPreis,
    /// Column1 for the document number, ...).
    /// </summary>
    public class PostionsAuswahl : Auswahlliste
    {
        /// <summary>Column name and data field, as in GridDetailsKunde.</summary>
        private static readonly string[,] spalten = {
            { "colStatus", "" }, { "Column1", "Rnummer" }, { "Column2", "Datum" }, { "colArtNr", "ArtikelId" },
            { "colText", "Text" }, { "colMwSt", "MwStSatz" }, { "colEK", "Einkaufspreis" }, { "colEKBrutto", "EKBrutto" },
            { "colDB", "DB" }, { "colDBBrutto", "DBBrutto" }, { "colDBProz", "DBProz" }, { "colLP", "Listenpreis" },
            { "colLPBrutto", "LPBrutto" }, { "colRabatt", "Rabatt" }, { "colPreis", "Preis" }, { "colPreisBrutto", "PreisBrutto" },
            { "colSumme", "Summe" }, { "colSummeBrutto", "SummeBrutto" } };

        public PostionsAuswahl(int art)
            : base("Positionsauswahl", spalten)
        {
        }

        protected override DataTable Lesen()
        {
            return DBAccess.ArtikelSelectTextByString(SucheText, 0, 0);
        }

        protected override void Laden()
        {
            // Nothing is read on opening: the caller searches first, or the user with Enter.
        }
    }
}
