/*
 * Reads and writes product rows, plus related restriction, group, shortcut and sold-out data, in a
 * SQL Server database. Each statement is built as text and run on a connection taken from
 * ConnectionPool.ConnectionPool.Get and handed back with Close. Product reads share the column
 * list from GetProductFields and turn rows into ProductInfo objects. Writes bind the free-text
 * columns through CreateTextParameters and write the other values straight into the SQL text.
 * Several list-returning methods fill and return the same instance list, so a later call on the
 * same object changes what an earlier caller got back. Failures are logged with
 * BELVANIA.Cache.WriteLog and then either rethrown as ArgumentException or only logged, leaving an
 * empty or partial result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BELVANIA.ConnectionPool;
using System.Linq;

namespace BELVANIA.Data
{
    /// <summary>
    /// ProductDAL DAL to manipulate tables
    /// </summary>
    /// 
    public class ProductDAL
    {
        /// <summary>
        /// Holds the row found by the last GetProductInfo call. That method resets it to null
        /// before querying, so it never carries a row over from an earlier query when nothing
        /// matches or the query fails.
        /// </summary>
        private ProductInfo productInfo = null;
        /// <summary>
        /// List shared by both GetProductInfos overloads and GetProductInfosForIC. Each call clears
        /// or replaces it and returns this same instance, so a caller holding a returned list sees
        /// it emptied or changed when any of these methods runs again on the same ProductDAL.
        /// </summary>
        private List<ProductInfo> productInfos = new List<ProductInfo>();
        /// <summary>
        /// Page size for GetProductInfosForIC. It starts at 1000 and drops by 100 each time a page
        /// query throws. Because it is a field, a reduced size stays for later calls on this
        /// instance. The shrink step only runs while it is above 100, so it never goes below 100.
        /// </summary>
        private int top = 1000;

        /// <summary>
        /// Does no setup; all state comes from the field initialisers above.
        /// </summary>
        public ProductDAL()
        {
        }

        //读取字段
        public string GetProductFields()
        {
            // Builds the select list shared by every product read. Each column sits on its own
            // line and all but the last end in a comma, so callers append FROM straight after it.
            // Callers pass the result to AppendFormat as the format string, so a brace put in here
            // would be read as a placeholder and break them. The DataTable path in GetProductInfos
            // reads the loaded columns by these exact names.
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("		[ProductID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[Description],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductSizeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductUnitID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductTypeCodeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[BarCodeNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxExemptCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagActiveProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagHalfOrder],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagModifier],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDiscountAllowed],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAddPriceToCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAuthorizedForSale],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCalculatePriceFromCollection],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[CreateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[UpdateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID2],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID3],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOpenItem],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintSeparately],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyCustomer],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyTable],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQuantityDisplay],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsShortcut],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrintColor],{0}", Environment.NewLine);
            sql.AppendFormat("		[DefaultOptionCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDisableKitchenPrinting],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQualifyingPreparedFoodAndBeverage],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAutoSetOption],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintToProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCombinationWithQualifyingProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[RelatedProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ComboPriceType],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageFile],{0}", Environment.NewLine);
            sql.AppendFormat("		[PinYin],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagTracking],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintFollowConfirm],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagNetShopEnabled],{0}", Environment.NewLine);
            // The last column has no trailing comma, so a column added after it needs a comma
            // added here.
            sql.AppendFormat("		[FlagAllowGift]{0}", Environment.NewLine);
            return sql.ToString();
        }

        /// <summary>
        /// Builds the parameters for the eleven free-text columns that Update and both Insert
        /// overloads bind as @-parameters rather than writing into the SQL text. A null property is
        /// sent as an empty string, so these columns are stored as '' rather than NULL. Each name
        /// must match a placeholder in every statement that uses this array. A new array is built
        /// on every call.
        /// </summary>
        private static SqlParameter[] CreateTextParameters(ProductInfo productInfo)
        {
            return new SqlParameter[]
            {
                new SqlParameter("@ProductNumber", productInfo.ProductNumber ?? string.Empty),
                new SqlParameter("@ProductName", productInfo.ProductName ?? string.Empty),
                new SqlParameter("@ProductName2", productInfo.ProductName2 ?? string.Empty),
                new SqlParameter("@Description", productInfo.Description ?? string.Empty),
                new SqlParameter("@BarCodeNumber", productInfo.BarCodeNumber ?? string.Empty),
                new SqlParameter("@TaxExemptCode", productInfo.TaxExemptCode ?? string.Empty),
                new SqlParameter("@PrintColor", productInfo.PrintColor ?? string.Empty),
                new SqlParameter("@KitchenPrintName", productInfo.KitchenPrintName ?? string.Empty),
                new SqlParameter("@KitchenPrintName2", productInfo.KitchenPrintName2 ?? string.Empty),
                new SqlParameter("@ImageFile", productInfo.ImageFile ?? string.Empty),
                new SqlParameter("@PinYin", productInfo.PinYin ?? string.Empty)
            };
        }

        #region GetProductInfos
        /// <summary>
        /// Returns the non-deleted products matching condition, ordered by ProductNumber. The
        /// condition is either T-SQL for a WHERE clause or a DataTable filter expression. The
        /// method chooses a path from the condition's text. In the DataTable path, anything that
        /// throws outside the per-row mapping sends it to the SQL path instead. The result is the
        /// shared productInfos field.
        /// </summary>
        public List<ProductInfo> GetProductInfos(string condition)
        {
            // Conditions holding a subquery go straight to SQL. The test needs a '(' after the
            // first character and the word select anywhere, ignoring case. 'ProductID in (select
            // ProductID from X)' has '(' at index 13 and contains select, so it takes this path.
            // '(ProductID=5)' has '(' at index 0, so it goes to the DataTable path. A null
            // condition also goes to the DataTable path.
            if(condition != null && condition.IndexOf("(", StringComparison.CurrentCultureIgnoreCase) > 0 && condition.IndexOf("select", StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                StringBuilder sql = new StringBuilder();
                    sql.AppendFormat("SELECT {0}", Environment.NewLine);
                    sql.AppendFormat(GetProductFields());
                    sql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
                    // The condition is appended after AND without parentheses, and AND binds
                    // tighter than OR. A condition containing OR therefore needs its own
                    // parentheses to keep the FlagBeDeleted filter applied to every branch; the
                    // same holds wherever a condition is appended this way below.
                    if (!string.IsNullOrEmpty(condition))
                        sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
                    else
                        sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
                    // Sorting is by ProductNumber as text, so '10' sorts before '9' here, unlike
                    // the numeric-aware sort in GetProductInfosForIC.
                    sql.AppendFormat("  Order By [ProductNumber] ");

                    string SQL = sql.ToString();
                    // The shared list is emptied before a connection is requested, so when the
                    // pool returns null the caller gets back an empty list.
                    productInfos.Clear();

                    SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                    if (connection != null)
                    {
                        try
                        {
                            // Each row becomes a ProductInfo through its reader constructor, and
                            // rows arrive in ProductNumber order.
                            SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                            while (reader.Read())
                            {
                                productInfos.Add(new ProductInfo(reader));
                            }
                            reader.Close();
                        }
                        catch (Exception exp)
                        {
                            BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                            // After logging, the error is rethrown as ArgumentException with the
                            // SQL text appended, so the caller sees which statement failed.
                            throw new ArgumentException(exp.Message + " Sql:" + SQL);
                        }
                        ConnectionPool.ConnectionPool.Close(connection);
                    }
            }
            else
            {
                try
                {
                    // DataTable path: every non-deleted product is loaded in one query and then
                    // filtered in memory with DataTable.Select. That method understands DataTable
                    // expression syntax, not T-SQL.
                    DataTable dt = new DataTable();
                    SqlServer s = new SqlServer();
                    SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                    // The SqlServer helper runs its query on whichever pooled connection is
                    // assigned here.
                    s.Connection = connection;

                    StringBuilder sql = new StringBuilder();
                    sql.AppendFormat("SELECT {0}", Environment.NewLine);
                    sql.AppendFormat(GetProductFields());
                    sql.AppendFormat(" FROM [dbo].[Product]{0}", Environment.NewLine);
                    // No caller condition goes into this query; all filtering happens after the
                    // load.
                    sql.AppendFormat(" WHERE [FlagBeDeleted] = '0'{0}", Environment.NewLine);
                    sql.AppendFormat(" Order By [ProductNumber] {0}", Environment.NewLine);

                    string SQL = sql.ToString();
                    try
                    {
                        // The finally block returns the connection to the pool even when the load
                        // throws. That happens before the outer catch starts the SQL fallback,
                        // which takes a connection of its own.
                        dt = s.GetTable(SQL);
                    }
                    finally
                    {
                        if (connection != null)
                            ConnectionPool.ConnectionPool.Close(connection);
                    }

                    // Select applies condition as a DataTable filter expression and returns the
                    // matching rows in table order, which is ProductNumber order from the query. A
                    // T-SQL condition that the expression parser rejects throws here. Control then
                    // passes to the catch at the end, which retries the condition as a WHERE
                    // clause.
                    DataRow[] rows = dt.Select(condition);
                    // The list is cleared only after the filter succeeds, so the fallback branch
                    // clears it again for itself.
                    productInfos.Clear();

                    for (int rowindex = 0; rowindex < rows.Length; rowindex++)
                    {
                        // Mapping is guarded row by row. A row whose values fail to convert is
                        // logged with the condition and skipped, while the remaining rows are
                        // still mapped. The result can therefore hold fewer products than the
                        // filter matched.
                        try
                        {
                            DataRow dataRow = rows[rowindex];

                            ProductInfo productInfo = new ProductInfo();
                            // ProductID is converted without a DBNull check. Every other column is
                            // copied only when it is not DBNull, so a NULL column leaves the
                            // ProductInfo default in place.
                            productInfo.ProductID = Convert.ToInt32(dataRow["ProductID"]);
                            if (!(dataRow["ProductNumber"] is DBNull)) productInfo.ProductNumber = Convert.ToString(dataRow["ProductNumber"]);
                            if (!(dataRow["ProductName"] is DBNull)) productInfo.ProductName = Convert.ToString(dataRow["ProductName"]);
                            if (!(dataRow["ProductName2"] is DBNull)) productInfo.ProductName2 = Convert.ToString(dataRow["ProductName2"]);
                            if (!(dataRow["Description"] is DBNull)) productInfo.Description = Convert.ToString(dataRow["Description"]);
                            if (!(dataRow["TaxGroupID"] is DBNull)) productInfo.TaxGroupID = Convert.ToInt32(dataRow["TaxGroupID"]);
                            if (!(dataRow["ProductCategoryID"] is DBNull)) productInfo.ProductCategoryID = Convert.ToInt32(dataRow["ProductCategoryID"]);
                            if (!(dataRow["ProductSizeID"] is DBNull)) productInfo.ProductSizeID = Convert.ToInt32(dataRow["ProductSizeID"]);
                            if (!(dataRow["ProductUnitID"] is DBNull)) productInfo.ProductUnitID = Convert.ToInt32(dataRow["ProductUnitID"]);
                            if (!(dataRow["ImageID"] is DBNull)) productInfo.ImageID = Convert.ToInt32(dataRow["ImageID"]);
                            if (!(dataRow["ProductTypeCodeID"] is DBNull)) productInfo.ProductTypeCodeID = Convert.ToInt32(dataRow["ProductTypeCodeID"]);
                            if (!(dataRow["BarCodeNumber"] is DBNull)) productInfo.BarCodeNumber = Convert.ToString(dataRow["BarCodeNumber"]);
                            if (!(dataRow["TaxExemptCode"] is DBNull)) productInfo.TaxExemptCode = Convert.ToString(dataRow["TaxExemptCode"]);
                            if (!(dataRow["FlagActiveProduct"] is DBNull)) productInfo.FlagActiveProduct = Convert.ToBoolean(dataRow["FlagActiveProduct"]);
                            if (!(dataRow["FlagHalfOrder"] is DBNull)) productInfo.FlagHalfOrder = Convert.ToBoolean(dataRow["FlagHalfOrder"]);
                            if (!(dataRow["FlagModifier"] is DBNull)) productInfo.FlagModifier = Convert.ToBoolean(dataRow["FlagModifier"]);
                            if (!(dataRow["FlagDiscountAllowed"] is DBNull)) productInfo.FlagDiscountAllowed = Convert.ToBoolean(dataRow["FlagDiscountAllowed"]);
                            if (!(dataRow["FlagAddPriceToCombo"] is DBNull)) productInfo.FlagAddPriceToCombo = Convert.ToBoolean(dataRow["FlagAddPriceToCombo"]);
                            if (!(dataRow["FlagAuthorizedForSale"] is DBNull)) productInfo.FlagAuthorizedForSale = Convert.ToBoolean(dataRow["FlagAuthorizedForSale"]);
                            if (!(dataRow["FlagCalculatePriceFromCollection"] is DBNull)) productInfo.FlagCalculatePriceFromCollection = Convert.ToBoolean(dataRow["FlagCalculatePriceFromCollection"]);
                            if (!(dataRow["FlagIsDeleted"] is DBNull)) productInfo.FlagIsDeleted = Convert.ToBoolean(dataRow["FlagIsDeleted"]);
                            // The two dates have their own catch, which discards errors. A date
                            // that fails to convert leaves its property unset, and the rest of the
                            // row is still read. CreateDate is converted first, so a bad
                            // CreateDate also skips UpdateDate.
                            try
                            {
                                if (!(dataRow["CreateDate"] is DBNull)) productInfo.CreateDate = Convert.ToDateTime(dataRow["CreateDate"]);
                                if (!(dataRow["UpdateDate"] is DBNull)) productInfo.UpdateDate = Convert.ToDateTime(dataRow["UpdateDate"]);
                            }
                            catch
                            {
                            }
                            if (!(dataRow["FlagIsCombo"] is DBNull)) productInfo.FlagIsCombo = Convert.ToBoolean(dataRow["FlagIsCombo"]);
                            if (!(dataRow["PrinterID"] is DBNull)) productInfo.PrinterID = Convert.ToInt32(dataRow["PrinterID"]);
                            if (!(dataRow["PrinterID2"] is DBNull)) productInfo.PrinterID2 = Convert.ToInt32(dataRow["PrinterID2"]);
                            if (!(dataRow["PrinterID3"] is DBNull)) productInfo.PrinterID3 = Convert.ToInt32(dataRow["PrinterID3"]);
                            if (!(dataRow["FlagOpenItem"] is DBNull)) productInfo.FlagOpenItem = Convert.ToBoolean(dataRow["FlagOpenItem"]);
                            if (!(dataRow["FlagBeDeleted"] is DBNull)) productInfo.FlagBeDeleted = Convert.ToBoolean(dataRow["FlagBeDeleted"]);
                            if (!(dataRow["IsAyce"] is DBNull)) productInfo.IsAyce = Convert.ToBoolean(dataRow["IsAyce"]);
                            if (!(dataRow["FlagPrintSeparately"] is DBNull)) productInfo.FlagPrintSeparately = Convert.ToBoolean(dataRow["FlagPrintSeparately"]);
                            if (!(dataRow["MaxQtyCustomer"] is DBNull)) productInfo.MaxQtyCustomer = Convert.ToInt32(dataRow["MaxQtyCustomer"]);
                            if (!(dataRow["MaxQtyTable"] is DBNull)) productInfo.MaxQtyTable = Convert.ToInt32(dataRow["MaxQtyTable"]);
                            if (!(dataRow["FlagQuantityDisplay"] is DBNull)) productInfo.FlagQuantityDisplay = Convert.ToBoolean(dataRow["FlagQuantityDisplay"]);
                            if (!(dataRow["FlagIsShortcut"] is DBNull)) productInfo.FlagIsShortcut = Convert.ToBoolean(dataRow["FlagIsShortcut"]);
                            if (!(dataRow["PrintColor"] is DBNull)) productInfo.PrintColor = Convert.ToString(dataRow["PrintColor"]);
                            if (!(dataRow["DefaultOptionCategoryID"] is DBNull)) productInfo.DefaultOptionCategoryID = Convert.ToInt32(dataRow["DefaultOptionCategoryID"]);
                            if (!(dataRow["FlagDisableKitchenPrinting"] is DBNull)) productInfo.FlagDisableKitchenPrinting = Convert.ToBoolean(dataRow["FlagDisableKitchenPrinting"]);
                            if (!(dataRow["KitchenPrintName"] is DBNull)) productInfo.KitchenPrintName = Convert.ToString(dataRow["KitchenPrintName"]);
                            if (!(dataRow["KitchenPrintName2"] is DBNull)) productInfo.KitchenPrintName2 = Convert.ToString(dataRow["KitchenPrintName2"]);
                            if (!(dataRow["FlagQualifyingPreparedFoodAndBeverage"] is DBNull)) productInfo.FlagQualifyingPreparedFoodAndBeverage = Convert.ToBoolean(dataRow["FlagQualifyingPreparedFoodAndBeverage"]);
                            if (!(dataRow["FlagAutoSetOption"] is DBNull)) productInfo.FlagAutoSetOption = Convert.ToBoolean(dataRow["FlagAutoSetOption"]);
                            if (!(dataRow["FlagPrintToProduct"] is DBNull)) productInfo.FlagPrintToProduct = Convert.ToBoolean(dataRow["FlagPrintToProduct"]);
                            if (!(dataRow["FlagCombinationWithQualifyingProduct"] is DBNull)) productInfo.FlagCombinationWithQualifyingProduct = Convert.ToBoolean(dataRow["FlagCombinationWithQualifyingProduct"]);
                            if (!(dataRow["RelatedProductGroupID"] is DBNull)) productInfo.RelatedProductGroupID = Convert.ToInt32(dataRow["RelatedProductGroupID"]);
                            if (!(dataRow["ProductGroupID"] is DBNull)) productInfo.ProductGroupID = Convert.ToInt32(dataRow["ProductGroupID"]);
                            if (!(dataRow["ComboPriceType"] is DBNull)) productInfo.ComboPriceType = Convert.ToInt32(dataRow["ComboPriceType"]);
                            if (!(dataRow["ImageFile"] is DBNull)) productInfo.ImageFile = Convert.ToString(dataRow["ImageFile"]);
                            if (!(dataRow["PinYin"] is DBNull)) productInfo.PinYin = Convert.ToString(dataRow["PinYin"]);
                            if (!(dataRow["FlagTracking"] is DBNull)) productInfo.FlagTracking = Convert.ToBoolean(dataRow["FlagTracking"]);
                            if (!(dataRow["FlagPrintFollowConfirm"] is DBNull)) productInfo.FlagPrintFollowConfirm = Convert.ToBoolean(dataRow["FlagPrintFollowConfirm"]);
                            if (!(dataRow["FlagNetShopEnabled"] is DBNull)) productInfo.FlagNetShopEnabled = Convert.ToBoolean(dataRow["FlagNetShopEnabled"]);
                            if (!(dataRow["FlagAllowGift"] is DBNull)) productInfo.FlagAllowGift = Convert.ToBoolean(dataRow["FlagAllowGift"]);
                            // The product is added only after every column has been copied, so a
                            // failure earlier in the row means it is not added.
                            productInfos.Add(productInfo);
                        }
                        catch (Exception ex)
                        {
                            // The error is logged without being rethrown, so the loop moves on to
                            // the next row.
                            BELVANIA.Cache.WriteLog(1, "Condition:" + condition, ex.Message);
                        }
                    }
                }
                catch
                {
                    // Fallback: any exception from the load, the filter or the setup lands here,
                    // and the condition is retried as a T-SQL WHERE clause, as in the first
                    // branch. A null or empty condition leaves only the FlagBeDeleted filter.
                    StringBuilder sql = new StringBuilder();
                    sql.AppendFormat("SELECT {0}", Environment.NewLine);
                    sql.AppendFormat(GetProductFields());
                    sql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
                    if (!string.IsNullOrEmpty(condition))
                        sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
                    else
                        sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
                    sql.AppendFormat("  Order By [ProductNumber] ");

                    string SQL = sql.ToString();
                    // Clearing here also drops any rows the DataTable path added before it failed.
                    productInfos.Clear();

                    SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                    if (connection != null)
                    {
                        try
                        {
                            SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                            while (reader.Read())
                            {
                                productInfos.Add(new ProductInfo(reader));
                            }
                            reader.Close();
                        }
                        catch (Exception exp)
                        {
                            BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                            // Errors in the fallback are rethrown as ArgumentException, so a
                            // condition that is valid in neither syntax reaches the caller
                            // together with the SQL text.
                            throw new ArgumentException(exp.Message + " Sql:" + SQL);
                        }
                        ConnectionPool.ConnectionPool.Close(connection);
                    }
                }
            }
            // The shared field itself is returned, not a copy.
            return productInfos;
        }
        #endregion

        #region GetProductInfosForIC
        /// <summary>
        /// Loads all non-deleted products matching a T-SQL condition in pages of top rows keyed on
        /// ProductID, then sorts them by ProductNumber. Each page asks for IDs above the highest ID
        /// gathered so far. The loop ends when a page adds nothing. After a query error it starts
        /// over with a smaller page. The sorted result replaces the shared productInfos field.
        /// </summary>
        public List<ProductInfo> GetProductInfosForIC(string condition)
        {
            // oldppid is the ID the current page starts after, and ppid is the highest ID gathered
            // so far. Starting them at -1 and 0 makes the first loop test true and makes the first
            // page ask for ProductID > 0.
            int oldppid = -1;
            int ppid = 0;
            // A local list is filled so that the shared field is replaced only once loading and
            // sorting are done.
            List<ProductInfo> productInfos = new List<ProductInfo>();
            // The loop runs while the last page raised the highest ID. With top = 1000 and IDs 1
            // to 2500, pages bring 1-1000, 1001-2000 and 2001-2500, and ppid goes 1000, 2000,
            // 2500. The fourth query finds nothing above 2500, ppid stays equal to oldppid, and
            // the loop ends. When no connection is available, ppid is likewise unchanged and the
            // loop ends.
            while (ppid > oldppid)
            {
                oldppid = ppid;
                StringBuilder sql = new StringBuilder();
                // TOP together with ORDER BY ProductID makes each page the next block of IDs.
                // DISTINCT applies across all the selected columns.
                sql.AppendFormat("SELECT distinct top {0} {1}", top, Environment.NewLine);
                sql.AppendFormat(GetProductFields());
                sql.AppendFormat("FROM [dbo].[Product]  {0}", Environment.NewLine);
                // The ID bound is placed before the caller's condition. As with the other
                // AND-joined conditions, a condition containing OR needs its own parentheses, or
                // rows below the bound come back again.
                if (!string.IsNullOrEmpty(condition))
                    sql.AppendFormat("WHERE [FlagBeDeleted] = '0' and ProductID>{0} AND {1}", oldppid, condition);
                else
                    sql.AppendFormat("WHERE [FlagBeDeleted] = '0' and ProductID>{0}", oldppid);
                sql.AppendFormat("  Order By [ProductID] ");
                string SQL = sql.ToString();
                SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                if (connection != null)
                {
                    try
                    {
                        SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                        while (reader.Read())
                        {
                            ProductInfo productInfo = new ProductInfo(reader);
                            productInfos.Add(productInfo);
                        }
                        reader.Close();
                        // Rows are appended page after page in ProductID order, so the last item
                        // always holds the highest ID gathered. That ID becomes the start of the
                        // next page.
                        if (productInfos.Count > 0)
                        {
                            ppid = productInfos.LastOrDefault().ProductID;
                        }
                    }
                    catch (Exception exp)
                    {
                        BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                        // On failure the page size shrinks by 100 and loading starts over from the
                        // first ID with an empty list. Starting from 1000, this allows retries at
                        // 900, 800 and so on down to 100. A failure at 100 leaves the loop,
                        // keeping only the pages gathered since the last restart.
                        if (top > 100)
                        {
                            top = top - 100;
                            oldppid = -1;
                            ppid = 0;
                            productInfos.Clear();
                        }
                        else
                        {
                            break;
                        }
                    }
                    ConnectionPool.ConnectionPool.Close(connection);
                }
            }
            if (productInfos.Count > 0)
            {
                // Products are compared numerically when both ProductNumbers parse as int, and as
                // strings otherwise. So '9' comes before '10', while '9' against 'A1' falls back
                // to string comparison.
                productInfos.Sort(delegate(ProductInfo x, ProductInfo y)
                {
                    int m = 0, n = 0;
                    if (int.TryParse(x.ProductNumber, out m) && int.TryParse(y.ProductNumber, out n))
                        return m.CompareTo(n);
                    return x.ProductNumber.CompareTo(y.ProductNumber);
                });
            }
            // The sorted list becomes the shared field, so a later GetProductInfos call on this
            // instance clears this same list.
            this.productInfos = productInfos;
            return this.productInfos;
        }
        #endregion

        #region GetProductRestriction
        /// <summary>
        /// Returns ProductRestriction rows (product, restriction type, price type) where both the
        /// product and the restriction type are not flagged deleted. The DataTable is empty when no
        /// connection is available. A query error is logged and rethrown as ArgumentException.
        /// </summary>
        public DataTable GetProductRestrictions()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select ProductID,RestrictionTypesID,PriceTypeID ");
            sb.AppendLine("from dbo.ProductRestriction ");
            sb.AppendLine("Where ProductID in (Select ProductID from dbo.Product where FlagBeDeleted='0') ");
            sb.AppendLine("And RestrictionTypesID in (Select RestrictionTypesID from dbo.RestrictionTypes where FlagBeDeleted='0') ");
            string sql = sb.ToString();
            DataTable dt = new DataTable();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    // Only the first table of the returned DataSet is used. A null or table-less
                    // DataSet leaves the empty DataTable created above.
                    DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, sql);
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, exp.Message);
                    throw new ArgumentException(exp.Message + " Sql:" + sql);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return dt;
        }
        #endregion

        #region GetRestrictionDetails
        /// <summary>
        /// Returns the restriction type, related group, quantity and price type of every
        /// RestrictionDetail row. Unlike the other restriction queries, it applies no deleted-flag
        /// filter. Error handling and the empty result match GetProductRestrictions.
        /// </summary>
        public DataTable GetRestrictionDetails()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select d.RestrictionTypesID,d.RelatedProductGroupID,d.Quantity,d.PriceTypeID  {0}", Environment.NewLine);
            sb.AppendFormat("from dbo.RestrictionDetail d {0}", Environment.NewLine);
            string sql = sb.ToString();
            DataTable dt = new DataTable();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, sql);
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, exp.Message);
                    throw new ArgumentException(exp.Message + " Sql:" + sql);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return dt;
        }
        #endregion

        #region GetRestrictionProducts
        /// <summary>
        /// Lists which products fall under a restriction price type. Members of non-deleted related
        /// product groups are joined to the RestrictionDetail rows of non-deleted restriction types
        /// for the same group. A product appears once for each matching detail row, so a group
        /// named by two detail rows repeats its members.
        /// </summary>
        public DataTable GetRestrictionProducts()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select a.RelatedProductGroupID,ProductID,PriceTypeID ");
            sb.AppendLine("from(");
            sb.AppendLine("select RelatedProductGroupID,ProductID ");
            sb.AppendLine("from dbo.RelatedProductGroupDetails");
            sb.AppendLine("where RelatedProductGroupID in (select RelatedProductGroupID from dbo.RelatedProductGroup where FlagBeDeleted='0')");
            sb.AppendLine(") a");
            sb.AppendLine("inner join (");
            sb.AppendLine("select RelatedProductGroupID,PriceTypeID from dbo.RestrictionDetail ");
            sb.AppendLine("Where RestrictionTypesID in (select RestrictionTypesID from dbo.RestrictionTypes where FlagBeDeleted='0')");
            sb.AppendLine(") b ");
            // The join on RelatedProductGroupID is what carries the detail's PriceTypeID onto each
            // member product.
            sb.AppendLine("on a.RelatedProductGroupID=b.RelatedProductGroupID");
            string sql = sb.ToString();
            DataTable dt = new DataTable();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, sql);
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, exp.Message);
                    throw new ArgumentException(exp.Message + " Sql:" + sql);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return dt;
        }
        #endregion

        #region GetRelatedProductGroups
        /// <summary>
        /// Returns the members of every related product group reached from one product.
        /// ProductRestriction gives the product's restriction types, RestrictionDetail gives their
        /// groups, and RelatedProductGroupDetails gives the members, ordered by SortOrder. No
        /// deleted flag is checked anywhere along this chain.
        /// </summary>
        public DataTable GetRelatedProductGroups(int ProductID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("select * from RelatedProductGroupDetails where RelatedProductGroupID in (select RelatedProductGroupID from RestrictionDetail where RestrictionTypesID in(Select RestrictionTypesID from ProductRestriction Where ProductID='{0}')){1}", ProductID, Environment.NewLine);
            sb.Append(" order by [SortOrder] ");
            string sql = sb.ToString();
            DataTable dt = new DataTable();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, sql);
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, exp.Message);
                    throw new ArgumentException(exp.Message + " Sql:" + sql);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return dt;
        }
        #endregion

        #region GetProductGroups
        /// <summary>
        /// Returns non-deleted ProductGroups rows for groups used by at least one product in the
        /// category, ordered by ProductGroupID. The product subquery does not check the product's
        /// own deleted flag, so a group referenced only by deleted products is still returned.
        /// </summary>
        public DataTable GetProductGroups(int CategoryID)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT * {0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[ProductGroups]{0}", Environment.NewLine);
            sql.AppendFormat("WHERE [FlagBeDeleted]=0 And [ProductGroupID] in (select ProductGroupID from [dbo].[Product] where ProductCategoryID= '{0}')", CategoryID);
            sql.Append(" order by [ProductGroupID] ");

            string SQL = sql.ToString();
            DataTable dt = new DataTable();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.Text, SQL);
                    if (ds != null && ds.Tables != null)
                    {
                        if (ds.Tables.Count > 0)
                        {
                            dt = ds.Tables[0];
                        }
                    }
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                    throw new ArgumentException(exp.Message + " Sql:" + SQL);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return dt;
        }
        #endregion

        #region 得到产品类型
        /// <summary>
        /// Returns up to count non-deleted products matching a T-SQL condition. There is no ORDER
        /// BY, so the database decides which rows TOP keeps. Errors are logged but not rethrown, so
        /// a failure returns whatever was read before it, in the shared productInfos list.
        /// </summary>
        public List<ProductInfo> GetProductInfos(string condition, int count)
        {
            
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sql.AppendFormat(GetProductFields());
            sql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string SQL = sql.ToString();
            // The shared list is emptied first, as in the other overload, so a missing connection
            // returns an empty list.
            productInfos.Clear();

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    while (reader.Read())
                    {
                        productInfos.Add(new ProductInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return productInfos;
        }
        #endregion

        #region GetShortcut

        /// <summary>
        /// Maps each associated product ID to its quantity for one product's non-deleted
        /// ProductShortcut rows. Returns an empty dictionary when no connection is available.
        /// </summary>
        public Dictionary<int, int> GetShortcut(int ProductID)
        {
            Dictionary<int, int> pqlist = new Dictionary<int, int>();
            // false is formatted as 'False', which SQL Server converts to bit 0, so the filter
            // keeps rows whose FlagBeDeleted is 0.
            string sql = string.Format("Select [AssociatedProductID],[Quantity] from [ProductShortcut] Where [FlagBeDeleted]=N'{0}' and [ProductID]={1}", false, ProductID);

            SqlServer dbsql = new SqlServer();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                dbsql.Connection = connection;
                dbsql.CmdText = sql;
                // Column 0 of each row is AssociatedProductID and column 1 is Quantity, both
                // converted with Convert.ToInt32.
                var psqllist = dbsql.RowsList();
                for (int i = 0; i < psqllist.Count; i++)
                {
                    // When an associated product is listed twice, the first row read keeps its
                    // quantity. Later duplicates are skipped rather than making Dictionary.Add
                    // throw.
                    if (!pqlist.ContainsKey(Convert.ToInt32(psqllist[i][0])))
                    {
                        pqlist.Add(Convert.ToInt32(psqllist[i][0]), Convert.ToInt32(psqllist[i][1]));
                    }
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return pqlist;
        }
        #endregion

        #region 产品估清
        /// <summary>
        /// Deletes every SoldOut row. Returns true whenever the delete ran, whatever the row count,
        /// including zero. Returns false when no connection is available or the delete throws,
        /// because iResult stays -1 in both cases.
        /// </summary>
        public bool ClearAllSlodOut(string TerminalNumber)
        {
            // This overload of Get takes the terminal number and a label naming the caller.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber, "ProductDAL.ClearAllSlodOut");
            int iResult = -1;
            if (connection != null)
            {
                string sql = "Delete From [dbo].[SoldOut]";
                try
                {
                    iResult = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
                }
                catch
                {
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return (iResult>=0);
        }
        /// <summary>
        /// Toggles a product's sold-out state. If a SoldOut row for id exists it is deleted;
        /// otherwise one is inserted with UserID. The result is the affected-row count of that
        /// second statement, which is 1 either way, so it does not say which way the toggle went.
        /// It is 0 when no connection is available.
        /// </summary>
        public int SaveSlodOut(int id, string TerminalNumber,int UserID)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("		[ProductID]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[SoldOut]{0}", Environment.NewLine);
            sql.AppendFormat("Where [ProductID]={0}{1}", id, Environment.NewLine);
            string SQL = sql.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber, "ProductDAL.SaveSlodOut");
            int i = 0;
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    if (reader.Read())
                    {
                        // The ProductID read back doubles as the existence flag: for id = 42
                        // already listed, i becomes 42 and the row is deleted. An id of 0 or below
                        // always reads as not found, so it takes the insert branch.
                        i = reader.GetInt32(0);
                    }
                    reader.Close();
                    if (i > 0)
                    {
                        SQL = string.Format("Delete From [dbo].[SoldOut] Where [ProductID]={0}", id);
                    }
                    else
                    {
                        SQL = string.Format("Insert Into [dbo].[SoldOut](ProductID,UserID) Values({0},{1})",id,UserID);
                    }
                    // i is overwritten with the row count. If this statement throws, the log
                    // records the second statement and i still holds the ID read earlier, and that
                    // ID is what the method returns.
                    i = SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL);
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return i;
        }
        /// <summary>
        /// Runs the stored procedure [dbo].[CheckProductWeight] for one product and returns the
        /// first column of its first row as a string. Convert.ToString turns a null or DBNull
        /// result into an empty string. Errors are discarded and also give an empty string.
        /// </summary>
        public string CheckQtyForWeight(int ProductID)
        {
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            string retvalue = "";
            if (connection!=null)
            {
                string sql = "[dbo].[CheckProductWeight]";
                try
                {
                    SqlParameter[] param ={new SqlParameter("@ProductID",ProductID)};
                    object ob=SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, sql,param);
                    retvalue = Convert.ToString(ob);
                }
                catch
                {
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return retvalue;
        }
        /// <summary>
        /// Returns the IDs of sold-out products after first purging entries older than the hour
        /// limit in the Configuration item SoldOut.AutoClear.Hour. The purge and the select run as
        /// one batch, so the list never holds an entry the purge removed.
        /// </summary>
        public List<int> GetSlodOutProducts()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat(@"declare @HH int; {0}", Environment.NewLine);
            sql.AppendFormat(@"select @HH=Convert(int,ConfigValue) from dbo.Configuration where ConfigItem=N'SoldOut.AutoClear.Hour'; {0}",Environment.NewLine);
            // When the configuration row is missing, @HH stays NULL and fails the > 0 test just as
            // 0 does, so nothing is purged. DATEDIFF(HH, ...) counts hour boundaries crossed, not
            // elapsed hours. With @HH = 6, an entry created at 08:59 is purged at 14:00, after
            // five hours and one minute.
            sql.AppendFormat(@"if @HH>0 {0}", Environment.NewLine);
            sql.AppendFormat(@" delete from [dbo].[SoldOut] where datediff(HH,CreatedTime,getdate())>=@HH; {0}", Environment.NewLine);
            sql.AppendFormat(@" SELECT [ProductID] FROM [dbo].[SoldOut]; {0}", Environment.NewLine);
            string SQL = sql.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            List<int> ltSlopOut=new List<int>();
            if (connection != null)
            {
                try
                {
                    // The reader lands on the final SELECT, because the assignment and the delete
                    // return no result set. A configuration value that does not convert to int
                    // makes the batch fail; that is logged and an empty list is returned.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    while (reader.Read())
                    {
                        ltSlopOut.Add(reader.GetInt32(0));
                    }
                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return ltSlopOut;
        }
        #endregion

        #region 得到单个产品
        /// <summary>
        /// Returns the first non-deleted product matching a T-SQL condition. Returns null when
        /// nothing matches, no connection is available or the query fails. There is no ORDER BY, so
        /// among several matches the database decides which row comes first.
        /// </summary>
        public ProductInfo GetProductInfo(string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat(GetProductFields());
            sql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string SQL = sql.ToString();
            productInfo = null;

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    // Only the first row is read, and the reader is closed without reading
                    // further.
                    if (reader.Read())
                    {
                        productInfo = new ProductInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return productInfo;
        }
        #endregion

        #region 是否存在
        /// <summary>
        /// Reports whether any non-deleted product matches a T-SQL condition. A failed query is
        /// logged and reported as false, the same as no match.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Product]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string SQL = sql.ToString();
            Boolean result = false;

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    if (reader.Read())
                    {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }
        #endregion
        #region 获取计量单位
        /// <summary>
        /// Returns the first non-deleted MeasureUnitName matching a T-SQL condition on
        /// [dbo].[MeasureUnit], or an empty string when none matches. A NULL name makes GetString
        /// throw, which is logged and also gives the empty string.
        /// </summary>
        public string getUnit(string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT [MeasureUnitName]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[MeasureUnit]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string SQL = sql.ToString();
            string result = string.Empty;

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
                    if (reader.Read())
                    {
                        result = reader.GetString(0);
                    }
                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }
        #endregion

        #region 更新
        /// <summary>
        /// Writes every column of one product back by ProductID. Free-text columns go through
        /// CreateTextParameters. IDs, flags and dates are written into the SQL text as N'...'
        /// literals, with bools as 'True'/'False', which SQL Server converts for bit columns.
        /// ImageID is always set to NULL and FlagSyncToServer to false. When FlagBeDeleted is set,
        /// the deletion is carried to related tables in the same batch.
        /// </summary>
        public void Update(ProductInfo productInfo)
        {         
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("UPDATE [dbo].[Product] SET{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductNumber] = @ProductNumber,{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductName] = @ProductName,{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductName2] = @ProductName2,{0}", Environment.NewLine);
                sql.AppendFormat("		[Description] = @Description,{0}", Environment.NewLine);
                sql.AppendFormat("		[TaxGroupID] = N'{0}',{1}", productInfo.TaxGroupID, Environment.NewLine);
                sql.AppendFormat("		[ProductCategoryID] = N'{0}',{1}", productInfo.ProductCategoryID, Environment.NewLine);
                sql.AppendFormat("		[ProductSizeID] = N'{0}',{1}", productInfo.ProductSizeID, Environment.NewLine);
                sql.AppendFormat("		[ProductUnitID] = N'{0}',{1}", productInfo.ProductUnitID, Environment.NewLine);
                sql.AppendFormat("		[ImageID] = {0},{1}", "NULL", Environment.NewLine);
                sql.AppendFormat("		[ProductTypeCodeID] = N'{0}',{1}", productInfo.ProductTypeCodeID, Environment.NewLine);
                sql.AppendFormat("		[BarCodeNumber] = @BarCodeNumber,{0}", Environment.NewLine);
                sql.AppendFormat("		[TaxExemptCode] = @TaxExemptCode,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagActiveProduct] = N'{0}',{1}", productInfo.FlagActiveProduct, Environment.NewLine);
                sql.AppendFormat("		[FlagHalfOrder] = N'{0}',{1}", productInfo.FlagHalfOrder, Environment.NewLine);
                sql.AppendFormat("		[FlagModifier] = N'{0}',{1}", productInfo.FlagModifier, Environment.NewLine);
                sql.AppendFormat("		[FlagDiscountAllowed] = N'{0}',{1}", productInfo.FlagDiscountAllowed, Environment.NewLine);
                sql.AppendFormat("		[FlagAddPriceToCombo] = N'{0}',{1}", productInfo.FlagAddPriceToCombo, Environment.NewLine);
                sql.AppendFormat("		[FlagAuthorizedForSale] = N'{0}',{1}", productInfo.FlagAuthorizedForSale, Environment.NewLine);
                sql.AppendFormat("		[FlagCalculatePriceFromCollection] = N'{0}',{1}", productInfo.FlagCalculatePriceFromCollection, Environment.NewLine);
                sql.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}", productInfo.FlagIsDeleted, Environment.NewLine);
                // Dates use the fixed pattern yyyy-MM-dd HH:mm:ss. This overload stores
                // productInfo.UpdateDate as given, while the terminal overload stores the current
                // time.
                sql.AppendFormat("		[CreateDate] = N'{0}',{1}", productInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                sql.AppendFormat("		[UpdateDate] = N'{0}',{1}", productInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                sql.AppendFormat("		[FlagIsCombo] = N'{0}',{1}", productInfo.FlagIsCombo, Environment.NewLine);
                sql.AppendFormat("		[PrinterID] = N'{0}',{1}", productInfo.PrinterID, Environment.NewLine);
                sql.AppendFormat("		[PrinterID2] = N'{0}',{1}", productInfo.PrinterID2, Environment.NewLine);
                sql.AppendFormat("		[PrinterID3] = N'{0}',{1}", productInfo.PrinterID3, Environment.NewLine);
                sql.AppendFormat("		[FlagOpenItem] = N'{0}',{1}", productInfo.FlagOpenItem, Environment.NewLine);
                sql.AppendFormat("		[FlagBeDeleted] = N'{0}',{1}", productInfo.FlagBeDeleted, Environment.NewLine);
                sql.AppendFormat("		[IsAyce] = N'{0}',{1}", productInfo.IsAyce, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintSeparately]= N'{0}',{1}", productInfo.FlagPrintSeparately, Environment.NewLine);
                sql.AppendFormat("		[MaxQtyCustomer]= N'{0}',{1}", productInfo.MaxQtyCustomer, Environment.NewLine);
                sql.AppendFormat("		[MaxQtyTable]= N'{0}',{1}", productInfo.MaxQtyTable, Environment.NewLine);
                sql.AppendFormat("		[PrintColor]= @PrintColor,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagIsShortcut]= N'{0}',{1}", productInfo.FlagIsShortcut, Environment.NewLine);
                sql.AppendFormat("		[FlagQuantityDisplay]= N'{0}',{1}", productInfo.FlagQuantityDisplay, Environment.NewLine);
                sql.AppendFormat("		[FlagDisableKitchenPrinting]= N'{0}',{1}", productInfo.FlagDisableKitchenPrinting, Environment.NewLine);
                sql.AppendFormat("		[DefaultOptionCategoryID]= N'{0}',{1}", productInfo.DefaultOptionCategoryID, Environment.NewLine);
                sql.AppendFormat("		[RelatedProductGroupID]= N'{0}',{1}", productInfo.RelatedProductGroupID, Environment.NewLine);
                sql.AppendFormat("		[ProductGroupID]= N'{0}',{1}", productInfo.ProductGroupID, Environment.NewLine);
                sql.AppendFormat("		[ComboPriceType]= N'{0}',{1}", productInfo.ComboPriceType, Environment.NewLine);
                sql.AppendFormat("		[KitchenPrintName]= @KitchenPrintName,{0}", Environment.NewLine);
                sql.AppendFormat("		[KitchenPrintName2]= @KitchenPrintName2,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagAutoSetOption]= N'{0}',{1}", productInfo.FlagAutoSetOption, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintToProduct]= N'{0}',{1}", productInfo.FlagPrintToProduct, Environment.NewLine);
                sql.AppendFormat("		[FlagTracking]= N'{0}',{1}", productInfo.FlagTracking, Environment.NewLine);
                sql.AppendFormat("		[FlagAllowGift]= N'{0}',{1}", productInfo.FlagAllowGift, Environment.NewLine);
                sql.AppendFormat("		[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
                sql.AppendFormat("		[PinYin]= @PinYin,{0}", Environment.NewLine);
                sql.AppendFormat("		[ImageFile]= @ImageFile,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagQualifyingPreparedFoodAndBeverage]= N'{0}',{1}", productInfo.FlagQualifyingPreparedFoodAndBeverage, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintFollowConfirm]= N'{0}',{1}", productInfo.FlagPrintFollowConfirm, Environment.NewLine);
                sql.AppendFormat("		[FlagNetShopEnabled]= N'{0}',{1}", productInfo.FlagNetShopEnabled, Environment.NewLine);
                sql.AppendFormat("		[FlagCombinationWithQualifyingProduct]= N'{0}'{1}", productInfo.FlagCombinationWithQualifyingProduct, Environment.NewLine);
                sql.AppendFormat("WHERE{0}", Environment.NewLine);
                // The statement ends with a semicolon so that the cascade statements can follow it
                // in the same batch.
                sql.AppendFormat("		[ProductID] = '{0}'{1};", productInfo.ProductID, Environment.NewLine);
                // Cascade for a deleted product: a catalog query builds one UPDATE ... SET
                // FlagBeDeleted=1 for each user table that has a FlagBeDeleted column and a column
                // whose name contains ProductID, matching that column to this ID. The LIKE also
                // matches names such as AssociatedProductID. CustomerPointProducts and
                // ProductMaterial are excluded by name.
                if (productInfo.FlagBeDeleted)
                {
                    StringBuilder sbsql = new StringBuilder();
                    // @ProductID is nvarchar so that it can be concatenated into the generated
                    // text. The product's numeric ID is written into the script here.
                    sbsql.AppendLine("declare @ProductID nvarchar(10)");
                    sbsql.AppendLine("declare @sql nvarchar(max)");
                    sbsql.AppendLine("set @sql = N''");
                    sbsql.AppendLine("set @ProductID=" + productInfo.ProductID.ToString());
                    // SELECT @sql = @sql + ... appends one statement per matching table and column
                    // to @sql. With no match @sql stays empty, so nothing extra is appended.
                    sbsql.AppendLine("Select @sql=@sql+N'Update '+t.[name]+N' set FlagBeDeleted=1 where '+c.[name] +N'='+@ProductID+N';'");
                    sbsql.AppendLine("From [dbo].[syscolumns] c ");
                    sbsql.AppendLine("inner join [sys].[objects] t  on c.[id]=t.[object_id]");
                    sbsql.AppendLine("where t.[type]='u' ");
                    // The IN subquery keeps only tables that also have a FlagBeDeleted column, so
                    // every generated statement names a column that exists.
                    sbsql.AppendLine("and c.[name] like '%ProductID%' and t.[name]<>'CustomerPointProducts' and t.[name]<>'ProductMaterial' ");
                    sbsql.AppendLine("and t.[name] in(");
                    sbsql.AppendLine("Select t.[name] ");
                    sbsql.AppendLine("From [dbo].[syscolumns] c  ");
                    sbsql.AppendLine("inner join [sys].[objects] t on c.[id]=t.[object_id] ");
                    sbsql.AppendLine("where  t.[type]='u' ");
                    sbsql.AppendLine("and c.[name] = 'FlagBeDeleted')");
                    sbsql.AppendLine("select @sql");
                    // The catalog query runs first and only returns text; nothing is flagged until
                    // the combined batch below runs.
                    object ob = SqlHelper.ExecuteScalar(connection, CommandType.Text, sbsql.ToString());
                    // The generated statements follow the Product UPDATE. Product itself is among
                    // the matches, because it has both ProductID and FlagBeDeleted columns.
                    sql.AppendLine(ob.ToString());
                }
                string SQL = sql.ToString();
                // Runs the UPDATE and any cascade as one batch with the text parameters bound.
                // Errors propagate to the caller.
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL, CreateTextParameters(productInfo));
                
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        /// <summary>
        /// Same as Update(ProductInfo), except for two things. The connection is requested with the
        /// terminal number and the label Update. UpdateDate is set to the current local time
        /// instead of productInfo.UpdateDate.
        /// </summary>
        public void Update(ProductInfo productInfo,string TerminalNumber)
        {
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(TerminalNumber, "Update");
            if (connection != null)
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("UPDATE [dbo].[Product] SET{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductNumber] = @ProductNumber,{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductName] = @ProductName,{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductName2] = @ProductName2,{0}", Environment.NewLine);
                sql.AppendFormat("		[Description] = @Description,{0}", Environment.NewLine);
                sql.AppendFormat("		[TaxGroupID] = N'{0}',{1}", productInfo.TaxGroupID, Environment.NewLine);
                sql.AppendFormat("		[ProductCategoryID] = N'{0}',{1}", productInfo.ProductCategoryID, Environment.NewLine);
                sql.AppendFormat("		[ProductSizeID] = N'{0}',{1}", productInfo.ProductSizeID, Environment.NewLine);
                sql.AppendFormat("		[ProductUnitID] = N'{0}',{1}", productInfo.ProductUnitID, Environment.NewLine);
                sql.AppendFormat("		[ImageID] = {0},{1}", "NULL", Environment.NewLine);
                sql.AppendFormat("		[ProductTypeCodeID] = N'{0}',{1}", productInfo.ProductTypeCodeID, Environment.NewLine);
                sql.AppendFormat("		[BarCodeNumber] = @BarCodeNumber,{0}", Environment.NewLine);
                sql.AppendFormat("		[TaxExemptCode] = @TaxExemptCode,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagActiveProduct] = N'{0}',{1}", productInfo.FlagActiveProduct, Environment.NewLine);
                sql.AppendFormat("		[FlagHalfOrder] = N'{0}',{1}", productInfo.FlagHalfOrder, Environment.NewLine);
                sql.AppendFormat("		[FlagModifier] = N'{0}',{1}", productInfo.FlagModifier, Environment.NewLine);
                sql.AppendFormat("		[FlagDiscountAllowed] = N'{0}',{1}", productInfo.FlagDiscountAllowed, Environment.NewLine);
                sql.AppendFormat("		[FlagAddPriceToCombo] = N'{0}',{1}", productInfo.FlagAddPriceToCombo, Environment.NewLine);
                sql.AppendFormat("		[FlagAuthorizedForSale] = N'{0}',{1}", productInfo.FlagAuthorizedForSale, Environment.NewLine);
                sql.AppendFormat("		[FlagCalculatePriceFromCollection] = N'{0}',{1}", productInfo.FlagCalculatePriceFromCollection, Environment.NewLine);
                sql.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}", productInfo.FlagIsDeleted, Environment.NewLine);
                sql.AppendFormat("		[CreateDate] = N'{0}',{1}", productInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                // The current local time goes into the row, while productInfo.UpdateDate itself is
                // left unchanged.
                sql.AppendFormat("		[UpdateDate] = N'{0}',{1}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
                sql.AppendFormat("		[FlagIsCombo] = N'{0}',{1}", productInfo.FlagIsCombo, Environment.NewLine);
                sql.AppendFormat("		[PrinterID] = N'{0}',{1}", productInfo.PrinterID, Environment.NewLine);
                sql.AppendFormat("		[PrinterID2] = N'{0}',{1}", productInfo.PrinterID2, Environment.NewLine);
                sql.AppendFormat("		[PrinterID3] = N'{0}',{1}", productInfo.PrinterID3, Environment.NewLine);
                sql.AppendFormat("		[FlagOpenItem] = N'{0}',{1}", productInfo.FlagOpenItem, Environment.NewLine);
                sql.AppendFormat("		[FlagBeDeleted] = N'{0}',{1}", productInfo.FlagBeDeleted, Environment.NewLine);
                sql.AppendFormat("		[IsAyce] = N'{0}',{1}", productInfo.IsAyce, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintSeparately]= N'{0}',{1}", productInfo.FlagPrintSeparately, Environment.NewLine);
                sql.AppendFormat("		[MaxQtyCustomer]= N'{0}',{1}", productInfo.MaxQtyCustomer, Environment.NewLine);
                sql.AppendFormat("		[MaxQtyTable]= N'{0}',{1}", productInfo.MaxQtyTable, Environment.NewLine);
                sql.AppendFormat("		[PrintColor]= @PrintColor,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagIsShortcut]= N'{0}',{1}", productInfo.FlagIsShortcut, Environment.NewLine);
                sql.AppendFormat("		[FlagQuantityDisplay]= N'{0}',{1}", productInfo.FlagQuantityDisplay, Environment.NewLine);
                sql.AppendFormat("		[FlagDisableKitchenPrinting]= N'{0}',{1}", productInfo.FlagDisableKitchenPrinting, Environment.NewLine);
                sql.AppendFormat("		[DefaultOptionCategoryID]= N'{0}',{1}", productInfo.DefaultOptionCategoryID, Environment.NewLine);
                sql.AppendFormat("		[RelatedProductGroupID]= N'{0}',{1}", productInfo.RelatedProductGroupID, Environment.NewLine);
                sql.AppendFormat("		[ProductGroupID]= N'{0}',{1}", productInfo.ProductGroupID, Environment.NewLine);
                sql.AppendFormat("		[ComboPriceType]= N'{0}',{1}", productInfo.ComboPriceType, Environment.NewLine);
                sql.AppendFormat("		[KitchenPrintName]= @KitchenPrintName,{0}", Environment.NewLine);
                sql.AppendFormat("		[KitchenPrintName2]= @KitchenPrintName2,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagAutoSetOption]= N'{0}',{1}", productInfo.FlagAutoSetOption, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintToProduct]= N'{0}',{1}", productInfo.FlagPrintToProduct, Environment.NewLine);
                sql.AppendFormat("		[FlagTracking]= N'{0}',{1}", productInfo.FlagTracking, Environment.NewLine);
                sql.AppendFormat("		[FlagAllowGift]= N'{0}',{1}", productInfo.FlagAllowGift, Environment.NewLine);
                sql.AppendFormat("		[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
                sql.AppendFormat("		[PinYin]= @PinYin,{0}", Environment.NewLine);
                sql.AppendFormat("		[ImageFile]= @ImageFile,{0}", Environment.NewLine);
                sql.AppendFormat("		[FlagQualifyingPreparedFoodAndBeverage]= N'{0}',{1}", productInfo.FlagQualifyingPreparedFoodAndBeverage, Environment.NewLine);
                sql.AppendFormat("		[FlagPrintFollowConfirm]= N'{0}',{1}", productInfo.FlagPrintFollowConfirm, Environment.NewLine);
                sql.AppendFormat("		[FlagNetShopEnabled]= N'{0}',{1}", productInfo.FlagNetShopEnabled, Environment.NewLine);
                sql.AppendFormat("		[FlagCombinationWithQualifyingProduct]= N'{0}'{1}", productInfo.FlagCombinationWithQualifyingProduct, Environment.NewLine);
                sql.AppendFormat("WHERE{0}", Environment.NewLine);
                sql.AppendFormat("		[ProductID] = '{0}'{1};", productInfo.ProductID, Environment.NewLine);
                // A deleted product gets the same catalog-generated cascade as in
                // Update(ProductInfo), appended to this batch.
                if (productInfo.FlagBeDeleted)
                {
                    StringBuilder sbsql = new StringBuilder();
                    sbsql.AppendLine("declare @ProductID nvarchar(10)");
                    sbsql.AppendLine("declare @sql nvarchar(max)");
                    sbsql.AppendLine("set @sql = N''");
                    sbsql.AppendLine("set @ProductID=" + productInfo.ProductID.ToString());
                    sbsql.AppendLine("Select @sql=@sql+N'Update '+t.[name]+N' set FlagBeDeleted=1 where '+c.[name] +N'='+@ProductID+N';'");
                    sbsql.AppendLine("From [dbo].[syscolumns] c ");
                    sbsql.AppendLine("inner join [sys].[objects] t on c.[id]=t.[object_id] ");
                    sbsql.AppendLine("where  t.[type]='u' ");
                    sbsql.AppendLine("and c.[name] like '%ProductID%' and t.[name]<>'CustomerPointProducts' and t.[name]<>'ProductMaterial' ");
                    sbsql.AppendLine("and t.[name] in(");
                    sbsql.AppendLine("Select t.[name] ");
                    sbsql.AppendLine("From [dbo].[syscolumns] c  ");
                    sbsql.AppendLine("inner join [sys].[objects] t on c.[id]=t.[object_id] ");
                    sbsql.AppendLine("where  t.[type]='u' ");
                    sbsql.AppendLine("and c.[name] = 'FlagBeDeleted')");
                    sbsql.AppendLine("select @sql");
                    object ob = SqlHelper.ExecuteScalar(connection, CommandType.Text, sbsql.ToString());
                    sql.AppendLine(ob.ToString());
                }
                string SQL = sql.ToString();
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL, CreateTextParameters(productInfo));
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        #endregion

        #region 插入
        /// <summary>
        /// Inserts a new product and returns the same object with ProductID set to the new
        /// identity. The column list and the VALUES list are matched by position, so a column added
        /// to one needs its value at the same place in the other. Returns null when no connection
        /// is available; database errors propagate to the caller.
        /// </summary>
        public ProductInfo Insert(ProductInfo productInfo)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO [dbo].[Product] ({0}", Environment.NewLine);
            sql.AppendFormat("		[ProductNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[Description],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductSizeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductUnitID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductTypeCodeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[BarCodeNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxExemptCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagActiveProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagHalfOrder],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagModifier],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDiscountAllowed],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAddPriceToCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAuthorizedForSale],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCalculatePriceFromCollection],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[CreateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[UpdateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID2],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID3],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOpenItem],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintSeparately],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyCustomer],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyTable],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrintColor],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsShortcut],{0}", Environment.NewLine);
            sql.AppendFormat("		[DefaultOptionCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDisableKitchenPrinting],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQuantityDisplay],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAutoSetOption],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintToProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQualifyingPreparedFoodAndBeverage],{0}", Environment.NewLine);
            sql.AppendFormat("		[RelatedProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ComboPriceType],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageFile],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagTracking],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAllowGift],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagNetShopEnabled],{0}", Environment.NewLine);
            sql.AppendFormat("		[PinYin],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintFollowConfirm],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCombinationWithQualifyingProduct]{0}", Environment.NewLine);
            // VALUES follows the column list exactly: four text parameters, then TaxGroupID
            // through ProductUnitID, NULL for ImageID, and so on down to
            // FlagCombinationWithQualifyingProduct.
            sql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sql.AppendFormat("		@ProductNumber,{0}", Environment.NewLine);
            sql.AppendFormat("		@ProductName,{0}", Environment.NewLine);
            sql.AppendFormat("		@ProductName2,{0}", Environment.NewLine);
            sql.AppendFormat("		@Description,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.TaxGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductCategoryID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductSizeID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductUnitID, Environment.NewLine);
            // ImageID is always inserted as NULL; productInfo.ImageID is not used.
            sql.AppendFormat("		 {0}, {1}", "NULL", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductTypeCodeID, Environment.NewLine);
            sql.AppendFormat("		@BarCodeNumber,{0}", Environment.NewLine);
            sql.AppendFormat("		@TaxExemptCode,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagActiveProduct, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagHalfOrder, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagModifier, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagDiscountAllowed, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAddPriceToCombo, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAuthorizedForSale, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagCalculatePriceFromCollection, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsDeleted, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsCombo, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID2, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID3, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagOpenItem, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagBeDeleted, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.IsAyce, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintSeparately, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.MaxQtyCustomer, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.MaxQtyTable, Environment.NewLine);
            sql.AppendFormat("		@PrintColor,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsShortcut, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.DefaultOptionCategoryID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagDisableKitchenPrinting, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagQuantityDisplay, Environment.NewLine);
            sql.AppendFormat("		@KitchenPrintName,{0}", Environment.NewLine);
            sql.AppendFormat("		@KitchenPrintName2,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAutoSetOption, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintToProduct, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagQualifyingPreparedFoodAndBeverage, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.RelatedProductGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ComboPriceType, Environment.NewLine);
            sql.AppendFormat("		@ImageFile,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagTracking, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAllowGift, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagNetShopEnabled, Environment.NewLine);
            sql.AppendFormat("		@PinYin,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintFollowConfirm, Environment.NewLine);
            sql.AppendFormat("		N'{0}'{1}", productInfo.FlagCombinationWithQualifyingProduct, Environment.NewLine);
            sql.AppendFormat("){0}", Environment.NewLine);
            // SCOPE_IDENTITY returns the identity generated by this INSERT in the same batch,
            // typed numeric(38,0). The CAST to int lets the (int) unboxing below succeed. The
            // extra NewLine argument has no placeholder and is ignored.
            sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string SQL = sql.ToString();

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // ExecuteScalar returns the first column of the first row, which here is the new
                // ID from the trailing SELECT.
                int result = (int)SqlHelper.ExecuteScalar(connection, CommandType.Text, SQL, CreateTextParameters(productInfo));
                ConnectionPool.ConnectionPool.Close(connection);
                // The caller's object is changed in place and returned, so the caller's own
                // reference already carries the new ID.
                productInfo.ProductID = result;
                return productInfo;
            }
            else
                return null;
        }
        /// <summary>
        /// Same insert as Insert(ProductInfo), except that the connection is requested with Ter and
        /// the label save.
        /// </summary>
        public ProductInfo Insert(string Ter, ProductInfo productInfo)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO [dbo].[Product] ({0}", Environment.NewLine);
            sql.AppendFormat("		[ProductNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[Description],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductSizeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductUnitID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductTypeCodeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[BarCodeNumber],{0}", Environment.NewLine);
            sql.AppendFormat("		[TaxExemptCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagActiveProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagHalfOrder],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagModifier],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDiscountAllowed],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAddPriceToCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAuthorizedForSale],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCalculatePriceFromCollection],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[CreateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[UpdateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsCombo],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID2],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrinterID3],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOpenItem],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintSeparately],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyCustomer],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaxQtyTable],{0}", Environment.NewLine);
            sql.AppendFormat("		[PrintColor],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsShortcut],{0}", Environment.NewLine);
            sql.AppendFormat("		[DefaultOptionCategoryID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagDisableKitchenPrinting],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQuantityDisplay],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName],{0}", Environment.NewLine);
            sql.AppendFormat("		[KitchenPrintName2],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAutoSetOption],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintToProduct],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagQualifyingPreparedFoodAndBeverage],{0}", Environment.NewLine);
            sql.AppendFormat("		[RelatedProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ProductGroupID],{0}", Environment.NewLine);
            sql.AppendFormat("		[ComboPriceType],{0}", Environment.NewLine);
            sql.AppendFormat("		[ImageFile],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagTracking],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagAllowGift],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagNetShopEnabled],{0}", Environment.NewLine);
            sql.AppendFormat("		[PinYin],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagPrintFollowConfirm],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagCombinationWithQualifyingProduct]{0}", Environment.NewLine);
            sql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sql.AppendFormat("		@ProductNumber,{0}", Environment.NewLine);
            sql.AppendFormat("		@ProductName,{0}", Environment.NewLine);
            sql.AppendFormat("		@ProductName2,{0}", Environment.NewLine);
            sql.AppendFormat("		@Description,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.TaxGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductCategoryID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductSizeID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductUnitID, Environment.NewLine);
            sql.AppendFormat("		 {0}, {1}", "NULL", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductTypeCodeID, Environment.NewLine);
            sql.AppendFormat("		@BarCodeNumber,{0}", Environment.NewLine);
            sql.AppendFormat("		@TaxExemptCode,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagActiveProduct, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagHalfOrder, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagModifier, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagDiscountAllowed, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAddPriceToCombo, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAuthorizedForSale, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagCalculatePriceFromCollection, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsDeleted, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsCombo, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID2, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.PrinterID3, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagOpenItem, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagBeDeleted, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.IsAyce, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintSeparately, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.MaxQtyCustomer, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.MaxQtyTable, Environment.NewLine);
            sql.AppendFormat("		@PrintColor,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagIsShortcut, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.DefaultOptionCategoryID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagDisableKitchenPrinting, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagQuantityDisplay, Environment.NewLine);
            sql.AppendFormat("		@KitchenPrintName,{0}", Environment.NewLine);
            sql.AppendFormat("		@KitchenPrintName2,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAutoSetOption, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintToProduct, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagQualifyingPreparedFoodAndBeverage, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.RelatedProductGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ProductGroupID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.ComboPriceType, Environment.NewLine);
            sql.AppendFormat("		@ImageFile,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagTracking, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagAllowGift, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagNetShopEnabled, Environment.NewLine);
            sql.AppendFormat("		@PinYin,{0}", Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", productInfo.FlagPrintFollowConfirm, Environment.NewLine);
            sql.AppendFormat("		N'{0}'{1}", productInfo.FlagCombinationWithQualifyingProduct, Environment.NewLine);
            sql.AppendFormat("){0}", Environment.NewLine);
            sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string SQL = sql.ToString();

            // Ter and the label save go to the pool, where the other overload calls the
            // parameterless Get.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get(Ter,"save");
            if (connection != null)
            {
                int result = (int)SqlHelper.ExecuteScalar(connection, CommandType.Text, SQL, CreateTextParameters(productInfo));
                ConnectionPool.ConnectionPool.Close(connection);
                productInfo.ProductID = result;
                return productInfo;
            }
            else
                return null;
        }
        #endregion

        #region 删除
        /// <summary>
        /// Soft-deletes products matching a T-SQL condition by setting FlagBeDeleted to 1 and
        /// FlagSyncToServer to false. With a null or empty condition the statement has no WHERE
        /// clause and flags every product. Unlike Update with FlagBeDeleted set, nothing is carried
        /// to related tables. Errors propagate to the caller.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE [Product]{0}", Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);

            string SQL = sql.ToString();

            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL);
                ConnectionPool.ConnectionPool.Close(connection);
            }


        }
        #endregion

        #region 获取产品的类别
        /// <summary>
        /// Returns the category name of one product by joining ProductCategory to Product on
        /// ProductCategoryID. Returns an empty string when the product or its category is missing,
        /// or when the query fails. Deleted flags are not checked.
        /// </summary>
        public string GetCategoryNameByProductID(int ProductID)
        {
            string strSQL = string.Format("select top 1 [ProductCategoryName] from dbo.ProductCategory c,dbo.product p where c.ProductCategoryID=p.ProductCategoryID and p.ProductID={0}", ProductID);
            string result = string.Empty;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {

                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, strSQL);

                    // TOP 1 limits the result to one row, so this loop assigns result at most
                    // once.
                    while (reader.Read())
                    {
                        result = reader.GetString(0);
                    }

                    reader.Close();
                }
                catch (Exception exp)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSQL, exp.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return result;
        }
        #endregion
    }
}
