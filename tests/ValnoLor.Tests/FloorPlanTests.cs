using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.Touch;

namespace ValnoLor.Tests
{
    // The floor plan as Program.Main opens it after the administrator's login.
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

        // an entry of the management panel runs from its key (kaitaiauto toggles the setting KaiTaiAutoEnabled
        // for this terminal and the console; twice, back).
        [Fact]
        public void TheManagementPanelRunsAnEntry()
        {
            bool before = AppConfiguration.GetValue("KaiTaiAutoEnabled", false);
            Panel("System", "KaiTaiAuto", OK);
            Assert.NotEqual(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
            Panel("System", "KaiTaiAuto", OK);
            Assert.Equal(before, AppConfiguration.GetValue("KaiTaiAutoEnabled", false));
        }

        // a free table selected and opened with its guest count (Open Table, the party-size pad); the order
        // then taken there keeps the count. The floor plan's status line then gives the day's settled, open
        // and total amounts in cents, as the orders show their totals (Fish and Chips 12.95 has 0.6475 GST).
        [Fact]
        public void OpensATableWithItsGuests()
        {
            Clear("3");
            BELVANIA.ValnoLor.frmValnoLor floor = Select("3");
            Answering(() => Press(floor, "btnKT"), f => { Caption(f, "3"); Press(f, "btnOK"); });
            try
            {
                string id = null;
                OrderingTests.OnTable("3", screen =>
                {
                    OrderingTests.Touch(screen, "Mains");
                    OrderingTests.Touch(screen, "Fish and Chips");
                    id = Field<SalesOrder>(screen, "_CurrentSalesOrder").Id;
                    OrderingTests.Press(screen, "btnSendOrder");
                });
                Assert.Equal(3, Convert.ToInt32(Scalar("ValnoLor", "SELECT NumberOfPeople FROM dbo.SalesOrder WHERE SalesOrderID = @p0", id)));
                AppConfiguration.SetValue("FlagShowTodaySalesInfo", true);
                App.MultipleEngine.UDP.IsRefresh = true;
                Pump(1500);    // the status refresh shows the day's figures
                string[] figures = Regex.Matches(Field<Label>(floor, "lblTableInfo").Text, @":(\S+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                Assert.Equal(7, figures.Length);
                Assert.All(figures, n => Assert.Matches(@"^\d+(\.\d\d?)?$", n));
            }
            finally
            {
                AppConfiguration.SetValue("FlagShowTodaySalesInfo", false);
                Scalar("ValnoLor", "DELETE FROM dbo.Mobile_Orders WHERE TableID = @p0", ((Table)Table(floor, "3").Tag).Id);    // the next order of the table asks again
            }
        }

        // the terminal status screen tries each other terminal's database: one that answers shows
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
