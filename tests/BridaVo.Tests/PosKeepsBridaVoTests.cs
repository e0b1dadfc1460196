using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BridaVo.Tests
{
    [Collection("Database")]
    public class PosKeepsBridaVoTests
    {
        static readonly string OutDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));

        // The POS started as the README starts it (mono ValnoLor.exe, its data folder naming the stand-in) starts
        // BridaVo.exe from its folder once its status checks run, and keeps one copy: a second copy started by hand
        // is stopped with the first at the next check, and a single one is started again.
        [Fact]
        public void ThePosStartsBridaVoAndKeepsOneCopy()
        {
            string home = Path.Combine(Path.GetTempPath(), "pos-bridavo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Velrebex"));
            File.WriteAllText(Path.Combine(home, "Velrebex", "velrebex.dll"),
                "Server=127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433") + "\nUID=sa\nPWD=Velrebex2026\n");
            Process pos = Start("ValnoLor.exe", home), extra = null;
            try
            {
                Assert.True(WaitFor(() => Copies().Length == 1), "the POS did not start BridaVo.exe");
                int first = Copies()[0];
                extra = Start("BridaVo.exe", home);
                Assert.True(WaitFor(() => extra.HasExited && Copies().Length == 1 && Copies()[0] != first), "the POS did not keep one copy");
                Thread.Sleep(30000);    // the next check leaves the one copy alone
                Assert.Single(Copies());
            }
            finally
            {
                foreach (Process p in new[] { pos, extra })
                    try { if (p != null && !p.HasExited) p.Kill(); } catch { }
                foreach (int id in Copies())
                    try { Process.GetProcessById(id).Kill(); } catch { }
                try { Directory.Delete(home, true); } catch { }
            }
        }

        static Process Start(string exe, string home)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(OutDir, exe) + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        // The running BridaVo.exe copies of the output folder, by their command lines.
        static int[] Copies()
        {
            string exe = Path.Combine(OutDir, "BridaVo.exe");
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                .Where(n => { try { return File.ReadAllText("/proc/" + n + "/cmdline").Split('\0').Contains(exe); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }

        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 240; i++)
            {
                if (done()) return true;
                Thread.Sleep(500);
            }
            return false;
        }
    }
}
