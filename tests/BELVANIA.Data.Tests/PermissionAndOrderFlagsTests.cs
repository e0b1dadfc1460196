/*
 * Two tests against the database. The first writes a Permission row with raw SQL through a pooled
 * connection, then reads it through PermissionDAL.Get and finds it in GetAll. The second inserts a
 * SalesOrder with only FlagReceiptReprinted set, reads it back, swaps the two flags and updates
 * it. Reading it again shows whether each flag keeps its own value. The constructor writes the
 * server settings file and empties the cached connection string, and Dispose empties it again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace BELVANIA.Data.Tests
{
    /// <summary>A permission is read by its id; an order's two reprint flags come back as they were written.</summary>
    [Collection("Database")]
    public class PermissionAndOrderFlagsTests : IDisposable
    {
        public PermissionAndOrderFlagsTests()
        {
            File.WriteAllLines(Cache.GetDataDir("velrebex.dll"), new[] { "Server=127.0.0.1", "UID=sa", "PWD=Velrebex2026" });
            DatabaseHelper.connString = string.Empty;
            DatabaseHelper.DataBaseName = "ValnoLor";
        }

        public void Dispose()
        {
            DatabaseHelper.connString = string.Empty;
        }

        [Fact]
        public void APermissionIsFoundByItsId()
        {
            // The tick suffix makes an id that no other row holds, so Get and GetAll can only
            // match this insert.
            string id = "P" + DateTime.Now.Ticks;
            var conn = ConnectionPool.ConnectionPool.Get();
            // The row goes in by direct SQL, so only PermissionDAL's read path is under test.
            SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "INSERT INTO [Permission] ([PermissionID],[Description],[Location],[Password],[FlagBeDeleted]) VALUES (@id,N'Refund',N'POS',N'9876',0)",
                new SqlParameter("@id", id));
            ConnectionPool.ConnectionPool.Close(conn);

            PermissionInfo permission = new PermissionDAL().Get(id);
            Assert.NotNull(permission);
            Assert.Equal("9876", permission.Password);
            // GetAll has to list the new row too, matched on its Id.
            Assert.Contains(new PermissionDAL().GetAll(), p => p.Id == id);
        }

        [Fact]
        public void AReceiptReprintIsKeptApartFromAKitchenReprint()
        {
            string id = "R" + DateTime.Now.Ticks;
            var order = new SalesOrderDAO { SalesOrderID = id, TableID = 1, GuestCount = 1, StoreID = 1, CostCentreID = 3,
                OrderStartDateTime = DateTime.Now, OrderEndDateTime = DateTime.Now, ReciptDateTime = DateTime.Now, CheckoutStaus = "0",
                FlagReceiptReprinted = true };
            Assert.True(order.Insert(null));
            try
            {
                // GetSalesOrderDAO takes a WHERE fragment, and the id is quoted into it inline.
                SalesOrderDAO read = new SalesOrderDAO().GetSalesOrderDAO("[SalesOrderID]='" + id + "'");
                Assert.True(read.FlagReceiptReprinted);
                Assert.False(read.FlagReprinted);

                // The two flags are swapped, so an Update that wrote one column's value into the
                // other would fail the next asserts.
                read.FlagReceiptReprinted = false;
                read.FlagReprinted = true;
                Assert.True(read.Update());
                // A new read from the database, not the updated object, is what the asserts check.
                read = new SalesOrderDAO().GetSalesOrderDAO("[SalesOrderID]='" + id + "'");
                Assert.False(read.FlagReceiptReprinted);
                Assert.True(read.FlagReprinted);
            }
            finally
            {
                // the order is table 1's open order while it stands, which the site's tests read
                var conn = ConnectionPool.ConnectionPool.Get();
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "DELETE FROM [SalesOrder] WHERE [SalesOrderID]=@id", new SqlParameter("@id", id));
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
    }
}
