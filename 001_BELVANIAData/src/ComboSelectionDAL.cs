/*
 * Reads and writes rows of the ComboSelection table by building SQL text in a StringBuilder,
 * taking a connection from ConnectionPool, running the SQL through SqlHelper and then handing the
 * connection back to the pool. The read methods always add a FlagBeDeleted = '0' filter and turn
 * each row into a ComboSelectionInfo through its reader constructor. When a read fails, they log
 * the error with Cache.WriteLog and return an empty list, null or false rather than throwing.
 * Deleting only sets FlagBeDeleted to '1', so deleted rows drop out of every read. Callers pass
 * raw SQL fragments as conditions, and GetComboSelection and Delete(ComboSelectionInfo) build such
 * a fragment from an ID and pass it on.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;
using BELVANIA.Data;
using System.Text;
using System.Collections.Generic;
using BELVANIA;

namespace BELVANIA.Data
{
    /// <summary>
    /// The only instance state is the comboSelectionInfo field at the end of the class, which
    /// GetComboSelectionInfo writes on every call.
    /// </summary>
    [Serializable]
    public class ComboSelectionDAL
    {
        /// <summary>
        /// 按条件获得所有信息
        /// </summary>
        /// <param name="condition">sql条件</param>
        public List<ComboSelectionInfo> GetComboSelectionInfos(string condition)
        {
            // The column order here matches the other single-table reads, and every row goes
            // through the same ComboSelectionInfo(reader) constructor.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ComboSelectionID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultProductID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ComboSelection]{0}", Environment.NewLine);
            // The caller's condition is inserted as raw SQL after an AND, so it must be a complete
            // boolean expression. For example, "[SelectionNumber] = N'2'" becomes WHERE
            // [FlagBeDeleted] = '0' AND [SelectionNumber] = N'2'. A null or empty condition
            // returns every row that is not deleted.
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendLine("WHERE [FlagBeDeleted] = '0'");

            // The leading space keeps ORDER BY apart from the condition, because the AppendFormat
            // branch above adds no line break. Newest IDs come first.
            sbSql.AppendLine(" Order By ComboSelectionID Desc ");

            string cmdText = sbSql.ToString();
            List<ComboSelectionInfo> comboSelectionInfos = new List<ComboSelectionInfo>();

            // A null connection skips the query entirely, and the caller gets an empty list.
            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        // Each row is turned into a new ComboSelectionInfo in the order the
                        // database returns it.
                        comboSelectionInfos.Add(new ComboSelectionInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // The error is logged together with the full SQL text and then swallowed. The
                    // list may still hold the rows that were read before the failure.
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                // This runs after the try/catch, so the connection goes back to the pool whether
                // the read worked or failed.
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return comboSelectionInfos;
        }

        /// <summary>
        /// 按条件获得所有信息
        /// </summary>
        /// <param name="condition">sql条件</param>
        public List<ComboSelectionInfo> GetComboSelectionInfos(string condition, int count)
        {
            StringBuilder sbSql = new StringBuilder();
            // The count is placed directly into TOP. For example, count 5 gives SELECT TOP 5, and
            // count 0 returns no rows. Unlike the other overload, this query has no ORDER BY, so
            // which rows come back is up to the database.
            sbSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sbSql.AppendFormat("\t\t[ComboSelectionID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultProductID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ComboSelection]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string cmdText = sbSql.ToString();
            List<ComboSelectionInfo> comboSelectionInfos = new List<ComboSelectionInfo>();

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        comboSelectionInfos.Add(new ComboSelectionInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return comboSelectionInfos;
        }

        /// <summary>
        /// 按产品Id获得所有信息
        /// </summary>
        /// <param name="ProductID">产品Id</param>
        public List<ComboSelectionInfo> GetComboSelectionInfosByProductID(int ProductID)
        {
            // Joins ComboSelection (c) with ProductComboSelectionDetail (p) to list the selections
            // attached to one product. The ID and SelectionNumber come from the detail row, and
            // the remaining columns come from the selection itself.
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tp.[ComboSelectionID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tp.[SelectionNumber],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tc.[SelectionName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tc.[MinimumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tc.[MaximumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tc.[DefaultProductID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tc.[FlagBeDeleted]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ComboSelection] c{0}", Environment.NewLine);
            sbSql.AppendFormat(", [dbo].[ProductComboSelectionDetail] p{0}", Environment.NewLine);
            // Both the selection and the detail row must be undeleted. A detail row that points at
            // a deleted selection is dropped.
            sbSql.AppendFormat("WHERE c.[FlagBeDeleted] = '0' AND p.[FlagBeDeleted] = '0' {0}", Environment.NewLine);
            sbSql.AppendFormat("  AND c.[ComboSelectionID]=p.[ComboSelectionID] {0}", Environment.NewLine);
            // The integer ID is formatted into the text; for example, ProductID 7 gives
            // p.[ProductID]=7. Rows are then ordered by the product-specific SelectionNumber.
            sbSql.AppendFormat("  AND p.[ProductID]={0} {1}", ProductID, Environment.NewLine);
            sbSql.AppendFormat("Order By p.[SelectionNumber]{0}", Environment.NewLine);

            string cmdText = sbSql.ToString();
            List<ComboSelectionInfo> comboSelectionInfos = new List<ComboSelectionInfo>();

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, cmdText);
                    while (reader.Read())
                    {
                        comboSelectionInfos.Add(new ComboSelectionInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return comboSelectionInfos;
        }

        /// <summary>
        /// 按条件获得单一的一条记录
        /// </summary>
        /// <param name="condition">sql条件</param>
        /// <returns>返回要取得的结构</returns>
        public ComboSelectionInfo GetComboSelectionInfo(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ComboSelectionID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultProductID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ComboSelection]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // The ORDER BY is added after the condition with a leading space, so when several rows
            // match, the one with the lowest SelectionNumber is returned.
            string cmdText = sbSql.ToString() + " Order by SelectionNumber ";
            // Resets the shared field so that a missing connection, no match or a failed read all
            // return null rather than the result of an earlier call.
            comboSelectionInfo = null;

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, cmdText);

                    // Only the first row is read, and any other matches are ignored.
                    if (reader.Read())
                    {
                        comboSelectionInfo = new ComboSelectionInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }

            return comboSelectionInfo;
        }

        /// <summary>
        /// 判断记录是否存在
        /// </summary>
        /// <param name="condition">sql条件</param>
        /// <returns>Boolean</returns>
        public Boolean IsExist(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            // Selects a constant, because the method only checks whether at least one row matches.
            sbSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ComboSelection]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string cmdText = sbSql.ToString();
            Boolean bRet = false;

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(_conn, CommandType.Text, cmdText);
                    // A first successful Read means at least one undeleted row meets the
                    // condition. If the read fails, the error is logged and the method returns
                    // false.
                    if (reader.Read())
                    {
                        bRet = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(_conn);
            }
            return bRet;
        }

        /// <summary>
        /// 更新某个结构所对应的记录
        /// </summary>
        /// <param name="comboSelectionInfo">要更新的结构</param>
        public void Update(ComboSelectionInfo comboSelectionInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE [dbo].[ComboSelection] SET{0}", Environment.NewLine);
            // SqlText doubles every apostrophe so that text values stay inside their N'...'
            // literals. For example, O'Neil is written as N'O''Neil'.
            sbSql.AppendFormat("\t\t[SelectionNumber] = N'{0}',{1}", SqlText(comboSelectionInfo.SelectionNumber), Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionName] = N'{0}',{1}", SqlText(comboSelectionInfo.SelectionName), Environment.NewLine);
            // The numeric values are written as quoted strings, and SQL Server converts them to
            // the column types.
            sbSql.AppendFormat("\t\t[MinimumSelection] = N'{0}',{1}", comboSelectionInfo.MinimumSelection, Environment.NewLine);
            sbSql.AppendFormat("\t\t[MaximumSelection] = N'{0}',{1}", comboSelectionInfo.MaximumSelection, Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultProductID] = N'{0}',{1}", comboSelectionInfo.DefaultProductID, Environment.NewLine);
            // false formats as the string 'False', which SQL Server converts to bit 0. Every
            // update therefore marks the row as not yet synced to the server.
            sbSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", comboSelectionInfo.FlagBeDeleted, Environment.NewLine);
            sbSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The row is matched only by ComboSelectionID, and all the other columns are
            // overwritten from the passed object.
            sbSql.AppendFormat("\t\t[ComboSelectionID] = '{0}'{1}", comboSelectionInfo.ComboSelectionID, Environment.NewLine);
            string cmdText = sbSql.ToString();

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                // This call has no try/catch, so a failure from SqlHelper goes straight to the
                // caller.
                SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
        }

        /// <summary>
        /// 插入结构所对应的记录
        /// </summary>
        /// <param name="comboSelectionInfo">要插入的结构</param>
        public ComboSelectionInfo Insert(ComboSelectionInfo comboSelectionInfo)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("INSERT INTO [dbo].[ComboSelection] ({0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SelectionName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MinimumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[MaximumSelection],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultProductID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sbSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlText(comboSelectionInfo.SelectionNumber), Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", SqlText(comboSelectionInfo.SelectionName), Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", comboSelectionInfo.MinimumSelection, Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", comboSelectionInfo.MaximumSelection, Environment.NewLine);
            sbSql.AppendFormat("\t\tN'{0}',{1}", comboSelectionInfo.DefaultProductID, Environment.NewLine);
            sbSql.AppendFormat("\t\t'{0}' {1}", comboSelectionInfo.FlagBeDeleted, Environment.NewLine);
            sbSql.AppendFormat("){0}", Environment.NewLine);
            // SCOPE_IDENTITY returns the identity that the INSERT above generated in the same
            // batch. The CAST to int lets the (int) unboxing of ExecuteScalar's result succeed.
            sbSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string cmdText = sbSql.ToString();

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                // The new identity is copied back into the object that was passed in, and that
                // same object is returned.
                int ret = (int)SqlHelper.ExecuteScalar(_conn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(_conn);
                comboSelectionInfo.ComboSelectionID = ret;
                return comboSelectionInfo;
            }
            // Returns null when the pool gives no connection, in which case nothing was inserted.
            return null;
        }

        /// <summary>
        /// Performs a soft delete by setting FlagBeDeleted to '1' and clearing FlagSyncToServer.
        /// The rows stay in the table but are hidden from every read here. With a null or empty
        /// condition no WHERE is added, so every row in the table is marked.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.AppendFormat("UPDATE [ComboSelection]{0}", Environment.NewLine);
            sbSql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);
            string cmdText = sbSql.ToString();

            SqlConnection _conn = ConnectionPool.ConnectionPool.Get();
            if (_conn != null)
            {
                SqlHelper.ExecuteNonQuery(_conn, CommandType.Text, cmdText);
                ConnectionPool.ConnectionPool.Close(_conn);
            }
        }

        public ComboSelectionInfo GetComboSelection(int comboSelectionId)
        {
            // Builds a condition with the ID as a quoted literal; for example, 42 gives
            // [ComboSelectionID] = '42', which SQL Server converts for the comparison. Deleted
            // rows return null.
            string condition = string.Format("[ComboSelectionID] = '{0}'", comboSelectionId);
            return GetComboSelectionInfo(condition);
        }

        /// <summary>
        /// 从数据库中去除指定记录
        /// </summary>
        /// <param name="comboSelectionInfo">表使用的实体</param>
        public void Delete(ComboSelectionInfo comboSelectionInfo)
        {
            // Only the ComboSelectionID of the passed object is used, so this marks exactly that
            // row as deleted rather than removing it.
            string condition = string.Format("[ComboSelectionID] = '{0}'", comboSelectionInfo.ComboSelectionID);
            Delete(condition);
        }

        /// <summary>
        /// Convert.ToString turns the value into text, and each apostrophe is then doubled so the
        /// result can be placed between SQL quotes.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Holds the result of the last GetComboSelectionInfo call, which that method resets to
        /// null at the start of each call.
        /// </summary>
        private ComboSelectionInfo comboSelectionInfo = null;
    }
}
