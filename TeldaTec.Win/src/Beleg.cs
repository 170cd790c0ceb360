/*
 * Builds the machine-readable code of a till receipt, has it signed, stores the signature and code
 * in Bezahlt and returns the code as a QR bitmap. Signieren drives the flow. It first calls
 * AufbereiteteDaten, which sets SigOnline, adds the encrypted turnover counter from Umsatzzaehler
 * and appends the hash of the till's previous signature read by SigVoriger. It then passes that
 * text to Signatur.AlgSig, writes the result to the database and renders it with QRCode. Signing
 * reads SigOnline right after AufbereiteteDaten sets it, so the two steps must keep that order.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using TeldaTec.Logik;
using ZXing;
using ZXing.Common;

namespace TeldaTec.Win
{
    /// <summary>
    /// Beleg einer Registrierkasse (RKSV): baut den maschinenlesbaren Code, lässt ihn signieren
    /// (Signatur.AlgSig, online oder mit der Signaturkarte), speichert Signatur und Code beim
    /// Beleg in Bezahlt und gibt den Code als QR-Bild zurück.
    /// </summary>
    public class Beleg
    {
        public double Beleg_Satz_Normal { get; set; }
        public double Beleg_Satz_Ermaessigt1 { get; set; }
        public double Beleg_Satz_Ermaessigt2 { get; set; }
        public double Beleg_Satz_Null { get; set; }
        public double Beleg_Satz_Besonders { get; set; }
        public string BelegNr { get; set; }
        public string Datum { get; set; }
        public string Kassen_Id { get; set; }   // Kassenidentifikationsnummer
        public string Kassaid { get; set; }     // Nummer der Kasse (Rechnungen.kassa)
        public string dEPid { get; set; }
        public long IDDB { get; set; }          // Id der Rechnung
        public bool SigOnline { get; set; }

        public const string Ausgefallen = "Sicherheitseinrichtung ausgefallen";

        public Beleg(double BSN, double BSE1, double BSE2, double BSNull, double BSB, string BelegNr, string datum,
            string kassen_id, long iddb, string kassaid, string DEPid)
        {
            Beleg_Satz_Normal = BSN;
            Beleg_Satz_Ermaessigt1 = BSE1;
            Beleg_Satz_Ermaessigt2 = BSE2;
            Beleg_Satz_Null = BSNull;
            Beleg_Satz_Besonders = BSB;
            this.BelegNr = BelegNr;
            Datum = datum;
            Kassen_Id = kassen_id;
            IDDB = iddb;
            Kassaid = kassaid;
            dEPid = DEPid;
        }

        /// <summary>
        /// true: online signieren (Einstellung RegistrierkasseOnline), sonst mit der Karte.
        /// </summary>
        public bool SigAuswahl()
        {
            bool online;
            // A setting that is missing or cannot be loaded gives false, so the card is the
            // default.
            return Einstellungen.Instance.Laden("RegistrierkasseOnline", out online) && online;
        }

        public virtual string VerschlüsselterUS()
        {
            return new Umsatzzaehler(Beleg_Satz_Normal, Beleg_Satz_Ermaessigt1, Beleg_Satz_Ermaessigt2, Beleg_Satz_Null,
                Beleg_Satz_Besonders, Kassaid, Kassen_Id, BelegNr, IDDB, dEPid).Verschluesselt;
        }

        /// <summary>
        /// Maschinenlesbarer Code ohne Signaturwert:
        /// _R1-AT1_Kassen-ID_Belegnr_Zeitpunkt_5 Beträge_Umsatzzähler_Zertifikat_Sig-Voriger-Beleg.
        /// </summary>
        public virtual string AufbereiteteDaten()
        {
            // Signieren reads this value in the next step; without this call it would keep its
            // previous value, false by default.
            SigOnline = SigAuswahl();
            string sernr;
            // Without a stored serial number the certificate part of the code is "0".
            if (!Einstellungen.Instance.Laden("SerialNumber", out sernr)) sernr = "0";
            CultureInfo de = new CultureInfo("de-DE");
            // The amounts use de-DE formatting with two decimals, so 12.5 becomes "12,50" and -3
            // becomes "-3,00". Datum is parsed by Convert.ToDateTime with the current culture.
            return "_R1-AT1_" + Kassen_Id + "_" + BelegNr + "_" + Convert.ToDateTime(Datum).ToString("yyyy-MM-ddTHH:mm:ss", de)
                + "_" + Beleg_Satz_Normal.ToString("0.00", de) + "_" + Beleg_Satz_Ermaessigt1.ToString("0.00", de)
                + "_" + Beleg_Satz_Ermaessigt2.ToString("0.00", de) + "_" + Beleg_Satz_Null.ToString("0.00", de)
                + "_" + Beleg_Satz_Besonders.ToString("0.00", de)
                + "_" + VerschlüsselterUS() + "_" + sernr + "_" + SigVoriger();
        }

        /// <summary>
        /// Die ersten 8 Bytes von SHA-256 über die Signatur des vorigen Belegs derselben Kasse;
        /// ohne vorigen Beleg über die Kassen-ID.
        /// </summary>
        private string SigVoriger()
        {
            string vorige = null;
            using (SqlConnection con = new SqlConnection(Properties.Settings.Default.con))
            using (SqlCommand cmd = new SqlCommand("select top 1 b.Signatur from Bezahlt b join Rechnungen r on r.Id = b.RechnungId"
                + " where r.kassa = @kassa and b.Signatur is not null and b.RechnungId <> @id order by b.Id desc", con))
            {
                cmd.Parameters.AddWithValue("@kassa", Kassaid);
                cmd.Parameters.AddWithValue("@id", IDDB);
                con.Open();
                // No row yields null, and then the Kassen_Id is hashed instead.
                vorige = cmd.ExecuteScalar() as string;
            }
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(vorige ?? Kassen_Id));
            // The 8 bytes encode to 12 Base64 characters, the last one a single '='.
            return Convert.ToBase64String(hash, 0, 8);
        }

        public virtual Bitmap Signieren()
        {
            string daten = AufbereiteteDaten();
            string jws = Signatur.AlgSig(daten, SigOnline);
            // A compact JWS has three dot-separated parts, and the third is the signature in
            // Base64url.
            string[] teile = jws.Split('.');
            byte[] wert;
            if (teile.Length == 3)
            {
                string b64 = teile[2].Replace('-', '+').Replace('_', '/');
                // Base64url drops padding, so it is restored to a multiple of four: 86 characters
                // get two '=' to make 88, and 88 characters get none.
                wert = Convert.FromBase64String(b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '='));
            }
            else
            {
                // Karte oder Dienst ohne Signatur: der Beleg trägt den Ausfallsvermerk.
                wert = Encoding.UTF8.GetBytes(Ausgefallen);
                // The stored Signatur still has three parts, with the failure text encoded in
                // place of the signature.
                jws = Signatur.Base64url("{\"alg\":\"ES256\"}") + "." + Signatur.Base64url(daten) + "." + Signatur.Base64url(wert);
            }
            // The appended signature value is standard Base64, unlike the Base64url in the JWS.
            string code = daten + "_" + Convert.ToBase64String(wert);

            // Updates every Bezahlt row carrying this RechnungId.
            using (SqlConnection con = new SqlConnection(Properties.Settings.Default.con))
            using (SqlCommand cmd = new SqlCommand("update Bezahlt set Signatur = @sig, Aufbereitet = @code,"
                + " Kassenidentifikationsnummer = @kid where RechnungId = @id", con))
            {
                cmd.Parameters.AddWithValue("@sig", jws);
                cmd.Parameters.AddWithValue("@code", code);
                // As updateBezahlt and the till's day start (Kassatagesbeginn) keep it: the number of the till.
                cmd.Parameters.AddWithValue("@kid", Kassaid ?? "");
                cmd.Parameters.AddWithValue("@id", IDDB);
                con.Open();
                cmd.ExecuteNonQuery();
            }

            return QRCode(code);
        }

        /// <summary>Der maschinenlesbare Code als QR-Bild (auch für den Nachdruck eines Belegs).</summary>
        public static Bitmap QRCode(string code)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            // A fixed 150 by 150 pixel image without a quiet-zone margin.
            writer.Options = new EncodingOptions { Width = 150, Height = 150, Margin = 0 };
            return new Bitmap(writer.Write(code));
        }
    }
}
