/*
 * Checks AccountDAL.GetBalance against SalesOrder rows. Two orders with 2 and 3 guests go on one
 * fresh table id, and the balance sums GuestCount for that TableID within today's date window. A
 * column that does not exist must throw rather than give 0. Each test instance writes the server
 * settings file and empties DatabaseHelper.connString so the connection string is built again, and
 * Dispose empties it afterwards.
 */
using System;
using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace BELVANIA.Data.Tests
{
    [Collection("Database")]
    public class AccountFindsTests : IDisposable
    {
        public AccountFindsTests()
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
        public void ABalanceOverAnIntColumnIsItsSumAndAFailedQueryIsNoZero()
        {
            // Ticks mod 1,000,000 plus 5,000,000 gives an id from 5,000,000 to 5,999,999; ticks
            // ending in 123456 give 5123456. This keeps the sum down to this run's two orders.
            int tableId = (int)(DateTime.Now.Ticks % 1000000) + 5000000;
            foreach (int guests in new[] { 2, 3 })
                Assert.True(new SalesOrderDAO { SalesOrderID = "T" + DateTime.Now.Ticks, TableID = tableId, GuestCount = guests, StoreID = 1,
                    OrderStartDateTime = DateTime.Now, OrderEndDateTime = DateTime.Now, ReciptDateTime = DateTime.Now, CheckoutStaus = "0" }.Insert(null));
            var type = new MappingEntityTypeInfo { TableName = "SalesOrder", ColumnName = "GuestCount", GroupColumnName = "TableID", DatetimeColumn = "OrderStartDateTime" };
            var mapping = new AccountMappingInfo { MappingEntityID = tableId };
            // The two orders on tableId hold 2 and 3 guests, so the sum is 5 for a window running
            // from today to tomorrow.
            Assert.Equal(5m, new AccountDAL().GetBalance(mapping, type, DateTime.Today, DateTime.Today.AddDays(1)));
            type.ColumnName = "NoSuchColumn";
            // The same mapping with ColumnName changed has to raise an exception.
            Assert.ThrowsAny<Exception>(() => new AccountDAL().GetBalance(mapping, type, DateTime.Today, DateTime.Today.AddDays(1)));
        }
    }
}
