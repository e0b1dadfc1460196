using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Data;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class StartConfigTests
    {
        // Program.Main with the settings file naming an unreachable server: the connection check fails and the
        // configuration dialog opens with the file's entries and the failure; a reachable server typed in and OK
        // (and its message) answered write the settings file, and the start goes on to the local terminal.
        [Fact]
        public void AnUnreachableDatabaseOpensTheDialogAndAValidEntryIsWritten()
        {
            string file = Cache.GetDataDir("velrebex.dll");
            File.WriteAllLines(file, new[] { "Server=127.0.0.1,1", "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.connString = string.Empty;
            Assert.False(DatabaseHelper.IsConnect(new SqlConnection(DatabaseHelper.GetDatabaseConnectionString())));

            string shown = null;
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is BELVANIA.DB.DBConfiguration && f.Visible && shown == null)
                    {
                        shown = Field<TextBox>(f, "txtServerName").Text + " " + Field<Label>(f, "lblErrMsg").Text;
                        Field<TextBox>(f, "txtServerName").Text = "127.0.0.1";
                        f.BeginInvoke((MethodInvoker)Field<Button>(f, "btnOK").PerformClick);
                    }
                    else if (f.Modal && f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.OK;
                }
            };
            t.Start();
            using (BELVANIA.DB.DBConfiguration frm = new BELVANIA.DB.DBConfiguration())
            {
                try { Assert.Equal(DialogResult.OK, frm.ShowDialog()); }
                finally { t.Stop(); t.Dispose(); }
            }

            Assert.Equal("127.0.0.1,1 Unable to connect to database", shown);
            Assert.Equal(new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" }, File.ReadAllLines(file));
            App.loadTerminals();
            Assert.NotNull(App.LocalTerminal);
        }
    }
}
