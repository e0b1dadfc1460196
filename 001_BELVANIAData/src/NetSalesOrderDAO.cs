/*
 * Maps rows of the dbo.NetSalesOrder table to NetSalesOrderDAO objects and writes them back,
 * building every statement as literal SQL text. The read methods share one 15-column select list
 * whose order LoadFromReader depends on, filter out rows whose FlagBeDeleted column is '0' is not
 * true, and add any caller condition after that filter. Writes go through Update, Insert and
 * Delete. Delete is a soft delete that sets FlagBeDeleted to '1'. Every method that is handed a
 * SqlConnection returns it to ConnectionPool when it finishes, so the caller must not reuse that
 * connection afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using BELVANIA;
using BELVANIA.ConnectionPool;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// One sales order row held in memory: the public properties read and write the protected
    /// fields, and the static methods load instances from the table or persist them by
    /// SalesOrderID.
    /// </summary>
    [Serializable]
    public class NetSalesOrderDAO
    {
        /// <summary>
        /// The amounts are stored and written as whole ints; no scaling or rounding happens
        /// anywhere in this class.
        /// </summary>
        protected DateTime _commitDateTime;
        protected int _totalAmount;
        protected int _totalTaxAmount;
        protected int _AmountRedeemed;

        /// <summary>
        /// Each stage flag is paired with its own timestamp, and both are persisted together.
        /// Setting a flag through its property leaves the matching Datetime unchanged.
        /// </summary>
        protected bool _flagSentToKitchen;
        protected DateTime _sentToKitchenDatetime;
        protected bool _flagDispatching;
        protected DateTime _dispatchingDatetime;
        protected bool _flagSettled;
        protected DateTime _settledDatetime;

        protected DateTime _PickupDateTime;

        protected string _PickUpType;

        protected bool _FlagBeDeleted;

        protected int _SalesOrderStatusID;

        public string PickUpType { get { return _PickUpType; } set { _PickUpType = value; } }

        public string SalesOrderID
        {
            get { return _salesOrderID; }
            set { _salesOrderID = value; }
        }

        public DateTime CommitDateTime
        {
            get { return _commitDateTime; }
            set { _commitDateTime = value; }
        }

        public string StoreCode
        {
            get { return _storeCode; }
            set { _storeCode = value; }
        }

        public Guid NetCustomerID
        {
            get { return _netCustomerID; }
            set { _netCustomerID = value; }
        }

        public int TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        public int AmountRedeemed
        {
            get { return _AmountRedeemed; }
            set { _AmountRedeemed = value; }
        }

        public int TotalTaxAmount
        {
            get { return _totalTaxAmount; }
            set { _totalTaxAmount = value; }
        }

        public bool FlagSentToKitchen
        {
            get { return _flagSentToKitchen; }
            set { _flagSentToKitchen = value; }
        }

        public DateTime SentToKitchenDatetime
        {
            get { return _sentToKitchenDatetime; }
            set { _sentToKitchenDatetime = value; }
        }

        public bool FlagDispatching
        {
            get { return _flagDispatching; }
            set { _flagDispatching = value; }
        }

        public DateTime DispatchingDatetime
        {
            get { return _dispatchingDatetime; }
            set { _dispatchingDatetime = value; }
        }

        public bool FlagSettled
        {
            get { return _flagSettled; }
            set { _flagSettled = value; }
        }

        public DateTime SettledDatetime
        {
            get { return _settledDatetime; }
            set { _settledDatetime = value; }
        }

        public DateTime PickupDateTime
        {
            get { return _PickupDateTime; }
            set { _PickupDateTime = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _FlagBeDeleted; }
            set { _FlagBeDeleted = value; }
        }

        public int SalesOrderStatusID
        {
            get { return _SalesOrderStatusID; }
            set { _SalesOrderStatusID = value; }
        }

        /// <summary>
        /// Field initializers run before any constructor body, so the reader constructor keeps
        /// these defaults whenever a column is NULL. _PickUpType has no initializer and stays null
        /// in that case.
        /// </summary>
        protected string _salesOrderID = string.Empty;
        protected string _storeCode = string.Empty;
        protected Guid _netCustomerID = Guid.Empty;

        public NetSalesOrderDAO()
        {
        }

        /// <summary>
        /// Fills every persisted column field in the same order as the SELECT and INSERT column
        /// lists. FlagBeDeleted and SalesOrderStatusID are not parameters, so they keep false and
        /// 0.
        /// </summary>
        public NetSalesOrderDAO(
            string salesOrderID,
            DateTime commitDateTime,
            string storeCode,
            Guid netCustomerID,
            int AmountRedeemed,
            int totalAmount,
            int totalTaxAmount,
            bool flagSentToKitchen,
            DateTime sentToKitchenDatetime,
            bool flagDispatching,
            DateTime dispatchingDatetime,
            bool flagSettled,
            DateTime settledDatetime, DateTime PickupDateTime, string PickupType)
        {
            this._salesOrderID = salesOrderID;
            this._commitDateTime = commitDateTime;
            this._storeCode = storeCode;
            this._netCustomerID = netCustomerID;
            this._AmountRedeemed = AmountRedeemed;
            this._totalAmount = totalAmount;
            this._totalTaxAmount = totalTaxAmount;
            this._flagSentToKitchen = flagSentToKitchen;
            this._sentToKitchenDatetime = sentToKitchenDatetime;
            this._flagDispatching = flagDispatching;
            this._dispatchingDatetime = dispatchingDatetime;
            this._flagSettled = flagSettled;
            this._settledDatetime = settledDatetime;
            this._PickupDateTime = PickupDateTime;
            this._PickUpType = PickupType;
        }

        /// <summary>
        /// Used only by the query methods, once per row; it copies whatever row the reader is
        /// currently positioned on.
        /// </summary>
        private NetSalesOrderDAO(SqlDataReader reader)
        {
            this.LoadFromReader(reader);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null input returns null, and AppendFormat then formats it as
        /// an empty string, so N'' is written.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves the object with its default field values and does not
            // throw.
            if (reader != null && !reader.IsClosed)
            {
                // The ordinals 0 to 14 must match the column order in the SELECT lists of the
                // three query methods. Reordering either side reads the wrong column or makes a
                // typed getter throw. A NULL column skips its assignment, so the field keeps its
                // default.
                if (!reader.IsDBNull(0)) _salesOrderID = reader.GetString(0);
                if (!reader.IsDBNull(1)) _commitDateTime = reader.GetDateTime(1);
                if (!reader.IsDBNull(2)) _storeCode = reader.GetString(2);
                if (!reader.IsDBNull(3)) _netCustomerID = reader.GetGuid(3);
                if (!reader.IsDBNull(4)) _AmountRedeemed = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) _totalAmount = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _totalTaxAmount = reader.GetInt32(6);
                if (!reader.IsDBNull(7)) _flagSentToKitchen = reader.GetBoolean(7);
                if (!reader.IsDBNull(8)) _sentToKitchenDatetime = reader.GetDateTime(8);
                if (!reader.IsDBNull(9)) _flagDispatching = reader.GetBoolean(9);
                if (!reader.IsDBNull(10)) _dispatchingDatetime = reader.GetDateTime(10);
                if (!reader.IsDBNull(11)) _flagSettled = reader.GetBoolean(11);
                if (!reader.IsDBNull(12)) _settledDatetime = reader.GetDateTime(12);
                if (!reader.IsDBNull(13)) _PickupDateTime = reader.GetDateTime(13);
                if (!reader.IsDBNull(14)) _PickUpType = reader.GetString(14);
            }
        }

        /// <summary>
        /// Returns every row that is not soft-deleted and that matches the optional condition. On
        /// no connection, no rows or a logged failure, it returns an empty list, never null.
        /// </summary>
        public static List<NetSalesOrderDAO> GetNetSalesOrderDAOs(string condition)
        {
            StringBuilder oSql = new StringBuilder();
            oSql.AppendFormat("SELECT {0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[CommitDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[NetCustomerID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[AmountRedeemed],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalTaxAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSentToKitchen],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SentToKitchenDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagDispatching],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[DispatchingDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSettled],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SettledDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupType]{0}", Environment.NewLine);
            oSql.AppendFormat("FROM [dbo].[NetSalesOrder]{0}", Environment.NewLine);
            // Reads only see rows whose FlagBeDeleted column is '0', so rows marked by Delete
            // disappear from all three query methods.
            oSql.AppendFormat("WHERE [FlagBeDeleted]='0' {0}", Environment.NewLine);
            // The condition is inserted verbatim as SQL text after the filter. For example,
            // "[StoreCode]='A1'" yields WHERE [FlagBeDeleted]='0' And [StoreCode]='A1'. The caller
            // must supply valid SQL and quote its own literals.
            if (!string.IsNullOrEmpty(condition)) oSql.AppendFormat(" And {0}", condition);

            string sql = oSql.ToString();
            List<NetSalesOrderDAO> oNetSalesOrderDAOs = new List<NetSalesOrderDAO>();
            // A null connection from the pool skips the query entirely and the empty list is
            // returned.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        sqlConn,
                        CommandType.Text,
                        sql);
                    if (reader != null)
                    {
                        // Each row becomes a new instance through the private reader constructor,
                        // which fills the object with LoadFromReader.
                        while (reader.Read())
                        {
                            oNetSalesOrderDAOs.Add(new NetSalesOrderDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged together with the full SQL text and then swallowed. The
                    // caller gets whatever rows were added before the failure.
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                // This line is reached on success and on a caught exception, so the connection
                // always goes back to the pool.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return oNetSalesOrderDAOs;
        }

        /// <summary>
        /// Same query as the single-argument overload but capped with TOP. A count of 5 produces
        /// SELECT TOP 5. With no ORDER BY, which rows come back is up to the server.
        /// </summary>
        public static List<NetSalesOrderDAO> GetNetSalesOrderDAOs(string condition, int count)
        {
            StringBuilder oSql = new StringBuilder();
            // The count is formatted straight into the SQL text.
            oSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            oSql.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[CommitDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[NetCustomerID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[AmountRedeemed],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalTaxAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSentToKitchen],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SentToKitchenDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagDispatching],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[DispatchingDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSettled],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SettledDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupType]{0}", Environment.NewLine);
            oSql.AppendFormat("FROM [dbo].[NetSalesOrder]{0}", Environment.NewLine);
            oSql.AppendFormat("WHERE [FlagBeDeleted]='0' {0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) oSql.AppendFormat(" And {0}", condition);

            string sql = oSql.ToString();
            List<NetSalesOrderDAO> oNetSalesOrderDAOs = new List<NetSalesOrderDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        sqlConn,
                        CommandType.Text,
                        sql);
                    // The reader is used without the null check that the other list overload
                    // performs.
                    while (reader.Read())
                    {
                        oNetSalesOrderDAOs.Add(new NetSalesOrderDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return oNetSalesOrderDAOs;
        }

        /// <summary>
        /// Returns the first matching row that is not soft-deleted, or null when there is no
        /// connection, no match or a logged failure.
        /// </summary>
        public static NetSalesOrderDAO GetNetSalesOrderDAO(string condition)
        {
            StringBuilder oSql = new StringBuilder();
            oSql.AppendFormat("SELECT {0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[CommitDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[NetCustomerID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[AmountRedeemed],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalTaxAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSentToKitchen],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SentToKitchenDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagDispatching],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[DispatchingDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSettled],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SettledDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupType]{0}", Environment.NewLine);
            oSql.AppendFormat("FROM [dbo].[NetSalesOrder]{0}", Environment.NewLine);
            oSql.AppendFormat("WHERE [FlagBeDeleted]='0' {0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) oSql.AppendFormat(" And {0}", condition);

            string sql = oSql.ToString();
            NetSalesOrderDAO oNetSalesOrderDAO = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        sqlConn,
                        CommandType.Text,
                        sql);
                    // Only one Read is done, so any further matches are ignored. Without an ORDER
                    // BY in the condition, the server decides which row comes first.
                    if (reader.Read())
                    {
                        oNetSalesOrderDAO = new NetSalesOrderDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return oNetSalesOrderDAO;
        }

        /// <summary>
        /// Takes a pooled connection and hands it on. The two-argument IsExist closes it, and
        /// returns false if the pool gave null.
        /// </summary>
        public static bool IsExist(string condition)
        {
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, myConn);
        }

        /// <summary>
        /// Uses the default pool. Update(SqlConnection) returns the connection to the pool itself.
        /// </summary>
        public bool Update()
        {
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get();
            return Update(myConn);
        }

        /// <summary>
        /// Obtains the connection from the given connection string. The second argument is a label
        /// text passed to the pool with it.
        /// </summary>
        public bool Update(string Connstring)
        {
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get(Connstring, "NetSalesOrderDAO.Update");
            bool Success = Update(myConn);
            ConnectionPool.ConnectionPool.Close(myConn);
            return Success;
        }

        /// <summary>
        /// Rewrites every persisted column except SalesOrderID on the row matching this object's
        /// SalesOrderID. It returns true when at least one row changed, and false when the
        /// connection is null or no row matched. Exceptions from ExecuteNonQuery are not caught
        /// here and reach the caller.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            StringBuilder oSql = new StringBuilder();
            oSql.AppendFormat("UPDATE [dbo].[NetSalesOrder] SET{0}", Environment.NewLine);
            // Dates are written in 24-hour text with fractional seconds dropped. A DateTime that
            // was never set is written as DateTime.MinValue in this format.
            oSql.AppendFormat("\t\t[CommitDateTime] = N'{0}',{1}", _commitDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\t[StoreCode] = N'{0}',{1}", EscapeSql(_storeCode), Environment.NewLine);
            // A Guid formats in its default hyphenated 36-character form inside the quotes.
            // Guid.Empty is written as all zeros.
            oSql.AppendFormat("\t\t[NetCustomerID] = N'{0}',{1}", _netCustomerID, Environment.NewLine);
            // Ints go in as quoted text, for example 1500 becomes N'1500', and SQL Server converts
            // the text to the column type.
            oSql.AppendFormat("\t\t[AmountRedeemed] = N'{0}',{1}", _AmountRedeemed, Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalAmount] = N'{0}',{1}", _totalAmount, Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalTaxAmount] = N'{0}',{1}", _totalTaxAmount, Environment.NewLine);
            // A bool formats as the text True or False, and SQL Server is left to convert that
            // text to the column's type.
            oSql.AppendFormat("\t\t[FlagSentToKitchen] = N'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            oSql.AppendFormat("\t\t[SentToKitchenDatetime] = N'{0}',{1}", _sentToKitchenDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagDispatching] = N'{0}',{1}", _flagDispatching, Environment.NewLine);
            oSql.AppendFormat("\t\t[DispatchingDatetime] = N'{0}',{1}", _dispatchingDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSettled] = N'{0}',{1}", _flagSettled, Environment.NewLine);
            oSql.AppendFormat("\t\t[SettledDatetime] = N'{0}',{1}", _settledDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupDateTime] = N'{0}',{1}", _PickupDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupType]= '{0}'{1}", EscapeSql(_PickUpType), Environment.NewLine);
            oSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The key only selects the row and is never changed. The WHERE has no FlagBeDeleted
            // test, so soft-deleted rows are updated too.
            oSql.AppendFormat("\t\t[SalesOrderID] = '{0}'{1}", EscapeSql(_salesOrderID), Environment.NewLine);
            string sql = oSql.ToString();

            if (sqlConn != null)
            {
                // The affected-row count is the only signal of success. A SalesOrderID that is not
                // in the table gives 0 and a false result.
                int rows = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                // The connection passed in is returned to the pool here, so the caller must not
                // use it after Update.
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (rows != 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the default pool. Insert(SqlConnection) returns the connection to the pool itself.
        /// </summary>
        public NetSalesOrderDAO Insert()
        {
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get();
            return Insert(myConn);
        }

        /// <summary>
        /// Adds a new row built from the current field values and returns this same instance on
        /// success, or null when the connection is null. FlagBeDeleted is not in the column list,
        /// so the new row gets whatever the table supplies for it.
        /// </summary>
        public NetSalesOrderDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder oSql = new StringBuilder();
            oSql.AppendFormat("INSERT INTO [dbo].[NetSalesOrder] ({0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[CommitDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[NetCustomerID],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[AmountRedeemed],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[TotalTaxAmount],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSentToKitchen],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SentToKitchenDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagDispatching],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[DispatchingDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[FlagSettled],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[SettledDatetime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupDateTime],{0}", Environment.NewLine);
            oSql.AppendFormat("\t\t[PickupType]{0}", Environment.NewLine);
            oSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // The values follow the column list above position by position, and they use the same
            // quoting and formatting as Update.
            oSql.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_salesOrderID), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _commitDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_storeCode), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _netCustomerID, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _AmountRedeemed, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _totalAmount, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _totalTaxAmount, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _flagSentToKitchen, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _sentToKitchenDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _flagDispatching, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _dispatchingDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}',{1}", _flagSettled, Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}', {1}", _settledDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}', {1}", _PickupDateTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            oSql.AppendFormat("\t\tN'{0}' {1}", EscapeSql(_PickUpType), Environment.NewLine);
            oSql.AppendFormat("){0}", Environment.NewLine);
            string sql = oSql.ToString();

            if (sqlConn != null)
            {
                // The scalar result is discarded. Any object is returned as long as a connection
                // existed, and exceptions are not caught here.
                SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, sql);
                // The connection passed in goes back to the pool, so the caller must not reuse it.
                ConnectionPool.ConnectionPool.Close(sqlConn);
                return this;
            }
            return null;
        }

        /// <summary>
        /// Uses the default pool. The two-argument Delete returns the connection to the pool.
        /// </summary>
        public static void Delete(string condition)
        {
            SqlConnection myConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, myConn);
        }

        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder oSql = new StringBuilder();
            // Nothing is removed: matching rows get FlagBeDeleted set to '1' and are then hidden
            // from the query methods. An empty or null condition adds no WHERE clause, so every
            // row in the table is marked.
            oSql.AppendFormat("UPDATE [dbo].[NetSalesOrder] SET [FlagBeDeleted]='1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) oSql.AppendFormat("WHERE {0}", condition);
            string sql = oSql.ToString();
            if (sqlConn != null)
            {
                // The affected-row count is ignored and exceptions are not caught.
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        /// <summary>
        /// Returns true when at least one row matches the condition, and false on no connection, no
        /// match or a logged failure. Unlike the query methods, there is no FlagBeDeleted filter,
        /// so soft-deleted rows count as existing.
        /// </summary>
        public static bool IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder oSql = new StringBuilder();
            // Only the presence of a row matters, so a constant is selected instead of any real
            // column.
            oSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            oSql.AppendFormat("FROM [dbo].[NetSalesOrder]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) oSql.AppendFormat("WHERE {0}", condition);
            string sql = oSql.ToString();

            bool IsExist = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        sqlConn,
                        CommandType.Text,
                        sql);
                    // A single successful Read is enough to report that a match exists; the rest
                    // of the result is not read.
                    if (reader.Read())
                    {
                        IsExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                // Like the other methods that take a connection, this one closes it, including
                // after a caught exception.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return IsExist;
        }

    }
}
