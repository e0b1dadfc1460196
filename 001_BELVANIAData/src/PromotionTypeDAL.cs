/*
 * Reads and writes rows of the PromotionType table. SQL text is built in a StringBuilder, run
 * through SqlHelper on a pooled connection, and each row is mapped by the PromotionTypeInfo reader
 * constructor. The read methods log and swallow errors. Update, Insert and Delete let errors
 * propagate but use try/finally so the connection always returns to the pool. Text values from the
 * object, and the name used in a lookup, pass through EscapeSqlString before being embedded in
 * quotes. Apart from the list query without a count, the reads also exclude the row whose
 * PromotionTypeID is 0.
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
    /// 活动类型表
    /// 活动类型表
    /// </summary>
    [Serializable]
    public class PromotionTypeDAL
    {

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static List<PromotionTypeInfo> GetPromotionTypeInfos(string condition)
        {
            // The five columns arrive at ordinals 0 to 4 in this order for the PromotionTypeInfo
            // reader constructor.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagIsDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionType]{0}", Environment.NewLine);
            // Unlike the other reads in this class, this one does not exclude PromotionTypeID 0.
            // GetAllPromotionType calls it with null, so it also returns that row if the row
            // exists and is not marked deleted.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSqlData = strSql.ToString();
            // Created before the query so a missing connection or a logged error still yields an
            // empty list rather than null.
            List<PromotionTypeInfo> promotionTypeInfos = new List<PromotionTypeInfo>();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    while (reader.Read())
                    {
                        promotionTypeInfos.Add(new PromotionTypeInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    // The error is logged with the SQL text and swallowed; the caller sees
                    // whatever rows were added before the failure.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionTypeInfos;
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static List<PromotionTypeInfo> GetPromotionTypeInfos(string condition, int count)
        {
            StringBuilder strSql = new StringBuilder();
            // count goes straight into TOP with no ORDER BY, so for a count of 5 any five matching
            // rows may come back.
            strSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagIsDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionType]{0}", Environment.NewLine);
            // Here the row with PromotionTypeID 0 is excluded as well as deleted rows, so with a
            // caller condition the result is three predicates joined by AND.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0 AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0");
            string strSqlData = strSql.ToString();
            List<PromotionTypeInfo> promotionTypeInfos = new List<PromotionTypeInfo>();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    while (reader.Read())
                    {
                        promotionTypeInfos.Add(new PromotionTypeInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionTypeInfos;
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public static PromotionTypeInfo GetPromotionTypeInfo(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagIsDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionType]{0}", Environment.NewLine);
            // Because of the PromotionTypeID <> 0 filter, GetPromotionType(0) returns null.
            // Otherwise the first matching row wins, with no ORDER BY.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0 AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0");
            string strSqlData = strSql.ToString();
            PromotionTypeInfo promotionTypeInfo = null;
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(objConnection, CommandType.Text, strSqlData);
                    if (reader.Read())
                    {
                        promotionTypeInfo = new PromotionTypeInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "Sql:" + strSqlData, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(objConnection);
            }
            return promotionTypeInfo;
        }

        /// <summary>
        /// 记录是否存在
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            // Only row presence matters, so a constant is selected. The same ID 0 exclusion
            // applies, so a condition matching only that row reports false.
            strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[PromotionType]{0}", Environment.NewLine);
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0 AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionTypeID] <> 0");
            string strSqlData = strSql.ToString();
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
        public static void Update(PromotionTypeInfo promotionTypeInfo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[PromotionType] SET{0}", Environment.NewLine);
            // Name and description have their single quotes doubled before being placed between
            // N'...', so a value such as it's is stored unchanged. A null value formats as an
            // empty string, so the column is set to N'' rather than NULL.
            strSql.AppendFormat("\t\t[PromotionTypeName] = N'{0}',{1}", EscapeSqlString(promotionTypeInfo.PromotionTypeName), Environment.NewLine);
            strSql.AppendFormat("\t\t[Description] = N'{0}',{1}", EscapeSqlString(promotionTypeInfo.Description), Environment.NewLine);
            // Each update clears FlagSyncToServer; false formats as False, which SQL Server
            // converts to bit 0.
            strSql.AppendFormat("\t\t[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            // FlagIsDeleted and FlagBeDeleted are written from the object as given, so setting
            // FlagBeDeleted here also hides the row from every read.
            strSql.AppendFormat("\t\t[FlagIsDeleted] = N'{0}',{1}", promotionTypeInfo.FlagIsDeleted, Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", promotionTypeInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The row is identified by PromotionTypeID, which is not itself changed.
            strSql.AppendFormat("\t\t[PromotionTypeID] = '{0}'{1}", promotionTypeInfo.PromotionTypeID, Environment.NewLine);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                // The finally returns the connection to the pool even when the statement throws;
                // the exception still reaches the caller.
                try
                {
                    SqlHelper.ExecuteNonQuery(objConnection, CommandType.Text, strSqlData);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(objConnection);
                }
            }
        }

        /// <summary>
        /// 增加对象实体
        /// </summary>
        public static PromotionTypeInfo Insert(PromotionTypeInfo promotionTypeInfo)
        {
            StringBuilder strSql = new StringBuilder();
            // PromotionTypeID is omitted so the database generates it, and the new value is read
            // back below.
            strSql.AppendFormat("INSERT INTO [dbo].[PromotionType] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[PromotionTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagIsDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlString(promotionTypeInfo.PromotionTypeName), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlString(promotionTypeInfo.Description), Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", promotionTypeInfo.FlagIsDeleted, Environment.NewLine);
            strSql.AppendFormat("\t\t'{0}' {1}", promotionTypeInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("){0}", Environment.NewLine);
            // SCOPE_IDENTITY in the same batch yields the key produced by this INSERT; the cast to
            // int lets the result unbox with (int).
            strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                // id is assigned only inside the try. If ExecuteScalar throws, the finally closes
                // the connection and the exception leaves the method before id is used.
                int id;
                try
                {
                    id = (int)SqlHelper.ExecuteScalar(objConnection, CommandType.Text, strSqlData);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(objConnection);
                }
                // The caller's object receives the new key and is returned, so the same reference
                // is updated.
                promotionTypeInfo.PromotionTypeID = id;
                return promotionTypeInfo;
            }
            // null is returned only when no pooled connection was available.
            return null;
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [PromotionType]{0}", Environment.NewLine);
            // Soft delete: rows are marked FlagBeDeleted = '1' with FlagSyncToServer cleared, and
            // are never removed.
            strSql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            // A null or empty condition adds no WHERE clause, so every row of the table is marked
            // deleted.
            if (!String.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE {0}", condition);
            string strSqlData = strSql.ToString();
            SqlConnection objConnection = ConnectionPool.ConnectionPool.Get();
            if (objConnection != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(objConnection, CommandType.Text, strSqlData);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(objConnection);
                }
            }
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public PromotionTypeInfo GetPromotionType(int promotionTypeId)
        {
            // The int id is written as a quoted literal, for example [PromotionTypeID] = '3'. An
            // id of 0 always yields null because of the ID 0 filter in GetPromotionTypeInfo.
            string condition = String.Format("[PromotionTypeID] = '{0}'", promotionTypeId);

            return PromotionTypeDAL.GetPromotionTypeInfo(condition);
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public PromotionTypeInfo GetPromotionTypeByName(string promtionTypeName)
        {
            // The name has its single quotes doubled before being quoted, so a name containing an
            // apostrophe still forms a valid literal; only the first match is returned.
            string condition = String.Format("[PromotionTypeName] = '{0}'", EscapeSqlString(promtionTypeName));
            return PromotionTypeDAL.GetPromotionTypeInfo(condition);
        }

        /// <summary>
        /// 得到对象实体
        /// </summary>
        public List<PromotionTypeInfo> GetAllPromotionType()
        {
            // Passing null takes the unfiltered branch, which returns every non-deleted type
            // including ID 0.
            return PromotionTypeDAL.GetPromotionTypeInfos(null);
        }

        /// <summary>
        /// 删除对象实体
        /// </summary>
        public void Delete(PromotionTypeInfo promotionTypeInfo)
        {
            // Only PromotionTypeID is read from the object; the row is soft-deleted by the static
            // Delete.
            string condition = String.Format("[PromotionTypeID] = '{0}'", promotionTypeInfo.PromotionTypeID);
            PromotionTypeDAL.Delete(condition);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, for example
        /// it's becomes it''s; null passes through as null.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
