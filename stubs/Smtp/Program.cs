// Stand-in for the mail server the program sends through (not a real mail server): it speaks enough
// SMTP on 127.0.0.1 for System.Net.Mail and keeps each message it receives, with its envelope, as an
// .eml file in the mail folder; nothing is delivered.
// Usage: SmtpStub [--port 2525] [--mail DIR]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpStub
{
    static class Program
    {
        static int count;

        static int Main(string[] args)
        {
            int port = 2525;
            string mail = Path.Combine(Directory.GetCurrentDirectory(), "mail");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--mail": mail = Path.GetFullPath(args[++i]); break;
                    default:
                        Console.Error.WriteLine("usage: SmtpStub [--port 2525] [--mail DIR]");
                        return 2;
                }
            }
            Directory.CreateDirectory(mail);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.Error.WriteLine("SMTP stand-in listening on 127.0.0.1:" + port + ", mail kept in " + mail);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, mail)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client, string mail)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                string from = null;
                var to = new List<string>();
                writer.WriteLine("220 localhost SMTP stand-in");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                    switch (verb)
                    {
                        case "EHLO":
                        // EHLO offers no extensions (no STARTTLS, AUTH or SIZE), unlike a real
                        // server, so an SmtpClient with EnableSsl set fails here instead of
                        // sending.
                        case "HELO": writer.WriteLine("250 localhost"); break;
                        case "MAIL": from = Address(line); to.Clear(); writer.WriteLine("250 OK"); break;
                        // Every recipient is accepted; a real server may refuse unknown or
                        // unrelayable addresses with a 5xx reply.
                        case "RCPT": to.Add(Address(line)); writer.WriteLine("250 OK"); break;
                        case "DATA":
                            if (from == null || to.Count == 0) { writer.WriteLine("503 MAIL and RCPT first"); break; }
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var text = new StringBuilder();
                            text.Append("X-Envelope-From: ").Append(from).Append("\r\n");
                            text.Append("X-Envelope-To: ").Append(string.Join(", ", to)).Append("\r\n");
                            while ((line = reader.ReadLine()) != null && line != ".")
                                text.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref count) + ".eml";
                            File.WriteAllText(Path.Combine(mail, name + ".part"), text.ToString());
                            File.Move(Path.Combine(mail, name + ".part"), Path.Combine(mail, name));
                            from = null; to.Clear();
                            writer.WriteLine("250 OK kept as " + name);
                            break;
                        case "RSET": from = null; to.Clear(); writer.WriteLine("250 OK"); break;
                        case "NOOP": writer.WriteLine("250 OK"); break;
                        case "QUIT": writer.WriteLine("221 Bye"); return;
                        default: writer.WriteLine("502 Command not implemented"); break;
                    }
                }
            }
        }

        /// <summary>The address in "MAIL FROM:&lt;a@b&gt;" or "RCPT TO:&lt;a@b&gt;".</summary>
        static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
