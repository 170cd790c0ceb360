// Stand-in for two servers a registered till talks to (not the real services):
// - the online signing service (POST <base>/<user>/Sign/JWS with {"password","jws_payload"}): signs the payload as a
//   compact JWS with an ES256 key of its own per user, kept in --data, and answers {"result":"<jws>"};
// - FinanzOnline's receipt check (SOAP, POST <base>/session login/logout, <base>/rkdb belegpruefung): checks the
//   signature of a receipt's machine-readable code against the keys of the signing service.
// Usage: RksvDienste [--port 8200] [--data DIR]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace RksvDienste
{
    static class Program
    {
        static string daten;
        static readonly ConcurrentDictionary<string, ECDsa> schluessel = new ConcurrentDictionary<string, ECDsa>();
        static readonly ConcurrentDictionary<string, bool> sitzungen = new ConcurrentDictionary<string, bool>();
        const string Kopf = "{\"alg\":\"ES256\"}";

        static int Main(string[] args)
        {
            int port = 8200;
            daten = Path.Combine(Directory.GetCurrentDirectory(), "data", "rksv");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--data") daten = Path.GetFullPath(args[++i]);
                else { Console.Error.WriteLine("usage: RksvDienste [--port 8200] [--data DIR]"); return 2; }
            }
            Directory.CreateDirectory(daten);
            foreach (string datei in Directory.GetFiles(daten, "*.key"))
                Schluessel(Path.GetFileNameWithoutExtension(datei));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                try { Antworten(ctx); }
                catch (Exception ex) { Senden(ctx, 500, "text/plain", ex.Message); }
            }
        }

        static void Antworten(HttpListenerContext ctx)
        {
            string pfad = ctx.Request.Url.AbsolutePath;
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Match sign = Regex.Match(pfad, "/([^/]+)/Sign/JWS$");
            if (sign.Success)
            {
                JsonElement anfrage = JsonDocument.Parse(body).RootElement;
                string payload = anfrage.GetProperty("jws_payload").GetString();
                // Any non-empty password is accepted and no account is checked, unlike the real
                // signing service, which refuses wrong credentials.
                if (!anfrage.TryGetProperty("password", out JsonElement pw) || pw.GetString() == "")
                {
                    Senden(ctx, 401, "application/json", "{\"error\":\"Passwort fehlt\"}");
                    return;
                }
                string eingabe = B64url(Encoding.UTF8.GetBytes(Kopf)) + "." + B64url(Encoding.UTF8.GetBytes(payload));
                // A user name never seen before gets a new key made and stored on the spot, where
                // the real service answers only for accounts it has.
                byte[] sig = Schluessel(Uri.UnescapeDataString(sign.Groups[1].Value)).SignData(Encoding.ASCII.GetBytes(eingabe), HashAlgorithmName.SHA256);
                Senden(ctx, 200, "application/json", JsonSerializer.Serialize(new { result = eingabe + "." + B64url(sig) }));
            }
            else if (pfad.EndsWith("/session"))
                Senden(ctx, 200, "text/xml", Soap(Sitzung(body)));
            else if (pfad.EndsWith("/rkdb"))
                Senden(ctx, 200, "text/xml", Soap(Pruefen(body)));
            else
                Senden(ctx, 404, "text/plain", "unbekannt: " + pfad);
        }

        /// <summary>Login gives a new session id (tid, benid and pin must be given); logout ends it.</summary>
        static string Sitzung(string body)
        {
            if (body.Contains("logoutRequest"))
                return "<logoutResponse><rc>" + (sitzungen.TryRemove(Feld(body, "id"), out _) ? "0" : "-1") + "</rc><msg/></logoutResponse>";
            // Any non-empty participant, user and PIN log in; FinanzOnline checks them.
            if (Feld(body, "tid") == "" || Feld(body, "benid") == "" || Feld(body, "pin") == "")
                return "<loginResponse><id/><rc>-4</rc><msg>Teilnehmer, Benutzer oder PIN fehlt</msg></loginResponse>";
            string id = Guid.NewGuid().ToString("N");
            sitzungen[id] = true;
            return "<loginResponse><id>" + id + "</id><rc>0</rc><msg/></loginResponse>";
        }

        /// <summary>
        /// The receipt's code is "data_signature" (signature in Base64); its JWS signing input is the ES256 header
        /// and the data, each Base64url. Valid when one of the signing service's keys verifies it.
        /// </summary>
        static string Pruefen(string body)
        {
            if (!sitzungen.ContainsKey(Feld(body, "id")))
                return Rkdb("-1", "Sitzung ungültig");
            string beleg = WebUtility.HtmlDecode(Feld(body, "beleg"));
            int trenn = beleg.LastIndexOf('_');
            if (trenn < 0)
                return Rkdb("-2", "Beleg ohne Signatur");
            byte[] sig;
            try { sig = Convert.FromBase64String(beleg.Substring(trenn + 1)); }
            catch (FormatException) { return Rkdb("-2", "Signatur nicht lesbar"); }
            byte[] eingabe = Encoding.ASCII.GetBytes(B64url(Encoding.UTF8.GetBytes(Kopf)) + "." + B64url(Encoding.UTF8.GetBytes(beleg.Substring(0, trenn))));
            // A signature counts as valid under any user's key, not only under the key of the till
            // that issued the receipt, as FinanzOnline would require with the till's registered
            // certificate.
            foreach (ECDsa key in schluessel.Values)
                if (sig.Length == 64 && key.VerifyData(eingabe, sig, HashAlgorithmName.SHA256))
                    return Rkdb("0", "Beleg geprüft");
            return Rkdb("-3", "Signatur ungültig");
        }

        static string Rkdb(string rc, string msg)
        {
            return "<rkdbResponse><rc>" + rc + "</rc><msg>" + SecurityElement.Escape(msg) + "</msg></rkdbResponse>";
        }

        static ECDsa Schluessel(string benutzer)
        {
            return schluessel.GetOrAdd(benutzer, b =>
            {
                string datei = Path.Combine(daten, Regex.Replace(b, "[^A-Za-z0-9_-]", "_") + ".key");
                ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
                if (File.Exists(datei))
                    key.ImportECPrivateKey(File.ReadAllBytes(datei), out _);
                else
                    File.WriteAllBytes(datei, key.ExportECPrivateKey());
                return key;
            });
        }

        static string Feld(string xml, string name)
        {
            Match m = Regex.Match(xml, "<(?:\\w+:)?" + name + "(?:\\s[^>]*)?>([^<]*)</");
            return m.Success ? m.Groups[1].Value : "";
        }

        static string Soap(string inhalt)
        {
            return "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\"><soapenv:Body>" + inhalt + "</soapenv:Body></soapenv:Envelope>";
        }

        static string B64url(byte[] b)
        {
            return Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static void Senden(HttpListenerContext ctx, int status, string typ, string text)
        {
            byte[] b = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            // Each answer closes its connection: the till's client never closes its responses.
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentType = typ + "; charset=utf-8";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
    }
}
