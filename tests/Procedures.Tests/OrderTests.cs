/*
 * Checks the order recall lists of SalesOrderDAO and the take-out ticket counter. One test inserts
 * a cancelled order and a settled one and checks that each sits in its own list. It then brings
 * the cancelled order back onto a different table and checks that both UsedTable and SalesOrder
 * moved there. The other test seeds take-out rows and checks the next ticket number.
 */
using System;
using System.Data.SqlClient;
using BELVANIA.Data;
using Xunit;

namespace Procedures.Tests
{
    // Orders and tables: the recall lists and bring-back of SalesOrderDAO, the take-out ticket number.
    [Collection("Database")]
    public class OrderTests
    {
        public OrderTests() { Db.Init(); }

        private static void AddOrder(string id, int table, bool settled, bool deleted)
        {
            // Every order gets start and end times of now, two guests and cost centre 1. Only the
            // id, the table and the two flags vary.
            Db.Exec("INSERT INTO [dbo].[SalesOrder] ([SalesOrderID],[TableID],[OrderStartDateTime],[OrderEndDateTime],[GuestCount],[FlagOrderSettled],[FlagBeDeleted],[CostCentreID]) " +
                "VALUES (@id, @table, GETDATE(), GETDATE(), 2, @settled, @deleted, 1)",
                new SqlParameter("@id", id), new SqlParameter("@table", table), new SqlParameter("@settled", settled), new SqlParameter("@deleted", deleted));
        }

        [Fact]
        public void CancelledOrderIsBroughtBackOntoATable()
        {
            SalesOrderDAO dao = new SalesOrderDAO();
            string cancelled = Db.NewId("C");
            string paid = Db.NewId("S");
            AddOrder(cancelled, 4, false, true);
            AddOrder(paid, 6, true, false);

            // The deleted, unsettled order must appear in the cancel list, the settled one in the
            // bring-back list, and the deleted one must stay out of the uncheck list.
            Assert.Contains(cancelled, dao.GetCancelOrderIDS(Db.Console));
            Assert.Contains(paid, dao.GetBringBackOrderIDS(Db.Console));
            Assert.DoesNotContain(cancelled, dao.GetUnCheckOrderIDS(Db.Console));

            // An empty string means success. The order, first on table 4, is moved to table 9.
            Assert.Equal(string.Empty, dao.BringBackCancelOrder(Db.Console, cancelled, 9));

            Assert.DoesNotContain(cancelled, dao.GetCancelOrderIDS(Db.Console));
            Assert.Equal(9, (int)Db.Scalar("SELECT [TableID] FROM [dbo].[UsedTable] WHERE [SalesOrderID] = @id", new SqlParameter("@id", cancelled)));
            // The FlagBeDeleted = 0 filter shows the order was undeleted, not only moved.
            Assert.Equal(9, (int)Db.Scalar("SELECT [TableID] FROM [dbo].[SalesOrder] WHERE [SalesOrderID] = @id AND [FlagBeDeleted] = 0", new SqlParameter("@id", cancelled)));
        }

        [Fact]
        public void TakeOutTicketNumberFollowsTodaysLastOfItsType()
        {
            // The order type falls between 70 and 129, so that tickets of other types stay out of
            // the count.
            int type = 70 + DateTime.Now.Second;
            // Today's tickets are 4 and 2, and yesterday's is 9. The highest of today's, 4, plus
            // one gives 5, so yesterday's higher 9 is ignored.
            Db.Exec("INSERT INTO [dbo].[TakeOut] ([TicketNumber],[OrderType],[OrderTime],[SalesOrderID]) VALUES (4, @type, GETDATE(), N'x'), (2, @type, GETDATE(), N'y'), (9, @type, DATEADD(day, -1, GETDATE()), N'z')",
                new SqlParameter("@type", type));
            TakeOutDataAccess takeOut = new TakeOutDataAccess { ConnectString = Db.Console };

            Assert.Equal(5, takeOut.GetTicketNumber(type, 0).TicketNumber);
        }
    }
}
