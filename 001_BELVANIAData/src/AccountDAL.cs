using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Data Access Layer of Account.
    /// </summary>
    [Serializable]
    public class AccountDAL
    {
        /// <summary>
        /// Every method overwrites these shared fields, so nothing from one call's parameters or
        /// results carries into the next.
        /// </summary>
        string spName = String.Empty;
        SqlParameter[] storedParams = null;
        AccountInfo account = null;
        /// <summary>
        /// GetSubAccounts sets this field to a new list on each call and hands that list out.
        /// </summary>
        List<AccountInfo> accountList = new List<AccountInfo>();

        #region GetList
        /// <summary>
        /// Get account information by account Id.
        /// </summary>
        /// <param name="accountId">System.String|the Id of account you want to get</param>
        /// <returns>Model.AccountInfo</returns>
        /// <returns>account information</returns>
        public AccountInfo GetAccount(string accountId)
        {
            string strSql = @"SELECT [AccountID]
      ,[AccountName]
      ,[Description]
      ,[AccountTypeID]
      ,[UnaryOperator]
      ,[AccountLevel]
      ,[FlagLeafLevel]
      ,[ParentAccountID]
      ,[Balance]
      ,[FlagDefault]
  FROM [Account]
  WHERE [AccountID] = @AccountID";

            // Reset first because the field is shared. Without it, a miss, a read error or a
            // missing connection would return the account from the previous lookup.
            account = null;
            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            // With no connection the method returns null without logging anything.
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[]{
                    new SqlParameter("@AccountID", SqlDbType.NVarChar)};
                //Set value to parameters
                storedParams[0].Value = accountId;

                try
                {
                    //Execute the sql and get result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, strSql, storedParams);
                    // Only the first row is read; any further matches are ignored.
                    if (reader.Read())
                    {
                        //generate the account object use the result of sql
                        account = new AccountInfo(reader);
                    }
                    reader.Close();
                }
                //catch all errors.
                catch (Exception exception)
                {
                    // Errors are logged with the SQL text and swallowed, so the caller gets null
                    // exactly as for an unknown Id.
                    Cache.WriteLog((int)EnumLogType.Error, "Sql:" + strSql, exception.Message);
                }
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return account;
        }
        #endregion

        #region GetList
        /// <summary>
        /// 依科目名稱得到科目資料
        /// </summary>
        /// <param name="accountName">科目名稱</param>
        /// <returns>BELVANIA.Data.AccountInfo</returns>
        /// <returns>科目資料</returns>
        public AccountInfo GetAccountByName(string accountName)
        {
            string strSql = @"SELECT [AccountID]
      ,[AccountName]
      ,[Description]
      ,[AccountTypeID]
      ,[UnaryOperator]
      ,[AccountLevel]
      ,[FlagLeafLevel]
      ,[ParentAccountID]
      ,[Balance]
      ,[FlagDefault]
  FROM [Account]
  WHERE [AccountName] = @AccountName";

            // Reset for the same reason as in GetAccount: the shared field must not leak the
            // previous result.
            account = null;
            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[]{
                    new SqlParameter("@AccountName", SqlDbType.NVarChar)};
                //Set value to parameters
                storedParams[0].Value = accountName;

                try
                {
                    //Execute the sql and get result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, strSql, storedParams);
                    // AccountName is not the key. When several accounts share a name, the first
                    // row the server returns is used, and no ORDER BY decides which.
                    if (reader.Read())
                    {
                        //generate the account object use the result of sql
                        account = new AccountInfo(reader);
                    }
                    reader.Close();
                }
                //catch all errors.
                catch (Exception exception)
                {
                    Cache.WriteLog((int)EnumLogType.Error, "Sql:" + strSql, exception.Message);
                }
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return account;
        }
        #endregion


        #region GetList
        /// <summary>
        /// 查询子科目
        /// </summary>
        /// <param name="parentAccountId">上级科目Id</param>
        /// <returns>BELVANIA.Data.AccountInfo[]</returns>
        /// <returns>子科目资料陈列</returns>
        public List<AccountInfo> GetSubAccounts(string parentAccountId)
        {
            string strSql = @"SELECT [AccountID]
      ,[AccountName]
      ,[Description]
      ,[AccountTypeID]
      ,[UnaryOperator]
      ,[AccountLevel]
      ,[FlagLeafLevel]
      ,[ParentAccountID]
      ,[Balance]
      ,[FlagDefault]
  FROM [Account]
  WHERE [ParentAccountID] = @ParentAccountID";

            // The list is replaced, not cleared, so a result returned by an earlier call is left
            // untouched by the next call.
            accountList = new List<AccountInfo>();

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[] {
                    new SqlParameter("@ParentAccountID", SqlDbType.NVarChar)};
                //Set value to parameters
                storedParams[0].Value = parentAccountId;

                try
                {
                    //Execute the sql and get the result.
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, strSql, storedParams);
                    // An empty list, never null, comes back when the parent has no children, no
                    // connection is available or the query fails.
                    while (reader.Read())
                    {
                        //generate the account object use the result of sql
                        accountList.Add(new AccountInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception exception)
                {
                    Cache.WriteLog((int)EnumLogType.Error, "Sql:" + strSql, exception.Message);
                }
                //close the connection
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return accountList;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert a account information.
        /// </summary>
        /// <param name="accountInfo">Model.AccountInfo|an information object of the account.</param>
        /// <returns>Model.AccountInfo</returns>
        public AccountInfo Insert(AccountInfo accountInfo)
        {
            // AccountID is supplied by the caller and nothing is generated, so the object passed
            // in is returned unchanged.
            string strSql = @"INSERT INTO [Account]
           ([AccountID]
           ,[AccountName]
           ,[Description]
           ,[AccountTypeID]
           ,[UnaryOperator]
           ,[AccountLevel]
           ,[FlagLeafLevel]
           ,[ParentAccountID]
           ,[Balance]
           ,[FlagDefault])
     VALUES
           (@AccountID,
			@AccountName,
			@Description,
			@AccountTypeID,
			@UnaryOperator,
			@AccountLevel,
			@FlagLeafLevel,
			@ParentAccountID,
			@Balance,
			@FlagDefault)";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            // Null is returned only when no connection is obtained. Execution errors are not
            // caught here and reach the caller.
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[] {
                    new SqlParameter("@AccountID", SqlDbType.NVarChar),
                    new SqlParameter("@AccountName", SqlDbType.NVarChar),
                    new SqlParameter("@Description", SqlDbType.NVarChar),
                    new SqlParameter("@AccountTypeID", SqlDbType.Int),
                    new SqlParameter("@UnaryOperator", SqlDbType.NVarChar),
                    new SqlParameter("@AccountLevel", SqlDbType.Int),
                    new SqlParameter("@FlagLeafLevel", SqlDbType.Bit),
                    new SqlParameter("@ParentAccountID", SqlDbType.NVarChar),
                    new SqlParameter("@Balance", SqlDbType.Decimal),
                    new SqlParameter("@FlagDefault", SqlDbType.Bit)};
                //set the value to  parameters. 
                storedParams[0].Value = accountInfo.Id;
                storedParams[1].Value = accountInfo.Name;
                storedParams[2].Value = accountInfo.Description;
                storedParams[3].Value = accountInfo.AccountTypeID;
                storedParams[4].Value = accountInfo.UnaryOperator;
                storedParams[5].Value = accountInfo.AccountLevel;
                storedParams[6].Value = accountInfo.FlagLeafLevel;
                storedParams[7].Value = accountInfo.ParentAccountID;
                storedParams[8].Value = accountInfo.Balance;
                storedParams[9].Value = accountInfo.FlagDefault;

                //Execute the sql.
                try
                {
                    SqlHelper.ExecuteNonQuery(connection, CommandType.Text, strSql, storedParams);
                }
                finally
                {
                    //close the connection
                    ConnectionPool.ConnectionPool.Close(connection);
                }
                //return the result
                return accountInfo;
            }
            //no connection, return null.
            return null;

        }
        #endregion

        #region Update
        /// <summary>
        /// Update the information of the account.
        /// </summary>
        /// <param name="accountInfo">Model.AccountInfo|the information object of the account.</param>
        /// <returns>void</returns>
        public void Update(AccountInfo accountInfo)
        {
            // AccountID is only the match key and cannot be changed by this statement. An Id with
            // no row updates nothing, and the row count is ignored.
            string strSql = @"UPDATE [Account] SET
	[AccountName] = @AccountName,
	[Description] = @Description,
	[AccountTypeID] = @AccountTypeID,
	[UnaryOperator] = @UnaryOperator,
	[AccountLevel] = @AccountLevel,
	[FlagLeafLevel] = @FlagLeafLevel,
	[ParentAccountID] = @ParentAccountID,
	[Balance] = @Balance,
	[FlagDefault] = @FlagDefault
WHERE [AccountID] = @AccountID";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[] {
                    new SqlParameter("@AccountName", SqlDbType.NVarChar),
                    new SqlParameter("@Description", SqlDbType.NVarChar),
                    new SqlParameter("@AccountTypeID", SqlDbType.Int),
                    new SqlParameter("@UnaryOperator", SqlDbType.NVarChar),
                    new SqlParameter("@AccountLevel", SqlDbType.Int),
                    new SqlParameter("@FlagLeafLevel", SqlDbType.Bit),
                    new SqlParameter("@ParentAccountID", SqlDbType.NVarChar),
                    new SqlParameter("@Balance", SqlDbType.Decimal),
                    new SqlParameter("@FlagDefault", SqlDbType.Bit),
                    new SqlParameter("@AccountID", SqlDbType.NVarChar)};
                //Set value to parameters
                storedParams[0].Value = accountInfo.Name;
                storedParams[1].Value = accountInfo.Description;
                storedParams[2].Value = accountInfo.AccountTypeID;
                storedParams[3].Value = accountInfo.UnaryOperator;
                storedParams[4].Value = accountInfo.AccountLevel;
                storedParams[5].Value = accountInfo.FlagLeafLevel;
                storedParams[6].Value = accountInfo.ParentAccountID;
                storedParams[7].Value = accountInfo.Balance;
                storedParams[8].Value = accountInfo.FlagDefault;
                // @AccountID is last in the array, so these indices follow the array's order, not
                // the order of the SQL text.
                storedParams[9].Value = accountInfo.Id;

                //Execute the sql.
                try
                {
                    SqlHelper.ExecuteNonQuery(connection, CommandType.Text, strSql, storedParams);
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
        /// Delete a account.
        /// </summary>
        /// <returns>void</returns>
        public void Delete(AccountInfo accountInfo)
        {
            // An Id with no row deletes nothing and raises no error. Failures propagate to the
            // caller.
            string strSql = @"DELETE FROM [Account]
WHERE [AccountID] = @AccountID";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[] { 
                    new SqlParameter("@AccountID", SqlDbType.NVarChar) };
                //Set value to parameters
                storedParams[0].Value = accountInfo.Id;

                //Execute the sql.
                try
                {
                    SqlHelper.ExecuteNonQuery(connection, CommandType.Text, strSql, storedParams);
                }
                finally
                {
                    //close the connection
                    ConnectionPool.ConnectionPool.Close(connection);
                }
            }
        }
        #endregion

        #region GetBalance
        /// <summary>
        /// Get the balance of the account between a time period.
        /// </summary>
        /// <returns>decimal</returns>
        public decimal GetBalance(AccountMappingInfo accountMappingInfo, MappingEntityTypeInfo mappingEntityTypeInfo, DateTime start, DateTime end)
        {
            // Stays 0 when no connection is obtained.
            decimal result = 0.00M;
            string tableName = mappingEntityTypeInfo.TableName;
            string columnName = mappingEntityTypeInfo.ColumnName;
            string groupColumnName = mappingEntityTypeInfo.GroupColumnName;
            string datetimeColumn = mappingEntityTypeInfo.DatetimeColumn;
            int mappingEntityId = accountMappingInfo.MappingEntityID;

            // The window is half-open, [start, end). A row stamped exactly at end belongs to the
            // next period, so back-to-back periods sharing a boundary count each row once. ISNULL
            // turns the SUM over an empty window into 0 instead of NULL.
            string strSQL =
                "SELECT ISNull(SUM(" + columnName + "),0) FROM " + tableName +
                " WHERE " + groupColumnName + " = " + mappingEntityId +
                " AND " + datetimeColumn + " >= @StartDatetime AND " + datetimeColumn + " < @EndDatetime";

            //Get the connection of connection pool.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //Init storedParams
                storedParams = new SqlParameter[] {
                    new SqlParameter("@StartDatetime", SqlDbType.DateTime),
                    new SqlParameter("@EndDatetime", SqlDbType.DateTime)};
                //Set value to parameters
                storedParams[0].Value = start;
                storedParams[1].Value = end;

                try
                {
                    // ExecuteScalar returns object; Convert.ToDecimal takes the sum of any numeric
                    // column type. A query error reaches the caller.
                    result = Convert.ToDecimal(SqlHelper.ExecuteScalar(connection, CommandType.Text, strSQL, storedParams));
                }
                finally
                {
                    //close the connection
                    ConnectionPool.ConnectionPool.Close(connection);
                }
            }

            return result;
        }
        #endregion

        #region GeneralLedgerInfo
        /// <summary>
        /// 检查对应总账是否存在
        /// </summary>
        /// <param name="account">科目结构</param>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns>Ture：不存在</returns>
        public bool HasGeneralLedgerInfo(AccountInfo account, DateTime start, DateTime end)
        {
            // Uses the same half-open window and AccountID as DeleteGeneralLedgerInfo, so this
            // counts exactly the rows that delete would remove.
            string strSQL =
                "select count(*) from GeneralLedger where AccountID = @AccountID and TransactionDate >= @StartDatetime and TransactionDate < @EndDatetime";

            storedParams = new SqlParameter[] {
                    new SqlParameter("@AccountID", SqlDbType.NVarChar),
                    new SqlParameter("@StartDatetime", SqlDbType.DateTime),
                    new SqlParameter("@EndDatetime", SqlDbType.DateTime)};

            //set value to the parameter object 
            storedParams[0].Value = account.Id;
            storedParams[1].Value = start;
            storedParams[2].Value = end;

            //with try catch for any error handling
            try
            {
                //Get the connection from the connection pool
                SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                // Returns true only when no ledger row exists in the window. Existing rows give
                // false.
                if (connection != null)
                {
                    //execute query
                    int count;
                    try
                    {
                        count = (int)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, strSQL, storedParams);
                    }
                    finally
                    {
                        //close the connection of connection pool
                        ConnectionPool.ConnectionPool.Close(connection);
                    }

                    //check whether exist of GeneralLedger
                    if (count == 0)
                        return true;
                    else
                        return false;
                }
            }
            catch
            {
            }
            // Also reached when there is no connection or any exception occurs, so those cases
            // return false as well.
            return false;
        }

        /// <summary>
        /// 删除对应总账记录
        /// </summary>
        /// <param name="account">科目结构</param>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        public void DeleteGeneralLedgerInfo(AccountInfo account, DateTime start, DateTime end)
        {
            // Removes the rows HasGeneralLedgerInfo counts for the same arguments. Errors are not
            // caught and propagate to the caller.
            string strSQL =
                "delete from GeneralLedger where AccountID = @AccountID and TransactionDate >= @StartDatetime and TransactionDate < @EndDatetime";

            storedParams = new SqlParameter[] {
                    new SqlParameter("@AccountID", SqlDbType.NVarChar),
                    new SqlParameter("@StartDatetime", SqlDbType.DateTime),
                    new SqlParameter("@EndDatetime", SqlDbType.DateTime)};

            //set value to the parameter object 
            storedParams[0].Value = account.Id;
            storedParams[1].Value = start;
            storedParams[2].Value = end;

            //Get the connection from the connection pool
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                //execute query
                try
                {
                    SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSQL, storedParams);
                }
                finally
                {
                    //close the connection of connection pool
                    ConnectionPool.ConnectionPool.Close(connection);
                }
            }
        }
        #endregion
    }
}
