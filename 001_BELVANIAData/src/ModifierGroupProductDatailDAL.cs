/*
 * Reads and writes dbo.ModifierGroupProductDatail, whose rows link a ProductID to a
 * ModifierGroupID. Each method builds SQL text and runs it on a pooled connection, which is
 * returned after use. Reads add [FlagBeDeleted] = '0' to every WHERE clause, and Delete only sets
 * that flag to '1', so a link is hidden rather than removed. Conditions passed in are raw SQL
 * fragments, and the instance methods build them from a product, group or link ID. Unlike
 * ModifierGroupDAL, single-row lookups here always query the database, and no list query sorts its
 * rows.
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
    /// Static query methods plus instance wrappers that keep no state, so any instance behaves the
    /// same.
    /// </summary>
    [Serializable]
    public class ModifierGroupProductDatailDAL
    {
        #region 静态属性
        /// <summary>
        /// Shared by all calls of GetModifierGroupProductDatailInfo. Each query resets it to null
        /// and then sets it to the first row read.
        /// </summary>
        static ModifierGroupProductDatailInfo modifierGroupProductDatailInfo = null;
        #endregion 静态属性

        #region 静态方法
        /// <summary>
        /// 按条件获取ModifierGroupProductDatail信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>返回ModifierGroupProductDatail数组</returns>
        public static List<ModifierGroupProductDatailInfo> GetModifierGroupProductDatailInfos(string condition)
        {
            // Each row returned for this column list is handed as it is to the
            // ModifierGroupProductDatailInfo constructor, so the list and that constructor must
            // change together.
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupProductDatailID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroupProductDatail]{0}", Environment.NewLine);

            // The condition is appended verbatim after AND. For example, "[ProductID] = '12'"
            // gives WHERE [FlagBeDeleted] = '0' AND [ProductID] = '12'. A null or empty condition
            // returns every undeleted link, in no fixed order.
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
            List<ModifierGroupProductDatailInfo> modifierGroupProductDatailInfos = new List<ModifierGroupProductDatailInfo>();
            // With no connection there is no query and no log entry, and the empty list is
            // returned.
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
                        modifierGroupProductDatailInfos.Add(new ModifierGroupProductDatailInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    // Errors are logged with the SQL text and message. The method still returns,
                    // with any rows read before the failure.
                    Cache.WriteLog(LogType.Error, "Sql:" + strSql, e.Message);
                }
                // This call sits after the try/catch, so the connection returns to the pool after
                // success and after a caught error alike.
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return modifierGroupProductDatailInfos;
        }

        /// <summary>
        /// 按条件获取ModifierGroupProductDatail信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="count">取出最前的几条记录</param>
        /// <returns>返回ModifierGroupProductDatail数组</returns>
        public static List<ModifierGroupProductDatailInfo> GetModifierGroupProductDatailInfos(string condition,int count)
        {
            StringBuilder builder = new StringBuilder();

            // A count of 5 emits SELECT TOP 5, and 0 returns nothing. With no ORDER BY, the server
            // chooses which rows are taken.
            builder.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupProductDatailID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroupProductDatail]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
            List<ModifierGroupProductDatailInfo> modifierGroupProductDatailInfos = new List<ModifierGroupProductDatailInfo>();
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
                        modifierGroupProductDatailInfos.Add(new ModifierGroupProductDatailInfo(reader));
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.Error, "Sql:" + strSql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return modifierGroupProductDatailInfos;
        }

        /// <summary>
        /// 按条件获取ModifierGroupProductDatail信息
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>返回ModifierGroupProductDatail</returns>
        public static ModifierGroupProductDatailInfo GetModifierGroupProductDatailInfo(string condition)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("SELECT {0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupProductDatailID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroupProductDatail]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
            // Cleared first so that a miss, a failed query or a missing connection returns null
            // rather than the previous call's row.
            modifierGroupProductDatailInfo = null;
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(
                        connection,
                        System.Data.CommandType.Text,
                        strSql);

                    // Only the first matching row is kept. Nothing is cached, so every call runs
                    // the query.
                    if (reader.Read())
                    {
                        modifierGroupProductDatailInfo = new ModifierGroupProductDatailInfo(reader);
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.Error, "Sql:" + strSql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }

            return modifierGroupProductDatailInfo;
        }

        /// <summary>
        /// 按条件查看ModifierGroupProductDatail信息是否存在
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns>True:存在 / False:不存在</returns>
        public static bool IsExist(string condition)
        {
            StringBuilder builder = new StringBuilder();

            // A constant column is enough, since the method only checks whether any row comes
            // back.
            builder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            builder.AppendFormat("FROM [dbo].[ModifierGroupProductDatail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                builder.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = builder.ToString();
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

                    // True on the first undeleted match. A failure or a missing connection yields
                    // false.
                    if (reader.Read())
                    {
                        valid = true;
                    }

                    reader.Close();
                }
                catch (Exception e)
                {
                    Cache.WriteLog(LogType.Error, "Sql:" + strSql, e.Message);
                }
                ConnectionPool.ConnectionPool.Close(connection);
            }
            return valid;
        }

        /// <summary>
        /// Rewrites ProductID, ModifierGroupID and FlagBeDeleted of the link with this ID and marks
        /// it unsynced; the ID itself is never changed. There is no try/catch, so a database error
        /// reaches the caller.
        /// </summary>
        public static void Update(ModifierGroupProductDatailInfo modifierGroupProductDatailInfo)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("UPDATE [dbo].[ModifierGroupProductDatail] SET{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ProductID] = N'{0}',{1}", modifierGroupProductDatailInfo.ProductID, Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID] = N'{0}',{1}", modifierGroupProductDatailInfo.ModifierGroupID, Environment.NewLine);
            // false is formatted as False, so the column gets N'False' on every update.
            builder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", modifierGroupProductDatailInfo.FlagBeDeleted, Environment.NewLine);
            builder.AppendFormat("WHERE{0}", Environment.NewLine);
            // The only filter is the link ID. If no row has that ID, the statement changes nothing
            // and raises no error.
            builder.AppendFormat("\t\t[ModifierGroupProductDatailID] = '{0}'{1}", modifierGroupProductDatailInfo.ModifierGroupProductDatailID, Environment.NewLine);

            string strSql = builder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(
                    connection,
                    System.Data.CommandType.Text,
                    strSql);
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Inserts a link without its ID, then writes the identity the table assigned back onto the
        /// same object and returns it. With no connection, it returns null and leaves the object as
        /// it was.
        /// </summary>
        public static ModifierGroupProductDatailInfo Insert(ModifierGroupProductDatailInfo modifierGroupProductDatailInfo)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("INSERT INTO [dbo].[ModifierGroupProductDatail] ({0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            builder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupProductDatailInfo.ProductID, Environment.NewLine);
            builder.AppendFormat("\t\tN'{0}',{1}", modifierGroupProductDatailInfo.ModifierGroupID, Environment.NewLine);
            builder.AppendFormat("\t\t'{0}' {1}", modifierGroupProductDatailInfo.FlagBeDeleted, Environment.NewLine);
            builder.AppendFormat("){0}", Environment.NewLine);
            // This shares the batch with the INSERT, so SCOPE_IDENTITY gives this insert's
            // identity. CAST AS int lets the (int) unboxing of the scalar below succeed.
            builder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string strSql = builder.ToString();
            SqlConnection connection = ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                // Without a try/catch, a failed insert throws to the caller.
                int modifierGroupProductDatailID = (int)SqlHelper.ExecuteScalar(
                    connection,
                    System.Data.CommandType.Text,
                    strSql);
                ConnectionPool.ConnectionPool.Close(connection);

                modifierGroupProductDatailInfo.ModifierGroupProductDatailID = modifierGroupProductDatailID;
                return modifierGroupProductDatailInfo;
            }

            return null;
        }

        /// <summary>
        /// Soft delete of matching links: FlagBeDeleted becomes '1' and FlagSyncToServer becomes
        /// False. The reads skip these rows afterwards.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("UPDATE [ModifierGroupProductDatail]{0}", Environment.NewLine);
            builder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            builder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            // When the condition is null or empty, no WHERE clause is added and every link in the
            // table is flagged. The condition is also not joined with the FlagBeDeleted filter.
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
                ConnectionPool.ConnectionPool.Close(connection);
            }
        }
        #endregion 静态方法

        #region 路由方法
        /// <summary>
        /// 取得指定产品的定制分类
        /// </summary>
        /// <param name="productID">产品ID</param>
        /// <returns>定制分类列表</returns>
        public List<ModifierGroupProductDatailInfo> GetByProduct(int productID)
        {
            // The ID is quoted, so 12 gives [ProductID] = '12'. The result lists every undeleted
            // link of that product and is empty when there are none.
            string condition = string.Format("[ProductID] = '{0}'", productID);
            List<ModifierGroupProductDatailInfo> clientModifierGroups = GetModifierGroupProductDatailInfos(condition);

            return clientModifierGroups;
        }

        /// <summary>
        /// 取得指定定制分类的产品关联
        /// </summary>
        /// <param name="modifierGroupId">定制分类ID</param>
        /// <returns>产品关联列表</returns>
        public List<ModifierGroupProductDatailInfo> GetByModifierGroup(int modifierGroupId)
        {
            // Same pattern, keyed on the group: it returns every undeleted product link of that
            // group, possibly none.
            string condition = string.Format("[ModifierGroupID] = '{0}'", modifierGroupId);
            List<ModifierGroupProductDatailInfo> clientModifierGroups = GetModifierGroupProductDatailInfos(condition);

            return clientModifierGroups;
        }

        /// <summary>
        /// 删除数据信息
        /// </summary>
        /// <param name="mgpdi">数据实体</param>
        public void Delete(ModifierGroupProductDatailInfo mgpdi)
        {
            // Only the link ID is read from the entity. The product and group it points to are
            // left untouched.
            string condition = string.Format("[ModifierGroupProductDatailID] = '{0}'", mgpdi.ModifierGroupProductDatailID);
            Delete(condition);
        }
        #endregion 路由方法
    }
}
