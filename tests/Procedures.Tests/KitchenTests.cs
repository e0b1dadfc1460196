/*
 * Moves one kitchen-tracking row through its stages with two stored procedures.
 * SPSetProductTrackStatus changes the stage, and SPGetProductTracking lists rows for one table.
 * The row is inserted directly at status 1, then moved to 4 and to 7, and each step is checked in
 * the list where it should appear.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace Procedures.Tests
{
    // Kitchen tracking, called as the tracking form calls it: a stage change stamps its time and returns the
    // status; a passed item leaves the current list for the completed one.
    [Collection("Database")]
    public class KitchenTests
    {
        public KitchenTests() { Db.Init(); }

        private static DataTable Tracking(int type, int table)
        {
            SqlParameter[] paras = { new SqlParameter("@TrackingType", type), new SqlParameter("@TableID", table) };
            // TrackingType 0 gives the current items and 1 the completed ones, as the asserts use
            // them. Only the first result table is read.
            return SqlHelper.ExecuteDataset(Pool.Get(Db.Console, "test"), CommandType.StoredProcedure, "[dbo].[SPGetProductTracking]", paras).Tables[0];
        }

        private static int SetStatus(int id, int status)
        {
            // All three parameters are 4-byte ints, and @UserID is always 1 here.
            SqlParameter[] paras = { new SqlParameter("@UserID", SqlDbType.Int, 4), new SqlParameter("@ProductTrackingID", SqlDbType.Int, 4), new SqlParameter("@Status", SqlDbType.Int, 4) };
            paras[0].Value = 1;
            paras[1].Value = id;
            paras[2].Value = status;
            // The procedure answers with the status it set, which the asserts compare with the one
            // asked for.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(Pool.Get(Db.Console, "test"), CommandType.StoredProcedure, "[dbo].[SPSetProductTrackStatus]", paras));
        }

        [Fact]
        public void ItemMovesThroughTheKitchenStages()
        {
            // The table number falls between 500 and 1499, so lists filtered on it should hold
            // only this test's row.
            int table = 500 + DateTime.Now.Millisecond;
            // SCOPE_IDENTITY in the same batch returns the new row's id for SetStatus.
            int id = Convert.ToInt32(Db.Scalar("INSERT INTO [dbo].[ProductTracking] ([SalesOrderID],[TableID],[ProductID],[Status],[SortOrder],[SendTime],[SendUserID],[FlagBeDeleted]) " +
                "VALUES (N'K1', @t, 1, 1, 0, GETDATE(), 1, 0); SELECT CAST(SCOPE_IDENTITY() AS int)", new SqlParameter("@t", table)));

            Assert.Equal(4, SetStatus(id, 4));
            DataRow row = Assert.Single(Tracking(0, table).Rows.Cast<DataRow>());
            Assert.Equal(4, Convert.ToInt32(row["Status"]));
            // Stage 4 must stamp CookingTime, which the insert left empty.
            Assert.NotEqual(DBNull.Value, row["CookingTime"]);

            Assert.Equal(7, SetStatus(id, 7));
            // At stage 7 the row leaves the current list (type 0) and appears once in the
            // completed list (type 1).
            Assert.Empty(Tracking(0, table).Rows);
            Assert.Single(Tracking(1, table).Rows.Cast<DataRow>());
        }
    }
}
