using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // The floor plan (J18) as Program.Main opens it after the administrator's login.
    [Collection("POS")]
    public class FloorPlanTests
    {
        [Fact]
        public void ShowsTheSeededTablesAndStaysOpen()
        {
            BELVANIA.ValnoLor.frmValnoLor form = FloorPlan();
            Pump(1000);
            Assert.True(form.Visible);
            string[] tables = form.pnlFloorPlan.Controls.OfType<BELVANIA.ValnoLor.IntelliButton>()
                .Select(b => b.Tag as Table).Where(t => t != null).Select(t => t.Name).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "1", "2", "3", "4" }, tables);
        }

        // §9: an entry of the management panel runs through the panel's dispatch (DoFunc, as its button does)
        // (kaitaiauto toggles the setting KaiTaiAutoEnabled for this terminal and the console; twice, back).
        [Fact]
        public void TheManagementPanelRunsAnEntry()
        {
            using (var panel = new BELVANIA.ValnoLor.ManagePanel(FloorPlan()))
            {
                panel.Show();
                Pump(500);
                bool before = AppConfiguration.GetValue("KaiTaiAutoEnabled", false);
                Call(typeof(BELVANIA.ValnoLor.ManagePanel), panel, "DoFunc", "kaitaiauto");
                Assert.NotEqual(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
                Call(typeof(BELVANIA.ValnoLor.ManagePanel), panel, "DoFunc", "kaitaiauto");
                Assert.Equal(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
            }
        }
        // J37: the terminal status screen tries each other terminal's database: one that answers shows
        // as connected, one that does not (nothing listens on 127.0.0.2) as disconnected.
        [Fact]
        public void TerminalStatusShowsWhichTerminalsAnswer()
        {
            BELVANIA.ValnoLor.frmValnoLor form = FloorPlan();
            var down = new Terminal { TerminalNumber = "T9", ConnectionString = "Data Source=127.0.0.2;UID=sa;PWD=Velrebex2026;Connect Timeout=3" };
            List<Terminal> saved = App.RemoteTerminals;
            App.RemoteTerminals = new List<Terminal> { App.ConsoleTerminal, down };
            var shown = new List<string>();
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is BELVANIA.Forms.frmRemoteTerminalStatus && f.Visible)
                    {
                        foreach (DataGridViewRow row in Field<DataGridView>(f, "dgv").Rows) shown.Add(row.Cells[0].Value + " " + row.Cells[4].Value);
                        f.Close();
                        break;
                    }
            };
            t.Start();
            try { form.TerminalStatus(); }
            finally { t.Stop(); t.Dispose(); App.RemoteTerminals = saved; }
            Assert.Equal(new[] { App.ConsoleTerminal.TerminalNumber + " Connected", "T9 Disconnected" }, shown);
        }
    }
}
