using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Setup.Tests
{
    // The installer's jobs through its own (private) methods, against the SQL Server stand-in that the
    // test run starts with the project's scripts (instance .\Velrebex, login sa).
    [Collection("Database")]
    public class FrmInstallSQLTests
    {
        const string Pwd = "Velrebex2026";

        static FrmInstallSQL NewForm()
        {
            FrmInstallSQL form = new FrmInstallSQL();
            Field<TextBox>(form, "tUID").Text = "sa";
            Field<TextBox>(form, "tPassword").Text = Pwd;
            Call(form, "SetUidPwd");
            return form;
        }

        // The instance list at the start comes from the SQL Browser's answer (no WMI under Mono): the configured
        // instance Velrebex is chosen and 安装 SQL SERVER is off since it is installed.
        [Fact]
        public void SeesTheVelrebexInstance()
        {
            using (FrmInstallSQL form = new FrmInstallSQL())
            {
                form.Show();
                Assert.Equal("Velrebex", Field<ComboBox>(form, "cmbInstance").Text);
                Assert.False(Field<Button>(form, "btnNew").Enabled);
            }
        }

        // 安装数据 with the stand-in's password, 导入客户数据, the customer folder chosen in the folder dialog
        // (Personal, the test's HOME, holding Img\Product), then 导入图片: the pictures are copied into
        // D:\velrebex\food\mobile\Img\Product, which Mono makes under the current folder.
        [Fact]
        public void ImportsTheChosenPictures()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string work = Path.Combine(Path.GetTempPath(), "setup-img-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Img", "Product"));
            Directory.CreateDirectory(work);
            File.WriteAllBytes(Path.Combine(home, "Img", "Product", "p1.png"), new byte[] { 1, 2, 3 });
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = work;
            try
            {
                using (FrmInstallSQL form = new FrmInstallSQL())
                {
                    form.Show();
                    UserInput.Click(Field<TextBox>(form, "tPassword"));
                    UserInput.Key("ctrl+a", "BackSpace");
                    UserInput.Type(Pwd);
                    UserInput.Click(Field<Button>(form, "btnIntallData"));
                    UserInput.Click(Field<CheckBox>(form, "chkCustomer"));
                    Answer(() => UserInput.Click(Field<Button>(form, "btnSelectDir")), dialog =>
                    {
                        TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                        UserInput.Click(tree);
                        for (int i = 0; i < 5 && (tree.SelectedNode == null || tree.SelectedNode.Text != "Personal"); i++) UserInput.Key("Down");
                        UserInput.Click(Find(dialog, "OK"));
                    });
                    Assert.Equal(home, Field<TextBox>(form, "tDir").Text);
                    Answer(() => UserInput.Click(Field<Button>(form, "btnImportImage")), box => UserInput.Click(Find(box, "OK")));    // 完成！
                }
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(work, "D:", "velrebex", "food", "mobile", "Img", "Product", "p1.png")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(Path.Combine(home, "Img"), true);
                try { Directory.Delete(work, true); } catch (IOException) { }     // a folder named with backslashes (the fault) is not removed under MONO_IOMAP
            }
        }

        // 安装前台程序 runs the scripts with the sa password that Setup gives the SQL Server it installs, so it runs them
        // against the stand-in started as the README says, with that password (read here from the form). That stand-in
        // runs beside the test run's own, in a network namespace of its own (root, `unshare`), which this thread joins
        // while the form runs on it: 127.0.0.1 and .\Velrebex are that stand-in there. Its three databases are empty, as
        // a restore could leave them; the click fills them from the scripts.
        [Fact]
        public void TheSiteInstallRunsTheScriptsOnSetupsServer()
        {
            string data = Path.Combine(Path.GetTempPath(), "setup-sql-" + Guid.NewGuid().ToString("N"));
            string standIn = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "SqlServer", "SqlServer.dll"));
            // the scripts beside the program the test runs in, xunit's runner (Application.StartupPath), as the build
            // puts them beside Setup.exe
            string scripts = Path.Combine(Application.StartupPath, "Sql");
            bool copied = !Directory.Exists(scripts);
            string cwd = Environment.CurrentDirectory;
            Directory.CreateDirectory(data);
            Environment.CurrentDirectory = data;    // where the D:\velrebex\food checks look under Mono
            int home = open("/proc/thread-self/ns/net", 0);
            Process server = null;
            try
            {
                if (copied)
                    foreach (string dir in Directory.GetDirectories(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql")))
                    {
                        Directory.CreateDirectory(Path.Combine(scripts, Path.GetFileName(dir)));
                        foreach (string file in Directory.GetFiles(dir))
                            File.Copy(file, Path.Combine(scripts, Path.GetFileName(dir), Path.GetFileName(file)));
                    }
                using (FrmInstallSQL form = new FrmInstallSQL())
                {
                    string password = Field<string>(form, "_PWD");
                    server = Process.Start(new ProcessStartInfo("unshare", "-n sh -c 'ip link set lo up && exec dotnet \"$0\" --data \"$1\" --sa-password \"$2\"' '"
                        + standIn + "' '" + data + "' '" + password + "'") { UseShellExecute = false, RedirectStandardOutput = true });
                    string line;
                    while ((line = server.StandardOutput.ReadLine()) != null && !line.StartsWith("ready")) { }
                    Assert.NotNull(line);
                    int ns = open("/proc/" + server.Id + "/ns/net", 0);
                    Assert.Equal(0, setns(ns, CloneNewNet));
                    close(ns);
                    Func<string, object> sql = text =>
                    {
                        using (SqlConnection conn = new SqlConnection("Data Source=127.0.0.1;UID=sa;PWD=" + password))
                        {
                            conn.Open();
                            return new SqlCommand(text, conn).ExecuteScalar();
                        }
                    };
                    foreach (string db in new[] { "ValnoLor", "IntelliConsole", "IntelliInventory" })
                        sql("CREATE DATABASE " + db);
                    form.Show();
                    UserInput.Click(Field<Button>(form, "btnInstalIMF"));
                    Assert.Equal("false", sql("SELECT ConfigValue FROM IntelliConsole.dbo.Configuration WHERE ConfigItem = N'AutoFontSize'"));
                }
            }
            finally
            {
                setns(home, CloneNewNet);
                close(home);
                SqlConnection.ClearAllPools();
                if (server != null && !server.HasExited) { server.Kill(); server.WaitForExit(5000); }
                Environment.CurrentDirectory = cwd;
                try { Directory.Delete(data, true); } catch (IOException) { }
                if (copied && Directory.Exists(scripts)) Directory.Delete(scripts, true);
            }
        }

        // 安装前台程序 on an SQL Server that Setup did not install (the test run's, its sa password typed into the box over
        // Setup's own): the scripts run with the typed password. Only Config.sql lies beside the program, so the click
        // reruns just that script on the run's databases, as RunsTheScriptsSplitOnGo does.
        [Fact]
        public void TheSiteInstallRunsTheScriptsWithTheTypedPassword()
        {
            string scripts = Path.Combine(Application.StartupPath, "Sql");
            Assert.False(Directory.Exists(scripts));
            string work = Path.Combine(Path.GetTempPath(), "setup-imf-" + Guid.NewGuid().ToString("N"));
            string cwd = Environment.CurrentDirectory;
            Directory.CreateDirectory(Path.Combine(scripts, "IntelliConsole"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "IntelliConsole", "Config.sql"), Path.Combine(scripts, "IntelliConsole", "Config.sql"));
            Directory.CreateDirectory(work);
            Environment.CurrentDirectory = work;    // where the D:\velrebex\food checks look under Mono
            try
            {
                Exec("IntelliConsole", "DELETE FROM dbo.Configuration WHERE ConfigItem = N'AutoFontSize'");
                using (FrmInstallSQL form = new FrmInstallSQL())
                {
                    form.Show();
                    UserInput.Click(Field<TextBox>(form, "tPassword"));
                    UserInput.Key("ctrl+a", "BackSpace");
                    UserInput.Type(Pwd);
                    UserInput.Click(Field<Button>(form, "btnInstalIMF"));
                }
                Assert.Equal("false", Exec("IntelliConsole", "SELECT ConfigValue FROM dbo.Configuration WHERE ConfigItem = N'AutoFontSize'"));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                SqlConnection.ClearAllPools();
                Directory.Delete(scripts, true);
                try { Directory.Delete(work, true); } catch (IOException) { }
            }
        }

        const int CloneNewNet = 0x40000000;
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int setns(int fd, int nstype);     // this thread only

        // Runs a click that opens a modal dialog and answers the dialog, once it shows, from a timer tick.
        static void Answer(Action click, Action<Form> answer)
        {
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null) return;
                t.Stop();
                answer(dialog);
            };
            t.Start();
            try { click(); }
            finally { t.Stop(); t.Dispose(); }
        }

        static Control Find(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                Control found = c.Text == text ? c : Find(c, text);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void RestoresADatabaseFromItsBackup()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SetupData");  // the test run's own HOME
            Directory.CreateDirectory(dir);
            // a database of its own, dropped and restored the way the installer restores its three
            Exec("master", "IF DB_ID(N'SetupRestore') IS NULL CREATE DATABASE SetupRestore");
            Exec("SetupRestore", "IF OBJECT_ID(N'dbo.Mark') IS NULL CREATE TABLE dbo.Mark (Name nvarchar(20)); DELETE FROM dbo.Mark; INSERT INTO dbo.Mark VALUES (N'backup')");
            Exec("master", "BACKUP DATABASE SetupRestore TO DISK = @p WITH INIT", Path.Combine(dir, "SetupRestore.bak"));
            Exec("SetupRestore", "UPDATE dbo.Mark SET Name = N'changed'");

            FrmInstallSQL form = NewForm();
            Field<CheckBox>(form, "chkCustomer").Checked = true;    // the customer's data folder instead of <app>\Data
            Field<TextBox>(form, "tDir").Text = dir;
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;                     // where d:\velrebex\Data lands under Mono
            try { Assert.True((bool)Call(form, "createDatabase", "SetupRestore")); }
            finally { Environment.CurrentDirectory = cwd; }
            Assert.Equal("backup", Exec("SetupRestore", "SELECT Name FROM dbo.Mark"));
        }

        [Fact]
        public void WritesTheTerminalRowsAndTheSettingsFile()
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Velrebex", "velrebex.dll");   // Cache.GetDataDir("velrebex.dll"), where the programs read it
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            List<object[]> rows = new List<object[]>();
            using (SqlConnection conn = Open("ValnoLor"))
            using (SqlDataReader r = new SqlCommand("SELECT TerminalNumber, IPAddress, DBLoginName, DBLoginPwd FROM dbo.Terminal", conn).ExecuteReader())
                while (r.Read()) { object[] row = new object[4]; r.GetValues(row); rows.Add(row); }
            try
            {
                Call(NewForm(), "SetTerminal", "ValnoLor");
                Assert.Equal(0, Exec("ValnoLor", @"SELECT COUNT(*) FROM dbo.Terminal WHERE IPAddress <> N'.\Velrebex' OR DBLoginName <> N'sa' OR DBLoginPwd <> @p", Pwd));
                Assert.Equal(new[] { @"Server=.\Velrebex", "UID=sa", "PWD=" + Pwd }, File.ReadAllLines(file));
            }
            finally
            {
                foreach (object[] row in rows)
                    Exec("ValnoLor", "UPDATE dbo.Terminal SET IPAddress = @p1, DBLoginName = @p2, DBLoginPwd = @p3 WHERE TerminalNumber = @p", row[0], row[1], row[2], row[3]);
                if (saved != null) File.WriteAllText(file, saved); else File.Delete(file);
            }
        }

        [Fact]
        public void RunsTheScriptsSplitOnGo()
        {
            Exec("IntelliConsole", "DELETE FROM dbo.Configuration WHERE ConfigItem = N'AutoFontSize'");
            FrmInstallSQL form = NewForm();
            Call(form, "SetSql", "IntelliConsole", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sql", "IntelliConsole", "Config.sql"));
            List<string> batches = Field<Dictionary<string, List<string>>>(form, "SqlCmd")["IntelliConsole"];
            Assert.True(batches.Count > 1);
            foreach (string sql in batches)
                Call(form, "ExecSql", "IntelliConsole", sql);
            Assert.Equal("false", Exec("IntelliConsole", "SELECT ConfigValue FROM dbo.Configuration WHERE ConfigItem = N'AutoFontSize'"));
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(o, args);
        }

        static SqlConnection Open(string db)
        {
            SqlConnection conn = new SqlConnection("Data Source=127.0.0.1;Initial Catalog=" + db + ";UID=sa;PWD=" + Pwd + ";");
            conn.Open();
            return conn;
        }

        // Runs the SQL with @p, @p1, @p2 ... bound to the values; returns the first value it answers.
        static object Exec(string db, string sql, params object[] values)
        {
            using (SqlConnection conn = Open(db))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue(i == 0 ? "@p" : "@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
