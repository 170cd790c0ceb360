/*
 * Lists, downloads and deletes files on one FTP host under one fixed login, set in the
 * constructor. Each public method builds a fresh request through Anfrage, reads or disposes its
 * one response, and keeps no connection between calls. Errors reported by the server surface as a
 * WebException from GetResponse.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace TeldaTec.Win
{
    /// <summary>
    /// Einfacher FTP-Zugang zu einem Server (Lieferdaten der Lieferanten).
    /// </summary>
    public class ftp
    {
        private readonly string host;
        private readonly NetworkCredential zugang;

        public ftp(string host, string user, string pass)
        {
            this.host = host;
            zugang = new NetworkCredential(user, pass);
        }

        private FtpWebRequest Anfrage(string pfad, string methode)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + pfad.TrimStart('/'));
            req.Method = methode;
            req.Credentials = zugang;
            // Binary mode passes the bytes through unchanged, with no line-ending translation.
            req.UseBinary = true;
            return req;
        }

        private string[] Liste(string verzeichnis, string methode)
        {
            List<string> zeilen = new List<string>();
            using (WebResponse antwort = Anfrage(verzeichnis, methode).GetResponse())
            using (StreamReader leser = new StreamReader(antwort.GetResponseStream()))
            {
                string zeile;
                // Reads to the end of the stream and drops blank lines, so an empty directory
                // gives an empty array.
                while ((zeile = leser.ReadLine()) != null)
                    if (zeile != "") zeilen.Add(zeile);
            }
            return zeilen.ToArray();
        }

        public string[] directoryListSimple(string verzeichnis)
        {
            // Returns names only, one per line.
            return Liste(verzeichnis, WebRequestMethods.Ftp.ListDirectory);
        }

        public string[] directoryListDetailed(string verzeichnis)
        {
            // Returns whole listing lines; their layout is whatever the server sends.
            return Liste(verzeichnis, WebRequestMethods.Ftp.ListDirectoryDetails);
        }

        public void download(string datei, string lokal)
        {
            // File.Create overwrites a local file of the same name.
            using (WebResponse antwort = Anfrage(datei, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (Stream quelle = antwort.GetResponseStream())
            using (FileStream ziel = File.Create(lokal))
                quelle.CopyTo(ziel);
        }

        public void delete(string datei)
        {
            // The empty block only sends the command and releases the response.
            using (Anfrage(datei, WebRequestMethods.Ftp.DeleteFile).GetResponse()) { }
        }
    }
}
