using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.PrintEnginee;
using Xunit;

namespace Procedures.Tests
{
    // The print spool: the engine queues a ticket with AddPrintReceipt, counts the jobs with GetPrintReceiptCount
    // and takes the waiting ones with GetPrintReceipts, as its print loop does.
    [Collection("Database")]
    public class PrintingTests
    {
        public PrintingTests() { Db.Init(); }

        [Fact]
        public void QueuedTicketIsCountedAndHandedToItsPrinterOnce()
        {
            BELVANIA.PrintEnginee.Print engine = new BELVANIA.PrintEnginee.Print();
            int waitingBefore = engine.GetPrintJobCount()[1];
            SalesOrder order = new SalesOrder { Id = Db.NewId("P"), TableID = 5, TerminalNumber = "1" };
            PrinterMapping printer = new PrinterMapping(new Printer { Id = 3, Name = "Kitchen" }) { PhysicalPrinter = "PDF", ReservePrinter = "PDF2" };

            engine.PrintByRefund(order, printer);
            engine.PrintByRefund(order, printer);

            Assert.Equal(waitingBefore + 1, engine.GetPrintJobCount()[1]);
            SqlServer db = new SqlServer { Connection = BELVANIA.ConnectionPool.ConnectionPool.Get() };
            db.CmdText = "[dbo].[GetPrintReceipts]";
            DataRow job = Assert.Single(db.GetTable().Select("SalesOrderID='" + order.Id + "'"));
            Assert.Equal("PDF", job["Printer"]);
            Assert.Equal((int)ReceiptType.Refund, Convert.ToInt32(job["ReceiptType"]));

            // once switched to the reserve printer, the job goes there
            Db.Exec("UPDATE [dbo].[PrintReceipts] SET [FlagUseReserve] = 1 WHERE [SalesOrderID] = @id", new SqlParameter("@id", order.Id));
            db = new SqlServer { Connection = BELVANIA.ConnectionPool.ConnectionPool.Get() };
            db.CmdText = "[dbo].[GetPrintReceipts]";
            Assert.Equal("PDF2", Assert.Single(db.GetTable().Select("SalesOrderID='" + order.Id + "'"))["Printer"]);
        }
    }
}
