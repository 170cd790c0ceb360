// Stand-in for the SMS gateway (not a real gateway): an HTTP server on 127.0.0.1 that takes the SMS
// window's GET requests (?benutzer=&passwort=&nummer=&text=) and keeps each message it receives as a
// .txt file (number, text) in the sms folder; nothing is sent. It answers OK, or 400 without number or text.
// Usage: SmsStub [--port 8025] [--sms DIR]
using System;
using System.IO;
using System.Net;
using System.Text;

namespace SmsStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 8025;
            string sms = Path.Combine(Directory.GetCurrentDirectory(), "sms");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--sms": sms = Path.GetFullPath(args[++i]); break;
                    default:
                        Console.Error.WriteLine("usage: SmsStub [--port 8025] [--sms DIR]");
                        return 2;
                }
            }
            Directory.CreateDirectory(sms);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.Error.WriteLine("SMS stand-in listening on 127.0.0.1:" + port + ", messages kept in " + sms);
            int count = 0;
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                var query = context.Request.QueryString;
                string antwort;
                if (string.IsNullOrEmpty(query["nummer"]) || string.IsNullOrEmpty(query["text"]))
                {
                    context.Response.StatusCode = 400;
                    antwort = "Nummer oder Text fehlt";
                }
                else
                {
                    count++;
                    string datei = Path.Combine(sms, DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + count + ".txt");
                    File.WriteAllText(datei, query["nummer"] + "\n" + query["text"] + "\n", Encoding.UTF8);
                    antwort = "OK";
                }
                byte[] inhalt = Encoding.UTF8.GetBytes(antwort);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
                context.Response.Close();
            }
        }
    }
}
