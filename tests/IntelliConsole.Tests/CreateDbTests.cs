using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace IntelliConsole.Tests
{
    /// <summary>
    /// The console's own starts as a process from a copy of the output folder's programs, its dialogs answered
    /// with the mouse and keys on the test display (xdotool), as a user answers them.
    /// </summary>
    [Collection("Database")]
    public class CreateDbTests : IDisposable
    {
        static readonly string OutDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
        static readonly string Server = "127.0.0.1" + (Environment.GetEnvironmentVariable("SQLSERVER_PORT") is string port ? "," + port : "");
        readonly string dir = Path.Combine(Path.GetTempPath(), "console-config-" + Guid.NewGuid().ToString("N"));
        readonly string settings;
        Process console;

        public CreateDbTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "home", "Velrebex"));
            settings = Path.Combine(dir, "home", "Velrebex", "velrebex.dll");
            foreach (string file in new[] { "IntelliConsole.exe", "IntelliConsole.exe.config", "ValnoLor.exe" })
                File.Copy(Path.Combine(OutDir, file), Path.Combine(dir, file));
        }

        // Started with an unreachable database, the console says so and opens the configuration dialog with the
        // settings file's entries; a reachable server typed in and OK pressed write the console's connection string
        // and the settings file, and the console goes on to start the POS.
        [Fact]
        public void AnUnreachableDatabaseOpensTheDialogAndAValidEntryIsWritten()
        {
            File.WriteAllLines(settings, new[] { "Server=127.0.0.1,1", "UID=sa", "PWD=Velrebex2026" });
            Start("\"1,1234\"");
            int ok = PressNewOk(0);                                 // 数据库连接不正确，或数据库服务未启动！
            Assert.True(WaitFor(() => Windows("^Unable to connect to database$").Any()), "the dialog did not open");
            int dialog = Windows("^Database Configuration$").Single();
            Xdo("mousemove --window " + dialog + " 267 72 click 1 key End " + string.Concat(Enumerable.Repeat("BackSpace ", 12)));   // the server name
            Xdo("type --delay 30 " + Server);
            ok = Press(dialog, 272, 258, Windows("^OK$").Max());    // OK; Config database connection string successfully!
            PressNewOk(ok);                                         // 数据库配置完成！

            Assert.True(WaitFor(() => Processes(Path.Combine(dir, "ValnoLor.exe")).Any()), "the POS was not started");
            Assert.Equal(new[] { "Server=" + Server, "UID=sa", "PWD=Velrebex2026" }, File.ReadAllLines(settings));
            Assert.Contains("BELVANIA.Properties.Settings.connString", File.ReadAllText(Path.Combine(dir, "IntelliConsole.exe.config")));
        }

        // IntelliConsole -createdb: the creation dialog lists the backups in Data\ as templates; with one chosen and
        // a new database name it restores the template through SMO as the new database.
        [Fact]
        public void CreateDbRestoresTheTemplateAsANewDatabase()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            Exec("IF DB_ID(N'CreateDbTest') IS NOT NULL DROP DATABASE CreateDbTest");
            Exec("BACKUP DATABASE IntelliConsole TO DISK = @p WITH INIT", Path.Combine(dir, "Data", "Template.bak"));
            File.WriteAllLines(settings, new[] { "Server=" + Server, "UID=sa", "PWD=Velrebex2026" });
            Start("-createdb");
            Assert.True(WaitFor(() => Windows("^Please select a database template$").Any()), "the dialog did not open");
            int dialog = Windows("^Database Configuration$").Single();
            Xdo("mousemove --window " + dialog + " 267 102 click 1 key End " + string.Concat(Enumerable.Repeat("BackSpace ", 16)));   // the database name
            Xdo("type --delay 30 CreateDbTest");
            Xdo("mousemove --window " + dialog + " 267 227 click 1");   // the template list, its first entry
            Xdo("mousemove --window " + dialog + " 200 246 click 1");
            Press(dialog, 272, 288, Windows("^OK$").Max());         // OK; Create database successfully!

            Assert.True(WaitFor(() => console.HasExited), "the dialog did not close");
            Assert.Equal(Exec("SELECT COUNT(*) FROM IntelliConsole.dbo.Terminal"), Exec("SELECT COUNT(*) FROM CreateDbTest.dbo.Terminal"));
        }

        void Start(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "IntelliConsole.exe") + "\" " + args) { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = Path.Combine(dir, "home");
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["MONO_PATH"] = OutDir;
            console = Process.Start(psi);
        }

        /// <summary>Clicks the dialog at x, y until a message appears, answers it and returns its OK button.</summary>
        static int Press(int dialog, int x, int y, int after)
        {
            Assert.True(WaitFor(() =>
            {
                Xdo("mousemove --window " + dialog + " " + x + " " + y + " click 1");
                return WaitFor(() => Windows("^OK$").Any(w => w > after), 20);
            }, 3), "no message appeared");
            return PressNewOk(after);
        }

        /// <summary>Clicks the first OK button (a message's) that appears after the given window.</summary>
        static int PressNewOk(int after)
        {
            Assert.True(WaitFor(() => Windows("^OK$").Any(w => w > after)), "no message appeared");
            int ok = Windows("^OK$").Max();
            Xdo("mousemove --window " + ok + " 20 8 click 1");
            return ok;
        }

        static int[] Windows(string name)
        {
            return Xdo("search --onlyvisible --name \"" + name + "\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        }

        static string Xdo(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Thread.Sleep(300);
                return output;
            }
        }

        static int[] Processes(string exe)
        {
            return Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                .Where(n => { try { return File.ReadAllText("/proc/" + n + "/cmdline").Split('\0').Contains(exe); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }

        static object Exec(string sql, params object[] values)
        {
            using (SqlConnection conn = new SqlConnection("Data Source=" + Server + ";Initial Catalog=master;UID=sa;PWD=Velrebex2026"))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p", values[i]);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        static bool WaitFor(Func<bool> done, int times = 120)
        {
            for (int i = 0; i < times; i++)
            {
                if (done()) return true;
                Thread.Sleep(500);
            }
            return false;
        }

        public void Dispose()
        {
            foreach (int id in Processes(Path.Combine(dir, "ValnoLor.exe")))
                try { Process.GetProcessById(id).Kill(); } catch { }
            try { if (!console.HasExited) console.Kill(); } catch { }
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}
