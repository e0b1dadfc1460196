using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.Data;

namespace BELVANIA.Business
{
    /// <summary>
    /// The calls Terminal makes to another terminal (each wrapped there in a thread with a time-out).
    /// They go straight to that terminal's database through the connection pool.
    /// </summary>
    public static class TerminalClient
    {
        public static UsedTable GetRemoteUsedTable(Terminal terminal, int TableID)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(terminal.TerminalNumber, "TerminalClient.GetRemoteUsedTable");
            if (conn == null)
                return null;
            try
            {
                using (SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text,
                    "SELECT [TableID], [TableStausID], [TerminalNumber], [SalesOrderID] FROM [dbo].[UsedTable] WHERE [TableID] = @TableID",
                    new SqlParameter("@TableID", TableID)))
                {
                    if (reader.Read())
                        return new UsedTable(reader.GetInt32(0), (TableStaus)reader.GetInt32(1),
                            reader.IsDBNull(2) ? string.Empty : reader.GetString(2), reader.IsDBNull(3) ? string.Empty : reader.GetString(3));
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "TerminalClient.GetRemoteUsedTable");
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return null;
        }

        /// <summary>
        /// Writes the (already flagged) order to the terminal that holds it.
        /// </summary>
        public static bool SaveChecekedSalesOrder(Terminal terminal, SalesOrder order)
        {
            return order.Update(terminal.TerminalNumber);
        }

        public static bool IsConnectable(Terminal terminal)
        {
            return ConnectionPool.ConnectionPool.IsConnect(terminal.TerminalNumber);
        }

        /// <summary>
        /// Marks the local terminal on line in the remote terminal's table of terminals.
        /// </summary>
        public static bool SetTerminalOnLineStatus(Terminal LocalTerminal, Terminal RemoteTerminal)
        {
            return TerminalDAL.UpdateOnLine(LocalTerminal.TerminalNumber, true, RemoteTerminal.TerminalNumber);
        }

        public static bool SetRemoteTerminalRegisterStatus(Terminal terminal, bool isOpening)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(terminal.TerminalNumber, "TerminalClient.SetRemoteTerminalRegisterStatus");
            if (conn == null)
                return false;
            try
            {
                return SqlHelper.ExecuteNonQuery(conn, CommandType.Text,
                    "UPDATE [dbo].[Terminal] SET [FlagOpening] = @FlagOpening WHERE [TerminalNumber] = @TerminalNumber",
                    new SqlParameter("@FlagOpening", isOpening), new SqlParameter("@TerminalNumber", terminal.TerminalNumber)) > 0;
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "TerminalClient.SetRemoteTerminalRegisterStatus");
                return false;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        public static bool GetRemoteTerminalRegisterStatus(Terminal terminal)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(terminal.TerminalNumber, "TerminalClient.GetRemoteTerminalRegisterStatus");
            if (conn == null)
                return false;
            try
            {
                object value = SqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT [FlagOpening] FROM [dbo].[Terminal] WHERE [TerminalNumber] = @TerminalNumber",
                    new SqlParameter("@TerminalNumber", terminal.TerminalNumber));
                return value != null && value != DBNull.Value && Convert.ToBoolean(value);
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "TerminalClient.GetRemoteTerminalRegisterStatus");
                return false;
            }
            finally
            {
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Saves the customer on the other terminal.
        /// </summary>
        public static bool Synchronize(Customer customer, Terminal terminal)
        {
            return customer.Save(terminal.TerminalNumber) != null;
        }
    }
}
