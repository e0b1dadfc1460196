/*
 * Maps rows of the NetSalesOrderLine table to objects and writes them back. Each query is built as
 * one SQL string and run through SqlHelper on a connection taken from ConnectionPool. The three
 * read methods share the same column list and FlagBeDeleted filter, and pass each row to the
 * private reader constructor, where LoadFromReader copies columns by position into the protected
 * fields. Insert and Update render those fields as SQL literals, passing text through EscapeSql,
 * while Delete only sets FlagBeDeleted, so deleted rows drop out of every later read and IsExist
 * check. Every method that runs SQL closes the connection it used, including one passed in by the
 * caller.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// [出荷情報明細]のDAOクラス（テーブル名：NetSalesOrderLine）
    /// @var long _iD [出荷明細ID]
    /// @var string _salesOrderID [受注番号]
    /// @var string _productNumber [商品番号]
    /// @var string _name [商品名]
    /// @var string _name2 [商品名2]
    /// @var int _unitPrice [単価]
    /// @var int _quantity [個数]
    /// @var int _salesAmount [売上]
    /// @var int _taxAmount [消費税]
    /// @var bool _flagIsSubItem [子商品フラグ]
    /// @var long _parentOrderLineID [親受注明細ID]
    /// @var string _comment [コメント]
    /// @var DateTime _createDatetime [登録日時]
    /// </summary>
    [Serializable]
    public class NetSalesOrderLineDAO
    {
        /// <summary>
        /// Zero until the row is loaded or Insert stores the identity returned by the database;
        /// Update uses this value alone to pick the row, so calling Update on an object that was
        /// never loaded or inserted targets ID 0.
        /// </summary>
        protected long     _iD = 0;
        public long ID
        {
            get
            {
                return _iD;
            }
            set
            {
                _iD = value;
            }
        }
        /// <summary>
        /// Text fields start as empty strings rather than null, and LoadFromReader keeps that
        /// default when the column is NULL, so a NULL value that is read back and saved by Update
        /// is written as an empty string.
        /// </summary>
        protected string _salesOrderID = string.Empty;
        public string SalesOrderID
        {
            get
            {
                return _salesOrderID;
            }
            set
            {
                _salesOrderID = value;
            }
        }
        protected string _productNumber = string.Empty;
        public string ProductNumber
        {
            get
            {
                return _productNumber;
            }
            set
            {
                _productNumber = value;
            }
        }
        protected string _name = string.Empty;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        protected string _name2 = string.Empty;
        public string Name2
        {
            get
            {
                return _name2;
            }
            set
            {
                _name2 = value;
            }
        }
        /// <summary>
        /// Numeric fields are written by Insert and Update inside N'...' quotes, so the database
        /// converts the text to the column type, e.g. a price of 1200 is sent as N'1200'.
        /// </summary>
        protected Int32      _unitPrice = 0;
        public Int32 UnitPrice
        {
            get
            {
                return _unitPrice;
            }
            set
            {
                _unitPrice = value;
            }
        }
        protected Int32      _quantity = 0;
        public Int32 Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                _quantity = value;
            }
        }
        protected Int32      _salesAmount = 0;
        public Int32 SalesAmount
        {
            get
            {
                return _salesAmount;
            }
            set
            {
                _salesAmount = value;
            }
        }
        protected Int32      _taxAmount = 0;
        public Int32 TaxAmount
        {
            get
            {
                return _taxAmount;
            }
            set
            {
                _taxAmount = value;
            }
        }
        /// <summary>
        /// Insert and Update render this with the default bool format, True or False, which SQL
        /// Server converts to a bit value.
        /// </summary>
        protected bool       _flagIsSubItem = false;
        public bool FlagIsSubItem
        {
            get
            {
                return _flagIsSubItem;
            }
            set
            {
                _flagIsSubItem = value;
            }
        }
        protected long     _parentOrderLineID = 0;
        public long ParentOrderLineID
        {
            get
            {
                return _parentOrderLineID;
            }
            set
            {
                _parentOrderLineID = value;
            }
        }
        protected string _comment = string.Empty;
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
            }
        }
        /// <summary>
        /// Insert and Update write this with the format yyyy-MM-dd HH:mm:ss, so any fractional
        /// seconds are lost on a save and reload.
        /// </summary>
        protected DateTime _createDatetime = DateTime.MinValue;
        public DateTime CreateDatetime
        {
            get
            {
                return _createDatetime;
            }
            set
            {
                _createDatetime = value;
            }
        }
        protected bool       _flagBeDeleted = false;
        /// <summary>
        /// Leaves every field at its default, for callers that fill in the properties one by one
        /// before calling Insert or Update.
        /// </summary>
        public NetSalesOrderLineDAO()
        {
        }

        /// <summary>
        /// 用：新規発注情報追加
        /// </summary>
        public NetSalesOrderLineDAO(string salesOrderID, 
                                string productNumber, 
                                string name,
                                string name2,
                                Int32 unitPrice,
                                Int32 quantity,
                                Int32 salesAmount,
                                Int32 taxAmount,
                                bool flagIsSubItem,
                                long parentOrderLineID,
                                string comment,
                                DateTime createDatetime)
        {
            // ID is not a parameter and stays 0 until Insert assigns it; arguments are stored as
            // given, so a null string later reaches EscapeSql and is written as an empty string.
            _salesOrderID = salesOrderID;
            _productNumber = productNumber;
            _name = name;
            _name2 = name2;
            _unitPrice = unitPrice;
            _quantity = quantity;
            _salesAmount = salesAmount;
            _taxAmount = taxAmount;
            _flagIsSubItem = flagIsSubItem;
            _parentOrderLineID = parentOrderLineID;
            _comment = comment;
            _createDatetime = createDatetime;
        }
        /// <summary>
        /// 用：[SqlDataReader] -> [受注明細追加]
        /// </summary>
        private NetSalesOrderLineDAO(SqlDataReader reader)
        {
            // Called only by the read methods, each call consuming the reader's current row.
            LoadFromReader(reader);
        }
        /// <summary>
        /// SqlDataReader→受注明細追加
        /// </summary>
        private void LoadFromReader(SqlDataReader reader) 
        {                    
            // A null or closed reader leaves the whole object at its defaults; otherwise ordinals
            // 0 to 12 must stay in the same order as the column list in the read methods' SELECT,
            // and a NULL column leaves that field's default in place.
            if (reader != null && !reader.IsClosed)
            {
                // The typed getters throw if the column's type differs, e.g. GetInt64 on an int
                // column; the read methods catch that, log it and return whatever was read before
                // the failure.
                if (!reader.IsDBNull(0))  _iD = reader.GetInt64(0);
                if (!reader.IsDBNull(1))  _salesOrderID = reader.GetString(1);
                if (!reader.IsDBNull(2))  _productNumber = reader.GetString(2);
                if (!reader.IsDBNull(3))  _name = reader.GetString(3);
                if (!reader.IsDBNull(4))  _name2 = reader.GetString(4);
                if (!reader.IsDBNull(5))  _unitPrice = reader.GetInt32(5);
                if (!reader.IsDBNull(6))  _quantity = reader.GetInt32(6);
                if (!reader.IsDBNull(7))  _salesAmount = reader.GetInt32(7);
                if (!reader.IsDBNull(8))  _taxAmount = reader.GetInt32(8);
                if (!reader.IsDBNull(9))  _flagIsSubItem = reader.GetBoolean(9);
                if (!reader.IsDBNull(10)) _parentOrderLineID = reader.GetInt64(10);
                if (!reader.IsDBNull(11)) _comment = reader.GetString(11);
                if (!reader.IsDBNull(12)) _createDatetime = reader.GetDateTime(12);
            }
        }
        /// <summary>
        /// SQL文字列リテラル用にシングルクォートをエスケープする
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside one N'...' literal, e.g. it's
            // becomes it''s; a null value becomes an empty string.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// 用：指定した条件[NetSalesOrderLineDAO]のリストを取る
        /// </summary>
        public static List<NetSalesOrderLineDAO> GetNetSalesOrderLineDAOs(string condition)
        {
            // The condition is inserted as raw SQL after AND, so any literal inside it must
            // already be quoted and escaped by the caller, e.g. [SalesOrderID] = N'A1' yields
            // WHERE [FlagBeDeleted] = '0' AND [SalesOrderID] = N'A1'.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("SELECT {0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ProductNumber],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name2],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Quantity],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[TaxAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagIsSubItem],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ParentOrderLineID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Comment],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[CreateDatetime],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            bld.AppendFormat("FROM [dbo].[NetSalesOrderLine]{0}", Environment.NewLine);
            // A null or empty condition still filters out rows marked as deleted.
            if (!string.IsNullOrEmpty(condition))
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = bld.ToString();
            List<NetSalesOrderLineDAO> list = new List<NetSalesOrderLineDAO>();
            // If the pool returns null, no query runs and an empty list is returned, the same
            // result as when nothing matches.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, sql);
                    while (reader.Read()) {
                        list.Add(new NetSalesOrderLineDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception e) {
                    // Errors are logged with the SQL text and swallowed, so the caller gets
                    // whatever rows were added before the failure, possibly none.
                    Cache.WriteLog(LogLevel.ERROR, "Sql:" + sql, e.Message);
                }
                // Reached after both the success path and the catch, so the connection goes back
                // to the pool whether or not the query worked.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }
        /// <summary>
        /// Same as the one-argument overload, but limits the result to count rows.
        /// </summary>
        public static List<NetSalesOrderLineDAO> GetNetSalesOrderLineDAOs(string condition, int count)
        {
            StringBuilder bld = new StringBuilder();
            // count is formatted straight into the TOP clause, e.g. 5 gives SELECT TOP 5; there is
            // no ORDER BY, so which rows are kept is left to the database.
            bld.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            bld.AppendFormat("\t\t[ID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ProductNumber],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name2],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Quantity],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[TaxAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagIsSubItem],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ParentOrderLineID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Comment],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[CreateDatetime],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            bld.AppendFormat("FROM [dbo].[NetSalesOrderLine]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = bld.ToString();
            List<NetSalesOrderLineDAO> list = new List<NetSalesOrderLineDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, sql);
                    while (reader.Read()) {
                        list.Add(new NetSalesOrderLineDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception e) {
                    // As in the unlimited overload, a failure is logged and the rows read so far
                    // are returned.
                    Cache.WriteLog(LogLevel.ERROR, "Sql:" + sql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }
        /// <summary>
        /// Returns the first matching row, or null when nothing matches, the pool gives no
        /// connection, or the query fails; there is no ORDER BY, so when several rows match, which
        /// one comes first is not fixed.
        /// </summary>
        public static NetSalesOrderLineDAO GetNetSalesOrderLineDAO(string condition)
        {
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("SELECT {0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ProductNumber],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name2],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Quantity],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[TaxAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagIsSubItem],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ParentOrderLineID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Comment],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[CreateDatetime],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            bld.AppendFormat("FROM [dbo].[NetSalesOrderLine]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = bld.ToString();
            NetSalesOrderLineDAO item = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, sql);
                    // Only the first row is read; any further rows are discarded when the reader
                    // is closed.
                    if (reader.Read()) {
                        item = new NetSalesOrderLineDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception e) {
                    Cache.WriteLog(LogLevel.ERROR, "Sql:" + sql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return item;
        }
        /// <summary>
        /// [受注明細]のレコードが存在するかどうかを判定する
        /// </summary>
        /// <returns>true存在する、false存在しない</returns>
        public static bool IsExist(string condition, SqlConnection sqlConn)
        {
            // Selects a constant instead of columns because only whether a row comes back matters;
            // true means at least one undeleted row matches.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            bld.AppendFormat("FROM [dbo].[NetSalesOrderLine]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                bld.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = bld.ToString();
            bool result = false;
            // The caller's connection is closed here as well, so it can't be reused after this
            // call; a null connection simply yields false.
            if (sqlConn != null) {
                try {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, sql);
                    if (reader.Read()) {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception e) {
                    // A failed query is logged and reported as false, the same as no match.
                    Cache.WriteLog(LogLevel.ERROR, "Sql:" + sql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return result;
        }
        public static bool IsExist(string condition)
        {
            // A null from the pool falls through to the overload, which returns false without
            // running anything.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

            return IsExist(condition, sqlConn);
        }
        /// <summary>
        /// 設定情報の更新
        /// </summary>
        public bool Update()
        {
            // Update(sqlConn) closes this connection when it is done.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

            return Update(sqlConn);
        }
        /// <summary>
        /// 設定情報の更新
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            // Rewrites every column except ID and FlagBeDeleted from the current field values,
            // matching the row by _iD only; any field that was never loaded or set is written with
            // its default.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("UPDATE [dbo].[NetSalesOrderLine] SET{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesOrderID] = N'{0}',{1}", EscapeSql(_salesOrderID), Environment.NewLine);
            bld.AppendFormat("\t\t[ProductNumber] = N'{0}',{1}", EscapeSql(_productNumber), Environment.NewLine);
            bld.AppendFormat("\t\t[Name] = N'{0}',{1}", EscapeSql(_name), Environment.NewLine);
            bld.AppendFormat("\t\t[Name2] = N'{0}',{1}", EscapeSql(_name2), Environment.NewLine);
            bld.AppendFormat("\t\t[UnitPrice] = N'{0}',{1}", _unitPrice, Environment.NewLine);
            bld.AppendFormat("\t\t[Quantity] = N'{0}',{1}", _quantity, Environment.NewLine);
            bld.AppendFormat("\t\t[SalesAmount] = N'{0}',{1}", _salesAmount, Environment.NewLine);
            bld.AppendFormat("\t\t[TaxAmount] = N'{0}',{1}", _taxAmount, Environment.NewLine);
            bld.AppendFormat("\t\t[FlagIsSubItem] = N'{0}',{1}", _flagIsSubItem, Environment.NewLine);
            bld.AppendFormat("\t\t[ParentOrderLineID] = N'{0}',{1}", _parentOrderLineID, Environment.NewLine);
            bld.AppendFormat("\t\t[Comment] = N'{0}',{1}", EscapeSql(_comment), Environment.NewLine);
            // The fixed format keeps the literal independent of the field's time-of-day precision;
            // see the field for the loss of fractional seconds.
            bld.AppendFormat("\t\t[CreateDatetime] = N'{0}' {1}", _createDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            bld.AppendFormat("WHERE{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ID] = '{0}'{1}", _iD, Environment.NewLine);
            string sql = bld.ToString();
            // Exceptions from ExecuteNonQuery are not caught here and propagate to the caller.
            if (sqlConn != null) {
                int affectedRow = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                // True only when at least one row changed; an ID with no row, or a null
                // connection, gives false.
                if (affectedRow > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 注文情報の新規追加
        /// </summary>
        public NetSalesOrderLineDAO Insert()
        {
            // Insert(sqlConn) closes this connection; a null from the pool makes Insert return
            // null.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

            return Insert(sqlConn);
        }

        /// <summary>
        /// 注文情報の新規追加
        /// </summary>
        public NetSalesOrderLineDAO Insert(SqlConnection sqlConn)
        {
            // ID is left out of the column list so the database assigns it, and FlagBeDeleted is
            // left out so it gets whatever the table supplies.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("INSERT INTO [dbo].[NetSalesOrderLine] ({0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ProductNumber],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Name2],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Quantity],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[SalesAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[TaxAmount],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[FlagIsSubItem],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[ParentOrderLineID],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[Comment],{0}", Environment.NewLine);
            bld.AppendFormat("\t\t[CreateDatetime]{0}", Environment.NewLine);
            bld.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // Values follow the same order as the column list above; adding a column means adding
            // it at the same position in both lists.
            bld.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_salesOrderID), Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_productNumber), Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_name), Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_name2), Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _unitPrice, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _quantity, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _salesAmount, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _taxAmount, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _flagIsSubItem, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", _parentOrderLineID, Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_comment), Environment.NewLine);
            bld.AppendFormat("\t\tN'{0}' {1}", _createDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            bld.AppendFormat("){0}", Environment.NewLine);
            // Running the SELECT in the same batch as the INSERT lets SCOPE_IDENTITY return the
            // identity created by that insert; the NewLine argument has no placeholder, so nothing
            // is appended.
            bld.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string sql = bld.ToString();
            if (sqlConn != null) {
                // The scalar is unboxed as an int and then widened into the long ID property.
                int newID = (int)SqlHelper.ExecuteScalar(sqlConn, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                // ID is set only after the insert returns; an exception from ExecuteScalar
                // propagates and leaves ID unchanged. The same object is returned so the caller
                // can keep using it.
                this.ID = newID;
                return this;
            }
            else
                return null;
        }
        /// <summary>
        /// 指定条件受注明細を削除する
        /// </summary>
        public static void Delete(string condition)
        {
            // Delete(condition, sqlConn) closes this connection.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

            Delete(condition, sqlConn);
        }
        /// <summary>
        /// 指定条件受注明細を削除する
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            // Marks matching rows instead of removing them; the read methods and IsExist return
            // only rows whose FlagBeDeleted is '0'.
            StringBuilder bld = new StringBuilder();
            bld.AppendFormat("UPDATE [NetSalesOrderLine]{0}", Environment.NewLine);
            bld.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            // The condition is inserted as raw SQL, with the same quoting rules as in the read
            // methods.
            if (!string.IsNullOrEmpty(condition))
                bld.AppendFormat("WHERE {0}", condition);
            string sql = bld.ToString();
            if (sqlConn != null) {
                // The affected-row count is discarded, so the caller is not told how many rows
                // were marked; a null connection means nothing is run.
                SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
    }
}
