using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Data Access Layer of AccountType.
    /// </summary>
    [Serializable]
    public class AccountTypeDAL
    {
        string spName = String.Empty;
        SqlParameter[] storedParams = null;
        /// <summary>
        /// Shared working fields, overwritten by each call.
        /// </summary>
        AccountTypeInfo accountType = null;
        List<AccountTypeInfo> accountTypeList = new List<AccountTypeInfo>();


        #region GetList
        /// <summary>
        /// Get account type information by account type Id.
        /// </summary>
        /// <param name="accountTypeId">System.Int32|the Id of account type you want to get</param>
        /// <returns>Model.AccountTypeInfo</returns>
        /// <returns>account type information</returns>
        public AccountTypeInfo GetAccountType(int accountTypeId)
        {
            spName = "spAccountType_SelectAccountType";

            // Reset so that a miss, an error or a missing connection returns null rather than the
            // previous type.
            accountType = null;

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountTypeId;
                try
                {
                    //Execute the stored procedure and get the result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, spName, storedParams);
                    // Only the first row is used.
                    if (reader.Read())
                    {
                        //generate the account object use the result of stored procedure
                        accountType = new AccountTypeInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception exception)
                {
                    // The log records the procedure name, not SQL text. The caller then receives
                    // null, as for an unknown Id.
                    Cache.WriteLog((int)EnumLogType.Error, "Sql:" + spName, exception.Message);
                }
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return accountType;
        }
        #endregion

        #region GetList
        /// <summary>
        /// Get all of account type information.
        /// </summary>
        /// <returns>Model.AccountTypeInfo[]</returns>
        /// <returns>all account type information</returns>
        public List<AccountTypeInfo> GetAllAccountTypies()
        {
            spName = "spAccountType_SelectAccountTypesAll";

            // Cleared rather than replaced. Callers all hold this same instance, so each call
            // empties what earlier callers received.
            accountTypeList.Clear();

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                try
                {
                    //Execute the stored procedure and get the result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, spName, storedParams);
                    // An empty list, never null, is returned when there are no types, no
                    // connection or a failed query.
                    while (reader.Read())
                    {
                        //generate the account object use the result of stored procedure
                        accountTypeList.Add(new AccountTypeInfo(reader));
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
            return accountTypeList;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a account type information.
        /// </summary>
        /// <param name="accountTypeInfo">Model.AccountTypeInfo|an information object of the account type.</param>
        /// <returns>Model.AccountTypeInfo</returns>
        public AccountTypeInfo Insert(AccountTypeInfo accountTypeInfo)
        {
            spName = "spAccountType_InsertAccountType";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountTypeInfo.Name;
                storedParams[1].Value = accountTypeInfo.Description;
                storedParams[2].Value = accountTypeInfo.FlagDebit;
                storedParams[3].Value = accountTypeInfo.StatementTypeID;
                // Output direction lets the generated Id be read back once the procedure has run.
                storedParams[4].Direction = ParameterDirection.Output;


                try
                {
                //Execute the stored procedure and get the result.
                SqlHelper.ExecuteNonQuery(connection, spName, storedParams);

                // The Id is assigned in place and the same object is returned. Null is returned
                // only when there is no connection, and errors propagate.
                accountTypeInfo.Id = int.Parse(storedParams[4].Value.ToString());
                }
                finally
                {
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
                }
                return accountTypeInfo;
            }

            //no connection, return null.
            return null;
        }
        #endregion

        #region Update
        /// <summary>
        /// Update the information of the account type.
        /// </summary>
        /// <param name="accountTypeInfo">Model.AccountTypeInfo|the information object of the account type.</param>
        /// <returns>void</returns>
        public void Update(AccountTypeInfo accountTypeInfo)
        {
            spName = "spAccountType_UpdateAccountType";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountTypeInfo.Id;
                storedParams[1].Value = accountTypeInfo.Name;
                storedParams[2].Value = accountTypeInfo.Description;
                storedParams[3].Value = accountTypeInfo.FlagDebit;
                storedParams[4].Value = accountTypeInfo.StatementTypeID;

                try
                {
                //Execute the stored procedure and get the result.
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

        #region Delete
        /// <summary>
        /// Delete a account type.
        /// </summary>
        /// <returns>void</returns>
        public void Delete(AccountTypeInfo accountTypeInfo)
        {
            spName = "spAccountType_DeleteAccountType";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams.setting the parameter for the stored Procedure.
                storedParams = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
                //Set value to parameters
                storedParams[0].Value = accountTypeInfo.Id;

                // Only the Id is used, and the other fields are ignored. Failures propagate to the
                // caller.
                try
                {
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
