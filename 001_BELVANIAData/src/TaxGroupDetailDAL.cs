/*
 * Reads, checks for, inserts, updates and soft-deletes rows of the TaxTaxGroupDetail table by
 * building SQL text and running it on a connection from the shared pool. Every read path adds a
 * filter on FlagBeDeleted = '0', so rows that Delete marks '1' drop out of reads but stay in the
 * table. Each static method takes a connection with ConnectionPool.Get and skips all work if that
 * returns null. When it does get one, it returns it with ConnectionPool.Close. The instance
 * methods turn an id into a condition string and pass it to the static methods; InsertUpdate looks
 * the id up first to choose between Update and Insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
	/// <summary>
	/// Has no fields, so its instance methods hold no state and only build conditions for the
	/// static queries.
	/// </summary>
	[Serializable]
	public class TaxGroupDetailDAL
	{

		/// <summary>
		/// 获取指定条件的TaxTaxGroupDetailInfos
		/// </summary>
		/// <param name=" condition">条件</param>
		/// <returns></returns>
		public static List<TaxGroupDetailInfo> GetTaxGroupDetailInfos(string condition)
		{
			// Stays empty and is still returned when no connection is available, the query fails,
			// or nothing matches.
			List<TaxGroupDetailInfo> TaxGroupDetailInfos = new List<TaxGroupDetailInfo>();
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("SELECT {0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxTaxGroupDetailID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxGroupID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[CompoundSequenceNumber],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[TaxTaxGroupDetail]{0}", Environment.NewLine);
			// The condition is added as-is after AND, so it must be a full SQL boolean expression
			// such as "[TaxGroupID] = '5'"; null or empty leaves only the deleted-flag filter, so
			// every live row is returned.
			if (!string.IsNullOrEmpty(condition))
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = strSql.ToString();
			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				// Errors are written to the log together with the SQL text and are not rethrown,
				// so the caller gets whatever rows were read before the failure.
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
					while (reader.Read())
					{
						// Each row is built from the reader's current record, which exposes the
						// five columns selected above.
						TaxGroupDetailInfos.Add(new TaxGroupDetailInfo(reader));
					}

					reader.Close();
				}
				catch (Exception ex)
				{
					// 添加异常处理使用 
					Cache.WriteLog(1, "Sql:" + sql, ex.Message);

				}
				// Sits after the try/catch, so the connection goes back to the pool both after
				// success and after a logged exception.
				ConnectionPool.ConnectionPool.Close(connection);
			}

			return TaxGroupDetailInfos;
		}

		/// <summary>
		/// 获取指定条件的TaxTaxGroupDetailInfos
		/// </summary>
		/// <param name=" condition">条件</param>
		/// <param name="count">数量</param>
		/// <returns></returns>
		public static List<TaxGroupDetailInfo> GetTaxGroupDetailInfos(string condition, int count)
		{
			List<TaxGroupDetailInfo> TaxGroupDetailInfos = new List<TaxGroupDetailInfo>();
			StringBuilder strSql = new StringBuilder();
			// count goes into TOP without quotes, so 10 gives "SELECT TOP 10"; with no ORDER BY,
			// the server decides which matching rows it returns.
			strSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxTaxGroupDetailID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxGroupID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[CompoundSequenceNumber],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[TaxTaxGroupDetail]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = strSql.ToString();
			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
					while (reader.Read())
					{
						TaxGroupDetailInfos.Add(new TaxGroupDetailInfo(reader));
					}

					reader.Close();
				}
				catch (Exception ex)
				{
					Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return TaxGroupDetailInfos;
		}

		/// <summary>
		/// 获取指定条件的TaxTaxGroupDetailInfo
		/// </summary>
		/// <param name=" condition">条件</param>
		/// <returns></returns>
		public static TaxGroupDetailInfo GetTaxGroupDetailInfo(string condition)
		{
			TaxGroupDetailInfo taxGroupDetailInfo = null;
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("SELECT {0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxTaxGroupDetailID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxGroupID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[CompoundSequenceNumber],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[TaxTaxGroupDetail]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = strSql.ToString();
			taxGroupDetailInfo = null;
			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
					// Reads only the first row. If the condition matches several, the others are
					// ignored, and with no ORDER BY the server decides which one comes first.
					if (reader.Read())
					{
						taxGroupDetailInfo = new TaxGroupDetailInfo(reader);
					}

					reader.Close();
				}
				catch (Exception ex)
				{
					Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return taxGroupDetailInfo;
		}

		/// <summary>
		/// 判断是否存在
		/// </summary>
		/// <param name="condition">条件</param>
		/// <returns>存在True,否则False</returns>
		public static bool IsExist(string condition)
		{
			StringBuilder strSql = new StringBuilder();
			// The selected constant is never read; a single successful Read is enough to show that
			// a live matching row exists.
			strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[TaxTaxGroupDetail]{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else
				strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = strSql.ToString();
			bool isExist = false;
			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.Text, sql);
					if (reader.Read())
					{
						isExist = true;
					}

					reader.Close();
				}
				catch (Exception ex)
				{
					Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(connection);
			}
			return isExist;
		}

		/// <summary>
		/// 修改TaxTaxGroupDetail
		/// </summary>
		/// <param name="taxGroupDetailInfo">TaxGroupDetailInfo</param>
		public static void Update(TaxGroupDetailInfo taxGroupDetailInfo)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("UPDATE [dbo].[TaxTaxGroupDetail] SET{0}", Environment.NewLine);
			// Values are put inside quoted N'' Unicode literals. The server converts them to the
			// column types, so an id of 7 is sent as N'7'.
			strSql.AppendFormat("\t\t[TaxGroupID] = N'{0}',{1}", taxGroupDetailInfo.TaxGroupID, Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxID] = N'{0}',{1}", taxGroupDetailInfo.TaxID, Environment.NewLine);
			strSql.AppendFormat("\t\t[CompoundSequenceNumber] = N'{0}',{1}", taxGroupDetailInfo.CompoundSequenceNumber, Environment.NewLine);
			// FlagBeDeleted is written from the object as well, so this method can both mark a row
			// deleted and restore one, since it does not filter on the flag.
			strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", taxGroupDetailInfo.FlagBeDeleted, Environment.NewLine);
			strSql.AppendFormat("WHERE{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxTaxGroupDetailID] = '{0}'{1}", taxGroupDetailInfo.Id, Environment.NewLine);

			string sql = strSql.ToString();

			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				// Unlike the read methods, this call has no try/catch, so a failing statement
				// throws to the caller.
				SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(connection);
			}

		}

		/// <summary>
		/// 插入TaxTaxGroupDetail
		/// </summary>
		/// <param name="taxGroupDetailInfo">TaxGroupDetailInfo</param>
		/// <returns></returns>
		public static TaxGroupDetailInfo Insert(TaxGroupDetailInfo taxGroupDetailInfo)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("INSERT INTO [dbo].[TaxTaxGroupDetail] ({0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxGroupID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[TaxID],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[CompoundSequenceNumber],{0}", Environment.NewLine);
			strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
			strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
			strSql.AppendFormat("\t\tN'{0}',{1}", taxGroupDetailInfo.TaxGroupID, Environment.NewLine);
			strSql.AppendFormat("\t\tN'{0}',{1}", taxGroupDetailInfo.TaxID, Environment.NewLine);
			strSql.AppendFormat("\t\tN'{0}',{1}", taxGroupDetailInfo.CompoundSequenceNumber, Environment.NewLine);
			strSql.AppendFormat("\t\t'{0}' {1}", taxGroupDetailInfo.FlagBeDeleted, Environment.NewLine);
			strSql.AppendFormat("){0}", Environment.NewLine);
			// SCOPE_IDENTITY returns the identity that the INSERT in this same batch created. The
			// cast to int is needed because the function returns decimal, and the unboxing cast
			// below requires an int. The NewLine argument has no placeholder, so nothing is added
			// after it.
			strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

			string sql = strSql.ToString();

			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				// The new identity is written back into the object the caller passed in, so the
				// caller sees the new Id even if it ignores the return value; null is returned
				// only when no connection was available.
				int id = (int)SqlHelper.ExecuteScalar(connection, CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(connection);
				taxGroupDetailInfo.Id = id;
				return taxGroupDetailInfo;
			}
			return null;
		}

		/// <summary>
		/// 删除TaxTaxGroupDetail
		/// </summary>
		/// <param name="condition"></param>
		public static void Delete(string condition)
		{
			StringBuilder strSql = new StringBuilder();
			// Deletion only sets FlagBeDeleted to '1'. With a null or empty condition no WHERE
			// clause is added, so every row in the table is flagged.
			strSql.AppendFormat("UPDATE [TaxTaxGroupDetail]{0}", Environment.NewLine);
			strSql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
			if (!string.IsNullOrEmpty(condition))
				strSql.AppendFormat("WHERE {0}", condition);

			string sql = strSql.ToString();

			// 使用默认数据库执行Sql脚本
			SqlConnection connection = ConnectionPool.ConnectionPool.Get();
			if (connection != null)
			{
				SqlHelper.ExecuteNonQuery(connection, CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(connection);
			}
		}

		public TaxGroupDetailInfo GetTaxTaxGroupDetail(int taxTaxGroupDetailId)
		{
			// The int is placed inside a quoted literal, so 42 becomes [TaxTaxGroupDetailID] =
			// '42', which SQL Server converts for the comparison.
			string condition = string.Format("[TaxTaxGroupDetailID] = '{0}'", taxTaxGroupDetailId);
			return GetTaxGroupDetailInfo(condition);
		}

		public List<TaxGroupDetailInfo> GetTaxTaxGroupDetailsByTaxGroupID(int taxGroupId)
		{
			// Returns every live detail row of one tax group through the unlimited list query.
			string condition = string.Format("[TaxGroupID] = '{0}'", taxGroupId);
			return GetTaxGroupDetailInfos(condition);
		}

		public List<TaxGroupDetailInfo> GetTaxTaxGroupDetailsByTaxTaxID(int taxId)
		{
			string condition = string.Format("[TaxID] = '{0}'", taxId);
			return GetTaxGroupDetailInfos(condition);
		}


		public void InsertUpdate(TaxGroupDetailInfo taxGroupDetailInfo)
		{
			// The lookup sees only live rows, so an object with Id 0, or with the Id of a
			// soft-deleted row, goes to Insert and gets a new identity instead of changing the old
			// row.
			TaxGroupDetailInfo info = GetTaxTaxGroupDetail(taxGroupDetailInfo.Id);
			if (info != null)
				Update(taxGroupDetailInfo);
			else
				Insert(taxGroupDetailInfo);
		}

		public void Delete(TaxGroupDetailInfo taxGroupDetailInfo)
		{
			// Flags only the row whose identity matches the object's Id; an Id with no row changes
			// nothing.
			string condition = string.Format("[TaxTaxGroupDetailID] = '{0}'", taxGroupDetailInfo.Id);
			Delete(condition);
		}

	}
}
