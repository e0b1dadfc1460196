/*
 * Checks the print engine's timeout pass on two print jobs of one order. Both are in progress with
 * Status 1, one started just now and one five minutes earlier. After CheckPrintingJobTimeout, the
 * recent job must still read 1 and the older one 0, which puts it back in the queue. The rows
 * share one order id, which the finally uses to delete them on the same connection before
 * returning it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;
using Xunit;
using Pool = BELVANIA.ConnectionPool.ConnectionPool;

namespace BELVANIA.Core.Tests
{
    // The print engine's in-progress check puts back to the queue only a job that has been printing too long.
    [Collection("Database")]
    public class PrintSpoolFindsTests
    {
        [Fact]
        public void TimeoutCheckRequeuesOnlyAJobPrintingTooLong()
        {
            string port = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433";
            Pool.Add("SPOOLFINDS", "Data Source=127.0.0.1," + port + ";Database=ValnoLor;Uid=sa;Pwd=Velrebex2026;Connect Timeout=5");
            Pool.DefaultTerminalNumber = "SPOOLFINDS";
            // The tick count keeps this run's order id apart from others, so the selects and the
            // delete touch only these two rows.
            string id = "TIMEOUT" + DateTime.Now.Ticks;
            SqlConnection conn = Pool.Get();
            try
            {
                // one job sent just now (PrintNumber 1), one sent five minutes ago (2), both still in progress
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                    "INSERT INTO [dbo].[PrintReceipts] ([SalesOrderID],[PrinterID],[PrintNumber],[Status],[FlagUseReserve],[CreatedTime],[StartingTime]) VALUES (@Id,0,1,1,0,GETDATE(),GETDATE());" +
                    "INSERT INTO [dbo].[PrintReceipts] ([SalesOrderID],[PrinterID],[PrintNumber],[Status],[FlagUseReserve],[CreatedTime],[StartingTime]) VALUES (@Id,0,2,1,0,GETDATE(),DATEADD(minute,-5,GETDATE()))",
                    new SqlParameter("@Id", id));

                new BELVANIA.PrintEnginee.Print().CheckPrintingJobTimeout();

                Assert.Equal(1, Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [Status] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @Id AND [PrintNumber] = 1", new SqlParameter("@Id", id))));
                Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [Status] FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @Id AND [PrintNumber] = 2", new SqlParameter("@Id", id))));
            }
            finally
            {
                // Runs even when an assertion fails, and before Pool.Close because it needs the
                // open connection.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, "DELETE FROM [dbo].[PrintReceipts] WHERE [SalesOrderID] = @Id", new SqlParameter("@Id", id));
                Pool.Close(conn);
            }
        }
    }
}
