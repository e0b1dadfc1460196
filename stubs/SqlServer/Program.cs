// Stand-in for Microsoft SQL Server (named instance Velrebex), for running the project here.
// Usage: dotnet SqlServer.dll --data <dir> [--port 1433] [--sa-password Velrebex2026] [--no-browser] [script.sql ...]
// Runs the scripts (split on GO lines) against the databases in <dir>, then listens for TDS on 127.0.0.1:<port> and
// answers SQL Browser requests on UDP 127.0.0.1:1434, and prints "ready". Its one login is sa, with the password
// given (default Velrebex2026, the password of the seeded terminal rows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string data = null, saPassword = "Velrebex2026"; int port = 1433; bool browser = true; var scripts = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data": data = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--sa-password": saPassword = args[++i]; break;
                    case "--no-browser": browser = false; break;
                    default: scripts.Add(args[i]); break;
                }
            }
            if (data == null) { Console.Error.WriteLine("usage: SqlServer --data <dir> [--port 1433] [--sa-password <password>] [--no-browser] [script.sql ...]"); return 2; }
            var server = new Server(data) { Port = port, SaPassword = saPassword };
            int failed = 0;
            foreach (var s in scripts) failed += RunScript(server, s);
            if (failed > 0) Console.Error.WriteLine(failed + " script batch(es) failed");

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            if (browser) new Thread(() => Browser(port)) { IsBackground = true }.Start();
            Console.WriteLine("ready: SQL Server stand-in on 127.0.0.1:" + port + (browser ? ", instance Velrebex on UDP 1434" : "") + ", data in " + server.DataDir);
            Console.Out.Flush();
            while (true)
            {
                var c = listener.AcceptTcpClient();
                new Thread(() => new TdsConnection(server, c).Run()) { IsBackground = true }.Start();
            }
        }

        /// <summary>Runs a script file split on GO lines; returns the number of failed batches.</summary>
        public static int RunScript(Server server, string path)
        {
            string text = File.ReadAllText(path);
            var batches = Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            int failed = 0, line = 1;
            using (var s = new Session(server, "sa", "script", "localhost"))
            {
                foreach (var b in batches)
                {
                    if (b.Trim().Length > 0)
                    {
                        var w = new TokenWriter();
                        s.RunBatch(b, w);
                        var err = FirstError(w.ToArray());
                        if (err != null) { failed++; Console.Error.WriteLine(path + " (batch near line " + line + "): " + err); }
                    }
                    line += b.Split('\n').Length;
                }
            }
            return failed;
        }

        static string FirstError(byte[] tokens)
        {
            // scan the token stream for ERROR (0xAA) tokens written by TokenWriter.Error
            for (int i = 0; i + 3 < tokens.Length; i++)
            {
                if (tokens[i] != 0xAA) continue;
                int len = BitConverter.ToUInt16(tokens, i + 1);
                if (i + 3 + len > tokens.Length) continue;
                int p = i + 3; int num = BitConverter.ToInt32(tokens, p); p += 6;
                int ml = BitConverter.ToUInt16(tokens, p); p += 2;
                if (p + ml * 2 > tokens.Length) continue;
                return "Msg " + num + ": " + Encoding.Unicode.GetString(tokens, p, ml * 2);
            }
            return null;
        }

        /// <summary>SQL Server Browser (SSRP): tells clients the TCP port of instance Velrebex.</summary>
        static void Browser(int port)
        {
            try
            {
                using (var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434)))
                {
                    while (true)
                    {
                        var from = new IPEndPoint(IPAddress.Any, 0);
                        var req = udp.Receive(ref from);
                        if (req.Length == 0) continue;
                        string inst = req.Length > 1 ? Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0') : "";
                        if ((req[0] == 4 || req[0] == 3) && inst.Length > 0 && !inst.Equals("Velrebex", StringComparison.OrdinalIgnoreCase) && !inst.Equals("MSSQLSERVER", StringComparison.OrdinalIgnoreCase)) continue;
                        string msg = "ServerName;" + Environment.MachineName + ";InstanceName;Velrebex;IsClustered;No;Version;16.0.1000.6;tcp;" + port + ";;";
                        var body = Encoding.ASCII.GetBytes(msg);
                        var resp = new byte[3 + body.Length];
                        resp[0] = 5; resp[1] = (byte)body.Length; resp[2] = (byte)(body.Length >> 8);
                        Buffer.BlockCopy(body, 0, resp, 3, body.Length);
                        udp.Send(resp, resp.Length, from);
                    }
                }
            }
            catch (Exception ex) { Console.Error.WriteLine("SQL Browser (UDP 1434) not started: " + ex.Message); }
        }
    }
}
