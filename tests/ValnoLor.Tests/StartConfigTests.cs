using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ValnoLor.Tests
{
    // The POS started as the README starts it (mono ValnoLor.exe, its data folder naming the stand-in), its
    // windows clicked with real pointer events (xdotool; under Mono each control is an X window named by its text).
    public class StartConfigTests : IDisposable
    {
        static readonly string OutDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        readonly string home = Path.Combine(Path.GetTempPath(), "pos-start-" + Guid.NewGuid().ToString("N"));

        static readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
        string Settings { get { return Path.Combine(home, "Velrebex", "velrebex.dll"); } }

        // The X clients that had windows before the test (this test process's own forms among them, e.g. a floor plan
        // with a table "1"): an X window id's bits above the 21 of Xvfb's resource mask name its client, and only the
        // windows of the programs the test starts are searched.
        readonly HashSet<int> clients;

        public StartConfigTests()
        {
            clients = new HashSet<int>(Xdo("search --name .").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id) >> 21));
            Directory.CreateDirectory(Path.Combine(home, "Velrebex"));
            File.WriteAllText(Settings, "Server=127.0.0.1," + Port + "\nUID=sa\nPWD=Velrebex2026\n");
        }

        // The settings file names the stand-in with a wrong password: the start says the database can't be reached and
        // opens the database dialog; the right password typed and OK (and its message) answered write the settings
        // file, and the start goes on to the login screen.
        [Fact]
        public void AWrongPasswordOpensTheDatabaseDialogAndTheRightOneGoesOn()
        {
            File.WriteAllText(Settings, "Server=127.0.0.1," + Port + "\nUID=sa\nPWD=wrong\n");
            Start("ValnoLor.exe");
            Assert.True(WaitFor(() => Window("OK") != 0), "no message that the database can't be reached");
            Click(Window("OK"));
            Assert.True(WaitFor(() => Window("Database Configuration") != 0), "the database dialog did not open");
            Assert.NotEqual(0, Window("Unable to connect to database"));
            Xdo("mousemove --sync 0 0 mousemove --window " + Window("Password:") + " 150 10 click 1");    // the box right of its label
            Xdo("key ctrl+a BackSpace");
            Xdo("type --delay 30 Velrebex2026");
            int ok = Window("OK");
            Click(ok);
            Assert.True(WaitFor(() => Windows("OK").Any(w => w != ok)), "no message after OK");
            Click(Windows("OK").First(w => w != ok));                                                    // Config database ... successfully!
            Assert.True(WaitFor(() => Window("Enter") != 0), "the start did not go on to the login screen");
            Assert.Equal("Server=127.0.0.1," + Port + "\nUID=sa\nPWD=Velrebex2026\n", File.ReadAllText(Settings).Replace("\r", ""));
        }

        // with one copy at its login screen, a second copy says the POS is running and ends after OK.
        [Fact]
        public void ASecondCopySaysThePosIsRunning()
        {
            Process first = Start("ValnoLor.exe");
            Assert.True(WaitFor(() => Window("Enter") != 0), "the first copy did not reach its login screen");
            Process second = Start("ValnoLor.exe");
            Assert.True(WaitFor(() => Window("OK") != 0), "the second copy said nothing");
            Click(Window("OK"));
            Assert.True(WaitFor(() => second.HasExited), "the second copy runs on");
            Assert.Contains("Found two ValnoLor.exe", File.ReadAllText(Path.Combine(home, "Velrebex", "IM_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log")));
            Assert.False(first.HasExited);
        }

        // employee 1 and password 1234 on the login screen's keys, then 数据管理: the console opens with the
        // login handed on, and the POS ends; also on the login screen shown again, after a login and the
        // floor plan's Exit.
        [Fact]
        public void TheBackOfficeOpensFromTheLoginScreen()
        {
            Process pos = Start("ValnoLor.exe");
            Assert.True(WaitFor(() => Window("Enter") != 0), "the POS did not reach its login screen");
            Keys("1", "Enter", "1", "2", "3", "4", "Enter");
            Assert.True(WaitFor(() => Window("Exit") != 0), "the login did not open the floor plan");
            Click(Window("Exit"));
            Assert.True(WaitFor(() => Window("Enter") != 0), "the floor plan's Exit did not go back to the login screen");
            Keys("1", "Enter", "1", "2", "3", "4");
            Click(Window("数据管理"));
            Assert.True(WaitFor(() => Window("Synchronization") != 0), "the back office did not open");
            Assert.Single(Processes("IntelliConsole.exe"));
            Assert.True(WaitFor(() => pos.HasExited), "the POS runs on");
        }

        // 数据管理 after the login on the keys: the console opens logged in, and the password is not on its command line.
        [Fact]
        public void TheBackOfficeOpensWithoutThePasswordOnItsCommandLine()
        {
            Start("ValnoLor.exe");
            Assert.True(WaitFor(() => Window("Enter") != 0), "the POS did not reach its login screen");
            Keys("1", "Enter", "1", "2", "3", "4");
            Click(Window("数据管理"));
            Assert.True(WaitFor(() => Window("Synchronization") != 0), "the back office did not open");
            Assert.DoesNotContain("1234", File.ReadAllText("/proc/" + Processes("IntelliConsole.exe").Single() + "/cmdline"));
        }

        // order style 4 (the screen the login opens straight away): its Setup key opens the console logged in, and the
        // password is not on the console's command line.
        [Fact]
        public void TheLiteScreensSetupOpensTheBackOfficeWithoutThePasswordOnItsCommandLine()
        {
            string style = BELVANIA.Business.AppConfiguration.Commom.Function.GetValueFromConfig("OrderStyle");
            BELVANIA.Business.AppConfiguration.Commom.Function.SaveValueToConfig("OrderStyle", "4");
            try
            {
                Start("ValnoLor.exe");
                Assert.True(WaitFor(() => Window("Enter") != 0), "the POS did not reach its login screen");
                Keys("1", "Enter", "1", "2", "3", "4", "Enter");
                Assert.True(WaitFor(() => Window("Setup") != 0), "the login did not open the order style 4 screen");
                Click(Window("Setup"));
                Assert.True(WaitFor(() => Window("Synchronization") != 0), "the back office did not open");
                Assert.DoesNotContain("1234", File.ReadAllText("/proc/" + Processes("IntelliConsole.exe").Single() + "/cmdline"));
            }
            finally
            {
                if (style == string.Empty) BELVANIA.Business.AppConfiguration.Commom.Function.DelValueToConfig("OrderStyle");
                else BELVANIA.Business.AppConfiguration.Commom.Function.SaveValueToConfig("OrderStyle", style);
            }
        }

        // Touches the login screen's keys, the windows of their names 60 high (shown again, the screen's text boxes
        // keep their earlier text, "1", as their windows' names).
        void Keys(params string[] keys)
        {
            foreach (string key in keys)
            {
                Click(Windows(key).First(w => Xdo("getwindowgeometry --shell " + w).Contains("HEIGHT=60")));
                Thread.Sleep(400);      // the text box reports typed input 300 ms after the last change
            }
        }

        Process Start(string exe)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(OutDir, exe) + "\"") { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        // The visible windows of the display named text (xdotool's own name search misses non-ASCII names).
        int[] Windows(string text)
        {
            return Xdo("search --onlyvisible --name .").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(id => !clients.Contains(int.Parse(id) >> 21) && Xdo("getwindowname " + id).TrimEnd('\n') == text).Select(int.Parse).ToArray();
        }

        int Window(string text) { return Windows(text).FirstOrDefault(); }

        // A press at a point inside the window, the pointer coming from elsewhere (Mono drops a press with no motion before it).
        static void Click(int window)
        {
            Assert.NotEqual(0, window);
            Xdo("mousemove --sync 0 0 mousemove --window " + window + " 10 10 click 1");
        }

        static string Xdo(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        // The running copies of a program of the output folder, by their command lines.
        static int[] Processes(string exe)
        {
            string path = Path.Combine(OutDir, exe);
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                .Where(n => { try { return File.ReadAllText("/proc/" + n + "/cmdline").Split('\0').Contains(path); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }

        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 120; i++)
            {
                if (done()) return true;
                Thread.Sleep(500);
            }
            return false;
        }

        public void Dispose()
        {
            foreach (string exe in new[] { "ValnoLor.exe", "IntelliConsole.exe", "BridaVo.exe" })
                foreach (int id in Processes(exe))
                    try { Process.GetProcessById(id).Kill(); } catch { }
            try { Directory.Delete(home, true); } catch { }
        }
    }
}
