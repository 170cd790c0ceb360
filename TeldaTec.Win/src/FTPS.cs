/*
 * Copies documents to and from an FTP server over TLS in binary mode. The server and credentials
 * are read from Einstellungen once, at construction. Every request is built by Anfrage, and Im
 * places upload and delete names under CurrentDirectory, which MakeDir creates first. UploadFile
 * and GetFile report failure as false, while MakeDir and DeleteFile let exceptions through.
 */
using System;
using System.IO;
using System.Net;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Dokumentablage auf dem FTP-Server (mit TLS). Server und Zugang stehen in den Einstellungen
    /// FTPSServer (Name[:Port]), FTPSBenutzer und FTPSPasswort; Pfade gelten ab dem Stammordner.
    /// </summary>
    public class FTPS
    {
        private readonly string server = "";
        private readonly NetworkCredential zugang;

        public string CurrentDirectory { get; set; }

        public FTPS()
        {
            string benutzer, passwort;
            // Without a server setting, Anfrage throws InvalidOperationException on the first
            // request.
            Einstellungen.Instance.Laden("FTPSServer", out server);
            Einstellungen.Instance.Laden("FTPSBenutzer", out benutzer);
            Einstellungen.Instance.Laden("FTPSPasswort", out passwort);
            zugang = new NetworkCredential(benutzer ?? "", passwort ?? "");
            CurrentDirectory = "";
        }

        private FtpWebRequest Anfrage(string pfad, string methode)
        {
            if (string.IsNullOrEmpty(server))
                throw new InvalidOperationException("Kein FTPS-Server eingestellt (FTPSServer).");
            // A leading slash is trimmed from the path, so Im with an empty CurrentDirectory,
            // giving "/x.pdf", is requested as "x.pdf" under the server root.
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create("ftp://" + server + "/" + pfad.TrimStart('/'));
            req.Method = methode;
            req.Credentials = zugang;
            req.EnableSsl = true;
            req.UseBinary = true;
            return req;
        }

        private string Im(string name)
        {
            return CurrentDirectory.TrimEnd('/') + "/" + name;
        }

        /// <summary>
        /// Legt CurrentDirectory (den Ordner für die Datei) Ebene für Ebene an; vorhandene
        /// Ordner bleiben.
        /// </summary>
        public void MakeDir(FileInfo datei)
        {
            string pfad = "";
            // Each level is created in turn: "a/b/" requests "a/" and then "a/b/".
            foreach (string teil in CurrentDirectory.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                pfad += teil + "/";
                try
                {
                    using (Anfrage(pfad, WebRequestMethods.Ftp.MakeDirectory).GetResponse()) { }
                }
                catch (WebException ex)
                {
                    FtpWebResponse antwort = ex.Response as FtpWebResponse;
                    // An ActionNotTakenFileUnavailable reply is passed over, as it is for a folder
                    // that already exists. Any other failure is rethrown and ends the creation.
                    if (antwort == null || antwort.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
                        throw;
                }
            }
        }

        public bool UploadFile(FileInfo datei, string name)
        {
            try
            {
                FtpWebRequest req = Anfrage(Im(name), WebRequestMethods.Ftp.UploadFile);
                // The file is written into the request stream, and the stream is closed before
                // GetResponse completes the upload. Any failure, including an unreadable local
                // file, returns false.
                using (Stream ziel = req.GetRequestStream())
                using (FileStream quelle = datei.OpenRead())
                    quelle.CopyTo(ziel);
                using (req.GetResponse()) { }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool GetFile(string pfad, string lokal)
        {
            try
            {
                using (WebResponse antwort = Anfrage(pfad, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                using (Stream quelle = antwort.GetResponseStream())
                using (FileStream ziel = File.Create(lokal))
                    quelle.CopyTo(ziel);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void DeleteFile(string name)
        {
            using (Anfrage(Im(name), WebRequestMethods.Ftp.DeleteFile).GetResponse()) { }
        }

        /// <summary>
        /// Österreichische IBAN aus Kontonummer (bis 11 Stellen) und Bankleitzahl (5 Stellen).
        /// </summary>
        public string Iban(string konto, string blz)
        {
            // A bank code padded to 5 digits and an account padded to 11 give a 16-digit BBAN: blz
            // "123" and konto "456" make "00123" + "00000000456".
            string bban = blz.Trim().PadLeft(5, '0') + konto.Trim().PadLeft(11, '0');
            // The check digits follow the IBAN scheme: 98 minus the mod-97 remainder of the BBAN
            // with "AT00" appended. ToString("00") keeps two digits, so a remainder of 96 gives
            // "02".
            int pruef = 98 - IBAN_validieren.Modulo97(bban + "AT00");
            return "AT" + pruef.ToString("00") + bban;
        }
    }
}
