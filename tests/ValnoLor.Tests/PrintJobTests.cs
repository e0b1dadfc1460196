using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;
using Xunit;
using static ValnoLor.Tests.PosStart;

namespace ValnoLor.Tests
{
    // Printing in the POS: the seed's printers Kitchen and Receipt name the CUPS queue PDF (014_BELVANIA/cups-pdf.sh),
    // whose PDFs land in cups-pdf's Out folder (~<user>/PDF) and are read back with pdftotext.
    [Collection("POS")]
    public class PrintJobTests
    {
        // An order of two of the seed's "Fish and Chips" on table 4, as the ordering screen sends it.
        static SalesOrder Order()
        {
            int productId = Convert.ToInt32(Scalar("ValnoLor", "SELECT ProductID FROM dbo.Product WHERE ProductNumber = N'101'"));
            Table table = App.Tables.First(t => t.Name == "4");
            SalesOrder order = new SalesOrder { Id = DateTime.Now.ToString("yyyyMMddHHmmssfff"), TableID = table.Id, RelatedTable = table,
                TerminalNumber = App.LocalTerminal.TerminalNumber };
            order.Items.Add(new SalesOrderItem { ProductID = productId, ProductName = "Fish and Chips", Quantity = 2, UnitPrice = 6m,
                SalesAmount = 12m, OrderTime = DateTime.Now, OrderDate = DateTime.Now });
            return order;
        }

        // an order sent to the kitchen is spooled for the product's printer, and the POS's status
        // thread (Program.CheckStatus → do_print → PrintByBatch) prints it.
        [Fact]
        public void SentOrderPrintsItsKitchenTicket()
        {
            SalesOrder order = Order();
            DateTime start = DateTime.Now;
            AnswerOK(() => Assert.True(new BELVANIA.POS.Commom().SaveAndPrintToKitchen(order, string.Empty, string.Empty, string.Empty, true, true)));
            Assert.Equal(1, Convert.ToInt32(Scalar("ValnoLor", "SELECT COUNT(*) FROM dbo.PrintReceipts WHERE SalesOrderID = @p0 AND Status = 0", order.Id)));

            Call(typeof(Program), null, "do_print");    // the first round builds the program's print engine
            Call(typeof(Program), null, "do_print");

            string ticket = Touch.Pdf(start, order.ShortID);
            Assert.True(ticket != null, "no kitchen ticket for " + order.ShortID);
            Assert.Contains("2[Each]Fish and Chips", ticket);
        }

        // the print-job screen (floor plan 打印状态): it lists the waiting job and its Delete button clears it.
        [Fact]
        public void PrintJobScreenListsTheSpoolAndDeletesAJob()
        {
            BELVANIA.ValnoLor.frmValnoLor form = FloorPlan();
            SalesOrder order = Order();
            App.PrintEnginee.PrintToKitchen(order, App.POS.PrinterMappings.First(m => m.LogicPrinter.Name == "Kitchen"), "1");
            int id = Convert.ToInt32(Scalar("ValnoLor", "SELECT PrintReceiptID FROM dbo.PrintReceipts WHERE SalesOrderID = @p0", order.Id));

            string listed = null;
            Touch.Answering(() => UserInput.Click(Field<Label>(form, "lblPrinterStatus")), f =>
            {
                if (!(f is FrmPrintJob)) { Touch.OK(f); return; }
                DataGridView grid = (DataGridView)f.Controls.Find("dataGridViewPrintJob", true)[0];
                DataGridViewRow row = null;
                for (int i = 0; i < 60 && row == null; i++)
                {
                    row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells[0].Value) == id);
                    if (row == null) Pump(300);
                }
                Assert.NotNull(row);
                listed = string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)));
                // the job selected by a touch on its row and deleted; then the screen closed
                Touch.Cell(grid, row.Index, 0);
                UserInput.Click(f.Controls.Find("Delete", true)[0]);
                UserInput.Click(f.Controls.Find("btnClose", true)[0]);
            });

            Assert.Contains("Fish and Chips", listed);
            Assert.Equal(4, Convert.ToInt32(Scalar("ValnoLor", "SELECT Status FROM dbo.PrintReceipts WHERE PrintReceiptID = @p0", id)));
        }
    }
}
