/*
 * Runs a party booking through the Reserve_* procedures on the console database. Reserve_SetOrder
 * creates the booking and returns its id, and Reserve_SetOrderItem adds a product.
 * Reserve_GetOrderListByAll lists open parties in its first table and their items in its second.
 * Reserve_DelOrder cancels the booking. Each call is made on a new SqlServer from Console().
 */
using System;
using System.Data;
using BELVANIA.Data;
using Xunit;

namespace Procedures.Tests
{
    // Party bookings, called the way the party forms call them: saved with its products, listed while open,
    // gone from the list once cancelled.
    [Collection("Database")]
    public class ReservationTests
    {
        public ReservationTests() { Db.Init(); }

        private static SqlServer Console()
        {
            // Each instance gets a connection from the pool under the console connection string.
            return new SqlServer { Connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Db.Console, "test") };
        }

        [Fact]
        public void PartyIsListedWithItsProductsUntilCancelled()
        {
            // The name is unique per run, so the OrderName check cannot pass on another booking's
            // row.
            string name = Db.NewId("Party");
            SqlServer sql = Console();
            sql.CmdText = "[dbo].[Reserve_SetOrder]";
            // The id goes in as 0 and the call answers with a new positive id.
            sql.Param("@CustomerOrderID", 0);
            sql.Param("@OrderName", name, 50);
            // The booking is set for two days ahead at 19:00.
            sql.Param("@OrderDateTime", DateTime.Today.AddDays(2).AddHours(19));
            sql.Param("@CustomerID", Guid.NewGuid());
            sql.Param("@CustomerName", "Ann", 50);
            sql.Param("@CustomerPhone", "5550100", 50);
            sql.Param("@CustomerOrderType", 1);
            sql.Param("@FormType", 0);
            sql.Param("@FlagSyncToServer", false);
            // People is sent as text, and the list's value must convert to the number 8.
            sql.Param("@People", "8", 50);
            sql.Param("@TableNames", "T1,T2", 50);
            sql.Param("@TableIDs", "1,2", 50);
            sql.Param("@Note", "", 512);
            sql.Param("@CreatedUserID", 1);
            sql.Param("@UpdateUserID", 1);
            sql.Param("@SalesUserID", 1);
            int id = Convert.ToInt32(sql.GetValue());
            Assert.True(id > 0);

            sql = Console();
            sql.CmdText = "Reserve_SetOrderItem";
            sql.Param("@CustomerOrderID", id);
            sql.Param("@ProductID", 1);
            sql.Param("@Qty", 3);
            sql.Param("@UserID", 0);
            // Three of product 1 go on the booking. They show up in the list's second table under
            // the same CustomerOrderID.
            sql.Execute();

            DataSet open = Console().GetDataSet("[dbo].[Reserve_GetOrderListByAll]");
            // DataTable.Select filters on the id, and Assert.Single fails on none or on
            // duplicates.
            DataRow party = Assert.Single(open.Tables[0].Select("CustomerOrderID=" + id));
            Assert.Equal(name, party["OrderName"]);
            Assert.Equal(8, Convert.ToInt32(party["People"]));
            Assert.Equal(3, Convert.ToInt32(Assert.Single(open.Tables[1].Select("CustomerOrderID=" + id))["Qty"]));

            sql = Console();
            sql.CmdText = "[dbo].[Reserve_DelOrder]";
            sql.Param("@CancelUserID", 1);
            sql.Param("@CustomerOrderID", id);
            // A positive row count means the cancel changed rows. After it, the first list table
            // has no row for the booking.
            Assert.True(sql.Execute() > 0);
            Assert.Empty(Console().GetDataSet("[dbo].[Reserve_GetOrderListByAll]").Tables[0].Select("CustomerOrderID=" + id));
        }
    }
}
