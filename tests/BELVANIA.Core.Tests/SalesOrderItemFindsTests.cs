/*
 * Checks that SalesOrderItem.SaveItem, given a pool name, writes an unsent order line and its
 * option row through the connection registered under that name. The test registers a connection
 * string with the pool and saves the item. It then reads both rows back by the item's GUID through
 * a connection from the same pool entry. A finally block deletes the rows so they do not stay in
 * the shared database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Business;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // SalesOrderItem.SaveItem(server): an unsent line is written on the terminal it is given.
    [Collection("Database")]
    public class SalesOrderItemFindsTests
    {
        [Fact]
        public void SaveItemWritesAnUnsentLineAndItsOptionOnTheGivenTerminal()
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            // The name given to Pool.Add is the one later passed to SaveItem and Pool.Get. The
            // port comes from SQLSERVER_PORT and is 1433 when that variable is unset.
            Pool.Add("SAVEITEM", "Data Source=127.0.0.1," + port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            // The tick suffix gives each run its own order id, so the first assertion cannot be
            // satisfied by a line left over from an earlier run.
            SalesOrderItem item = new SalesOrderItem { SalesOrderID = "SAVEITEM" + DateTime.Now.Ticks, ProductID = 301, Quantity = 1, UnitPrice = 7m,
                SalesAmount = 7m, OrderDate = DateTime.Now, OrderTime = DateTime.Now };
            item.Options = new List<OptionItem> { new OptionItem { OptionItemID = 5, OptionItemName = "No ice" } };

            item.SaveItem("SAVEITEM");

            SqlConnection conn = Pool.Get("SAVEITEM", "SalesOrderItemFindsTests");
            try
            {
                // Both reads key on item.GUID, the value SaveItem wrote, rather than on the order
                // id.
                Assert.Equal(item.SalesOrderID, SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [SalesOrderID] FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderDetailGuid] = @Guid", new SqlParameter("@Guid", item.GUID)));
                Assert.Equal("No ice", SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [OptionName] FROM [dbo].[SalesOrderDetailOptionItem] WHERE [SalesOrderDetailGuid] = @Guid", new SqlParameter("@Guid", item.GUID)));
            }
            finally
            {
                // One batch with one shared @Guid parameter removes the option rows first and then
                // the line.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "DELETE FROM [dbo].[SalesOrderDetailOptionItem] WHERE [SalesOrderDetailGuid] = @Guid;" +
                    "DELETE FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderDetailGuid] = @Guid", new SqlParameter("@Guid", item.GUID));
                // The connection from Pool.Get goes back through Pool.Close whether or not the
                // assertions passed.
                Pool.Close(conn);
            }
        }
    }
}
