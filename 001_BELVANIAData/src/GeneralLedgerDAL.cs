/*
 * Reads and writes general-ledger rows, mostly through stored procedures whose parameter sets come
 * from SqlHelperParameterCache and are filled by position, and in one case through a fixed
 * parameterized query. Each call takes a connection from BELVANIA.ConnectionPool.ConnectionPool
 * and hands it to its Close, and rows become GeneralLedgerInfo objects through the reader
 * constructor. The read methods log failures through Cache.WriteLog and return whatever they have;
 * the write and delete methods let exceptions through after closing the connection. All list
 * methods share one List instance held by the object.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class GeneralLedgerDAL
    {
        /// <summary>
        /// Name of the procedure the current call runs; it is also logged when a read fails.
        /// </summary>
        private string spName = string.Empty;
        private SqlParameter[] storedParams=null;
        private string sqlText_GetByAccountAndDatetime = "SELECT\t"
                    + "[GeneralLedgerID],\t"
                    + "[AccountID],\t"
                    + "[Description],\t"
                    + "[Debit],\t"
                    + "[Credit],\t"
                    + "[EffectiveDate],\t"
                    + "[TransactionDate] "
                    + "FROM [dbo].[GeneralLedger] "
                    + "WHERE [AccountID] = @AccountID "
                    + "AND [TransactionDate] >= @StartDatetime "
                    + "AND [TransactionDate] < @EndDatetime "
                    + "ORDER BY [TransactionDate],[Description]";

        private GeneralLedgerInfo generalLedger = null;
        /// <summary>
        /// Cleared and refilled by every list method and then returned itself, so two results taken
        /// from one instance are the same object.
        /// </summary>
        private List<GeneralLedgerInfo> generalLedgerList = new List<GeneralLedgerInfo>();

        /// <summary>
        /// Returns the ledger row built from the first result row, or null when there is no
        /// connection, no match or a logged error; the id goes into the procedure's first parameter
        /// as a string.
        /// </summary>
        public GeneralLedgerInfo GetGeneralLedger(string generalLedgerId)
        {
            this.spName = "spGeneralLedger_SelectGeneralLedger";
            // Cleared so that a failed or empty lookup never returns a previous call's row.
            this.generalLedger = null;

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                this.storedParams[0].Value = generalLedgerId;

                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    if (dr.Read())
                    {
                        this.generalLedger = new GeneralLedgerInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.generalLedger;
        }
        /// <summary>
        /// Returns all ledger rows; on failure it returns the rows read before the error, possibly
        /// none.
        /// </summary>
        public List<GeneralLedgerInfo> GetAllGeneralLedgers()
        {
            this.spName = "spGeneralLedger_SelectGeneralLedgersAll";
            this.generalLedgerList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.generalLedgerList.Add(new GeneralLedgerInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.generalLedgerList;
        }
        /// <summary>
        /// Lists one account's ledger rows through the procedure, with accountId as its first
        /// parameter.
        /// </summary>
        public List<GeneralLedgerInfo> GetGeneralLedgerByAccount(string accountId)
        {
            this.spName = "spGeneralLedger_SelectGeneralLedgersByAccountID";
            this.generalLedgerList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = SqlHelperParameterCache.GetSpParameterSet(conn, this.spName);
                this.storedParams[0].Value = accountId;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, this.spName, this.storedParams);
                    while (dr.Read())
                    {
                        this.generalLedgerList.Add(new GeneralLedgerInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + this.spName, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return this.generalLedgerList;
        }
        /// <summary>
        /// Runs sqlText_GetByAccountAndDatetime with parameters built here by name rather than
        /// taken from the cache, so their names must match the placeholders in that text. spName is
        /// left untouched.
        /// </summary>
        public List<GeneralLedgerInfo> GetByAccountAndDatetime(string accountId, DateTime startTime, DateTime endTime)
        {
            this.generalLedgerList.Clear();

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams = new SqlParameter[3];
                // No size is given, so the provider takes the length from the value.
                this.storedParams[0] = new SqlParameter("@AccountID", System.Data.SqlDbType.NVarChar);
                this.storedParams[0].Value = accountId;

                this.storedParams[1] = new SqlParameter("@StartDatetime", System.Data.SqlDbType.DateTime);
                this.storedParams[1].Value = startTime;

                this.storedParams[2] = new SqlParameter("@EndDatetime", System.Data.SqlDbType.DateTime);
                this.storedParams[2].Value = endTime;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, sqlText_GetByAccountAndDatetime, this.storedParams);
                    while (dr.Read())
                    {
                        this.generalLedgerList.Add(new GeneralLedgerInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    // The log records the query text in place of a procedure name.
                    Cache.WriteLog(1, "Sql:" + sqlText_GetByAccountAndDatetime, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }

            return this.generalLedgerList;
        }




        /// <summary>
        /// Inserts the row, stores the id from output parameter 6 in the same object and returns
        /// it; returns null without inserting when no connection is available.
        /// </summary>
        public GeneralLedgerInfo Insert(GeneralLedgerInfo generalLedgerInfo)
        {
            this.spName = "spGeneralLedger_InsertGeneralLedger";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = generalLedgerInfo.AccountID;
                this.storedParams[1].Value = generalLedgerInfo.Description;
                this.storedParams[2].Value = generalLedgerInfo.Debit;
                this.storedParams[3].Value = generalLedgerInfo.Credit;
                this.storedParams[4].Value = generalLedgerInfo.EffectiveDate;
                this.storedParams[5].Value = generalLedgerInfo.TransactionDate;
                // The output direction lets the procedure pass back the new id.
                this.storedParams[6].Direction = System.Data.ParameterDirection.Output;


                try
                {
                    SqlHelper.ExecuteNonQuery(conn,  this.spName,  this.storedParams);
                    // Parsed from the output's string form, so 1024 becomes "1024" and then 1024.
                    // A DBNull output becomes an empty string, Parse throws FormatException, and
                    // that exception reaches the caller after the connection is closed.
                    generalLedgerInfo.Id = Int32.Parse( this.storedParams[6].Value.ToString());
                }
                finally
                {
                    BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
                }

                return generalLedgerInfo;
            }
            else { return null; }
        }
        /// <summary>
        /// Overwrites the stored row identified by Id; without a connection it returns silently.
        /// </summary>
        public void Update(GeneralLedgerInfo generalLedgerInfo)
        {
            this.spName = "spGeneralLedger_UpdateGeneralLedger";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                // Id is first here, so the remaining fields sit one position later than in Insert.
                this.storedParams[0].Value = generalLedgerInfo.Id;
                this.storedParams[1].Value = generalLedgerInfo.AccountID;
                this.storedParams[2].Value = generalLedgerInfo.Description;
                this.storedParams[3].Value = generalLedgerInfo.Debit;
                this.storedParams[4].Value = generalLedgerInfo.Credit;
                this.storedParams[5].Value = generalLedgerInfo.EffectiveDate;
                this.storedParams[6].Value = generalLedgerInfo.TransactionDate;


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
        /// Deletes by Id alone; the other fields are not read.
        /// </summary>
        public void Delete(GeneralLedgerInfo generalLedgerInfo)
        {
            this.spName = "spGeneralLedger_DeleteGeneralLedger";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = generalLedgerInfo.Id;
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
        /// Deletes every ledger row of the account through the procedure. The list field is not
        /// touched, so a list returned earlier still holds the removed rows.
        /// </summary>
        public void DeleteByAccount(string accountId)
        {
            this.spName = "spGeneralLedger_DeleteGeneralLedgersByAccountID";

            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                this.storedParams =  SqlHelperParameterCache.GetSpParameterSet(conn,  this.spName);
                this.storedParams[0].Value = accountId;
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
