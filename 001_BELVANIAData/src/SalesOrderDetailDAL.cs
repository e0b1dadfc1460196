/*
 * Reads and writes order line rows of the SalesOrderDetail table on SQL Server, choosing the
 * database through a terminal or server key handed to ConnectionPool. Queries are built as text
 * from a fixed column list and a FlagBeDeleted filter. A caller's raw WHERE fragment is joined
 * with AND, an ORDER BY on OrderLineNumber is added, and each row becomes a SalesOrderDetailInfo.
 * Writes are full-row INSERT or UPDATE text with text fields passed through SqlText, and
 * SaveOrderDetail tries the update by guid before inserting. Every method takes its own pooled
 * connection and returns it with ConnectionPool.Close; two inventory methods work on Receipt and
 * InventorySynch instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using BELVANIA;
using BELVANIA.ConnectionPool;

using System.Linq;
namespace BELVANIA.Data
{
    using ConnectionPool = BELVANIA.ConnectionPool.ConnectionPool;

	/// <summary>
	/// Keeps no connection between calls. The only state carried from one call to the next is the
	/// list reused by the count overload of GetSalesOrderDetailInfos, so overlapping calls of that
	/// overload on one instance share a single result list.
	/// </summary>
	public class SalesOrderDetailDAL
	{
        private SalesOrderDetailInfo salesOrderDetailInfo = null;

		/// <summary>
		/// Buffer used by GetSalesOrderDetailInfos(string, int). That method clears it and returns
		/// this same instance, so a list a caller kept from an earlier call is emptied and refilled
		/// by the next call.
		/// </summary>
		private List<SalesOrderDetailInfo> salesOrderDetailInfos = new List<SalesOrderDetailInfo>();

        /// <summary>
        /// 文字值轉義單引號
        /// </summary>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null into an empty string, so a missing value is written as
            // an empty literal. Every single quote is doubled so the text stays inside its N'...'
            // literal; for example it's becomes it''s. Only values passed through here are
            // escaped; the numeric, flag and guid fields are formatted straight into the SQL.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 保存订单详细项目
        /// </summary>
        /// <param name="salesOrderDetailInfo"></param>
        /// <returns></returns>
        public bool SaveOrderDetail(SalesOrderDetailInfo salesOrderDetailInfo, string TerminalNumber)
        {
            // A separate instance runs the update. It shares nothing with this one except the
            // unused-by-update list field, so the outcome is the same as calling UpdateByGuid on
            // this instance.
            SalesOrderDetailDAL dal = new SalesOrderDetailDAL();
            // Update first. GetUpdateSql matches only on SalesOrderDetailGuid, so an existing line
            // is rewritten in place whatever its FlagBeDeleted value. A count of zero, meaning the
            // guid is not stored yet, or a missing connection gives false and falls through to the
            // insert.
            if (dal.UpdateByGuid(salesOrderDetailInfo, TerminalNumber))
            {
                return true;
            }
            else
            {
                // Insert path for a guid the update did not find. When the insert also reports no
                // rows, the method returns false and the line is not stored by either step.
                return this.AddNew(salesOrderDetailInfo, TerminalNumber);
            }
        }


        /// <summary>
        /// Combo專用
        /// </summary>
        /// <returns></returns>
        public List<int> ComboItemSort(Guid SalesOrderDetailGuid, string TerminalNumber)
        {
            List<int> Ids = new List<int>();//存储排序后的ProductID
            // The terminal number picks the database, and the second argument is the label the
            // pool is given for this caller. A null connection skips the query and returns an
            // empty list.
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "ComboItemSort");
            if (sqlConn != null)
            {
                try
                {
                    // The guid is bound as a parameter here, unlike the text-built queries
                    // elsewhere in this class.
                    SqlParameter[] parms ={
                        new SqlParameter("@SalesOrderDetailGuid",SalesOrderDetailGuid)
                    };
                    // spSort_ComboProductID receives the detail guid and decides the order. This
                    // method copies only the first column of each row, read as an Int32, in the
                    // order the procedure returns the rows.
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.StoredProcedure, "spSort_ComboProductID", parms);

                    while (reader.Read())
                    {
                        Ids.Add(reader.GetInt32(0));
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    // A failure is logged with the procedure name followed by the guid. The IDs
                    // read before the failure are still returned, so a partial list is possible.
                    Cache.WriteLog(1, "Sql:" + "spSort_ComboProductID" + SalesOrderDetailGuid.ToString(), ex.Message);
                }

                // Placed after the try/catch so the connection goes back to the pool on both the
                // success path and the logged-failure path.
                ConnectionPool.Close(sqlConn);
            }
            return Ids;
        }


		/// <summary>
		/// Builds the SELECT for soft-deleted lines (FlagBeDeleted = '1'). The text ends right
		/// after the filter so callers can append ' AND ' plus their own condition and then the
		/// ORDER BY. It lists the same columns in the same order as FieldsString, so deleted and
		/// active queries yield rows of one shape.
		/// </summary>
		public string SelectDeletedString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("SELECT {0}", Environment.NewLine);
				sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
				sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
				sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
				sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[Comment],{0}", Environment.NewLine);			
				sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);			
				sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);			
				sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
                sb.AppendFormat("		[LastUpdateTime],{0}", Environment.NewLine);
                sb.AppendFormat("		[OpenDiscountValue],{0}", Environment.NewLine);
                sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);  
                sb.AppendFormat("		[OrderingNumber],{0}", Environment.NewLine);
                sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
                sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
                sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
                sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
                // The last column has no trailing comma because FROM follows directly. A column
                // added after it needs the comma moved.
                sb.AppendFormat("		[WeightRecognitionCount]{0}", Environment.NewLine);                
            sb.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
			sb.AppendFormat("WHERE [FlagBeDeleted] = '1' ");

			return sb.ToString();
		}
        /// <summary>
        /// Returns soft-deleted lines on the foreground connection. condition is raw SQL pasted
        /// after AND; for example [SalesOrderID] = 42 gives ...WHERE [FlagBeDeleted] = '1'  AND
        /// [SalesOrderID] = 42 Order By [OrderLineNumber]. A null or empty condition leaves only
        /// the deletion filter. Any failure is logged with the full SQL text and yields the rows
        /// read so far, or an empty list.
        /// </summary>
        public List<SalesOrderDetailInfo> GetSalesOrderDeletedDetailInfos(string condition, string TerminalNumber)
        {
            string SelectString = this.SelectDeletedString();
            
            if (!string.IsNullOrEmpty(condition)) SelectString += " AND " + condition;

            SelectString += " Order By [OrderLineNumber] ";
            List<SalesOrderDetailInfo> list = new List<SalesOrderDetailInfo>();

            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.GetSalesOrderDeletedDetailInfos");
            if (sqlConn != null)
            {
                try
                {
                    // CommandType.Text runs the built string as it stands, with no parameters.
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, SelectString);

                    while (reader.Read())
                    {
                        // Each row becomes a new SalesOrderDetailInfo built from the reader's
                        // current row, so the list keeps the OrderLineNumber order of the query.
                        list.Add(new SalesOrderDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + SelectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
            }
            return list;
        }

        /// <summary>
        /// Same query and result as GetSalesOrderDeletedDetailInfos; only the connection comes from
        /// GetForBackGround. The pool label is the foreground method's name, so log entries from
        /// both share one tag.
        /// </summary>
        public List<SalesOrderDetailInfo> GetSalesOrderDeletedDetailInfosByBack(string condition, string TerminalNumber)
        {
            string SelectString = this.SelectDeletedString();
            
            if (!string.IsNullOrEmpty(condition)) SelectString += " AND " + condition;

            SelectString += " Order By [OrderLineNumber] ";
            List<SalesOrderDetailInfo> list = new List<SalesOrderDetailInfo>();

            SqlConnection sqlConn = ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDetailDAL.GetSalesOrderDeletedDetailInfos");
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, SelectString);

                    while (reader.Read())
                    {
                        list.Add(new SalesOrderDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + SelectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
            }
            return list;
        }
		/// <summary>
		/// Shared column list for SelectString. Every entry ends with a comma and a newline except
		/// the last, so the result can sit between SELECT and FROM without editing.
		/// </summary>
		public static string FieldsString()
		{
			StringBuilder sb = new StringBuilder();

				sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
				sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
				sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
				sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[Comment],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
                sb.AppendFormat("		[LastUpdateTime],{0}", Environment.NewLine);
                sb.AppendFormat("		[OpenDiscountValue],{0}", Environment.NewLine);
                sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
                sb.AppendFormat("		[OrderingNumber],{0}", Environment.NewLine);
                sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
                sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
                sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
                sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
                sb.AppendFormat("		[WeightRecognitionCount]{0}", Environment.NewLine);


			return sb.ToString();
		}

		/// <summary>
		/// Builds the SELECT for active lines (FlagBeDeleted = '0'), leaving the WHERE open for an
		/// ' AND condition' and an ORDER BY appended by the callers.
		/// </summary>
		public string SelectString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("SELECT {0}", Environment.NewLine);

				// The column text is passed to AppendFormat as a format string with no arguments.
				// This works only because the text holds no { or }; a brace in a column name would
				// make the call throw FormatException.
				sb.AppendFormat(FieldsString());
			sb.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
			sb.AppendFormat("WHERE [FlagBeDeleted] = '0' ");

			return sb.ToString();
		}

        /// <summary>
        /// 获取SalesOrderDetail列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
		public List<SalesOrderDetailInfo> GetSalesOrderDetailInfos(string condition, string TerminalNumber)
		{
			// The local string shadows the SelectString method name. From here on, SelectString is
			// the SQL text being built, not the method.
			string SelectString = this.SelectString();

			// condition is pasted as raw SQL after AND, so the caller writes and quotes any
			// literal it holds.
			if (!string.IsNullOrEmpty(condition)) SelectString += " AND " + condition;

            // Rows come back in OrderLineNumber order, and the list keeps that order.
            SelectString += " Order By [OrderLineNumber] ";
            List<SalesOrderDetailInfo> list = new List<SalesOrderDetailInfo>();

            // No connection means no query and an empty list, the same result as a query that
            // matched nothing; callers cannot tell the two apart.
            SqlConnection sqlConn = ConnectionPool.Get( TerminalNumber, "SalesOrderDetailDAL.GetSalesOrderDetailInfos");
			if (sqlConn != null)
			{
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, SelectString);

                    while (reader.Read())
                    {
                        list.Add(new SalesOrderDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // On failure the whole SQL text is logged, and the list holds whatever rows
                    // were read before the exception.
                    Cache.WriteLog(1, "Sql:" + SelectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
			}
            return list;
		}

        /// <summary>
        /// 获取SalesOrderDetail列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="TerminalNumber"></param>
        /// <returns></returns>
		public List<SalesOrderDetailInfo> GetSalesOrderDetailInfosByBack(string condition, string TerminalNumber)
		{
			// Identical to GetSalesOrderDetailInfos except that the connection comes from
			// GetForBackGround. The pool label still names the foreground method.
			string SelectString = this.SelectString();

			if (!string.IsNullOrEmpty(condition)) SelectString += " AND " + condition;

            SelectString += " Order By [OrderLineNumber] ";
            List<SalesOrderDetailInfo> list = new List<SalesOrderDetailInfo>();

            SqlConnection sqlConn = ConnectionPool.GetForBackGround(TerminalNumber, "SalesOrderDetailDAL.GetSalesOrderDetailInfos");
			if (sqlConn != null)
			{
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, SelectString);

                    while (reader.Read())
                    {
                        list.Add(new SalesOrderDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + SelectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
			}
            return list;
		}


		/// <summary>
		/// 获取SalesOrderDetail列表
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public List<SalesOrderDetailInfo> GetSalesOrderDetailInfos(string condition, int count)
		{
			// Builds its own column list instead of using FieldsString. The list stops at
			// FlagMobile and has no WeightRecognitionCount. TOP count limits the rows after
			// ordering by OrderLineNumber, so count 5 gives the first five lines and count 0 gives
			// none.
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
				sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
				sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
				sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
				sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
				sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
				sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
				sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
				sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
				sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
				sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
				sb.AppendFormat("		[Comment],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
				
				sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
                sb.AppendFormat("		[LastUpdateTime],{0}", Environment.NewLine);
                sb.AppendFormat("		[OpenDiscountValue],{0}", Environment.NewLine);
                sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
                sb.AppendFormat("		[OrderingNumber],{0}", Environment.NewLine);
                sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
                sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
                sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
                sb.AppendFormat("		[FlagMobile]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
			// The WHERE is written here in full rather than appended, so an empty condition still
			// keeps the deletion filter.
			if (!string.IsNullOrEmpty(condition))sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			    else sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            
            string selectString = sb.ToString();

            selectString += " Order By [OrderLineNumber] ";

            // Clears the shared field rather than making a new list; see the note on that field.
            salesOrderDetailInfos.Clear();

            // Uses the pool's parameterless Get, not a terminal-specific connection, so the pool
            // decides which database is read.
            SqlConnection sqlConn = ConnectionPool.Get();
			if (sqlConn != null)
			{
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, selectString);

                    while (reader.Read())
                    {
                        salesOrderDetailInfos.Add(new SalesOrderDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
			}
            // Returns the shared field itself, not a copy.
            return salesOrderDetailInfos;
		}


		/// <summary>
		/// 获取SalesOrderDetail实体
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="TerminalNumber"></param>
		/// <returns></returns>
		public SalesOrderDetailInfo GetSalesOrderDetailInfo(string condition, string TerminalNumber)
		{
			string selectString = this.SelectString();

			if (!string.IsNullOrEmpty(condition)) selectString += " AND " + condition;

		    // With this ORDER BY, the one row kept is the match with the lowest OrderLineNumber,
		    // and any further matches are ignored.
		    selectString += " Order By [OrderLineNumber] ";
                
            SqlConnection sqlConn = ConnectionPool.Get( TerminalNumber, "SalesOrderDetailDAL.GetSalesOrderDetailInfo");
            // Stays null when nothing matches, when the pool gives no connection, or when the
            // query fails before a row is read.
            SalesOrderDetailInfo salesOrderDetailInfo = null;
            if (sqlConn != null)
			{
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, selectString);

                    // Only the first row is read; the reader is closed without visiting the rest.
                    if (reader.Read())
                    {
                        salesOrderDetailInfo = new SalesOrderDetailInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
			}
            return salesOrderDetailInfo;
		}



		/// <summary>
		/// Builds an INSERT with every value written as an N'...' string literal, leaving SQL
		/// Server to convert each one to its column type. The VALUES lines must stay in the same
		/// order as the column list above them. LastUpdateTime and WeightRecognitionCount are in
		/// neither list, so this text never sets them.
		/// </summary>
		public string GetInsertSql(SalesOrderDetailInfo salesOrderDetailInfo)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
						sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
						sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
						sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
						sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
						sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
						sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
						sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
						sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
						sb.AppendFormat("		[Comment],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
                        sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
                        sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
                        sb.AppendFormat("		[OpenDiscountValue]{0}", Environment.NewLine);

			sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
			// The guid and the numbers go in through their default ToString without escaping; only
			// the text fields further down pass through SqlText.
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
			// Both date columns use the fixed pattern yyyy-MM-dd HH:mm:ss, so fractions of a
			// second are dropped; a time of 13:05:07.450 is stored as 13:05:07.
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
			// The Comment column holds OpenItem and Comment joined by @. For example, OpenItem
			// Soup and Comment no salt give N'Soup@no salt'. Both halves are escaped, and an empty
			// half leaves just the separator, as in N'@no salt'.
			sb.AppendFormat("		N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
			sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
			sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
            // The last value has no trailing comma, matching the last column in the list.
            sb.AppendFormat("		N'{0}' {1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
			sb.AppendFormat("){0}", Environment.NewLine);
			return sb.ToString();
		}

		/// <summary>
		/// 新增一条SalesOrderDetail记录到数据库
		/// </summary>
        /// <param name="salesOrderDetailInfo"></param>
		public bool AddNew(SalesOrderDetailInfo salesOrderDetailInfo,string TerminalNumber)
		{
			// The INSERT text comes from GetInsertSql. retval stays -1 when the pool returns no
			// connection, so a missing connection and a failed insert both return false.
			string cmdText = GetInsertSql(salesOrderDetailInfo);

			// SqlServer wraps the command. Its Connection and CmdText are set before Execute, and
			// every write method in this class follows that order.
			SqlServer sql = new SqlServer();
			int retval = -1;
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.UpdateByGuid");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                retval = sql.Execute();

                ConnectionPool.Close(sqlConn);
            }

            // True only when Execute reports at least one affected row.
            return retval>0;
		}
		
		/// <summary>
		/// Builds a full-row UPDATE keyed on SalesOrderDetailGuid alone, so it also rewrites a line
		/// that is currently soft-deleted. Every column except the key is set. Unlike the insert
		/// text, it writes WeightRecognitionCount and stamps LastUpdateTime.
		/// </summary>
		public string GetUpdateSql(SalesOrderDetailInfo salesOrderDetailInfo)
		{
		    StringBuilder sb = new StringBuilder();
			sb.AppendFormat("UPDATE [dbo].[SalesOrderDetail] SET{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
						sb.AppendFormat("		[OrderLineNumber] = N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
						sb.AppendFormat("		[UserID] = N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
						sb.AppendFormat("		[StoreID] = N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
						sb.AppendFormat("		[ShiftID] = N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
						sb.AppendFormat("		[ProductID] = N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
						sb.AppendFormat("		[TerminalID] = N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
						sb.AppendFormat("		[OrderDate] = N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
						sb.AppendFormat("		[OrderTime] = N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
						sb.AppendFormat("		[Quantity] = N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
						sb.AppendFormat("		[SalesAmount] = N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
						sb.AppendFormat("		[TaxAmount] = N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
						sb.AppendFormat("		[UnitPrice] = N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
						sb.AppendFormat("		[DiscountUserID] = N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
						sb.AppendFormat("		[DiscountID] = N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
						sb.AppendFormat("		[DiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
						sb.AppendFormat("		[PromotionID] = N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
						sb.AppendFormat("		[PromotionDiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
						sb.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
						sb.AppendFormat("		[DeletedUserID] = N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
						sb.AppendFormat("		[FlagDeletion] = N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
						sb.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
						sb.AppendFormat("		[DeletionReasonID] = N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
						sb.AppendFormat("		[FlagIsSubItem] = N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
						sb.AppendFormat("		[FlagToGo] = N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
						sb.AppendFormat("		[SeatNumber] = N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
						// Same OpenItem@Comment encoding as the insert, with both halves escaped.
						sb.AppendFormat("		[Comment] = N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
						sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
						sb.AppendFormat("		[IsAyce]='{0}',{1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
						sb.AppendFormat("		[ParentOrderItemGuid]='{0}',{1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
                        // Stamped with DateTime.Now when the SQL text is built, to the second, in
                        // the same fixed pattern as the date columns above.
                        sb.AppendFormat("		[LastUpdateTime]='{0}',{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                        sb.AppendFormat("		[PriceTypeID]='{0}',{1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
                        sb.AppendFormat("		[ServerUserID]='{0}',{1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
                        sb.AppendFormat("		[SplitBillComment]='{0}',{1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
                        sb.AppendFormat("		[WxID]='{0}',{1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
                        sb.AppendFormat("		[FlagMobile]='{0}',{1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
                        sb.AppendFormat("		[WeightRecognitionCount]='{0}',{1}", salesOrderDetailInfo.WeightRecognitionCount, Environment.NewLine);
                        sb.AppendFormat("		[OpenDiscountValue]='{0}'{1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
			sb.AppendFormat("WHERE{0}", Environment.NewLine);
			// Only the guid selects the row. Zero affected rows is what SaveOrderDetail reads as
			// the signal to insert instead.
			sb.AppendFormat("		[SalesOrderDetailGuid] = '{0}' {1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
			

			return sb.ToString();
		}

		/// <summary>
		/// Runs a batch of statements (the order's update-else-insert lines) on the terminal's database.
		/// </summary>
		public bool ExecSql(string cmdText, string TerminalNumber)
		{
			// Same execution path as AddNew and UpdateByGuid. The caller's text runs unchanged,
			// the result is true only for a positive count from Execute, and -1 stays when the
			// pool gives no connection.
			SqlServer sql = new SqlServer();
			int retval = -1;
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.ExecSql");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                retval = sql.Execute();

                ConnectionPool.Close(sqlConn);
            }

			return retval > 0;
		}

		/// <summary>
		/// 更新SalesOrderDetail记录到数据库
		/// </summary>
        /// <param name="salesOrderDetailInfo"></param>
		public bool UpdateByGuid(SalesOrderDetailInfo salesOrderDetailInfo, string TerminalNumber)
		{
		    // The first step of SaveOrderDetail. False covers both a guid that is not stored and a
		    // missing connection.
		    string cmdText = GetUpdateSql(salesOrderDetailInfo);

			SqlServer sql = new SqlServer();
			int retval = -1;
            // Opened only after the SQL text is built, so building never holds a pooled
            // connection.
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.UpdateByGuid");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                retval = sql.Execute();

                ConnectionPool.Close(sqlConn);
            }

			return retval > 0;
		}


        /// <summary>
        /// Builds the same INSERT text as GetInsertSql, but inline. A column added to one list is
        /// not added to the other, so the mobile and terminal inserts match only while both are
        /// edited together.
        /// </summary>
        public bool AddNewForMobile(SalesOrderDetailInfo salesOrderDetailInfo, string TerminalNumber)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
            sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
            sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
            sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
            sb.AppendFormat("		[Comment],{0}", Environment.NewLine);

            sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);

            sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);

            sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
            sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
            sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
            sb.AppendFormat("		[OpenDiscountValue]{0}", Environment.NewLine);
            
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
            sb.AppendFormat("		N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
            sb.AppendFormat("		N'{0}' {1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            string cmdText = sb.ToString();

            SqlServer sql = new SqlServer();
            int retval = -1;
            // Has its own pool label; otherwise it follows the same execute-and-close path as
            // AddNew. Returns false when no row is inserted or no connection is given.
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.AddNewForMobile");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                retval = sql.Execute();

                ConnectionPool.Close(sqlConn);
            }

            return retval > 0;
        }

        /// <summary>
        /// Builds the same UPDATE text as GetUpdateSql inline and runs it at once. It matches only
        /// the guid and stamps LastUpdateTime with the local clock at build time.
        /// </summary>
        public bool UpdateByGuidForMobile(SalesOrderDetailInfo salesOrderDetailInfo, string TerminalNumber)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[SalesOrderDetail] SET{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
            sb.AppendFormat("		[OrderLineNumber] = N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
            sb.AppendFormat("		[UserID] = N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		[StoreID] = N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
            sb.AppendFormat("		[ShiftID] = N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
            sb.AppendFormat("		[ProductID] = N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
            sb.AppendFormat("		[TerminalID] = N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
            sb.AppendFormat("		[OrderDate] = N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[OrderTime] = N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[Quantity] = N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
            sb.AppendFormat("		[SalesAmount] = N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
            sb.AppendFormat("		[TaxAmount] = N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
            sb.AppendFormat("		[UnitPrice] = N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
            sb.AppendFormat("		[DiscountUserID] = N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
            sb.AppendFormat("		[DiscountID] = N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
            sb.AppendFormat("		[DiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
            sb.AppendFormat("		[PromotionID] = N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
            sb.AppendFormat("		[PromotionDiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
            sb.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
            sb.AppendFormat("		[DeletedUserID] = N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
            sb.AppendFormat("		[FlagDeletion] = N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
            sb.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
            sb.AppendFormat("		[DeletionReasonID] = N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
            sb.AppendFormat("		[FlagIsSubItem] = N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
            sb.AppendFormat("		[FlagToGo] = N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
            sb.AppendFormat("		[SeatNumber] = N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
            sb.AppendFormat("		[Comment] = N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
            sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		[IsAyce]='{0}',{1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
            sb.AppendFormat("		[ParentOrderItemGuid]='{0}',{1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
            sb.AppendFormat("		[LastUpdateTime]='{0}',{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		[PriceTypeID]='{0}',{1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
            sb.AppendFormat("		[ServerUserID]='{0}',{1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
            sb.AppendFormat("		[SplitBillComment]='{0}',{1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
            sb.AppendFormat("		[WxID]='{0}',{1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
            sb.AppendFormat("		[FlagMobile]='{0}',{1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
            sb.AppendFormat("		[WeightRecognitionCount]='{0}',{1}", salesOrderDetailInfo.WeightRecognitionCount, Environment.NewLine);
            sb.AppendFormat("		[OpenDiscountValue]='{0}'{1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            // A count of zero means no line with this guid exists on the chosen database; the
            // method then returns false without inserting.
            sb.AppendFormat("		[SalesOrderDetailGuid] = '{0}' {1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
            string cmdText = sb.ToString();

            SqlServer sql = new SqlServer();
            int retval = -1;
            SqlConnection sqlConn = ConnectionPool.Get(TerminalNumber, "SalesOrderDetailDAL.UpdateByGuidForMobile");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                retval = sql.Execute();

                ConnectionPool.Close(sqlConn);
            }

            return retval > 0;
        }

        /// <summary>
        /// 庫存存消耗
        /// </summary>
        /// <param name="ProductID"></param>
        public Dictionary<int, int> GetMaterialID(int ProductID)
        {
            // Reads the recipe rows for one product from Receipt, keeping only materials whose
            // Material row has ToRecord = 'true'. ProductID is an int formatted into the text, so
            // no quoting is needed.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat("		 [MaterialID],[Quantity]{0}", Environment.NewLine);
            sb.AppendFormat("FROM  [dbo].[Receipt] {0}", Environment.NewLine);
            sb.AppendFormat("WHERE [MaterialID] in (Select [MaterialID] From [Material] Where [ToRecord]='true'){0}", Environment.NewLine);
            sb.AppendFormat("And   [ProductID]={0} {1}", ProductID, Environment.NewLine);

            string cmdText = sb.ToString();

            Dictionary<int, int> ids = new Dictionary<int, int>();

            SqlServer sql = new SqlServer();
            // Always reads the local terminal's database, never one chosen by the caller.
            SqlConnection sqlConn = ConnectionPool.Get(ConnectionPool.LocalTerminalNumber, "SalesOrderDAO.GetMaterialID");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                sql.CmdText = cmdText;
                DataRow[] rows = sql.GetRows();
                // The connection is returned before the rows are processed, since GetRows has
                // already handed back the result as a DataRow array.
                ConnectionPool.Close(sqlConn);
                if (rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // Column 0 is MaterialID and column 1 is Quantity, per the SELECT. A
                        // material listed twice keeps its first quantity: rows (7,2), (7,5) and
                        // (9,1) give {7:2, 9:1}.
                        int key = Convert.ToInt32(rows[i][0]);
                        if (!ids.ContainsKey(key))
                        {
                            ids.Add(key, Convert.ToInt32(rows[i][1]));
                        }
                    }
                }
            }
            // Empty when the product has no recorded materials or when no connection was obtained.
            return ids;
        }
        /// <summary>
        /// 報損庫存
        /// </summary>
        /// <param name="ProductID"></param>
        /// <param name="Quantity"></param>
        /// <param name="IC">左服務器</param>
        /// <param name="IM">主服務器</param>
        public bool Wastage(int ProductID, int Quantity, string IC, string IM)
        {
            // Tries the deduction on the server named by IC first. Only when that call reports
            // fewer than one affected row is the wastage recorded on IM through RecordWastage.
            SqlServer sql = new SqlServer();
            SqlConnection sqlConn = ConnectionPool.Get(IC, "SalesOrderDAO.Wastage");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;//IC
                string cmdText = "DeductInventory";
                sql.CmdText = cmdText;
                // The procedure receives a single ProductID,Quantity; pair as VarChar(5000);
                // product 15 with quantity 2 becomes 15,2;.
                sql.Param("@ProductIDAndQuantity", string.Format("{0},{1};", ProductID, Quantity), SqlServer.DbType.VarChar, 5000);

                int retval = sql.Execute();
                // The IC connection goes back to the pool before the fallback opens its own
                // connection on IM.
                ConnectionPool.Close(sqlConn);

                if (retval < 1)
                {
                    RecordWastage(ProductID, Quantity ,IM);
                }
            }

            // The return value is true on every path, including when IC yields no connection and
            // nothing runs.
            return true;
        }

        /// <summary>
        /// 保存報損列表
        /// </summary>
        public void RecordWastage(int ProductID, int Quantity, string Server)
        {
            // Adds Quantity to the InventorySynch row for the given id and creates the row when
            // none exists. A row holding 10 becomes 13 after a call with 3, and a missing row is
            // inserted holding 3. The ProductID argument is bound as @MaterialID.
            SqlServer sql = new SqlServer();
            SqlConnection sqlConn = ConnectionPool.Get(Server, "SalesOrderDAO.RecordWastage");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                string cmdText = "Update [dbo].[InventorySynch] Set  [Quantity]=[Quantity]+@Quantity Where [MaterialID]=@MaterialID ";
                sql.CmdText = cmdText;
                sql.Param("@Quantity", Quantity);
                sql.Param("@MaterialID", ProductID);
                int retval = sql.Execute();
                ConnectionPool.Close(sqlConn);
                // Zero affected rows means no row exists for this id yet, so a fresh connection is
                // taken from the pool for the insert.
                if (retval < 1)///不存在材料、新建一項
                {
                    sqlConn = ConnectionPool.Get(Server, "SalesOrderDAO.RecordWastage");
                    cmdText = "Insert Into [dbo].[InventorySynch] ([MaterialID],[Quantity]) Values (@MaterialID,@Quantity) ";
                    sql.CmdText = cmdText;
                    sql.Param("@Quantity", Quantity);
                    sql.Param("@MaterialID", ProductID);
                    sql.Execute();
                }
                ConnectionPool.Close(sqlConn);
            }
        }

		/// <summary>
		/// 是否存在SalesOrderDetail记录
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="Server"></param>
		/// <returns></returns>
		public bool IsExist(string condition, string Server)
		{
			// Reports whether at least one active line (FlagBeDeleted = '0') matching condition
			// exists on the database chosen by Server. An empty condition asks whether the table
			// has any active line at all. The query returns only a constant 'X', so reading one
			// row is enough.
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
                else sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			
			string selectString = sb.ToString();
			bool retval = false;

            SqlConnection sqlConn = ConnectionPool.Get(Server, "SalesOrderDetail.IsExist");
			if (sqlConn != null)
			{
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, selectString);

                    // Read returns true as soon as one row exists, and that value becomes the
                    // result.
                    retval = reader.Read();

                    reader.Close();
                }
                catch (Exception ex)
                {
                    // A failed query is logged and counts as not found, since retval is still
                    // false.
                    Cache.WriteLog(1, "Sql:" + selectString, ex.Message);
                }
                ConnectionPool.Close(sqlConn);
			}
            return retval;
		}

        /// <summary>
        /// 是否存在SalesOrderDetail记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsExist(string condition)
        {
            // Same check as the overload above, but on the pool's default connection from the
            // parameterless Get.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string selectString = sb.ToString();
            bool retval = false;

            SqlConnection sqlConn = ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, selectString);

                    if (reader.Read())
                    {
                        retval = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectString, ex.Message);
                }

                ConnectionPool.Close(sqlConn);
            }
            return retval;
        }


		/// <summary>
		/// 更新SalesOrderDetail记录到数据库
		/// </summary>
        /// <param name="salesOrderDetailInfo"></param>
		public bool Update(SalesOrderDetailInfo salesOrderDetailInfo)
		{
		    // Builds the same SET list as GetUpdateSql, but the WHERE requires both the guid and
		    // SalesOrderID to match the stored row.
		    StringBuilder sb = new StringBuilder();
			sb.AppendFormat("UPDATE [dbo].[SalesOrderDetail] SET{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderID] = N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
						sb.AppendFormat("		[OrderLineNumber] = N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
						sb.AppendFormat("		[UserID] = N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
						sb.AppendFormat("		[StoreID] = N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
						sb.AppendFormat("		[ShiftID] = N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
						sb.AppendFormat("		[ProductID] = N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
						sb.AppendFormat("		[TerminalID] = N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
						sb.AppendFormat("		[OrderDate] = N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
						sb.AppendFormat("		[OrderTime] = N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
						sb.AppendFormat("		[Quantity] = N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
						sb.AppendFormat("		[SalesAmount] = N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
						sb.AppendFormat("		[TaxAmount] = N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
						sb.AppendFormat("		[UnitPrice] = N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
						sb.AppendFormat("		[DiscountUserID] = N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
						sb.AppendFormat("		[DiscountID] = N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
						sb.AppendFormat("		[DiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
						sb.AppendFormat("		[PromotionID] = N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
						sb.AppendFormat("		[PromotionDiscountAmount] = N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
						sb.AppendFormat("		[SalesCategoryID] = N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
						sb.AppendFormat("		[DeletedUserID] = N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
						sb.AppendFormat("		[FlagDeletion] = N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
						sb.AppendFormat("		[FlagSentToKitchen] = N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
						sb.AppendFormat("		[DeletionReasonID] = N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
						sb.AppendFormat("		[FlagIsSubItem] = N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
						sb.AppendFormat("		[FlagToGo] = N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
						sb.AppendFormat("		[SeatNumber] = N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
						sb.AppendFormat("		[Comment] = N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
						sb.AppendFormat("		[FlagBeDeleted] = '{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
						sb.AppendFormat("		[IsAyce]='{0}',{1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
						sb.AppendFormat("		[ParentOrderItemGuid]='{0}',{1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
                        sb.AppendFormat("		[LastUpdateTime]='{0}',{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                        sb.AppendFormat("		[PriceTypeID]='{0}',{1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
                        sb.AppendFormat("		[ServerUserID]='{0}',{1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
                        sb.AppendFormat("		[SplitBillComment]='{0}',{1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
                        sb.AppendFormat("		[WxID]='{0}',{1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
                        sb.AppendFormat("		[WeightRecognitionCount]='{0}',{1}", salesOrderDetailInfo.WeightRecognitionCount, Environment.NewLine);
                        sb.AppendFormat("		[FlagMobile]='{0}',{1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
                        sb.AppendFormat("		[OpenDiscountValue]='{0}'{1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
			sb.AppendFormat("WHERE{0}", Environment.NewLine);
			// Two-key match. An object with SalesOrderID 42, checked against a stored row with the
			// same guid but SalesOrderID 41, updates nothing and returns false.
			sb.AppendFormat("		[SalesOrderDetailGuid] = '{0}' And [SalesOrderID] = N'{1}'{2}",
                salesOrderDetailInfo.SalesOrderDetailGuid, salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
			

			string updateString = sb.ToString();

			bool retval = false;
            // Runs on the pool's default connection. ExecuteNonQuery has no try/catch around it
            // here, so a SQL error reaches the caller instead of being logged.
            SqlConnection sqlConn = ConnectionPool.Get();
			if (sqlConn != null)
			{
				int rows = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, updateString);

                ConnectionPool.Close(sqlConn);

				if (rows > 0)
				{
					retval = true;
				}
			}
            return retval;
		}


		/// <summary>
		/// 插入服务器
		/// </summary>
        /// <param name="salesOrderDetailInfo"></param>
		public int InsertToServer(SalesOrderDetailInfo salesOrderDetailInfo, SqlConnection sqlConn)
		{
			// Inserts the line on the connection the caller supplies, then closes it through
			// ConnectionPool.Close, so the caller must not use that connection afterwards. Returns
			// the affected-row count from ExecuteNonQuery, or -1 when the connection is null. The
			// column list is the same as in GetInsertSql.
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
						sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
						sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
						sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
						sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
						sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
						sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
						sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
						sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
						sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
						sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
						sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
						sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
						sb.AppendFormat("		[Comment],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
						
						sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
                        sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
                        sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
                        sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
                        sb.AppendFormat("		[OpenDiscountValue]{0}", Environment.NewLine);

			sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
			sb.AppendFormat("		N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
			sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
			sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
			sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
            sb.AppendFormat("		N'{0}' {1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
			sb.AppendFormat("){0}", Environment.NewLine);
			string insertString = sb.ToString();

            // The null check guards only execution; the INSERT text is built either way.
            if (sqlConn != null)
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, insertString);

                ConnectionPool.Close(sqlConn);

                return rows;
            }
            else
                return -1;
		}
        /// <summary>
        /// 插入时返回
        /// </summary>
        /// <param name="salesOrderDetailInfo"></param>
        /// <param name="sqlConn"></param>
        /// <returns></returns>
        public SalesOrderDetailInfo Insert(SalesOrderDetailInfo salesOrderDetailInfo, SqlConnection sqlConn)
        {
            // Like InsertToServer, but it also writes LastUpdateTime from the local clock and
            // returns the same object it was given. The result does not depend on the affected-row
            // count, so a non-null return shows only that the statement ran without throwing. A
            // null connection returns null and runs nothing.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderDetailGuid],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesOrderID],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderLineNumber],{0}", Environment.NewLine);
            sb.AppendFormat("		[UserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ShiftID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            sb.AppendFormat("		[TerminalID],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderDate],{0}", Environment.NewLine);
            sb.AppendFormat("		[OrderTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[Quantity],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[TaxAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[UnitPrice],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DiscountAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[PromotionID],{0}", Environment.NewLine);
            sb.AppendFormat("		[PromotionDiscountAmount],{0}", Environment.NewLine);
            sb.AppendFormat("		[SalesCategoryID],{0}", Environment.NewLine);
            sb.AppendFormat("		[DeletedUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagDeletion],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagSentToKitchen],{0}", Environment.NewLine);
            sb.AppendFormat("		[DeletionReasonID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagIsSubItem],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagToGo],{0}", Environment.NewLine);
            sb.AppendFormat("		[SeatNumber],{0}", Environment.NewLine);
            sb.AppendFormat("		[Comment],{0}", Environment.NewLine);

            sb.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);

            sb.AppendFormat("		[IsAyce],{0}", Environment.NewLine);

            sb.AppendFormat("		[ParentOrderItemGuid],{0}", Environment.NewLine);
            sb.AppendFormat("		[LastUpdateTime],{0}", Environment.NewLine);
            sb.AppendFormat("		[PriceTypeID],{0}", Environment.NewLine);
            sb.AppendFormat("		[ServerUserID],{0}", Environment.NewLine);
            sb.AppendFormat("		[SplitBillComment],{0}", Environment.NewLine);
            sb.AppendFormat("		[WxID],{0}", Environment.NewLine);
            sb.AppendFormat("		[FlagMobile],{0}", Environment.NewLine);
            sb.AppendFormat("		[OpenDiscountValue]{0}", Environment.NewLine);

            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderDetailGuid, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesOrderID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderLineNumber, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.StoreID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ShiftID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.ProductID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TerminalID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.Quantity, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.TaxAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.UnitPrice, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DiscountAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.PromotionDiscountAmount, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SalesCategoryID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletedUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagDeletion, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagSentToKitchen, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.DeletionReasonID, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagIsSubItem, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagToGo, Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.SeatNumber, Environment.NewLine);
            sb.AppendFormat("		N'{0}@{1}',{2}", SqlText(salesOrderDetailInfo.OpenItem), SqlText(salesOrderDetailInfo.Comment), Environment.NewLine);
            sb.AppendFormat("		N'{0}',{1}", salesOrderDetailInfo.FlagBeDeleted, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.IsAyce, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ParentOrderItemGuid, Environment.NewLine);
            // LastUpdateTime is stamped here at build time; the other insert builders in this
            // class leave that column out.
            sb.AppendFormat("		N'{0}', {1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.PriceTypeID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.ServerUserID, Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.SplitBillComment), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", SqlText(salesOrderDetailInfo.WxID), Environment.NewLine);
            sb.AppendFormat("		N'{0}', {1}", salesOrderDetailInfo.FlagMobile, Environment.NewLine);
            sb.AppendFormat("		N'{0}' {1}", salesOrderDetailInfo.OpenDiscountValue, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            string insertString = sb.ToString();

            if (sqlConn != null)
            {
                int rows = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, insertString);

                // The caller's connection is closed here, as in InsertToServer.
                ConnectionPool.Close(sqlConn);

                return salesOrderDetailInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// 插入返回
        /// </summary>
        /// <param name="salesOrderDetailInfo"></param>
        /// <returns></returns>
        public SalesOrderDetailInfo Insert(SalesOrderDetailInfo salesOrderDetailInfo)
        {

            // Takes a pooled default connection and hands it to the overload, which also closes
            // it. A null from the pool makes the result null.
            SqlConnection sqlConn = ConnectionPool.Get();
            return this.Insert(salesOrderDetailInfo, sqlConn);
        }
		/// <summary>
		/// 刪除SalesOrderDetail記錄
		/// </summary>
		/// <param name="ID">主键</param>
		/// <param name="Connstring">数据库连接</param>
		/// <returns>刪除成功 是否成功</returns>
		public bool DeleteByID(Guid ID, string Connstring)
		{
            // Hard-deletes a line, its direct children (rows whose ParentOrderItemGuid is ID) and
            // the SalesOrderDetailOptionItem rows of all of them. Both statements run as one batch
            // bound to the single parameter.
            SqlServer sql = new SqlServer();
            SqlConnection sqlConn = ConnectionPool.Get(Connstring, "SalesOrderDAO.DeleteByGuid");
            if (sqlConn != null)
            {
                sql.Connection = sqlConn;
                // Option items are deleted first because their subquery finds the children through
                // SalesOrderDetail, so those rows must still exist when it runs. Only one level of
                // children is reached, since a grandchild's ParentOrderItemGuid points at a child,
                // not at ID.
                sql.CmdText = "DELETE FROM [SalesOrderDetailOptionItem] Where SalesOrderDetailGuid=@SalesOrderDetailGuid OR SalesOrderDetailGuid in(Select SalesOrderDetailGuid from [SalesOrderDetail] Where [ParentOrderItemGuid]=@SalesOrderDetailGuid);DELETE FROM [SalesOrderDetail] Where SalesOrderDetailGuid=@SalesOrderDetailGuid OR ParentOrderItemGuid=@SalesOrderDetailGuid";
                sql.Param("@SalesOrderDetailGuid", ID);

                int retval = sql.Execute();

                ConnectionPool.Close(sqlConn);

                // True when Execute reports a positive count; a missing connection gives false
                // without running anything.
                return retval > 0;
            }
            else
                return false;
		}


        /// <summary>
        /// Sets FlagBeDeleted to '0' on every SalesOrderDetail row matching condition and stamps
        /// LastUpdateTime. With a null or empty condition no WHERE is written, so every row in the
        /// table is restored. Nothing is returned, and errors are not caught here.
        /// </summary>
        public void UndoCancel(string condition, string Server)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [SalesOrderDetail]{0}", Environment.NewLine);
            // DateTime.Now goes in through its default ToString in the current culture, not the
            // fixed yyyy-MM-dd HH:mm:ss pattern used elsewhere, so SQL Server has to parse that
            // culture's format.
            sb.AppendFormat("   SET [FlagBeDeleted] = '0',[LastUpdateTime]='{0}'{1}", System.DateTime.Now, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) sb.AppendFormat("WHERE {0}", condition);
            string updateString = sb.ToString();

            SqlConnection sqlConn = ConnectionPool.Get(Server, "SalesOrderDAO.DeleteByGuid");
            if (sqlConn != null)
            {
                // The affected-row count is not read, so callers get no sign of how many lines
                // were restored.
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, updateString);

                ConnectionPool.Close(sqlConn);
            }
        }
	}
}
