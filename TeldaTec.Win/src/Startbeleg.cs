/*
 * Builds the start receipt, whose five rate amounts are all zero. AufbereiteteDaten assembles the
 * underscore-separated receipt string with the current time. Its chaining value comes from
 * SigVorigerBeleg, which hashes the register id.
 */
using System;
using System.Text;
using TeldaTec.Logik;
using ZXing.QrCode.Internal;
using RchTxtBox = System.Windows.Forms.RichTextBox;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Registrierkasse;

namespace TeldaTec.Win
{
    internal class Startbeleg : Beleg
    {
        string kassaid = "";
        string depid = "";
        public Startbeleg(string KID, string BNR, string Zeit, long IDDB, string Kassaid, string DEPid)
            : base(0, 0, 0, 0, 0, BNR, Zeit, KID, IDDB, Kassaid, DEPid)
        {
            kassaid = Kassaid;
            depid = DEPid;
            Kassen_Id = KID;
            BelegNr = BNR;
            Datum = Zeit;
            this.IDDB = IDDB;
            VerschlüsselterUS();
            this.Kassaid = Kassaid;
            dEPid = DEPid;
        }

        /// <summary>
        /// Takes the SHA-256 of the UTF-8 register id and keeps the first 8 bytes. Base64 of 8
        /// bytes is always 12 characters, ending in one "=".
        /// </summary>
        public string SigVorigerBeleg()
        {
            byte[] ASCIIDaten = Encoding.UTF8.GetBytes(Kassen_Id);

            SHA256 CryptoServiceProvider = SHA256.Create();
            byte[] ComputeHash;

            var result = new byte[8];

            ComputeHash = CryptoServiceProvider.ComputeHash(ASCIIDaten);

            for (int i = 0; i <= 7; i++)
            {
                result[i] = ComputeHash[i];
            }

            return Convert.ToBase64String(result);
        }

        public override string AufbereiteteDaten()
        {
            // The signing mode is refreshed each time the data is prepared.
            SigOnline = SigAuswahl();

            string sernr = "0";
            Einstellungen.Instance.Laden("SerialNumber", out sernr);
            // Gebe Format vom Datum im Verwendenden Belegdruck
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("de-DE");
            string fmt = "yyyy-MM-ddTHH:mm:ss";
            DateTime tmp1 = DateTime.Now;
            // Datum is overwritten with the current time to the second, without a time zone, so
            // the time passed to the constructor is not used here.
            Datum = tmp1.ToString(fmt, culture);

            // _R1-AT1_refmatrikelnummer_belegdokumentennummer_stichtag (== belegerstellungszeitpunkt)
            //_satznormal_satzermaessigt1_satzermaessigt2_satznull_satzbesonders_verschlüsselterum_seriennummerzertifikat_qrcode

            string output =
                "_R1-AT1_" + Kassen_Id + "_" + BelegNr + "_" + Datum +
                "_" + Beleg_Satz_Normal.ToString("n") + "_" + Beleg_Satz_Ermaessigt1.ToString("n") +
                "_" + Beleg_Satz_Ermaessigt2.ToString("n") + "_" + Beleg_Satz_Null.ToString("n") +
                "_" + Beleg_Satz_Besonders.ToString("n") +
                "_" + VerschlüsselterUS() + "_" + sernr.ToString() + "_" + SigVorigerBeleg();
            // The amounts use format "n" under the thread's current culture rather than the de-DE
            // culture above, so zero may appear as "0.00" or "0,00".
            return output;
        }
    }
}
