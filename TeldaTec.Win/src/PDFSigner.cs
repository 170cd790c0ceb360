/*
 * Cert loads a private key and its certificate chain from a PKCS#12 file. PDFSigner then reads the
 * input PDF, sets its Info entries from MetaData and writes a signed copy with the signature box
 * on the last page. A Cert is built once and can be passed to several signers. Sign does all its
 * work in one call and closes both the reader and the output stream.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.util;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;

namespace TeldaTec.Win
{
    /// <summary>
    /// Signaturzertifikat mit privatem Schlüssel aus einer PKCS#12-Datei (.pfx/.p12); wirft,
    /// wenn die Datei fehlt, das Passwort falsch ist oder kein Schlüssel darin steht.
    /// </summary>
    public class Cert
    {
        internal AsymmetricKeyParameter Schluessel { get; private set; }
        internal X509Certificate[] Kette { get; private set; }

        public Cert(string pfad, string passwort)
        {
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            // A null password is read as an empty one.
            using (FileStream fs = File.OpenRead(pfad))
                store.Load(fs, (passwort ?? "").ToCharArray());
            // Takes the first alias that holds a key; any further keys in the file are ignored.
            string alias = store.Aliases.FirstOrDefault(store.IsKeyEntry);
            if (alias == null)
                throw new ArgumentException("Kein privater Schlüssel in " + pfad);
            Schluessel = store.GetKey(alias).Key;
            Kette = store.GetCertificateChain(alias).Select(e => e.Certificate).ToArray();
        }
    }

    /// <summary>
    /// Angaben für das Info-Verzeichnis des signierten PDFs.
    /// </summary>
    public class MetaData
    {
        public string Author { get; set; }
        public string Title { get; set; }
        public string Subject { get; set; }
        public string Keywords { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
    }

    /// <summary>
    /// Signiert ein PDF mit sichtbarer Signatur auf der letzten Seite und schreibt es neu.
    /// </summary>
    public class PDFSigner
    {
        private readonly string eingabe;
        private readonly string ausgabe;
        private readonly Cert cert;
        private readonly MetaData meta;

        public PDFSigner(string eingabe, string ausgabe, Cert cert, MetaData meta)
        {
            this.eingabe = eingabe;
            this.ausgabe = ausgabe;
            this.cert = cert;
            this.meta = meta;
        }

        private static float Zahl(string wert)
        {
            // A comma becomes a dot before invariant parsing, so "12,5" and "12.5" both give 12.5.
            // A grouped value such as "1.234,5" turns into "1.234.5" and throws FormatException.
            return Convert.ToSingle(wert.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Breite, Höhe und linke untere Ecke des Signaturfelds in Punkt (1/72 Zoll).
        /// </summary>
        public void Sign(string breite, string hoehe, string x, string y)
        {
            // For x=10, y=20, breite=150, hoehe=50 the box runs from corner (10,20) to corner
            // (160,70).
            float w = Zahl(breite), h = Zahl(hoehe), l = Zahl(x), u = Zahl(y);
            PdfReader reader = new PdfReader(eingabe);
            using (FileStream fs = new FileStream(ausgabe, FileMode.Create))
            {
                PdfStamper stamper = PdfStamper.CreateSignature(reader, fs, '\0');
                // A null value makes iText remove that key from the Info dictionary, so an unset
                // MetaData property drops the entry instead of writing it empty.
                NullValueDictionary<string, string> info = new NullValueDictionary<string, string>();
                info.Add("Author", meta.Author);
                info.Add("Title", meta.Title);
                info.Add("Subject", meta.Subject);
                info.Add("Keywords", meta.Keywords);
                info.Add("Creator", meta.Creator);
                info.Add("Producer", meta.Producer);
                stamper.MoreInfo = info;

                PdfSignatureAppearance sap = stamper.SignatureAppearance;
                sap.SetCrypto(cert.Schluessel, cert.Kette, null, PdfSignatureAppearance.WincerSigned);
                // Pages count from 1, so NumberOfPages is the number of the last page; the null
                // field name lets iText name the signature field itself.
                sap.SetVisibleSignature(new Rectangle(l, u, l + w, u + h), reader.NumberOfPages, null);
                // Close computes the signature and writes the file into fs, so it must run before
                // the using block disposes the stream.
                stamper.Close();
            }
            reader.Close();
        }
    }
}
