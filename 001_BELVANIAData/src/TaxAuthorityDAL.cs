/*
 * Loads tax authorities through two stored procedures, one for all rows and one for a single ID,
 * and builds TaxAuthorityInfo objects from the readers. Both methods store the procedure name in
 * the spName field and get its parameter set from SqlHelperParameterCache. Each keeps its result
 * in an instance field that the next call resets. Read errors are logged with the procedure name,
 * and the partial or empty result is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class TaxAuthorityDAL
    {
        private string spName = string.Empty;
        private SqlParameter[] storedParams = null;
        private TaxAuthorityInfo taxAuthority = null;
        /// <summary>
        /// Every GetAllTaxAuthority call clears, refills and returns this list, so a list obtained
        /// earlier from the same instance changes on the next call.
        /// </summary>
        private List<TaxAuthorityInfo> taxAuthorityList = new List<TaxAuthorityInfo>();

        #region SELECT
        public List<TaxAuthorityInfo> GetAllTaxAuthority()
        {
            //设置存储过程名称.
            spName = "spTaxAuthority_SelectTaxAuthoritiesAll";

            taxAuthorityList.Clear();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                storedParams = SqlHelperParameterCache.GetSpParameterSet(sqlConn, spName);
                try
                {
                    //创建DataReader对象.
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, spName, storedParams);

                    //解析DataReader.
                    while (dr.Read())
                    {
                        taxAuthorityList.Add(new TaxAuthorityInfo(dr));
                    }
                    //关闭DataReader.
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return taxAuthorityList;
        }

        public TaxAuthorityInfo GetTaxAuthority(int taxAuthorityId)
        {
            //设置存储过程名称.
            spName = "spTaxAuthority_SelectTaxAuthority";

            // Reset first, so a missing ID, no connection or a failed read all return null.
            taxAuthority = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                storedParams = SqlHelperParameterCache.GetSpParameterSet(sqlConn, spName);
                // The ID goes into the procedure's first parameter, so this depends on the
                // parameter order returned for spTaxAuthority_SelectTaxAuthority.
                storedParams[0].Value = taxAuthorityId;
                try
                {
                    //创建DataReader对象.
                    SqlDataReader dr = SqlHelper.ExecuteReader(sqlConn, spName, storedParams);

                    //解析DataReader.
                    if (dr.Read())
                    {
                        taxAuthority = new TaxAuthorityInfo(dr);
                    }
                    //关闭DataReader.
                    dr.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(BELVANIALogLevel.ERROR.GetHashCode(), "Sql:" + spName, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return taxAuthority;
        }
        #endregion
    }
}
