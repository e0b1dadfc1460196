using System;
using System.Diagnostics;
using System.IO;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Business.MTermEngine;
using Xunit;

namespace BELVANIA.Core.Tests
{
    // The terminal-to-console UDP messages of the multi-terminal engine. An engine binds its receive port on
    // every address and sends to the same port on the console, so two engines need two machines: the console
    // engine runs here, the terminal engine in a child process with a network namespace of its own (root,
    // `unshare`), joined to this one by a veth pair, where this machine's name resolves to the terminal's
    // address as on a terminal of a shop's network.
    public class UdpTests
    {
        const string ConsoleIP = "10.213.0.1", TerminalIP = "10.213.0.2";

        static void Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true }))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, file + " " + args + ": " + err);
            }
        }

        [Fact]
        public void TerminalEngineGetsTheConsoleEnginesAnswerOverUdp()
        {
            Cache.Set("FlagUDBSendDataEnabled", "true");
            Cache.Set("UDPClient.Receive.Port", "16850");
            Cache.Set("UDPClient.Send.Prot", "16851");
            MultipleEngine console = new MultipleEngine();
            console.StartUDPServer();

            string dir = Path.Combine(Path.GetTempPath(), "udp" + Process.GetCurrentProcess().Id), veth = "u" + Process.GetCurrentProcess().Id;
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "hosts"), TerminalIP + " " + System.Net.Dns.GetHostName() + "\n");
            File.WriteAllText(Path.Combine(dir, "terminal.csx"),
                "BELVANIA.Cache.Set(\"FlagUDBSendDataEnabled\", \"true\"); BELVANIA.Cache.Set(\"UDPClient.Receive.Port\", \"16850\"); BELVANIA.Cache.Set(\"UDPClient.Send.Prot\", \"16851\");\n" +
                "var engine = new BELVANIA.Business.MTermEngine.MultipleEngine();\n" +
                "engine.ConsoleTerminal = new BELVANIA.Business.Terminal { IPAddress = \"" + ConsoleIP + "\" };\n" +
                "engine.StartUDPServer();\nstring answer;\n" +
                "int r = engine.UDP.CheckServer(\"Get\", \"CheckServer#\", \"ok\", out answer);\n" +
                "System.Console.WriteLine(\"answer \" + r + \" \" + answer + \" from \" + engine.UDP.GetLocalIP());\n" +
                "System.Console.WriteLine(\"connected \" + engine.UDP.CheckConnToServer());\n" +
                "r = engine.UDP.GetValue(\"Get\", \"CheckServer#\", \"echo\", out answer);\nSystem.Console.WriteLine(\"value \" + r + \" \" + answer);\nSystem.Environment.Exit(0);\n");
            // the child waits for a line on its input until its end of the link is up
            ProcessStartInfo start = new ProcessStartInfo("unshare", "-n -m --propagation private sh -c 'mount --bind " + dir + "/hosts /etc/hosts && read go && exec csharp"
                + " -r:" + typeof(MultipleEngine).Assembly.Location + " -r:" + typeof(Cache).Assembly.Location + " " + dir + "/terminal.csx'")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            Process terminal = Process.Start(start);
            try
            {
                System.Threading.Thread.Sleep(500);
                Run("ip", "link add " + veth + "a type veth peer name " + veth + "b netns " + terminal.Id);
                Run("ip", "addr add " + ConsoleIP + "/30 dev " + veth + "a");
                Run("ip", "link set " + veth + "a up");
                Run("nsenter", "-t " + terminal.Id + " -n sh -c 'ip addr add " + TerminalIP + "/30 dev " + veth + "b && ip link set " + veth + "b up'");
                terminal.StandardInput.WriteLine("go");
                // read up to the last answer: Mono may hang in its shutdown after Environment.Exit, and the finally kills it
                string output = "", line;
                while ((line = terminal.StandardOutput.ReadLine()) != null && !(output += line + "\n").Contains("value ")) { }

                Assert.Contains("answer 1 ok from " + TerminalIP, output);
                Assert.Contains("connected True", output);
                Assert.Contains("value 1 echo", output);
            }
            finally
            {
                if (!terminal.HasExited) terminal.Kill();   // the link goes with the terminal's namespace
                Directory.Delete(dir, true);
                console.UDP.Stop();
            }
        }

        [Fact]
        public void WithUdpSwitchedOffNothingIsSentAndTheCallerFallsBack()
        {
            Cache.Set("FlagUDBSendDataEnabled", "false");
            MultipleEngine engine = new MultipleEngine();
            engine.ConsoleTerminal = new Terminal { IPAddress = "127.0.0.3" };
            engine.StartUDPServer();
            UsedTable used = null;
            Assert.Equal(0, engine.UDP.GetObject("Get", "UsedTable#TableID", "1", ref used));
            Assert.Null(used);
            engine.UDP.Stop();
        }
    }
}
