// Stands in for Registrierkasse.RKWrapper, the driver of the signature-card device (cash register
// signing unit), which can't be had here: it finds no card, so each call answers with the error
// code NoCard instead of 0 (success), and nothing is signed.
using System.Security.Cryptography.X509Certificates;

namespace Registrierkasse
{
    public class RKWrapper
    {
        /// <summary>The answer when no signature card is in the reader.</summary>
        public const int NoCard = -1;

        public int GetInfo(out string serialNumber, out X509Certificate signerCertificate, out X509Certificate caCertificate)
        {
            serialNumber = null;
            signerCertificate = null;
            caCertificate = null;
            return NoCard;
        }

        public int Sign(byte[] data, out byte[] signature)
        {
            signature = null;
            return NoCard;
        }

        /// <summary>No crypto library was loaded, so there is nothing to unload.</summary>
        public static void UnloadCryptoLibrary() { }
    }
}
