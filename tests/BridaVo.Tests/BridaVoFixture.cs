/*
 * Test fixture that starts the cloud service and the POS executable and tears them down when it is
 * disposed. The constructor makes a temporary folder holding a HOME with the database settings
 * file and an app folder. It finds a free port for the cloud service, copies the executable with
 * its .config rewritten to that port, and sets configuration values and a kitchen printer in the
 * databases before the executable starts. Tests run SQL through Exec and poll with WaitFor, and
 * Dispose kills both processes and deletes the folder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BridaVo.Tests
{
    // Starts what the jobs need and stops it at the end: the cloud stand-in (stubs/CloudService) on a free loopback
    // port, and BridaVo.exe as the POS starts it, with the mobile settings on, its own data folder (HOME) naming the
    // SQL Server stand-in that the test run started (port SQLSERVER_PORT, else 1433), and its .config naming the cloud.
    public sealed class BridaVoFixture : IDisposable
    {
        /// <summary>
        /// A fresh GUID per fixture keeps runs from sharing files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "bridavo-test-" + Guid.NewGuid().ToString("N"));
        public readonly string CloudData;
        public readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
        private readonly Process cloud, bridavo;

        public BridaVoFixture()
        {
            // The build output is taken to be two folders above the test assembly's folder.
            string outDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
            CloudData = Path.Combine(Dir, "cloud");
            string home = Path.Combine(Dir, "home"), app = Path.Combine(Dir, "app");
            Directory.CreateDirectory(Path.Combine(home, "Velrebex"));
            Directory.CreateDirectory(app);
            // This is the settings file the program reads from HOME, with the server port followed
            // by the login lines.
            File.WriteAllText(Path.Combine(home, "Velrebex", "velrebex.dll"), "Server=127.0.0.1," + Port + "\nUID=sa\nPWD=Velrebex2026\n");

            // Listening on port 0 lets the OS pick a free loopback port. The listener is stopped
            // so the cloud service can bind that port itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int cloudPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            cloud = Start("dotnet", "\"" + Path.Combine(outDir, "CloudService", "CloudService.dll") + "\" --data \"" + CloudData + "\" --port " + cloudPort, home, null);

            // The program from out/, its .config pointing at this cloud stand-in.
            File.Copy(Path.Combine(outDir, "BridaVo.exe"), Path.Combine(app, "BridaVo.exe"));
            // Every occurrence of the default cloud address in the copied .config is replaced with
            // the port just chosen.
            File.WriteAllText(Path.Combine(app, "BridaVo.exe.config"),
                File.ReadAllText(Path.Combine(outDir, "BridaVo.exe.config")).Replace("127.0.0.1:18731", "127.0.0.1:" + cloudPort));
            // Both settings are switched on in both databases before the program starts.
            foreach (string db in new[] { "IntelliConsole", "ValnoLor" })
                foreach (string key in new[] { "MobileEnabled", "FlagIsServerNeedShowWarnMsg" })
                    Exec(db, "UPDATE [dbo].[Configuration] SET [ConfigValue] = N'true' WHERE [ConfigItem] = @Key", new SqlParameter("@Key", key));
            // A kitchen printer on the PDF queue for the products the tests order, when the seed names none.
            Exec("ValnoLor", "IF NOT EXISTS (SELECT * FROM [dbo].[Printer] WHERE [FlagBeDeleted] = 0 AND [PrinterType] = 0) INSERT INTO [dbo].[Printer] " +
                "([PrinterID],[PrinterName],[FlagDetail],[FlagKitchenMonitorEnable],[FlagBeDeleted],[FlagSplitPrint],[PhysicalPrinter],[ReservePrinter],[PrinterType],[PrintMode]) " +
                "VALUES ((SELECT ISNULL(MAX([PrinterID]), 0) + 1 FROM [dbo].[Printer]), N'Kitchen', 1, 0, 0, 0, N'PDF', N'PDF', 0, 0)");
            // Products 1 and 3 that have no printer get the lowest-numbered active printer of type
            // 0. Products that already have a printer keep it.
            Exec("ValnoLor", "UPDATE [dbo].[Product] SET [PrinterID] = (SELECT MIN([PrinterID]) FROM [dbo].[Printer] WHERE [FlagBeDeleted] = 0 AND [PrinterType] = 0) " +
                "WHERE [ProductID] IN (1, 3) AND ISNULL([PrinterID], 0) = 0");
            // MONO_PATH is set to the build output so Mono resolves the program's assemblies from
            // there.
            bridavo = Start("mono", "\"" + Path.Combine(app, "BridaVo.exe") + "\"", home, outDir);
        }

        /// <summary>
        /// Starts a process with HOME pointed at the temporary folder. MONO_IOMAP is set to all,
        /// which makes Mono map file paths without regard to case.
        /// </summary>
        static Process Start(string file, string args, string home, string monoPath)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["HOME"] = home;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (monoPath != null) psi.EnvironmentVariables["MONO_PATH"] = monoPath;
            Process p = Process.Start(psi);
            // Both output streams are redirected and read asynchronously with empty handlers, so
            // the child cannot block on a full pipe.
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        public string ConnectionString(string db)
        {
            return "Data Source=127.0.0.1," + Port + ";Database=" + db + ";Uid=sa;Pwd=Velrebex2026;Connect Timeout=5";
        }

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row, or null
        /// when the query returns no rows.
        /// </summary>
        public object Exec(string db, string sql, params SqlParameter[] ps)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString(db)))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(sql, conn);
                // A statement containing a space is run as SQL text. Anything else is taken as the
                // name of a stored procedure.
                cmd.CommandType = sql.Contains(" ") ? CommandType.Text : CommandType.StoredProcedure;
                cmd.Parameters.AddRange(ps);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Waits up to a minute for the condition.</summary>
        public bool WaitFor(Func<bool> done)
        {
            // The check runs 120 times, 500 ms apart, which is about one minute.
            for (int i = 0; i < 120; i++)
            {
                // An exception from the condition counts as not done yet, and polling continues.
                try { if (done()) return true; } catch { }
                Thread.Sleep(500);
            }
            return false;
        }

        public void Dispose()
        {
            // The POS program is stopped before the cloud service. Each is given up to 5 seconds
            // to exit, and errors during shutdown are ignored.
            foreach (Process p in new[] { bridavo, cloud })
            {
                try { if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(5000); } } catch { }
            }
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
