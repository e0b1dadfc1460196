/*
 * Reads and writes rows of the [dbo].[UsedTable] SQL Server table and copies those rows between
 * terminal databases. Each row holds a table ID, status, terminal number, order IDs, printed flag,
 * user and timestamps. UsedTableDAL builds T-SQL text by string formatting, runs it through
 * SqlHelper or SqlServer on connections taken from ConnectionPool, and hands each connection back
 * with Close. Most of its methods log errors with Cache.WriteLog and swallow them, so callers see
 * an empty list, null or false instead of an exception. The nested Monkey class holds one
 * UsedTableInfo in _UsedTable and a list of terminal numbers, and uses parameterized commands to
 * push, update or delete that row on each terminal. To gather rows from all terminals, both
 * classes start worker threads that add to a lock-protected list, poll for a fixed time, snapshot
 * the list and then rewrite the local table from the snapshot.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using BELVANIA.ConnectionPool;
using System.IO;
namespace BELVANIA.Data
{
    /// <summary>
    /// 数据库访问层／BELVANIA／功能处理信息表
    /// </summary>
    public class UsedTableDAL
    {
        /// <summary>
        /// Keys are terminal numbers: GetRemotingUsedTables starts one reader thread for every key
        /// other than the local terminal, and returns at once when the dictionary is empty.
        /// </summary>
        public Dictionary<string, string> ConnentionStringList = new Dictionary<string, string>();
        /// <summary>
        /// Holds the last result of GetUsedTableInfo; it is reset to null at the start of each
        /// call, so it is null whenever no row was read, no connection was available or the query
        /// failed.
        /// </summary>
        private UsedTableInfo usedTableInfo = null;
        /// <summary>
        /// Reused result list of GetUsedTableInfos: it is cleared and refilled on every call and
        /// the same instance is returned, so a list a caller kept from an earlier call changes when
        /// the method runs again.
        /// </summary>
        private List<UsedTableInfo> usedTableInfos = new List<UsedTableInfo>();
        /// <summary>
        /// Rows gathered from remote terminals by the GetRemoting threads; AddUsedTable writes it
        /// under lock(this) and GetRemotingUsedTables copies it under the same lock before writing
        /// to the local table.
        /// </summary>
        private List<UsedTableInfo> AllUsed = new List<UsedTableInfo>();
        /// <summary>
        /// 获取实体类列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>功能处理信息表列表</returns>
        public List<UsedTableInfo> GetUsedTableInfos(string condition)
        {


            // The selected columns are the ones UsedTableInfo(reader) can read from each row, so
            // adding a column to the entity means adding it to this list as well.
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("SELECT {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[CreatedDate],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID]{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);
            // The condition text is appended verbatim after WHERE, so it must be a complete T-SQL
            // predicate with its own quoting, for example "[TableID] = 5"; a null or empty
            // condition selects every row.
            if (!string.IsNullOrEmpty(condition)) sbStatement.AppendFormat("WHERE {0}", condition);

            string strStatemnet = sbStatement.ToString();
            // Clearing before the connection check means that when Get yields no connection the
            // method returns an empty list, not the rows of the previous call.
            usedTableInfos.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // Only this method checks the state; when the pooled connection is not open,
                    // another one is requested from the pool and used for the query.
                    if (conn.State != System.Data.ConnectionState.Open)
                        conn = ConnectionPool.ConnectionPool.Get();
                    // Rows are read one by one into new UsedTableInfo objects; if an exception
                    // happens midway, the list keeps the rows already added and those are what the
                    // caller receives.
                    var reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strStatemnet);
                    while (reader.Read())
                    {
                        usedTableInfos.Add(new UsedTableInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    // The error is logged with the full statement and then swallowed, so the
                    // caller cannot tell a failed query from an empty table.
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                // The connection goes back to the pool on both the success and the error path,
                // because the catch does not rethrow.
                ConnectionPool.ConnectionPool.Close(conn);
            }

            // The returned list is the shared usedTableInfos field, not a copy.
            return usedTableInfos;
        }

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>功能处理信息表</returns>
        public UsedTableInfo GetUsedTableInfo(string condition)
        {


            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("SELECT {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[CreatedDate],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID]{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);
            // Same selection as GetUsedTableInfos; only the first row is kept, so for a condition
            // that matches several rows the one returned depends on the order SQL Server delivers
            // them.
            if (!string.IsNullOrEmpty(condition)) sbStatement.AppendFormat("WHERE {0}", condition);

            string strStatemnet = sbStatement.ToString();
            // Resetting the shared field first makes the method return null when there is no
            // connection, no matching row or an error.
            usedTableInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    var reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strStatemnet);
                    if (reader.Read())
                    {
                        usedTableInfo = new UsedTableInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return usedTableInfo;
        }

        /// <summary>
        /// 存在性查询
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>是否存在</returns>
        public bool IsExist(string condition)
        {

            StringBuilder sbStatement = new StringBuilder();
            // Selects a constant for each matching row; only whether the reader yields a first row
            // matters, so no column is read. With an empty condition the result is true whenever
            // the table has any row at all.
            sbStatement.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) sbStatement.AppendFormat("WHERE {0}", condition);

            string strStatemnet = sbStatement.ToString();
            bool isExist = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    var reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strStatemnet);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    // The reader is closed before the connection is returned; on an exception this
                    // line is skipped and only the connection is closed below.
                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            // False covers three cases alike: no connection, no matching row, and a failed query.
            return isExist;
        }

        /// <summary>
        /// Same existence test as IsExist, but the connection comes from GetForBackGround with the
        /// local terminal number and a tag naming this method, instead of the parameterless Get.
        /// </summary>
        public bool IsExistByBack(string condition)
        {

            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) sbStatement.AppendFormat("WHERE {0}", condition);

            string strStatemnet = sbStatement.ToString();
            bool isExist = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.LocalTerminalNumber, "UsedTable.IsExistByBack");
            if (conn != null)
            {
                try
                {
                    var reader = SqlHelper.ExecuteReader(conn, CommandType.Text, strStatemnet);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return isExist;
        }
        /// <summary>
        /// Overwrites every column except CreatedDate of the row whose TableID matches, on a
        /// connection from the parameterless GetForBackGround; no row is inserted when the ID is
        /// absent, and the number of changed rows is not reported.
        /// </summary>
        public void UpdateByBack(UsedTableInfo usedTableInfo)
        {

            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", Environment.NewLine);
            // Values are formatted into the text: status and user ID as numbers inside quotes,
            // FlagPrinted as True or False, which SQL Server converts to bit, and LastUpdateTime
            // in the current culture's default DateTime format. Only TerminalNumber and IDS go
            // through SqlLiteral.
            sbStatement.AppendFormat("\t\t[TableStausID] = N'{0}',{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber] = N'{0}',{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted]= N'{0}',{1}", usedTableInfo.FlagPrinted, Environment.NewLine);
            // SalesOrderID is written from the IDS property, not from SalesOrderID, so the stored
            // text is whatever IDS yields for this object.
            sbStatement.AppendFormat("\t\t[SalesOrderID] = '{0}',{1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID] = '{0}',{1}", usedTableInfo.UserID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime] = '{0}'{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("WHERE{0}", Environment.NewLine);
            // The WHERE matches TableID alone, so the row is taken over by
            // usedTableInfo.TerminalNumber whatever terminal owned it before.
            sbStatement.AppendFormat("\t\t[TableID] = '{0}'{1}", usedTableInfo.TableID, Environment.NewLine);

            string strStatemnet = sbStatement.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround();
            if (conn != null)
            {
                try
                {
                    // This ExecuteNonQuery overload receives the terminal number as its second
                    // argument together with the statement; its return value is not used.
                    SqlHelper.ExecuteNonQuery(conn, usedTableInfo.TerminalNumber, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="usedTableInfo">功能处理信息表</param>
        public void Update(UsedTableInfo usedTableInfo)
        {

            // Same UPDATE as UpdateByBack, but run on a connection from the parameterless Get; the
            // TableID-only match means any terminal's row for that table is overwritten.
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID] = N'{0}',{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber] = N'{0}',{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted]= N'{0}',{1}", usedTableInfo.FlagPrinted, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID] = '{0}',{1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID] = '{0}',{1}", usedTableInfo.UserID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime] = '{0}'{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("WHERE{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID] = '{0}'{1}", usedTableInfo.TableID, Environment.NewLine);

            string strStatemnet = sbStatement.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(conn, usedTableInfo.TerminalNumber, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //mobile mode for print receipt
        public void UpdateForMobile(UsedTableInfo usedTableInfo)
        {

            // Builds and runs the same UPDATE as Update on the same kind of connection; a column
            // change made in one of the three UPDATE builders has to be repeated in the others.
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID] = N'{0}',{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber] = N'{0}',{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted]= N'{0}',{1}", usedTableInfo.FlagPrinted, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID] = '{0}',{1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID] = '{0}',{1}", usedTableInfo.UserID, Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime] = '{0}'{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("WHERE{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID] = '{0}'{1}", usedTableInfo.TableID, Environment.NewLine);

            string strStatemnet = sbStatement.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(conn, usedTableInfo.TerminalNumber, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="usedTableInfo">功能处理信息表</param>
        public UsedTableInfo Insert(UsedTableInfo usedTableInfo)
        {
            // A TableID below 1 is treated as no table: nothing is written and the object comes
            // back unchanged. For any other ID the same object is returned as well, so the return
            // value never shows whether the insert succeeded.
            if (usedTableInfo.TableID < 1) return usedTableInfo;
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("INSERT INTO [dbo].[UsedTable] ({0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID]{0}", Environment.NewLine);
            sbStatement.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // Every value, including the numeric TableID, status and UserID, is written as an
            // N'...' string literal and relies on SQL Server's implicit conversion to the column
            // type. CreatedDate is not in the column list, so the column's default, if one is
            // defined, applies.
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.TableID, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.FlagPrinted, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.UserID, Environment.NewLine);
            // SalesOrderID gets the escaped IDS text; a null IDS is formatted as an empty string,
            // which gives ''.
            sbStatement.AppendFormat("\t\t'{0}' {1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("){0}", Environment.NewLine);
            string strStatemnet = sbStatement.ToString();
            // A duplicate TableID or any other SQL error goes only to the log through the catch
            // below.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(conn, usedTableInfo.TerminalNumber, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return usedTableInfo;
        }

        /// <summary>
        /// Upserts one row in a single batch on a background connection. It returns true only when
        /// the UPDATE or INSERT inside reports at least one affected row; a TableID below 1 returns
        /// false without touching the database.
        /// </summary>
        public bool SaveByBack(UsedTableInfo usedTableInfo)
        {
            if (usedTableInfo.TableID < 1) return false;
            StringBuilder sbStatement = new StringBuilder();
            // The batch declares T-SQL variables and assigns them from formatted literals, so each
            // value is written once and reused by the IF tests and by whichever UPDATE or INSERT
            // runs.
            sbStatement.AppendFormat("Declare @TableID int{0}", Environment.NewLine);
            sbStatement.AppendFormat("Declare @SalesOrderID Nvarchar(4000){0}", Environment.NewLine);
            sbStatement.AppendFormat("Declare @TableStausID int{0}", Environment.NewLine);
            sbStatement.AppendFormat("Declare @LastUpdateTime DateTime{0}", Environment.NewLine);
            sbStatement.AppendFormat("Declare @TerminalNumber Nvarchar(50){0}", Environment.NewLine);
            sbStatement.AppendFormat("Declare @FlagPrinted bit{0}", Environment.NewLine);

            sbStatement.AppendFormat("Set @TableID={0}{1}", usedTableInfo.TableID, Environment.NewLine);
            sbStatement.AppendFormat("Set @SalesOrderID='{0}'{1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("Set @TableStausID={0}{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("Set @LastUpdateTime='{0}'{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("Set @TerminalNumber='{0}'{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            // Convert.ToInt32 turns the bool into 1 or 0 for the bit variable; for example, true
            // gives "Set @FlagPrinted=1".
            sbStatement.AppendFormat("Set @FlagPrinted={0}{1}", Convert.ToInt32(usedTableInfo.FlagPrinted), Environment.NewLine);

            // With no row for the TableID, the batch inserts one. If the stored SalesOrderID is
            // shorter than 7 characters, it updates by TableID alone; otherwise it updates only
            // when the stored TerminalNumber equals @TerminalNumber. Example: stored ID '' on
            // 'T2', called with 'T1', and the row passes to 'T1'.
            sbStatement.AppendFormat("If Exists(Select * From [dbo].[UsedTable] Where [TableID]=@TableID){0}", Environment.NewLine);
            sbStatement.AppendFormat("Begin{0}", Environment.NewLine);
            // Len of a NULL SalesOrderID is NULL, so the comparison is not true and such a row
            // takes the else branch, which also requires a matching terminal number.
            sbStatement.AppendFormat("\tIf Exists(Select * From [dbo].[UsedTable] Where [TableID] =@TableID And Len([SalesOrderID])<7){0}", Environment.NewLine);
            sbStatement.AppendFormat("\tBegin{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tUpdate [dbo].[UsedTable] {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tSet TableStausID=@TableStausID ,TerminalNumber=@TerminalNumber,FlagPrinted=@FlagPrinted,SalesOrderID=@SalesOrderID,LastUpdateTime=@LastUpdateTime{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tWhere [TableID] =@TableID{0} ", Environment.NewLine);
            sbStatement.AppendFormat("\tEnd{0}", Environment.NewLine);
            sbStatement.AppendFormat("else{0}", Environment.NewLine);
            sbStatement.AppendFormat("\tBegin{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tUpdate [dbo].[UsedTable] {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tSet TableStausID=@TableStausID ,TerminalNumber=@TerminalNumber,FlagPrinted=@FlagPrinted,SalesOrderID=@SalesOrderID,LastUpdateTime=@LastUpdateTime{0}", Environment.NewLine);
            // Example for this branch: the stored row has a 12-character order ID and
            // TerminalNumber 'T2' and the call passes 'T1'; no row matches, the count stays 0 and
            // the method returns false.
            sbStatement.AppendFormat("\t\tWhere [TableID] =@TableID  AND TerminalNumber=@TerminalNumber{0} ", Environment.NewLine);
            sbStatement.AppendFormat("\tEnd{0}", Environment.NewLine);
            sbStatement.AppendFormat("End{0}", Environment.NewLine);
            sbStatement.AppendFormat("else{0}", Environment.NewLine);
            sbStatement.AppendFormat("Begin{0}", Environment.NewLine);
            // The insert branch leaves out UserID and CreatedDate, so those columns get their
            // table defaults or NULL.
            sbStatement.AppendFormat("\tInsert Into [dbo].[UsedTable] ([TableID],[SalesOrderID],[TableStausID],[TerminalNumber],[FlagPrinted],[LastUpdateTime]) {0}", Environment.NewLine);
            sbStatement.AppendFormat("\tValues(@TableID,@SalesOrderID,@TableStausID,@TerminalNumber,@FlagPrinted,@LastUpdateTime){0}", Environment.NewLine);
            sbStatement.AppendFormat("End{0}", Environment.NewLine);

            // The -1 stays when there is no connection or the batch throws, so both cases return
            // false, the same as an update that matched nothing.
            int ChangeRows = -1;
            string strStatemnet = sbStatement.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.LocalTerminalNumber, "UsedTable.InsertByBack");
            if (conn != null)
            {
                try
                {
                    // ExecuteNonQuery counts rows touched by the UPDATE or INSERT; the variable
                    // assignments and IF EXISTS reads add nothing, so when at most one row has the
                    // TableID the result is 0 or 1.
                    ChangeRows = SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return ChangeRows > 0;
        }
        /// <summary>
        /// Plain INSERT on a background connection; unlike Insert, it leaves out UserID and writes
        /// LastUpdateTime as a non-Unicode literal. A TableID below 1 skips the insert, the same
        /// object is returned either way, and a duplicate-key or other error only goes to the log.
        /// </summary>
        public UsedTableInfo InsertByBack(UsedTableInfo usedTableInfo)
        {
            if (usedTableInfo.TableID < 1) return usedTableInfo;
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("INSERT INTO [dbo].[UsedTable] ({0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID]{0}", Environment.NewLine);
            sbStatement.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.TableID, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.TableStausID, Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", SqlLiteral(usedTableInfo.TerminalNumber), Environment.NewLine);
            sbStatement.AppendFormat("\t\tN'{0}',{1}", usedTableInfo.FlagPrinted, Environment.NewLine);
            sbStatement.AppendFormat("\t\t'{0}',{1}", usedTableInfo.LastUpdateTime, Environment.NewLine);
            sbStatement.AppendFormat("\t\t'{0}' {1}", SqlLiteral(usedTableInfo.IDS), Environment.NewLine);
            sbStatement.AppendFormat("){0}", Environment.NewLine);

            string strStatemnet = sbStatement.ToString();
            // The connection comes from GetForBackGround for the local terminal, tagged with this
            // method's name.
            SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.LocalTerminalNumber, "UsedTable.InsertByBack");
            if (conn != null)
            {
                try
                {
                   SqlHelper.ExecuteNonQuery(conn, usedTableInfo.TerminalNumber, strStatemnet);
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.EORROR,"Sql:" + strStatemnet, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return usedTableInfo;
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="condition">删除条件</param>
        public void Delete(string condition)
        {

            StringBuilder sbStatement = new StringBuilder();
            // An empty or null condition leaves out the WHERE clause and removes every row in
            // UsedTable; otherwise the condition is appended verbatim like in the SELECT methods.
            sbStatement.AppendFormat("DELETE FROM [UsedTable]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) sbStatement.AppendFormat("WHERE {0}", condition);

            string strStatemnet = sbStatement.ToString();
            // Deletion uses a background connection for the local terminal, tagged
            // "UsedTable.InsertByBack".
            SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.LocalTerminalNumber, "UsedTable.InsertByBack");
            if (conn != null)
            {
                // There is no try/catch in this method, so an exception from ExecuteNonQuery
                // propagates to the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strStatemnet);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// 远程网关数据
        /// </summary>
        /// <param name="local">本地终端号</param>
        public void GetRemotingUsedTables(string local)
        {
            // With no configured terminals the method returns before clearing AllUsed or touching
            // the local table.
            if (ConnentionStringList.Count == 0) return;
            AllUsed.Clear();
            List<Thread> allThread = new List<Thread>();
            // Starts one background thread per terminal other than the local one. Each thread runs
            // GetRemoting, which reads that terminal's own rows and adds them to AllUsed; the
            // threads run concurrently, so the order of rows in AllUsed varies.
            foreach (string tn in ConnentionStringList.Keys)
            {
                if (tn != ConnectionPool.ConnectionPool.LocalTerminalNumber)
                {
                    Thread gert = new Thread(GetRemoting);
                    allThread.Add(gert);
                    gert.IsBackground = true;
                    gert.Start(tn);
                }

            }
            // The wait allows up to 11 passes of 500 ms, about 5.5 seconds in total, and ends
            // sooner once every thread has been removed as Stopped. Threads still running after
            // that keep going in the background, and rows they add after the snapshot below are
            // not written locally.
            int i = 11;
            while ((i--) > 0 && allThread.Count > 0)
            {
                Thread.Sleep(500);
                for (int t = 0; t < allThread.Count; t++)
                {
                    if (allThread[t].ThreadState == ThreadState.Stopped)
                    {
                        allThread.RemoveAt(t);
                    }
                }
            }
            // 取到全部，写入本地
            SqlServer db = new SqlServer();
            // The merge target is the connection from the parameterless Get, which the line-above
            // comment calls local.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                db.Connection = conn;
                // Removes every local row not owned by local before the remote rows are merged
                // back, with quotes in local doubled. A null local is formatted as an empty
                // string, so the filter becomes TerminalNumber != ''. Rows with a NULL
                // TerminalNumber do not satisfy != and stay.
                db.CmdText = string.Format("DELETE FROM [UsedTable] where [TerminalNumber] != '{0}'", local == null ? local : local.Replace("'", "''"));
                db.Execute();
                ConnectionPool.ConnectionPool.Close(conn);

                List<UsedTableInfo> collected;
                // The snapshot is copied under the same lock AddUsedTable uses, so the loop below
                // works on a fixed list while late threads may still be adding to AllUsed.
                lock (this)
                {
                    collected = new List<UsedTableInfo>(AllUsed);
                }
                foreach (UsedTableInfo t in collected)
                {
                    //更新
                    StringBuilder sbStatement = new StringBuilder();
                    // Each remote row is merged by first running an UPDATE by TableID; if that
                    // reports fewer than one affected row, an INSERT that also carries CreatedDate
                    // follows. Example: remote TableID 12 is absent locally, so the UPDATE returns
                    // 0 and the INSERT adds it.
                    sbStatement.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[TableStausID] = N'{0}',{1}", t.TableStausID, Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[TerminalNumber] = N'{0}',{1}", SqlLiteral(t.TerminalNumber), Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[FlagPrinted]= N'{0}',{1}", t.FlagPrinted, Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[SalesOrderID] = '{0}',{1}", SqlLiteral(t.IDS), Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[LastUpdateTime] = '{0}',{1}", t.LastUpdateTime, Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[UserID] = '{0}'{1}", t.UserID, Environment.NewLine);
                    sbStatement.AppendFormat("WHERE{0}", Environment.NewLine);
                    sbStatement.AppendFormat("\t\t[TableID] = '{0}'{1}", t.TableID, Environment.NewLine);

                    // Each statement gets its own pooled connection, closed before the next is
                    // taken; on the insert path the UPDATE's connection is closed and a fresh one
                    // is fetched for the INSERT.
                    conn = ConnectionPool.ConnectionPool.Get();
                    db.Connection = conn;
                    db.CmdText = sbStatement.ToString();
                    // The update-then-insert decision rests only on Execute's count; a negative
                    // count is also below 1 and leads to an insert attempt.
                    if (db.Execute() < 1)
                    {

                        //插入
                        sbStatement = new StringBuilder();
                        sbStatement.AppendFormat("INSERT INTO [dbo].[UsedTable] ({0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\t[CreatedDate]{0}", Environment.NewLine);
                        sbStatement.AppendFormat(") VALUES ({0}", Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", t.TableID, Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", t.TableStausID, Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", SqlLiteral(t.TerminalNumber), Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", SqlLiteral(t.IDS), Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", t.FlagPrinted, Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", t.LastUpdateTime, Environment.NewLine);
                        sbStatement.AppendFormat("\t\tN'{0}',{1}", t.UserID, Environment.NewLine);
                        // CreatedDate is formatted with the current culture, like LastUpdateTime,
                        // and written as an N'...' literal.
                        sbStatement.AppendFormat("\t\tN'{0}' {1}", t.CreatedDate, Environment.NewLine);
                        sbStatement.AppendFormat("){0}", Environment.NewLine);

                        ConnectionPool.ConnectionPool.Close(conn);
                        conn = ConnectionPool.ConnectionPool.Get();
                        db.Connection = conn;
                        db.CmdText = sbStatement.ToString();
                        db.Execute();
                    }
                    ConnectionPool.ConnectionPool.Close(conn);


                }
            }
        }

        /// <summary>
        /// Adds under lock(this) because several GetRemoting threads call it at once. Contains uses
        /// UsedTableInfo's Equals, which is reference equality unless that type overrides it; newly
        /// created objects are then always added.
        /// </summary>
        private void AddUsedTable(UsedTableInfo ut)
        {
            lock (this)
            {
                if (!AllUsed.Contains(ut))
                {
                    AllUsed.Add(ut);
                }
            }
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside '...' in the built statements, for
        /// example O'Brien becomes O''Brien; null stays null, and String.Format writes it as an
        /// empty string.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //取终端桌台信息
        private void GetRemoting(object con)
        {
            // Thread entry point that receives the terminal number as an object from Thread.Start.
            // The SELECT filters on that terminal and does not return TerminalNumber, so the
            // indexes are 0 TableID, 1 status, 2 SalesOrderID, 3 FlagPrinted, 4 CreatedDate, 5
            // LastUpdateTime, 6 UserID.
            string terminalNumber = Convert.ToString(con);
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("SELECT {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[CreatedDate],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID]{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);
            sbStatement.AppendFormat("Where [TerminalNumber]='{0}'{1}", terminalNumber.Replace("'", "''"), Environment.NewLine);

            SqlServer db = new SqlServer();

            // The connection is for the remote terminal's database; when none is available the
            // thread ends without adding rows.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(terminalNumber,"UsedTableDAL.GetRemoting");
            if (conn != null)
            {
                db.Connection = conn;
                db.CmdText = sbStatement.ToString();
                IList<IList<string>> allUsedTable = db.RowsList();
                // The connection goes back to the pool right after RowsList, before the strings
                // are converted.
                ConnectionPool.ConnectionPool.Close(conn);
                for (int i = 0; i < allUsedTable.Count; i++)
                {
                    UsedTableInfo ut = new UsedTableInfo();
                    // TableID must parse as an integer. A status stored as NULL arrives as an
                    // empty string, and "0" + "" parses to 0, while "3" becomes "03" and parses to
                    // 3.
                    ut.TableID = Convert.ToInt32(allUsedTable[i][0]);
                    ut.TableStausID = Convert.ToInt32("0" + allUsedTable[i][1]);
                    // The terminal number comes from the thread argument because the query did not
                    // select it; UserID at index 6 is not copied.
                    ut.TerminalNumber = terminalNumber;
                    ut.SalesOrderID = allUsedTable[i][2];
                    // FlagPrinted is false for an empty string and otherwise must read True or
                    // False; CreatedDate must parse, whereas an empty LastUpdateTime falls back to
                    // the current time.
                    ut.FlagPrinted = !String.IsNullOrEmpty(allUsedTable[i][3]) && Convert.ToBoolean(allUsedTable[i][3]);
                    ut.CreatedDate = Convert.ToDateTime(allUsedTable[i][4]);
                    ut.LastUpdateTime = allUsedTable[i][5].Length > 0 ? Convert.ToDateTime(allUsedTable[i][5]) : DateTime.Now;
                    AddUsedTable(ut);
                }
            }
        }

        /// <summary>
        /// 获取全部会打印桌台
        /// </summary>
        /// <returns></returns>
        public List<UsedTableInfo> GetAllUsedTableInfo()
        {


            // Reads every row of the default-connection UsedTable with no filter. The indexes are
            // 0 TableID, 1 status, 2 TerminalNumber, 3 SalesOrderID, 4 FlagPrinted, 5 CreatedDate
            // and 6 LastUpdateTime; UserID is selected at 7 but not copied.
            StringBuilder sbStatement = new StringBuilder();
            sbStatement.AppendFormat("SELECT {0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[CreatedDate],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            sbStatement.AppendFormat("\t\t[UserID]{0}", Environment.NewLine);
            sbStatement.AppendFormat("FROM [dbo].[UsedTable]{0}", Environment.NewLine);

            string strStatemnet = sbStatement.ToString();
            // A new list is built for each call, unlike GetUsedTableInfos, so earlier results held
            // by callers are not changed.
            List<UsedTableInfo> all = new List<UsedTableInfo>();
            SqlServer db = new SqlServer();

            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                db.Connection = conn;
                db.CmdText = strStatemnet;
                IList<IList<string>> allUsedTable = db.RowsList();
                // No connection gives an empty list; a conversion exception inside the loop is not
                // caught in this method and reaches the caller.
                ConnectionPool.ConnectionPool.Close(conn);
                for (int i = 0; i < allUsedTable.Count; i++)
                {
                    UsedTableInfo ut = new UsedTableInfo();
                    ut.TableID = Convert.ToInt32(allUsedTable[i][0]);
                    ut.TableStausID = Convert.ToInt32("0" + allUsedTable[i][1]);
                    ut.TerminalNumber = allUsedTable[i][2];
                    ut.SalesOrderID = allUsedTable[i][3];
                    ut.FlagPrinted = !String.IsNullOrEmpty(allUsedTable[i][4]) && Convert.ToBoolean(allUsedTable[i][4]);
                    ut.CreatedDate = Convert.ToDateTime(allUsedTable[i][5]);
                    ut.LastUpdateTime = allUsedTable[i][6].Length > 0 ? Convert.ToDateTime(allUsedTable[i][6]) : DateTime.Now;
                    all.Add(ut);
                }
            }

            return all;
        }

        /// <summary>
        /// Holds one UsedTableInfo (_UsedTable) and the terminal numbers in
        /// _AllTerminalConnectionString. Set the row through Set or a constructor before Save,
        /// Update, AddNew, DeleteByBack or the delete methods, and set the terminal list before
        /// anything that loops over it or checks membership in it.
        /// </summary>
        public class Monkey
        {
            #region 属性

            /// <summary>
            /// The row that Save, Update, AddNew, UpdateStatus, ChangeTableByOrderID and the delete
            /// methods operate on; it starts as a new UsedTableInfo.
            /// </summary>
            private UsedTableInfo _UsedTable = new UsedTableInfo();
            /// <summary>
            /// Rows gathered by the GetRemoting threads, guarded by lock(this) on the Monkey
            /// instance.
            /// </summary>
            List<UsedTableInfo> AllUsed = new List<UsedTableInfo>();
            /// <summary>
            /// Terminal numbers to work on; every assignment path through the constructors and the
            /// setter drops the console terminal number.
            /// </summary>
            private List<string> _AllTerminalConnectionString = new List<string>();

            //终端列表（不含控制台终端）
            public List<string> AllTerminalConnectionString
            {
                get { return _AllTerminalConnectionString; }
                // FindAll builds a new list, so later changes to the list passed in do not reach
                // this one; assigning null throws.
                set { _AllTerminalConnectionString = value.FindAll(d => d != ConnectionPool.ConnectionPool.ConsoleTerminalNumner); }
            }

            //赋值默认信息变量
            public UsedTableInfo Set
            {
                // Write-only: replaces the row that later calls operate on, and there is no
                // getter.
                set { _UsedTable = value; }
            }

            #endregion

            #region 基本函数区

            #region 构造

            public Monkey()
            {
            }

            public Monkey(List<string> AllTerminalConnectionString)
            {
                // The console number is excluded with an ordinal, case-sensitive comparison here,
                // while Get and save compare ignoring case under the current culture.
                _AllTerminalConnectionString = AllTerminalConnectionString.FindAll(d => d != ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            }

            public Monkey(UsedTableInfo UsedTable, List<string> AllTerminalConnectionString)
            {
                _UsedTable = UsedTable;
                _AllTerminalConnectionString = AllTerminalConnectionString.FindAll(d => d != ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            }

            //初始化终端数据库信息
            public void Init()
            {
                // Gathers rows from every listed terminal except the first and rebuilds the local
                // table from them. The first terminal is treated as the main one: it is not
                // queried, and Init(mian, ...) skips rows it owns. Example: the list T1, T2, T3
                // starts threads for T2 and T3 only.
                AllUsed.Clear();
                List<Thread> allThread = new List<Thread>();
                string mian = string.Empty;
                bool isFirst = true;
                foreach (var tn in _AllTerminalConnectionString)
                {

                    if (isFirst)
                    {
                        isFirst = false;
                        mian = tn;
                    }
                    else
                    {
                        Thread gert = new Thread(GetRemoting);
                        allThread.Add(gert);
                        gert.IsBackground = true;
                        gert.Start(tn);
                    }
                }
                // Waits up to 20 passes of 500 ms, about 10 seconds, and leaves early once all
                // threads have been removed as Stopped.
                int i = 20;
                while ((i--) > 0 && allThread.Count > 0)
                {
                    Thread.Sleep(500);
                    for (int t = 0; t < allThread.Count; t++)
                    {
                        if (allThread[t].ThreadState == ThreadState.Stopped)
                        {
                            allThread.RemoveAt(t);
                        }
                    }
                }
                List<UsedTableInfo> collected;
                // Copies and empties AllUsed in one locked step, so the gathered rows are handed
                // to Init once and the list is empty for the next gather.
                lock (this)
                {
                    collected = new List<UsedTableInfo>(AllUsed);
                    AllUsed.Clear();
                }
                Init(mian, collected);
            }

            /// <summary>
            /// Empties the default-connection UsedTable with TRUNCATE, then inserts every given row
            /// whose TerminalNumber differs from TerminalNumber; with no connection nothing
            /// changes. Each insert is a separate parameterized Execute rather than a formatted
            /// literal.
            /// </summary>
            public void Init(string TerminalNumber, List<UsedTableInfo> AllUsedTable)
            {
                // clear
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    // TRUNCATE removes every row, including rows owned by the main terminal, so
                    // after this call the local table holds only rows copied from the other
                    // terminals.
                    string statement = string.Format("Truncate Table [dbo].[UsedTable]");
                    db.CmdText = statement;
                    db.Execute();

                    // new
                    string statements = "INSERT INTO [dbo].[UsedTable] ([UserID],[TableStausID],[TerminalNumber],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime]) VALUES (@UserID,@TableStausID,@TerminalNumber,@SalesOrderID,@TableID,@CreatedDate,@FlagPrinted,@LastUpdateTime)";
                    db.CmdText = statements;

                    foreach (UsedTableInfo it in AllUsedTable)
                    {
                        // Rows owned by the main terminal are skipped; the comparison is ordinal
                        // and case-sensitive, so 'T1' and 't1' count as different.
                        if (it.TerminalNumber != TerminalNumber)
                        {
                            // The same SqlServer object and command text serve every row, and
                            // Param is called again for each name before each Execute with the
                            // current row's values.
                            db.Param("@UserID", it.UserID);
                            db.Param("@TableStausID", it.TableStausID);
                            db.Param("@TerminalNumber", it.TerminalNumber, 20);
                            db.Param("@SalesOrderID", it.IDS, 4000);
                            db.Param("@TableID", it.TableID);
                            db.Param("@CreatedDate", it.CreatedDate);
                            db.Param("@FlagPrinted", it.FlagPrinted);
                            db.Param("@LastUpdateTime", it.LastUpdateTime);
                            db.Execute();
                        }
                    }
                    ConnectionPool.ConnectionPool.Close(conn);

                }

            }

            /// <summary>
            /// Same gathering as Init(): it skips the first terminal, queries the rest on
            /// background threads and waits up to about 10 seconds. It then returns a copy of
            /// AllUsed without writing anything locally; AllUsed is emptied only at the start of
            /// the next gather.
            /// </summary>
            public List<UsedTableInfo> GetRemoting()
            {
                AllUsed.Clear();
                List<Thread> allThread = new List<Thread>();
                string mian = string.Empty;
                bool isFirst = true;
                foreach (var tn in _AllTerminalConnectionString)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        mian = tn;
                    }
                    else
                    {
                        Thread gert = new Thread(GetRemoting);
                        allThread.Add(gert);
                        gert.IsBackground = true;
                        gert.Start(tn);
                    }
                }
                int i = 20;
                while ((i--) > 0 && allThread.Count > 0)
                {
                    Thread.Sleep(500);
                    for (int t = 0; t < allThread.Count; t++)
                    {
                        if (allThread[t].ThreadState == ThreadState.Stopped)
                        {
                            allThread.RemoveAt(t);
                        }
                    }
                }
                // The copy taken under the lock lets the caller use the result while late threads
                // keep adding to AllUsed.
                List<UsedTableInfo> all = new List<UsedTableInfo>();
                lock (this)
                {
                    all.AddRange(AllUsed);
                }
                return all;
            }

            /// <summary>
            /// 获得全部数据
            /// </summary>
            /// <returns></returns>
            public List<UsedTableInfo> GetAll()
            {
                // Runs [dbo].[GetAllUsedTable] on the default connection through SqlServer. The
                // layout is 0 TableID, 1 status, 2 SalesOrderID, 3 TerminalNumber, 4 CreatedDate,
                // 5 FlagPrinted, 6 LastUpdateTime, 7 UserID.
                SqlServer db = new SqlServer();
                List<UsedTableInfo> AllUsed = new List<UsedTableInfo>();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement = "[dbo].[GetAllUsedTable]";
                    db.CmdText = statement;
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    for (int i = 0; i < UsedTable.Count; i++)
                    {
                        int tid;
                        // Rows whose TableID is not an integer or is 0 or less are skipped, for
                        // example '' or '-1'; the per-terminal overloads below convert without
                        // this check.
                        if (int.TryParse(UsedTable[i][0], out tid) && tid > 0)
                        {
                            UsedTableInfo t = new UsedTableInfo();
                            t.TableID = tid;
                            t.TableStausID = Convert.ToInt32("0" + UsedTable[i][1]);
                            t.SalesOrderID = UsedTable[i][2];
                            t.TerminalNumber = UsedTable[i][3];
                            // Empty CreatedDate and LastUpdateTime fall back to DateTime.Now, and
                            // an empty UserID becomes 0 through the "0" prefix.
                            t.CreatedDate = UsedTable[i][4].Length > 0 ? Convert.ToDateTime(UsedTable[i][4]) : DateTime.Now;
                            t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[i][5]) && Convert.ToBoolean(UsedTable[i][5]);
                            t.LastUpdateTime = UsedTable[i][6].Length > 0 ? Convert.ToDateTime(UsedTable[i][6]) : DateTime.Now;
                            t.UserID = Convert.ToInt32("0" + UsedTable[i][7]);
                            AllUsed.Add(t);
                        }
                    }
                }
                return AllUsed;
            }

            /// <summary>
            /// 获得指定终端服务器全部数据
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <returns></returns>
            public List<UsedTableInfo> GetAll(string TerminalNumber)
            {
                // Same procedure and column layout as GetAll(), but on the given terminal's
                // connection; TableID goes through Convert.ToInt32 without the positive-ID filter,
                // so a non-numeric value throws.
                SqlServer db = new SqlServer();
                List<UsedTableInfo> AllUsed = new List<UsedTableInfo>();

                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.GetAll");
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement = "[dbo].[GetAllUsedTable]";
                    db.CmdText = statement;
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    for (int i = 0; i < UsedTable.Count; i++)
                    {
                        UsedTableInfo t = new UsedTableInfo();
                        t.TableID = Convert.ToInt32(UsedTable[i][0]);
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[i][1]);
                        t.SalesOrderID = UsedTable[i][2];
                        t.TerminalNumber = UsedTable[i][3];
                        t.CreatedDate = UsedTable[i][4].Length > 0 ? Convert.ToDateTime(UsedTable[i][4]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[i][5]) && Convert.ToBoolean(UsedTable[i][5]);
                        t.LastUpdateTime = UsedTable[i][6].Length > 0 ? Convert.ToDateTime(UsedTable[i][6]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[i][7]);
                        AllUsed.Add(t);

                    }
                }
                return AllUsed;
            }

            public List<UsedTableInfo> GetAllByBack(string TerminalNumber)
            {
                // Same read and layout as GetAll(TerminalNumber), but the connection comes from
                // GetForBackGround.
                SqlServer db = new SqlServer();
                List<UsedTableInfo> AllUsed = new List<UsedTableInfo>();

                SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "UsedTableDAL.GetAll");
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement = "[dbo].[GetAllUsedTable]";
                    db.CmdText = statement;
                    IList<IList<string>> UsedTable = db.RowsList();
                    for (int i = 0; i < UsedTable.Count; i++)
                    {
                        UsedTableInfo t = new UsedTableInfo();
                        t.TableID = Convert.ToInt32(UsedTable[i][0]);
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[i][1]);
                        t.SalesOrderID = UsedTable[i][2];
                        t.TerminalNumber = UsedTable[i][3];
                        t.CreatedDate = UsedTable[i][4].Length > 0 ? Convert.ToDateTime(UsedTable[i][4]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[i][5]) && Convert.ToBoolean(UsedTable[i][5]);
                        t.LastUpdateTime = UsedTable[i][6].Length > 0 ? Convert.ToDateTime(UsedTable[i][6]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[i][7]);
                        AllUsed.Add(t);

                    }
                }
                return AllUsed;
            }

            /// <summary>
            /// 获得指定桌台状态
            /// </summary>
            /// <param name="TableID"></param>
            /// <returns></returns>
            public UsedTableInfo GetByTableID(int TableID)
            {
                // Returns null at once when this machine's terminal number equals the console
                // terminal number, compared ignoring case under the current culture; otherwise it
                // reads from the default connection.
                if (ConnectionPool.ConnectionPool.LocalTerminalNumber.Equals(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
                UsedTableInfo t = null;
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement =
                        "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [TableID]=@TableID";
                    db.CmdText = statement;
                    db.Param("@TableID", TableID);
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    // Only the first matching row is used, and TableID is filled from the argument
                    // because the query does not select it. The layout is 0 TerminalNumber, 1
                    // status, 2 SalesOrderID, 3 CreatedDate, 4 FlagPrinted, 5 LastUpdateTime, 6
                    // UserID.
                    if (UsedTable.Count > 0)
                    {
                        int k = 0;
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.CreatedDate = UsedTable[k][3].Length > 0 ? Convert.ToDateTime(UsedTable[k][3]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][4]) && Convert.ToBoolean(UsedTable[k][4]);
                        t.LastUpdateTime = UsedTable[k][5].Length > 0 ? Convert.ToDateTime(UsedTable[k][5]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][6]);
                        t.TableID = TableID;
                    }
                }
                return t;
            }

            /// <summary>
            /// 获得指定订单的桌台状态
            /// </summary>
            /// <param name="SalesOrderID"></param>
            /// <returns></returns>
            public UsedTableInfo GetBySalesOrderIDByBack(string SalesOrderID)
            {
                // Looks up the row whose SalesOrderID matches the whole argument, on a background
                // connection for the local terminal, with the parameter given length 50; it
                // returns null when there is no connection or no match.
                UsedTableInfo t = null;
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(ConnectionPool.ConnectionPool.LocalTerminalNumber, "GetBySalesOrderIDByBack");
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement = "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [SalesOrderID]=@SalesOrderID";
                    db.CmdText = statement;
                    db.Param("@SalesOrderID", SalesOrderID, 50);
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    // This layout adds TableID at index 3: 0 TerminalNumber, 1 status, 2
                    // SalesOrderID, 3 TableID, 4 CreatedDate, 5 FlagPrinted, 6 LastUpdateTime, 7
                    // UserID.
                    if (UsedTable.Count > 0)
                    {
                        int k = 0;
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.TableID = Convert.ToInt32(UsedTable[k][3]);
                        t.CreatedDate = UsedTable[k][4].Length > 0 ? Convert.ToDateTime(UsedTable[k][4]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][5]) && Convert.ToBoolean(UsedTable[k][5]);
                        t.LastUpdateTime = UsedTable[k][6].Length > 0 ? Convert.ToDateTime(UsedTable[k][6]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][7]);
                    }
                }
                return t;
            }

            /// <summary>
            /// 获得指定订单的桌台状态
            /// </summary>
            /// <param name="SalesOrderID"></param>
            /// <returns></returns>
            public UsedTableInfo GetBySalesOrderID(string SalesOrderID)
            {
                // Same lookup on the parameterless Get connection with parameter length 4000; the
                // comparison is against the whole stored SalesOrderID text, and only the first
                // match is returned.
                UsedTableInfo t = null;
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement = "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [SalesOrderID]=@SalesOrderID";
                    db.CmdText = statement;
                    db.Param("@SalesOrderID", SalesOrderID, 4000);
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    if (UsedTable.Count > 0)
                    {
                        int k = 0;
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.TableID = Convert.ToInt32(UsedTable[k][3]);
                        t.CreatedDate = UsedTable[k][4].Length > 0 ? Convert.ToDateTime(UsedTable[k][4]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][5]) && Convert.ToBoolean(UsedTable[k][5]);
                        t.LastUpdateTime = UsedTable[k][6].Length > 0 ? Convert.ToDateTime(UsedTable[k][6]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][7]);
                    }
                }
                return t;
            }

            /// <summary>
            /// 获得指定终端订单
            /// </summary>
            /// <param name="SalesOrderID"></param>
            /// <param name="TerminalNumber"></param>
            /// <returns></returns>
            public UsedTableInfo GetBySalesOrderID(string SalesOrderID, string TerminalNumber)
            {
                // Only listed terminals are queried, so the console terminal and unknown numbers
                // return null without connecting.
                if (!_AllTerminalConnectionString.Contains(TerminalNumber)) return null;

                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.GetBySalesOrderID");
                if (conn == null)
                {
                    return null;
                }
                db.Connection = conn;
                UsedTableInfo t = null;
                string statement =
                    "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [SalesOrderID]=@SalesOrderID";
                db.CmdText = statement;
                db.Param("@SalesOrderID", SalesOrderID, 4000);
                IList<IList<string>> UsedTable = db.RowsList();
                // The same column layout as GetBySalesOrderID applies; only the first matching row
                // is kept.
                if (UsedTable.Count > 0)
                {
                    int k = 0;
                    t = new UsedTableInfo();
                    t.TerminalNumber = UsedTable[k][0];
                    t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                    t.SalesOrderID = UsedTable[k][2];
                    t.TableID = Convert.ToInt32(UsedTable[k][3]);
                    t.CreatedDate = UsedTable[k][4].Length > 0 ? Convert.ToDateTime(UsedTable[k][4]) : DateTime.Now;
                    t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][5]) && Convert.ToBoolean(UsedTable[k][5]);
                    t.LastUpdateTime = UsedTable[k][6].Length > 0 ? Convert.ToDateTime(UsedTable[k][6]) : DateTime.Now;
                    t.UserID = Convert.ToInt32("0" + UsedTable[k][7]);
                }
                return t;
            }

            /// <summary>
            /// 从终端获得桌台完整信息
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <param name="TableID"></param>
            /// <returns></returns>
            public UsedTableInfo Get(string TerminalNumber, int TableID)
            {
                // Refuses the console terminal (compared ignoring case under the current culture)
                // and returns null when no connection is available or no row matches.
                if (TerminalNumber.Equals(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }

                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.Get");
                if (conn == null)
                {
                    return null;
                }
                db.Connection = conn;
                UsedTableInfo t = null;
                string statement =
                    "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [TableID]=@TableID";
                db.CmdText = statement;
                db.Param("@TableID", TableID);
                IList<IList<string>> UsedTable = db.RowsList();
                ConnectionPool.ConnectionPool.Close(conn);
                if (UsedTable.Count > 0)
                {
                    // A conversion failure is swallowed. Because t was already created, the caller
                    // gets an object with the fields set before the failing one, not null.
                    try
                    {
                        int k = 0;
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.TableID = TableID;
                        t.CreatedDate = UsedTable[k][3].Length > 0 ? Convert.ToDateTime(UsedTable[k][3]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][4]) && Convert.ToBoolean(UsedTable[k][4]);
                        t.LastUpdateTime = UsedTable[k][5].Length > 0 ? Convert.ToDateTime(UsedTable[k][5]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][6]);
                    }
                    catch
                    {
                    }
                }
                return t;
            }

            /// <summary>
            /// Same read and layout as Get, through GetForBackGround; a conversion failure likewise
            /// yields a partly filled object.
            /// </summary>
            public UsedTableInfo GetByBack(string TerminalNumber, int TableID)
            {
                if (TerminalNumber.Equals(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "UsedTableDAL.Get");
                if (conn == null)
                {
                    return null;
                }
                db.Connection = conn;
                UsedTableInfo t = null;
                string statement = "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [TableID]=@TableID";
                db.CmdText = statement;
                db.Param("@TableID", TableID);
                IList<IList<string>> UsedTable = db.RowsList();
                if (UsedTable.Count > 0)
                {
                    int k = 0;
                    try
                    {
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.TableID = TableID;
                        t.CreatedDate = UsedTable[k][3].Length > 0 ? Convert.ToDateTime(UsedTable[k][3]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][4]) && Convert.ToBoolean(UsedTable[k][4]);
                        t.LastUpdateTime = UsedTable[k][5].Length > 0 ? Convert.ToDateTime(UsedTable[k][5]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][6]);
                    }
                    catch
                    {
                    }
                }
                return t;
            }

            /// <summary>
            /// Lists every row on the default connection whose TerminalNumber equals the argument,
            /// with the parameter given length 10; no connection gives an empty list.
            /// </summary>
            public List<UsedTableInfo> GetByTerminalNumber(string TerminalNumber)
            {
                List<UsedTableInfo> all = new List<UsedTableInfo>();
                UsedTableInfo t = null;
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    string statement =
                        "SELECT [TerminalNumber],[TableStausID],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] Where [TerminalNumber]=@TerminalNumber";
                    db.CmdText = statement;
                    db.Param("@TerminalNumber", TerminalNumber, 10);
                    IList<IList<string>> UsedTable = db.RowsList();
                    ConnectionPool.ConnectionPool.Close(conn);
                    for (int k = 0; k < UsedTable.Count; k++)
                    {
                        t = new UsedTableInfo();
                        t.TerminalNumber = UsedTable[k][0];
                        t.TableStausID = Convert.ToInt32("0" + UsedTable[k][1]);
                        t.SalesOrderID = UsedTable[k][2];
                        t.TableID = Convert.ToInt32(UsedTable[k][3]);
                        t.CreatedDate = UsedTable[k][4].Length > 0 ? Convert.ToDateTime(UsedTable[k][4]) : DateTime.Now;
                        t.FlagPrinted = !String.IsNullOrEmpty(UsedTable[k][5]) && Convert.ToBoolean(UsedTable[k][5]);
                        t.LastUpdateTime = UsedTable[k][6].Length > 0 ? Convert.ToDateTime(UsedTable[k][6]) : DateTime.Now;
                        t.UserID = Convert.ToInt32("0" + UsedTable[k][7]);
                        all.Add(t);
                    }
                }
                return all;
            }

            //把桌台信息同步到全部终端
            public void Save()
            {
                // Pushes _UsedTable to every listed terminal, one new thread per terminal started
                // 10 ms apart. The threads are foreground threads, and the method returns without
                // waiting or reporting results.
                foreach (string con in _AllTerminalConnectionString)
                {
                    // Each thread reads _UsedTable when it runs, so replacing it through Set right
                    // after Save can change what terminals not yet written receive.
                    new Thread(save).Start(con);
                    Thread.Sleep(10);
                }
            }

            /// <summary>
            /// Reason text shared with the deleteByBack threads for their log lines; DeleteByBack
            /// sets it before starting them.
            /// </summary>
            private string _DeleteResion = string.Empty;

            /// <summary>
            /// 从全部主机中刪除桌台信息
            /// </summary>
            public void DeleteByBack(string DeleteResion)
            {
                // Starts one deleteByBack thread per listed terminal, 3 ms apart, without waiting.
                // Each thread deletes the row with _UsedTable.TableID on its terminal and logs the
                // outcome with the stored reason.
                _DeleteResion = DeleteResion;
                foreach (string con in _AllTerminalConnectionString)
                {
                    new Thread(deleteByBack).Start(con);
                    Thread.Sleep(3);
                }
            }

            /// <summary>
            /// 从单一终端更新桌台信息
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <returns></returns>
            public bool Update(string TerminalNumber)
            {
                // Only listed terminals are written. The UPDATE matches TableID alone and
                // overwrites user, status, terminal number, order IDs, printed flag and update
                // time from _UsedTable, keeping CreatedDate; a missing row is not inserted.
                if (!_AllTerminalConnectionString.Contains(TerminalNumber)) return false;

                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.Update");
                if (conn == null)
                {
                    return false;
                }
                db.Connection = conn;
                int ChangeRows = -1;
                string statements =
                    "UPDATE [dbo].[UsedTable] SET [UserID]=@UserID,[TableStausID]=@TableStausID,[TerminalNumber]=@TerminalNumber,[SalesOrderID]=@SalesOrderID,[FlagPrinted]=@FlagPrinted,[LastUpdateTime]=@LastUpdateTime WHERE [TableID]=@TableID";
                db.CmdText = statements;
                db.Param("@UserID", _UsedTable.UserID);
                db.Param("@TableStausID", _UsedTable.TableStausID);
                db.Param("@TerminalNumber", _UsedTable.TerminalNumber, 20);
                db.Param("@SalesOrderID", _UsedTable.IDS, 4000);
                db.Param("@TableID", _UsedTable.TableID);
                db.Param("@FlagPrinted", _UsedTable.FlagPrinted);
                db.Param("@LastUpdateTime", _UsedTable.LastUpdateTime);


                ChangeRows = db.Execute();
                ConnectionPool.ConnectionPool.Close(conn);
                // A negative count from Execute is treated as failure and logged with db.Error.
                // Zero rows is logged as an update but returns false, so false covers both a
                // failure and a table that was not there.
                if (ChangeRows < 0)
                {
                    WriteLog(
                        string.Format("UPDATE UsedTable(SalesOrderID:{0} TableID:{1}) To {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                        "Usedtable.Update");
                }
                else
                {
                    WriteLog(
                        string.Format("UPDATE UsedTable(SalesOrderID:{0} TableID:{1} TableStatus:{2})", _UsedTable.IDS, _UsedTable.TableID, _UsedTable.TableStausID),
                        "Usedtable.Update");
                }
                return ChangeRows > 0;
            }

            /// <summary>
            /// 从单一终端更新桌台信息根据订单号对应桌台信息
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <returns></returns>
            public bool ChangeTableByOrderID(string TerminalNumber)
            {
                // Moves an order to _UsedTable.TableID on one listed terminal. It first deletes
                // rows at that table whose SalesOrderID is shorter than 7 characters, then sets
                // TableID on the row holding _UsedTable.IDS. Example: placeholder on table 8,
                // order on table 3; afterwards only the order row remains, now with TableID 8.
                if (!_AllTerminalConnectionString.Contains(TerminalNumber)) return false;

                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.Update");
                if (conn == null)
                {
                    return false;
                }
                db.Connection = conn;
                int ChangeRows = -1;
                string statements =
                    "Delete From [dbo].[UsedTable] WHERE len([SalesOrderID])<7 And [TableID]=@TableID ;UPDATE [dbo].[UsedTable] SET [TableID]=@TableID  WHERE [SalesOrderID]=@SalesOrderID";
                db.CmdText = statements;
                db.Param("@TableID", _UsedTable.TableID);
                db.Param("@SalesOrderID", _UsedTable.IDS, 4000);
                // Both statements run as one batch, and the result is whatever Execute reports for
                // it; only a negative value is logged.
                ChangeRows = db.Execute();
                if (ChangeRows < 0)
                {
                    WriteLog(
                        string.Format("UPDATE UsedTable(SalesOrderID:{0} TableID:{1}) To {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                        "Usedtable.ChangeTableByOrderID");
                }
                return ChangeRows > 0;
            }

            /// <summary>
            /// 从单一终端更新桌台信息
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <param name="TableStausID"></param>
            /// <returns></returns>
            public bool UpdateStatus(string TerminalNumber, int TableStausID)
            {
                // Updates by TableID on the given terminal's connection. Status comes from the
                // argument rather than _UsedTable, while user, printed flag and update time come
                // from _UsedTable; terminal number and order IDs stay as stored. Unlike Update,
                // the terminal need not be in the list.
                SqlServer db = new SqlServer();
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.Update");
                if (conn == null)
                {
                    return false;
                }
                db.Connection = conn;
                int ChangeRows = -1;
                string statements = "UPDATE [dbo].[UsedTable] SET [UserID]=@UserID,[TableStausID]=@TableStausID,[FlagPrinted]=@FlagPrinted,[LastUpdateTime]=@LastUpdateTime WHERE [TableID]=@TableID";
                db.CmdText = statements;
                db.Param("@UserID", _UsedTable.UserID);
                db.Param("@TableStausID", TableStausID);
                db.Param("@FlagPrinted", _UsedTable.FlagPrinted);
                db.Param("@TableID", _UsedTable.TableID);
                db.Param("@LastUpdateTime", _UsedTable.LastUpdateTime);
                ChangeRows = db.Execute();
                if (ChangeRows < 0)
                {
                    WriteLog(
                        string.Format("Update UsedTable(SalesOrderID:{0} TableID:{1}) By {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                        "Usedtable.UpdateStatus");
                }
                else
                {
                    WriteLog(
                        string.Format("Update UsedTable(SalesOrderID:{0} TableID:{1}  TableStaus:{2} )", _UsedTable.IDS, _UsedTable.TableID, _UsedTable.TableStausID),
                        "Usedtable.UpdateStatus");

                }
                // True only when Execute reports at least one changed row; no connection also
                // gives false.
                return ChangeRows > 0;
            }

            /// <summary>
            /// 从单一终端插入桌台信息
            /// </summary>
            /// <param name="TerminalNumber"></param>
            /// <returns></returns>
            public bool AddNew(string TerminalNumber)
            {
                // Inserts _UsedTable on one terminal only when no row with that TableID exists
                // there; when one exists, the IF NOT EXISTS skips the insert. A TableID below 1 or
                // no connection returns false.
                if (_UsedTable.TableID < 1) return false;

                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.AddNew");
                if (conn == null)
                {
                    return false;
                }
                SqlServer db = new SqlServer();
                db.Connection = conn;
                int ChangeRows = -1;
                StringBuilder sbS = new StringBuilder();
                // The existence test and the insert are one batch, so the check and the write go
                // to the server together.
                sbS.AppendLine("IF not Exists(select * from [dbo].[UsedTable] where TableID=@TableID)");
                sbS.AppendLine("INSERT INTO [dbo].[UsedTable] ([UserID],[TableStausID],[TerminalNumber],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime]) VALUES (@UserID,@TableStausID,@TerminalNumber,@SalesOrderID,@TableID,@CreatedDate,@FlagPrinted,@LastUpdateTime)");
                db.CmdText = sbS.ToString();
                db.Param("@UserID", _UsedTable.UserID);
                db.Param("@TableStausID", _UsedTable.TableStausID);
                db.Param("@TerminalNumber", _UsedTable.TerminalNumber, 20);
                db.Param("@SalesOrderID", _UsedTable.IDS, 4000);
                db.Param("@TableID", _UsedTable.TableID);
                db.Param("@CreatedDate", _UsedTable.CreatedDate);
                db.Param("@FlagPrinted", _UsedTable.FlagPrinted);
                db.Param("@LastUpdateTime", _UsedTable.LastUpdateTime);
                ChangeRows = db.Execute();
                if (ChangeRows < 0)
                {
                    WriteLog(
                        string.Format("INSERT UsedTable(SalesOrderID:{0} TableID:{1}) To {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                        "Usedtable.INSERT");
                }
                else
                {
                    WriteLog(
                        string.Format("INSERT UsedTable(SalesOrderID:{0} TableID:{1}  TableStaus:{2} )", _UsedTable.IDS, _UsedTable.TableID, _UsedTable.TableStausID),
                        "Usedtable.INSERT");
                }
                return ChangeRows > 0;
            }

            #endregion

            #region 私有函数区

            /// <summary>
            /// Thread entry for Save, which converts the object argument back to a terminal number.
            /// </summary>
            private void save(object TerminalNumber)
            {
                save(Convert.ToString(TerminalNumber));
            }

            public bool save(string TerminalNumber)
            {
                // Skips a TableID below 1 and the console terminal. Without a row, all fields are
                // inserted; a row held by another TerminalNumber is left alone, and one held by
                // the same terminal gets every field except CreatedDate updated. Example: pushing
                // table 5 for T1 where T2 owns table 5 changes nothing there.
                if (_UsedTable.TableID < 1) return false;

                if (TerminalNumber.Equals(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, StringComparison.CurrentCultureIgnoreCase))
                {
                    return false;
                }
                // Get reads the current row on its own connection before this method takes
                // another. Get also returns null when its connection fails, in which case the
                // INSERT path is taken if the second connection succeeds.
                UsedTableInfo UT = Get(TerminalNumber, _UsedTable.TableID);
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.save");
                if (conn == null)
                {
                    return false;
                }
                SqlServer db = new SqlServer();
                db.Connection = conn;
                if (UT == null)
                {
                    string statements =
                        "INSERT INTO [dbo].[UsedTable] ([UserID],[TableStausID],[TerminalNumber],[SalesOrderID],[TableID],[CreatedDate],[FlagPrinted],[LastUpdateTime]) VALUES (@UserID,@TableStausID,@TerminalNumber,@SalesOrderID,@TableID,@CreatedDate,@FlagPrinted,@LastUpdateTime)";
                    db.CmdText = statements;
                    db.Param("@UserID", _UsedTable.UserID);
                    db.Param("@TableStausID", _UsedTable.TableStausID);
                    db.Param("@TerminalNumber", _UsedTable.TerminalNumber, 20);
                    db.Param("@SalesOrderID", _UsedTable.IDS, 4000);
                    db.Param("@TableID", _UsedTable.TableID);
                    db.Param("@CreatedDate", _UsedTable.CreatedDate);
                    db.Param("@FlagPrinted", _UsedTable.FlagPrinted);
                    db.Param("@LastUpdateTime", _UsedTable.LastUpdateTime);
                    int ChangeRows = db.Execute();
                    if (ChangeRows < 0)
                    {
                        WriteLog(
                            string.Format("INSERT UsedTable(SalesOrderID:{0} TableID:{1}) To {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                            "Usedtable.save.INSERT");
                    }
                    else
                    {
                        WriteLog(
                            string.Format("INSERT UsedTable(SalesOrderID:{0} TableID:{1}  TableStaus:{2} )", _UsedTable.IDS, _UsedTable.TableID, _UsedTable.TableStausID),
                            "Usedtable.save.INSERT");

                    }
                }
                else
                {
                    // The ownership check compares terminal numbers ordinally and
                    // case-sensitively; the connection is returned before leaving.
                    if (UT.TerminalNumber != _UsedTable.TerminalNumber)
                    {
                        ConnectionPool.ConnectionPool.Close(conn);
                        return false;
                    }
                    string statements =
                        "UPDATE [dbo].[UsedTable] SET [UserID]=@UserID, [TableStausID]=@TableStausID,[TerminalNumber]=@TerminalNumber,[SalesOrderID]=@SalesOrderID,[FlagPrinted]=@FlagPrinted,[LastUpdateTime]=@LastUpdateTime WHERE [TableID]=@TableID";
                    db.CmdText = statements;
                    db.Param("@UserID", _UsedTable.UserID);
                    db.Param("@TableStausID", _UsedTable.TableStausID);
                    db.Param("@TerminalNumber", _UsedTable.TerminalNumber, 20);
                    db.Param("@SalesOrderID", _UsedTable.IDS, 4000);
                    db.Param("@TableID", _UsedTable.TableID);
                    db.Param("@FlagPrinted", _UsedTable.FlagPrinted);
                    db.Param("@LastUpdateTime", _UsedTable.LastUpdateTime);
                    int ChangeRows = db.Execute();
                    if (ChangeRows < 0)
                    {
                        WriteLog(
                            string.Format("UPDATE UsedTable(SalesOrderID:{0} TableID:{1}) To {2} faild. Error:{3}", _UsedTable.IDS, _UsedTable.TableID, TerminalNumber, db.Error),
                            "Usedtable.save.UPDATE");
                    }
                    else
                    {
                        WriteLog(
                            string.Format("Update UsedTable(SalesOrderID:{0} TableID:{1}  TableStaus:{2} )", _UsedTable.IDS, _UsedTable.TableID, _UsedTable.TableStausID),
                            "Usedtable.save.UPDATE");

                    }
                }
                ConnectionPool.ConnectionPool.Close(conn);
                return false;
            }

            /// <summary>
            /// Thread entry for DeleteByBack, which converts the argument to a terminal number.
            /// </summary>
            private void deleteByBack(object Terminal)
            {
                deletebyterminalnumberByBack(Convert.ToString(Terminal));
            }

            private void deletebyterminalnumberByBack(string TerminalNumber)
            {
                // DeleteByConnectionstringByBack returns false both when no connection is
                // available and when no row was deleted, and both cases are logged with the
                // "Cannot connect" text.
                if (!DeleteByConnectionstringByBack(TerminalNumber))
                {
                    WriteLog(string.Format(" {0},But Failed .Reason:Cannot connect to {1}", _DeleteResion, TerminalNumber), "Usedtable.Delete");
                }
                else
                {
                    WriteLog(string.Format(" {0} from {1} successfully.", _DeleteResion, TerminalNumber), "Usedtable.Delete");
                }


            }

            /// <summary>
            /// Logs the intent, then deletes every row with _UsedTable.TableID on the terminal's
            /// database through Get. It returns true only when Execute reports at least one deleted
            /// row, and false without deleting when no connection is available.
            /// </summary>
            public bool DeleteByConnectionstring(string TerminalNumber)
            {
                WriteLog(string.Format("Start to delete the table:{0} cmd:{1} order:{2} {3}",
                     _UsedTable.TableID, _UsedTable.TableStausID, _UsedTable.IDS, TerminalNumber), "Usedtable.Delete");

                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.save");
                if (conn == null)
                {
                    return false;
                }
                SqlServer db = new SqlServer();
                db.Connection = conn;
                string statements =
                    "DELETE FROM [UsedTable] WHERE [TableID]=@TableID ";
                db.CmdText = statements;

                db.Param("@TableID", _UsedTable.TableID);

                // Any positive count means success, so a TableID with several rows on that
                // terminal also returns true.
                int ChangeRows = db.Execute();
                return ChangeRows > 0;
            }

            /// <summary>
            /// Same delete as DeleteByConnectionstring, but through GetForBackGround; the
            /// DeleteByBack threads use this one.
            /// </summary>
            public bool DeleteByConnectionstringByBack(string TerminalNumber)
            {
                WriteLog(string.Format("Start to delete the table:{0} TableStaus:{1} order:{2} {3}", _UsedTable.TableID, _UsedTable.TableStausID, _UsedTable.IDS, TerminalNumber), "Usedtable.Delete");
                SqlConnection conn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "UsedTableDAL.save");
                if (conn == null)
                {
                    return false;
                }
                SqlServer db = new SqlServer();
                db.Connection = conn;
                string statements = "DELETE FROM [UsedTable] WHERE [TableID]=@TableID ";
                db.CmdText = statements;
                db.Param("@TableID", _UsedTable.TableID);
                int ChangeRows = db.Execute();
                return ChangeRows > 0;
            }

            //检查桌台上的订单是否已结算
            public bool CheckSalesOrder(string TerminalNumber, int TableID)
            {
                // A SalesOrderID longer than 7 characters counts as an order. If its owner
                // terminal is listed, SalesOrderDAO.IsCheckOut decides and true means checked out;
                // an unlisted owner returns true unchecked. A missing row or a shorter ID is
                // logged as empty and gives false.
                UsedTableInfo UT = Get(TerminalNumber, TableID);
                if (UT != null && UT.SalesOrderID.Length > 7)
                {
                    if (_AllTerminalConnectionString.Contains(UT.TerminalNumber))
                    {
                        if (new SalesOrderDAO().IsCheckOut(UT.TerminalNumber, UT.SalesOrderID))
                        {
                            WriteLog(
                                string.Format("Found an order {0} on the table {1} on {2} .And the order was CHECK OUT.",
                                    UT.SalesOrderID, _UsedTable.TableID, UT.TerminalNumber), "CheckSalesOrder");
                            // When the owner is listed but the order is not checked out, execution
                            // falls through to the final false without a log line.
                            return true;
                        }
                    }
                    else
                    {
                        WriteLog(
                            string.Format("Found an order {0} on the table {1} on {2} .But cannot connect to {2},so do nothing.",
                             UT.SalesOrderID, _UsedTable.TableID, UT.TerminalNumber), "CheckSalesOrder");
                        return true;
                    }
                }
                else
                {
                    WriteLog(
                    string.Format("The table {0} on {1} is empty.",
                        _UsedTable.TableID, TerminalNumber), "CheckSalesOrder");
                }
                return false;
            }

            public bool CheckSalesOrderByBack(string TerminalNumber, int TableID)
            {
                // Same decision as CheckSalesOrder using GetByBack and IsCheckOutByBack, but it
                // also requires SalesOrderIDs to hold exactly one entry; a row with several
                // entries or a short one returns false without a log line.
                UsedTableInfo UT = GetByBack(TerminalNumber, TableID);
                if (UT != null)
                {
                    if (UT.SalesOrderIDs.Count == 1 && UT.SalesOrderIDs[0].Length > 7)
                    {
                        if (_AllTerminalConnectionString.Contains(UT.TerminalNumber))
                        {
                            if (new SalesOrderDAO().IsCheckOutByBack(UT.TerminalNumber, UT.SalesOrderID))
                            {
                                WriteLog(string.Format("Found an order {0} on the table {1} on {2} .And the order was CHECK OUT.", UT.SalesOrderID, _UsedTable.TableID, UT.TerminalNumber),
                                    "CheckSalesOrder");
                                return true;
                            }
                        }
                        else
                        {
                            WriteLog(
                                string.Format("Found an order {0} on the table {1} on {2} .But cannot connect to {2},so do nothing.",
                                 UT.SalesOrderID, _UsedTable.TableID, UT.TerminalNumber), "CheckSalesOrder");
                            return true;
                        }
                    }
                }
                else
                {
                    WriteLog(string.Format("The table {0} on {1} is empty.", _UsedTable.TableID, TerminalNumber), "CheckSalesOrder");
                }
                return false;
            }

            /// <summary>
            /// 清除全部数据
            /// </summary>
            public void Clear()
            {
                // Deletes every row of UsedTable on the default connection; only a negative
                // Execute result is logged, with db.Error.
                SqlServer db = new SqlServer();
                string statement = "DELETE FROM [UsedTable]";
                SqlConnection conn = ConnectionPool.ConnectionPool.Get();
                if (conn != null)
                {
                    db.Connection = conn;
                    db.CmdText = statement;
                    int ChangeRows = db.Execute();
                    ConnectionPool.ConnectionPool.Close(conn);
                    if (ChangeRows < 0)
                    {
                        WriteLog(string.Format("Clear UsedTable faild. Error:{0}", db.Error), "Usedtable.Clear");
                    }
                }
            }

            /// <summary>
            /// Same locked add-if-absent as the outer class, working on Monkey's own AllUsed with
            /// the lock on the Monkey instance.
            /// </summary>
            private void AddUsedTable(UsedTableInfo ut)
            {
                lock (this)
                {
                    if (!AllUsed.Contains(ut))
                    {
                        AllUsed.Add(ut);
                    }
                }
            }

            /// <summary>
            /// Thread entry for the gathering methods; the bool result of the string overload is
            /// dropped.
            /// </summary>
            private void GetRemoting(object TerminalNumber)
            {
                GetRemoting(Convert.ToString(TerminalNumber));
            }

            //取终端桌台信息
            private bool GetRemoting(string TerminalNumber)
            {

                // Unlike the outer class's version, this reads every row on the remote terminal
                // whatever its TerminalNumber, so rows copied there from other terminals are
                // gathered too; they are de-duplicated only as far as UsedTableInfo's Equals
                // allows.
                SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "UsedTableDAL.GetRemoting");
                if (conn == null)
                {
                    return false;
                }
                string statement =
                    "SELECT [TableID],[TableStausID],[SalesOrderID],[TerminalNumber],[CreatedDate],[FlagPrinted],[LastUpdateTime],[UserID] FROM [dbo].[UsedTable] ";
                try
                {
                    // The using block disposes the reader, and a null reader from SqlHelper yields
                    // no rows instead of an exception.
                    using (SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, statement))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                AddUsedTable(new UsedTableInfo(reader));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On error the connection is returned and false is reported; rows already
                    // added to AllUsed before the failure stay there.
                    Cache.WriteLog(LogType.EORROR,"Sql:" + statement, ex.Message);
                    ConnectionPool.ConnectionPool.Close(conn);
                    return false;
                }
                ConnectionPool.ConnectionPool.Close(conn);
                return true;

            }

            /// <summary>
            /// Appends one timestamped line to a daily file named
            /// IM_&lt;yyyy-MM-dd&gt;_usedtable.log in the directory Cache.GetLogDir resolves.
            /// Several threads may write at once; any IO error is swallowed so logging cannot
            /// interrupt the database work, and the line that failed is lost.
            /// </summary>
            private void WriteLog(string message, string source)
            {
                try
                {
                    string strLogSaveDirectory = "IM_";
                    // The date part of the name comes from the local clock, so a new file starts
                    // at local midnight.
                    string strLog = Cache.GetLogDir(strLogSaveDirectory + DateTime.Now.Date.ToString("yyyy-MM-dd") + "_usedtable.log");
                    StreamWriter sw;
                    string LogString;
                    LogString = string.Format("IM Source:{0} Message:{1} ", source, message);
                    sw = File.AppendText(strLog);
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " :" + LogString);
                    sw.Close();
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #endregion
        }
    }
}
