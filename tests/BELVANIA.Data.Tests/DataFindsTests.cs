/*
 * Checks that two unsettled take-out rows added under one order id show up under that id in
 * TakeOutDataAccess.GetRemotingNonCheckOut. The constructor writes the server settings file and
 * empties the cached connection string, and Dispose empties it again.
 */
using System;
using System.IO;
using BELVANIA;
using BELVANIA.Data;
using Xunit;

namespace BELVANIA.Data.Tests
{
    [Collection("Database")]
    public class DataFindsTests : IDisposable
    {
        public DataFindsTests()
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
        public void UnsettledTakeOutsOfOneOrderAreReadAsOne()
        {
            string id = "T" + DateTime.Now.Ticks;
            var dal = new TakeOutDataAccess { ConnectString = null };
            // Two rows share one SalesOrderID, so the result has to find the order even though it
            // has more than one row.
            for (int i = 0; i < 2; i++)
                Assert.True(dal.AddNew(new BELVANIA.Model.TakeOutModel { SalesOrderID = id, TerminalNumber = "1", OrderTime = DateTime.Now,
                    PickupTime = DateTime.Now, DeliveryStartTime = DateTime.Now, DeliveryEndTime = DateTime.Now, OrderType = 1, Note = "" }));
            // Only key presence is checked, not what the dictionary holds for that key.
            Assert.True(dal.GetRemotingNonCheckOut(null).ContainsKey(id));
        }
    }
}
