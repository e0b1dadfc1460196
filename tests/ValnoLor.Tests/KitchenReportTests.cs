using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;
using Microsoft.Reporting.WinForms;
using Xunit;
using static ValnoLor.Tests.PosStart;
using static ValnoLor.Tests.CustomerJobsTests;

namespace ValnoLor.Tests
{
    [Collection("POS")]
    public class KitchenReportTests
    {
        // J60: panel 报表 → "Sales by Day" → its dates set on the parameter panel and 显示 pressed: the
        // report definition's SQL runs with them and the viewer holds the day's settled sales.
        [Fact]
        public void RunsAReportWithParameters()
        {
            Scalar("IntelliConsole", "IF NOT EXISTS (SELECT * FROM dbo.SalesOrder WHERE SalesOrderID = 'RPT-2001') INSERT INTO dbo.SalesOrder (SalesOrderID, OrderStartDateTime, FlagOrderSettled, FlagBeDeleted, GuestCount, TotalTaxes, TotalReceivedAmount) VALUES ('RPT-2001', '2001-01-01 12:00', 1, 0, 2, 0, 88)");
            DataTable shown = null;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!dir.EndsWith("/"))    // frmReport reads BaseDirectory + "Report\\": under Mono xunit's test domain has no '/' at its end
            {
                System.IO.Directory.CreateDirectory(dir + "Report");
                foreach (string rdlc in System.IO.Directory.GetFiles(System.IO.Path.Combine(dir, "Report")))
                    System.IO.File.Copy(rdlc, dir + "Report/" + System.IO.Path.GetFileName(rdlc), true);
            }
            Steps(() => Manage("reports"),
                ("ReportPanel", f =>
                {
                    var item = Field<Panel>(f, "pnlReportItems1").Controls.OfType<BELVANIA.Forms.ucReportItem>().First(c => Field<BELVANIA.Business.ReportItem>(c, "_report").ReportFileName == "SalesByDay.rdlc");
                    Call(item.GetType(), item, "llblReport_Click", item, EventArgs.Empty);
                }),
                ("frmReport", f =>
                {
                    var panel = Field<BELVANIA.Forms.ucReportParameterPanel>(f, "parameterPanel");
                    var dates = panel.Controls.OfType<BELVANIA.Forms.ucParameterItem>().Select(p => Field<DateTimePicker>(p, "inputControl")).ToArray();
                    dates[0].Value = new DateTime(2001, 1, 1);
                    dates[1].Value = new DateTime(2001, 1, 2);
                    Press(panel, "btnViewReport");
                    shown = (DataTable)Field<ReportViewer>(f, "reportViewer").LocalReport.DataSources.Single(d => d.Name == "SalesByDay").Value;
                    f.DialogResult = DialogResult.Cancel;
                }),
                ("ReportPanel", f => Press(f, "btnClose")));
            Assert.Equal(1, shown.Rows.Count);
            Assert.Equal("2001-01-01", shown.Rows[0]["Day"]);
            Assert.Equal(88m, shown.Rows[0]["Amount"]);
        }

        // J59: the kitchen tracking board (mode 101) lists an item sent to the kitchen; a click in the
        // cell of its next stage moves it there.
        [Fact]
        public void KitchenBoardShowsAndMovesAnItem()
        {
            int table = 700 + DateTime.Now.Millisecond;
            int id = (int)Scalar("IntelliConsole", "INSERT INTO dbo.ProductTracking (SalesOrderID, TableID, ProductID, Status, SortOrder, SendTime, SendUserID, FlagBeDeleted) VALUES (@p1, @p0, 1, 1, 0, GETDATE(), 1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", table, DateTime.Now.ToString("yyyyMMdd") + "0000001");
            FloorPlan();
            FrmKitchenTracking board = new FrmKitchenTracking { TableID = table };
            board.Show();
            Pump(1000);
            DataGridView list = Field<DataGridView>(board, "dgv_list");
            DataGridViewRow row = Assert.Single(list.Rows.Cast<DataGridViewRow>());
            Assert.Equal(id.ToString(), row.Cells[0].Value.ToString());
            list.CurrentCell = row.Cells[6];
            Call(typeof(FrmKitchenTracking), board, "dgv_list_CellClick", list, new DataGridViewCellEventArgs(6, 0));
            Press(board, "btnClose");
            Assert.Equal(2, Scalar("IntelliConsole", "SELECT Status FROM dbo.ProductTracking WHERE ProductTrackingID = @p0", id));
        }
    }
}
