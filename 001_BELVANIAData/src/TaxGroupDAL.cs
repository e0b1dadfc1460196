/*
 * Reads and writes rows of the [dbo].[TaxGroup] table (id, name, description, deletion flag) by
 * building SQL text and running it on a pooled connection that is handed back with
 * ConnectionPool.Close. The static members build and run the queries. Each read keeps only rows
 * with FlagBeDeleted = '0' and a nonzero TaxGroupID, plus an optional raw SQL condition. The
 * instance members turn an id or a name into such a condition and call them. Deletion only sets
 * FlagBeDeleted to '1', and read failures are logged through Cache.WriteLog and give an empty
 * result, while write failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using BELVANIA;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    //TaxGroupData管理类
    [Serializable]
    public class TaxGroupDAL
    {
        /// <summary>
        /// Shared by both GetTaxGroupInfos overloads, which clear, refill and return this one list,
        /// so a list from an earlier call changes on the next one.
        /// </summary>
        private static List<TaxGroupInfo> taxGroupInfos = new List<TaxGroupInfo>();

        //转义SQL字符串中的单引号
        private static String EscapeSql(object value)
        {
            // Doubles single quotes so text can sit in a quoted literal, e.g. Food 'A' becomes
            // Food ''A''; null becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 构造成员

        //获取一组TaxGroupInfo对象
        public static List<TaxGroupInfo> GetTaxGroupInfos(string condition)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"SELECT {0}", Environment.NewLine);
            // This column list is repeated in the other two SELECT methods, so the three need to
            // stay in step when a column is added.
            s.AppendFormat(@"		[TaxGroupID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[Description],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted]{0}", Environment.NewLine);
            s.AppendFormat(@"FROM [dbo].[TaxGroup]{0}", Environment.NewLine);
            // The condition is appended after AND as raw SQL without parentheses, so a condition
            // containing OR must be wrapped by the caller; null or empty leaves only the deleted
            // and zero-id filter.
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 ");
            string strSql = s.ToString();
            // Cleared before connecting, so no connection means an empty list is returned.
            taxGroupInfos.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    while (sdr.Read())
                    {
                        taxGroupInfos.Add(new TaxGroupInfo(sdr));
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    // The error is logged with the SQL text and swallowed; rows read before it
                    // stay in the list.
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxGroupInfos;
        }

        //获取一组TaxGroupInfo对象
        public static List<TaxGroupInfo> GetTaxGroupInfos(string condition, Int32 count)
        {
            StringBuilder s = new StringBuilder();
            // count goes straight into TOP, e.g. 10 gives SELECT TOP 10; without ORDER BY, which
            // rows are picked is not fixed.
            s.AppendFormat(@"SELECT TOP {0}{1}", count, Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[Description],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted]{0}", Environment.NewLine);
            s.AppendFormat(@"FROM [dbo].[TaxGroup]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 ");
            string strSql = s.ToString();
            taxGroupInfos.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    while (sdr.Read())
                    {
                        taxGroupInfos.Add(new TaxGroupInfo(sdr));
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxGroupInfos;
        }

        /// <summary>
        /// Holds the last GetTaxGroupInfo result; the taxGroupInfo parameters of Update and Insert
        /// hide it in those methods.
        /// </summary>
        private static TaxGroupInfo taxGroupInfo = null;//缓存信息
        //获取一个TaxGroupInfo对象
        public static TaxGroupInfo GetTaxGroupInfo(string condition)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"SELECT {0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[Description],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted]{0}", Environment.NewLine);
            s.AppendFormat(@"FROM [dbo].[TaxGroup]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 ");
            string strSql = s.ToString();
            // Reset first so no row, no connection or a failed query all return null.
            taxGroupInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    // Only the first matching row is used, and its choice is not fixed when
                    // several match.
                    if (sdr.Read())
                    {
                        taxGroupInfo = new TaxGroupInfo(sdr);
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxGroupInfo;
        }


        //判断一个TaxGroupInfo对象是否存在
        public static Boolean IsExist(string condition)
        {
            StringBuilder s = new StringBuilder();
            // The constant column only signals that a matching undeleted row exists; false also
            // covers no connection and a failed query.
            s.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            s.AppendFormat(@"FROM [dbo].[TaxGroup]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxGroupID] <> 0 ");
            string strSql = s.ToString();
            Boolean flag = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    if (sdr.Read())
                    {
                        flag = true;
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return flag;
        }
        #endregion
        #region 更新动作

        //更新一个TaxGroupInfo对象
        public static void Update(TaxGroupInfo taxGroupInfo)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"UPDATE [dbo].[TaxGroup] SET{0}", Environment.NewLine);
            // Only the name and description change; FlagBeDeleted is not touched, so a deleted
            // group stays deleted, and the row is found by TaxGroupID without the deleted filter.
            s.AppendFormat(@"		[TaxGroupName] = N'{0}',{1}", EscapeSql(taxGroupInfo.Name), Environment.NewLine);
            s.AppendFormat(@"		[Description] = '{0}'{1}", EscapeSql(taxGroupInfo.Description), Environment.NewLine);
            s.AppendFormat(@"WHERE{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupID] = '{0}'{1}", taxGroupInfo.Id, Environment.NewLine);
            string strSql = s.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // Not wrapped in try, so a SQL error goes to the caller; with no connection the
                // update is skipped without any error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        //插入一个TaxGroupInfo对象	
        public static TaxGroupInfo Insert(TaxGroupInfo taxGroupInfo)
        {
            StringBuilder s = new StringBuilder();
            // TaxGroupID and FlagBeDeleted are not in the column list, so the table supplies them;
            // the new id is read back below.
            s.AppendFormat(@"INSERT INTO [dbo].[TaxGroup] ({0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxGroupName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[Description]{0}", Environment.NewLine);
            s.AppendFormat(@") VALUES ({0}", Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", EscapeSql(taxGroupInfo.Name), Environment.NewLine);
            s.AppendFormat(@"		'{0}'{1}", EscapeSql(taxGroupInfo.Description), Environment.NewLine);
            s.AppendFormat(@"){0}", Environment.NewLine);
            // SCOPE_IDENTITY gives the identity made by this INSERT, cast to int so the (Int32)
            // unboxing below matches, e.g. 12 becomes the object's Id.
            s.AppendFormat(@"SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);//获取刚插入的主关键字

            string strSql = s.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                Int32 keyid = (Int32)SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(conn);
                taxGroupInfo.Id = keyid;
                // Returns the same object with its new Id, or null if no connection was available
                // and nothing was inserted.
                return taxGroupInfo;
            }
            else
                return null;
        }


        //删除一个或一组TaxGroupInfo对象
        public static void Delete(string condition)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"UPDATE [TaxGroup]{0}", Environment.NewLine);
            s.AppendFormat(@"   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            // With no condition there is no WHERE, so every TaxGroup row is marked deleted.
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE {0}", condition);
            string strSql = s.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion
        #region 新扩动作

        //取一个TaxGroupInfo对象
        public TaxGroupInfo GetTaxGroup(int taxGroupId)
        {
            // The id is quoted as text, e.g. 3 gives [TaxGroupID] = '3'; unlike TaxDAL there is no
            // cache here, so each call queries the database.
            string condition = String.Format(@"[TaxGroupID] = '{0}'", taxGroupId);
            TaxGroupInfo taxGroupInfo = GetTaxGroupInfo(condition);
            return taxGroupInfo;

        }

        //获取一个TaxGroupInfo对象
        public TaxGroupInfo GetTaxGroupByName(string taxGroupName)
        {
            // An exact comparison without upper, so case sensitivity follows the column's
            // collation.
            string condition = String.Format(@"[TaxGroupName] = '{0}'", EscapeSql(taxGroupName));
            TaxGroupInfo taxGroupInfo = GetTaxGroupInfo(condition);
            return taxGroupInfo;
        }

        //获取一组TaxGroupInfo对象
        public List<TaxGroupInfo> GetAllTaxGroup()
        {
            // A null condition returns all undeleted groups with a nonzero id.
            return GetTaxGroupInfos(null);
        }

        //加入或更新一个TaxGroupInfo对象
        public void InsertUpdate(TaxGroupInfo taxGroupInfo)
        {
            // Because GetTaxGroup skips deleted rows and id 0, a soft-deleted group or one with Id
            // 0 is inserted as a new row with a new Id instead of updated.
            TaxGroupInfo taxGroup = GetTaxGroup(taxGroupInfo.Id);
            if (taxGroup == null)
                Insert(taxGroupInfo);
            else
                Update(taxGroupInfo);
        }

        //删除一个TaxGroupInfo对象
        public void Delete(TaxGroupInfo taxGroupInfo)
        {
            // Marks only this group's row deleted through the static Delete(string) overload.
            String condition = String.Format(@"[TaxGroupID] = '{0}'", taxGroupInfo.Id);
            Delete(condition);
        }
        #endregion
    }
}
