/*
 * Checks one receipt with FinanzOnline in three SOAP calls over one session. Belegpr reads the
 * address and credentials through Wert, logs in, sends the check and logs out once a login has
 * succeeded. Senden wraps each body in an envelope, posts it and parses the reply, and Feld reads
 * rc, msg and id from that reply. Every value placed into the XML passes through E first.
 */
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Belegprüfung über die Web-Services von FinanzOnline (Sitzung anmelden, Beleg an die
    /// Registrierkassen-Datenbank senden, abmelden). Adresse und Zugang stehen in den
    /// Einstellungen FinanzonlineUrl (Basis der Dienste), FinanzonlineTid, FinanzonlineBenid,
    /// FinanzonlinePin und FinanzonlineHerstellerid; ohne Adresse wird nichts gesendet.
    /// </summary>
    public class Finanzonline
    {
        private const string NsSession = "https://finanzonline.bmf.gv.at/fon/ws/session";
        private const string NsRkdb = "https://finanzonline.bmf.gv.at/rkdb";

        /// <summary>
        /// A missing setting and a null value both come back as "", so callers only test for the
        /// empty string.
        /// </summary>
        private static string Wert(string schluessel)
        {
            string wert;
            return Einstellungen.Instance.Laden(schluessel, out wert) && wert != null ? wert : "";
        }

        /// <summary>
        /// WebClient throws on HTTP errors and LoadXml throws on a reply that is not XML; neither
        /// is caught here.
        /// </summary>
        private static XmlDocument Senden(string url, string aktion, string body)
        {
            string envelope = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>"
                + body + "</soapenv:Body></soapenv:Envelope>";
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "text/xml;charset=UTF-8";
                client.Headers["SOAPAction"] = aktion;
                XmlDocument antwort = new XmlDocument();
                antwort.LoadXml(client.UploadString(url, envelope));
                return antwort;
            }
        }

        private static string Feld(XmlDocument doc, string name)
        {
            // local-name() ignores the reply's namespaces and takes the first element of that name
            // anywhere. A missing element yields "", so a reply without rc counts as a failure.
            XmlNode n = doc.SelectSingleNode("//*[local-name()='" + name + "']");
            return n == null ? "" : n.InnerText;
        }

        private static string E(string wert)
        {
            // Replaces &, <, >, quote and apostrophe with entities so the value can stand as
            // element text.
            return SecurityElement.Escape(wert);
        }

        /// <summary>
        /// Prüft den Beleg (maschinenlesbarer Code) der Kasse kassenId; "OK" bei Erfolg, sonst
        /// die Meldung von FinanzOnline mit der Belegart davor.
        /// </summary>
        public string Belegpr(string beleg, string kassenId, string art)
        {
            // Trimming a trailing slash keeps the appended "/session" or "/rkdb" to a single
            // slash.
            string url = Wert("FinanzonlineUrl").TrimEnd('/');
            if (url == "")
                return art + ": keine FinanzOnline-Adresse eingestellt";
            string tid = E(Wert("FinanzonlineTid")), benid = E(Wert("FinanzonlineBenid"));

            XmlDocument login = Senden(url + "/session", "login", "<loginRequest xmlns=\"" + NsSession + "\"><tid>" + tid
                + "</tid><benid>" + benid + "</benid><pin>" + E(Wert("FinanzonlinePin")) + "</pin><herstellerid>"
                + E(Wert("FinanzonlineHerstellerid")) + "</herstellerid></loginRequest>");
            // A failed login returns before the try block, so no logout is sent for a session that
            // never opened.
            if (Feld(login, "rc") != "0")
                return art + ": " + Feld(login, "msg");
            string id = E(Feld(login, "id"));
            try
            {
                XmlDocument pruefung = Senden(url + "/rkdb", "rkdb", "<rkdbRequest xmlns=\"" + NsRkdb + "\"><tid>" + tid
                    + "</tid><benid>" + benid + "</benid><id>" + id + "</id><art_uebermittlung>P</art_uebermittlung>"
                    + "<belegpruefung><satznr>1</satznr><kassenidentifikationsnummer>" + E(kassenId)
                    + "</kassenidentifikationsnummer><beleg>" + E(beleg) + "</beleg></belegpruefung></rkdbRequest>");
                // Only an rc of "0" is success; otherwise the reply's msg is returned after art.
                return Feld(pruefung, "rc") == "0" ? "OK" : art + ": " + Feld(pruefung, "msg");
            }
            finally
            {
                // Runs whether the check returns or throws, and ends the session with the same
                // tid, benid and id.
                Senden(url + "/session", "logout", "<logoutRequest xmlns=\"" + NsSession + "\"><tid>" + tid + "</tid><benid>"
                    + benid + "</benid><id>" + id + "</id></logoutRequest>");
            }
        }
    }
}
