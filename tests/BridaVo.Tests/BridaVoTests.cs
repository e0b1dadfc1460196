using System;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace BridaVo.Tests
{
    // BridaVo.exe running against the SQL Server stand-in (with the project's scripts) and the cloud stand-in.
    [Collection("Database")]
    public class BridaVoTests : IClassFixture<BridaVoFixture>
    {
        private readonly BridaVoFixture f;

        public BridaVoTests(BridaVoFixture fixture)
        {
            f = fixture;
        }

        // B3: a basket sent from a phone through the Mobile_* procedures, as the site sends it, becomes lines of the
        // table's POS order, leaves the mobile basket, and BridaVo's print service prints its kitchen ticket on the kitchen printer.
        [Fact]
        public void MobileOrderBecomesPosOrder()
        {
            Guid fish = Guid.NewGuid(), coffee = Guid.NewGuid();
            f.Exec("ValnoLor", "[dbo].[Mobile_AddProduct]", new SqlParameter("@TableID", 4), new SqlParameter("@UserID", 1),
                new SqlParameter("@ItemID", fish), new SqlParameter("@ProductID", 1), new SqlParameter("@Quantity", 2.0));
            f.Exec("ValnoLor", "[dbo].[Mobile_AddProduct]", new SqlParameter("@TableID", 4), new SqlParameter("@UserID", 1),
                new SqlParameter("@ItemID", coffee), new SqlParameter("@ProductID", 3), new SqlParameter("@Quantity", 1.0));
            f.Exec("ValnoLor", "[dbo].[Mobile_OrderConfirm]", new SqlParameter("@UserID", 1), new SqlParameter("@TableID", 4), new SqlParameter("@FlagIsSent", true));
            string orderId = (string)f.Exec("ValnoLor", "SELECT TOP 1 [SalesOrderID] FROM [dbo].[SalesOrder] WHERE [TableID] = 4 AND [FlagOrderSettled] = 0 AND [FlagBeDeleted] = 0 ORDER BY [SalesOrderID] DESC");

            Assert.True(f.WaitFor(() => Convert.ToInt32(f.Exec("ValnoLor", "SELECT COUNT(*) FROM [dbo].[Mobile_Items] WHERE [ItemID] IN (@A, @B)",
                new SqlParameter("@A", fish), new SqlParameter("@B", coffee))) == 0), "BridaVo did not take the mobile basket");
            Assert.Equal(2m, Convert.ToDecimal(f.Exec("ValnoLor", "SELECT SUM([Quantity]) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @Id AND [ProductID] = 1", new SqlParameter("@Id", orderId))));
            Assert.Equal(1m, Convert.ToDecimal(f.Exec("ValnoLor", "SELECT SUM([Quantity]) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @Id AND [ProductID] = 3", new SqlParameter("@Id", orderId))));
            Assert.True(Convert.ToBoolean(f.Exec("ValnoLor", "SELECT [FlagSentToKitchen] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @Id", new SqlParameter("@Id", orderId))));
            Assert.True(f.WaitFor(() => Convert.ToInt32(f.Exec("ValnoLor", "SELECT COUNT(*) FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @Id AND [ReceiptType] = 1 AND [Status] = 3",
                new SqlParameter("@Id", orderId))) == 1), "the kitchen ticket was not printed");   // spooled (0), sent to the printer (1), done (3)
        }

        // B5: a call-waiter request from a table is taken by BridaVo's pop-up.
        [Fact]
        public void CallWaiterRequestIsShown()
        {
            f.Exec("ValnoLor", "[dbo].[Mobile_AddOrderInfo]", new SqlParameter("@UserID", 1), new SqlParameter("@TableID", 2), new SqlParameter("@Info", "呼叫服务员"));
            int id = Convert.ToInt32(f.Exec("ValnoLor", "SELECT MAX([ID]) FROM [dbo].[Mobile_Command]"));

            Assert.True(f.WaitFor(() => Convert.ToBoolean(f.Exec("ValnoLor", "SELECT [FlagRead] FROM [dbo].[Mobile_Command] WHERE [ID] = @ID", new SqlParameter("@ID", id)))));
        }

        // B1/B7: the cloud refuses the registration, so BridaVo keeps asking and uploads nothing (the sync is gated).
        [Fact]
        public void CloudRefusesRegistrationAndNothingIsSynced()
        {
            string log = Path.Combine(f.CloudData, "checkreg.log");
            Assert.True(f.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length >= 2), "BridaVo did not ask the cloud twice");
            Assert.All(File.ReadAllLines(log), line => Assert.EndsWith("refused", line));
            Assert.Empty(Directory.GetFiles(f.CloudData, "*.json"));
        }
    }
}
