/*
 * Defines a receipt subtype that hands all amounts and identifiers to the base constructor, sets
 * them again itself, and returns a constant from VerschlüsselterUS.
 */
namespace TeldaTec.Win
{
    internal class Trainingsbeleg : Beleg
    {
        public Trainingsbeleg(double BSN, double BSE1, double BSE2, double BSNull, double BSB, string BelegNr, string datum, string kassen_id, long iddb, string kassaid,string DEPid)
            : base(BSN, BSE1, BSE2, BSNull, BSB, BelegNr, datum, kassen_id, iddb,kassaid,DEPid)
        {
            // These assignments run after the base constructor, so their values are the ones the
            // object keeps.
            this.Beleg_Satz_Normal = BSN;
            this.Beleg_Satz_Ermaessigt1 = BSE1;
            this.Beleg_Satz_Ermaessigt2 = BSE2;
            this.Beleg_Satz_Null = BSNull;
            this.Beleg_Satz_Besonders = BSB;
            this.BelegNr = BelegNr;
            this.Datum = datum;
            this.IDDB = iddb;
            Kassen_Id = kassen_id;
            Kassaid = kassaid;
            dEPid = DEPid;
        }

        #region Methods

        /// <summary>
        /// Returns a fixed literal, so no amount or identifier of this receipt affects the result.
        /// </summary>
        public override string VerschlüsselterUS()
        {
            return "VFJB";
        }

        #endregion
    }
}
