using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using Microsoft.Reporting.WinForms;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.Touch;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class KitchenReportTests
    {
        // panel 报表 → "Sales by Day": its default dates (the business day) run at once, and the viewer, a
        // usable part of the window, holds the day's settled sales, the check paid here among them.
        [Fact]
        public void ReportsTheDaysSales()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!dir.EndsWith("/"))    // frmReport reads BaseDirectory + "Report\\": under Mono xunit's test domain has no '/' at its end
            {
                System.IO.Directory.CreateDirectory(dir + "Report");
                foreach (string rdlc in System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "Report")))
                    System.IO.File.Copy(rdlc, dir + "Report/" + System.IO.Path.GetFileName(rdlc), true);
            }
            DayOpen();
            string id = Send("4");
            PayAtTable("4");
            decimal paid = Convert.ToDecimal(Scalar("IntelliConsole", "SELECT TotalReceivedAmount FROM dbo.SalesOrder WHERE SalesOrderID = @p0", id));
            if (DateTime.Now.Hour < 6)    // before 6 am the report's default is the business day that began yesterday
                Scalar("IntelliConsole", "UPDATE dbo.SalesOrder SET OrderStartDateTime = DATEADD(day, -1, OrderStartDateTime) WHERE SalesOrderID = @p0", id);
            DataTable shown = null;
            int viewer = 0;
            Panel("Cash", "Reports", f =>
            {
                if (f is BELVANIA.Forms.ReportPanel)
                {
                    var item = OrderingTests.All(f).OfType<BELVANIA.Forms.ucReportItem>().First(c => Field<BELVANIA.Business.ReportItem>(c, "_report").ReportFileName == "SalesByDay.rdlc");
                    Press(item, "llblReportItemName");
                    Press(f, "btnClose");
                }
                else if (f is BELVANIA.Forms.frmReport)
                {
                    ReportViewer report = Field<ReportViewer>(f, "reportViewer");
                    Later(() => report.LocalReport.DataSources.Any(d => d.Name == "SalesByDay"), () =>    // once the form's Load has run the report
                    {
                        shown = (DataTable)report.LocalReport.DataSources.FirstOrDefault(d => d.Name == "SalesByDay")?.Value;
                        viewer = report.Height;
                        f.Close();    // the window manager's close box
                    });
                }
                else OK(f);
            });
            Assert.True(shown != null, "the report holds no SalesByDay data");
            Assert.True(viewer >= 300, "the report viewer is " + viewer + " px high");
            object day = Scalar("IntelliConsole", "SELECT CONVERT(nvarchar(10), OrderStartDateTime, 120) FROM dbo.SalesOrder WHERE SalesOrderID = @p0", id);
            DataRow row = shown.Rows.Cast<DataRow>().Single(r => r["Day"].Equals(day));
            Assert.True(Convert.ToDecimal(row["Amount"]) >= paid);
        }

        // the kitchen tracking board (mode 101) lists an item sent to the kitchen; a touch in the cell of
        // its next stage moves it there.
        [Fact]
        public void KitchenBoardShowsAndMovesAnItem()
        {
            int table = 700 + DateTime.Now.Millisecond;
            int id = (int)Scalar("IntelliConsole", "INSERT INTO dbo.ProductTracking (SalesOrderID, TableID, ProductID, Status, SortOrder, SendTime, SendUserID, FlagBeDeleted) VALUES (@p1, @p0, 1, 1, 0, GETDATE(), 1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", table, DateTime.Now.ToString("yyyyMMdd") + "0000001");
            FloorPlan();
            Answering(() => { using (var board = new FrmKitchenTracking { TableID = table }) board.ShowDialog(); }, f =>
                Later(() => Field<Timer>(f, "timer").Enabled, () =>    // once the board's Load has started its timer and taken touches
                {
                    try
                    {
                        DataGridView list = Field<DataGridView>(f, "dgv_list");
                        DataGridViewRow row = Assert.Single(list.Rows.Cast<DataGridViewRow>());
                        Assert.Equal(id.ToString(), row.Cells[0].Value.ToString());
                        Cell(list, 0, 6);
                    }
                    finally { Press(f, "btnClose"); }    // the board's timer stops with its close key
                }));
            Assert.Equal(2, Scalar("IntelliConsole", "SELECT Status FROM dbo.ProductTracking WHERE ProductTrackingID = @p0", id));
        }

        // the kitchen tracking floor plan keeps each plan's tables under the plan's index, which the tabs of the
        // other plans read to blink for a late table
        [Fact]
        public void KitchenFloorPlanKeepsEachPlansTables()
        {
            var plans = new System.Collections.Generic.Dictionary<string, string[]>(App.FloorPlans);
            var tables = BELVANIA.KitchenTracking.frmValnoLor.TableList;
            var saved = new System.Collections.Generic.Dictionary<int, BELVANIA.Business.Table>(tables);
            try
            {
                App.FloorPlans.Clear();
                App.FloorPlans.Add("Main", new[] { "Name = DinningR4; Location = 120,100; Size = 100,100; Angle = 0; ID = 1" });
                App.FloorPlans.Add("Patio", new[] { "Name = DinningR4; Location = 120,100; Size = 100,100; Angle = 0; ID = 2" });
                tables.Clear();
                tables.Add(1, new BELVANIA.Business.Table { Id = 1 });
                tables.Add(2, new BELVANIA.Business.Table { Id = 2 });
                object form = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(BELVANIA.KitchenTracking.frmValnoLor));
                Call(form.GetType(), form, "GetDinningCount", App.FloorPlans.Keys.ToList());
                var used = BELVANIA.KitchenTracking.frmValnoLor.FloorplanUsedTable;
                Assert.Equal(new[] { 1 }, used[0]);
                Assert.Equal(new[] { 2 }, used[1]);
            }
            finally
            {
                App.FloorPlans.Clear();
                foreach (var p in plans) App.FloorPlans.Add(p.Key, p.Value);
                tables.Clear();
                foreach (var t in saved) tables.Add(t.Key, t.Value);
            }
        }
    }
}
