/*
 * Defines a receipt with all five tax-rate amounts set to zero. It stores the register, receipt
 * number, time and database id, then calls VerschlüsselterUS without keeping its result.
 */
using RchTxtBox = System.Windows.Forms.RichTextBox;

namespace TeldaTec.Win
{
    internal class Monatsbeleg : Beleg
    {
        public Monatsbeleg(string KID, string BNR, string Zeit, long IDDB, string Kassaid, string DEPid)
            : base(0, 0, 0, 0, 0, BNR, Zeit, KID, IDDB, Kassaid, DEPid)
        {
            Kassen_Id = KID;
            BelegNr = BNR;
            Datum = Zeit;
            this.IDDB = IDDB;
            VerschlüsselterUS();
            dEPid = DEPid;
        }
    }
}
