using System;
using System.Security.Cryptography;
using System.Text;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Umsatzzähler einer Registrierkasse (RKSV): zählt die Beträge eines Belegs einmal zum
    /// Stand der Kasse dazu (in Cent, je Kasse in den Einstellungen) und liefert den Stand
    /// verschlüsselt (AES-256-ICM, IV = SHA-256 über Kassen-ID und Belegnummer).
    /// </summary>
    public class Umsatzzaehler
    {
        public string Verschluesselt { get; private set; }

        /// <summary>
        /// dEPid (Nummer des Datenerfassungsprotokolls) gehört zum Beleg, nicht zum Zählerstand.
        /// </summary>
        public Umsatzzaehler(double BSN, double BSE1, double BSE2, double BSNull, double BSB, string kassaid,
            string kassen_id, string belegNr, long iddb, string dEPid)
        {
            // Gespeichert als "Stand;IDDB des zuletzt gezählten Belegs", damit ein Beleg nur einmal zählt.
            string schluessel = "Umsatzzaehler" + kassaid;
            string gespeichert;
            long stand = 0;
            long letzter = 0;
            if (Einstellungen.Instance.Laden(schluessel, out gespeichert) && gespeichert.Contains(";"))
            {
                string[] teile = gespeichert.Split(';');
                stand = Convert.ToInt64(teile[0]);
                letzter = Convert.ToInt64(teile[1]);
            }
            if (letzter != iddb)
            {
                stand += (long)Math.Round((BSN + BSE1 + BSE2 + BSNull + BSB) * 100);
                Einstellungen.Instance.Speichern(schluessel, stand + ";" + iddb);
            }
            Verschluesselt = Verschluesseln(stand, kassen_id + belegNr, Schluessel(kassaid));
        }

        /// <summary>
        /// AES-Schlüssel der Kasse (Base64); fehlt er, wird er bei der ersten Verwendung erzeugt
        /// und gespeichert (er ist bei der Registrierung der Kasse anzugeben).
        /// </summary>
        private static byte[] Schluessel(string kassaid)
        {
            string key;
            if (Einstellungen.Instance.Laden("AESSchluessel" + kassaid, out key) && key != "")
                return Convert.FromBase64String(key);
            byte[] neu = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(neu);
            Einstellungen.Instance.Speichern("AESSchluessel" + kassaid, Convert.ToBase64String(neu));
            return neu;
        }

        private static string Verschluesseln(long stand, string ivText, byte[] key)
        {
            byte[] iv = new byte[16];
            using (SHA256 sha = SHA256.Create())
                Array.Copy(sha.ComputeHash(Encoding.UTF8.GetBytes(ivText)), iv, 16);

            // Zählerstand als 8 Bytes big-endian im ersten Block, verschlüsselt im Zählermodus:
            // der Schlüsselstrom ist der mit AES-ECB verschlüsselte IV.
            byte[] wert = BitConverter.GetBytes(stand);
            if (BitConverter.IsLittleEndian) Array.Reverse(wert);
            byte[] strom;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                using (ICryptoTransform enc = aes.CreateEncryptor())
                    strom = enc.TransformFinalBlock(iv, 0, 16);
            }
            for (int i = 0; i < wert.Length; i++)
                wert[i] ^= strom[i];
            return Convert.ToBase64String(wert);
        }
    }
}
