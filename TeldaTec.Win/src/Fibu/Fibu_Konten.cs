using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Chart of accounts of a year with the sums and balances of its bookings, opened from the navigation
    /// entry "Fibu_Konten" and as a dialog from Bankbeleg, both with ("%", "0", 2, year). "Kopieren" copies
    /// the account to another year, "Löschen" deletes it from the year unless it has bookings there; in the
    /// dialog a double click or Enter on an account closes it with OK.
    /// </summary>
    public class Fibu_Konten : Liste
    {
        private readonly string art;
        private readonly int jahr;

        public Fibu_Konten(string konto, string art, int typ, string jahr)
            : base("Fibu Konten")
        {
            this.art = art;
            this.jahr = int.Parse(jahr);
            this.Text = this.TabText = "Fibu Konten " + jahr;
            Befehle(false, true, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.fibukontosalden(jahr, "", art, "0");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        protected override void Kopieren(DataGridViewRow zeile)
        {
            InputBoxResult eingabe = InputBox.Show("Konto " + Konto(zeile)["Ktonr"] + " kopieren in das Jahr", "Konto kopieren", (jahr + 1).ToString(), 300, 300);
            int ziel;
            if (eingabe.ReturnCode == DialogResult.OK && int.TryParse(eingabe.Text, out ziel))
                DBAccess.Fibukontenkopieren(Id(zeile), ziel);
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.Fibukontenloschen(Konto(zeile)["Ktonr"].ToString(), jahr) == 1;
        }

        private static DataRow Konto(DataGridViewRow zeile)
        {
            return ((DataRowView)zeile.DataBoundItem).Row;
        }
    }
}
