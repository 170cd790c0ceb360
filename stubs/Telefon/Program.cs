// Stand-in for the telephone system's dial link (not a telephone): an HTTP server on 127.0.0.1 that takes the
// requests "Anrufen" sends to the URL of the settings Tel1s<clerk> + number + Tel2s<clerk>
// (http://127.0.0.1:8030/anrufen?nummer=<number>) and keeps each number it is asked to dial as a line of
// DIR/anrufe.txt; it dials nothing. It answers OK, or 400 without a number.
// Usage: TelefonStub [--port 8030] [--anrufe DIR]
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TelefonStub
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 8030;
            string anrufe = Path.Combine(Directory.GetCurrentDirectory(), "anrufe");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--anrufe": anrufe = Path.GetFullPath(args[++i]); break;
                    default:
                        Console.Error.WriteLine("usage: TelefonStub [--port 8030] [--anrufe DIR]");
                        return 2;
                }
            }
            Directory.CreateDirectory(anrufe);
            string liste = Path.Combine(anrufe, "anrufe.txt");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.Error.WriteLine("Telephone stand-in listening on 127.0.0.1:" + port + ", calls kept in " + liste);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string nummer = context.Request.QueryString["nummer"];
                string antwort;
                if (string.IsNullOrEmpty(nummer))
                {
                    context.Response.StatusCode = 400;
                    antwort = "Nummer fehlt";
                }
                else
                {
                    File.AppendAllText(liste, nummer + "\n", new UTF8Encoding(false));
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
