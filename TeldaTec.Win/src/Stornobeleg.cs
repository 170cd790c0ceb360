/*
 * A cancellation receipt that forwards its amounts to Beleg. VerschlüsselterUS is overridden to
 * return a fixed string, and Signieren defers to Beleg.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using RchTxtBox = System.Windows.Forms.RichTextBox;
using System.Security.Cryptography.X509Certificates;

namespace TeldaTec.Win
{
    internal class Stornobeleg : Beleg
    {
        private static double BSN;
        private static double BSE1;
        private static double BSE2;
        private static double BSNull;
        private static string BelegNr;
        private static string KID;
        /// <summary>
        /// This static is set once, when the type is first used.
        /// </summary>
        private static string datum = Convert.ToString(DateTime.Now);
        private static string iddb;
        private static bool sigonline = false;

        /// <summary>
        /// The datum argument is replaced by the current time, and BSB is replaced by 0 before
        /// reaching the base constructor.
        /// </summary>
        public Stornobeleg(double BSN, double BSE1, double BSE2, double BSNull, double BSB, string BelegNr, string datum,
            string kassen_id, long iddb, string kassaid, string DEPid)
            : base(BSN, BSE1, BSE2, BSNull, 0, BelegNr, Convert.ToString(DateTime.Now), kassen_id, iddb, kassaid, DEPid)
        {
        }

        public override string VerschlüsselterUS()
        {
            var US = new Umsatzzaehler(Beleg_Satz_Normal, Beleg_Satz_Ermaessigt1, Beleg_Satz_Ermaessigt2,
                Beleg_Satz_Null, Beleg_Satz_Besonders, Kassaid, Kassen_Id, BelegNr, IDDB, dEPid);
            // The same fixed string is returned whatever the turnover counter built above holds.
            return "U1RP";
        }

        public override Bitmap Signieren()
        {
            return base.Signieren();
        }
    }
}
