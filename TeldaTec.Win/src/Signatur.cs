/*
 * Produces a compact JWS string for a receipt payload, either through an online signing service or
 * locally through RKWrapper. The online path reads the user, password and service address from
 * Einstellungen and posts the payload as JSON. It then removes the JSON wrapper from the reply by
 * string replacement. The local path joins a Base64url ES256 header and payload with a dot, signs
 * those bytes, and appends the Base64url signature. On a nonzero return code it returns that code
 * as text instead.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Security;
using System.Security.Cryptography;
using Registrierkasse;
using TeldaTec.Win;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
   public class Signatur
    {
        /// <summary>
        /// Reverses only the JSON escape of the forward slash, so "a\/b" becomes "a/b"; other
        /// escapes stay as they are.
        /// </summary>
        private static string JsonStringDecode(string input)
        {
            string result = input;
            result = result.Replace("\\/", "/");
            return result;
        }
         /// <summary>
         /// Strips braces and quotes and splits on every colon and comma, so {"result":"x"} yields
         /// "result" and "x". A value that itself contains a colon or comma is split as well.
         /// </summary>
         private static string[] SplitJson(string responseData)
        {
            string s = responseData;
            s = s.Replace("{", "");
            s = s.Replace("}", "");
            s = s.Replace("\"", "");
            string[] strings = s.Split(new char[] { ':', ',' });
            for (int i = 0; i < strings.Length; i++)
                strings[i] = JsonStringDecode(strings[i]);
            return strings;
        }
        public static string AlgSig(string tobesigned, bool SigOnline)
        {
            if(SigOnline == true)
            {              
                string SigOnlineBenutzer;
                string SigOnlinePW;
                // Empty defaults are used when a setting cannot be loaded.
                string Benutzername = "";
                string Passwort = "";
                if (Einstellungen.Instance.Laden("SigOnlineBenutzer", out SigOnlineBenutzer)) { Benutzername = SigOnlineBenutzer; }
                if (Einstellungen.Instance.Laden("SigOnlinePW", out SigOnlinePW)) { Passwort = SigOnlinePW; }

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; // Für neues TLS Protokoll (Notwendig ab 30.06.2018)
                // Der Signaturdienst; die Einstellung SigOnlineUrl kann auf einen anderen zeigen.
                string SigOnlineUrl = "https://www.a-trust.at/asignrkonline/v2/";
                string dienst;
                // An empty stored address is ignored, so the built-in address stays in effect.
                if (Einstellungen.Instance.Laden("SigOnlineUrl", out dienst) && dienst != "") { SigOnlineUrl = dienst; }
                // The request goes to the base address, followed by the user name, followed by
                // "/Sign/JWS".
                String url = SigOnlineUrl + Benutzername + "/Sign/JWS";
                string data = "{\"password\":\"" + Passwort + "\", \"jws_payload\":\"" + tobesigned + "\"}";
                byte[] byteArray = Encoding.UTF8.GetBytes(data);
                HttpWebRequest oRequest = (HttpWebRequest)WebRequest.Create(url);
                // The timeout is in milliseconds, so a reply slower than 10 seconds makes
                // GetResponse throw a WebException.
                oRequest.Timeout = 10000;
                oRequest.Method = WebRequestMethods.Http.Post;
                oRequest.ContentType = "application/json";
                oRequest.ContentLength = byteArray.Length;
                oRequest.GetRequestStream().Write(byteArray, 0, byteArray.Length);
                HttpWebResponse response = (HttpWebResponse)oRequest.GetResponse();
                StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8);
                string responseData = streamReader.ReadToEnd();
                // Mono keeps the connection until the response is closed; the third signature would wait for one.
                response.Close();
                // A reply of {"result":"abc"} becomes abc; any other reply shape comes back
                // largely unchanged.
                return (responseData.Replace("{\"result\":\"", "").Replace("\"}", ""));
            }
            else
            {
            
            int retVal = 0;
            string SerNumber;
            X509Certificate SignerCert, CACert;

            // The JWS header fixes the algorithm to ES256, which matches the local signer.
            string header = Base64url("{\"alg\":\"ES256\"}");
            string payload = Base64url(tobesigned);
            RKWrapper DLL = new RKWrapper();
                retVal = DLL.GetInfo(out SerNumber, out SignerCert, out CACert);
                string headerpayload = string.Format("{0}.{1}", header, payload);
                // The signature covers the UTF-8 bytes of "header.payload", which is the JWS
                // signing input.
                byte[] data = Encoding.UTF8.GetBytes(headerpayload);
                byte[] signature;
            retVal = DLL.Sign(data, out signature);
            // A return code of 0 means Sign produced a signature.
            if (retVal == 0)
            {
                string sign = Base64url(signature);
                // The crypto library is unloaded on both branches before returning.
                RKWrapper.UnloadCryptoLibrary();
                return headerpayload + '.' + sign;
            }
            else
            {
                RKWrapper.UnloadCryptoLibrary();
                // The caller gets digits such as "3" instead of a three-part JWS and must tell the
                // two apart.
                return retVal.ToString();
            }
            }
        }
        public static string Base64url(string data)
        {
            return Base64url(Encoding.UTF8.GetBytes(data));
        }
        /// <summary>
        /// Maps standard Base64 to the URL alphabet and drops padding. For example, bytes 0xFB 0xFF
        /// give "+/8=" and then "-_8".
        /// </summary>
        public static string Base64url(byte[] inputBytes)
        {
            string base64 = Convert.ToBase64String(inputBytes);
            base64 = base64.Replace("+", "-");
            base64 = base64.Replace("/", "_");
            base64 = base64.Replace("=", "");
            base64 = base64.Replace("\r", "");
            base64 = base64.Replace("\n", "");
            return base64;
        }
    }
}
