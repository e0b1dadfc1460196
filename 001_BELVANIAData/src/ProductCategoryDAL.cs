/*
 * Reads and writes rows of the ProductCategory table by building T-SQL text with a StringBuilder
 * and running it on a connection taken from ConnectionPool through SqlHelper. Every read goes
 * through one pattern: SetFields supplies the column list, a WHERE clause always excludes rows
 * whose FlagBeDeleted is not '0', and the caller's condition string is added after AND. Each row
 * is turned into a ProductCategoryInfo by its reader constructor. Read methods log failures
 * through Cache.WriteLog and return an empty or null result, while Update, Insert and Delete let
 * database errors reach the caller. Deletion is soft: rows are flagged rather than removed, and
 * the flag is then spread down to child categories.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Holds only static helpers plus a few instance wrappers that build a condition string and
    /// forward to the static methods, so an instance carries no state of its own.
    /// </summary>
    [Serializable]
    public class ProductCategoryDAL
    {
        /// <summary>
        /// Result holder for GetProductCategoryInfo; that method sets it to null before querying
        /// and returns it, so it never carries a value over from an earlier call's result.
        /// </summary>
        static ProductCategoryInfo productCategoryInfo = null;
        /// <summary>
        /// Writes the select column list shared by every SELECT here; the ProductCategoryInfo
        /// reader constructor receives rows in exactly this shape, so adding or removing a column
        /// here affects all three read methods at once.
        /// </summary>
        static void SetFields(StringBuilder myStringBuilder)
        {
            myStringBuilder.AppendFormat("		[ProductCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ParentCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowPrice],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagWideButton],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowProductGroup],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName2],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[CateNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ImageFile],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenByCustomerInMobile],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenOptionInMobile],{0}", Environment.NewLine);
            // The last column has no trailing comma because the caller appends FROM next; a new
            // column added after it must move the comma.
            myStringBuilder.AppendFormat("		[FlagBeAD]{0}", Environment.NewLine);
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// Chef's Special becomes Chef''s Special; null stays null, and AppendFormat prints a null
        /// argument as empty text, so the column receives N''.
        /// </summary>
        static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 根据条件获取产品分类信息
        /// </summary>
        public static List<ProductCategoryInfo> GetProductCategoryInfos(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            SetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductCategory]{0}", Environment.NewLine);
            // The condition is pasted in verbatim, so it must be a complete SQL predicate with any
            // literals already quoted; for example "[ParentCategoryID] = '3'" gives WHERE
            // [FlagBeDeleted] = '0' AND [ParentCategoryID] = '3'. An empty or null condition still
            // keeps the not-deleted filter.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // Only this overload sorts, and the ORDER BY goes after the caller's condition, so a
            // condition must not carry its own ORDER BY clause.
            string mySql = myStringBuilder.ToString() + " Order By [CateNumber]";
            List<ProductCategoryInfo> productCategoryInfos = new List<ProductCategoryInfo>();
            // A null connection from the pool skips the query entirely and the method returns an
            // empty list, which callers cannot tell apart from no matching rows.
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                try
                {
                    // Rows are added as they are read, so if reading fails midway the list keeps
                    // the rows already read and is returned after the error is logged.
                    SqlDataReader myReader = SqlHelper.ExecuteReader(mySqlConnection, CommandType.Text, mySql);
                    while (myReader.Read())
                    {
                        productCategoryInfos.Add(new ProductCategoryInfo(myReader));
                    }
                    myReader.Close();
                }
                catch (Exception myException)
                {
                    // The full SQL text is logged with the message, and the exception is not
                    // rethrown.
                    Cache.WriteLog(0x01, "Sql:" + mySql, myException.Message);
                }
                // The connection goes back to the pool on both the success path and the
                // caught-error path.
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
            return productCategoryInfos;
        }
        /// <summary>
        /// 根据条件获取产品分类信息
        /// </summary>
        public static List<ProductCategoryInfo> GetProductCategoryInfos(string condition, int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // The count is formatted straight into TOP; with no ORDER BY in this overload, which
            // rows make up the first count is left to the server.
            myStringBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            SetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string mySql = myStringBuilder.ToString();
            List<ProductCategoryInfo> productCategoryInfos = new List<ProductCategoryInfo>();
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                try
                {
                    SqlDataReader myReader = SqlHelper.ExecuteReader(mySqlConnection, CommandType.Text, mySql);
                    while (myReader.Read())
                    {
                        productCategoryInfos.Add(new ProductCategoryInfo(myReader));
                    }
                    myReader.Close();
                }
                catch (Exception myException)
                {
                    Cache.WriteLog(0x01, "Sql:" + mySql, myException.Message);
                }
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
            return productCategoryInfos;
        }
        /// <summary>
        /// 根据条件获取产品分类信息
        /// </summary>
        public static ProductCategoryInfo GetProductCategoryInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            SetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string mySql = myStringBuilder.ToString();
            // Clearing the shared field first means an empty result, a missing connection or a
            // failed query all return null instead of an earlier category.
            productCategoryInfo = null;
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                try
                {
                    SqlDataReader myReader = SqlHelper.ExecuteReader(mySqlConnection, CommandType.Text, mySql);
                    // Only the first row is read; if the condition matches several categories, the
                    // rest are ignored and which one comes first is not fixed, since this query
                    // has no ORDER BY.
                    if (myReader.Read())
                    {
                        productCategoryInfo = new ProductCategoryInfo(myReader);
                    }
                    myReader.Close();
                }
                catch (Exception myException)
                {
                    Cache.WriteLog(0x01, "Sql:" + mySql, myException.Message);
                }
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
            return productCategoryInfo;
        }
        /// <summary>
        /// 判断产品分类信息是否存在
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // Selects a constant because only whether a row comes back matters; Read returning
            // true means at least one non-deleted row matches, and an empty condition means any
            // non-deleted row exists.
            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string mySql = myStringBuilder.ToString();
            bool flag = false;
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                try
                {
                    SqlDataReader myReader = SqlHelper.ExecuteReader(mySqlConnection, CommandType.Text, mySql);
                    if (myReader.Read())
                    {
                        flag = true;
                    }
                    myReader.Close();
                }
                catch (Exception myException)
                {
                    // A query error leaves flag false, so it reads the same as no match.
                    Cache.WriteLog(0x01, "Sql:" + mySql, myException.Message);
                }
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
            return flag;
        }
        /// <summary>
        /// 更新产品分类信息
        /// </summary>
        public static void Update(ProductCategoryInfo productCategoryInfo)
        {
            // Rewrites every editable column of one row, chosen by ProductCategoryID, from the
            // values in the passed object.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [dbo].[ProductCategory] SET{0}", Environment.NewLine);
            // Text fields pass through EscapeSql, while flag fields are formatted by their own
            // ToString and placed in quotes unchanged.
            myStringBuilder.AppendFormat("		[ParentCategoryID] = N'{0}',{1}", EscapeSql(productCategoryInfo.ParentCategoryID), Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName] = N'{0}',{1}", EscapeSql(productCategoryInfo.ProductCategoryName), Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName2] = N'{0}',{1}", EscapeSql(productCategoryInfo.ProductCategoryName2), Environment.NewLine);
            myStringBuilder.AppendFormat("		[Description] = N'{0}',{1}", EscapeSql(productCategoryInfo.Description), Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}", productCategoryInfo.FlagIsDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeDeleted] = N'{0}',{1}", productCategoryInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowPrice] = N'{0}',{1}", productCategoryInfo.FlagShowPrice, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagWideButton] = N'{0}',{1}", productCategoryInfo.FlagWideButton, Environment.NewLine);
            myStringBuilder.AppendFormat("		[CateNumber] = N'{0}',{1}", EscapeSql(productCategoryInfo.CateNumber), Environment.NewLine);
            myStringBuilder.AppendFormat("		[ImageFile] = N'{0}',{1}", EscapeSql(productCategoryInfo.ImageFile), Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowProductGroup] = N'{0}',{1}", productCategoryInfo.FlagShowProductGroup, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenByCustomerInMobile] = N'{0}',{1}", productCategoryInfo.FlagHiddenByCustomerInMobile, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenOptionInMobile] = N'{0}',{1}", productCategoryInfo.FlagHiddenOptionInMobile, Environment.NewLine);
            // Every update writes False here whatever the object holds, so the row's
            // FlagSyncToServer is cleared on each save; Delete clears the same column with 0.
            myStringBuilder.AppendFormat("		[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeAD] = N'{0}',{1}", productCategoryInfo.FlagBeAD, Environment.NewLine);
            myStringBuilder.AppendFormat("		[IsAyce] = '{0}'{1}", productCategoryInfo.IsAyce, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // Matching no row is not reported; the statement just affects zero rows.
            myStringBuilder.AppendFormat("		[ProductCategoryID] = '{0}'{1}", productCategoryInfo.ProductCategoryID, Environment.NewLine);
            string mySql = myStringBuilder.ToString();
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                // Unlike the read methods there is no catch, so a database error goes to the
                // caller.
                SqlHelper.ExecuteNonQuery(mySqlConnection, CommandType.Text, mySql);
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
        }
        /// <summary>
        /// 添加产品分类信息
        /// </summary>
        public static ProductCategoryInfo Insert(ProductCategoryInfo productCategoryInfo)
        {
            // The column list and the VALUES list below are matched by position, so any column
            // added, removed or moved here must change at the same position in both lists.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("INSERT INTO [dbo].[ProductCategory] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ParentCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ProductCategoryName2],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[IsAyce],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagBeAD],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowPrice],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagWideButton],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagShowProductGroup],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenByCustomerInMobile],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[FlagHiddenOptionInMobile],{0}", Environment.NewLine); myStringBuilder.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[CateNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		[ImageFile],{0}", Environment.NewLine);
            // FlagBeDeleted is the last column and has no comma, matching its value at the end of
            // the VALUES list.
            myStringBuilder.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.ParentCategoryID), Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.ProductCategoryName), Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.ProductCategoryName2), Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.Description), Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.IsAyce, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagBeAD, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagShowPrice, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagWideButton, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagShowProductGroup, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagHiddenByCustomerInMobile, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagHiddenOptionInMobile, Environment.NewLine); myStringBuilder.AppendFormat("		N'{0}',{1}", productCategoryInfo.FlagIsDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.CateNumber), Environment.NewLine);
            myStringBuilder.AppendFormat("		N'{0}',{1}", EscapeSql(productCategoryInfo.ImageFile), Environment.NewLine);
            // The final value has no trailing comma so the closing parenthesis on the next line
            // ends the list.
            myStringBuilder.AppendFormat("		'{0}' {1}", productCategoryInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns the identity this
            // insert created; the cast to int matters because the result is unboxed with (int)
            // below, and SCOPE_IDENTITY on its own returns a decimal.
            myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string mySql = myStringBuilder.ToString();
            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                // The new id is written back into the passed object, and that same instance is
                // returned; when no pooled connection is available the method returns null and
                // inserts nothing.
                int returnValue = (int)SqlHelper.ExecuteScalar(mySqlConnection, CommandType.Text, mySql);
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
                productCategoryInfo.ProductCategoryID = returnValue;
                return productCategoryInfo;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据条件删除产品分类信息
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // Marks rows deleted instead of removing them and clears FlagSyncToServer; with an
            // empty or null condition no WHERE is added, so every row in the table is marked.
            myStringBuilder.AppendFormat("UPDATE [ProductCategory] SET [FlagBeDeleted]=1,[FlagSyncToServer]=0 ");
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}; ", condition);

            // The rest of the batch spreads the deleted mark down the category tree: each pass
            // marks every row whose parent is already marked, and @@ROWCOUNT records how many rows
            // that pass touched.
            myStringBuilder.AppendFormat(" declare @c1 int; ");
            myStringBuilder.AppendFormat("declare @c2 int;  ");
            myStringBuilder.AppendFormat("set @c1=1; ");
            myStringBuilder.AppendFormat("set @c2=0; ");
            // The loop runs while the last pass touched at least one row and its count differs
            // from the pass before; @c1 starts at 1 and @c2 at 0 so the first pass always runs.
            myStringBuilder.AppendFormat("while(@c1<>@c2 and @c1>0) ");
            myStringBuilder.AppendFormat("begin ");
            myStringBuilder.AppendFormat("    set @c2=@c1; ");
            myStringBuilder.AppendFormat("    update dbo.ProductCategory set [FlagBeDeleted]=1,[FlagSyncToServer]=0  ");
            // The subquery looks at every marked row in the table, not only the rows matched by
            // the caller's condition, so rows already marked are updated again and counted in
            // @@ROWCOUNT.
            myStringBuilder.AppendFormat("    where ParentCategoryID in(select ProductCategoryID from dbo.ProductCategory where FlagBeDeleted=1); ");
            myStringBuilder.AppendFormat("    set @c1=@@ROWCOUNT; ");
            myStringBuilder.AppendFormat("end ");

            // The soft delete and the cascade are sent as one batch on a single connection.
            string mySql = myStringBuilder.ToString();

            SqlConnection mySqlConnection = ConnectionPool.ConnectionPool.Get();
            if (mySqlConnection != null)
            {
                // No catch here either, so a failure in the batch goes to the caller.
                SqlHelper.ExecuteNonQuery(mySqlConnection, CommandType.Text, mySql);
                ConnectionPool.ConnectionPool.Close(mySqlConnection);
            }
        }

        /// <summary>
        /// get product category by parent category
        /// </summary>
        /// <param name="parentCategoryId">Parent category Id</param>
        /// <returns>ProductCategory list</returns>
        public List<ProductCategoryInfo> GetCategoriesByParentCategory(int parentCategoryId)
        {
            /// create the condition
            string condition = string.Format("[ParentCategoryID] = '{0}'", parentCategoryId);
            /// get the product category infos
            return GetProductCategoryInfos(condition);
        }

        /// <summary>
        /// Gets all ProductCategory Info.
        /// </summary>
        /// <returns>retunrs ProductCategory Info list.</returns>
        public List<ProductCategoryInfo> GetAll(string cond)
        {
            /// get all product category
            return GetProductCategoryInfos(cond);
        }

        /// <summary>
        /// Gets all ProductCategory Info.
        /// </summary>
        /// <returns>retunrs ProductCategory Info list.</returns>
        public List<ProductCategoryInfo> GetAll()
        {
            /// no condition
            string condition = string.Empty;
            /// get all product category
            return GetProductCategoryInfos(condition);
        }

        /// <summary>
        /// get product category info by categoryID 
        /// </summary>
        /// <param name="productCategoryId"> product category Id </param>
        /// <returns>ProductCatgory Info</returns>
        public ProductCategoryInfo GetCategory(int productCategoryId)
        {
            /// create the condition
            string condition = string.Format("[ProductCategoryID] = '{0}'", productCategoryId);
            /// get the product category info
            return GetProductCategoryInfo(condition);
        }

        /// <summary>
        /// get product category info by categoryName 
        /// </summary>
        /// <param name="categoryName"> product category name </param>
        /// <returns>ProductCatgory Info</returns>
        public ProductCategoryInfo GetCategoryByName(string categoryName)
        {
            /// create the condition
            string condition = string.Format("[ProductCategoryName] = '{0}'", EscapeSql(categoryName));
            /// get the product category info
            return GetProductCategoryInfo(condition);
        }

        /// <summary>
        /// Delete the product category info
        /// </summary>
        /// <param name="pCategoryInfo"> ProductCategory Info</param>
        public void Delete(ProductCategoryInfo pCategoryInfo)
        {
            // The id is quoted like the other conditions here, and going through the static Delete
            // means the category's children are marked by the cascade as well.
            string condition = string.Format("[ProductCategoryID] = '{0}'", pCategoryInfo.ProductCategoryID);
            Delete(condition);
        }
    }
}
