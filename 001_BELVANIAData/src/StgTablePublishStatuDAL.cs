/*
 * Reads and writes StgTablePublishStatus rows, each a table name with a default and a current push
 * flag. It builds SQL text, runs it through SqlHelper, and takes a connection from ConnectionPool
 * that it returns after each call. Every member is static and each read builds its own result, so
 * unlike ConfigurationDAL's reused fields, calls do not touch each other's results. Condition
 * parameters are raw SQL fragments placed after WHERE with no deleted-row filter, so an empty
 * condition selects, or for Delete removes, every row. The SELECT column order matches the
 * ordinals StgTablePublishStatuInfo reads.
 */
using BELVANIA.ConnectionPool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA.Data
{
    public static class StgTablePublishStatuDAL
    {
        #region public methord

        /// <summary>
        /// get stg table publish status list by condition
        /// </summary>
        public static List<StgTablePublishStatuInfo> GetStgTablePublishStatuInfos(string condition)
        {
            // A fresh list per call, so it is empty when the pool gives no connection or the query
            // fails before the first row.
            List<StgTablePublishStatuInfo> stgTablePublishStatuInfos = new List<StgTablePublishStatuInfo>();
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[TableName],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultPushStatus],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagPushStatus]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[StgTablePublishStatus]{0}", System.Environment.NewLine);
            // The condition is appended verbatim: "[TableName] = 'T1'" gives WHERE [TableName] =
            // 'T1', and null or empty leaves the query unfiltered.
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();


            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        stgTablePublishStatuInfos.Add(new StgTablePublishStatuInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Failures are logged with the SQL and swallowed; rows read before the failure
                    // are still returned.
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return stgTablePublishStatuInfos;
        }

        /// <summary>
        /// get stg table publish status list by condition
        /// </summary>
        public static List<StgTablePublishStatuInfo> GetStgTablePublishStatuInfos(string condition, int count)
        {
            List<StgTablePublishStatuInfo> stgTablePublishStatuInfos = new List<StgTablePublishStatuInfo>();
            StringBuilder sbSql = new StringBuilder();
            // count goes straight into TOP: 10 caps the list at ten rows and 0 yields none. A
            // negative value fails on the server and comes back as a logged error with an empty
            // list.
            sbSql.AppendFormat("SELECT TOP {0}{1}", count, System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[TableName],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultPushStatus],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagPushStatus]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[StgTablePublishStatus]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();


            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        stgTablePublishStatuInfos.Add(new StgTablePublishStatuInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return stgTablePublishStatuInfos;
        }

        /// <summary>
        /// get stg table publish status by condition
        /// </summary>
        public static StgTablePublishStatuInfo GetStgTablePublishStatuInfo(string condition)
        {
            StgTablePublishStatuInfo stgTablePublishStatuInfo = null;
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[TableName],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultPushStatus],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagPushStatus]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[StgTablePublishStatus]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();

            stgTablePublishStatuInfo = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    // Only the first row is kept, and with no ORDER BY the server decides which
                    // one that is. Null means no match, no connection or an error.
                    if (reader.Read())
                    {
                        stgTablePublishStatuInfo = new StgTablePublishStatuInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return stgTablePublishStatuInfo;
        }

        /// <summary>
        /// is exist the stg table publish status
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            // True as soon as one row matches; an empty condition asks whether the table has any
            // rows at all. Errors and a missing connection give false.
            sbSql.AppendFormat("SELECT 'X'{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[StgTablePublishStatus]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();

            bool isExist = false;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return isExist;
        }

        /// <summary>
        /// update the stg table publish status
        /// </summary>
        public static void Update(StgTablePublishStatuInfo stgTablePublishStatuInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE [dbo].[StgTablePublishStatus] SET{0}", System.Environment.NewLine);
            // The booleans are formatted as True or False inside quotes, which SQL Server converts
            // to bit values; only TableName goes through SqlEscape.
            sbSql.AppendFormat("\t\t[FlagDefaultPushStatus] = N'{0}',{1}", stgTablePublishStatuInfo.FlagDefaultPushStatus, System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagPushStatus] = '{0}'{1}", stgTablePublishStatuInfo.FlagPushStatus, System.Environment.NewLine);
            sbSql.AppendFormat("WHERE{0}", System.Environment.NewLine);
            // Rows are matched by TableName; an absent name updates nothing and no row is added.
            sbSql.AppendFormat("\t\t[TableName] = '{0}'{1}", SqlEscape(stgTablePublishStatuInfo.TableName), System.Environment.NewLine);

            string sql = sbSql.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                // Errors here are not caught and reach the caller.
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        /// <summary>
        /// insert the stg table publish status
        /// </summary>
        public static StgTablePublishStatuInfo Insert(StgTablePublishStatuInfo stgTablePublishStatuInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            // The column list and the value list must stay in the same order.
            sbSql.AppendFormat("INSERT INTO [dbo].[StgTablePublishStatus] ({0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[TableName],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultPushStatus],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagPushStatus]{0}", System.Environment.NewLine);
            sbSql.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(stgTablePublishStatuInfo.TableName), System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", stgTablePublishStatuInfo.FlagDefaultPushStatus, System.Environment.NewLine);
            sbSql.AppendFormat("\t\t'{0}' {1}", stgTablePublishStatuInfo.FlagPushStatus, System.Environment.NewLine);
            sbSql.AppendFormat("){0}", System.Environment.NewLine);

            string sql = sbSql.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    // ExecuteScalar runs the INSERT and its result is discarded. The finally block
                    // returns the connection to the pool even when the insert throws, and the
                    // exception then reaches the caller.
                    SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, sql);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(sqlConn);
                }
                // The object passed in is returned on success; null means no connection was
                // available and nothing ran.
                return stgTablePublishStatuInfo;
            }
            return null;
        }

        public static void Delete(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            // Deletes rows outright; with no condition there is no WHERE, and the whole table is
            // emptied.
            sbSql.AppendFormat("DELETE FROM [StgTablePublishStatus]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }

        #endregion

        #region private member

        /// <summary>
        /// Doubles single quotes for use inside '...' literals, so a'b becomes a''b. Null stays
        /// null, which AppendFormat writes as empty text.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        #endregion

    }
}
