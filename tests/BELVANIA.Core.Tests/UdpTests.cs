using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Business.MTermEngine;
using Xunit;

namespace BELVANIA.Core.Tests
{
    // The terminal-to-console UDP messages of the multi-terminal engine, on this machine. The engine binds
    // its ports on every address and a terminal takes itself for the console when both addresses read the
    // same, so one engine plays both ends: the console is this machine's address written with its last
    // number in octal ("192.0.2.02" for 192.0.2.2), which the engine's own address check tells apart.
    public class UdpTests
    {
        private static string ThisMachineInOctal()
        {
            IPAddress own = Dns.GetHostAddresses(Dns.GetHostName()).First(a => a.AddressFamily == AddressFamily.InterNetwork);
            byte[] b = own.GetAddressBytes();
            return string.Format("{0}.{1}.{2}.0{3}", b[0], b[1], b[2], Convert.ToString(b[3], 8));
        }

        [Fact]
        public void ConsoleAnswersTheServerCheckOverUdp()
        {
            Cache.Set("FlagUDBSendDataEnabled", "true");
            Cache.Set("UDPClient.Receive.Port", "16850");
            Cache.Set("UDPClient.Send.Prot", "16851");
            MultipleEngine engine = new MultipleEngine();
            engine.ConsoleTerminal = new Terminal { IPAddress = ThisMachineInOctal() };
            engine.StartUDPServer();
            try
            {
                string answer;
                Assert.Equal(1, engine.UDP.CheckServer("Get", "CheckServer#", "ok", out answer));
                Assert.Equal("ok", answer);
            }
            finally
            {
                engine.UDP.Stop();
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
