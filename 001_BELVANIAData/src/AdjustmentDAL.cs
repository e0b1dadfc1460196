/*
 * Reads and writes adjustment rows through stored procedures, using one connection per call taken
 * from BELVANIA.ConnectionPool.ConnectionPool and handed back to its Close. Every method sets
 * spName, asks SqlHelperParameterCache for that procedure's parameter set, fills it by position
 * and then runs it with SqlHelper. Result rows become AdjustmentInfo objects through the reader
 * constructor. The read methods log and swallow exceptions, while Insert, Update and Delete let
 * them propagate after closing the connection. The working fields are shared by all calls on one
 * instance, so concurrent calls on the same object overwrite each other's state.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class AdjustmentDAL
    {
        /// <summary>
        /// Name of the procedure the current call runs; it is also written into the log text when a
        /// read fails.
        /// </summary>
        private string spName = string.Empty;
        /// <summary>
        /// Parameter set of the current call, filled by index, so the positions used below must
        /// follow the order in which the procedure declares its parameters.
        /// </summary>
        private SqlParameter[] storedParams=null;
        private AdjustmentInfo adjustment = null;
        /// <summary>
        /// One list instance is reused by both list methods: each call clears it and returns the
        /// same object, so a list a caller kept from an earlier call is emptied and refilled by the
        /// next call.
        /// </summary>
        private List<AdjustmentInfo> adjustmentList = new List<AdjustmentInfo>();

        /// <summary>
        /// Returns the adjustment built from the first result row, or null when no connection is
        /// available, no row matches or the query throws; any extra rows are ignored.
        /// </summary>
        public AdjustmentInfo GetAdjustment(Int32 adjustmentId)
        {
            this.spName = "spAdjustment_SelectAdjustment";
            // Reset so that a miss or a logged failure cannot return the row found by a previous
            // call.
            this.adjustment = null;

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                // The adjustment id is the procedure's first parameter.
                this.storedParams[0].Value = adjustmentId;

                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    if (dr.Read())
                    {
                        this.adjustment = new AdjustmentInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    // The exception is only logged; the method still closes the connection and
                    // returns null.
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.adjustment;
        }
        /// <summary>
        /// Returns every adjustment the procedure yields; an unavailable connection gives an empty
        /// list, and a failure partway through gives the rows read before the failure.
        /// </summary>
        public List<AdjustmentInfo> GetAllAdjustments()
        {
            this.spName = "spAdjustment_SelectAdjustmentsAll";
            this.adjustmentList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // Fetched even though nothing is filled in, so that SqlHelper receives the
                // procedure's own parameter list.
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.adjustmentList.Add(new AdjustmentInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return this.adjustmentList;
        }
        /// <summary>
        /// Same flow as GetAllAdjustments, but filtered by the account id passed as the procedure's
        /// first parameter.
        /// </summary>
        public List<AdjustmentInfo> GetAdjustmentsByAccount(string accountId)
        {
            this.spName = "spAdjustment_SelectAdjustmentsByAccountID";
            this.adjustmentList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                this.storedParams[0].Value =accountId;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.adjustmentList.Add(new AdjustmentInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.adjustmentList;
        }
        /// <summary>
        /// Inserts the adjustment, writes the id assigned by the database back into the same object
        /// and returns it; returns null without inserting when no connection is available.
        /// </summary>
        public AdjustmentInfo Insert(AdjustmentInfo adjustmentInfo)
        {
            this.spName = "spAdjustment_InsertAdjustment";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = adjustmentInfo.AccountID;
                this.storedParams[1].Value = adjustmentInfo.Debit;
                this.storedParams[2].Value = adjustmentInfo.Credit;
                this.storedParams[3].Value = adjustmentInfo.EffectiveDate;
                this.storedParams[4].Value = adjustmentInfo.TransactionDate;
                this.storedParams[5].Value = adjustmentInfo.UserID;
                // Parameter 6 is switched to output so the procedure can hand back the new id
                // after the call.
                this.storedParams[6].Direction = System.Data.ParameterDirection.Output;


                try
                {
                    SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);
                    // The output is parsed through its string form: an output value of 57 becomes
                    // "57" and then 57. A DBNull output gives an empty string, so Parse throws
                    // FormatException, and that exception leaves the method after the connection
                    // is closed.
                    adjustmentInfo.Id = Int32.Parse( this.storedParams[6].Value.ToString());
                }
                finally
                {
                    // There is no catch here: the connection is closed, and any SQL or parse
                    // exception reaches the caller.
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }

                return adjustmentInfo;
            }
            else { return null; }
        }
        /// <summary>
        /// Overwrites the stored adjustment whose id is in parameter 0 with the other fields; when
        /// no connection is available, nothing happens and nothing is reported.
        /// </summary>
        public void Update(AdjustmentInfo adjustmentInfo)
        {
            this.spName = "spAdjustment_UpdateAdjustment";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                // The id comes first here, so every other field sits one position later than in
                // Insert.
                this.storedParams[0].Value = adjustmentInfo.Id;
                this.storedParams[1].Value = adjustmentInfo.AccountID;
                this.storedParams[2].Value = adjustmentInfo.Debit;
                this.storedParams[3].Value = adjustmentInfo.Credit;
                this.storedParams[4].Value = adjustmentInfo.EffectiveDate;
                this.storedParams[5].Value = adjustmentInfo.TransactionDate;
                this.storedParams[6].Value = adjustmentInfo.UserID;


                try
                {
                    SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);
                }
                finally
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }
            }

        }
        /// <summary>
        /// Deletes by Id only; the other fields of adjustmentInfo are not read.
        /// </summary>
        public void Delete(AdjustmentInfo adjustmentInfo)
        {
            this.spName = "spAdjustment_DeleteAdjustment";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = adjustmentInfo.Id;
                try
                {
                    SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);
                }
                finally
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }
            }
        }
    }
}
