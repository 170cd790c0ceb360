using System.Data;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Article search: the articles ArtikelSuchenSelect finds for the search text and the kind passed
    /// in. The text can be changed and searched again with Enter.
    /// </summary>
    public class ArtikelSuchen : Suchliste
    {
        private int art;

        public ArtikelSuchen(string suchen, int art)
            : base("Artikel suchen")
        {
            this.art = art;
            tMenueSucheText.Text = suchen;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.ArtikelSuchenSelect(tMenueSucheText.Text, art);
        }
    }
}
