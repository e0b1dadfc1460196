/*
 * Reads and writes rows of the Discount table by building SQL text and running it through
 * SqlHelper on a connection taken from ConnectionPool and handed back with ConnectionPool.Close.
 * The query methods share one column list and a base filter that keeps only rows whose
 * FlagBeDeleted is '0' and whose DiscountID is non-zero, then append the caller's condition
 * verbatim as a SQL fragment. The helpers at the end turn an ID, type or name into such a
 * condition and delegate to GetDiscountInfo, GetDiscountInfos or the condition-based Delete. Reads
 * log any failure through Cache.WriteLog and return an empty list, null or false, while writes let
 * exceptions reach the caller. Deleting only flags rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BELVANIA.ConnectionPool;
using System.Data.SqlClient;
using System.Data;

namespace BELVANIA.Data
{
    /// <summary>
    /// Discount DAL
    /// </summary>
    [Serializable()]
    public class DiscountDAL
    {
        /// <summary>
        /// Reset to null at the start of each GetDiscountInfo call and then set from the first row
        /// read; the list readers use a local of the same name instead.
        /// </summary>
        private DiscountInfo discountInfo = null;
        /// <summary>
        /// Replaced by a new list at the start of every GetDiscountInfos call, so a list returned
        /// earlier is never cleared or refilled by later calls.
        /// </summary>
        private List<DiscountInfo> discountInfos = new List<DiscountInfo>();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. a'b becomes
        /// a''b; null passes through and AppendFormat writes it as nothing, giving N''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 属性
        /// <summary>
        /// Builds the shared select list, one bracketed column per line with a comma after each but
        /// the last, FlagBeDeleted, so callers can append FROM straight after it.
        /// </summary>
        private string GetFileds()
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("		[DiscountID],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountName],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountTypeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountValueTypeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountValue],{0}", Environment.NewLine);
            sql.AppendFormat("		[MinimumQuantity],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaximumQuantity],{0}", Environment.NewLine);
            sql.AppendFormat("		[IsDiscountTaxable],{0}", Environment.NewLine);
            sql.AppendFormat("		[CreateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[UpdateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[Description],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOrderDiscount],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOrderItemDiscount],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsGiftCard],{0}", Environment.NewLine);
            sql.AppendFormat("		[discountValueMax],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);

            return sql.ToString();
        }

        /// <summary>
        /// 获取符合条件的折扣列表
        /// </summary>
        /// <returns></returns>
        public List<DiscountInfo> GetDiscountInfos(string condition)
        {
            // Builds SELECT columns FROM Discount with the base filter, adds the condition only
            // when non-empty, and sorts newest UpdateDate first; e.g. condition [DiscountTypeID] =
            // '2' yields WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 AND [DiscountTypeID] =
            // '2' ORDER BY [UpdateDate] DESC.
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat(GetFileds());

            sql.AppendFormat("FROM [dbo].[Discount]{0}", Environment.NewLine);
            sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 ");

            // The condition is inserted as raw SQL, so it must be a complete boolean expression
            // carrying its own quoting and escaping.
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat(" AND {0}", condition);

            sql.AppendFormat(" ORDER BY [UpdateDate] DESC ", condition);

            string selectText = sql.ToString();

            discountInfos = new List<DiscountInfo>();

            // When the pool returns null no query runs and the new empty list is returned.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, selectText);

                    DiscountInfo discountInfo = null;

                    // Each row becomes a DiscountInfo built from the reader's current row, in
                    // ORDER BY order.
                    while (dr.Read())
                    {
                        //创建一个对象
                        discountInfo = new DiscountInfo(dr);

                        //把每条纪录加入列表中
                        discountInfos.Add(discountInfo);
                    }

                    dr.Close();
                }
                catch (Exception ex)
                {
                    // A failing query or row conversion is logged with the SQL text; rows already
                    // added stay in the list, so the result can be partial.
                    Cache.WriteLog(1, "Sql:" + selectText, ex.Message);
                }
                // Reached after success and after a logged error alike, since the catch does not
                // rethrow.
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return discountInfos;
        }

        /// <summary>
        /// Like the one-argument overload but capped at count rows by TOP and without ORDER BY, so
        /// which rows come back is left to SQL Server; count is written into the text as-is.
        /// </summary>
        public List<DiscountInfo> GetDiscountInfos(string condition, int count)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sql.AppendFormat(GetFileds());
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);

            sql.AppendFormat("FROM [dbo].[Discount]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 ");

            string selectText = sql.ToString();

            discountInfos = new List<DiscountInfo>();

            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, selectText);

                    DiscountInfo discountInfo = null;

                    while (dr.Read())
                    {
                        //创建一个对象
                        discountInfo = new DiscountInfo(dr);

                        //把每条纪录加入列表中
                        discountInfos.Add(discountInfo);
                    }

                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return discountInfos;
        }

        /// <summary>
        /// Returns a DiscountInfo for the first matching row, or null when nothing matches, no
        /// connection is available or the query fails; with no ORDER BY, which of several matches
        /// comes first is not fixed.
        /// </summary>
        public DiscountInfo GetDiscountInfo(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat(GetFileds());

            sql.AppendFormat("FROM [dbo].[Discount]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 ");

            string selectText = sql.ToString();

            // Cleared so a previous call's result is never returned when this one finds nothing.
            discountInfo = null;

            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, selectText);

                    // Only the first row is read; any further matches are ignored.
                    if (dr.Read())
                    {
                        //创建一个对象
                        discountInfo = new DiscountInfo(dr);
                    }

                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return discountInfo;
        }

        /// <summary>
        /// Runs SELECT 'X' under the same base filter and condition and reports true once any row
        /// comes back; an empty condition asks whether any live discount exists. Failures are
        /// logged and read as false.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);

            sql.AppendFormat("FROM [dbo].[Discount]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountID] <> 0 ");

            string selectText = sql.ToString();

            bool isBeExist = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, selectText);

                    if (dr.Read())
                    {
                        isBeExist = true;
                    }

                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + selectText, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }

            return isBeExist;
        }

        /// <summary>
        /// Overwrites every column of the row with the matching DiscountID, CreateDate included,
        /// and sets FlagSyncToServer to false. Text fields are escaped; other values go in through
        /// ToString inside quoted literals, so bools appear as 'True' or 'False', which SQL Server
        /// converts to bit 1 or 0. Dates use yyyy-MM-dd HH:mm:ss, dropping fractions of a second.
        /// </summary>
        public void Update(DiscountInfo discountInfo)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("UPDATE [dbo].[Discount] SET{0}", Environment.NewLine);

            sql.AppendFormat("		[DiscountName] = N'{0}',{1}", EscapeSql(discountInfo.DiscountName), Environment.NewLine);
            sql.AppendFormat("		[DiscountTypeID] = N'{0}',{1}", discountInfo.DiscountTypeID, Environment.NewLine);
            sql.AppendFormat("		[DiscountValueTypeID] = N'{0}',{1}", discountInfo.DiscountValueTypeID, Environment.NewLine);
            sql.AppendFormat("		[DiscountValue] = N'{0}',{1}", discountInfo.DiscountValue, Environment.NewLine);
            sql.AppendFormat("		[DiscountValueMax] = N'{0}',{1}", discountInfo.DiscountValueMax, Environment.NewLine);
            sql.AppendFormat("		[MinimumQuantity] = N'{0}',{1}", discountInfo.MinimumQuantity, Environment.NewLine);
            sql.AppendFormat("		[MaximumQuantity] = N'{0}',{1}", discountInfo.MaximumQuantity, Environment.NewLine);
            sql.AppendFormat("		[IsDiscountTaxable] = N'{0}',{1}", discountInfo.IsDiscountTaxable, Environment.NewLine);
            sql.AppendFormat("		[CreateDate] = N'{0}',{1}", discountInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		[UpdateDate] = N'{0}',{1}", discountInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		[Description] = N'{0}',{1}", EscapeSql(discountInfo.Description), Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}", discountInfo.FlagIsDeleted, Environment.NewLine);
            sql.AppendFormat("		[FlagOrderDiscount] = N'{0}',{1}", discountInfo.FlagOrderDiscount, Environment.NewLine);
            sql.AppendFormat("		[FlagOrderItemDiscount] = N'{0}',{1}", discountInfo.FlagOrderItemDiscount, Environment.NewLine);
            sql.AppendFormat("		[FlagIsGiftCard] = N'{0}',{1}", discountInfo.FlagIsGiftCard, Environment.NewLine);
            sql.AppendFormat("		[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted] = '{0}'{1}", discountInfo.FlagBeDeleted, Environment.NewLine);

            sql.AppendFormat("WHERE{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountID] = '{0}'{1}", discountInfo.DiscountID, Environment.NewLine);

            string updateText = sql.ToString();

            // With no connection the update is skipped without notice; an exception from
            // ExecuteNonQuery reaches the caller.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, updateText);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Inserts every field except DiscountID, then the same batch's SELECT
        /// CAST(SCOPE_IDENTITY() AS int) returns the identity SQL Server generated, which is
        /// written back into discountInfo.DiscountID before the same object is returned.
        /// </summary>
        public DiscountInfo Insert(DiscountInfo discountInfo)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("INSERT INTO [dbo].[Discount] ({0}", Environment.NewLine);

            sql.AppendFormat("		[DiscountName],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountTypeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountValueTypeID],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountValue],{0}", Environment.NewLine);
            sql.AppendFormat("		[DiscountValueMax],{0}", Environment.NewLine);
            sql.AppendFormat("		[MinimumQuantity],{0}", Environment.NewLine);
            sql.AppendFormat("		[MaximumQuantity],{0}", Environment.NewLine);
            sql.AppendFormat("		[IsDiscountTaxable],{0}", Environment.NewLine);
            sql.AppendFormat("		[CreateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[UpdateDate],{0}", Environment.NewLine);
            sql.AppendFormat("		[Description],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOrderDiscount],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagOrderItemDiscount],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagIsGiftCard],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);

            sql.AppendFormat(") VALUES ({0}", Environment.NewLine);

            sql.AppendFormat("		N'{0}',{1}", EscapeSql(discountInfo.DiscountName), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.DiscountTypeID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.DiscountValueTypeID, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.DiscountValue, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.DiscountValueMax, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.MinimumQuantity, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.MaximumQuantity, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.IsDiscountTaxable, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", EscapeSql(discountInfo.Description), Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.FlagIsDeleted, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.FlagOrderDiscount, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.FlagOrderItemDiscount, Environment.NewLine);
            sql.AppendFormat("		N'{0}',{1}", discountInfo.FlagIsGiftCard, Environment.NewLine);
            sql.AppendFormat("		'{0}' {1}", discountInfo.FlagBeDeleted, Environment.NewLine);

            sql.AppendFormat("){0}", Environment.NewLine);

            // SCOPE_IDENTITY ignores identities produced by triggers, so the value belongs to this
            // insert's row.
            sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string insertText = sql.ToString();

            // Returns null, with nothing inserted, when the pool gives no connection.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // ExecuteScalar yields the boxed int from the trailing SELECT, which the cast
                // unboxes.
                int identityID = (int)SqlHelper.ExecuteScalar(conn, CommandType.Text, insertText);
                ConnectionPool.ConnectionPool.Close(conn);
                discountInfo.DiscountID = identityID;
                return discountInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Sets FlagBeDeleted to '1' so the readers' base filter hides the rows, and clears
        /// FlagSyncToServer. No base filter is added here, and a null or empty condition leaves no
        /// WHERE at all, flagging every row in Discount.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("UPDATE [Discount]{0}", Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            // false formats as 'False', which SQL Server stores as bit 0.
            sql.AppendFormat("		[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);

            string updateText = sql.ToString();

            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, updateText);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion

        /// <summary>
        /// Looks up one discount by ID, e.g. 7 gives [DiscountID] = '7'; an ID of 0 always yields
        /// null because the base filter excludes it.
        /// </summary>
        public DiscountInfo GeDiscount(int discountId)
        {
            string condition = string.Format("[DiscountID] = '{0}'", discountId);
            return GetDiscountInfo(condition);
        }

        /// <summary>
        /// Returns every live discount of one type, newest UpdateDate first.
        /// </summary>
        public List<DiscountInfo> GetDiscountsByDiscountType(int discountTypeID)
        {
            string condition = string.Format("[DiscountTypeID] = '{0}'", discountTypeID);
            return GetDiscountInfos(condition);
        }

        /// <summary>
        /// The name is escaped before quoting, so names containing apostrophes still match exactly.
        /// </summary>
        public DiscountInfo GetDiscountByName(string discountName)
        {
            string condition = string.Format("[DiscountName] = '{0}'", EscapeSql(discountName));
            return GetDiscountInfo(condition);
        }

        /// <summary>
        /// Passing null leaves only the base filter, so every live discount comes back, newest
        /// first.
        /// </summary>
        public List<DiscountInfo> GetAllDiscounts()
        {
            return GetDiscountInfos(null);
        }

        /// <summary>
        /// Flags the single row with dti's ID through the condition-based Delete; a null dti throws
        /// when its DiscountID is read.
        /// </summary>
        public void Delete(DiscountInfo dti)
        {
            string condition = string.Format("[DiscountID] = '{0}'", dti.DiscountID);
            this.Delete(condition);
        }
    }
}
