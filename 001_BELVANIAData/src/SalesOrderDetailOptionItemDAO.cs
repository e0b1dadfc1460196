/*
 * Maps rows of the SalesOrderDetailOptionItem table, which are option lines tied to a sales-order
 * detail row by SalesOrderDetailGuid, onto instances of this class and writes instances back. Each
 * query method builds a SQL string, gets a connection from ConnectionPool or takes one from the
 * caller, and reads rows through SqlHelper. Each row goes to the private reader constructor, which
 * fills the fields by column position. Writes put the instance's own fields into the SQL as
 * literals and report success from the affected row count. Delete and DeleteByOrderItemGuid only
 * set FlagBeDeleted to 1, and most reads skip such rows. Every method that gets a connection
 * passes it to ConnectionPool.Close before returning, so one connection serves one call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using BELVANIA.ConnectionPool;
namespace BELVANIA.Data
{
    /// <summary>
    /// One instance is both a single row's data and the object whose methods query or change the
    /// table; the query methods never read the instance's fields, while AddNew, Insert, Update and
    /// their SQL builders write exactly those fields.
    /// </summary>
    [Serializable]
    public class SalesOrderDetailOptionItemDAO
    {
        /// <summary>
        /// Defaults kept when a row's column is DBNull or the object is built empty: 0 for the ids,
        /// an empty name, zero price, not deleted and Guid.Empty for the parent detail row.
        /// </summary>
        protected int _optionItemID = 0;
        protected int _InstructionID = 0;
        protected string _OptionName = string.Empty;
        protected decimal _OptionPrice = decimal.Zero;
        /// <summary>
        /// Mirrors the FlagBeDeleted column; true marks a soft-deleted row, which the filtered
        /// reads leave out.
        /// </summary>
        protected bool _flagBeDeleted = false;
        protected Guid _salesOrderDetailGuid = Guid.Empty;

        /// <summary>
        /// Row key; the insert statements never send it, so it only gets a value from a read or
        /// from this setter.
        /// </summary>
        public Guid SalesOrderDetailOptionItemID
        {
            get { return _salesOrderDetailOptionItemID; }
            set { _salesOrderDetailOptionItemID = value; }
        }

        public Guid SalesOrderDetailGuid
        {
            get { return _salesOrderDetailGuid; }
            set { _salesOrderDetailGuid = value; }
        }

        public int OptionItemID
        {
            get { return _optionItemID; }
            set { _optionItemID = value; }
        }

        public int InstructionID
        {
            get { return _InstructionID; }
            set { _InstructionID = value; }
        }

        public string OptionName
        {
            get { return _OptionName; }
            set { _OptionName = value; }
        }

        public decimal OptionPrice
        {
            get { return _OptionPrice; }
            set { _OptionPrice = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        /// <summary>
        /// Leaves every field at its default; used to reach the query methods or to fill properties
        /// before AddNew or Insert.
        /// </summary>
        public SalesOrderDetailOptionItemDAO()
        {
        }

        /// <summary>
        /// Sets every column value except SalesOrderDetailOptionItemID, which stays as declared, so
        /// an object built here is meant for inserting rather than for a later key lookup.
        /// </summary>
        public SalesOrderDetailOptionItemDAO(int optionItemID, int InstructionID, string OptionName, decimal OptionPrice, bool flagBeDeleted, Guid salesOrderDetailGuid)
        {
            _optionItemID = optionItemID;
            _InstructionID = InstructionID;
            _OptionName = OptionName;
            _OptionPrice = OptionPrice;
            _flagBeDeleted = flagBeDeleted;
            _salesOrderDetailGuid = salesOrderDetailGuid;
        }

        /// <summary>
        /// Private, so instances filled from the database come only from the query methods in this
        /// class.
        /// </summary>
        private SalesOrderDetailOptionItemDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        /// <summary>
        /// Declared without an initializer, so it starts as Guid.Empty.
        /// </summary>
        protected Guid _salesOrderDetailOptionItemID;
        /// <summary>
        /// Reads by ordinal, so every SELECT here must list its columns in this order: item id,
        /// OptionItemID, InstructionID, OptionName, OptionPrice, FlagBeDeleted,
        /// SalesOrderDetailGuid.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves the whole object at its defaults instead of throwing.
            if ((reader != null) && (!reader.IsClosed))
            {
                // Each column is checked for DBNull first, so a NULL price, for example, keeps
                // decimal.Zero rather than raising on GetDecimal.
                if (!reader.IsDBNull(0)) _salesOrderDetailOptionItemID = reader.GetGuid(0);
                if (!reader.IsDBNull(1)) _optionItemID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _InstructionID = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) _OptionName = reader.GetString(3);
                if (!reader.IsDBNull(4)) _OptionPrice = reader.GetDecimal(4);
                if (!reader.IsDBNull(5)) _flagBeDeleted = reader.GetBoolean(5);
                if (!reader.IsDBNull(6)) _salesOrderDetailGuid = reader.GetGuid(6);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal it is placed in;
        /// for example O'Brien becomes O''Brien, which SQL Server reads back as O'Brien. Null
        /// passes through as null, which string formatting then writes as nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Methods
        /// <summary>
        /// Same as the overload below with a freshly pooled default connection.
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetListByOrderItemGuid(Guid OrderItemGuid)
        {
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();
            return GetListByOrderItemGuid(OrderItemGuid,oConnection);
        }
        /// <summary>
        /// Returns the non-deleted option rows of one detail row; the list is empty when the
        /// connection is null, no row matches, or the query fails.
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetListByOrderItemGuid(Guid OrderItemGuid,SqlConnection sqlconn)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailOptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            // The Guid is written in its default hyphenated form inside quotes, which SQL Server
            // converts to uniqueidentifier for the comparison.
            sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND SalesOrderDetailGuid='{0}' {1}", OrderItemGuid, System.Environment.NewLine);

            string cmdText = sql.ToString();

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            if (sqlconn != null)
            {
                try
                {
                    // Each Read advances to the next row and the reader constructor copies that
                    // row, so the objects keep no link to the reader.
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, System.Data.CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Errors are logged with the SQL text and swallowed; rows read before the
                    // failure stay in the returned list, so a failure can yield a partial or empty
                    // list.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                // Runs on both the success and the logged-failure path, so the passed-in
                // connection is closed and cannot be reused by the caller.
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }

        /// <summary>
        /// Gathers the option rows of every detail row belonging to one sales order, using a
        /// subquery on SalesOrderDetail. This query has no FlagBeDeleted filter, so soft-deleted
        /// options are returned too.
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetListBySalesOrderID(string SalesOrderID, string TerminalNumber)
        {
            // SalesOrderID is quoted and escaped; the TerminalNumber argument does not take part
            // in the SQL and only goes to the pool call.
            string cmdText  = string.Format(" SELECT [SalesOrderDetailOptionItemID],[OptionItemID],[InstructionID],[OptionName],[OptionPrice],[FlagBeDeleted] ,[SalesOrderDetailGuid] from dbo.SalesOrderDetailOptionItem where SalesOrderDetailGUID in (select SalesOrderDetailGUID from SalesOrderDetail where SalesOrderID ='{0}' )", EscapeSql(SalesOrderID));

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            // This overload of ConnectionPool.Get takes the terminal number and a caller label
            // string.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItemDAO.GetListBySalesOrderID");
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, System.Data.CommandType.Text, cmdText);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }
        /// <summary>
        /// Same query as GetListBySalesOrderID but keeps only rows with FlagBeDeleted = 0 and takes
        /// its connection from GetForBackGround.
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetListBySalesOrderIDByBack(string SalesOrderID, string TerminalNumber)
        {
            // Here the flag is compared with the number 0, while other queries compare it with the
            // string '0'; SQL Server converts both to the same bit value.
            string cmdText = string.Format(" SELECT [SalesOrderDetailOptionItemID],[OptionItemID],[InstructionID],[OptionName],[OptionPrice],[FlagBeDeleted] ,[SalesOrderDetailGuid] from dbo.SalesOrderDetailOptionItem where [FlagBeDeleted]=0 and SalesOrderDetailGUID in (select SalesOrderDetailGUID from SalesOrderDetail where SalesOrderID ='{0}' )", EscapeSql(SalesOrderID));

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            // The connection comes from the GetForBackGround pool method rather than Get; the
            // label passed is the same one GetListBySalesOrderID uses.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDetailOptionItemDAO.GetListBySalesOrderID");
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, System.Data.CommandType.Text, cmdText);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }
        /// <summary>
        /// 插入到数据表SalesOrderDetailOptionItem]
        /// </summary>
        /// <returns>操作是否成功</returns> 
        public bool AddNew()
        {
            // Inserts this object with a freshly pooled connection and reports whether a row was
            // written.
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();

            return AddNew(oConnection);
        }

        /// <summary>
        /// Writes one row from the current fields and returns true when at least one row was
        /// affected; a null connection gives false without touching the database. Exceptions from
        /// the execute call are not caught here and reach the caller.
        /// </summary>
        public bool AddNew(SqlConnection sqlConn)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO [dbo].[SalesOrderDetailOptionItem] ({0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            // Numeric values are written as quoted strings, for example '5', and SQL Server
            // converts them to the column type on insert.
            sql.AppendFormat("\t\t'{0}',{1}", _optionItemID, System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}',{1}", _InstructionID, System.Environment.NewLine);
            // The N prefix makes the name a Unicode literal, so characters outside the server's
            // code page are kept.
            sql.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_OptionName), System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}',{1}", _OptionPrice, System.Environment.NewLine);
            // A bool formats as True or False, and SQL Server converts those strings to bit 1 or
            // 0.
            sql.AppendFormat("\t\t'{0}',{1}", _flagBeDeleted, System.Environment.NewLine);
            // The parent link is the only tie between an option and its detail row, so an empty
            // Guid here stores an option no detail query will find.
            sql.AppendFormat("\t\t'{0}'{1}", _salesOrderDetailGuid, System.Environment.NewLine);
            sql.AppendFormat("){0}", System.Environment.NewLine);
            
            string cmdText = sql.ToString();
            // Stays -1 when no connection was supplied, which turns into a false result below.
            int affactedrow = -1;
            if (sqlConn != null)
            {
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                // Closes the connection even though the caller supplied it.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return affactedrow > 0;
        }

        /// <summary>
        /// 从表数据 软删除
        /// </summary>
        /// <returns>操作是否成功</returns> 
        public bool DeleteByOrderItemGuid(Guid OrderItemGuid)
        {
            // Soft-deletes every option of one detail row using a freshly pooled connection.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return DeleteByOrderItemGuid(OrderItemGuid, sqlConn);
        }
        /// <summary>
        /// Sets FlagBeDeleted to 1 on all options with the given SalesOrderDetailGuid. The update
        /// is not limited to live rows, so rows already marked also count, and true means at least
        /// one row matched.
        /// </summary>
        public bool DeleteByOrderItemGuid(Guid OrderItemGuid, SqlConnection sqlConn)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE [SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", System.Environment.NewLine);
            // With Guid.Empty only rows whose parent link is the empty Guid are matched.
            sql.AppendFormat(" WHERE SalesOrderDetailGuid='{0}'{1}", OrderItemGuid, System.Environment.NewLine);

            string cmdText = sql.ToString();
            int affactedrow = -1;
            if (sqlConn != null)
            {
                // Exceptions are not caught here, so a failure reaches the caller.
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            // An empty match returns false as well, the same as a missing connection.
            return affactedrow > 0;
        }
        #endregion

        #region Get Data List
        /// <summary>
        /// 获取数据不分页
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetSalesOrderDetailOptionItemDAOs(string condition, string TerminalNumber)
        {
            // Returns all non-deleted rows matching a raw SQL predicate, using the terminal-aware
            // pool overload.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailOptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // The condition is placed verbatim after AND. To keep the deleted filter over the
            // whole condition, an OR inside it needs parentheses: a OR b would otherwise read as
            // (not deleted AND a) OR b.
            string cmdText = sql.ToString();

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            // As in the other reads, a null connection yields an empty list rather than null.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "SalesOrderDetailOptionItemDAO.GetSalesOrderDetailOptionItemDAOs");
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, CommandType.Text, cmdText);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged, not thrown, so callers cannot tell a failed query from
                    // an empty result.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }
        /// <summary>
        /// Returns up to Count distinct name and price pairs taken from recent free-text options,
        /// or null when no connection is available. The rows come back in whatever form
        /// SqlServer.DataList builds.
        /// </summary>
        public IList<IDictionary<string,string>> GetOpenOptionItemDAOs(int Count,string connstring)
        {
            StringBuilder sql = new StringBuilder();
            // DISTINCT applies to the name and price pair, so the same name with two prices counts
            // twice toward Count.
            sql.AppendFormat("SELECT  distinct top {0} {1}",Count,System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],[OptionPrice]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            // The inner query first narrows the set to at most 1000 option rows, and the outer
            // query picks the distinct pairs from those.
            sql.AppendFormat("WHERE SalesOrderDetailOptionItemID in{0}", System.Environment.NewLine);
            // The comma join with the SalesOrderDetail alias keeps only options whose parent
            // detail row exists.
            sql.AppendFormat("(SELECT top 1000 o.SalesOrderDetailOptionItemID{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem] o,[dbo].[SalesOrderDetail] i{0}", System.Environment.NewLine);
            sql.AppendFormat("WHERE o.[FlagBeDeleted] = '0'{0}", System.Environment.NewLine);
            // Only options with OptionItemID 0 qualify, which are rows not tied to an option item
            // number.
            sql.AppendFormat("And o.[OptionItemID]=0 {0}", System.Environment.NewLine);
            sql.AppendFormat("AND o.[SalesOrderDetailGuid] = i.[SalesOrderDetailGuid] {0}", System.Environment.NewLine);
            // Ordering by SalesOrderID descending makes the 1000 rows the ones from the highest
            // order ids. The outer query has no ORDER BY, so which Count pairs are returned is
            // left to the server.
            sql.AppendFormat("Order by i.[SalesOrderID] desc){0}", System.Environment.NewLine);
            string cmdText = sql.ToString();
            // Null rather than an empty list when no connection could be obtained.
            IList<IDictionary<string, string>> rtnValue = null;
            SqlServer sqlServer = new SqlServer();
            // Unlike the other reads, this passes connstring as the first argument to Get.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get(connstring, "SalesOrderDetailOptionItemDAO.GetOpenOptionItemDAOs");
            if (sqlconn != null)
            {
                sqlServer.Connection = sqlconn;
                sqlServer.CmdText = cmdText;
                // The connection is handed to the SqlServer object, and its release is left to
                // that object's Dispose.
                rtnValue = sqlServer.DataList();
                sqlServer.Dispose();
            }
            return rtnValue;
        }
        /// <summary>
        /// 获取数据不分页
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetSalesOrderDetailOptionItemDAOs(string condition)
        {
            // Same as the terminal-aware overload but with the parameterless pool call.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailOptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // With a null or empty condition the query returns every non-deleted row in the table.
            string cmdText = sql.ToString();

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            // The default pool connection is used here.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get();
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }

        /// <summary>
        /// 获取数据不分页
        /// </summary>
        public List<SalesOrderDetailOptionItemDAO> GetSalesOrderDetailOptionItemDAOs(string condition, int count)
        {
            StringBuilder sql = new StringBuilder();
            // TOP with no ORDER BY returns an arbitrary set of count rows. A count of 0 returns
            // none.
            sql.AppendFormat("SELECT TOP {0}{1}", count, System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailOptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string cmdText = sql.ToString();

            List<SalesOrderDetailOptionItemDAO> rtnValue = new List<SalesOrderDetailOptionItemDAO>();
            // Reading, logging and closing follow the same path as the unlimited overload.
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get();
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        rtnValue.Add(new SalesOrderDetailOptionItemDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }

            return rtnValue;
        }
        /// <summary>
        /// 获取单个实体类
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>实体类</returns> 
        public SalesOrderDetailOptionItemDAO GetSalesOrderDetailOptionItemDAO(string condition)
        {
            // Builds the same filtered query as the list methods but keeps only the first row.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailOptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string cmdText = sql.ToString();
            // Stays null when there is no connection, no matching row, or the query fails.
            SalesOrderDetailOptionItemDAO rtnValue = null;
            SqlConnection sqlconn = ConnectionPool.ConnectionPool.Get();
            if (sqlconn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlconn, CommandType.Text, cmdText);
                    // Only the first row is read, so if the condition matches several rows the
                    // others are ignored and which one comes first is not defined.
                    if (reader.Read())
                    {
                        rtnValue = new SalesOrderDetailOptionItemDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlconn);
            }
            return rtnValue;
        }

        /// <summary>
        /// 判断是否存在符合条件的数据
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>操作是否成功</returns> 
        public bool IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder sql = new StringBuilder();
            // Selects a constant rather than columns, because only whether any row comes back
            // matters.
            sql.AppendFormat("SELECT 'X'{0}", System.Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string cmdText = sql.ToString();
            bool rtnValue = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, cmdText);
                    // One row is enough to answer true, so the rest are never read.
                    if (reader.Read())
                    {
                        rtnValue = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                // Closes the connection supplied by the caller.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return rtnValue;
        }

        /// <summary>
        /// Checks existence with a freshly pooled connection.
        /// </summary>
        public bool IsExist(string condition)
        {
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, oConnection);
        }
        #endregion

        #region Update & Insert 

        /// <summary>
        /// 更新数据表SalesOrderDetailOptionItem]
        /// </summary>
        /// <returns>操作是否成功</returns>   
        public bool Update()
        {
            // Updates this object's row using a freshly pooled connection.
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();
            return Update(oConnection);
        }

        /// <summary>
        /// Builds the UPDATE for this object. The WHERE clause matches on SalesOrderDetailGuid,
        /// OptionItemID, InstructionID and OptionName using the same current field values the SET
        /// writes back. Only OptionPrice and FlagBeDeleted can really change, and changing one of
        /// the four matching fields first makes the statement miss the stored row.
        /// </summary>
        public string GetUpdateSql()
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("UPDATE [dbo].[SalesOrderDetailOptionItem] SET{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID] = '{0}',{1}", _optionItemID, System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID]= '{0}',{1}", _InstructionID, System.Environment.NewLine);
            // The name is escaped the same way in SET and WHERE, so a name with an apostrophe
            // matches itself.
            sql.AppendFormat("\t\t[OptionName]= N'{0}',{1}", EscapeSql(_OptionName), System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice]= '{0}',{1}", _OptionPrice, System.Environment.NewLine);
            // True or False is converted to bit, so a row can be revived here as well as
            // soft-deleted.
            sql.AppendFormat("\t\t[FlagBeDeleted] = '{0}',{1}", _flagBeDeleted, System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]='{0}'{1}", _salesOrderDetailGuid, System.Environment.NewLine);
            sql.AppendFormat("WHERE{0}", System.Environment.NewLine);
            // Example: an object with parent G, OptionItemID 3, InstructionID 0 and name Spicy
            // updates every live or deleted option of G with those three values. Duplicate rows
            // are all changed.
            sql.AppendFormat("\t\t[SalesOrderDetailGuid] ='{0}'{1}", this.SalesOrderDetailGuid, System.Environment.NewLine);
            sql.AppendFormat("\t\t And [OptionItemID]={0} {1}", _optionItemID, System.Environment.NewLine);
            sql.AppendFormat("\t\t And [InstructionID]={0} {1}", _InstructionID, System.Environment.NewLine);
            sql.AppendFormat("\t\t And [OptionName]=N'{0}' {1}", EscapeSql(_OptionName),System.Environment.NewLine);
            return sql.ToString();
        }

        /// <summary>
        /// Returns true when the UPDATE touched at least one row; a null connection, or no row
        /// matching all four fields, gives false.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            string cmdText = GetUpdateSql();
            int affactedrow = -1;
            if (sqlConn != null)
            {
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                // The connection is closed after the statement, whether it came from the pool or
                // from the caller.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return affactedrow > 0;
        }

        /// <summary>
        /// Inserts this object with a freshly pooled connection and returns it, or null if nothing
        /// was written.
        /// </summary>
        public SalesOrderDetailOptionItemDAO Insert()
        {
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();
            return Insert(oConnection);
        }
        /// <summary>
        /// Produces the same INSERT text that AddNew runs, for callers that execute it themselves.
        /// </summary>
        public string GetInsertSql()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO [dbo].[SalesOrderDetailOptionItem] ({0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionItemID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[InstructionID],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionName],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[OptionPrice],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted],{0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t[SalesOrderDetailGuid]{0}", System.Environment.NewLine);
            sql.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}',{1}", _optionItemID, System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}',{1}", _InstructionID, System.Environment.NewLine);
            sql.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_OptionName),  System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}',{1}", _OptionPrice, System.Environment.NewLine);
            // Written from the bool field, so the flag text is True or False.
            sql.AppendFormat("\t\t'{0}',{1}", _flagBeDeleted, System.Environment.NewLine);
            sql.AppendFormat("\t\t'{0}'{1}", _salesOrderDetailGuid, System.Environment.NewLine);
            sql.AppendFormat("){0}", System.Environment.NewLine);
            
            return sql.ToString();
        }

        /// <summary>
        /// 插入数据表SalesOrderDetailOptionItem]
        /// </summary>
        /// <returns>插入实体类</returns>  
        public SalesOrderDetailOptionItemDAO Insert(SqlConnection sqlConn)
        {
            // SalesOrderDetailOptionItemID is not part of the insert, so the returned object keeps
            // whatever key it had, often Guid.Empty, and not the stored row's key.
            string cmdText = GetInsertSql();
            int affactedrow = -1;
            if (sqlConn != null)
            {
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            // Returning this rather than a new object means the caller gets back the same instance
            // it called on.
            if (affactedrow > 0)
            {
                return this;
            }
            else
                return null;
        }
        #endregion

        #region Delete
        /// <summary>
        /// 从表软删除
        /// </summary>
        /// <returns>操作是否成功</returns> 
        public bool Delete(string condition)
        {
            // Soft-deletes the rows matching a raw predicate using a freshly pooled connection.
            SqlConnection oConnection = ConnectionPool.ConnectionPool.Get();
            return Delete(condition, oConnection);
        }
        /// <summary>
        /// 从表软删除
        /// </summary>
        /// <returns>操作是否成功</returns> 
        public bool Delete(string condition, SqlConnection sqlConn)
        {
            // Sets FlagBeDeleted to 1 on rows matching the condition, without checking whether
            // they are already marked.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE [SalesOrderDetailOptionItem]{0}", System.Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", System.Environment.NewLine);
            // With a null or empty condition no WHERE is written, and every row in the table is
            // marked deleted.
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);
            string cmdText = sql.ToString();
            int affactedrow = -1;
            if (sqlConn != null)
            {
                // Exceptions from the update reach the caller, unlike in the read methods.
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return affactedrow > 0;
        }

        /// <summary>
        /// 从表真正删除
        /// </summary>
        /// <returns>操作是否成功</returns> 
        public bool RealDelete(string condition, SqlConnection sqlConn)
        {
            // Physically removes the matching rows instead of flagging them, so the soft-delete
            // filters play no part here.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("Delete from [SalesOrderDetailOptionItem] {0}", System.Environment.NewLine);
            // As in Delete, an empty condition leaves no WHERE, so every row in the table is
            // removed.
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);
            string cmdText = sql.ToString();
            int affactedrow = -1;
            if (sqlConn != null)
            {
                // Returns true only if at least one row was removed; the caller's connection is
                // closed afterward.
                affactedrow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return affactedrow > 0;
        }

        #endregion
    }

}
