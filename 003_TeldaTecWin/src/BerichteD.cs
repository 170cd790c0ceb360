using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Print helper of the till: created, asked to print a receipt or delivery note, closed; it is
    /// never shown. The receipt layout is not part of the program yet, so the print calls print
    /// nothing for now.
    /// </summary>
    public class BerichteD : Form
    {
        public BerichteD()
        {
            this.Name = "BerichteD";
            this.Text = "Berichte";
        }

        /// <summary>
        /// Receipt of invoice id with the cash taken, change, voucher and amount as shown at the
        /// till; belegart is "Beleg", "Monatsbeleg" or "Jahresbeleg", kid the till's name.
        /// </summary>
        public void printRechnung(long id, string kassiert, string heraus, string gutschein, string betrag, bool m, int kassanr, string belegart, string kid)
        {
        }

        /// <summary>Delivery note id as printed at the till.</summary>
        public void printLieferschein(long id, string gegeben, string retour, int kassanr)
        {
        }
    }
}
