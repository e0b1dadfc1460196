/*
 * Reads and writes rows of the dbo.ProductButton table by building SQL text in a StringBuilder and
 * running it on a connection taken from ConnectionPool.ConnectionPool.Get() and handed back with
 * Close. The static query methods take a raw WHERE fragment. The list and existence queries always
 * add [FlagBeDeleted] = '0', but the single-row lookup does not, so it also sees soft-deleted
 * rows. Delete never removes rows; it sets FlagBeDeleted to '1'. The instance helpers at the end
 * build the condition strings from IDs, and InsertUpdate uses the single-row lookup to choose
 * between Update and Insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace BELVANIA.Data
{
    /// <summary>
    /// 产品按钮Data Access Layer
    /// </summary>
    [Serializable]
    public class ProductButtonDAL
    {
        /// <summary>
        /// 成员，实体
        /// </summary>
        static ProductButtonInfo productButtonInfo = null;


        /// <summary>
        /// Gets the product button infos.
        /// </summary>
        /// <returns></returns>

        public static List<ProductButtonInfo> GetProductButtonInfos(string condition)
        {
            // The same six columns appear in every SELECT and in Insert, so a column change must
            // be made in all of them.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductButtonID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductButton]{0}", Environment.NewLine);
            // The condition is ANDed after the deleted-row filter, so it must be a bare boolean
            // expression without its own WHERE; null and empty both mean no extra filter.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // The leading space keeps ORDER BY from running into the end of the condition, which
            // carries no trailing newline.
            myStringBuilder.AppendFormat(" Order by ProductCategoryID,ProductButtonID ");
            string strSql = myStringBuilder.ToString();
            List<ProductButtonInfo> productButtonInfos = new List<ProductButtonInfo>();
            // When the pool hands back null, no query runs and the caller gets an empty list
            // rather than an exception.
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    // Each row becomes one ProductButtonInfo, in category-then-button order.
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    while (Rdr.Read())
                    {
                        productButtonInfos.Add(new ProductButtonInfo(Rdr));
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    // The failed SQL text is logged and the method carries on; rows added before
                    // the failure stay in the returned list.
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                // Reached after success and after a logged failure alike, so the connection goes
                // back to the pool on both paths.
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productButtonInfos;
        }

        /// <summary>
        /// Gets the product button infos.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <param name="count">The count.</param>
        /// <returns></returns>

        public static List<ProductButtonInfo> GetProductButtonInfos(string condition, int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // count goes straight into TOP; with count 5 at most the first five rows in
            // category-then-button order come back, because TOP is applied after the ORDER BY
            // sort.
            myStringBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductButtonID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductButton]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            myStringBuilder.AppendFormat(" Order by ProductCategoryID,ProductButtonID ");
            string strSql = myStringBuilder.ToString();
            List<ProductButtonInfo> productButtonInfos = new List<ProductButtonInfo>();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    while (Rdr.Read())
                    {
                        productButtonInfos.Add(new ProductButtonInfo(Rdr));
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productButtonInfos;
        }

        /// <summary>
        /// Gets the product button info.
        /// </summary>
        /// <returns></returns>
        public static ProductButtonInfo GetProductButtonInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductButtonID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductButton]{0}", Environment.NewLine);
            // Unlike the list and existence queries, no [FlagBeDeleted] filter is added, so
            // soft-deleted rows are found too; with no condition the whole table is read and only
            // the first row is kept.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);
            myStringBuilder.AppendFormat(" Order by ProductCategoryID,ProductButtonID ");
            string strSql = myStringBuilder.ToString();
            // Cleared first so that a missing row, a null connection or a failed query returns
            // null instead of the previous call's result.
            productButtonInfo = null;
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    // Only the first row in category-then-button order becomes the result; later
                    // rows are not read.
                    if (Rdr.Read())
                    {
                        productButtonInfo = new ProductButtonInfo(Rdr);
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productButtonInfo;
        }

        /// <summary>
        /// Determines whether the specified condition is exist.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>
        /// 	<c>true</c> if the specified condition is exist; otherwise, <c>false</c>.
        /// </returns>

        public static bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // A constant is selected because only whether any row comes back matters; an empty
            // condition asks whether any non-deleted row exists at all.
            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductButton]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSql = myStringBuilder.ToString();
            // Stays false when no connection is available or the query fails, so those cases
            // return the same value as no match.
            bool result = false;
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    if (Rdr.Read())
                    {
                        result = true;
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return result;
        }

        #region Method


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(ProductButtonInfo productButtonInfo)
        {

            // Rows are matched on the pair ProductButtonID and ProductCategoryID, which therefore
            // cannot be changed here. Every other column is overwritten from the argument,
            // including FlagBeDeleted, so passing an object not flagged as deleted revives a
            // soft-deleted row.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [dbo].[ProductButton] SET{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ColorID] = N'{0}',{1}", productButtonInfo.ColorID, Environment.NewLine);
            // Single quotes are doubled so an apostrophe in the text stays inside the N'...'
            // literal; a null description is stored as an empty string.
            myStringBuilder.AppendFormat("\t\t[Description] = N'{0}',{1}", (productButtonInfo.Description ?? string.Empty).Replace("'", "''"), Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID] = N'{0}',{1}", productButtonInfo.ProductID, Environment.NewLine);
            // false is formatted as the text False, so every update clears FlagSyncToServer.
            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productButtonInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The AND sits before the newline, so the next line continues the same WHERE clause.
            myStringBuilder.AppendFormat("\t\t[ProductButtonID] = '{0}' AND {1}", productButtonInfo.ProductButtonID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductCategoryID] = '{0}'{1}", productButtonInfo.ProductCategoryID, Environment.NewLine);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                // There is no try block here: a SQL error reaches the caller, and when the pool
                // returns null the update is skipped without notice.
                SqlHelper.ExecuteNonQuery(myConnection, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(myConnection);
            }

        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ProductButtonInfo Insert(ProductButtonInfo productButtonInfo)
        {

            // ProductButtonID comes from the caller rather than being generated, and
            // FlagSyncToServer is not in the column list, so the table supplies its value.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("INSERT INTO [dbo].[ProductButton] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductButtonID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductCategoryID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productButtonInfo.ProductButtonID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productButtonInfo.ColorID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", (productButtonInfo.Description ?? string.Empty).Replace("'", "''"), Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productButtonInfo.ProductCategoryID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productButtonInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}' {1}", productButtonInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                SqlHelper.ExecuteNonQuery(myConnection, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(myConnection);
                // On success the same object is returned unchanged; null means no connection was
                // available.
                return productButtonInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Deletes the specified condition.
        /// </summary>
        /// <param name="condition">The condition.</param>

        public static void Delete(string condition)
        {

            // Soft delete: matching rows get FlagBeDeleted '1' and FlagSyncToServer cleared, and
            // then drop out of every filtered read above. An empty condition adds no WHERE and
            // marks every row in the table.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [ProductButton]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                SqlHelper.ExecuteNonQuery(myConnection, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
        }

        #endregion


        public List<ProductButtonInfo> GetAllProductButtons()
        {
            // A null condition selects all non-deleted buttons.
            string condition = null;
            return GetProductButtonInfos(condition);
        }

        public List<ProductButtonInfo> GetProductButtonsByCategory(int productCategoryId)
        {
            // For category 7 the condition is " [ProductCategoryID] = '7'", which gives WHERE
            // [FlagBeDeleted] = '0' AND  [ProductCategoryID] = '7'.
            string condition = String.Format(" [ProductCategoryID] = '{0}'", productCategoryId);
            return GetProductButtonInfos(condition);
        }

        public ProductButtonInfo GetProductButton(int productButtonId, int productCategoryId)
        {
            // For button 3 in category 7 this reads the row with both keys, even when it is
            // soft-deleted, because GetProductButtonInfo adds no deleted filter.
            string condition = String.Format("[ProductButtonID] = '{0}' AND [ProductCategoryID] = '{1}'", productButtonId, productCategoryId);
            return GetProductButtonInfo(condition);
        }

        public void InsertUpdate(ProductButtonInfo pbi)
        {
            // The lookup also finds soft-deleted rows, so an existing deleted row is updated, and
            // revived if pbi is not flagged deleted, rather than inserted a second time. A failed
            // lookup returns null and leads to Insert.
            ProductButtonInfo existingPBI = this.GetProductButton(pbi.ProductButtonID, pbi.ProductCategoryID);
            if (existingPBI != null)
                Update(pbi);
            else
                Insert(pbi);
        }
    }
}
