/*
 * Reads and writes rows of the [dbo].[Tax] table by building SQL text and running it on a
 * connection taken from ConnectionPool.ConnectionPool and handed back with Close. The static
 * members build the queries. Every read adds the filter FlagBeDeleted = '0' and TaxID <> 0 to an
 * optional caller-written condition, and Delete only sets FlagBeDeleted to '1' rather than
 * removing rows. The instance members turn an id, a name or an authority id into such a condition
 * and call the static ones. Read failures are logged through Cache.WriteLog and give an empty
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
    //TaxData管理类
    [Serializable]
    public class TaxDAL
    {
        #region  静态成员

        /// <summary>
        /// Shared by both GetTaxInfos overloads: each call clears, refills and returns this same
        /// list, so a list a caller got earlier is emptied and refilled by the next call to either
        /// overload.
        /// </summary>
        private static List<TaxInfo> taxInfos = new List<TaxInfo>();

        //定义字段内容字符串
        private static String GetFields()
        {
            // Builds the column list shared by the three SELECT methods, one bracketed name per
            // line; the last column has no comma because the caller appends FROM right after it.
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"		[TaxID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRuleID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[EffectiveDate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ExpiryDate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxAuthorityID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxOnGrossAmount],{0}", Environment.NewLine);
            s.AppendFormat(@"		[AccountID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ReceiptPrintCode],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagFlatAmount],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagPOSRebate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRebateRate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ExemptionSalesAmount]{0}", Environment.NewLine);
            
            return s.ToString();
        }

        //转义SQL字符串中的单引号
        private static String EscapeSql(object value)
        {
            // Doubles each single quote so a value can sit inside a '...' literal, e.g. O'Neil
            // becomes O''Neil; Convert.ToString turns null into an empty string, so a null value
            // writes ''.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
        #region  构造成员

        //获取一组TaxInfo对象
        public static List<TaxInfo> GetTaxInfos(string condition)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"SELECT {0}", Environment.NewLine);
            s.Append(GetFields());
            s.AppendFormat(@"FROM [dbo].[Tax]{0}", Environment.NewLine);
            // The condition is pasted after AND as raw SQL with no parentheses, so a caller
            // passing a OR b must wrap it, or the OR escapes the deleted and zero-id filter; null
            // or empty gives just that filter.
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0");
            string strSql = s.ToString();
            // Cleared before a connection is tried, so when no connection is available the method
            // returns an empty list.
            taxInfos.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // Each row becomes a TaxInfo through its reader constructor, and the reader is
                    // closed before the connection goes back to the pool.
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    while (sdr.Read())
                    {
                        taxInfos.Add(new TaxInfo(sdr));
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    // A failed query is logged with its SQL text and swallowed, so the caller gets
                    // whatever rows were read before the failure, possibly none.
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxInfos;
        }

        //获取一组TaxInfo对象
        public static List<TaxInfo> GetTaxInfos(string condition, Int32 count)
        {
            StringBuilder s = new StringBuilder();
            // TOP limits the row count, e.g. count 5 gives SELECT TOP 5; with no ORDER BY, which
            // rows come back is not fixed.
            s.AppendFormat(@"SELECT TOP {0}{1}", count, Environment.NewLine);
            s.Append(GetFields());
            s.AppendFormat(@"FROM [dbo].[Tax]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0");
            string strSql = s.ToString();
            taxInfos.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    while (sdr.Read())
                    {
                        taxInfos.Add(new TaxInfo(sdr));
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxInfos;
        }

        /// <summary>
        /// Holds the result of the last GetTaxInfo call; the taxInfo parameters of Update and
        /// Insert hide this field inside those methods.
        /// </summary>
        private static TaxInfo taxInfo = null;//缓存信息
        //获取一个TaxInfo对象
        public static TaxInfo GetTaxInfo(string condition)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"SELECT {0}", Environment.NewLine);
            s.Append(GetFields());
            s.AppendFormat(@"FROM [dbo].[Tax]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0");
            string strSql = s.ToString();
            // Reset first so a missing row, a missing connection or a failed query all yield null.
            taxInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader sdr = SqlHelper.ExecuteReader(conn, CommandType.Text, strSql);
                    // Only the first row is read; with no ORDER BY, which row wins when several
                    // match is up to the server.
                    if (sdr.Read())
                    {
                        taxInfo = new TaxInfo(sdr);
                    }
                    sdr.Close();
                }
                catch (System.Exception exc)
                {
                    Cache.WriteLog(LogType.Exception, "Sql:" + strSql, exc.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return taxInfo;
        }


        //判断一个TaxInfo对象是否存在
        public static Boolean IsExist(string condition)
        {
            StringBuilder s = new StringBuilder();
            // Selects a constant only to learn whether any undeleted row with a nonzero TaxID
            // matches; false also comes back when no connection is available or the query fails.
            s.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            s.AppendFormat(@"FROM [dbo].[Tax]{0}", Environment.NewLine);
            if (condition != null && condition.Length > 0)
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0 AND {0}", condition);
            else
                s.AppendFormat(@"WHERE [FlagBeDeleted] = '0' AND [TaxID] <> 0");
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
        #region  更新动作

        //更新一个TaxInfo对象
        public static void Update(TaxInfo taxInfo)
        {
            StringBuilder s = new StringBuilder();
            s.AppendFormat(@"UPDATE [dbo].[Tax] SET{0}", Environment.NewLine);
            // Every column but TaxID is overwritten from the object, FlagBeDeleted included, so an
            // object carrying '1' stays deleted and one carrying '0' is restored; only TaxName and
            // ReceiptPrintCode pass through EscapeSql.
            s.AppendFormat(@"		[TaxName] = N'{0}',{1}", EscapeSql(taxInfo.TaxName), Environment.NewLine);
            s.AppendFormat(@"		[TaxRuleID] = N'{0}',{1}", taxInfo.TaxRuleID, Environment.NewLine);
            s.AppendFormat(@"		[TaxRate] = N'{0}',{1}", taxInfo.TaxRate, Environment.NewLine);
            // Dates are written as yyyy-MM-dd HH:mm:ss text, so fractions of a second and any
            // time-zone information are dropped.
            s.AppendFormat(@"		[EffectiveDate] = N'{0}',{1}", taxInfo.EffectiveDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            s.AppendFormat(@"		[ExpiryDate] = N'{0}',{1}", taxInfo.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            s.AppendFormat(@"		[TaxAuthorityID] = N'{0}',{1}", taxInfo.TaxAuthorityID, Environment.NewLine);
            s.AppendFormat(@"		[TaxOnGrossAmount] = N'{0}',{1}", taxInfo.TaxOnGrossAmount, Environment.NewLine);
            s.AppendFormat(@"		[AccountID] = N'{0}',{1}", taxInfo.AccountID, Environment.NewLine);
            s.AppendFormat(@"		[ReceiptPrintCode] = N'{0}',{1}", EscapeSql(taxInfo.ReceiptPrintCode), Environment.NewLine);
            s.AppendFormat(@"		[FlagFlatAmount] = N'{0}',{1}", taxInfo.FlagFlatAmount, Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted] = '{0}',{1}", taxInfo.FlagBeDeleted, Environment.NewLine);
            s.AppendFormat(@"		[FlagPOSRebate] = N'{0}',{1}", taxInfo.FlagPOSRebate, Environment.NewLine);
            s.AppendFormat(@"		[TaxRebateRate] = N'{0}',{1}", taxInfo.TaxRebateRate, Environment.NewLine);
            s.AppendFormat(@"		[ExemptionSalesAmount] = '{0}'{1}", taxInfo.ExemptionSalesAmount, Environment.NewLine);
            s.AppendFormat(@"WHERE{0}", Environment.NewLine);
            // The row is matched by TaxID alone, without the deleted filter, so a soft-deleted row
            // is updated too.
            s.AppendFormat(@"		[TaxID] = '{0}'{1}", taxInfo.TaxID, Environment.NewLine);
            
            string strSql = s.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // There is no try block here, so a SQL error reaches the caller; with no
                // connection the update is skipped without any error.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(conn);
            }
            
        }

        //插入一个TaxInfo对象	
        public static TaxInfo Insert(TaxInfo taxInfo)
        {
            StringBuilder s = new StringBuilder();
            // TaxID is left out of the column list because the table generates it; any TaxID
            // already on the object is overwritten after the insert.
            s.AppendFormat(@"INSERT INTO [dbo].[Tax] ({0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxName],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRuleID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[EffectiveDate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ExpiryDate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxAuthorityID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxOnGrossAmount],{0}", Environment.NewLine);
            s.AppendFormat(@"		[AccountID],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ReceiptPrintCode],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagFlatAmount],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagBeDeleted],{0}", Environment.NewLine);
            s.AppendFormat(@"		[FlagPOSRebate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[TaxRebateRate],{0}", Environment.NewLine);
            s.AppendFormat(@"		[ExemptionSalesAmount]{0}", Environment.NewLine);
            s.AppendFormat(@") VALUES ({0}", Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", EscapeSql(taxInfo.TaxName), Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.TaxRuleID, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.TaxRate, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.EffectiveDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.TaxAuthorityID, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.TaxOnGrossAmount, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.AccountID, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", EscapeSql(taxInfo.ReceiptPrintCode), Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.FlagFlatAmount, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.FlagBeDeleted, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.FlagPOSRebate, Environment.NewLine);
            s.AppendFormat(@"		N'{0}',{1}", taxInfo.TaxRebateRate, Environment.NewLine);
            s.AppendFormat(@"		N'{0}' {1}", taxInfo.ExemptionSalesAmount, Environment.NewLine);
            s.AppendFormat(@"){0}", Environment.NewLine);
            // The batch ends with this SELECT, so ExecuteScalar returns the identity generated by
            // this INSERT in the same scope, cast to int so the (Int32) unboxing below matches.
            s.AppendFormat(@"SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);//获取刚插入的主关键字
            string strSql = s.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                Int32 keyid = (Int32)SqlHelper.ExecuteScalar(conn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(conn);
                // The new key, e.g. 42, is written back onto the caller's object.
                taxInfo.TaxID = keyid;
                // The same object is returned with its new id; null means no connection was
                // available and nothing was inserted.
                return taxInfo;
            }
            else
                return null;
        }


        //删除一个或一组TaxInfo对象
        public static void Delete(string condition)
        {
            StringBuilder s = new StringBuilder();
            // Soft delete: rows stay in the table with FlagBeDeleted = '1' and drop out of every
            // read above.
            s.AppendFormat(@"UPDATE [Tax]{0}", Environment.NewLine);
            s.AppendFormat(@"   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            // Without a condition there is no WHERE clause, so every Tax row is marked deleted.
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
        #region  新扩动作
        //取一个TaxInfo对象
        public TaxInfo GeTaxInfo(int taxId)
        {
            TaxInfo taxInfo = null;
            // The cache key is the id behind a fixed prefix, e.g. id 7 gives TaxInfo.7.
            String key = String.Format("TaxInfo.{0}", taxId);
            var cache = Cache.Get(key);
            // When the key is present its value is used as is, so a null stored after an earlier
            // miss keeps returning null without a query; Update, Insert and Delete here never
            // change this key, so cached values stay as first read.
            if (Cache.ContainsKey(key))
            {
                if (cache != null)
                {
                    taxInfo = (TaxInfo)cache;
                }
            }
            else
            {
                // On a miss the row is read from the database and the result, null included, is
                // passed to Cache.Set.
                String condition = String.Format(@"[TaxID] = '{0}'", taxId);
                taxInfo = GetTaxInfo(condition);
                Cache.Set(key, taxInfo);
            }
            return taxInfo;
        }

        //获取一个TaxInfo对象
        public TaxInfo GetTaxInfoByName(string taxName)
        {
            // upper on both sides makes the name match case-insensitive; the name is escaped
            // before it is quoted.
            string condition = String.Format(@"upper([TaxName]) = upper('{0}')", EscapeSql(taxName));
            TaxInfo taxInfo = GetTaxInfo(condition);
            return taxInfo;
        }

        //获取一组TaxInfo对象
        public List<TaxInfo> GetAllTaxInfo()
        {
            // A null condition leaves only the deleted and zero-id filter, so every live tax is
            // returned in the shared list.
            return GetTaxInfos(null);
        }

        //获取一组TaxInfo对象
        public List<TaxInfo> GetTaxInfoByTaxAuthorityID(int taxAuthorityId)
        {
            string condition = String.Format(@"[TaxAuthorityID] = '{0}'", taxAuthorityId);
            return GetTaxInfos(condition);
        }

        //加入或更新一个TaxInfo对象
        public void InsertUpdate(TaxInfo taxInfo)
        {
            // Existence is judged by GeTaxInfo, which goes through the cache and skips deleted
            // rows, so a soft-deleted or id-0 tax, or one cached as missing, is inserted as a new
            // row with a new TaxID instead of updated.
            TaxInfo info = this.GeTaxInfo(taxInfo.TaxID);
            if (info == null)
                Insert(taxInfo);
            else
                Update(taxInfo);
        }

        //删除一个TaxInfo对象
        public void Delete(TaxInfo taxInfo)
        {
            // Marks only the row with this TaxID as deleted through the static Delete(string)
            // overload.
            String condition = String.Format(@"[TaxID] = '{0}'", taxInfo.TaxID);
            Delete(condition);
        }
        #endregion
    }
}
