/*
 * Sends a refund ticket through the print spool and reads its row back from the database. The test
 * registers a named connection in the pool, prints the order as a refund to a mapped printer, and
 * then queries PrintReceipts by order id. It checks the receipt type and that the serialized order
 * text deserializes back to the same id and amounts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.PrintEnginee;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // The print spool: a ticket is written with procedure AddPrintReceipt into PrintReceipts (on the SQL
    // Server stand-in that the test run starts with the project's scripts) and read back as the print
    // engine reads it, the order travelling as serialized text.
    [Collection("Database")]
    public class PrintSpoolTests
    {
        /// <summary>
        /// The Database collection keeps xUnit from running this test in parallel with other
        /// classes that share the same database.
        /// </summary>
        [Fact]
        public void RefundTicketGoesThroughTheSpoolWithItsOrder()
        {
            // The port comes from SQLSERVER_PORT when the test run sets it, and otherwise defaults
            // to 1433.
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            Pool.Add("SPOOL", "Data Source=127.0.0.1," + port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            // Making "SPOOL" the default terminal makes Pool.Get() below, and presumably the print
            // path, use the connection registered just above.
            Pool.DefaultTerminalNumber = "SPOOL";
            // Clears any promotion cached for product 301, so the item keeps its given amounts.
            Cache.Set("Promotion.301", null);
            // The id carries the current ticks, so it is unique per run. The query below therefore
            // finds only this order's row even when earlier runs left rows behind.
            SalesOrder order = new SalesOrder { Id = "SPOOL" + DateTime.Now.Ticks, TableID = 5, TerminalNumber = "SPOOL" };
            Product product = new Product { Id = 301, FlagOpenItem = true };
            product.SetPrice(7m);
            SalesOrderItem item = new SalesOrderItem { ProductID = 301, RelatedProduct = product, Quantity = 2, UnitPrice = 7m, SalesAmount = 14m };
            order.Items.Add(item);
            PrinterMapping printer = new PrinterMapping(new Printer { Id = 3, Name = "Kitchen" }) { PhysicalPrinter = "PDF" };

            new BELVANIA.PrintEnginee.Print().PrintByRefund(order, printer);

            SqlConnection conn = Pool.Get();
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                    "SELECT [ReceiptType], [OrderContext] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @SalesOrderID",
                    new SqlParameter("@SalesOrderID", order.Id)))
                {
                    Assert.True(reader.Read());
                    // The ReceiptType column holds the enum's integer value.
                    Assert.Equal((int)ReceiptType.Refund, reader.GetInt32(0));
                    // OrderContext holds the order as serialized text, and it is turned back into
                    // a SalesOrder here.
                    SalesOrder spooled = Cache.Desrialize<SalesOrder>(reader.GetString(1));
                    Assert.Equal(order.Id, spooled.Id);
                    Assert.Equal(14m, spooled.Items[0].SalesAmount);
                }
            }
            finally
            {
                // The connection goes back to the pool even when an assert fails.
                Pool.Close(conn);
            }
        }
    }
}
