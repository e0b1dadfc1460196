/*
 * Tests the customer-points procedures against the database. The test seeds a customer on a fresh
 * membership level, two sales bands for that level and one settled order. It then runs the point
 * calculation twice and the reversal once. The "Database" collection keeps it from running in
 * parallel with the other classes in that collection.
 */
using System;
using System.Data.SqlClient;
using BELVANIA.Data;
using Xunit;

namespace Procedures.Tests
{
    // Customer points: CalcCustomerPoints gives a settled order its points by the rule of the customer's level;
    // RemoveCustomerPointByOrderId takes them back when the order is reopened.
    [Collection("Database")]
    public class CustomerTests
    {
        /// <summary>
        /// xunit builds a new instance for every test, so Db.Init runs before each one.
        /// </summary>
        public CustomerTests() { Db.Init(); }

        private static int Points(Guid customer)
        {
            // The balance is read straight from the table, so the asserts see what the procedures
            // stored.
            return (int)Db.Scalar("SELECT [AvailablePoints] FROM [dbo].[CustomerPoints] WHERE [CustomerID] = @c", new SqlParameter("@c", customer));
        }

        [Fact]
        public void SettledOrderEarnsPointsOnceAndLosesThemWhenReopened()
        {
            Guid customer = Guid.NewGuid();
            // The level falls between 100 and 1099, so that only the two bands inserted below are
            // likely to match this customer.
            int level = 100 + DateTime.Now.Millisecond;
            string order = Db.NewId("P");
            Db.Exec("INSERT INTO [dbo].[Customer] ([ID],[FirstName],[LastName],[MembershipLevel],[FlagBeDeleted]) VALUES (@c, N'Ann', N'Lee', @level, 0)",
                new SqlParameter("@c", customer), new SqlParameter("@level", level));
            // An order total of 80 lands in the 'big' band (50 to 1000), which is worth 20 points.
            Db.Exec("INSERT INTO [dbo].[CustomerOrderPoints] ([OrderPointName],[MemberShipLevel],[FromSalesAmount],[ToSalesAmount],[BonusPoint],[FlagBeSpecial]) " +
                "VALUES (N'small', @level, 0, 50, 5, 0), (N'big', @level, 50, 1000, 20, 0)", new SqlParameter("@level", level));
            Db.Exec("INSERT INTO [dbo].[SalesOrder] ([SalesOrderID],[CustomerID],[OrderStartDateTime],[TotalReceivedAmount],[TotalChangeAmount],[FlagOrderSettled],[FlagBeDeleted]) " +
                "VALUES (@o, @c, GETDATE(), 80, 0, 1, 0)", new SqlParameter("@o", order), new SqlParameter("@c", customer));

            CustomerDAO customers = new CustomerDAO();
            customers.CalcCustomerPoints();
            // The second call must add nothing, because an order already counted is not counted
            // again. The balance stays at 20, not 40.
            customers.CalcCustomerPoints();
            Assert.Equal(20, Points(customer));

            // Reopening the order takes its 20 points back off the same balance row, leaving 0.
            new SettlementDAL().RemoveCustomerPointByOrderId(order, Db.Console);
            Assert.Equal(0, Points(customer));
        }
    }
}
