/*
 * Runs two back-office procedures against rows each test seeds itself with raw SQL batches, and
 * checks the outcome with direct count and value queries. Each procedure is called over a
 * connection taken from ConnectionPool.Get with the console's settings and a label. The command
 * text is the bare procedure name, not a parameterised stored-procedure call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace Procedures.Tests
{
    // Back-office procedures: the training-data clean-up of the manage panel and a console chart, which the
    // console sends as a text batch holding only the procedure's name.
    [Collection("Database")]
    public class ConsoleTests
    {
        public ConsoleTests() { Db.Init(); }

        [Fact]
        public void CleanTrainingRemovesOnlyTrainingOrders()
        {
            string training = Db.NewId("T");
            string real = Db.NewId("R");
            // The two orders differ only in CostCentreID (-1 against 1). Only the first one gets a
            // detail line, so the detail count below also checks that its child rows are removed.
            Db.Exec("INSERT INTO [dbo].[SalesOrder] ([SalesOrderID],[CostCentreID],[OrderStartDateTime],[FlagBeDeleted]) VALUES (@t, -1, GETDATE(), 0), (@r, 1, GETDATE(), 0);" +
                "INSERT INTO [dbo].[SalesOrderDetail] ([SalesOrderDetailGuid],[SalesOrderID],[ProductID],[Quantity]) VALUES (NEWID(), @t, 1, 1)",
                new SqlParameter("@t", training), new SqlParameter("@r", real));

            // The assertion accepts any non-negative result from Execute, so the check rests on
            // the row counts that follow.
            SqlServer db = new SqlServer { Connection = Pool.Get(Db.Console, "CleanTraining") };
            db.CmdText = "spSetup_DeleteTrainingData";
            Assert.True(db.Execute() >= 0);

            Assert.Equal(0, (int)Db.Scalar("SELECT COUNT(*) FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @t", new SqlParameter("@t", training)));
            Assert.Equal(0, (int)Db.Scalar("SELECT COUNT(*) FROM [dbo].[SalesOrderDetail] WHERE [SalesOrderID] = @t", new SqlParameter("@t", training)));
            // The real order must survive, which separates a targeted clean-up from one that
            // empties the table.
            Assert.Equal(1, (int)Db.Scalar("SELECT COUNT(*) FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @r", new SqlParameter("@r", real)));
        }

        [Fact]
        public void TopProductsChartRanksByAmount()
        {
            string order = Db.NewId("W");
            // The product name reuses the order id so it can be found by name. The detail row is
            // inserted by selecting from Product because the product insert does not supply
            // ProductID. For row 0 to be this product, its amount of 100000 must exceed every
            // other product's total in the procedure's window.
            Db.Exec("INSERT INTO [dbo].[Product] ([ProductName],[FlagBeDeleted]) VALUES (@n, 0);" +
                "INSERT INTO [dbo].[SalesOrder] ([SalesOrderID],[OrderStartDateTime],[FlagOrderSettled],[FlagBeDeleted]) VALUES (@o, GETDATE(), 1, 0);" +
                "INSERT INTO [dbo].[SalesOrderDetail] ([SalesOrderDetailGuid],[SalesOrderID],[ProductID],[Quantity],[SalesAmount]) " +
                "SELECT NEWID(), @o, [ProductID], 1, 100000 FROM [dbo].[Product] WHERE [ProductName] = @n",
                new SqlParameter("@n", order), new SqlParameter("@o", order));

            DataTable chart = new DataTable("SalesOrderDetail");
            using (SqlConnection conn = Pool.Get(Db.Console, "test"))
            {
                // Fill leaves the connection in the open or closed state it found it in, and the
                // using block disposes it afterwards.
                new SqlDataAdapter("spRptGetLast30DaysTop5SalesProduct", conn).Fill(chart);
            }

            // A top-five chart may hold fewer than five rows, but it must hold at least this
            // test's product.
            Assert.InRange(chart.Rows.Count, 1, 5);
            Assert.Equal(order, chart.Rows[0]["ProductName"]);
            // Convert.ToDecimal accepts whatever numeric type the procedure returns for Amount.
            Assert.Equal(100000m, Convert.ToDecimal(chart.Rows[0]["Amount"]));
        }
    }
}
