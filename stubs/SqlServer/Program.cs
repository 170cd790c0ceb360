// Stand-in for Microsoft SQL Server so that TeldaTec can run here (not a real SQL Server).
// Usage: SqlServerStub [--port 1433] [--data DIR] [--schema DIR] [--reset]
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStub
{
    static class Program
    {
        public static void Log(string s) { lock (Console.Error) Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + s); }

        static int Main(string[] args)
        {
            int port = 1433; string data = Path.Combine(Directory.GetCurrentDirectory(), "data"), schema = null; bool reset = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--data": data = Path.GetFullPath(args[++i]); break;
                    case "--schema": schema = Path.GetFullPath(args[++i]); break;
                    case "--reset": reset = true; break;
                    default:
                        Console.Error.WriteLine("usage: SqlServerStub [--port 1433] [--data DIR] [--schema DIR] [--reset]");
                        return 2;
                }
            }
            Directory.CreateDirectory(data);
            if (reset) foreach (var f in Directory.GetFiles(data, "*.sqlite*")) File.Delete(f);
            var server = new Server(data, schema);
            // New databases are copies of model, as in SQL Server: built from the scripts before the first
            // login, so that no login waits for the scripts (and times out on a busy machine).
            if (schema != null) server.EnsureBuilt("model");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log("SQL Server stand-in listening on 127.0.0.1:" + port + ", data " + data + (schema != null ? ", schema " + schema : ""));
            int spid = 51;
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var s = new TdsSession(client.GetStream(), server, Interlocked.Increment(ref spid));
                new Thread(s.Run) { IsBackground = true }.Start();
            }
        }
    }
}
