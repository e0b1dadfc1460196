using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Data Access Layer of AccountMapping.
    /// </summary>
    [Serializable]
    public class AccountMappingDAL
    {
        string spName = String.Empty;
        SqlParameter[] storedParams = null;
        /// <summary>
        /// GetByAccount returns this field itself, not a copy.
        /// </summary>
        List<AccountMappingInfo> accountMappingList = new List<AccountMappingInfo>();

        #region GetList
        /// <summary>
        /// Get account mapping information by account Id.
        /// </summary>
        /// <param name="accountId">System.String|the Id of account you want to get</param>
        /// <returns>Model.AccountMappingInfo[]</returns>
        /// <returns>account mapping information</returns>
        public List<AccountMappingInfo> GetByAccount(string accountId)
        {
            spName = "spAccountMapping_SelectAccountMappingsByAccountID";

            // Cleared on every call. A list returned earlier is the same instance, so it is
            // emptied and refilled by the next GetByAccount.
            accountMappingList.Clear();

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountId;
                try
                {
                    //Execute the stored procedure and get the result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, spName, storedParams);
                    // An empty list comes back when the account has no mappings, no connection
                    // exists or the query fails.
                    while (reader.Read())
                    {
                        //generate the account object use the result of stored procedure
                        accountMappingList.Add(new AccountMappingInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception exception)
                {
                    Cache.WriteLog((int)EnumLogType.Error, "Sql:" + spName, exception.Message);
                }
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return accountMappingList;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a account mapping information.
        /// </summary>
        /// <param name="accountMappingInfo">
        /// Model.AccountMappingInfo|an information object of the account mapping.
        /// </param>
        /// <returns>Model.AccountMappingInfo</returns>
        public AccountMappingInfo Insert(AccountMappingInfo accountMappingInfo)
        {
            spName = "spAccountMapping_InsertAccountMapping";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountMappingInfo.AccountID;
                storedParams[1].Value = accountMappingInfo.MappingEntityTypeID;
                storedParams[2].Value = accountMappingInfo.MappingEntityID;
                storedParams[3].Value = accountMappingInfo.EffectiveDate;
                storedParams[4].Value = accountMappingInfo.ExpiryDate;
                storedParams[5].Value = accountMappingInfo.FlagCurrent;
                // Marked Output so the procedure's value is copied back into this parameter after
                // execution.
                storedParams[6].Direction = ParameterDirection.Output;

                try
                {
                    //Execute the stored procedure and get the result.
                    SqlHelper.ExecuteNonQuery(connection, spName, storedParams);

                    // The new Id is available only after the execute returns. The passed object is
                    // updated in place and returned.
                    accountMappingInfo.Id = int.Parse(storedParams[6].Value.ToString());
                }
                finally
                {
                    //close the connection
                    ConnectionPool.ConnectionPool.Close(connection);
                }
                return accountMappingInfo;
            }

            //no connection, return null.
            return null;

        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete a account mapping.
        /// </summary>
        /// <returns>void</returns>
        public void DeleteByAccount(string accountId)
        {
            spName = "spAccountMapping_DeleteAccountMappingsByAccountID";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountId;

                try
                {
                    // Removes every mapping of the account at once. An account with none is not an
                    // error.
                    SqlHelper.ExecuteNonQuery(connection, spName, storedParams);
                }
                finally
                {
                    //close the connection
                    ConnectionPool.ConnectionPool.Close(connection);
                }
            }
        }
        #endregion
    }
}
