/*
 * Reads and writes rows of the ModifierGroup table by building T-SQL text in a StringBuilder and
 * running it through SqlHelper on a connection borrowed from ConnectionPool. The three read
 * methods always add [FlagBeDeleted] = '0', so rows marked deleted never come back, and any caller
 * condition is appended after AND exactly as given. Single-row lookups are cached under a key that
 * joins cacheVersion and the condition text. Update, Insert and Delete raise cacheVersion once
 * their statement has run, so those earlier keys stop matching. The instance methods at the end
 * only turn an ID or a name into a condition and pass it to the static methods.
 */
using BELVANIA.ConnectionPool;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;

namespace BELVANIA.Data
{
    /// <summary>
    /// Instances carry no fields of their own; every instance works through the same static cache
    /// field and version counter, so separate instances never have separate caches.
    /// </summary>
    [Serializable]
    public class ModifierGroupDAL
    {
        #region 静态属性
        /// <summary>
        /// Shared scratch slot for GetModifierGroupInfo: it is reset to null before each uncached
        /// query and then filled from the first row read, and every caller uses this one field.
        /// </summary>
        static ModifierGroupInfo modifierGroupInfo = null;
        // Part of every lookup's cache key: each write raises it, so lookups cached before a write are not used after it
        static int cacheVersion = 0;
        #endregion 静态属性

        #region 私有方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; for example
            // Chef's Picks becomes Chef''s Picks, which SQL Server reads back as the original
            // text.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion 私有方法

        #region 静态方法
        /// <summary>
        /// 按条件获取ModifierGroup信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>返回ModifierGroup数组</returns>
        public static List<ModifierGroupInfo> GetModifierGroupInfos(string condition)
        {
            StringBuilder builder = new StringBuilder();

            // The nine columns selected here make up each row handed to the ModifierGroupInfo
            // constructor below; a column dropped from this list is missing from that row.
            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupName],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[DefaultModifierID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[NameDisplayType],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagAddPriceToProduct]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroup]{0}", Environment.NewLine);

            // The condition must be a complete SQL predicate with its own quoting, because nothing
            // here escapes it; a null or empty condition leaves only the soft-delete filter, so
            // every live row matches.
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' ");


            // The leading space is needed because the WHERE line ends without a line break; with
            // condition [ModifierGroupID] = '3' the text becomes ... AND [ModifierGroupID] = '3'
            // Order By ModifierGroupID.
            builder.AppendFormat(" Order By ModifierGroupID");

            string strSql = builder.ToString();
            List<ModifierGroupInfo> modifierGroupInfos = new List<ModifierGroupInfo>();
            // When the pool hands back no connection, no query runs and the empty list is
            // returned, which the caller cannot tell apart from a query that matched nothing.
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        connection,
                        System.Data.CommandType.Text,
                        strSql);

                    // Each row read becomes one ModifierGroupInfo, in ModifierGroupID order.
                    while (reader.Read())
                    {
                        modifierGroupInfos.Add(new ModifierGroupInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    // The failure is logged together with the full SQL text and not rethrown, so
                    // any rows added before the error stay in the returned list.
                    Cache.WriteLog(BELVANIA.LogType.Error, "Sql:" + strSql, e.Message);
                }
                // Placed after the try/catch so the connection is handed back to the pool both
                // after a normal read and after a caught exception.
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return modifierGroupInfos;
        }

        /// <summary>
        /// 按条件获取ModifierGroup信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="count">取出最前的几条记录</param>
        /// <returns>返回ModifierGroup数组</returns>
        public static List<ModifierGroupInfo> GetModifierGroupInfos(string condition,int count)
        {
            StringBuilder builder = new StringBuilder();

            // The count is formatted straight into the TOP clause: 0 returns no rows, and a
            // negative value makes SQL Server reject the statement, which the catch below logs
            // before returning an empty list.
            builder.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupName],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[DefaultModifierID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[NameDisplayType],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagAddPriceToProduct]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroup]{0}", Environment.NewLine);

            // No ORDER BY follows this variant, so SQL Server decides which rows fill the TOP
            // count.
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
            List<ModifierGroupInfo> modifierGroupInfos = new List<ModifierGroupInfo>();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        connection,
                        System.Data.CommandType.Text,
                        strSql);

                    while (reader.Read())
                    {
                        modifierGroupInfos.Add(new ModifierGroupInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(BELVANIA.LogType.Error, "Sql:" + strSql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return modifierGroupInfos;
        }

        /// <summary>
        /// 按条件获取ModifierGroup信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>返回ModifierGroup</returns>
        public static ModifierGroupInfo GetModifierGroupInfo(string condition)
        {
            // With cacheVersion 2 and condition [ModifierGroupID] = '5', the key is
            // 2:[ModifierGroupID] = '5'; after one write the version is 3 and the same condition
            // builds a new key.
            string key = cacheVersion + ":" + condition;
            if (Cache.ContainsKey(key))
            {
                // 预取得ModifierGroup完整信息
                return Cache.Get(key) as ModifierGroupInfo;
            }
            else
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendFormat("SELECT {0}", Environment.NewLine);
                builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[ModifierGroupName],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[DefaultModifierID],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[NameDisplayType],{0}", Environment.NewLine);
                builder.AppendFormat("\t\t[FlagAddPriceToProduct]{0}", Environment.NewLine);
                builder.AppendFormat("FROM [dbo].[ModifierGroup]{0}", Environment.NewLine);

                if (!string.IsNullOrEmpty(condition))
                    builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
                else
                    builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

                string strSql = builder.ToString();
                // Cleared first so that a missing row, a missing connection or a failed query
                // yields null rather than the result of an earlier call.
                modifierGroupInfo = null;
                SqlConnection connection = ConnectionPool.ConnectionPool.Get();
                if (connection != null)
                {
                    try
                    {
                        SqlDataReader reader = SqlHelper.ExecuteReader(
                            connection,
                            System.Data.CommandType.Text,
                            strSql);

                        // Only the first row is read; if the condition matches several rows, the
                        // others are ignored, and with no ORDER BY SQL Server picks which one
                        // comes first.
                        if (reader.Read())
                        {
                            modifierGroupInfo = new ModifierGroupInfo(reader);
                        }

                        reader.Close();
                    }
                    catch (Exception e)
                    {
                        Cache.WriteLog(BELVANIA.LogType.Error, "Sql:" + strSql, e.Message);
                    }
                    ConnectionPool.ConnectionPool.Close(connection);
                }
                // The outcome is stored whatever it is, including null when no row was read or the
                // query failed, and it is served under this key until the next write raises
                // cacheVersion.
                Cache.Set(key, modifierGroupInfo);
                return modifierGroupInfo;
            }
        }

        /// <summary>
        /// 按条件查看ModifierGroup信息是否存在
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>True:存在 / False:不存在</returns>
        public static bool IsExist(string condition)
        {
            StringBuilder builder = new StringBuilder();

            // The selected value itself is never read; only whether at least one row comes back
            // matters.
            builder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroup]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
            // Stays false when no connection is available or the query throws, so in both cases
            // the answer reads as not found.
            bool valid = false;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        connection,
                        System.Data.CommandType.Text,
                        strSql);

                    if (reader.Read())
                    {
                        valid = true;
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(BELVANIA.LogType.Error, "Sql:" + strSql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return valid;
        }

        /// <summary>
        /// Overwrites every column of the row with the given ModifierGroupID using the entity's
        /// current values; unlike the reads, it has no FlagBeDeleted filter, so it also reaches
        /// rows marked deleted and can set the flag back.
        /// </summary>
        public static void Update(ModifierGroupInfo modifierGroupInfo)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("UPDATE [dbo].[ModifierGroup] SET{0}", Environment.NewLine);
            // Only the two free-text fields pass through EscapeSql; the other values are written
            // using their default string form.
            builder.AppendFormat("\t\t[ModifierGroupName] = N'{0}',{1}", EscapeSql(modifierGroupInfo.ModifierGroupName), Environment.NewLine);
            builder.AppendFormat("\t\t[DefaultModifierID] = N'{0}',{1}", modifierGroupInfo.DefaultModifierID, Environment.NewLine);
            builder.AppendFormat("\t\t[MinimumSelection] = N'{0}',{1}", modifierGroupInfo.MinimumSelection, Environment.NewLine);
            builder.AppendFormat("\t\t[MaximumSelection] = N'{0}',{1}", modifierGroupInfo.MaximumSelection, Environment.NewLine);
            builder.AppendFormat("\t\t[Description] = N'{0}',{1}", EscapeSql(modifierGroupInfo.Description), Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted] = '{0}',{1}", modifierGroupInfo.FlagBeDeleted, Environment.NewLine);
            builder.AppendFormat("\t\t[NameDisplayType] = '{0}',{1}", modifierGroupInfo.NameDisplayType, Environment.NewLine);
            // Every update also clears FlagSyncToServer: false is formatted as False, a string SQL
            // Server accepts for a bit column.
            builder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            builder.AppendFormat("\t\t[FlagAddPriceToProduct] = '{0}'{1}", modifierGroupInfo.FlagAddPriceToProduct, Environment.NewLine);
            builder.AppendFormat("WHERE{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID] = '{0}'{1}", modifierGroupInfo.ModifierGroupID, Environment.NewLine);

            string strSql = builder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // An exception from this call goes to the caller before cacheVersion++ runs, so
                // cached lookups made before it remain valid.
                SqlHelper.ExecuteNonQuery(
                    connection,
                    System.Data.CommandType.Text,
                    strSql);
                // Raised after the write so that later lookups miss the cache and read the changed
                // row.
                cacheVersion++;
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Adds one row and returns the same entity with its new ID set; the ID column is left out
        /// of the insert so the server assigns it.
        /// </summary>
        public static ModifierGroupInfo Insert(ModifierGroupInfo modifierGroupInfo)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("INSERT INTO [dbo].[ModifierGroup] ({0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupName],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[DefaultModifierID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[NameDisplayType],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagAddPriceToProduct]{0}", Environment.NewLine);
            builder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", EscapeSql(modifierGroupInfo.ModifierGroupName), Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupInfo.DefaultModifierID, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupInfo.MinimumSelection, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupInfo.MaximumSelection, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", EscapeSql(modifierGroupInfo.Description), Environment.NewLine);
            // The caller's FlagBeDeleted value is stored as given, and the read methods only
            // return the row if that value is '0'.
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupInfo.FlagBeDeleted, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupInfo.NameDisplayType, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}'{1}", modifierGroupInfo.FlagAddPriceToProduct, Environment.NewLine);
            builder.AppendFormat("){0}", Environment.NewLine);
            // Running in the same batch as the INSERT, SCOPE_IDENTITY returns the identity value
            // this insert just created, and the CAST makes ExecuteScalar give back an int that the
            // unboxing below accepts.
            builder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string strSql = builder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                int modifierGroupID = (int)SqlHelper.ExecuteScalar(
                    connection,
                    System.Data.CommandType.Text,
                    strSql);
                cacheVersion++;
                ConnectionPool.ConnectionPool.Close(connection);

                // The entity passed in is changed in place, so the caller's object now carries the
                // database ID.
                modifierGroupInfo.ModifierGroupID = modifierGroupID;
                return modifierGroupInfo;
            }

            // A null result means no connection was available and no row was inserted.
            return null;
        }

        /// <summary>
        /// Deletes softly: matching rows stay in the table with FlagBeDeleted set to '1', which
        /// makes every read method skip them, and FlagSyncToServer is cleared as in Update.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("UPDATE [ModifierGroup]{0}", Environment.NewLine);
            builder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            // With a null or empty condition no WHERE clause is written, so the UPDATE marks every
            // row in the table as deleted.
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE {0}", condition);

            string strSql = builder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(
                    connection,
                    System.Data.CommandType.Text,
                    strSql);
                cacheVersion++;
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        #endregion 静态方法

        #region 路由方法

        /// <summary>
        /// 通过ID取指定的定制分类整体信息
        /// </summary>
        /// <param name="modifierGroupId">定制分类ID</param>
        /// <returns>定制分类信息</returns>
        public ModifierGroupInfo GetModifierGroup(int modifierGroupId)
        {
            // The ID is quoted as text, and SQL Server converts it back when comparing; ID 5 gives
            // [ModifierGroupID] = '5', which also becomes the cache key text in
            // GetModifierGroupInfo.
            string condition = string.Format("[ModifierGroupID] = '{0}'", modifierGroupId);
            ModifierGroupInfo mdinfo = GetModifierGroupInfo(condition);
            return mdinfo;
        }

        /// <summary>
        /// 通过名称取指定的定制分类整体信息
        /// </summary>
        /// <param name="modifierGroupName">定制分类名称</param>
        /// <returns>定制分类整体信息</returns>
        public ModifierGroupInfo GetModifierGroup(string modifierGroupName)
        {
            // The name is escaped because this method builds the literal itself; Chef's Picks
            // gives [ModifierGroupName] = 'Chef''s Picks'.
            string condition = string.Format("[ModifierGroupName] = '{0}'", EscapeSql(modifierGroupName));
            ModifierGroupInfo mdinfo = GetModifierGroupInfo(condition);
            return mdinfo;
        }

        /// <summary>
        /// 取得ModifierGroup列表
        /// </summary>
        /// <returns>ModifierGroup列表</returns>
        public List<ModifierGroupInfo> GetAllModifierGroups()
        {
            // A null condition gives every live row, ordered by ModifierGroupID.
            return GetModifierGroupInfos(null);
        }

        /// <summary>
        /// 删除数据信息
        /// </summary>
        /// <param name="modifierGroupInfo">数据实体</param>
        public void Delete(ModifierGroupInfo modifierGroupInfo)
        {
            // Only the entity's ModifierGroupID is read; the object itself is not changed, so its
            // FlagBeDeleted keeps its old value after the call.
            string condition = string.Format("[ModifierGroupID] = '{0}'", modifierGroupInfo.ModifierGroupID);
            // Resolves to the static Delete(string), which raises cacheVersion so a cached lookup
            // of this group is no longer served.
            Delete(condition);
        }
        #endregion 路由方法
    }
}
