/*
 * Reads and writes rows of the Configuration and SyncData tables by building SQL text with
 * StringBuilder and running it through SqlHelper on connections from ConnectionPool. Reads skip
 * rows whose FlagBeDeleted is '1'. The condition-based Delete is a soft delete that sets that
 * flag, while the ConfigItem/connection-string Delete removes the row. A condition argument is a
 * raw SQL fragment appended after an AND, whereas single values are quoted through SqlEscape.
 * Results are stored in the instance fields configurationInfo and configurationInfos, so one
 * instance's calls share them. Overloads without a connection take one from the pool and forward
 * it to the overload that accepts a connection, which releases it when done.
 */
using BELVANIA.ConnectionPool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA.Data
{
    /// <summary>
    /// Holds no connection of its own: each call builds its statement, gets or receives a
    /// connection, and releases it before returning. The two result fields at the bottom are
    /// reused, so concurrent calls on one instance write to the same list and the same field.
    /// </summary>
    [Serializable()]
    public class ConfigurationDAL
    {
        public ConfigurationDAL()
        {
        }

        #region public methord

        /// <summary>
        /// get configurationinfo list by condition
        /// </summary>
        public List<ConfigurationInfo> GetConfigurationInfos(string condition)
        {
            // The condition is inserted verbatim, so it must be valid SQL that quotes its own
            // values. For example, "[ConfigItem] = 'A'" makes the text end in WHERE
            // [FlagBeDeleted] = '0' AND [ConfigItem] = 'A', while null or empty ends at the
            // deleted-flag filter.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ValueTypeID],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[Configuration]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sbSql.ToString();

            // The shared configurationInfos field is emptied and refilled rather than replaced by
            // a new list, so a list returned by an earlier call on this instance changes too.
            configurationInfos.Clear();

            // When the pool gives no connection the query is skipped and the list just cleared
            // comes back empty.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        configurationInfos.Add(new ConfigurationInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Any failure while reading is logged with the SQL text and swallowed; rows
                    // added before the failure stay in the list, and the connection is still
                    // handed back to the pool below.
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return configurationInfos;
        }

        /// <summary>
        /// get configurationinfo list by condition
        /// </summary>
        public List<ConfigurationInfo> GetConfigurationInfos(string condition, int count)
        {
            StringBuilder sbSql = new StringBuilder();
            // TOP takes count as given: 5 yields SELECT TOP 5 and 0 yields no rows. A negative
            // count makes SQL Server reject the statement, which the catch logs, and the list
            // comes back empty.
            sbSql.AppendFormat("SELECT TOP {0}{1}", count, System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ValueTypeID],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[Configuration]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sbSql.ToString();

            // This is the same shared list as in the unlimited overload, so either overload's
            // result replaces the other's.
            configurationInfos.Clear();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    while (reader.Read())
                    {
                        configurationInfos.Add(new ConfigurationInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return configurationInfos;
        }


        /// <summary>
        /// 获取指定数据库的组织配置信息
        /// </summary>
        public ConfigurationInfo GetConfigurationInfo(string condition, SqlConnection sqlConn)
        {
            // Runs the same single-row query on the caller's connection instead of a pooled one,
            // and passes that connection to ConnectionPool.Close at the end, so this call releases
            // the caller's connection.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ValueTypeID],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[Configuration] with_no_lock {0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sbSql.ToString();

            // Reset first, so a missing row, a null connection or a failed query all return null
            // rather than an earlier call's result.
            configurationInfo = null;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    // Only the first matching row is read. If the condition matches several rows
                    // the rest are ignored, and with no ORDER BY the server decides which row
                    // comes first.
                    if (reader.Read())
                    {
                        configurationInfo = new ConfigurationInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return configurationInfo;
        }

        public string GetValueByKey(string Key)
        {
            // Looks up SyncData, a key/value table with no deleted flag, by key; the key is quoted
            // after SqlEscape doubles its single quotes.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[Value]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[SyncData] {0}", System.Environment.NewLine);
            sbSql.AppendFormat("WHERE [Key] = '{0}' ", SqlEscape(Key));

            string sql = sbSql.ToString();

            // An empty string is returned for a missing key, a null connection and any error
            // alike, so callers cannot tell these apart.
            string result = string.Empty;


            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);

                    if (reader.Read())
                    {
                        // A NULL Value makes GetString throw; the catch logs it and the empty
                        // result stands.
                        result = reader.GetString(0);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return result;
        }


        /// <summary>
        /// 根据key去更新配置变量的值
        /// </summary>
        public bool UpdateByKey(string Key, string Value)
        {
            // Works as an upsert: it first tries to UPDATE the row with this key and, only if no
            // row changed, clears the builder and INSERTs a new pair on the same connection.
            // Example: key absent, UPDATE affects 0, INSERT affects 1, returns true; key present,
            // UPDATE affects 1, no insert, returns true.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE [dbo].[SyncData] SET{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[Value] = N'{0}'{1}", SqlEscape(Value), System.Environment.NewLine);
            sbSql.AppendFormat("WHERE{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[Key] = '{0}'{1}", SqlEscape(Key), System.Environment.NewLine);

            string sql = sbSql.ToString();
            int iResult = 0;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    iResult = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                    // A result below 1 means no row had the key. Several rows sharing the key
                    // would all be updated, and the insert is skipped.
                    if (iResult < 1)
                    {
                        sbSql.Remove(0, sbSql.Length);
                        sbSql.AppendFormat("Insert Into [dbo].[SyncData] ([Key],[Value]){0}", System.Environment.NewLine);
                        sbSql.AppendFormat("Values ('{0}','{1}') {2}", SqlEscape(Key), SqlEscape(Value), System.Environment.NewLine);

                        sql = sbSql.ToString();
                        iResult = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                    }
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            // Returns false for a null connection or any exception, since iResult then still holds
            // 0.
            return iResult > 0;
        }


        /// <summary>
        /// get configurationinfo by condition
        /// </summary>
        public ConfigurationInfo GetConfigurationInfo(string condition)
        {
            // Runs the same query as the connection-taking overload but on a pooled connection.
            // The query is also skipped when that connection's connection string is empty.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ValueTypeID],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[Configuration] with_no_lock {0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = sbSql.ToString();

            configurationInfo = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null && !string.IsNullOrEmpty(sqlConn.ConnectionString))
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
                    if (reader.Read())
                    {
                        configurationInfo = new ConfigurationInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog(ExceptionLevel.Error, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return configurationInfo;
        }

        /// <summary>
        /// is exist the configuration
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            // Selects a constant for each matching row, so the result depends only on whether the
            // first Read succeeds. With an empty condition it is true when any non-deleted row
            // exists; errors and a null connection give false.
            sbSql.AppendFormat("SELECT 'X'{0}", System.Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[Configuration]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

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
        /// update the configuration
        /// </summary>
        public void Update(ConfigurationInfo configurationInfo, SqlConnection sqlConn)
        {
            // Overwrites the row whose ConfigItem equals ConfigName with every value from the info
            // object. FlagSyncToServer is always set to the formatted false, 'False', which SQL
            // Server converts to bit 0. No row is added when the name is absent; InsertUpdate
            // covers that case.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE [dbo].[Configuration] SET{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue] = N'{0}',{1}", SqlEscape(configurationInfo.ConfigValue), System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync] = N'{0}',{1}", SqlEscape(configurationInfo.FlagSync), System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese] = N'{0}',{1}", SqlEscape(configurationInfo.DescriptionChinese), System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish] = N'{0}',{1}", SqlEscape(configurationInfo.DescriptionEnglish), System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSyncToServer]='{0}',{1} ", false, System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ValueTypeID] = '{0}'{1}", SqlEscape(configurationInfo.ValueTypeID), System.Environment.NewLine);
            sbSql.AppendFormat("WHERE{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem] = '{0}'{1}", SqlEscape(configurationInfo.ConfigName), System.Environment.NewLine);

            string sql = sbSql.ToString();

            // Unlike the read methods, errors from ExecuteNonQuery are not caught here and reach
            // the caller.
            SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
            ConnectionPool.ConnectionPool.Close(sqlConn);
        }

        public void Update(ConfigurationInfo configurationInfo)
        {
            // Takes a pooled connection, which the two-argument overload releases.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            Update(configurationInfo, conn);

        }

        public ConfigurationInfo Insert(ConfigurationInfo configurationInfo, SqlConnection sqlConn)
        {
            StringBuilder sbSql = new StringBuilder();
            // The column list and the value list are built in the same order, so a column added to
            // one must be added at the same position in the other. SynchronizationTableID appears
            // in both only when the connection is non-null and its database name differs from the
            // one in the check.
            sbSql.AppendFormat("INSERT INTO [dbo].[Configuration] ({0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigItem],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[ConfigValue],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSync],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionChinese],{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[DescriptionEnglish],{0}", System.Environment.NewLine);
            if (sqlConn != null && sqlConn.Database != "IntelliConsole")
            {
                sbSql.AppendFormat("\t\t[SynchronizationTableID],{0}", System.Environment.NewLine);
            }
            sbSql.AppendFormat("\t\t[ValueTypeID]{0}", System.Environment.NewLine);
            sbSql.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.ConfigName), System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.ConfigValue), System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.FlagSync), System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.DescriptionChinese), System.Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.DescriptionEnglish), System.Environment.NewLine);
            if (sqlConn != null && sqlConn.Database != "IntelliConsole")
            {
                sbSql.AppendFormat("\t\tN'{0}',{1}", SqlEscape(configurationInfo.SynchronizationTableID), System.Environment.NewLine);
            }
            sbSql.AppendFormat("\t\t'{0}'{1}", SqlEscape(configurationInfo.ValueTypeID), System.Environment.NewLine);
            sbSql.AppendFormat("){0}", System.Environment.NewLine);

            string sql = sbSql.ToString();

            // Returns the same info object on success, or null without running anything when there
            // is no connection. Errors from the insert propagate.
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                return configurationInfo;
            }
            return null;
        }

        public ConfigurationInfo Insert(ConfigurationInfo configurationInfo)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            return Insert(configurationInfo, conn);
        }

        public void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder sbSql = new StringBuilder();
            // Soft-deletes by setting FlagBeDeleted to '1', which the read methods filter out, and
            // resets FlagSyncToServer to 'False'. Without a condition there is no WHERE, so every
            // row in Configuration is marked.
            sbSql.AppendFormat("UPDATE [Configuration]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", System.Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sql = sbSql.ToString();

            // A null connection argument is replaced by a pooled one.
            SqlConnection conn = sqlConn ?? ConnectionPool.ConnectionPool.Get();

            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }


        /// <summary>
        /// 删除指定配置数据库中的配置信息
        /// </summary>
        public bool Delete(string ConfigItem, string ConnString)
        {
            StringBuilder sbSql = new StringBuilder();
            // Removes the row outright instead of flagging it, on a connection opened from the
            // given connection string rather than the default pool connection.
            sbSql.AppendFormat("Delete From [Configuration]{0}", System.Environment.NewLine);
            sbSql.AppendFormat("   Where [ConfigItem] = '{0}' {1}", SqlEscape(ConfigItem), System.Environment.NewLine);

            string sql = sbSql.ToString();

            SqlServer sqlServer = new SqlServer();
            //根据传递的连接字符串获取连接
            SqlConnection conn = ConnectionPool.ConnectionPool.Get(ConnString, "ConfigurationDAL.Delete");
            if (conn != null)
            {
                sqlServer.Connection = conn;
                var iRslt = sqlServer.Execute(sql);
                ConnectionPool.ConnectionPool.Close(conn);
                // True only when SqlServer.Execute reports more than zero, so a missing item
                // yields false, as does a connection that could not be obtained.
                return iRslt > 0;
            }
            else return false;
        }


        public void Delete(string condition)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, conn);
        }

        /// <summary>
        /// 获取指定数据库中的指定名称的参数的值
        /// </summary>
        public ConfigurationInfo GetConfigItem(string configItemName, SqlConnection sqlConn)
        {
            // Builds an equality condition with the name's quotes doubled: a name O'K gives
            // [ConfigItem] = 'O''K'. The result is the first non-deleted match, or null.
            string condition = string.Format("[ConfigItem] = '{0}'", SqlEscape(configItemName));

            return GetConfigurationInfo(condition, sqlConn);
        }

        public ConfigurationInfo GetConfigItem(string configItemName)
        {
            string condition = string.Format("[ConfigItem] = '{0}'", SqlEscape(configItemName));

            return GetConfigurationInfo(condition);
        }

        public void InsertUpdate(ConfigurationInfo configurationInfo)
        {
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            InsertUpdate(configurationInfo, conn);
        }


        public void InsertUpdate(ConfigurationInfo configurationInfo, SqlConnection sqlConn)
        {
            // Without a connection nothing happens, so InsertUpdate(info) with an empty pool does
            // nothing and reports nothing.
            if (sqlConn == null)
                return;

            string configurationConnectionString = sqlConn.ConnectionString;

            string condition = string.Format("[ConfigItem] = '{0}'", SqlEscape(configurationInfo.ConfigName));
            // Looks for an existing non-deleted row with the same ConfigItem first. When one is
            // found, its stored ValueTypeID overwrites the one on the passed object, so this path
            // never changes a row's value type, and Update writes the rest. Otherwise Insert adds
            // the row.
            ConfigurationInfo configurationInfoTemp = GetConfigurationInfo(condition, sqlConn);
            if (configurationInfoTemp != null)
            {
                configurationInfo.ValueTypeID = configurationInfoTemp.ValueTypeID;
                Update(configurationInfo, sqlConn);
            }
            else
            {
                Insert(configurationInfo, sqlConn);
            }

            // The connection is disposed at the end whichever branch ran.
            if (sqlConn != null)
                sqlConn.Dispose();
        }

        /// <summary>
        /// Soft-deletes by the info's ConfigName through the condition overload, using a pooled
        /// connection when none is given.
        /// </summary>
        public void Delete(ConfigurationInfo configurationInfo, SqlConnection sqlConn)
        {
            SqlConnection conn = sqlConn ?? ConnectionPool.ConnectionPool.Get();
            string condition = string.Format("[ConfigItem] = '{0}'", SqlEscape(configurationInfo.ConfigName));
            Delete(condition, conn);
        }

        #endregion

        #region private member

        /// <summary>
        /// Converts any value with Convert.ToString, which gives an empty string for null, then
        /// doubles each single quote so the text can sit inside '...' literals; it's becomes it''s.
        /// </summary>
        private static string SqlEscape(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Holds the last single-row result; each GetConfigurationInfo call on this instance
        /// overwrites it.
        /// </summary>
        ConfigurationInfo configurationInfo = null;

        /// <summary>
        /// The list returned by both GetConfigurationInfos overloads; it is cleared and refilled on
        /// each call, never replaced.
        /// </summary>
        List<ConfigurationInfo> configurationInfos = new List<ConfigurationInfo>();
        #endregion

    }
}
