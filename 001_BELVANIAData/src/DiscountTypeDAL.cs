/*
 * Reads and writes rows of the DiscountType table by building T-SQL text in a StringBuilder and
 * running it on a connection taken from ConnectionPool, which is handed back after each statement.
 * Every read shares one WHERE prefix that hides rows whose FlagBeDeleted is not '0' and the row
 * with DiscountTypeID 0, and any caller condition is ANDed after it. Delete only sets
 * FlagBeDeleted to '1', so deleted rows drop out of later reads, and both Update and Delete reset
 * FlagSyncToServer. The wrappers at the end turn an id, a name or an object into a condition
 * string and pass it to the general methods. Read failures are logged, while write failures reach
 * the caller.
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
	public class DiscountTypeDAL
	{
		/// <summary>
		/// Set to null at the start of each GetDiscountTypeInfo call, then holds the row that call
		/// returns until the next call.
		/// </summary>
		private DiscountTypeInfo discountTypeInfo = null;
		/// <summary>
		/// Replaced by a new list on each GetDiscountTypeInfos call, so a list returned earlier
		/// stays unchanged and this field points only at the latest result.
		/// </summary>
		private List<DiscountTypeInfo> discountTypeInfos = new List<DiscountTypeInfo>();

		/// <summary>
		/// Makes text for a single-quoted SQL literal by doubling each apostrophe, so Kid's Deal
		/// becomes Kid''s Deal. A null value becomes an empty string, so an empty literal is
		/// written, not NULL.
		/// </summary>
		private static string Quote(object value)
		{
			string text = value == null ? string.Empty : value.ToString();
			return text.Replace("'", "''");
		}

		/// <summary>
		/// Returns every visible row matching condition, which is raw T-SQL appended as written.
		/// The list is empty when no connection is available, and if the query fails partway the
		/// error is logged and the rows already read are returned.
		/// </summary>
		public List<DiscountTypeInfo> GetDiscountTypeInfos(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT {0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[DiscountType]{0}", Environment.NewLine);
			// The caller's text follows AND without parentheses. A condition containing OR binds
			// after these fixed tests unless it is wrapped, as in ([DiscountTypeName] = N'A' OR
			// [Description] = N'B').
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 ");
			string SQL = sql.ToString();
			discountTypeInfos = new List<DiscountTypeInfo>();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					// Each row is handed to the DiscountTypeInfo constructor while the reader is
					// positioned on it.
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					while (reader.Read())
					{
						discountTypeInfos.Add(new DiscountTypeInfo(reader));
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				// Placed after the catch, so the connection is returned both when the query
				// succeeds and when its error has been logged.
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return discountTypeInfos;
		}

		/// <summary>
		/// Runs the same query with a row limit. For example, count 5 gives SELECT TOP 5. There is
		/// no ORDER BY, so SQL Server picks which matching rows fill the limit.
		/// </summary>
		public List<DiscountTypeInfo> GetDiscountTypeInfos(string condition, int count)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT TOP {0}{1}",count, Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[DiscountType]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 ");
			string SQL = sql.ToString();
			discountTypeInfos = new List<DiscountTypeInfo>();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					while (reader.Read())
					{
						discountTypeInfos.Add(new DiscountTypeInfo(reader));
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return discountTypeInfos;
		}

		/// <summary>
		/// Uses the same filtered query but keeps only the first row read. Returns null when
		/// nothing matches, when no connection is available or when the query fails. Further
		/// matches are ignored.
		/// </summary>
		public DiscountTypeInfo GetDiscountTypeInfo(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT {0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeID],{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}", Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[DiscountType]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 ");
			string SQL = sql.ToString();
			discountTypeInfo = null;
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, SQL);
					if (reader.Read())
					{
						discountTypeInfo = new DiscountTypeInfo(reader);
					}
					reader.Close();
				}
				catch (Exception ex)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + SQL, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return discountTypeInfo;
		}

		/// <summary>
		/// Selects a constant and reports whether a first row exists. A failed query is logged and
		/// reported as false, the same result as no match.
		/// </summary>
		public bool IsExist(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[DiscountType]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 AND {0}", condition);
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND [DiscountTypeID] <> 0 ");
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
		/// Overwrites every editable column of the row with the matching DiscountTypeID and always
		/// resets FlagSyncToServer. Exceptions from the command are not caught here and reach the
		/// caller.
		/// </summary>
		public void Update(DiscountTypeInfo discountTypeInfo)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [dbo].[DiscountType] SET{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeName] = N'{0}',{1}",Quote(discountTypeInfo.DiscountTypeName), Environment.NewLine);
			sql.AppendFormat("		[Description] = N'{0}',{1}",Quote(discountTypeInfo.Description), Environment.NewLine);
            // The bool false is formatted as the text False inside the quotes.
            sql.AppendFormat("		[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            sql.AppendFormat("		[FlagIsDeleted] = N'{0}',{1}",discountTypeInfo.FlagIsDeleted, Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted] = '{0}'{1}",discountTypeInfo.FlagBeDeleted, Environment.NewLine);
			sql.AppendFormat("WHERE{0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeID] = '{0}'{1}",discountTypeInfo.DiscountTypeID, Environment.NewLine);
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				SqlHelper.ExecuteNonQuery(connection, CommandType.Text, SQL);
				ConnectionPool.ConnectionPool.Close(connection);
			}
		}

		/// <summary>
		/// Adds a row and writes the generated id back into the same object, which is then
		/// returned. DiscountTypeID is not in the column list, so the database assigns it. Returns
		/// null, with nothing inserted, when no connection is available.
		/// </summary>
		public DiscountTypeInfo Insert(DiscountTypeInfo discountTypeInfo)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("INSERT INTO [dbo].[DiscountType] ({0}",Environment.NewLine);
			sql.AppendFormat("		[DiscountTypeName],{0}",Environment.NewLine);
			sql.AppendFormat("		[Description],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagIsDeleted],{0}",Environment.NewLine);
			sql.AppendFormat("		[FlagBeDeleted]{0}",Environment.NewLine);
			sql.AppendFormat(") VALUES ({0}",Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",Quote(discountTypeInfo.DiscountTypeName), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",Quote(discountTypeInfo.Description), Environment.NewLine);
			sql.AppendFormat("		N'{0}',{1}",discountTypeInfo.FlagIsDeleted, Environment.NewLine);
			sql.AppendFormat("		'{0}' {1}",discountTypeInfo.FlagBeDeleted, Environment.NewLine);
			sql.AppendFormat("){0}", Environment.NewLine);
			// Runs in the same batch as the INSERT, so SCOPE_IDENTITY gives the id from this
			// insert. The CAST makes the scalar a boxed int, which the (int) unboxing below
			// requires.
			sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)",Environment.NewLine);
			string SQL = sql.ToString();
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				int _discounttypeid = (int) SqlHelper.ExecuteScalar(connection, CommandType.Text, SQL);
				ConnectionPool.ConnectionPool.Close(connection);
				discountTypeInfo.DiscountTypeID = _discounttypeid;
				return discountTypeInfo;
			}
			return null;
		}

		/// <summary>
		/// Marks the rows matching condition by setting FlagBeDeleted to '1' and resetting
		/// FlagSyncToServer. With a null or empty condition no WHERE clause is added, so every row
		/// in the table is marked. The read filter on id 0 and FlagBeDeleted is not applied here.
		/// </summary>
		public void Delete(string condition)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [DiscountType]{0}", Environment.NewLine);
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
        /// Builds a condition such as [DiscountTypeID] = '3' and returns the matching visible row,
        /// or null.
        /// </summary>
        public DiscountTypeInfo GetDiscountType(int discountTypeId)
        {
            string sql = string.Format("[DiscountTypeID] = '{0}'",discountTypeId);
            return GetDiscountTypeInfo(sql);
        }

        /// <summary>
        /// The name goes through Quote and is written as an N-prefixed Unicode literal.
        /// </summary>
        public DiscountTypeInfo GetDiscountTypeByName(string discountTypeName)
        {
            string sql = string.Format("[DiscountTypeName] = N'{0}'", Quote(discountTypeName));
            return GetDiscountTypeInfo(sql);
        }

        /// <summary>
        /// A null condition leaves only the fixed filter, so all rows that are not deleted are
        /// returned, except id 0.
        /// </summary>
        public List<DiscountTypeInfo> GetAllDiscountType()
        {
            return GetDiscountTypeInfos(null);
        }

        /// <summary>
        /// Marks the row with this object's DiscountTypeID. The object itself is not changed.
        /// </summary>
        public void Delete(DiscountTypeInfo discountTypeInfo)
        {
        	string sql = string.Format("[DiscountTypeID] = '{0}'",discountTypeInfo.DiscountTypeID);
        	Delete(sql);
        }
	}
}
