/*
 * Runs stored procedures that return StatementTypeInfo rows, following the same pattern as the
 * other data-access classes. Each call takes a connection from
 * BELVANIA.ConnectionPool.ConnectionPool, fetches the parameter set for spName from
 * SqlHelperParameterCache, fills it by index, executes it with SqlHelper and passes the connection
 * to ConnectionPool.Close. Read errors are logged through Cache.WriteLog, while OPXXX lets
 * exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class StatementTypeDAL
    {
        private string spName = string.Empty;
        private SqlParameter[] storedParams = null;

        private StatementTypeInfo statementType = null;
        /// <summary>
        /// Used by XXXXXXXXs, which clears, refills and returns it on every call.
        /// </summary>
        private List<StatementTypeInfo> statementTypeList = new List<StatementTypeInfo>();

        /// <summary>
        /// Puts yy into the first parameter and builds a StatementTypeInfo from the first row only;
        /// returns null when there is no connection, no row or a logged error.
        /// </summary>
        public StatementTypeInfo XXXXXXXX(Int32 yy)
        {
            this.spName = "xxxxxxxxx";
            // Reset so that a miss cannot return the previous call's result.
            this.statementType = null;

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                this.storedParams[0].Value = yy;

                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    if (dr.Read())
                    {
                        this.statementType = new StatementTypeInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    // Logged and swallowed; the method still closes the connection and returns
                    // null.
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.statementType;
        }
        /// <summary>
        /// Takes the same parameter as XXXXXXXX, but every row becomes an item of the shared list;
        /// a failure partway through keeps the rows read so far.
        /// </summary>
        public List<StatementTypeInfo> XXXXXXXXs(Int32 yy)
        {
            this.spName = "xxxxxxxxx";
            this.statementTypeList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                this.storedParams[0].Value = yy;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.statementTypeList.Add(new StatementTypeInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return this.statementTypeList;
        }
        /// <summary>
        /// Sets parameters 0 through 10, so the procedure's parameter set must have at least eleven
        /// entries or the indexing throws; it then executes the procedure without reading any
        /// result.
        /// </summary>
        public void OPXXX(StatementTypeInfo statementTypeInfo)
        {
            this.spName = "xxxxxxxx";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);

                this.storedParams[0].Value = statementTypeInfo;
                this.storedParams[1].Value = statementTypeInfo;
                this.storedParams[2].Value = statementTypeInfo;
                this.storedParams[3].Value = statementTypeInfo;
                this.storedParams[4].Value = statementTypeInfo;
                this.storedParams[5].Value = statementTypeInfo;
                this.storedParams[6].Value = statementTypeInfo;
                this.storedParams[7].Value = statementTypeInfo;
                this.storedParams[8].Value = statementTypeInfo;
                this.storedParams[9].Value = statementTypeInfo;
                this.storedParams[10].Value = statementTypeInfo;

                SqlHelper.ExecuteNonQuery(conn, this.spName, this.storedParams);

                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

        }
    }
}
