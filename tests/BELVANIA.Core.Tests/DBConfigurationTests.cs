using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Data;
using BELVANIA.DB;
using Xunit;

namespace BELVANIA.Core.Tests
{
    // The database configuration dialog (015) as the console starts it: DBConfigurator.Do opens the configuration
    // form, which submits the preset of Documents\Velrebex\Velrebex.dll at once; a valid entry writes the
    // connection setting into <app>.exe.config. Needs a display (DISPLAY) and the SQL Server stand-in.
    [Collection("Database")]
    public class DBConfigurationTests
    {
        private static readonly string Port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void UnreachableDatabaseFailsTheCheckAndAValidEntryWritesTheConnectionSetting()
        {
            // the preset the dialog reads (the data folder's settings file; MONO_IOMAP=all matches its case)
            string preset = Cache.GetDataDir("velrebex.dll");
            string[] saved = File.Exists(preset) ? File.ReadAllLines(preset) : null;
            File.WriteAllLines(preset, new[] { "Server=127.0.0.1,1", "UID=sa", "PWD=Velrebex2026" });
            // an absolute application name keeps the written .config in a folder of the test's own
            string dir = Path.Combine(Path.GetTempPath(), "dbconfig" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dir);
            string valid = "Data Source=127.0.0.1," + Port + ";Database=IntelliConsole;Uid=sa;Pwd=Velrebex2026";
            string error = null;
            bool submitted = false;
            DateTime deadline = DateTime.Now.AddSeconds(60);

            Timer driver = new Timer { Interval = 200 };
            driver.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // dismiss the dialog's message boxes; give up on everything after the deadline
                    if (!(form is DBConfiguration) && form.GetType().Name.IndexOf("MessageBox", StringComparison.OrdinalIgnoreCase) >= 0 || DateTime.Now > deadline)
                    {
                        form.BeginInvoke((MethodInvoker)form.Close);
                        return;
                    }
                }
                if (submitted)
                    return;
                foreach (Form form in Application.OpenForms)
                {
                    DBConfiguration dialog = form as DBConfiguration;
                    if (dialog == null || !dialog.Visible || Find<Label>(dialog, "lblErrMsg").Text.Length == 0)
                        continue;
                    error = Find<Label>(dialog, "lblErrMsg").Text;
                    Find<TextBox>(dialog, "txtServerName").Text = "127.0.0.1," + Port;
                    Find<TextBox>(dialog, "txtDatabaseName").Text = "IntelliConsole";
                    Find<TextBox>(dialog, "txtLoginName").Text = "sa";
                    Find<TextBox>(dialog, "txtLoginPwd").Text = "Velrebex2026";
                    submitted = true;
                    // clicked after this tick returns, so the timer goes on ticking in the dialog's message box
                    dialog.BeginInvoke((MethodInvoker)Find<Button>(dialog, "btnOK").PerformClick);
                    return;
                }
            };
            driver.Start();
            bool done;
            try
            {
                done = new DBConfigurator(Path.Combine(dir, "IntelliConsole")).Do();
            }
            finally
            {
                driver.Stop();
                if (saved != null)
                    File.WriteAllLines(preset, saved);
            }

            Assert.Equal("Unable to connect to database", error);
            Assert.True(done);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(dir, "IntelliConsole.exe.config") };
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            ConnectionStringSettings setting = config.ConnectionStrings.ConnectionStrings[DatabaseHelper.ConnectionStringConfigName];
            Assert.NotNull(setting);
            Assert.Equal(DatabaseHelper.jiami(valid), setting.ConnectionString);
        }

        [Fact]
        public void ReleaseVersionIsTheHighestVersionOfTheUpgradeScriptList()
        {
            Assert.Equal(2, DBConfigurator.ReleaseDBVersion);
        }
    }
}
