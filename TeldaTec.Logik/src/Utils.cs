/*
 * Converts images to and from byte arrays, and builds document, customer and supplier numbers from
 * a running counter and a date. Each number builder reads three patterns from the Einstellungen
 * singleton through Laden: a date format written before the counter, a numeric format for the
 * counter, and a date format written after it. The values assigned before each Laden call are the
 * ones passed in by ref. The till receipt variant only prefixes the invoice number.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TeldaTec.Logik;

namespace TeldaTec.Logik
{
    public static class Utils
    {
        /// <summary>
        /// Saves the image into a memory stream in the requested format and returns a copy of the
        /// stream's bytes; the catch rethrows unchanged, so any Save error reaches the caller with
        /// its original stack trace.
        /// </summary>
        public static byte[] ConvertImageToByteArray(Image image, ImageFormat format)
        {
            byte[] ret;

            try {
                using (MemoryStream ms = new MemoryStream()) {
                    image.Save(ms, format);

                    ret = ms.ToArray();
                }
            }
            catch (Exception) {

                throw;
            }

            return ret;
        }

        public static Image ConvertByteArrayToImage(byte[] image)
        {
            Image ret;

            // The stream must stay open for the lifetime of the returned image.
            var stream = new MemoryStream(image, 0, image.Length);
            stream.Write(image, 0, image.Length);
            // Passing true applies any colour management data embedded in the image bytes.
            ret = Image.FromStream(stream, true);

            return ret;
        }

        #region Nummern

        /// <summary>
        /// Erzeugt eine Angebotsummer
        /// </summary>
        public static string CreateANummer(long nummer, DateTime datum)
        {
            // Two single quotes form an empty literal in a .NET custom date format, so this
            // initial prefix renders as an empty string.
            var anz1 = "''";
            Einstellungen.Instance.Laden("SwAngebote1", ref anz1);
            // The custom numeric format "0" prints the counter without padding, so 42 gives "42";
            // a stored pattern of "00000" would give "00042".
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwAngebote2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwAngebote3", ref anz3);

            // Example: with anz1 "'A-'", anz2 "00000" and anz3 "''", nummer 42 yields "A-" +
            // "00042" + "" = "A-00042". A date pattern such as "yy" in anz1 or anz3 would place
            // part of datum around the counter.
            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// Erzeugt eine Rechnungssummer
        /// </summary>
        public static string CreateRNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Same three-part scheme as CreateANummer, read from the SwRechnungen keys.
            Einstellungen.Instance.Laden("SwRechnungen1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwRechnungen2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwRechnungen3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// Erzeugt eine Auftragsnummer
        /// </summary>
        public static string CreateAuNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Order numbers use the SwAuftraege keys.
            Einstellungen.Instance.Laden("SwAuftraege1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwAuftraege2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwAuftraege3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// Erzeugt eine Lieferscheinnummer
        /// </summary>
        public static string CreateLNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Delivery note numbers use the SwLieferscheine keys.
            Einstellungen.Instance.Laden("SwLieferscheine1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwLieferscheine2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwLieferscheine3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// Erzeugt eine Gutschriftnummer
        /// </summary>
        public static string CreateGNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Credit note numbers use the SwGutschrift keys.
            Einstellungen.Instance.Laden("SwGutschrift1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwGutschrift2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwGutschrift3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// KundenNummer
        /// </summary>
        public static string CreateKNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Customer numbers use the SwKundenKreis keys.
            Einstellungen.Instance.Laden("SwKundenKreis1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwKundenKreis2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwKundenKreis3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }

        /// <summary>
        /// Kassenbelegnummer: the till's number range (kassanummerkreis) followed by the invoice
        /// number pattern, as till receipts are invoices.
        /// </summary>
        public static string CreateKNummer(long nummer, DateTime datum, string kassanummerkreis)
        {
            // The range string is prepended as it is, with no separator: "K1" and an invoice
            // number "00042" give "K100042".
            return kassanummerkreis + CreateRNummer(nummer, datum);
        }

        /// <summary>
        /// Lieferantennummer
        /// </summary>
        public static string CreateLieNummer(long nummer, DateTime datum)
        {
            var anz1 = "''";
            // Supplier numbers use the SwLieferKreis keys.
            Einstellungen.Instance.Laden("SwLieferKreis1", ref anz1);
            var anz2 = "0";
            Einstellungen.Instance.Laden("SwLieferKreis2", ref anz2);
            var anz3 = "''";
            Einstellungen.Instance.Laden("SwLieferKreis3", ref anz3);

            return datum.ToString(anz1) + string.Format("{0:" + anz2 + "}", nummer) + datum.ToString(anz3);
        }
        #endregion
    }
}
