/*
 * Builds a basket on a free table through the Mobile_* procedures on the phone database. It adds a
 * burger with one extra and a lunch set with two selections. It then checks how the table total
 * moves as product flags and a price are switched. Products 2, 3, 5, 6 and 7 and their prices must
 * already be seeded. The finally block undoes the three product updates even when an assert fails.
 * The basket rows are cleared by Mobile_DeleteOrder only if the test gets that far.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace Procedures.Tests
{
    // The ordering site's basket, through the Mobile_* procedures its pages call: a combo's selection keeps its own price
    // and the sums leave out the selections the combo's kind makes free.
    [Collection("Database")]
    public class PhoneBasketTests
    {
        public PhoneBasketTests() { Db.Init(); }

        private static object Phone(CommandType type, string text, params object[] nv)
        {
            // nv must hold name and value in turn, and each pair becomes one SqlParameter.
            SqlParameter[] ps = new SqlParameter[nv.Length / 2];
            for (int i = 0; i < nv.Length; i += 2) ps[i / 2] = new SqlParameter((string)nv[i], nv[i + 1]);
            // Each call takes its own pooled connection and returns it in finally, even when the
            // procedure throws.
            SqlConnection conn = Pool.Get(Db.Phone, "test");
            try { return SqlHelper.ExecuteScalar(conn, type, text, ps); }
            finally { Pool.Close(conn); }
        }

        // the floor plan's amount of the table (Mobile_GetTableList, the site's Default.cs)
        private static decimal TableAmount(int table)
        {
            SqlConnection conn = Pool.Get(Db.Phone, "test");
            try
            {
                // The total comes from the "Main" floor-plan list. Single throws if the table is
                // missing from that list or listed twice.
                DataTable tables = SqlHelper.ExecuteDataset(conn, CommandType.StoredProcedure, "[dbo].[Mobile_GetTableList]", new SqlParameter("@FloorPlan", "Main")).Tables[0];
                return Convert.ToDecimal(tables.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["TableID"]) == table)["TotalAmount"]);
            }
            finally { Pool.Close(conn); }
        }

        // Burger 9.50 with Extra Cheese 1.00, Lunch Set 14.00 with Fried Rice 10.50 and Coffee 2.25; then, as kind 1, a Lunch Set
        // with Fried Rice at 16.00 charges 16.00
        [Fact]
        public void BasketAmountsLeaveOutTheSelectionsTheComboMakesFree()
        {
            // Picks the lowest enabled table on Main that has no basket rows yet, so the totals
            // count only this test's items.
            int table = Convert.ToInt32(Phone(CommandType.Text, "SELECT TOP 1 [TableID] FROM [dbo].[Table] WHERE [FloorPlan] = N'Main' AND [FlagBeDeleted] = 0 " +
                "AND [FlagEnabled] = 1 AND [TableID] NOT IN (SELECT [TableID] FROM [dbo].[Mobile_Items]) ORDER BY [TableID]"));
            Guid burger = Guid.NewGuid(), set = Guid.NewGuid();
            string order = Db.NewId("M");
            try
            {
                // The burger (5) goes in first, and its extra (6) is then attached under the same
                // ItemID as a combo selection.
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_ProductQuantity]", "@TableID", table, "@UserID", 1, "@ItemID", burger, "@ProductID", 5, "@Quantity", 1.0);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_SaveCombo]", "@ItemID", burger, "@ProductID", 6);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_ProductQuantity]", "@TableID", table, "@UserID", 1, "@ItemID", set, "@ProductID", 7, "@Quantity", 1.0);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_SaveCombo]", "@ItemID", set, "@ProductID", 2);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_SaveCombo]", "@ItemID", set, "@ProductID", 3);
                // The selection keeps its own 10.50 as UnitPrice even though it sits inside the
                // set.
                Assert.Equal(10.50m, Convert.ToDecimal(Phone(CommandType.Text, "SELECT [UnitPrice] FROM [dbo].[Mobile_Items] WHERE [ParentItemID] = @P AND [ProductID] = 2", "@P", set)));
                // 9.50 + 1.00 + 14.00 = 24.50, so the set's two selections are left out of the
                // sum.
                Assert.Equal(24.50m, TableAmount(table));

                Phone(CommandType.Text, "UPDATE [dbo].[Product] SET [FlagAddPriceToCombo] = 1 WHERE [ProductID] = 3");
                // Once Coffee is flagged to add its price to the combo, the total becomes 24.50 +
                // 2.25 = 26.75.
                Assert.Equal(26.75m, TableAmount(table));
                Phone(CommandType.Text, "UPDATE [dbo].[Product] SET [ComboPriceType] = 1 WHERE [ProductID] = 7");
                // With the set's ComboPriceType at 1, the 2.25 drops out again, back to 24.50.
                Assert.Equal(24.50m, TableAmount(table));
                // The Price = 10.5 filter touches only the seeded price and lets the finally block
                // find it again by Price = 16.
                Phone(CommandType.Text, "UPDATE [dbo].[ProductPrice] SET [Price] = 16 WHERE [ProductID] = 2 AND [Price] = 10.5");
                Guid dear = Guid.NewGuid();
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_ProductQuantity]", "@TableID", table, "@UserID", 1, "@ItemID", dear, "@ProductID", 7, "@Quantity", 1.0);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_SaveCombo]", "@ItemID", dear, "@ProductID", 2);
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_SaveCombo]", "@ItemID", dear, "@ProductID", 3);
                // The new set's Amount is 16.00 rather than the set's own 14.00.
                Assert.Equal(16.00m, Convert.ToDecimal(Phone(CommandType.Text, "SELECT [Amount] FROM [dbo].[Mobile_Items] WHERE [ItemID] = @P", "@P", dear)));
                // 24.50 + 16.00 = 40.50, so the set saved earlier keeps the amount it was saved
                // with.
                Assert.Equal(40.50m, TableAmount(table));

                // Deleting the order writes the 40.50 total to AuditLog under the given order id,
                // and the next line reads it back.
                Phone(CommandType.StoredProcedure, "[dbo].[Mobile_DeleteOrder]", "@UserID", 1, "@TableID", table, "@OrderID", order);
                Assert.Equal(40.50m, Convert.ToDecimal(Phone(CommandType.Text, "SELECT [Price] FROM [dbo].[AuditLog] WHERE [SalesOrderID] = @P", "@P", order)));
            }
            finally
            {
                // Each update only reverts what the test changed. The price update matches no row
                // if the price was never raised.
                Phone(CommandType.Text, "UPDATE [dbo].[Product] SET [FlagAddPriceToCombo] = 0 WHERE [ProductID] = 3; UPDATE [dbo].[Product] SET [ComboPriceType] = 0 WHERE [ProductID] = 7; " +
                    "UPDATE [dbo].[ProductPrice] SET [Price] = 10.5 WHERE [ProductID] = 2 AND [Price] = 16");
            }
        }
    }
}
