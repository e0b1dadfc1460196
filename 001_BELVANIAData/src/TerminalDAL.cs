/*
 * Reads and writes rows of the [dbo].[Terminal] table by building SQL text in a StringBuilder and
 * running it through SqlHelper or SqlServer. The connection comes from ConnectionPool, or, for
 * most reads, from DatabaseHelper when the pool returns null. Every read selects the same twelve
 * columns in the same order, because TerminalInfo's reader constructor maps them by ordinal. Each
 * read closes its reader and connection itself and logs failures through Cache.WriteLog instead of
 * throwing. Writes that accept a SqlConnection close it once the statement has run, so the caller
 * must not reuse it, and string values pass through EscapeSqlText before being quoted while
 * condition strings are inserted unchanged after WHERE.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BELVANIA.ConnectionPool;
using BELVANIA;

namespace BELVANIA.Data
{
    /// <summary>
    /// Holds no state: every method either obtains and closes its own connection or closes the one
    /// handed to it.
    /// </summary>
    [Serializable]
    public static class TerminalDAL
    {
        /// <summary>
        /// Returns every matching terminal. It first asks the pool for the connection of the given
        /// terminal number, together with a fixed caller string, and falls back to DatabaseHelper
        /// if that is null. On a query failure it logs and returns the rows read so far. With no
        /// connection at all it returns an empty list.
        /// </summary>
        public static List<TerminalInfo> GetTerminalInfos(string condition, string TerminalNumber)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // The column order here must match ordinals 0 to 11 read by
            // TerminalInfo.LoadFromReader; adding or reordering a column shifts every field that
            // follows it.
            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalTypeID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer],{0}", Environment.NewLine);
            // The last column has no trailing comma so the FROM line can follow directly.
            stringBuilder.AppendFormat("\t\t[FlagOnLine]{0}", Environment.NewLine);

            stringBuilder.AppendFormat("FROM [dbo].[Terminal]{0}", Environment.NewLine);
            // condition is inserted verbatim and must be a complete predicate, e.g.
            // "[TerminalNumber] = '001'" produces WHERE [TerminalNumber] = '001'; null or empty
            // selects the whole table.
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "TerminalInfo.GetTerminalInfos");

            List<TerminalInfo> terminalInfos = new List<TerminalInfo>();
            if (sqlConn == null)
            {
                sqlConn = DatabaseHelper.GetDatabaseConnection();
            }

            // Both sources can yield null, in which case no query runs and the empty list is
            // returned.
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        // One TerminalInfo per row, filled from the current reader position by
                        // column ordinal.
                        terminalInfos.Add(new TerminalInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Any failure in the query or in mapping a row is logged with the SQL text and
                    // swallowed, so the caller gets whatever rows were added before the error.
                    Cache.WriteLog(1, "Sql:" + Sql, ex.Message);
                }

                // Reached whether or not the query failed, since the catch does not rethrow.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return terminalInfos;
        }

        /// <summary>
        /// Same query and error handling as the overload above, but the connection always comes
        /// from DatabaseHelper and never from the pool.
        /// </summary>
        public static List<TerminalInfo> GetTerminalInfos(string condition)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalTypeID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOnLine]{0}", Environment.NewLine);

            stringBuilder.AppendFormat("FROM [dbo].[Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            List<TerminalInfo> terminalInfos = new List<TerminalInfo>();
            SqlConnection sqlConn = DatabaseHelper.GetDatabaseConnection();

            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        terminalInfos.Add(new TerminalInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, ex.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return terminalInfos;
        }

        /// <summary>
        /// Limits the result to count rows via TOP. With count 0 the list is empty. A negative
        /// count makes SQL Server reject the statement, which is logged and also yields an empty
        /// list. No ORDER BY is added, so which rows are returned is up to the server.
        /// </summary>
        public static List<TerminalInfo> GetTerminalInfos(string condition, int count)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalTypeID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOnLine]{0}", Environment.NewLine);

            stringBuilder.AppendFormat("FROM [dbo].[Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            List<TerminalInfo> terminalInfos = new List<TerminalInfo>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();//不指定门店时读取本地Terminal信息
            if (sqlConn == null)
            {
                sqlConn = DatabaseHelper.GetDatabaseConnection();
            }

            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        terminalInfos.Add(new TerminalInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, ex.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return terminalInfos;
        }

        /// <summary>
        /// Returns only the first row the query yields. It returns null when nothing matches, when
        /// no connection is available, or when the query fails.
        /// </summary>
        public static TerminalInfo GetTerminalInfo(string condition)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalTypeID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOnLine]{0}", Environment.NewLine);

            stringBuilder.AppendFormat("FROM [dbo].[Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            TerminalInfo terminalInfo = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();//不指定门店时读取本地Terminal信息
            if (sqlConn == null)
            {
                sqlConn = DatabaseHelper.GetDatabaseConnection();//读取总部信息
            }

            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    // if rather than while: any rows after the first are never read.
                    if (reader.Read())
                    {
                        terminalInfo = new TerminalInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, ex.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return terminalInfo;
        }

        /// <summary>
        /// Returns true as soon as the query yields one row, and selects a constant because only
        /// the presence of a row matters. An empty condition therefore reports whether the table
        /// has any row at all, and a failed query reports false.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            stringBuilder.AppendFormat("FROM [dbo].[Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            bool isExist = false;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn == null)
            {
                sqlConn = DatabaseHelper.GetDatabaseConnection();
            }

            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, Sql);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + Sql, ex.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return isExist;
        }
        public static bool UpdateOnLine(string TerminalNumber, bool FlagOnLine)
        {
            // Turning a terminal on first clears FlagOnLine on every row and then sets it on the
            // given one in a single batch, so only that terminal stays flagged online. For
            // example, UpdateOnLine("002", true) leaves only 002 online. Turning one off touches
            // only its own row.
            string Sql = FlagOnLine ? $@"UPDATE [dbo].[Terminal] SET [FlagOnLine]='false';UPDATE [dbo].[Terminal] SET [FlagOnLine]='true' where [TerminalNumber]='{EscapeSqlText(TerminalNumber)}';" : $@"UPDATE [dbo].[Terminal] SET [FlagOnLine]='false' where [TerminalNumber]='{EscapeSqlText(TerminalNumber)}';";

            SqlServer sqlserver = new SqlServer();
            // Always runs against the local terminal's pooled connection, whatever TerminalNumber
            // is passed.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.LocalTerminalNumber, "TerminalDAL.UpdateOnLine");
            if (sqlConn != null)
            {
                sqlserver.Connection = sqlConn;
                sqlserver.CmdText = Sql;
                // The result is true only when Execute returns a value above zero, and the
                // connection is closed before returning.
                bool res = sqlserver.Execute() > 0;
                ConnectionPool.ConnectionPool.Close(sqlConn);
                return res;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets FlagOnLine for one terminal without clearing the others. It runs on the database
        /// reached through GetForBackGround for ToTerminalNumber. The bool is interpolated as
        /// 'True' or 'False', which SQL Server converts to a bit.
        /// </summary>
        public static bool UpdateOnLine(string TerminalNumber, bool FlagOnLine,string ToTerminalNumber)
        {
            string Sql =$@"UPDATE [dbo].[Terminal] SET [FlagOnLine]='{FlagOnLine}' Where [TerminalNumber]='{EscapeSqlText(TerminalNumber)}'";

            SqlServer sqlserver = new SqlServer();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(ToTerminalNumber, "TerminalDAL.UpdateOnLine");

            if (sqlConn != null)
            {
                sqlserver.Connection = sqlConn;
                sqlserver.CmdText = Sql;
                bool res = sqlserver.Execute() > 0;
                ConnectionPool.ConnectionPool.Close(sqlConn);
                return res;
            }
            else
                return false;
        }
        /// <summary>
        /// Writes terminalInfo through the local pooled connection; UpdateRemoteTerminalInfo closes
        /// that connection.
        /// </summary>
        public static void Update(TerminalInfo terminalInfo)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            UpdateRemote(terminalInfo, sqlConn);
        }

        //Web端调用专用，不受本机是否保存门店档案的影响，包括WebClient/btnSavePolicyDetail_Click事件。
        public static void UpdateRemote(TerminalInfo remoteTerminInfo, SqlConnection conn)
        {
            // Pure pass-through; ownership of conn moves to UpdateRemoteTerminalInfo, which closes
            // it.
            UpdateRemoteTerminalInfo(remoteTerminInfo, conn);
        }

        //更新门店信息
        public static void UpdateRemoteTerminalInfo(TerminalInfo remoteTerminInfo, SqlConnection sqlConn)
        {
            // Overwrites every column except TerminalNumber, which serves only as the WHERE key,
            // so this cannot renumber a terminal. A number with no matching row updates nothing
            // and reports nothing.
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("UPDATE [dbo].[Terminal] SET{0}", Environment.NewLine);
            // A null string stays null through EscapeSqlText and String.Format writes null
            // arguments as empty, so a null field is stored as an empty string rather than NULL.
            stringBuilder.AppendFormat("\t\t[TerminalName] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.TerminalName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.IPAddress), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.HostName), Environment.NewLine);
            // TerminalTypeID and FlagOpening are an int and a bool, so they skip escaping; they
            // appear as text such as N'5' or N'True', and SQL Server converts that text to the
            // column type.
            stringBuilder.AppendFormat("\t\t[TerminalTypeID] = N'{0}',{1}", remoteTerminInfo.TerminalTypeID, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening] = N'{0}',{1}", remoteTerminInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.DBInstanceName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.DBName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.DBLoginName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd] = N'{0}',{1}", EscapeSqlText(remoteTerminInfo.DBLoginPwd), Environment.NewLine);
            // Bools format as True or False, which SQL Server accepts for a bit column.
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer] = '{0}',{1}", remoteTerminInfo.FlagCashDrawer, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOnLine] = '{0}'{1}", remoteTerminInfo.FlagOnLine, Environment.NewLine);
            stringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber] = '{0}'{1}", EscapeSqlText(remoteTerminInfo.TerminalNumber), Environment.NewLine);

            string strSql = stringBuilder.ToString();

            // With a null connection nothing runs and no error is raised. An exception from
            // ExecuteNonQuery propagates to the caller, unlike the reads, which log it.
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        /// <summary>
        /// Inserts through the local pooled connection; returns the same instance on success and
        /// null when the pool gives no connection.
        /// </summary>
        public static TerminalInfo Insert(TerminalInfo terminalInfo)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return Insert(terminalInfo, sqlConn);
        }

        /// <summary>
        /// Values follow the column list one for one, and TerminalNumber is supplied by the caller
        /// rather than generated. sqlConn is closed here after the insert, and any database error
        /// propagates to the caller.
        /// </summary>
        public static TerminalInfo Insert(TerminalInfo terminalInfo, SqlConnection sqlConn)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.AppendFormat("INSERT INTO [dbo].[Terminal] ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[IPAddress],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[HostName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[TerminalTypeID],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOpening],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBInstanceName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginName],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[DBLoginPwd],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagCashDrawer],{0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\t[FlagOnLine]{0}", Environment.NewLine);
            // Same N'...' quoting and null-to-empty behaviour as the UPDATE; the two bool flags
            // are written without the N prefix.
            stringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.TerminalNumber), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.TerminalName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.IPAddress), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.HostName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", terminalInfo.TerminalTypeID, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", terminalInfo.FlagOpening, Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.DBInstanceName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.DBName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.DBLoginName), Environment.NewLine);
            stringBuilder.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(terminalInfo.DBLoginPwd), Environment.NewLine);
            stringBuilder.AppendFormat("\t\t'{0}', {1}", terminalInfo.FlagCashDrawer, Environment.NewLine);
            stringBuilder.AppendFormat("\t\t'{0}' {1}", terminalInfo.FlagOnLine, Environment.NewLine);
            stringBuilder.AppendFormat("){0}", Environment.NewLine);

            string strSql = stringBuilder.ToString();

            if (sqlConn != null)
            {
                // The scalar result is ignored; the passed-in object is returned unchanged as the
                // sign of success.
                SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                return terminalInfo;
            }
            return null;
        }

        /// <summary>
        /// Uses the local pooled connection; an empty condition deletes every row in Terminal.
        /// </summary>
        public static void Delete(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, sqlConn);
        }

        /// <summary>
        /// condition is raw SQL after WHERE, as in the reads, and null or empty removes all rows.
        /// sqlConn is closed after the statement runs, and errors propagate to the caller.
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("DELETE FROM [Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) stringBuilder.AppendFormat("WHERE {0}", condition);

            string Sql = stringBuilder.ToString();

            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        //Web端调用专用，不受本机是否保存门店档案的影响，方便删除远程门店信息，包括WebClient/btnDeletePolicy_Click事件。
        public static void DeleteRemote(string condition, SqlConnection conn)
        {
            // Pass-through; DeleteRemoteTerminalInfo closes conn.
            DeleteRemoteTerminalInfo(condition, conn);
        }

        //删除门店信息
        public static void DeleteRemoteTerminalInfo(string condition, SqlConnection sqlConn)
        {
            // Unlike Delete, condition here is a terminal number that is escaped and compared with
            // [TerminalNumber], e.g. "A'1" becomes WHERE [TerminalNumber] = 'A''1'. Null or empty
            // still deletes every row.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("DELETE FROM [Terminal]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                stringBuilder.AppendFormat("WHERE {0}", Environment.NewLine);
                stringBuilder.AppendFormat("    [TerminalNumber] = '{0}'{1}", EscapeSqlText(condition), Environment.NewLine);
            }

            string Sql = stringBuilder.ToString();

            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, Sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null comes back as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
