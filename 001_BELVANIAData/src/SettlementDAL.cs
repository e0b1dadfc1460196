/*
 * Reads and writes rows of the Settlement table by assembling T-SQL text and running it on
 * connections taken from ConnectionPool and always handed back to it. Every read uses the column
 * list from Fields(), keeps only rows whose FlagBeDeleted is '0', and turns each row into a
 * SettlementInfo through its reader constructor. Inserts, updates and deletes write their values
 * straight into the statement text, and deletes only mark rows as deleted. Overloads that take an
 * extra string choose their connection from that value through Get(key, tag) or GetForBackGround,
 * while the others use the default Get(). List and single-row results are stored in instance
 * fields that every query replaces.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BELVANIA.ConnectionPool;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// Binary serialization covers the two result fields below, so a serialized instance carries
    /// whatever its last query returned.
    /// </summary>
    [Serializable]
    public class SettlementDAL
    {
        /// <summary>
        /// Holds the last row found by GetSettlementInfo. That method resets it to null before
        /// querying, so a miss returns null rather than an earlier row.
        /// </summary>
        SettlementInfo settlementInfo = null;
        /// <summary>
        /// Each list query assigns a fresh list here and returns that same object, so a list a
        /// caller got earlier is left alone when the next query runs.
        /// </summary>
        List<SettlementInfo> settlementInfos = new List<SettlementInfo>();

        /// <summary>
        /// Produces the 17 selected columns, one per line with a tab indent and a comma after each
        /// one except PayBarCode. The text ends with a newline, so callers can append FROM directly
        /// after it. Any column added here must keep the last entry free of a trailing comma and
        /// must contain no braces, because callers pass this text to AppendFormat as a format
        /// string.
        /// </summary>
        private string Fields()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("		[SettlementID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[CurrencyID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementDateTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("		[ChangeAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTerminalID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagRefund],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial],{0}", Environment.NewLine);
            sb.AppendFormat("		[GiftCardID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]{0}", Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in a SQL literal, and
        /// turns null into an empty string. For example, O'Neil becomes O''Neil, which the server
        /// reads back as O'Neil inside '...'. It only has an effect when the result is placed
        /// between quotes.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 查询结算表
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        /// <returns></returns>
        public List<SettlementInfo> GetSettlementInfos(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            // The column text is used as a format string. It has no braces, so it is copied
            // unchanged.
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            // The caller's condition is pasted after AND exactly as given, so it must be a
            // complete boolean expression without WHERE. AND binds tighter than OR, so "a OR b"
            // would become "deleted-filter AND a, OR b" and must be passed as "(a OR b)" to stay
            // inside the filter.
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sb.ToString();

            // The list is replaced before the connection is requested, so a null connection yields
            // an empty list instead of the previous results.
            this.settlementInfos = new List<SettlementInfo>();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    // Reads every row to the end, and each row becomes one SettlementInfo in query
                    // order.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        this.settlementInfos.Add(new SettlementInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Failures are only logged with the SQL text. The caller gets the rows read
                    // before the error, possibly none, and cannot tell this apart from an empty
                    // match.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                // Reached after both success and a logged failure, so the connection is always
                // returned to the pool once it was obtained.
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return this.settlementInfos;
        }
        /// <summary>
        /// 查询结算表
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        /// <returns></returns>
        public List<SettlementInfo> GetSettlementInfos(string condition, int count)
        {
            StringBuilder sb = new StringBuilder();
            // The count is written into TOP as it is. There is no ORDER BY, so which rows come
            // back is up to the server. A count of 0 returns no rows, and a negative count makes
            // the server reject the statement, which is logged and yields an empty list.
            sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sb.ToString();

            // Replaced before the connection check, so the caller gets an empty list when no
            // connection is available.
            this.settlementInfos = new List<SettlementInfo>();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        this.settlementInfos.Add(new SettlementInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return this.settlementInfos;
        }

        /// <summary>
        /// 查询一条结算表数据
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        /// <returns></returns>
        public SettlementInfo GetSettlementInfo(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sb.ToString();

            // Cleared first so that a miss, a missing connection or a logged error all return
            // null.
            this.settlementInfo = null;
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    // Only the first row is taken. Without ORDER BY, which of several matching
                    // rows that is depends on the server.
                    if (reader.Read())
                    {
                        this.settlementInfo = new SettlementInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return this.settlementInfo;
        }

        /// <summary>
        /// 生成查询语句
        /// </summary>
        /// <param name="settlementInfo">结算表信息对象</param>
        /// <returns></returns>
        public string GetSql(SettlementInfo settlementInfo)
        {
            // Returns text only and runs nothing. The ID is written without quotes, so the
            // statement is valid only when SettlementID formats as a number.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM [dbo].[Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("WHERE [FlagBeDeleted]=0 AND SettlementID={0}", settlementInfo.SettlementID);
            return sb.ToString();
        }


        /// <summary>
        /// Builds the same UPDATE that Update(SettlementInfo) runs, without running it.
        /// SettlementID is set to the same value it is matched on, so the key is left unchanged,
        /// and numeric fields quoted as N'...' rely on the server converting the text to the column
        /// type.
        /// </summary>
        public string GetUpdateSql(SettlementInfo settlementInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[Settlement] SET{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID] = '{0}',{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID] = N'{0}',{1}", settlementInfo.SettlementTypeID, Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount] = N'{0}',{1}", settlementInfo.ReceivedAmount, Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", EscapeSql(settlementInfo.SalesOrderID), Environment.NewLine);
            sb.AppendFormat("		[UserID] = N'{0}',{1}", settlementInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		[GiftCardID] = N'{0}',{1}", settlementInfo.GiftCardID, Environment.NewLine);
            sb.AppendFormat("		[CurrencyID] = N'{0}',{1}", settlementInfo.CurrencyID, Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate] = N'{0}',{1}", settlementInfo.ExchangeRate, Environment.NewLine);
            // The sub-second part is dropped, so a time of 14:05:09.750 is stored as 14:05:09.
            sb.AppendFormat("		[SettlementDateTime] = N'{0}',{1}", settlementInfo.SettlementDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", settlementInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial] = '{0}',{1}", settlementInfo.FlagBePartial, Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit] = '{0}',{1}", settlementInfo.FlagBeDeposit, Environment.NewLine);
            sb.AppendFormat("		[FlagRefund] = '{0}',{1}", settlementInfo.FlagRefund, Environment.NewLine);
            // ChangeAmount is written bare, so its text must form a valid numeric literal.
            sb.AppendFormat("		[ChangeAmount]={0},{1} ", settlementInfo.ChangeAmount, Environment.NewLine);
            sb.AppendFormat("		[PayID]='{0}',{1} ", EscapeSql(settlementInfo.PayID), Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]='{0}',{1} ", EscapeSql(settlementInfo.PayBarCode), Environment.NewLine);

            // The column SettlementTerminalID is filled from the TerminalNumber property.
            sb.AppendFormat("		[SettlementTerminalID]='{0}'{1}", EscapeSql(settlementInfo.TerminalNumber), Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            // Rows are matched by SettlementID, and when no row has that ID the statement changes
            // nothing.
            sb.AppendFormat("		[SettlementID] = '{0}'{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Builds the same INSERT that Insert runs, without running it. It lists 18 columns,
        /// including ENTUserID, which Fields() does not select, so reads never return it. The
        /// column list and the VALUES list must stay in the same order and have the same length.
        /// </summary>
        public string GetInsertSql(SettlementInfo stl)
        {
            // This local shadows the field of the same name, so building the text never touches
            // the cached single-row result.
            SettlementInfo settlementInfo = stl;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[Settlement] ({0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[GiftCardID],{0}", Environment.NewLine);
            sb.AppendFormat("		[CurrencyID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementDateTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagRefund],{0}", Environment.NewLine);
            sb.AppendFormat("		[ChangeAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[ENTUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTerminalID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            // SettlementTypeID, UserID, GiftCardID and CurrencyID are written without quotes, so
            // each must format as a literal the server accepts for its column.
            sb.AppendFormat("		{0},{1}", settlementInfo.SettlementTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.ReceivedAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.SalesOrderID), Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.GiftCardID, Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.CurrencyID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.ExchangeRate, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.SettlementDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBePartial, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBeDeposit, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.FlagRefund, Environment.NewLine);
            sb.AppendFormat("		{0} ,{1}", settlementInfo.ChangeAmount, Environment.NewLine);
            // ENTUserID is written bare like the other numeric IDs.
            sb.AppendFormat("		{0} ,{1}", settlementInfo.ENTUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.TerminalNumber), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.PayID), Environment.NewLine);
            sb.AppendFormat("		N'{0}'{1}", EscapeSql(settlementInfo.PayBarCode), Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// 根据条件获取退款信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<SettlementInfo> GetPreviwCheckSettlementInfos(string condition, string TerminalNumber)
        {
            // Unlike GetSettlementInfos, WHERE is always written first and the condition is added
            // after it with AND. Rows come back oldest first by SettlementDateTime.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat(" AND {0}{1}", condition, Environment.NewLine);
            // With no condition there is no newline before ORDER BY, but the statement still
            // parses because the closing quote of '0' ends that token.
            sb.AppendFormat("Order by [SettlementDateTime]");
            string sql = sb.ToString();
            // The connection is chosen by terminal number together with a tag string instead of
            // the default Get().
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(TerminalNumber, "SettlementInfo.GetPreviwCheckSettlementInfos");
            // Reset after the connection request but before the null check, so a missing
            // connection still returns an empty list.
            this.settlementInfos = new List<SettlementInfo>();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        this.settlementInfos.Add(new SettlementInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return this.settlementInfos;
        }

        /// <summary>
        /// 后台获取预结账信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public List<SettlementInfo> GetPreviwCheckSettlementInfosByBack(string condition, string strConn)
        {
            // Runs the same query as GetPreviwCheckSettlementInfos, but gets its connection from
            // GetForBackGround using strConn and reuses that method's tag.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat(" AND {0}{1}", condition, Environment.NewLine);
            sb.AppendFormat("Order by [SettlementDateTime]");
            string sql = sb.ToString();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.GetForBackGround(strConn, "SettlementInfo.GetPreviwCheckSettlementInfos");
            this.settlementInfos = new List<SettlementInfo>();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        this.settlementInfos.Add(new SettlementInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return this.settlementInfos;
        }
        /// <summary>
        /// 后台获取支付金额最后一次信息
        /// </summary>
        /// <param name="SalesOrderID"></param>
        /// <param name="strConn"></param>
        /// <returns></returns>
        public SettlementInfo GetLastTime(string SalesOrderID, string strConn)
        {
            // Returns the newest non-deleted settlement of one sales order, found with TOP 1 and a
            // descending sort on SettlementDateTime. It returns null when there is none, when no
            // connection is available, or after a logged error. The result goes into a local
            // variable, not the cached field.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
            sb.AppendFormat(Fields());
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            sb.AppendFormat(" AND SalesOrderID='{0}'{1}", EscapeSql(SalesOrderID), Environment.NewLine);
            sb.AppendFormat("Order by [SettlementDateTime] Desc");
            string sql = sb.ToString();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.GetForBackGround(strConn, "SettlementInfo.GetLastTime");

            SettlementInfo set = null;
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    // With TOP 1 this loop runs at most once, so the newest row is the one kept.
                    while (reader.Read())
                    {
                        set = new SettlementInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return set;
        }
        /// <summary>
        /// 判断结算表数据是否存在
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        /// <returns></returns>
        public bool IsExist(string condition)
        {
            // Selects a constant, so no columns are read, and stops at the first row. A logged
            // error also yields false, the same answer as "no matching row".
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[Settlement]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sb.ToString();
            bool result = false;
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }


        /// <summary>
        /// 更新 结账 当前session结账金额 以便Return 的金额和账单减去
        /// </summary>
        public void Update(SettlementInfo settlementInfo)
        {
            // Runs the same text as GetUpdateSql on the default connection and discards the
            // affected-row count. There is no catch here, so a statement the server rejects raises
            // to the caller instead of being logged. Nothing happens when no connection is
            // available.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[Settlement] SET{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID] = '{0}',{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID] = N'{0}',{1}", settlementInfo.SettlementTypeID, Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount] = N'{0}',{1}", settlementInfo.ReceivedAmount, Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", EscapeSql(settlementInfo.SalesOrderID), Environment.NewLine);
            sb.AppendFormat("		[UserID] = N'{0}',{1}", settlementInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		[GiftCardID] = N'{0}',{1}", settlementInfo.GiftCardID, Environment.NewLine);
            sb.AppendFormat("		[CurrencyID] = N'{0}',{1}", settlementInfo.CurrencyID, Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate] = N'{0}',{1}", settlementInfo.ExchangeRate, Environment.NewLine);
            sb.AppendFormat("		[SettlementDateTime] = N'{0}',{1}", settlementInfo.SettlementDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", settlementInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial] = '{0}',{1}", settlementInfo.FlagBePartial, Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit] = '{0}',{1}", settlementInfo.FlagBeDeposit, Environment.NewLine);
            sb.AppendFormat("		[FlagRefund] = '{0}',{1}", settlementInfo.FlagRefund, Environment.NewLine);
            sb.AppendFormat("		[ChangeAmount]={0},{1} ", settlementInfo.ChangeAmount, Environment.NewLine);
            sb.AppendFormat("		[PayID]='{0}',{1} ", EscapeSql(settlementInfo.PayID), Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]='{0}',{1} ", EscapeSql(settlementInfo.PayBarCode), Environment.NewLine);
            sb.AppendFormat("		[SettlementTerminalID]='{0}'{1}", EscapeSql(settlementInfo.TerminalNumber), Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID] = '{0}'{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            string sql = sb.ToString();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        /// <summary>
        /// 后台修改结算表信息
        /// </summary>
        /// <param name="settlementInfo">结算表信息</param>
        public int Update(SettlementInfo settlementInfo, string Connstr)
        {
            // Unlike the other update, SettlementID is not in the SET list and appears only in
            // WHERE.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[Settlement] SET{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID] = N'{0}',{1}", settlementInfo.SettlementTypeID, Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount] = N'{0}',{1}", settlementInfo.ReceivedAmount, Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", EscapeSql(settlementInfo.SalesOrderID), Environment.NewLine);
            sb.AppendFormat("		[UserID] = N'{0}',{1}", settlementInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		[GiftCardID] = N'{0}',{1}", settlementInfo.GiftCardID, Environment.NewLine);
            sb.AppendFormat("		[CurrencyID] = N'{0}',{1}", settlementInfo.CurrencyID, Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate] = N'{0}',{1}", settlementInfo.ExchangeRate, Environment.NewLine);
            sb.AppendFormat("		[SettlementDateTime] = N'{0}',{1}", settlementInfo.SettlementDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", settlementInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial] = '{0}',{1}", settlementInfo.FlagBePartial, Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit] = '{0}',{1}", settlementInfo.FlagBeDeposit, Environment.NewLine);
            sb.AppendFormat("		[FlagRefund] = '{0}',{1}", settlementInfo.FlagRefund, Environment.NewLine);
            sb.AppendFormat("		[ChangeAmount]={0},{1} ", settlementInfo.ChangeAmount, Environment.NewLine);
            sb.AppendFormat("		[PayID]='{0}',{1} ", EscapeSql(settlementInfo.PayID), Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]='{0}',{1} ", EscapeSql(settlementInfo.PayBarCode), Environment.NewLine);
            sb.AppendFormat("		[SettlementTerminalID]='{0}'{1}", EscapeSql(settlementInfo.TerminalNumber), Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID] = '{0}'{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            string sql = sb.ToString();
            // The string argument is passed as the pool key, next to a tag, in the same way the
            // terminal-number overloads pass theirs.
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Connstr, "SettlementInfo.Update");
            if (connection != null)
            {
                // Returns the server's affected-row count: 1 when the ID exists, 0 when it does
                // not. The method returns -1 only when no connection could be obtained.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
                return count;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 插入一条结算信息
        /// </summary>
        /// <param name="settlementInfo">结算信息</param>
        public bool Insert(SettlementInfo settlementInfo, string TerminalNumber)
        {
            // Builds the same statement as GetInsertSql and runs it on the connection chosen by
            // TerminalNumber.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[Settlement] ({0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTypeID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ReceivedAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[GiftCardID],{0}", Environment.NewLine);
            sb.AppendFormat("		[CurrencyID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ExchangeRate],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementDateTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBePartial],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeposit],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagRefund],{0}", Environment.NewLine);
            sb.AppendFormat("		[ChangeAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[ENTUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SettlementTerminalID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PayBarCode]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.SettlementID), Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.SettlementTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.ReceivedAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.SalesOrderID), Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.GiftCardID, Environment.NewLine);
            sb.AppendFormat("		{0},{1}", settlementInfo.CurrencyID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.ExchangeRate, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.SettlementDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBePartial, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", settlementInfo.FlagBeDeposit, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", settlementInfo.FlagRefund, Environment.NewLine);
            sb.AppendFormat("		{0} ,{1}", settlementInfo.ChangeAmount, Environment.NewLine);
            sb.AppendFormat("		{0} ,{1}", settlementInfo.ENTUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.TerminalNumber), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", EscapeSql(settlementInfo.PayID), Environment.NewLine);
            sb.AppendFormat("		N'{0}'{1}", EscapeSql(settlementInfo.PayBarCode), Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            string sql = sb.ToString();
            // Starts at -1, so a missing connection and a logged failure both make the method
            // return false.
            int count = -1;
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(TerminalNumber, "SettlementInfo.Insert");
            if (connection != null)
            {
                try
                {
                    count = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            // True only when the server reports at least one inserted row.
            return count > 0;
        }

        /// <summary>
        /// 退货，增加一条退货记录到OnAccount表,1有入账记录-1 有冲红记录         ***Cashier End***
        /// </summary>
        /// <param name="settlementInfo"></param>
        /// <returns></returns>
        private bool Refound(SettlementInfo settlementInfo, string sqlConn)
        {
            // Unlike the rest of the class, this method uses parameters through the SqlServer
            // wrapper instead of building statement text. It writes one OnAccount row that
            // reverses the settlement's amount, stamped with the local clock, and returns true
            // when the insert reports at least one affected row.
            SqlServer sql = new SqlServer();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(sqlConn, "SalesOrderDetailOptionItemDAO.GetOpenOptionItemDAOs");
            if (connection != null)
            {
                sql.Connection = connection;
                string insertSql = "Insert into  [OnAccount] (UserID,SettlementTypeID,Amount,CustomerID,TransactionTypeID,TransactionDate,Comment) " +
                                                         "Values(@UserID,@SettlementTypeID,@Amount,@CustomerID,@TransactionTypeID,@TransactionDate,@Comment)";
                sql.CmdText = insertSql;
                sql.Param("@UserID", settlementInfo.UserID);
                sql.Param("@SettlementTypeID", settlementInfo.SettlementTypeID);
                // The amount is negated, so a settlement that received 25.00 writes -25.00.
                sql.Param("@Amount", -settlementInfo.ReceivedAmount);
                sql.Param("@CustomerID", settlementInfo.CustomerID);
                sql.Param("@TransactionTypeID", 3);
                sql.Param("@TransactionDate", DateTime.Now);
                sql.Param("@Comment", "", 0x100);
                // The connection is closed on both the success and the failure path before the
                // method returns.
                if (sql.Execute() > 0)
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
                    return true;
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
            return false;
        }
        /// <summary>
        /// 删除结算表数据
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        public void Delete(string condition)
        {
            // Deleting only marks rows, and every read in this class filters them out through
            // FlagBeDeleted. The literal false formats as 'False', which the server converts to
            // bit 0. An empty condition leaves out WHERE, so every row in the table is marked.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);
            string sql = sb.ToString();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // There is no catch here, so an error raised by the server reaches the caller, and
                // the row count is ignored.
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// 根据销售订单ID查询结算信息
        /// </summary>
        /// <param name="salesOrderId"></param>
        /// <returns></returns>
        public List<SettlementInfo> GetBySalesOrder(string salesOrderId)
        {
            // The order ID is escaped and quoted, so A'1 becomes [SalesOrderID] = 'A''1'.
            string condition = string.Format("[SalesOrderID] = '{0}'", EscapeSql(salesOrderId));
            return this.GetSettlementInfos(condition);
        }
        /// <summary>
        /// 得到预结账的结算信息
        /// </summary>
        /// <param name="salesOrderId"></param>
        /// <returns></returns>
        public List<SettlementInfo> GetPreviwCheckBySalesOrder(string salesOrderId, string TerminalNumber)
        {
            // Uses the same quoted condition as GetBySalesOrder, but with the oldest-first query
            // on the connection chosen by terminal number.
            string condition = string.Format("[SalesOrderID] = '{0}'", EscapeSql(salesOrderId));
            return this.GetPreviwCheckSettlementInfos(condition, TerminalNumber);
        }
        /// <summary>
        /// 后台根据销售订单ID查询结算信息
        /// </summary>
        /// <param name="salesOrderId"></param>
        /// <returns></returns>
        public List<SettlementInfo> GetPreviwCheckBySalesOrderByBack(string salesOrderId, string TerminalNumber)
        {
            // The second argument is handed on as the strConn argument of the background query.
            string condition = string.Format("[SalesOrderID] = '{0}'", EscapeSql(salesOrderId));
            return this.GetPreviwCheckSettlementInfosByBack(condition, TerminalNumber);
        }
        /// <summary>
        /// 删除销售订单相关结算表数据
        /// </summary>
        /// <param name="salesOrderId">订单编号</param>
        public void DeleteBySalesOrder(string salesOrderId)
        {
            // Marks every settlement of the order as deleted on the default connection, through
            // the Delete overload that also resets FlagSyncToServer.
            string condition = string.Format("[SalesOrderID] = '{0}'", EscapeSql(salesOrderId));
            this.Delete(condition);
        }

        /// <summary>
        /// 删除结算信息
        /// </summary>
        /// <param name="settlementInfo"></param>
        public void Delete(SettlementInfo settlementInfo)
        {
            // Matches exactly one settlement by its ID, quoted and escaped, and marks it as
            // deleted.
            string condition = string.Format("[SettlementID] = '{0}'", EscapeSql(settlementInfo.SettlementID));
            this.Delete(condition);
        }

        /// <summary>
        /// 查询指定范围内的当班信息
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public decimal GetSum(DateTime start, DateTime end)
        {
            // Adds up ReceivedAmount for non-deleted settlements of type 1 that belong to orders
            // with FlagOrderSettled = 1. The window includes start and excludes end, so
            // back-to-back ranges never count a row twice. Both dates are passed as parameters,
            // not pasted into the text.
            string sql = "select sum(ReceivedAmount) from dbo.Settlement s inner join settlementType st on s.SettlementTypeID = st.SettlementTypeId inner join salesorder so on  s.SalesOrderID = so.SalesOrderID where s.FlagBeDeleted=0 and st.SettlementTypeID = 1 and so.FlagOrderSettled = 1 and [SettlementDateTime] >= @StartDatetime  AND [SettlementDateTime] < @EndDatetime ";
            SqlServer conn = new SqlServer();
            // The connection is chosen by the number of the terminal that this lookup returns, not
            // by a caller argument.
            TerminalInfo terminalInfo = TerminalDAL.GetTerminalInfo("TerminalTypeID=1");
            decimal v = 0;

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(terminalInfo.TerminalNumber, "SettlementDAL.GetSum");
            if (connection != null)
            {
                conn.Connection = connection;
                conn.CmdText = sql;
                conn.Param("@StartDatetime", start);
                conn.Param("@EndDatetime", end);

                string result = conn.GetValue();
                // The connection is closed before the conversion, so a conversion error does not
                // keep it open.
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);

                // An empty result string leaves the total at 0, which is also the value when no
                // connection is available. Otherwise the text is parsed with Convert.ToDecimal.
                if (!string.IsNullOrEmpty(result))
                {
                    v = Convert.ToDecimal(result);
                }
            }
            return v;
        }
        /// <summary>
        /// 查询指定范围内的存入提现金额信息
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public decimal GetDepositOrWithdrawal(string TerminalNumber, DateTime start, DateTime end)
        {
            // Adds up ChangeInCash for one terminal. Unlike GetSum, this range includes both ends,
            // so an entry stamped exactly at end is counted here, while a settlement at that same
            // moment is left out of GetSum.
            string sql = "Select Sum(ChangeInCash) as DepositOrWithdrawal From CashInCashOut Where TerminalNumber=@TerminalNumber and TransactionDateTime >=@StartDatetime And TransactionDateTime <=@EndDatetime";
            SqlServer conn = new SqlServer();
            TerminalInfo terminalInfo = TerminalDAL.GetTerminalInfo("TerminalTypeID=1");
            decimal v = 0;

            // The query runs on the connection of the terminal returned by the lookup, while the
            // TerminalNumber argument only filters rows. The tag text is shared with GetSum.
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(terminalInfo.TerminalNumber, "SettlementDAL.GetSum");
            if (connection != null)
            {
                conn.Connection = connection;
                conn.CmdText = sql;
                conn.Param("@TerminalNumber", TerminalNumber, SqlServer.DbType.NVarChar, 20);
                conn.Param("@StartDatetime", start);
                conn.Param("@EndDatetime", end);

                string result = conn.GetValue();
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);

                if (!string.IsNullOrEmpty(result))
                {
                    v = Convert.ToDecimal(result);
                }
            }
            return v;
        }
        /// <summary>
        /// 後台刪除結算
        /// </summary>
        /// <param name="settlementInfo"></param>
        /// <param name="Server"></param>
        public void Delete(SettlementInfo settlementInfo, string Server)
        {
            // Runs the soft delete by SettlementID on the connection chosen by Server.
            string condition = string.Format("[SettlementID] = '{0}'", EscapeSql(settlementInfo.SettlementID));
            this.Delete(condition, Server);
        }

        /// <summary>
        /// Runs the command named RemoveCustomerPointByOrderId through the SqlServer wrapper, with
        /// the order ID as a VarChar(20) parameter. Its result is ignored, and nothing happens when
        /// no connection is available.
        /// </summary>
        public void RemoveCustomerPointByOrderId(string salesOrderId, string Server)
        {
            SqlServer sql = new SqlServer();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Server, "RemoveCustomerPointByOrderId");
            if (connection != null)
            {
                sql.Connection = connection;
                sql.CmdText = "RemoveCustomerPointByOrderId";
                sql.Param("@SalesOrderId", salesOrderId, SqlServer.DbType.VarChar, 20);
                sql.Execute();
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// 删除销售订单相关结算表数据
        /// </summary>
        /// <param name="salesOrderId">订单编号</param>
        public void DeleteBySalesOrder(string salesOrderId, string Server)
        {
            // Marks every settlement of the order as deleted on the connection chosen by Server.
            string condition = string.Format("[SalesOrderID] = '{0}'", EscapeSql(salesOrderId));
            this.Delete(condition, Server);
        }

        /// <summary>
        /// 删除结算表数据
        /// </summary>
        /// <param name="condition">条件（不带Where字符串）</param>
        public void Delete(string condition, string Server)
        {
            // Unlike the default-connection Delete, this overload sets only FlagBeDeleted and
            // leaves FlagSyncToServer as it is. An empty condition still marks every row in the
            // table, because WHERE is then left out.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [Settlement]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);
            string sql = sb.ToString();
            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get(Server, "SettlementDAL.Delete");
            if (connection != null)
            {
                // As in the other Delete, there is no catch, so an error raised by the server
                // reaches the caller.
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }
        }
    }
}
