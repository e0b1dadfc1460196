/*
 * Reads and writes product prices, price types and day names by building T-SQL text in a
 * StringBuilder and running it through SqlHelper on a connection taken from ConnectionPool. Each
 * method follows the same path: build the statement, get a connection, execute, close the
 * connection, then map rows into ProductPriceItemInfo or ProductPriceType objects. Readers only
 * see rows whose FlagBeDeleted is '0'. Deletes just set that flag to '1', and both updates and
 * deletes set FlagSyncToServer to false. Several methods take a condition string that is pasted in
 * as raw SQL after WHERE or AND, and the ID-based helpers near the end build such conditions for
 * the caller. Read methods catch and log errors, while write methods have no try/catch, so
 * SqlHelper errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// Data access object for the ProductPrice and ProductPriceTypes tables. Its only instance
    /// state is the productPriceInfo field at the bottom, which GetProductPriceInfo overwrites on
    /// each call, so calls on one instance share it.
    /// </summary>
    [Serializable]
    public class ProductPriceItemDAL
    {


        /// <summary>
        /// Returns every Day row not flagged as deleted, or null when the pool gives no connection.
        /// There is no try/catch, so a query error propagates to the caller.
        /// </summary>
        public System.Data.DataSet GetDayName()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT * {0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[Day]{0}", Environment.NewLine);
            strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = strSql.ToString();
            // The connection is requested for the local terminal, with "GetDayName" passed as the
            // tag string.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.LocalTerminalNumber, "GetDayName");

            if (conn != null)
            {
                //获取数据，通过SqlHelper
                System.Data.DataSet ds = SqlHelper.ExecuteDataset(conn, CommandType.Text, sql);

                // The connection can be closed right away because a DataSet holds all its rows in
                // memory once it is filled.
                ConnectionPool.ConnectionPool.Close(conn);

                return ds;
            }

            return null;
        }

        /// <summary>
        /// 取得产品价格类型
        /// </summary>
        /// <returns></returns>
        public Dictionary<int,ProductPriceType> GetPriceTypes()
        {
            // Lists every price type, including rows of any deletion state, since no flag filter
            // is applied.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT ProductPriceTypeID,ProductPriceTypeName,ProductPriceTypePrintName,Description {0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[ProductPriceTypes]{0}", Environment.NewLine);
            strSql.AppendFormat("Order By [ProductPriceTypeName] ");
            string sql = strSql.ToString();
            // The result is keyed by ProductPriceTypeID. Dictionary does not promise enumeration
            // order, so callers cannot rely on the ORDER BY name sort surviving.
            Dictionary<int,ProductPriceType> ResultDictionary = new Dictionary<int,ProductPriceType>();
            // This method uses the same local-terminal connection and the same "GetDayName" tag
            // string as GetDayName.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.LocalTerminalNumber, "GetDayName");

            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        ProductPriceType productPriceType = new ProductPriceType();
                        // A NULL column leaves the matching property at whatever default
                        // ProductPriceType gives it.
                        if (!dr.IsDBNull(0)) productPriceType.ProductPriceTypeID = dr.GetInt32(0);
                        if (!dr.IsDBNull(1)) productPriceType.ProductPriceTypeName = dr.GetString(1);
                        if (!dr.IsDBNull(2)) productPriceType.ProductPriceTypePrintName = dr.GetString(2);
                        if (!dr.IsDBNull(3)) productPriceType.Description = dr.GetString(3);

                        // If an ID appears twice, the first row read wins and later duplicates are
                        // dropped silently.
                        if (!ResultDictionary.ContainsKey(productPriceType.ProductPriceTypeID))
                            ResultDictionary.Add(productPriceType.ProductPriceTypeID, productPriceType);
                    }
                    // The reader is closed before the connection is handed back to the pool below.
                    dr.Close();
                }
                catch (Exception e)
                {
                    // On error, the SQL text and the message are logged and the method carries on.
                    // The caller gets whatever rows were read before the failure, which may be an
                    // empty dictionary but is never null.
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return ResultDictionary;
        }

        
        /// <summary>
        /// 根据产品类型取得价格类型
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        public Dictionary<int, ProductPriceType> GetPriceTypesByProductCategory(int CategoryID)
        {
            // Returns the price types that have a live, currently valid price on some product
            // related to the given category. A type qualifies if its price belongs to a product in
            // that category, or to a product in a related product group that is linked through
            // RestrictionDetail to the restriction types of that category's products.
            DateTime time = System.DateTime.Now;//获取当前时间
            // DayOfWeek numbers Sunday as 0, and this line remaps it so the week runs Monday=1
            // through Sunday=7. For example, on a Sunday whichDay is 7 rather than 0.
            int whichDay = (int)time.DayOfWeek == 0 ? 7 : (int)time.DayOfWeek;//获取当前星期几
            // Builds a zero-padded HHmm string, so 9:05 becomes "0905". Because the width is
            // fixed, the string comparisons with FromTime and ToTime below order times correctly.
            string currentTime = time.Hour.ToString("00") + time.Minute.ToString("00");//转换为四位数报时时间
            StringBuilder strSql = new StringBuilder();
            strSql.AppendLine("SELECT ProductPriceTypeID,ProductPriceTypeName,ProductPriceTypePrintName,Description ");
            strSql.AppendLine("FROM [dbo].[ProductPriceTypes]");
            strSql.AppendLine("where ProductPriceTypeID in ( ");
            strSql.AppendLine("Select ProductPriceTypeID from ValnoLor.dbo.ProductPrice ");
            strSql.AppendLine("where ProductID in( ");
            // AppendFormat adds no line break, so the trailing spaces are what keep "union" on the
            // next line from running into the category literal.
            strSql.AppendFormat("select ProductID from ValnoLor.dbo.Product where ProductCategoryID='{0}'  ", CategoryID);
            strSql.AppendLine("union");
            strSql.AppendLine("select ProductID from dbo.RelatedProductGroupDetails where RelatedProductGroupID in(");
            strSql.AppendLine("select RelatedProductGroupID from dbo.RestrictionDetail where RestrictionTypesID in(");
            strSql.AppendLine("select RestrictionTypesID from ProductRestriction where ProductID in( ");
            // The three closing brackets end the RestrictionDetail, ProductRestriction and Product
            // sub-selects. The next line closes the "ProductID in(" list, so the filters that
            // follow apply to the ProductPrice sub-select.
            strSql.AppendFormat("select ProductID from ValnoLor.dbo.Product where ProductCategoryID='{0}' )))", CategoryID);
            strSql.AppendLine(")");
            // A price row with DayID 0 matches on any day, while any other DayID must equal
            // today's whichDay.
            strSql.AppendFormat(" AND (DayID=0 or DayID={0})", whichDay);
            // A NULL or empty FromTime or ToTime leaves that side of the window open. Both bounds
            // are inclusive, so a window from '0800' to '1100' includes "0905" and also exactly
            // "1100".
            strSql.AppendFormat(" AND (FromTime is NULL or LEN(FromTime)=0 OR FromTime<='{0}')", currentTime);
            strSql.AppendFormat(" AND (ToTime is NULL or LEN(ToTime)=0 OR ToTime>='{0}')", currentTime);
            // Closes the outer "ProductPriceTypeID in (" list opened near the start of the query.
            strSql.AppendFormat(" ) ");
            string sql = strSql.ToString();
            Dictionary<int, ProductPriceType> ResultDictionary = new Dictionary<int, ProductPriceType>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.LocalTerminalNumber, "GetDayName");

            if (conn != null)
            {
                try
                {
                    // Row mapping, duplicate handling and error logging work exactly as in
                    // GetPriceTypes.
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        ProductPriceType productPriceType = new ProductPriceType();
                        if (!dr.IsDBNull(0)) productPriceType.ProductPriceTypeID = dr.GetInt32(0);
                        if (!dr.IsDBNull(1)) productPriceType.ProductPriceTypeName = dr.GetString(1);
                        if (!dr.IsDBNull(2)) productPriceType.ProductPriceTypePrintName = dr.GetString(2);
                        if (!dr.IsDBNull(3)) productPriceType.Description = dr.GetString(3);

                        if (!ResultDictionary.ContainsKey(productPriceType.ProductPriceTypeID))
                            ResultDictionary.Add(productPriceType.ProductPriceTypeID, productPriceType);
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return ResultDictionary;
        }

        /// <summary>
        /// 得到产品价格信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<ProductPriceItemInfo> GetProductPriceInfos(string condition)
        {
            // Returns all live price rows, with an optional extra filter.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FromTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Price],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[ProductPrice]{0}", Environment.NewLine);
            strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            // The condition is inserted verbatim as a SQL predicate, for example "[ProductID] =
            // '12'". It must therefore be valid T-SQL over ProductPrice columns. A null or empty
            // condition returns every live row.
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat(" AND {0}", condition);

            // Sorting by Price descending puts the highest price first in the list.
            strSql.AppendFormat(" Order By Price desc");

            string sql = strSql.ToString();
            List<ProductPriceItemInfo> productPriceInfos = new List<ProductPriceItemInfo>();
            // The parameterless Get() is used here, unlike the price-type readers, which ask for
            // the local terminal's connection.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        // The selected column list is the row shape handed to the
                        // ProductPriceItemInfo constructor, so it must stay in step with that
                        // constructor.
                        productPriceInfos.Add(new ProductPriceItemInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    // On failure, the list holds the rows read so far and is never null.
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return productPriceInfos;
        }

        /// <summary>
        /// 得到产品价格信息
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<ProductPriceItemInfo> GetProductPriceInfos(string condition, int count)
        {
            StringBuilder strSql = new StringBuilder();
            // The count is placed straight after TOP. A count of 0 yields an empty list, and a
            // negative count makes the server reject the query, which is logged and also yields an
            // empty list.
            strSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FromTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Price],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[ProductPrice]{0}", Environment.NewLine);
            // There is no ORDER BY here, so which rows TOP keeps is up to the server, unlike the
            // one-argument overload, which sorts by price.
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = strSql.ToString();
            List<ProductPriceItemInfo> productPriceInfos = new List<ProductPriceItemInfo>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    while (dr.Read())
                    {
                        productPriceInfos.Add(new ProductPriceItemInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return productPriceInfos;
        }

        /// <summary>
        /// 得到产品价格信息
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public ProductPriceItemInfo GetProductPriceInfo(string condition)
        {
            // Returns the first live row that matches the condition, or null if nothing matches,
            // if there is no connection, or if the query fails.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FromTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Price],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[ProductPrice]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = strSql.ToString();
            // The shared field is reset first, so a call that finds nothing returns null instead
            // of the previous call's result.
            productPriceInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    // Only the first row is read. Without an ORDER BY, the server decides which
                    // row that is when several rows match.
                    if (dr.Read())
                    {
                        productPriceInfo = new ProductPriceItemInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return productPriceInfo;
        }

        /// <summary>
        /// 判断是否已经存在
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsExist(string condition)
        {
            // Reports whether any live ProductPrice row satisfies the condition. A null or empty
            // condition asks whether any live row exists at all.
            StringBuilder strSql = new StringBuilder();
            // A constant is selected because only the presence of a row matters, not its columns.
            strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[ProductPrice]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = strSql.ToString();
            // False is also what the caller sees when there is no connection or the query fails,
            // so those cases look the same as "not found".
            bool returnValue = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    if (dr.Read())
                    {
                        returnValue = true;
                    }
                    dr.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(1, "Sql:" + sql, e.Message);
                }

                ConnectionPool.ConnectionPool.Close(conn);
            }
            return returnValue;
        }

        /// <summary>
        /// 保存产品价格信息
        /// </summary>
        /// <param name="productPriceInfo"></param>
        public void Update(ProductPriceItemInfo productPriceInfo)
        {
            // Rewrites every column of the row identified by ProductPriceID. If no row has that
            // ID, nothing changes and no error is raised.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[ProductPrice] SET{0}", Environment.NewLine);
            // Every value is written as an N'...' string literal, and SQL Server converts it to
            // the column's type.
            strSql.AppendFormat("\t\t[ProductID] = N'{0}',{1}", productPriceInfo.ProductID, Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID] = N'{0}',{1}", productPriceInfo.DayID, Environment.NewLine);
            // FromTime and ToTime go through SqlText so that embedded quotes are doubled. If
            // either is null, it is formatted as an empty string and stored as ''.
            strSql.AppendFormat("\t\t[FromTime] = N'{0}',{1}", SqlText(productPriceInfo.FromTime), Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime] = N'{0}',{1}", SqlText(productPriceInfo.ToTime), Environment.NewLine);
            strSql.AppendFormat("\t\t[Price] = N'{0}',{1}", productPriceInfo.Price, Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID] = N'{0}',{1}", productPriceInfo.ProductPriceTypeID, Environment.NewLine);
            // The value false is formatted as "False", which SQL Server converts to bit 0. This
            // marks the edited row as not yet synced.
            strSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
	        strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productPriceInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceID] = '{0}'{1}", productPriceInfo.ProductPriceID, Environment.NewLine);

            string sql = strSql.ToString();
            // This overload uses the default pooled connection, while the overload below takes a
            // terminal number.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                //修改数据，通过SqlHelper
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);

                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// 保存产品价格信息
        /// </summary>
        /// <param name="productPriceInfo"></param>
        /// <param name="TerminalNumber"></param>
        public void Update(ProductPriceItemInfo productPriceInfo,string TerminalNumber)
        {
            // Same statement as the single-argument Update, but run against the connection
            // ConnectionPool returns for the given terminal.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[ProductPrice] SET{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID] = N'{0}',{1}", productPriceInfo.ProductID, Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID] = N'{0}',{1}", productPriceInfo.DayID, Environment.NewLine);
            strSql.AppendFormat("\t\t[FromTime] = N'{0}',{1}", SqlText(productPriceInfo.FromTime), Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime] = N'{0}',{1}", SqlText(productPriceInfo.ToTime), Environment.NewLine);
            strSql.AppendFormat("\t\t[Price] = N'{0}',{1}", productPriceInfo.Price, Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID] = N'{0}',{1}", productPriceInfo.ProductPriceTypeID, Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productPriceInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceID] = '{0}'{1}", productPriceInfo.ProductPriceID, Environment.NewLine);

            string sql = strSql.ToString();
            // The connection is requested for TerminalNumber with the tag "Update".
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber,"Update");

            if (conn != null)
            {
                //修改数据，通过SqlHelper
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);

                ConnectionPool.ConnectionPool.Close(conn);
            }
        }


        /// <summary>
        /// 保存产品价格信息
        /// </summary>
        /// <param name="productPriceInfo"></param>
        public ProductPriceItemInfo Insert(ProductPriceItemInfo productPriceInfo)
        {
            // Inserts a price unless an identical live row already exists, and in either case
            // stores the resulting ProductPriceID on the passed object. Calling it twice with the
            // same values returns the same ID and does not create a duplicate.
            StringBuilder strSql = new StringBuilder();
            // The duplicate check compares product, day, price type, time window and price, all
            // against rows whose FlagBeDeleted is '0'.
            strSql.AppendFormat("IF not Exists(select * from [dbo].[ProductPrice] where ProductID='{0}' ", productPriceInfo.ProductID);
            strSql.AppendFormat("And DayID='{0}' ", productPriceInfo.DayID);
            strSql.AppendFormat("And ProductPriceTypeID=N'{0}' ", productPriceInfo.ProductPriceTypeID);
            // FromTime must not be null, since its Length is read here. A non-empty FromTime means
            // both bounds are compared exactly. An empty FromTime means an existing row only
            // counts if both of its bounds are NULL or empty.
            if (productPriceInfo.FromTime.Length > 0)
            {
                strSql.AppendFormat("And FromTime='{0}' ", SqlText(productPriceInfo.FromTime));
                strSql.AppendFormat("And ToTime='{0}' ", SqlText(productPriceInfo.ToTime));
            }
            else
            {
                strSql.Append("And (FromTime is NULL or LEN(FromTime)=0) And (ToTime is NULL or LEN(ToTime)=0) ");
            }
            strSql.Append("And FlagBeDeleted='0' ");
            strSql.AppendFormat("And Price=N'{0}' ", productPriceInfo.Price);
            strSql.AppendFormat("{0})", Environment.NewLine);
            strSql.AppendFormat("Begin{0}", Environment.NewLine);
            strSql.AppendFormat("INSERT INTO [dbo].[ProductPrice] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[DayID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FromTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ToTime],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Price],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductPriceTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", productPriceInfo.ProductID, Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", productPriceInfo.DayID, Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", SqlText(productPriceInfo.FromTime), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", SqlText(productPriceInfo.ToTime), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", productPriceInfo.Price, Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", productPriceInfo.ProductPriceTypeID, Environment.NewLine);
            strSql.AppendFormat("\t\t'{0}' {1}", productPriceInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("){0}", Environment.NewLine);
            // In the insert branch, the scalar result is the identity value just created by this
            // INSERT.
            strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int){0}", Environment.NewLine);
            strSql.AppendFormat("End{0}", Environment.NewLine);
            strSql.AppendFormat("else{0}",Environment.NewLine);
            strSql.AppendFormat("Begin{0}", Environment.NewLine);
            // In the else branch, the existing row's ID becomes the scalar result. The filter
            // repeats the duplicate check above, so the two branches agree on what counts as "the
            // same" price.
            strSql.AppendFormat("select ProductPriceID from [dbo].[ProductPrice] where ProductID='{0}'", productPriceInfo.ProductID);
            strSql.AppendFormat("And DayID='{0}'", productPriceInfo.DayID);
            if (productPriceInfo.FromTime.Length > 0)
            {
                strSql.AppendFormat("And FromTime='{0}'", SqlText(productPriceInfo.FromTime));
                strSql.AppendFormat("And ToTime='{0}'", SqlText(productPriceInfo.ToTime));
            }
            else
            {
                strSql.Append(" And (FromTime is NULL or LEN(FromTime)=0) And (ToTime is NULL or LEN(ToTime)=0) ");
            }
            strSql.Append(" And FlagBeDeleted='0' ");
            strSql.AppendFormat("And Price=N'{0}'", productPriceInfo.Price);
            strSql.AppendFormat("And ProductPriceTypeID=N'{0}'{1}", productPriceInfo.ProductPriceTypeID, Environment.NewLine);
            strSql.AppendFormat("End{0}", Environment.NewLine);

            string sql = strSql.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                //增加数据，通过SqlHelper
                int newId = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, sql);

                ConnectionPool.ConnectionPool.Close(conn);
                // The same object is updated and returned. The method returns null only when no
                // connection was available.
                productPriceInfo.ProductPriceID = newId;
                return productPriceInfo;
            }

            return null;
        }

        /// <summary>
        /// 保存产品价格类型
        /// </summary>
        /// <param name="Types"></param>
        public int SavePriceType(ProductPriceType Types)
        {
            // -10 is returned only when the pool gives no connection.
            int rs = -10;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                StringBuilder strSql = new StringBuilder();
                // A positive ID means the type is updated in place. Zero or a negative ID means a
                // new row is inserted.
                if (Types.ProductPriceTypeID > 0)
                {
                    strSql.AppendFormat("UPDATE [dbo].[ProductPriceTypes] SET{0}", Environment.NewLine);
                    // Straight single quotes in the text are swapped for the ‘ character, so a
                    // name like "Chef's" is stored as "Chef‘s". A null name, print name or
                    // description throws here.
                    strSql.AppendFormat("\t\t[ProductPriceTypeName] = N'{0}',{1}", Types.ProductPriceTypeName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypePrintName] = N'{0}',{1}", Types.ProductPriceTypePrintName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
                    strSql.AppendFormat("\t\t[Description] = N'{0}'{1}", Types.Description.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("WHERE{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypeID] = '{0}'{1}", Types.ProductPriceTypeID, Environment.NewLine);
                    // For an update, the result is the number of rows affected, which is 0 when no
                    // type has that ID. Because 1 can also be a new ID from the insert branch, the
                    // return value alone does not tell the two branches apart.
                    rs=SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString());
                    ConnectionPool.ConnectionPool.Close(conn);
                }
                else
                {
                    strSql.AppendFormat("INSERT INTO [dbo].[ProductPriceTypes] ({0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypeName],{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypePrintName],{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[Description]{0}", Environment.NewLine);
                    strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}',{1}", Types.ProductPriceTypeName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}',{1}", Types.ProductPriceTypePrintName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}'{1}", Types.Description.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("){0}", Environment.NewLine);
                    // The NewLine argument has no placeholder to fill, so the statement ends on
                    // this SELECT with no trailing line break.
                    strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
                    int newId=(int)SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql.ToString());
                    ConnectionPool.ConnectionPool.Close(conn);
                    // The new identity is written back into Types as well as returned, so the
                    // caller's object can be saved again later as an update.
                    Types.ProductPriceTypeID = newId;
                    rs = newId;
                }
            }
            return rs;
        }


        /// <summary>
        /// 保存产品价格类型
        /// </summary>
        /// <param name="Types"></param>
        /// <param name="TerminalNumber"></param>
        public int SavePriceType(ProductPriceType Types,string TerminalNumber)
        {
            // Same logic as the overload above, but it uses the connection ConnectionPool returns
            // for the given terminal.
            int rs = -10;
            // The tag passed with this connection request is the literal text "TerminalNumber".
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(TerminalNumber,"TerminalNumber");
            if (conn != null)
            {
                StringBuilder strSql = new StringBuilder();
                if (Types.ProductPriceTypeID > 0)
                {
                    strSql.AppendFormat("UPDATE [dbo].[ProductPriceTypes] SET{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypeName] = N'{0}',{1}", Types.ProductPriceTypeName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypePrintName] = N'{0}',{1}", Types.ProductPriceTypePrintName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
                    strSql.AppendFormat("\t\t[Description] = N'{0}'{1}", Types.Description.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("WHERE{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypeID] = '{0}'{1}", Types.ProductPriceTypeID, Environment.NewLine);
                    rs = SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql.ToString());
                    ConnectionPool.ConnectionPool.Close(conn);
                }
                else
                {
                    strSql.AppendFormat("INSERT INTO [dbo].[ProductPriceTypes] ({0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypeName],{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[ProductPriceTypePrintName],{0}", Environment.NewLine);
                    strSql.AppendFormat("\t\t[Description]{0}", Environment.NewLine);
                    strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}',{1}", Types.ProductPriceTypeName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}',{1}", Types.ProductPriceTypePrintName.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("\t\tN'{0}'{1}", Types.Description.Replace("'", "‘"), Environment.NewLine);
                    strSql.AppendFormat("){0}", Environment.NewLine);
                    strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
                    int newId = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql.ToString());
                    ConnectionPool.ConnectionPool.Close(conn);
                    Types.ProductPriceTypeID = newId;
                    rs= newId;
                }
            }
            return rs;
        }


        /// <summary>
        /// 删除产品价格
        /// </summary>
        /// <param name="condition"></param>
        public void Delete(string condition)
        {
            // Soft-deletes price rows by setting FlagBeDeleted to '1' and clearing
            // FlagSyncToServer. No rows are physically removed.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [ProductPrice]{0}", Environment.NewLine);
	        strSql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
	
            // With a null or empty condition, no WHERE clause is added, so every row in
            // ProductPrice is flagged as deleted.
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE {0}", condition);

            string sql = strSql.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                //修改数据，通过SqlHelper
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);

                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// 根据产品ID得到该产品的价格信息
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public List<ProductPriceItemInfo> GetProductPricesByProductID(int productId)
        {
            // Returns the product's live prices, highest first, through the one-argument
            // GetProductPriceInfos.
            StringBuilder sContions = new StringBuilder();
            // For example, productId 12 becomes the condition "[ProductID] = '12'".
            sContions.AppendFormat("[ProductID] = '{0}'", productId);
            return GetProductPriceInfos(sContions.ToString());
        }


        /// <summary>
        /// 根据产品ID删除该产品的价格信息
        /// </summary>
        /// <param name="productId"></param>

        public void DeletePriceByProduct(int productId)
        {
            // Flags every price row of the product, including rows that were already deleted, and
            // marks them all as unsynced again.
            String conditon = string.Format("[ProductID] = '{0}'", productId);
            Delete(conditon);
        }

        /// <summary>
        /// 根据产品价格内码删除价格信息
        /// </summary>
        /// <param name="productPrice"></param>

        public void Delete(ProductPriceItemInfo productPrice)
        {
            // Targets the single row that has this item's ProductPriceID.
            String conditon = string.Format("[ProductPriceID] = '{0}'", productPrice.ProductPriceID);
            Delete(conditon);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, for example
        /// "12'30" becomes "12''30". Null is returned as null, which AppendFormat then renders as
        /// an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }


        /// <summary>
        /// Holds the result of the most recent GetProductPriceInfo call. No other method reads or
        /// writes it.
        /// </summary>
        private ProductPriceItemInfo productPriceInfo = null;
    }
}
