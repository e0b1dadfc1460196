/*
 * Reads and writes rows of dbo.SettlementType for the SettlementTypeInfo entity. Every method
 * takes a connection from ConnectionPool.ConnectionPool.Get, runs one statement through SqlHelper,
 * and returns the connection with ConnectionPool.ConnectionPool.Close. When Get returns null, the
 * method does nothing and returns an empty list, null or false. The read methods wrap a
 * caller-supplied condition string, always restrict results to rows whose FlagBeDeleted is '0',
 * log failures through Cache.WriteLog and return whatever was read. Delete never removes rows; it
 * sets FlagBeDeleted to '1', which hides them from every read here.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Collections.Generic;

namespace BELVANIA.Data
{
    /// <summary>
    /// 结算类型
    /// </summary>
    [Serializable]
    public class SettlementTypeDAL
    {
        /// <summary>
        /// Hold the result of the most recent single or list read on this instance. Each read
        /// replaces them with a new object, so a list returned earlier is not changed by later
        /// calls.
        /// </summary>
        SettlementTypeInfo settlementTypeInfo = null;
        List<SettlementTypeInfo> settlementTypeInfos = new List<SettlementTypeInfo>();
        #region Get Infos Method

        /// <summary>
        /// 通过 check 获取所列的SettlementTypeInfo 
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns>获取List<SettlementTypeInfo></returns>
        public List<SettlementTypeInfo> GetSettlementTypeInfos(string condition)
        {
            #region  组合SQL语句
            // This column list is the row shape passed to the SettlementTypeInfo reader
            // constructor, so the list and that constructor must change together.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagPrintOnPaymentSummary],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagRoundChangAmount],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[AccountID],{0}", Environment.NewLine);                          
	        strSql.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Enabled],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[FlagOpenCashDraw],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[FlagCalcIncome],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[FlagCalcPoints],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[FlagSaleInfo],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[Img],{0}", Environment.NewLine);
	        strSql.AppendFormat("\t\t[SortOrder]{0}", Environment.NewLine);
	        strSql.AppendFormat("FROM [dbo].[SettlementType]{0}", Environment.NewLine);
            // The condition is appended verbatim after AND, so it must be a valid SQL predicate.
            // For example, "[Enabled] = 1" yields WHERE [FlagBeDeleted] = '0' AND [Enabled] = 1
            // Order By SortOrder. A null or empty condition gives only the deletion filter.
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
                }
            // The leading space keeps ORDER BY from running into the end of the WHERE clause,
            // since neither branch appends a newline.
            strSql.AppendFormat(" Order By SortOrder");
            #endregion
            string sql = strSql.ToString();
            // A fresh list is created before querying, so a missing connection or a failure yields
            // an empty or partly filled list rather than the previous result.
            settlementTypeInfos = new List<SettlementTypeInfo>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // The reader is closed before the connection goes back to the pool, since the
                    // reader reads through that connection.
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    // Each Read advances to the next row, and the entity is built from the current
                    // row before moving on.
                    while (reader.Read())
                    {
                        settlementTypeInfos.Add(new SettlementTypeInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Errors are logged with the SQL text and the message but not rethrown, so
                    // callers cannot tell a failed read from an empty result. Rows read before the
                    // failure remain in the list.
                    Cache.WriteLog(Cache.LogSwitch.Sql, "Sql:" + sql, ex.Message);
                }
                // The connection is returned to the pool whether or not the query threw, because
                // the catch above absorbs the exception.
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return settlementTypeInfos;
        }

        /// <summary>
        /// 通过 check 获取所列的SettlementTypeInfo 
        /// </summary>
        /// <param name="count"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<SettlementTypeInfo> GetSettlementTypeInfos(string condition,
            int count)
        {
            #region  组合SQL语句
            StringBuilder strSql = new StringBuilder();
            // count is formatted straight into TOP; for example, count 5 gives SELECT TOP 5. No
            // ORDER BY is appended in this overload, so which rows are kept follows the order the
            // server chooses.
            strSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagPrintOnPaymentSummary],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagRoundChangAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[AccountID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Enabled],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagOpenCashDraw],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcIncome],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcPoints],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSaleInfo],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Img],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SortOrder]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SettlementType]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            #endregion
            string sql = strSql.ToString();
            settlementTypeInfos = new List<SettlementTypeInfo>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // Same read loop and error handling as the one-argument overload, and this
                    // call also replaces the shared list first.
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        settlementTypeInfos.Add(new SettlementTypeInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(Cache.LogSwitch.Sql, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return settlementTypeInfos;
        }

        /// <summary>
        /// 通过 check 获取所列的SettlementTypeInfo 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public SettlementTypeInfo GetSettlementTypeInfo(string condition)
        {
            #region  组合SQL语句
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagPrintOnPaymentSummary],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagRoundChangAmount],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[AccountID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Enabled],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagOpenCashDraw],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcIncome],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcPoints],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSaleInfo],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Img],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SortOrder]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SettlementType]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            #endregion
            string sql = strSql.ToString();
            // Reset first so that a missing connection, an empty result or an error returns null
            // rather than the previous lookup.
            settlementTypeInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    // Only the first matching row is used and further rows are ignored. Without
                    // ORDER BY, which row comes first is up to the server.
                    if (reader.Read())
                    {
                        settlementTypeInfo = new SettlementTypeInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(Cache.LogSwitch.Sql, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return settlementTypeInfo;
        }
        #endregion

        #region Get Is Exist Method

        /// <summary>
        /// 通过 check 获取 SettlementTypeInfo 是否存在
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool IsExist(string condition)
        {
            #region  组合SQL语句
            StringBuilder strSql = new StringBuilder();
            // Selects a constant per row, because only whether a row exists matters, not its
            // contents.
            strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SettlementType]{0}",Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            #endregion
            // Uses the same deletion filter and condition rules as the list reads, without ORDER
            // BY since order does not matter here.
            string sql = strSql.ToString();
            bool isExist = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql);
                    // True once any non-deleted row matches. False when none does, when no
                    // connection is available, or when the query fails and is logged.
                    if (reader.Read())
                    {
                        isExist = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(Cache.LogSwitch.Sql, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return isExist;
        }
        #endregion

        #region Update Method

        /// <summary>
        /// 修改结算类型
        /// </summary>
        /// <param name="settlementTypeInfo">SettlementTypeInfo实体</param>
        public void Update(SettlementTypeInfo settlementTypeInfo)
        {
            #region 组合SQL语句
            // Writes every editable column, including FlagBeDeleted, so passing an entity with
            // that flag true also hides the row from later reads.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[SettlementType] SET{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SettlementTypeName]=@SettlementTypeName,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Img]=@Img,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[AccountID]=@AccountID,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SortOrder]=@SortOrder,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[Enabled]=@Enabled,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagOpenCashDraw]=@FlagOpenCashDraw,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcIncome]=@FlagCalcIncome,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagCalcPoints]=@FlagCalcPoints,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagSaleInfo]=@FlagSaleInfo,{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]=@FlagBeDeleted {0}", Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The row is chosen only by SettlementTypeID, so the entity's id must already be set,
            // as Insert and the read methods do.
            strSql.AppendFormat("\t\t[SettlementTypeID]=@SettlementTypeID {0}", Environment.NewLine);
            string sql = strSql.ToString();
            #endregion

            // The SQL text is built before the connection is taken, so the connection is held only
            // while the statement runs.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                #region 设置参数
                // Parameter order matches the Value assignments below by index, so adding a
                // parameter means updating both lists together.
                SqlParameter[] parameter = {
                    new SqlParameter("@SettlementTypeName", SqlDbType.NVarChar, 50),
                    new SqlParameter("@Img", SqlDbType.Image),
                    new SqlParameter("@AccountID", SqlDbType.Int),
                    new SqlParameter("@SortOrder", SqlDbType.Int),
                    new SqlParameter("@Enabled", SqlDbType.Bit),
                    new SqlParameter("@FlagOpenCashDraw", SqlDbType.Bit),
		            new SqlParameter("@FlagCalcIncome", SqlDbType.Bit),
		            new SqlParameter("@FlagCalcPoints", SqlDbType.Bit),
		            new SqlParameter("@FlagSaleInfo", SqlDbType.Bit),
		            new SqlParameter("@FlagBeDeleted", SqlDbType.Bit),
                    new SqlParameter("@SettlementTypeID", SqlDbType.Int)
                };

                parameter[0].Value = settlementTypeInfo.SettlementTypeName;
                parameter[1].Value = settlementTypeInfo.Img;
                parameter[2].Value = settlementTypeInfo.AccountID;
                parameter[3].Value = settlementTypeInfo.SortOrder;
                parameter[4].Value = settlementTypeInfo.Enabled;
                parameter[5].Value = settlementTypeInfo.FlagOpenCashDraw;
                // The FlagCalcIncome column is written from the entity's FlagIncome property.
                parameter[6].Value = settlementTypeInfo.FlagIncome;
                parameter[7].Value = settlementTypeInfo.FlagCalcPoints;
                parameter[8].Value = settlementTypeInfo.FlagSaleInfo;
                parameter[9].Value = settlementTypeInfo.FlagBeDeleted;
                // SettlementTypeID comes last because it is used only in the WHERE clause, not in
                // SET.
                parameter[10].Value = settlementTypeInfo.SettlementTypeID;

                // Unlike the reads, this call has no catch, so a database error reaches the
                // caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, parameter);

                ConnectionPool.ConnectionPool.Close(conn);
                #endregion
            }
        }
        #endregion

        #region Insert Method

        /// <summary>
        /// 插入结算类型
        /// </summary>
        /// <param name="settlementTypeInfo">SettlementTypeInfo实体</param>
        public SettlementTypeInfo Insert(SettlementTypeInfo settlementTypeInfo)
        {

            // Insert goes through the stored procedure [dbo].[AddSettlementType] with only the
            // name, sort order and image; the entity's other fields are not sent.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                #region 设置参数
                SqlParameter[] parameter = {
                    new SqlParameter("@SettlementTypeName", SqlDbType.NVarChar, 50),
                    new SqlParameter("@SortOrder", SqlDbType.Int),
                    new SqlParameter("@Img", SqlDbType.Image)
                };
                parameter[0].Value = settlementTypeInfo.SettlementTypeName;
                parameter[1].Value = settlementTypeInfo.SortOrder;
                parameter[2].Value = settlementTypeInfo.Img;
                // ExecuteScalar's first column of the first row is cast to int and taken as the
                // new SettlementTypeID. That id is written back onto the same entity, which is
                // then returned.
                int result = (int)SqlHelper.ExecuteScalar(conn, CommandType.StoredProcedure, "[dbo].[AddSettlementType]", parameter);
                ConnectionPool.ConnectionPool.Close(conn);
                settlementTypeInfo.SettlementTypeID = result;
                return settlementTypeInfo;
                #endregion

            }
            // Null means no connection was available and nothing was inserted.
            return null;
        }
        #endregion

        #region Delete Method

        /// <summary>
        /// 删除结算类型
        /// </summary>
        /// <param name="condition">condition</param>
        public void Delete(string condition)
        {
            // Soft delete: matching rows get FlagBeDeleted = '1', which every read above filters
            // out, instead of being removed.
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [SettlementType]{0}", Environment.NewLine);
            strSql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            // With a null or empty condition no WHERE clause is added, so every row in the table
            // is flagged.
            if (!string.IsNullOrEmpty(condition))
            {
                strSql.AppendFormat("WHERE {0}", condition);
            }
            string sql = strSql.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // There is no catch here, so a database error reaches the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion

        #region public method
        /// <summary>
        /// Get settlementTypeInfo
        /// </summary>
        /// <param name="settlementTypeId"></param>
        /// <returns></returns>
        public SettlementTypeInfo Get(int settlementTypeId)
        {
            string condition;
            // Wraps the id in quotes, so 42 gives [SettlementTypeID] = '42', then returns the
            // first non-deleted match or null.
            condition = string.Format("[SettlementTypeID] = '{0}'", settlementTypeId);
            return GetSettlementTypeInfo(condition);

        }

        /// <summary>
        /// Get All SettlementTypeInfos
        /// </summary>
        /// <returns></returns>
        public List<SettlementTypeInfo> GetAll(string cnd)
        {
            // Passes cnd straight through, so a null or empty value returns every non-deleted type
            // ordered by SortOrder.
            return GetSettlementTypeInfos(cnd);
        }
        #endregion
    }

}
