/*
 * Reads open sales orders and their detail lines from SQL Server, loads products through a cache,
 * inserts order lines and table-usage rows sent from mobile ordering, and prints notices for
 * tables that were moved. Each database method builds its SQL text in a StringBuilder and opens
 * its own SqlConnection: reads use App.ConsoleTerminal's connection string, table usage and move
 * checks use App.LocalTerminal's, and the insert takes one from its caller. Rows are read into
 * Data-layer objects (SalesOrderDAO, SalesOrderDetailInfo, ProductInfo) and then wrapped in
 * Business objects. Exceptions are caught and passed to Business.Utility.WriteErrorLog, so callers
 * get null or nothing back instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA
{
    public partial class App
    {
        /// <summary>
        /// Turns any value into its text form for use as a command parameter, so every parameter
        /// built with it is sent as a string and SQL Server converts it to the column's type.
        /// Composite formatting writes null as an empty string, so ToSqlText(null) gives "" rather
        /// than DBNull; ToSqlText(3) gives "3".
        /// </summary>
        private static string ToSqlText(object value)
        {
            return string.Format("{0}", value);
        }

        //获取对应的订单
        private Business.SalesOrder GetOrder(int TableID)
        {
            // Stays null unless the header query returns a row whose SalesOrderID is longer than 7
            // characters; the method returns this variable in every path.
            Business.SalesOrder order = null;
            try
            {
                Data.SalesOrderDAO sodi = null;
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
                // The column list comes from SalesOrderDAO.getfields, the same type whose reader
                // constructor later consumes the row, so the select list and that constructor stay
                // paired.
                strSql.AppendFormat(new Data.SalesOrderDAO().getfields());
                strSql.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
                // Picks only live orders for the table: not settled, not deleted, and with a
                // SalesOrderID longer than 7 characters. TableID is an int, so TableID 12 yields
                // [TableID]='12' and SQL Server converts the quoted text for the comparison.
                strSql.AppendFormat("WHERE [TableID]='{0}' and len(SalesOrderID)>7 And [FlagOrderSettled]='0' and FlagBeDeleted='0' {1}", TableID, Environment.NewLine);
                // With TOP 1, descending order returns the single open order with the highest
                // SalesOrderID in the column's sort order when a table has several.
                strSql.AppendFormat("Order by SalesOrderID Desc {0}", Environment.NewLine);
                string sql = strSql.ToString();

                using (SqlConnection conn = new SqlConnection(ConsoleTerminal.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand(sql, conn);
                        cmd.CommandType = CommandType.Text;
                        // The reader is closed before the detail command runs on the same
                        // connection, because a SqlConnection allows only one open reader at a
                        // time unless multiple active result sets are enabled.
                        SqlDataReader rdr = cmd.ExecuteReader();
                        if (rdr != null)
                        {
                            if (rdr.Read())
                            {
                                // Only the first row is read; the ORDER BY above decides which one
                                // that is.
                                sodi = new Data.SalesOrderDAO(rdr);
                            }
                            rdr.Close();
                            rdr.Dispose();
                        }
                        cmd.Dispose();
                    }
                    catch (Exception er)
                    {
                        // Logs the failing SQL text with the message; sodi then stays null, so the
                        // detail step below is skipped and the method returns null.
                        Business.Utility.WriteErrorLog("Sql:" + sql + " Error:" + er.Message, "App.Mobile.GetOrder");
                    }
                    // Repeats the length rule from the WHERE clause on the loaded object before
                    // building a Business.SalesOrder from it.
                    if (sodi != null && sodi.SalesOrderID.Length > 7)
                    {
                        order = new Business.SalesOrder(sodi);
                        // Server is set from the local terminal's number rather than from any
                        // column of the row.
                        order.Server = App.LocalTerminal.TerminalNumber;

                        // The builder is reused for the detail query, so it is cleared first;
                        // otherwise the header SQL would be left at the front of the new text.
                        strSql.Clear();
                        strSql.AppendFormat("SELECT {0}", Environment.NewLine);
                        strSql.AppendFormat(Data.SalesOrderDetailDAL.FieldsString());
                        strSql.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
                        // Detail lines are filtered only by FlagBeDeleted; ordering by
                        // OrderLineNumber makes order.Items follow line-number order.
                        strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' and SalesOrderID=@SalesOrderID {0}", Environment.NewLine);
                        strSql.AppendFormat("Order By [OrderLineNumber]{0}", Environment.NewLine);
                        string sqlDetail = strSql.ToString();
                        try
                        {
                            SqlCommand cmdDetail = new SqlCommand(sqlDetail, conn);
                            cmdDetail.CommandType = CommandType.Text;
                            // The key passed here is order.Id of the Business object, not the
                            // SalesOrderID field of the DAO it was built from.
                            cmdDetail.Parameters.AddWithValue("@SalesOrderID", ToSqlText(order.Id));
                            SqlDataReader rdrDetail = cmdDetail.ExecuteReader();
                            if (rdrDetail != null)
                            {
                                while (rdrDetail.Read())
                                {
                                    Data.SalesOrderDetailInfo sodi1 = new Data.SalesOrderDetailInfo(rdrDetail);
                                    // Each detail row becomes a SalesOrderItem appended to the
                                    // order in reader order.
                                    order.Items.Add(new Business.SalesOrderItem(sodi1));
                                }
                                rdrDetail.Close();
                                rdrDetail.Dispose();
                            }
                            cmdDetail.Dispose();
                        }
                        catch (Exception er)
                        {
                            // If the detail query fails, the order is still returned, holding any
                            // items added before the exception.
                            Business.Utility.WriteErrorLog("Sql:" + sqlDetail + " Error:" + er.Message, "App.Mobile.GetOrderDetail");
                        }
                    }
                    // These lines run only on the normal path out of the two inner blocks; the
                    // using statement disposes the connection on any path.
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception er)
            {
                // Reached for failures outside the inner blocks, such as building the connection
                // or the Business.SalesOrder; if the exception comes after order was assigned,
                // that order is still returned.
                Business.Utility.WriteErrorLog(er.Message, "App.Mobile.GetOrderAndDetail");
            }
            return order;
        }

        /// <summary>
        /// Loads one order by its exact SalesOrderID, together with its non-deleted detail lines,
        /// and recalculates it. Unlike the TableID overload, this query does not filter on settled
        /// or deleted flags and has no length check, so any existing order with that ID is
        /// returned.
        /// </summary>
        private Business.SalesOrder GetOrder(string OrderID)
        {
            Business.SalesOrder order = null;
            try
            {
                Data.SalesOrderDAO sodi = null;
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("SELECT top 1 {0}", Environment.NewLine);
                strSql.AppendFormat(new Data.SalesOrderDAO().getfields());
                strSql.AppendFormat("FROM [dbo].[SalesOrder]{0}", Environment.NewLine);
                // The order ID goes in as a parameter rather than being pasted into the text.
                strSql.AppendFormat("WHERE [SalesOrderID]=@SalesOrderID {0}", Environment.NewLine);
                strSql.AppendFormat("Order by SalesOrderID Desc {0}", Environment.NewLine);
                string sql = strSql.ToString();

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(App.ConsoleTerminal.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.Parameters.AddWithValue("@SalesOrderID", ToSqlText(OrderID));
                        System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader();
                        if (rdr != null)
                        {
                            if (rdr.Read())
                            {
                                sodi = new Data.SalesOrderDAO(rdr);
                            }
                            rdr.Close();
                            rdr.Dispose();
                        }
                        cmd.Dispose();
                    }
                    catch (Exception er)
                    {
                        Business.Utility.WriteErrorLog("Sql:" + sql + " Error:" + er.Message, "App.Mobile.GetOrder");
                    }
                    // Only a null check here; no length rule is applied to the ID in this
                    // overload.
                    if (sodi != null)
                    {
                        order = new Business.SalesOrder(sodi);
                        order.Server = App.LocalTerminal.TerminalNumber;

                        strSql.Clear();
                        strSql.AppendFormat("SELECT {0}", Environment.NewLine);
                        strSql.AppendFormat(Data.SalesOrderDetailDAL.FieldsString());
                        strSql.AppendFormat("FROM [dbo].[SalesOrderDetail]{0}", Environment.NewLine);
                        strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' and SalesOrderID=@SalesOrderID {0}", Environment.NewLine);
                        strSql.AppendFormat("Order By [OrderLineNumber]{0}", Environment.NewLine);
                        string sqlDetail = strSql.ToString();
                        try
                        {
                            System.Data.SqlClient.SqlCommand cmdDetail = new System.Data.SqlClient.SqlCommand(sqlDetail, conn);
                            cmdDetail.CommandType = System.Data.CommandType.Text;
                            // Details are matched on order.Id of the built object, as in the
                            // TableID overload.
                            cmdDetail.Parameters.AddWithValue("@SalesOrderID", ToSqlText(order.Id));
                            System.Data.SqlClient.SqlDataReader rdrDetail = cmdDetail.ExecuteReader();
                            if (rdrDetail != null)
                            {
                                while (rdrDetail.Read())
                                {
                                    Data.SalesOrderDetailInfo sodi1 = new Data.SalesOrderDetailInfo(rdrDetail);
                                    order.Items.Add(new Business.SalesOrderItem(sodi1));
                                }
                                rdrDetail.Close();
                                rdrDetail.Dispose();
                            }
                            cmdDetail.Dispose();
                        }
                        catch (Exception er)
                        {
                            Business.Utility.WriteErrorLog("Sql:" + sqlDetail + " Error:" + er.Message, "App.Mobile.GetOrderDetail");
                        }
                    }
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception er)
            {
                // This tag differs from the one used by the TableID overload, which helps tell the
                // two apart in the error log.
                Business.Utility.WriteErrorLog(er.Message, "App.HoldTime.GetOrderAndDetail");
            }
            // calculate runs after the connection is closed and only when a header row was found,
            // including when the detail query failed and Items is partly filled or empty.
            if (order != null)
            {
                order.calculate();
            }
            return order;
        }

        /// <summary>
        /// Returns the product for an ID, first from Cache and otherwise from the Product table,
        /// skipping rows marked deleted. A cache hit returns the stored object without touching the
        /// database. Only products that were found get cached, so a missing or deleted ID returns
        /// null and is queried again on each call.
        /// </summary>
        private Business.Product GetProduct(int ProductID)
        {
            Business.Product p = null;
            // The cache key for ProductID 42 is the text [ProductID]='42'; any other code reading
            // or clearing this entry must build the key in the same form.
            string key = string.Format("[ProductID]='{0}'", ProductID);
            // A null from Cache.Get is treated as a miss and leads to the database query.
            object obj = Cache.Get(key);
            if (obj != null)
            {
                p = (Business.Product)obj;
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat("SELECT {0}", Environment.NewLine);
                // The columns are listed one by one here, and ProductInfo reads them from the
                // reader; a column added to or removed from this list must match what that
                // constructor expects.
                strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductNumber],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductName],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductName2],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[TaxGroupID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductCategoryID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductSizeID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductUnitID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ImageID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductTypeCodeID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[BarCodeNumber],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[TaxExemptCode],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagActiveProduct],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagHalfOrder],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagModifier],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagDiscountAllowed],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagAddPriceToCombo],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagAuthorizedForSale],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagCalculatePriceFromCollection],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagIsDeleted],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[CreateDate],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[UpdateDate],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagIsCombo],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[PrinterID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[PrinterID2],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[PrinterID3],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagOpenItem],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[IsAyce],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagPrintSeparately],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[MaxQtyCustomer],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[MaxQtyTable],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagQuantityDisplay],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagIsShortcut],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[PrintColor],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[DefaultOptionCategoryID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagDisableKitchenPrinting],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[KitchenPrintName],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[KitchenPrintName2],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagQualifyingPreparedFoodAndBeverage],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagAutoSetOption],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagPrintToProduct],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagCombinationWithQualifyingProduct],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[RelatedProductGroupID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ProductGroupID],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ComboPriceType],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[ImageFile],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagTracking],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagPrintFollowConfirm],{0}", Environment.NewLine);
                strSql.AppendFormat("\t\t[FlagNetShopEnabled],{0}", Environment.NewLine);
                // The last column has no trailing comma because FROM follows directly.
                strSql.AppendFormat("\t\t[FlagAllowGift]{0}", Environment.NewLine);
                strSql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
                // ProductID is an int, so the quoted text holds only digits.
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND ProductID='{0}' {1}", ProductID, Environment.NewLine);
                string sql = strSql.ToString();
                BELVANIA.Data.ProductInfo pI = null;
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(App.ConsoleTerminal.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn);
                        cmd.CommandType = System.Data.CommandType.Text;
                        System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader();
                        if (rdr != null)
                        {
                            if (rdr.Read())
                            {
                                pI = new BELVANIA.Data.ProductInfo(rdr);
                            }
                            rdr.Close();
                            rdr.Dispose();
                        }
                        cmd.Dispose();
                        // Unlike the order loaders, the connection is closed inside the try; after
                        // an exception, the using block disposes it.
                        if (conn.State != System.Data.ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                        conn.Dispose();
                    }
                    catch (System.Exception er)
                    {
                        // On failure pI stays null, so nothing is cached and null is returned.
                        Business.Utility.WriteErrorLog("Sql:" + sql + " Error:" + er.Message, "App.Mobile.GetProduct");
                    }
                }
                if (pI != null)
                {
                    p = new Business.Product(pI);
                    // Cached only after a successful load, so a later call with the same ID takes
                    // the cache branch above.
                    Cache.Set(key, p);
                }
            }
            return p;
        }

        /// <summary>
        /// Inserts one SalesOrderDetail row for an order item, using the connection string the
        /// caller passes. Success or failure is not reported back: errors are only logged.
        /// </summary>
        public void AddNewItemForMobile(Business.SalesOrderItem salesOrderDetailInfo,string Connstring)
        {
            StringBuilder strSql = new StringBuilder();
            // The column list, the VALUES placeholders and the AddWithValue calls below must stay
            // in the same order and number; a column added to one list must be added to the other
            // two.
            strSql.AppendFormat("INSERT INTO [dbo].[SalesOrderDetail] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesOrderDetailGuid],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesOrderID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[OrderLineNumber],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ShiftID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TerminalID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[OrderDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[OrderTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Quantity],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TaxAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DiscountUserID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DiscountID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DiscountAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionDiscountAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DeletedUserID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagDeletion],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSentToKitchen],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DeletionReasonID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagIsSubItem],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagToGo],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SeatNumber],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Comment],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[IsAyce],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ParentOrderItemGuid],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PriceTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ServerUserID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SplitBillComment],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[WxID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagMobile],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[OpenDiscountValue]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SalesOrderDetailGuid,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SalesOrderID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@OrderLineNumber,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@UserID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@StoreID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@ShiftID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@ProductID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@TerminalID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@OrderDate,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@OrderTime,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@Quantity,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SalesAmount,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@TaxAmount,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@UnitPrice,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@DiscountUserID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@DiscountID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@DiscountAmount,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@PromotionID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@PromotionDiscountAmount,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SalesCategoryID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@DeletedUserID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagDeletion,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagSentToKitchen,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@DeletionReasonID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagIsSubItem,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagToGo,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SeatNumber,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@Comment,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagBeDeleted,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@IsAyce, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@ParentOrderItemGuid, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@PriceTypeID, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@ServerUserID, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SplitBillComment, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@WxID, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagMobile, {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@OpenDiscountValue {0}", Environment.NewLine);
            strSql.AppendFormat("){0}", Environment.NewLine);
            string sql = strSql.ToString();
            try
            {
                // Opening is inside the outer try, so a bad connection string or an unreachable
                // server is logged under AddNewItemForMobile, while command failures are logged
                // under AddNewItemForMobile.Cmd.
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Connstring))
                {
                    conn.Open();
                    try
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(sql, conn))
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            // Apart from the dates and the comment, every value goes through
                            // ToSqlText and is sent as text, so a null property is written as an
                            // empty string, not as NULL.
                            cmd.Parameters.AddWithValue("@SalesOrderDetailGuid", ToSqlText(salesOrderDetailInfo.GUID));
                            cmd.Parameters.AddWithValue("@SalesOrderID", ToSqlText(salesOrderDetailInfo.SalesOrderID));
                            cmd.Parameters.AddWithValue("@OrderLineNumber", ToSqlText(salesOrderDetailInfo.OrderLineNumber));
                            cmd.Parameters.AddWithValue("@UserID", ToSqlText(salesOrderDetailInfo.UserID));
                            cmd.Parameters.AddWithValue("@StoreID", ToSqlText(salesOrderDetailInfo.StoreID));
                            cmd.Parameters.AddWithValue("@ShiftID", ToSqlText(salesOrderDetailInfo.ShiftID));
                            cmd.Parameters.AddWithValue("@ProductID", ToSqlText(salesOrderDetailInfo.ProductID));
                            cmd.Parameters.AddWithValue("@TerminalID", ToSqlText(salesOrderDetailInfo.TerminalID));
                            // Dates are sent as text in year-month-day hour:minute:second form, so
                            // fractions of a second are dropped; a time of 14:05:09.750 is stored
                            // as 14:05:09.
                            cmd.Parameters.AddWithValue("@OrderDate", salesOrderDetailInfo.OrderDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd.Parameters.AddWithValue("@OrderTime", salesOrderDetailInfo.OrderTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmd.Parameters.AddWithValue("@Quantity", ToSqlText(salesOrderDetailInfo.Quantity));
                            cmd.Parameters.AddWithValue("@SalesAmount", ToSqlText(salesOrderDetailInfo.SalesAmount));
                            cmd.Parameters.AddWithValue("@TaxAmount", ToSqlText(salesOrderDetailInfo.TaxAmount));
                            cmd.Parameters.AddWithValue("@UnitPrice", ToSqlText(salesOrderDetailInfo.UnitPrice));
                            cmd.Parameters.AddWithValue("@DiscountUserID", ToSqlText(salesOrderDetailInfo.DiscountUserID));
                            cmd.Parameters.AddWithValue("@DiscountID", ToSqlText(salesOrderDetailInfo.DiscountID));
                            cmd.Parameters.AddWithValue("@DiscountAmount", ToSqlText(salesOrderDetailInfo.DiscountAmount));
                            cmd.Parameters.AddWithValue("@PromotionID", ToSqlText(salesOrderDetailInfo.PromotionID));
                            // The item's PromotionAmount fills the PromotionDiscountAmount column.
                            cmd.Parameters.AddWithValue("@PromotionDiscountAmount", ToSqlText(salesOrderDetailInfo.PromotionAmount));
                            cmd.Parameters.AddWithValue("@SalesCategoryID", ToSqlText(salesOrderDetailInfo.SalesCategoryID));
                            cmd.Parameters.AddWithValue("@DeletedUserID", ToSqlText(salesOrderDetailInfo.DeletedUserID));
                            cmd.Parameters.AddWithValue("@FlagDeletion", ToSqlText(salesOrderDetailInfo.FlagDeletion));
                            cmd.Parameters.AddWithValue("@FlagSentToKitchen", ToSqlText(salesOrderDetailInfo.FlagSentToKitchen));
                            cmd.Parameters.AddWithValue("@DeletionReasonID", ToSqlText(salesOrderDetailInfo.DeletionReasonID));
                            // The item's FlagIsModifier fills the FlagIsSubItem column.
                            cmd.Parameters.AddWithValue("@FlagIsSubItem", ToSqlText(salesOrderDetailInfo.FlagIsModifier));
                            cmd.Parameters.AddWithValue("@FlagToGo", ToSqlText(salesOrderDetailInfo.FlagToGo));
                            cmd.Parameters.AddWithValue("@SeatNumber", ToSqlText(salesOrderDetailInfo.SeatNumber));
                            // Comment stores the open-item text and the comment joined by '@':
                            // OpenItem "Soup" with Comment "no salt" gives "Soup@no salt", and a
                            // null OpenItem gives "@no salt".
                            cmd.Parameters.AddWithValue("@Comment", string.Format("{0}@{1}", salesOrderDetailInfo.OpenItem, salesOrderDetailInfo.Comment));
                            cmd.Parameters.AddWithValue("@FlagBeDeleted", ToSqlText(salesOrderDetailInfo.FlagBeDeleted));
                            cmd.Parameters.AddWithValue("@IsAyce", ToSqlText(salesOrderDetailInfo.IsAyce));
                            cmd.Parameters.AddWithValue("@ParentOrderItemGuid", ToSqlText(salesOrderDetailInfo.ParentOrderItemGuid));
                            cmd.Parameters.AddWithValue("@PriceTypeID", ToSqlText(salesOrderDetailInfo.PriceTypeID));
                            cmd.Parameters.AddWithValue("@ServerUserID", ToSqlText(salesOrderDetailInfo.ServerUserID));
                            cmd.Parameters.AddWithValue("@SplitBillComment", ToSqlText(salesOrderDetailInfo.SplitBillComment));
                            cmd.Parameters.AddWithValue("@WxID", ToSqlText(salesOrderDetailInfo.WxID));
                            cmd.Parameters.AddWithValue("@FlagMobile", ToSqlText(salesOrderDetailInfo.FlagMobile));
                            cmd.Parameters.AddWithValue("@OpenDiscountValue", ToSqlText(salesOrderDetailInfo.OpenDiscountValue));
                            // The affected row count is not checked.
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                    catch (Exception er)
                    {
                        Business.Utility.WriteErrorLog(er.Message, "AddNewItemForMobile.Cmd");
                    }
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception er)
            {
                Business.Utility.WriteErrorLog(er.Message, "AddNewItemForMobile");
            }
        }

        /// <summary>
        /// Writes the status of one table to UsedTable on the local terminal's database in a single
        /// batch: if a row for the TableID exists its status, SalesOrderID and LastUpdateTime are
        /// updated, otherwise a new row is inserted. On the update path TerminalNumber and
        /// FlagPrinted keep their stored values; they are written only when the row is first
        /// inserted.
        /// </summary>
        private static void SaveUsedTableForMobile(Business.UsedTable u)
        {
            StringBuilder strSql = new StringBuilder();
            // TableID and TableStausID are formatted straight into the SQL text, while the other
            // values are passed as parameters.
            strSql.AppendFormat("IF EXISTS(Select * from [dbo].[UsedTable] Where TableID={0}) {1}", u.TableID, Environment.NewLine);
            strSql.AppendFormat("BEGIN{0}", Environment.NewLine);
            strSql.AppendFormat("UPDATE [dbo].[UsedTable] SET{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TableStausID] = {0},{1}", u.TableStausID, Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesOrderID] = @SalesOrderID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[LastUpdateTime] = @LastUpdateTime{0}", Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The UPDATE uses the same TableID as the IF EXISTS test, so it changes only the row
            // that test found.
            strSql.AppendFormat("\t\t[TableID] = {0}{1}", u.TableID, Environment.NewLine);
            strSql.AppendFormat("END{0}", Environment.NewLine);
            strSql.AppendFormat("ELSE{0}", Environment.NewLine);
            strSql.AppendFormat("BEGIN{0}", Environment.NewLine);
            strSql.AppendFormat("INSERT INTO [dbo].[UsedTable] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TableID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TableStausID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[TerminalNumber],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagPrinted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[LastUpdateTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesOrderID]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // The insert uses the same inlined TableID and status as the update branch, so both
            // branches write the same values for those columns.
            strSql.AppendFormat("\t\t{0},{1}", u.TableID, Environment.NewLine);
            strSql.AppendFormat("\t\t{0},{1}", u.TableStausID, Environment.NewLine);
            strSql.AppendFormat("\t\t@TerminalNumber,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@FlagPrinted,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@LastUpdateTime,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t@SalesOrderID {0}", Environment.NewLine);
            strSql.AppendFormat("){0}", Environment.NewLine);
            strSql.AppendFormat("END{0}", Environment.NewLine);
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(App.LocalTerminal.ConnectionString))
                {
                    conn.Open();
                    try
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSql.ToString(), conn))
                        {
                            cmd.CommandType = System.Data.CommandType.Text;
                            cmd.Parameters.AddWithValue("@SalesOrderID", ToSqlText(u.SalesOrderID));
                            // LastUpdateTime is sent to the minute only; a time of 14:05:59 is
                            // stored as 14:05.
                            cmd.Parameters.AddWithValue("@LastUpdateTime", u.LastUpdateTime.ToString("yyyy-MM-dd HH:mm"));
                            cmd.Parameters.AddWithValue("@TerminalNumber", ToSqlText(u.TerminalNumber));
                            cmd.Parameters.AddWithValue("@FlagPrinted", ToSqlText(u.FlagPrinted));
                            // The batch runs as one command, so only the branch chosen by IF
                            // EXISTS executes.
                            cmd.ExecuteNonQuery();
                            cmd.Dispose();
                        }
                    }
                    catch (Exception er)
                    {
                        Business.Utility.WriteErrorLog(er.Message, "SaveUsedTableForMobile.Cmd");
                    }
                    if (conn.State != System.Data.ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                }
            }
            catch (Exception er)
            {
                Business.Utility.WriteErrorLog(er.Message, "SaveUsedTableForMobile");
            }
        }

        /// <summary>
        /// Reads table-move records from the stored procedure Mobile_GetMoveTable on the local
        /// database and prints a table-change notice for each move whose order and both tables can
        /// be found.
        /// </summary>
        private void CeckMoveTable()
        {
            BELVANIA.Data.SqlServer tr = new BELVANIA.Data.SqlServer(LocalTerminal.ConnectionString);

            try
            {
                // When IsConn is false the method skips everything and only the final Dispose
                // runs.
                if (tr.IsConn())
                {
                    tr.CmdText = "[Mobile_GetMoveTable]";
                    // Rows are fetched before anything is printed, and the connection object is
                    // disposed right after, so it is not held open while orders are loaded and
                    // printed.
                    DataRow[] rows = tr.GetRows();

                    tr.Dispose();

                    if (rows != null && rows.Length > 0)
                    {
                        foreach (DataRow gt in rows)
                        {
                            // Txt is comma separated: part 0 is the order ID, part 1 the old table
                            // ID and part 2 the new table ID. For example "S1001,4,7" loads order
                            // S1001 and prints a change from table 4's name to table 7's name.
                            string str = gt["Txt"].ToString();
                            // Each raw record is logged before it is parsed.
                            Business.Utility.WriteErrorLog(str, "App.CheckMoveTable");
                            string[] strs = str.Split(',');

                            // The order is loaded with the console terminal's number.
                            Business.SalesOrder order = new Business.SalesOrder().GetSalesOrderAndDetailsByID(App.ConsoleTerminal.TerminalNumber, strs[0]);

                            if (order != null)
                            {
                                Business.Utility.WriteErrorLog("order:" + order.Id, "App.CeckMoveTable");
                                Business.Table tb = new Business.Table();

                                // A record with fewer than three parts, or a table part that is
                                // not an integer, throws here or above; the catch below logs it
                                // and the rows after it are not processed.
                                Business.Table before = tb.Get(Convert.ToInt32(strs[1]));
                                Business.Table now = tb.Get(Convert.ToInt32(strs[2]));

                                // No notice is printed unless both tables are found.
                                if (before != null && now != null)
                                {
                                    BELVANIA.Instruction.Order o = new Instruction.Order();
                                    o.PrintChangeTableList(order, before.Name, now.Name);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // The message includes tr.Error so that a database-side error can be logged with
                // the exception text.
                Business.Utility.WriteErrorLog(er.Message + " sqlErr:" + tr.Error, "App.CeckMoveTable");
            }
            // Covers the paths that skip the Dispose above, such as IsConn returning false or an
            // exception during GetRows.
            tr.Dispose();


        }

        /// <summary>
        /// Searches the list from its end and returns the order whose Id equals ID, or null. If
        /// there are duplicates, the one nearest the end wins: for Ids [A, B, A] and ID A it
        /// returns the element at index 2. The comparison is ordinal and case sensitive. A null
        /// list throws.
        /// </summary>
        private Business.SalesOrder GetOrderByID(List<Business.SalesOrder> orders, string ID)
        {
           Business.SalesOrder order = null;
            int i = orders.Count;
            // The post-decrement tests i before lowering it, so the body sees indexes Count-1 down
            // to 0; when no match is found, i ends at -1.
            while (i-- > 0)
            {
                order = orders[i];
                if (order.Id == ID)
                {
                    break;
                }
            }
            // The index check is needed because order still holds the last element examined after
            // a failed search. For an empty list the loop never runs, i becomes -1 and null is
            // returned.
            return i >= 0 ? order : null;
        }
    }
}
