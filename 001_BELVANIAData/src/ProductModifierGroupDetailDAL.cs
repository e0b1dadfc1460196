/*
 * Reads and writes rows of the ProductModifierGroupDetail table, which pairs a ModifierGroupID
 * with a ProductID. Each method builds SQL text, takes a connection from ConnectionPool, runs the
 * text through SqlHelper and hands the connection back with Close. Every read adds the filter
 * FlagBeDeleted = '0'. Delete only sets that flag and sets FlagSyncToServer to False instead of
 * removing rows, so deleted rows drop out of all reads. The typed helpers near the end turn an id
 * into a condition string and pass it to the generic reads or to Delete(string). Reads catch and
 * log failures, while the write methods have no catch of their own.
 */
using BELVANIA.ConnectionPool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;

namespace BELVANIA.Data
{
    [Serializable]
    public class ProductModifierGroupDetailDAL
    {
        /// <summary>
        /// Holds the result of the latest GetProductModifierGroupDetailInfo call; it is reset to
        /// null at the start of each call, so a miss never returns the previous row.
        /// </summary>
        private ProductModifierGroupDetailInfo productModifierGroupDetailInfo = null;
        /// <summary>
        /// Replaced by a new list at the start of each list read, so a list already handed to a
        /// caller is never cleared or appended to by a later call; the instance keeps a reference
        /// to the newest one.
        /// </summary>
        private List<ProductModifierGroupDetailInfo> productModifierGroupDetailInfos = new List<ProductModifierGroupDetailInfo>();
        public ProductModifierGroupDetailDAL() { }

        /// <summary>
        /// Returns all live rows matching condition, a raw SQL predicate appended after AND; for
        /// example "[ProductID] = '5'" yields WHERE [FlagBeDeleted] = '0' AND [ProductID] = '5'.
        /// Because AND binds tighter than OR, a condition containing OR must be wrapped in
        /// parentheses, or its second branch also matches deleted rows.
        /// </summary>
        public List<ProductModifierGroupDetailInfo> GetProductModifierGroupDetailInfos(string condition)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductModifierGroupDetailID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("FROM [dbo].[ProductModifierGroupDetail]{0}", Environment.NewLine);
            // A null or empty condition falls to the plain flag filter, which returns every live
            // row.
            if (!string.IsNullOrEmpty(condition))
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sqlBuilder.ToString();
            productModifierGroupDetailInfos = new List<ProductModifierGroupDetailInfo>();
            // A null connection skips the query entirely, and the empty list is returned.
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                try
                {
                    // Each row is passed to the info constructor while the reader is positioned on
                    // it; the column list above is what that constructor receives.
                    SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(sqlConnection, CommandType.Text, sql);
                    while (sqlDataReader.Read())
                    {
                        productModifierGroupDetailInfos.Add(new ProductModifierGroupDetailInfo(sqlDataReader));
                    }
                    sqlDataReader.Close();
                }
                catch (Exception ex)
                {
                    // Any failure while reading is logged together with the SQL text and then
                    // swallowed; rows added before the failure stay in the returned list, so the
                    // result can be partial.
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                // Reached on both the success path and the logged-failure path, returning the
                // connection to the pool.
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
            return productModifierGroupDetailInfos;
        }
        /// <summary>
        /// Same as the one-argument overload, but limited with TOP count. Without ORDER BY, the
        /// server decides which rows fill the count. count is written into the SQL text as is.
        /// </summary>
        public List<ProductModifierGroupDetailInfo> GetProductModifierGroupDetailInfos(string condition, int count)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductModifierGroupDetailID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("FROM [dbo].[ProductModifierGroupDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sqlBuilder.ToString();
            productModifierGroupDetailInfos = new List<ProductModifierGroupDetailInfo>();
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                try
                {
                    SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(sqlConnection, CommandType.Text, sql);
                    while (sqlDataReader.Read())
                    {
                        productModifierGroupDetailInfos.Add(new ProductModifierGroupDetailInfo(sqlDataReader));
                    }
                    sqlDataReader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
            return productModifierGroupDetailInfos;
        }
        /// <summary>
        /// Returns the first live row matching condition. It returns null when nothing matches,
        /// when no connection is available, or when the query fails. Without ORDER BY, the server
        /// decides which of several matches comes first.
        /// </summary>
        public ProductModifierGroupDetailInfo GetProductModifierGroupDetailInfo(string condition)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductModifierGroupDetailID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("FROM [dbo].[ProductModifierGroupDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sqlBuilder.ToString();
            productModifierGroupDetailInfo = null;
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                try
                {
                    SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(sqlConnection, CommandType.Text, sql);
                    // Only the first row is read; any further rows are dropped when the reader
                    // closes.
                    if (sqlDataReader.Read())
                    {
                        productModifierGroupDetailInfo = new ProductModifierGroupDetailInfo(sqlDataReader);
                    }
                    sqlDataReader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
            return productModifierGroupDetailInfo;
        }

        /// <summary>
        /// Tells whether at least one live row matches condition. The constant 'X' column keeps the
        /// result small, since only the presence of a row is tested. A null connection or a failed
        /// query yields false, the same as no match.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("FROM [dbo].[ProductModifierGroupDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sqlBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sql = sqlBuilder.ToString();
            bool result = false;
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                try
                {
                    SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(sqlConnection, CommandType.Text, sql);
                    if (sqlDataReader.Read())
                    {
                        result = true;
                    }
                    sqlDataReader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
            return result;
        }

        /// <summary>
        /// Overwrites ModifierGroupID, ProductID and FlagBeDeleted of the row with the object's
        /// ProductModifierGroupDetailID, and always sets FlagSyncToServer to False as well.
        /// </summary>
        public void Update(ProductModifierGroupDetailInfo productModifierGroupDetailInfo)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("UPDATE [dbo].[ProductModifierGroupDetail] SET{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID] = N'{0}',{1}", productModifierGroupDetailInfo.ModifierGroupID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID] = N'{0}',{1}", productModifierGroupDetailInfo.ProductID, Environment.NewLine);
            // AppendFormat renders false as the text False.
            sqlBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productModifierGroupDetailInfo.FlagBeDeleted, Environment.NewLine);
            sqlBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductModifierGroupDetailID] = '{0}'{1}", productModifierGroupDetailInfo.ProductModifierGroupDetailID, Environment.NewLine);
            string sql = sqlBuilder.ToString();
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                // There is no catch here, so an exception from the command propagates to the
                // caller. If no row has that id, the update changes nothing and raises no error.
                SqlHelper.ExecuteNonQuery(sqlConnection, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
        }
        /// <summary>
        /// Inserts a row and lets the database assign ProductModifierGroupDetailID. That id is
        /// written back into the passed object, which is then returned. Null is returned when no
        /// connection is available.
        /// </summary>
        public ProductModifierGroupDetailInfo Insert(ProductModifierGroupDetailInfo productModifierGroupDetailInfo)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("INSERT INTO [dbo].[ProductModifierGroupDetail] ({0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\tN'{0}',{1}", productModifierGroupDetailInfo.ModifierGroupID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\tN'{0}',{1}", productModifierGroupDetailInfo.ProductID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t'{0}' {1}", productModifierGroupDetailInfo.FlagBeDeleted, Environment.NewLine);
            sqlBuilder.AppendFormat("){0}", Environment.NewLine);
            // Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns the id just
            // generated; the CAST makes the scalar an int, so the unboxing cast below succeeds.
            sqlBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string sql = sqlBuilder.ToString();
            // Uses the Get overload that takes ConsoleTerminalNumner and a text label, unlike
            // every other method here.
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "ModifierGroup.Insert");
            if (sqlConnection != null)
            {
                // A failure here propagates to the caller, and the object's id is left unchanged.
                int productModifierGroupDetailId = (int)SqlHelper.ExecuteScalar(sqlConnection, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConnection);
                productModifierGroupDetailInfo.ProductModifierGroupDetailID = productModifierGroupDetailId;
                return productModifierGroupDetailInfo;
            }
            return null;
        }
        /// <summary>
        /// Inserts a row carrying the ProductModifierGroupDetailID already set on the object
        /// instead of a generated one. The three ids are written as bare values, not quoted text.
        /// The batch has no SELECT, so the scalar result is ignored. The object is returned as
        /// passed, or null when there is no connection.
        /// </summary>
        public ProductModifierGroupDetailInfo InsertIM(ProductModifierGroupDetailInfo productModifierGroupDetailInfo)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("INSERT INTO [dbo].[ProductModifierGroupDetail] ({0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductModifierGroupDetailID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ModifierGroupID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t{0},{1}", productModifierGroupDetailInfo.ProductModifierGroupDetailID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t{0},{1}", productModifierGroupDetailInfo.ModifierGroupID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t{0},{1}", productModifierGroupDetailInfo.ProductID, Environment.NewLine);
            sqlBuilder.AppendFormat("\t\tN'{0}' {1}", productModifierGroupDetailInfo.FlagBeDeleted, Environment.NewLine);
            sqlBuilder.AppendFormat("){0}", Environment.NewLine);
            string sql = sqlBuilder.ToString();
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                SqlHelper.ExecuteScalar(sqlConnection, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConnection);
                return productModifierGroupDetailInfo;
            }
            return null;
        }
        /// <summary>
        /// Soft-deletes by setting FlagBeDeleted to '1' and FlagSyncToServer to False on rows
        /// matching condition. A null or empty condition adds no WHERE, so every row in the table
        /// is flagged. Unlike the reads, condition is not combined with the live-row filter, so
        /// matching rows that are already deleted are updated again.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("UPDATE [ProductModifierGroupDetail]{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sqlBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sqlBuilder.AppendFormat("WHERE {0}", condition);
            string sql = sqlBuilder.ToString();
            SqlConnection sqlConnection = ConnectionPool.ConnectionPool.Get();
            if (sqlConnection != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConnection, CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(sqlConnection);
            }
        }
        public List<ProductModifierGroupDetailInfo> GetProductModifierGroupDetailByModifierGroupID(int modifierGroupId)
        {
            // For modifierGroupId 3 this builds [ModifierGroupID] = '3' and hands it to the
            // generic list read, so only live rows come back.
            string condition = string.Format("[ModifierGroupID] = '{0}'", modifierGroupId);
            return GetProductModifierGroupDetailInfos(condition);
        }
        public List<ProductModifierGroupDetailInfo> GetProductModifierGroupDetailByProductId(int productId)
        {
            // For productId 8 this builds [ProductID] = '8' and reads the live rows linking that
            // product to its modifier groups.
            string condition = string.Format("[ProductID] = '{0}'", productId);
            return GetProductModifierGroupDetailInfos(condition);
        }
        /// <summary>
        /// Takes a comma-separated list of ids. Each piece is trimmed of spaces and single quotes
        /// and kept only if int.TryParse accepts it. For example, "12, '7',abc" gives "12,7" and
        /// the condition [ProductModifierGroupDetailID] in (12,7). The ids are matched against
        /// ProductModifierGroupDetailID.
        /// </summary>
        public List<ProductModifierGroupDetailInfo> GetProductModifierGroupDetailByDefaultProductId(string DefaultProductId)
        {
            string ids = string.Join(",", (DefaultProductId ?? string.Empty).Split(',')
                .Select(id => id.Trim(' ', '\''))
                .Where(id => { int value; return int.TryParse(id, out value); }));
            // With a null string or no valid piece, the clause becomes in (), which the server
            // rejects; the generic read logs that and returns an empty list.
            string condition = string.Format("[ProductModifierGroupDetailID] in ({0})", ids);
            return GetProductModifierGroupDetailInfos(condition);
        }
        /// <summary>
        /// Single-row lookup by id through GetProductModifierGroupDetailInfo; it returns null for a
        /// missing or deleted row.
        /// </summary>
        public ProductModifierGroupDetailInfo GetProductModifierGroupDetail(int productModifierGroupDetailId)
        {
            string condition = string.Format("[ProductModifierGroupDetailID] = '{0}'", productModifierGroupDetailId);
            return GetProductModifierGroupDetailInfo(condition);
        }
        /// <summary>
        /// Soft-deletes the one row whose id is on the passed object, through Delete(string). A
        /// null object throws before any SQL is built.
        /// </summary>
        public void Delete(ProductModifierGroupDetailInfo productModifierGroupDetailInfo)
        {
            string condition = string.Format("[ProductModifierGroupDetailID] = '{0}'", productModifierGroupDetailInfo.ProductModifierGroupDetailID);
            Delete(condition);
        }
    }
}
