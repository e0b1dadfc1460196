/*
 * Reads and writes rows of the PromotionProductDetail table by building SQL text with
 * StringBuilder and running it through SqlHelper on a connection borrowed from ConnectionPool. The
 * static query methods take a caller-supplied WHERE fragment and always add a [FlagBeDeleted] =
 * '0' filter. They map each returned row through the PromotionProductDetailInfo reader
 * constructor, and they log and swallow any query error. Update, Insert and Delete write directly
 * and let errors reach the caller. The instance methods at the end only format an id into a
 * condition and forward to the static methods, so they need an instance although they keep no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// 活动商品明细表
    /// 活动商品明细表
    /// </summary>
    [Serializable]
    public class PromotionProductDetailDAL
    {

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static List<PromotionProductDetailInfo> GetPromotionProductDetailInfos(string condition)
        {
            // The list is created before any query runs, so every failure path (no connection, a
            // thrown error) still returns a list, possibly empty, never null.
            List<PromotionProductDetailInfo> promotionProductDetailInfos = new List<PromotionProductDetailInfo>();
            StringBuilder strSql = new StringBuilder();
            // The seven selected columns arrive at ordinals 0 to 6 in this order, which is the
            // order the PromotionProductDetailInfo reader constructor receives; moving a column
            // here shifts every later ordinal.
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionProductDetailID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[CreateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UpdateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[IndividualProductPrice],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionProductDetail]{0}", Environment.NewLine);
            // condition is appended verbatim as SQL, so it must be a complete predicate with its
            // own quoting. For example, "[PromotionID] = '5'" produces WHERE [FlagBeDeleted] = '0'
            // AND [PromotionID] = '5', and rows marked deleted are excluded either way.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSqlData = strSql.ToString();
            // When the pool returns null, nothing is queried and the empty list is returned.
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    while (reader.Read())
                    {
                        promotionProductDetailInfos.Add(new PromotionProductDetailInfo(reader));
                    }
                    // The reader is closed before the connection goes back to the pool, because an
                    // open reader keeps the connection busy.
                    reader.Close();
                }
                catch (Exception err)
                {
                    // Errors are written to the log with the SQL text and then dropped, so a
                    // failed query looks to the caller like one that matched fewer rows or none.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                // Because the catch swallows the error, this line runs after both success and
                // failure and returns the connection to the pool.
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionProductDetailInfos;
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static List<PromotionProductDetailInfo> GetPromotionProductDetailInfos(string condition, int count)
        {
            List<PromotionProductDetailInfo> promotionProductDetailInfos = new List<PromotionProductDetailInfo>();
            StringBuilder strSql = new StringBuilder();
            // count is written straight into TOP, giving SELECT TOP 10 for a count of 10. There is
            // no ORDER BY, so the database decides which rows come back.
            strSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionProductDetailID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[CreateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UpdateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[IndividualProductPrice],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionProductDetail]{0}", Environment.NewLine);
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    while (reader.Read())
                    {
                        promotionProductDetailInfos.Add(new PromotionProductDetailInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionProductDetailInfos;
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static PromotionProductDetailInfo GetPromotionProductDetailInfo(string condition)
        {
            PromotionProductDetailInfo promotionProductDetailInfo = null;
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionProductDetailID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[CreateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UpdateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[IndividualProductPrice],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionProductDetail]{0}", Environment.NewLine);
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSqlData = strSql.ToString();
            promotionProductDetailInfo = null;
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    // Only the first row is read. With no ORDER BY, when several rows match, the
                    // one returned is whichever the database yields first. A null result means no
                    // match, no connection, or a logged error.
                    if (reader.Read())
                    {
                        promotionProductDetailInfo = new PromotionProductDetailInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionProductDetailInfo;
        }

        /// <summary>
        /// 记录是否存在
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            // Selecting a constant is enough because only the presence of a row matters; the first
            // Read decides the result.
            strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionProductDetail]{0}", Environment.NewLine);
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSqlData = strSql.ToString();
            // exist stays false for no match, no connection and a logged error alike.
            bool exist = false;
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    if (reader.Read())
                    {
                        exist = true;
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return exist;
        }

        /// <summary>
        /// 修改对象实体
        /// </summary>
        public static void Update(PromotionProductDetailInfo promotionProductDetailInfo)
        {
            // Every column except the key is rewritten from the object, so fields the caller left
            // unset overwrite stored values. The row is chosen by PromotionProductDetailID in the
            // WHERE clause.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[PromotionProductDetail] SET{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID] = N'{0}',{1}", promotionProductDetailInfo.PromotionID, Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID] = N'{0}',{1}", promotionProductDetailInfo.ProductID, Environment.NewLine);
            // Dates are written as yyyy-MM-dd HH:mm:ss text, so fractional seconds are dropped on
            // the way to the database.
            strSql.AppendFormat("\t\t[CreateDate] = N'{0}',{1}", promotionProductDetailInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            strSql.AppendFormat("\t\t[UpdateDate] = N'{0}',{1}", promotionProductDetailInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            strSql.AppendFormat("\t\t[IndividualProductPrice] = N'{0}',{1}", promotionProductDetailInfo.IndividualProductPrice, Environment.NewLine);
            // Every update clears FlagSyncToServer: false formats as the text False, which SQL
            // Server converts to bit 0.
            strSql.AppendFormat("\t\t[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", promotionProductDetailInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionProductDetailID] = '{0}'{1}", promotionProductDetailInfo.PromotionProductDetailID, Environment.NewLine);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                // No try/catch surrounds this call, so a SQL error reaches the caller instead of
                // being logged.
                SqlHelper.ExecuteNonQuery(objConnection, CommandType.Text, strSqlData);
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
        }

        /// <summary>
        /// 增加对象实体
        /// </summary>
        public static PromotionProductDetailInfo Insert(PromotionProductDetailInfo promotionProductDetailInfo)
        {
            StringBuilder strSql = new StringBuilder();
            // PromotionProductDetailID is left out of the column list so the database assigns it.
            strSql.AppendFormat("INSERT INTO [dbo].[PromotionProductDetail] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[CreateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[UpdateDate],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[IndividualProductPrice],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionProductDetailInfo.PromotionID, Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionProductDetailInfo.ProductID, Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionProductDetailInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionProductDetailInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionProductDetailInfo.IndividualProductPrice, Environment.NewLine);
            strSql.AppendFormat("\t\t'{0}' {1}", promotionProductDetailInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("){0}", Environment.NewLine);
            // Running SCOPE_IDENTITY in the same batch returns the identity produced by this
            // INSERT. Casting to int makes the scalar a boxed int, so the (int) cast below unboxes
            // without error.
            strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                int id = (int)SqlHelper.ExecuteScalar(objConnection, CommandType.Text, strSqlData);
                ConnectionPool.ConnectionPool.Close(objConnection);
                // The object passed in is updated with the new key and returned, so the caller's
                // own reference now carries it too.
                promotionProductDetailInfo.PromotionProductDetailID = id;
                return promotionProductDetailInfo;
            }
            // null is returned only when no pooled connection was available.
            return null;
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        public static void Delete(string condition)
        {
            // Deletion is soft: matching rows get FlagBeDeleted = '1' and FlagSyncToServer
            // cleared, and every read method here then filters them out.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [PromotionProductDetail]{0}", Environment.NewLine);
            strSql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            // With a null or empty condition no WHERE clause is added, so every row in the table
            // is marked deleted.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE {0}", condition);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                SqlHelper.ExecuteNonQuery(objConnection, CommandType.Text, strSqlData);
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public PromotionProductDetailInfo GetPromotionProductDetailByProductID(int productId)
        {
            // The int is placed inside quotes, giving for example [ProductID] = '42'. The
            // condition then goes through the same deleted-row filter as all reads.
            string condition = String.Format("[ProductID] = '{0}'", productId);
            // Returns only the first non-deleted match, or null.
            return PromotionProductDetailDAL.GetPromotionProductDetailInfo(condition);
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public List<PromotionProductDetailInfo> GetPromotionProductDetailsByPromotionID(int promotionID)
        {
            // Returns all non-deleted detail rows of the promotion, in no guaranteed order.
            string condition = String.Format("[PromotionID] = '{0}'", promotionID);
            return PromotionProductDetailDAL.GetPromotionProductDetailInfos(condition);
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        public void Delete(PromotionProductDetailInfo promotionProductDetailInfo)
        {
            // Only PromotionProductDetailID is used from the object; the row is soft-deleted
            // through the static Delete.
            string condition = String.Format("[PromotionProductDetailID] = '{0}'", promotionProductDetailInfo.PromotionProductDetailID);
            PromotionProductDetailDAL.Delete(condition);
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        public void DeleteByProduct(int productId)
        {
            // Marks every detail row for this product as deleted, not just the first.
            string condition = String.Format("[ProductID] = '{0}'", productId);
            PromotionProductDetailDAL.Delete(condition);
        }
    }
}
