/*
 * Reads and writes rows of the Promotion table by assembling T-SQL text in a StringBuilder and
 * running it through SqlHelper on a pooled connection, which is returned after each statement. The
 * query, insert, update and delete methods are static and keep no state. The lookup wrappers at
 * the end are instance methods, so callers need a PromotionDAL object even though those wrappers
 * only build a condition string and call the static methods. Every read adds a fixed filter hiding
 * rows whose FlagBeDeleted is not '0' and PromotionID 0. Delete only sets FlagBeDeleted, Update
 * and Delete both reset FlagSyncToServer, and dates are written as text in the yyyy-MM-dd HH:mm:ss
 * pattern.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELVANIA.ConnectionPool;
using System.Text;
using System.Collections.Generic;

namespace BELVANIA.Data
{
	[Serializable]
	public class PromotionDAL
	{

		/// <summary>
		/// Doubles each apostrophe for use inside a quoted literal, so Kid's Deal becomes Kid''s
		/// Deal. Null becomes an empty string, so an empty literal is written, not NULL.
		/// </summary>
		private static string Quote(object value)
		{
			string text = value == null ? string.Empty : value.ToString();
			return text.Replace("'", "''");
		}

		/// <summary>
		/// Builds its result in a local list, so separate calls never share one. The list is empty
		/// when no connection is available, and partial when a read fails midway and the error is
		/// logged.
		/// </summary>
		public static List<PromotionInfo> GetPromotionInfos(string condition)
		{
			List<PromotionInfo> promotionInfos = new List<PromotionInfo>();
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT {0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionID],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[StartDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[EndDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountID],{0}",Environment.NewLine);
			sql.AppendFormat("		[FromTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[ToTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[CreateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[UpdateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[Promotion]{0}", Environment.NewLine);
			// The caller's condition is appended after AND without parentheses. Wrap a condition
			// that uses OR, as in ([DiscountID] = '1' OR [DiscountID] = '2'), or it binds after
			// the fixed tests.
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 ");
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					// Each row is passed to the PromotionInfo constructor while the reader is
					// positioned on it.
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					while (reader.Read())
					{
						promotionInfos.Add(new PromotionInfo(reader));
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				// Placed after the catch, so the connection is returned whether the query
				// succeeded or its error was logged.
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return promotionInfos;
		}

		/// <summary>
		/// Same query with a row limit. For example, count 10 yields SELECT TOP 10. No ORDER BY is
		/// given, so which matching rows are returned is left to SQL Server. A query error, such as
		/// one from a negative TOP, is logged and gives an empty list.
		/// </summary>
		public static List<PromotionInfo> GetPromotionInfos(string condition, int count)
		{
			StringBuilder sql = new StringBuilder();
			List<PromotionInfo> promotionInfos = new List<PromotionInfo>();
			sql.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
			sql.AppendFormat("		[PromotionID],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[StartDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[EndDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountID],{0}",Environment.NewLine);
			sql.AppendFormat("		[FromTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[ToTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[CreateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[UpdateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[Promotion]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 ");
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					while (reader.Read())
					{
						promotionInfos.Add(new PromotionInfo(reader));
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return promotionInfos;
		}

		/// <summary>
		/// Returns only the first row the reader yields, or null when nothing matches, no
		/// connection is available or the query fails and is logged. Later matches are ignored.
		/// </summary>
		public static PromotionInfo GetPromotionInfo(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT {0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionID],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[StartDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[EndDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountID],{0}",Environment.NewLine);
			sql.AppendFormat("		[FromTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[ToTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[CreateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[UpdateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[Promotion]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 ");
			string SQL = sql.ToString();
			PromotionInfo promotionInfo = null;
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					if (reader.Read())
					{
						promotionInfo = new PromotionInfo(reader);
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return promotionInfo;
		}

		/// <summary>
		/// Selects a constant and reports whether a first row came back. A failed query is logged
		/// and reported as false, the same as no match.
		/// </summary>
		public static bool IsExist(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[Promotion]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [PromotionID] <> 0 ");
			string SQL = sql.ToString();
			bool result = false;
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					if (reader.Read())
					{
						result = true;
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return result;
		}

		/// <summary>
		/// Rewrites every column except the id for the row with the matching PromotionID and always
		/// resets FlagSyncToServer. Exceptions from the command are not caught and reach the
		/// caller.
		/// </summary>
		public static void Update(PromotionInfo promotionInfo)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [dbo].[Promotion] SET{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionName] = N'{0}',{1}",Quote(promotionInfo.PromotionName), Environment.NewLine);
			sql.AppendFormat("		[Description] = N'{0}',{1}",Quote(promotionInfo.Description), Environment.NewLine);
			// Id values are written inside N'...' quotes as well, using the property's default
			// ToString.
			sql.AppendFormat("		[PromotionTypeID] = N'{0}',{1}",promotionInfo.PromotionTypeID, Environment.NewLine);
			// Dates are formatted to whole seconds, so any fractional seconds on the object are
			// not written. Insert uses the same pattern.
			sql.AppendFormat("		[StartDate] = N'{0}',{1}", promotionInfo.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		[EndDate] = N'{0}',{1}", promotionInfo.EndDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		[DiscountID] = N'{0}',{1}",promotionInfo.DiscountID, Environment.NewLine);
			sql.AppendFormat("		[FromTime] = N'{0}',{1}",promotionInfo.FromTime, Environment.NewLine);
			sql.AppendFormat("		[ToTime] = N'{0}',{1}",promotionInfo.ToTime, Environment.NewLine);
			// CreateDate is written from the object as well, so the object must carry the stored
			// creation time or that time is replaced.
			sql.AppendFormat("		[CreateDate] = N'{0}',{1}", promotionInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		[UpdateDate] = N'{0}',{1}", promotionInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
            // The bool false is formatted as the text False inside the quotes.
            sql.AppendFormat("		[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}",promotionInfo.FlagIsDeleted, Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted] = '{0}'{1}",promotionInfo.FlagBeDeleted, Environment.NewLine);
			sql.AppendFormat("WHERE{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionID] = '{0}'{1}",promotionInfo.PromotionID, Environment.NewLine);
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL);
				ConnectionPool.ConnectionPool.Close(connection);
			}
		}

		/// <summary>
		/// Adds a row and copies the database-assigned id into the same object, which is returned.
		/// PromotionID is not in the column list. Returns null without inserting when no connection
		/// is available.
		/// </summary>
		public static PromotionInfo Insert(PromotionInfo promotionInfo)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("INSERT INTO [dbo].[Promotion] ({0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[PromotionTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[StartDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[EndDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountID],{0}",Environment.NewLine);
			sql.AppendFormat("		[FromTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[ToTime],{0}",Environment.NewLine);
			sql.AppendFormat("		[CreateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[UpdateDate],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}",Environment.NewLine);
			sql.AppendFormat(") VALUES ({0}",Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",Quote(promotionInfo.PromotionName), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",Quote(promotionInfo.Description), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",promotionInfo.PromotionTypeID, Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}", promotionInfo.StartDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}", promotionInfo.EndDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",promotionInfo.DiscountID, Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",promotionInfo.FromTime, Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",promotionInfo.ToTime, Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}", promotionInfo.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}", promotionInfo.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",promotionInfo.FlagIsDeleted, Environment.NewLine);
			sql.AppendFormat("		'{0}' {1}",promotionInfo.FlagBeDeleted, Environment.NewLine);
			sql.AppendFormat("){0}", Environment.NewLine);
			// Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns this insert's id.
			// The CAST makes the scalar a boxed int, as the (int) unboxing below requires.
			sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)",Environment.NewLine);
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				// The id is set on the object only after the connection has been returned. An
				// exception from the command reaches the caller before that.
				int _promotionid = (int) SqlHelper.ExecuteScalar(connection, CommandType.Text, SQL);
				ConnectionPool.ConnectionPool.Close(connection);
				promotionInfo.PromotionID = _promotionid;
				return promotionInfo;
			}
			return null;
		}

		/// <summary>
		/// Marks rows matching condition by setting FlagBeDeleted to '1' and resetting
		/// FlagSyncToServer. A null or empty condition adds no WHERE, so every row in the table is
		/// marked. The id 0 and FlagBeDeleted filter used by reads is not applied.
		/// </summary>
		public static void Delete(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [Promotion]{0}", Environment.NewLine);
			sql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}",Environment.NewLine);
            sql.AppendFormat("		[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE {0}",condition);
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL);
				ConnectionPool.ConnectionPool.Close(connection);
			}
		}

        /// <summary>
        /// Builds a condition such as [PromotionID] = '4' and returns the matching visible row, or
        /// null.
        /// </summary>
        public PromotionInfo GetPromotion(int promotionId)
        {
            string sql = string.Format("[PromotionID] = '{0}'",promotionId);
            return GetPromotionInfo(sql);
        }

        /// <summary>
        /// A null condition leaves only the fixed filter, so all promotions that are not deleted
        /// are returned, except id 0.
        /// </summary>
        public List<PromotionInfo> GetAllPromotions()
        {
            return GetPromotionInfos(null);
        }

        /// <summary>
        /// Returns every visible promotion whose DiscountID equals the given value. The list is
        /// empty when none match.
        /// </summary>
        public List<PromotionInfo> GetPromotionsByDiscount(int discountId)
        {
            string sql = string.Format("[DiscountID] = '{0}'",discountId);
            return GetPromotionInfos(sql);
        }

        /// <summary>
        /// Same pattern as the discount lookup, filtering on PromotionTypeID.
        /// </summary>
        public List<PromotionInfo> GetPromotionsByType(int promotionTypeId)
        {
            string sql = string.Format("[PromotionTypeID] = '{0}'",promotionTypeId);
            return GetPromotionInfos(sql);
        }

        /// <summary>
        /// The name goes through Quote and is written as an N-prefixed Unicode literal. Only the
        /// first matching row is returned.
        /// </summary>
        public PromotionInfo GetPromotionByName(string promotionName)
        {
            string sql = string.Format("[PromotionName] = N'{0}'", Quote(promotionName));
            return GetPromotionInfo(sql);
        }

        /// <summary>
        /// Marks the row with this object's PromotionID. The object itself is not changed.
        /// </summary>
        public void Delete(PromotionInfo promotionInfo)
        {
        	string sql = string.Format("[PromotionID] = '{0}'",promotionInfo.PromotionID);
        	Delete(sql);
        }
	}
}
