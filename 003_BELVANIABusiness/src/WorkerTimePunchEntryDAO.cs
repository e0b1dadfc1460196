/*
 * Loads and saves time-clock rows of [dbo].[WorkerTimePunchEntry], both through static helpers
 * that take raw SQL conditions and through an instance whose properties mirror one row. All reads
 * go through select, which builds a SELECT from SelectColumns and maps each row with the reader
 * constructor. All writes except Insert() go through execute. Both log failures and return an
 * empty list or zero instead of throwing, and both do nothing on a null connection. Methods that
 * take no connection get one from ConnectionPool and close it, while those given a connection
 * leave it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Rows of [dbo].[WorkerTimePunchEntry]: one clock-in per row; a clock-in without a clock-out
    /// has EndTime equal to StartTime.
    /// </summary>
    [Serializable]
    public class WorkerTimePunchEntryDAO
    {
        /// <summary>
        /// {0} takes the TOP clause or an empty string, and the column order must match the indexes
        /// that the reader constructor reads.
        /// </summary>
        private const string SelectColumns = "SELECT {0} [WorkerTimePunchEntryID], [UserID], [StartTime], [EndTime], [JobID], [StoreID], [FlagBeDeleted] FROM [dbo].[WorkerTimePunchEntry]";

        public int WorkerTimePunchEntryID { get; set; }
        public int UserID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public int JobID { get; set; }
        public int StoreID { get; set; }
        public bool FlagBeDeleted { get; set; }

        public WorkerTimePunchEntryDAO()
        {
        }

        private WorkerTimePunchEntryDAO(SqlDataReader reader)
        {
            // A NULL column leaves the property at its default: 0, DateTime.MinValue or false.
            if (!reader.IsDBNull(0)) WorkerTimePunchEntryID = reader.GetInt32(0);
            if (!reader.IsDBNull(1)) UserID = reader.GetInt32(1);
            if (!reader.IsDBNull(2)) StartTime = reader.GetDateTime(2);
            if (!reader.IsDBNull(3)) EndTime = reader.GetDateTime(3);
            if (!reader.IsDBNull(4)) JobID = reader.GetInt32(4);
            if (!reader.IsDBNull(5)) StoreID = reader.GetInt32(5);
            if (!reader.IsDBNull(6)) FlagBeDeleted = reader.GetBoolean(6);
        }

        #region Queries
        private static List<WorkerTimePunchEntryDAO> select(SqlConnection conn, string top, string condition, string order, params SqlParameter[] parameters)
        {
            List<WorkerTimePunchEntryDAO> list = new List<WorkerTimePunchEntryDAO>();
            if (conn == null)
                return list;
            string sql = string.Format(SelectColumns, top);
            // condition is inserted as SQL text after WHERE, so it must be a complete predicate;
            // only the parameters passed to select are bound.
            if (!string.IsNullOrEmpty(condition)) sql += " WHERE " + condition;
            if (!string.IsNullOrEmpty(order)) sql += " ORDER BY " + order;
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql, parameters))
                {
                    while (reader.Read())
                        list.Add(new WorkerTimePunchEntryDAO(reader));
                }
            }
            catch (Exception others)
            {
                // Rows read before a failure stay in the returned list, and the failed SQL is
                // logged with the error message in the source slot.
                Cache.WriteLog(1, "Sql:" + sql, others.Message);
            }
            return list;
        }

        public static List<WorkerTimePunchEntryDAO> GetWorkerTimePunchEntryDAOs(string condition)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            List<WorkerTimePunchEntryDAO> list = select(conn, string.Empty, condition, null);
            ConnectionPool.ConnectionPool.Close(conn);
            return list;
        }

        public static List<WorkerTimePunchEntryDAO> GetWorkerTimePunchEntryDAOs(string condition, SqlConnection conn)
        {
            return select(conn, string.Empty, condition, null);
        }

        public static List<WorkerTimePunchEntryDAO> GetWorkerTimePunchEntryDAOs(string condition, int count)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            // count becomes TOP n, so 0 gives an empty list, and a negative number makes the query
            // fail, which is logged and also gives an empty list.
            List<WorkerTimePunchEntryDAO> list = select(conn, "TOP " + count, condition, null);
            ConnectionPool.ConnectionPool.Close(conn);
            return list;
        }

        public static WorkerTimePunchEntryDAO GetWorkerTimePunchEntryDAO(string condition)
        {
            // With no ORDER BY, the server decides which matching row comes back.
            List<WorkerTimePunchEntryDAO> list = GetWorkerTimePunchEntryDAOs(condition, 1);
            return list.Count > 0 ? list[0] : null;
        }

        public static WorkerTimePunchEntryDAO GetWorkerTimePunchEntryDAO(string condition, string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.GetOne");
            List<WorkerTimePunchEntryDAO> list = select(conn, "TOP 1", condition, null);
            ConnectionPool.ConnectionPool.Close(conn);
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// The user's latest clock-in on the given terminal's database.
        /// </summary>
        public static WorkerTimePunchEntryDAO GetLastWorkerTimePunchEntryDAOs(int userID, string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.GetLast");
            // Rows with FlagBeDeleted set are included, and null comes back when the user has no
            // rows or the connection can't be opened.
            List<WorkerTimePunchEntryDAO> list = select(conn, "TOP 1", "[UserID] = @UserID", "[StartTime] DESC", new SqlParameter("@UserID", userID));
            ConnectionPool.ConnectionPool.Close(conn);
            return list.Count > 0 ? list[0] : null;
        }

        public static DateTime GetEndTime(int UserID, DateTime StartTime, SqlConnection conn)
        {
            List<WorkerTimePunchEntryDAO> list = select(conn, "TOP 1", "[UserID] = @UserID AND [StartTime] = @StartTime", null,
                new SqlParameter("@UserID", UserID), new SqlParameter("@StartTime", StartTime));
            // DateTime.MinValue means no row matched, conn was null or the query failed; StartTime
            // must equal the stored value exactly to match.
            return list.Count > 0 ? list[0].EndTime : DateTime.MinValue;
        }
        #endregion

        #region Commands
        private static int execute(SqlConnection conn, string sql, params SqlParameter[] parameters)
        {
            // A null connection or a failed command counts as 0 rows, so the bool wrappers return
            // false in both cases.
            if (conn == null)
                return 0;
            try
            {
                return SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parameters);
            }
            catch (Exception others)
            {
                Cache.WriteLog(1, "Sql:" + sql, others.Message);
                return 0;
            }
        }

        /// <summary>
        /// Clocks the entry out now.
        /// </summary>
        public static bool SetEndTime(int WorkerTimePunchEntryID, SqlConnection conn)
        {
            // GETDATE uses the database server's clock, not this machine's.
            return execute(conn, "UPDATE [dbo].[WorkerTimePunchEntry] SET [EndTime] = GETDATE() WHERE [WorkerTimePunchEntryID] = @ID",
                new SqlParameter("@ID", WorkerTimePunchEntryID)) > 0;
        }

        public static bool Insert(SqlConnection conn, int UserID, DateTime StartTime, DateTime EndTime, int JobID, int StoreID, bool FlagBeDeleted)
        {
            return execute(conn, "INSERT INTO [dbo].[WorkerTimePunchEntry] ([UserID], [StartTime], [EndTime], [JobID], [StoreID], [FlagBeDeleted]) VALUES (@UserID, @StartTime, @EndTime, @JobID, @StoreID, @FlagBeDeleted)",
                new SqlParameter("@UserID", UserID), new SqlParameter("@StartTime", StartTime), new SqlParameter("@EndTime", EndTime),
                new SqlParameter("@JobID", JobID), new SqlParameter("@StoreID", StoreID), new SqlParameter("@FlagBeDeleted", FlagBeDeleted)) > 0;
        }

        public void Insert()
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // SCOPE_IDENTITY returns the new row's id from the same batch as a decimal,
                    // which Convert.ToInt32 turns into WorkerTimePunchEntryID; the @ID that
                    // parameters() also sends is not used by the INSERT. If the insert fails, the
                    // id keeps its old value.
                    object id = SqlHelper.ExecuteScalar(conn, CommandType.Text,
                        "INSERT INTO [dbo].[WorkerTimePunchEntry] ([UserID], [StartTime], [EndTime], [JobID], [StoreID], [FlagBeDeleted]) VALUES (@UserID, @StartTime, @EndTime, @JobID, @StoreID, @FlagBeDeleted); SELECT SCOPE_IDENTITY();",
                        parameters());
                    if (id != null && id != DBNull.Value) WorkerTimePunchEntryID = Convert.ToInt32(id);
                }
                catch (Exception others)
                {
                    Cache.WriteLog(1, "WorkerTimePunchEntryDAO.Insert", others.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        public void Update()
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            // A null connection from the pool makes the update do nothing, and Close ignores null.
            Update(conn);
            ConnectionPool.ConnectionPool.Close(conn);
        }

        public void Update(SqlConnection conn)
        {
            execute(conn, "UPDATE [dbo].[WorkerTimePunchEntry] SET [UserID] = @UserID, [StartTime] = @StartTime, [EndTime] = @EndTime, [JobID] = @JobID, [StoreID] = @StoreID, [FlagBeDeleted] = @FlagBeDeleted WHERE [WorkerTimePunchEntryID] = @ID",
                parameters());
        }

        /// <summary>
        /// Number of the user's other entries whose time overlaps this one; above 0 the times clash.
        /// </summary>
        public int CheckTime(string TerminalNumber)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "WorkerTimePunchEntryDAO.CheckTime");
            int count = 0;
            if (conn != null)
            {
                try
                {
                    // Two ranges overlap when each starts before the other ends. This entry from
                    // 09:00 to 12:00 clashes with a row from 11:00 to 13:00, but not with one from
                    // 12:00 to 14:00, which only touches it. An open clock-in whose EndTime equals
                    // its StartTime of 10:00 still clashes with a row from 09:00 to 11:00. Deleted
                    // rows and this entry's own id are left out.
                    object ret = SqlHelper.ExecuteScalar(conn, CommandType.Text,
                        "SELECT COUNT(*) FROM [dbo].[WorkerTimePunchEntry] WHERE [UserID] = @UserID AND [WorkerTimePunchEntryID] <> @ID AND [FlagBeDeleted] = 0 AND [StartTime] < @EndTime AND [EndTime] > @StartTime",
                        parameters());
                    // A failed query or an unavailable connection leaves count at 0, the same
                    // result as no clash.
                    count = Convert.ToInt32(ret);
                }
                catch (Exception others)
                {
                    Cache.WriteLog(1, "WorkerTimePunchEntryDAO.CheckTime", others.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return count;
        }

        private SqlParameter[] parameters()
        {
            // Each call builds new parameter objects from the current property values, so a
            // command sees the values at call time and one array never sits on two commands.
            return new SqlParameter[] {
                new SqlParameter("@ID", WorkerTimePunchEntryID), new SqlParameter("@UserID", UserID),
                new SqlParameter("@StartTime", StartTime), new SqlParameter("@EndTime", EndTime),
                new SqlParameter("@JobID", JobID), new SqlParameter("@StoreID", StoreID),
                new SqlParameter("@FlagBeDeleted", FlagBeDeleted) };
        }
        #endregion
    }
}
