/*
 * Reads and writes rows of the [dbo].[SalesCategory] table by building T-SQL text with a
 * StringBuilder and running it on a connection taken from ConnectionPool.ConnectionPool. Every
 * read adds the filter FlagBeDeleted = '0', joins any caller condition to it with AND, maps rows
 * through the SalesCategoryInfo reader constructor, and then returns the connection to the pool.
 * Delete is a soft delete that sets FlagBeDeleted to '1', so deleted rows drop out of every read.
 * Text values are embedded as literals after EscapeSqlText doubles their quotes. The instance
 * methods Get and GetAllSalesCategories only call the static queries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
	/// <summary>
	/// Has no fields, so an instance made with the empty constructor only serves to call Get and
	/// GetAllSalesCategories.
	/// </summary>
	[Serializable]
	public class SalesCategoryDAL
	{
		#region contructor
        #region default contructor
		public SalesCategoryDAL() { }
		#endregion
		#endregion

		#region public method
        #region GetSalesCategoryInfos

        /// <summary>
        /// The condition is raw SQL text pasted after "AND", so it must be a complete boolean
        /// expression; a null or empty condition returns every row not marked deleted, and the list
        /// is never null.
        /// </summary>
        public static List<SalesCategoryInfo> GetSalesCategoryInfos(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SalesCategory]{0}", Environment.NewLine);
            // For example, the condition "[SalesCategoryName] = N'Food'" produces "WHERE
            // [FlagBeDeleted] = '0' AND [SalesCategoryName] = N'Food'".
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strCon = strSql.ToString();

            List<SalesCategoryInfo> salesCategoryInfos = new List<SalesCategoryInfo>();
            // If the pool hands back null, no query runs and the method returns the empty list,
            // which looks the same as a query that matched nothing.
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    // The three columns are selected in a fixed order and each row is passed as-is
                    // to the SalesCategoryInfo reader constructor, so the SELECT list and that
                    // constructor must agree.
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, strCon);
                    while (reader.Read())
                    {
                        salesCategoryInfos.Add(new SalesCategoryInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Any failure while executing or reading is logged at Error level together
                    // with the SQL text and is not rethrown. Rows added before the failure stay in
                    // the returned list.
                    BELVANIA.Cache.WriteLog((int)Cache.LogBoard.Error, "Sql:" + strCon, ex.Message);
                }
                // Close sits after the try/catch, so the connection goes back to the pool whether
                // the query succeeded or was logged as failed.
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return salesCategoryInfos;
        }
        /// <summary>
        /// Same query as the overload above, capped at count rows with TOP. Nothing orders the
        /// rows, so SQL Server chooses which rows fill the limit.
        /// </summary>
        public static List<SalesCategoryInfo> GetSalesCategoryInfos(string condition,int count)
        {
            StringBuilder strSql = new StringBuilder();
            // The two format strings are joined into "SELECT TOP {0}{1}", so a count of 5 gives
            // "SELECT TOP 5" followed by a newline.
            strSql.AppendFormat("SELECT TOP {0}"+"{1}",count, Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SalesCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strCon = strSql.ToString();

            List<SalesCategoryInfo> salesCategoryInfos = new List<SalesCategoryInfo>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, strCon);
                    while (reader.Read())
                    {
                        salesCategoryInfos.Add(new SalesCategoryInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog((int)Cache.LogBoard.Error, "Sql:" + strCon, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return salesCategoryInfos;
        }

        #endregion


        #region GetSalesCategoryInfo
        /// <summary>
        /// Returns the first matching row, or null when nothing matches, when the pool yields no
        /// connection, or when the query fails and is logged, so callers must check for null.
        /// </summary>
        public static SalesCategoryInfo GetSalesCategoryInfo(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryID],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SalesCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strCon = strSql.ToString();

            SalesCategoryInfo salesCategoryInfo = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, strCon);
                    // Only the first row is read; with several matches the rest are ignored.
                    if (reader.Read())
                    {
                        salesCategoryInfo = new SalesCategoryInfo(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog((int)Cache.LogBoard.Error, "Sql:" + strCon, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return salesCategoryInfo;
        }

        #endregion


        #region IsExist
        /// <summary>
        /// Selects the constant 'X' per matching row and returns true as soon as one row can be
        /// read. A missing connection or a logged error also yields false, the same result as no
        /// match.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[SalesCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                strSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strCon = strSql.ToString();

            bool result = false;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, System.Data.CommandType.Text, strCon);
                    if (reader.Read())
                    {
                        result = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    BELVANIA.Cache.WriteLog((int)Cache.LogBoard.Error, "Sql:" + strCon, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return result;
        }
        #endregion

        #region Update
        /// <summary>
        /// Overwrites the name and the flag of the row whose SalesCategoryID equals the object's
        /// ID. There is no catch here, so a failing statement throws to the caller instead of being
        /// logged.
        /// </summary>
        public static void Update(SalesCategoryInfo salesCategoryInfo)
        {
           
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [dbo].[SalesCategory] SET{0}", Environment.NewLine);
            // The N prefix keeps the name as Unicode text. A null name passes through
            // EscapeSqlText as null, which AppendFormat writes as nothing, giving N''.
            strSql.AppendFormat("\t\t[SalesCategoryName] = N'{0}',{1}", EscapeSqlText(salesCategoryInfo.SalesCategoryName), Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", salesCategoryInfo.FlagBeDeleted, Environment.NewLine);
            strSql.AppendFormat("WHERE{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryID] = '{0}'{1}", salesCategoryInfo.SalesCategoryID, Environment.NewLine);
            

            string strCon = strSql.ToString();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {             
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, strCon);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion



        #region Insert
        /// <summary>
        /// Sends the INSERT and the identity lookup as one batch, because SCOPE_IDENTITY only sees
        /// the identity created in the same scope. It writes the new ID into the passed object and
        /// returns that same object, or null when no connection is available.
        /// </summary>
        public static SalesCategoryInfo Insert(SalesCategoryInfo salesCategoryInfo)
        {
            
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("INSERT INTO [dbo].[SalesCategory] ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[SalesCategoryName],{0}", Environment.NewLine);
            strSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            strSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(salesCategoryInfo.SalesCategoryName), Environment.NewLine);
            strSql.AppendFormat("\t\t'{0}' {1}", salesCategoryInfo.FlagBeDeleted, Environment.NewLine);
            
            strSql.AppendFormat("){0}", Environment.NewLine);
            // This format string has no placeholder, so the NewLine argument is not used and the
            // batch ends with the SELECT.
            strSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string strCon = strSql.ToString();


            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // SCOPE_IDENTITY returns a numeric value, which would arrive as a decimal. The SQL
                // CAST to int is what lets this unboxing cast to int succeed.
                int iD = (int)SqlHelper.ExecuteScalar(conn, System.Data.CommandType.Text, strCon);
                ConnectionPool.ConnectionPool.Close(conn);
                salesCategoryInfo.SalesCategoryID = iD;
                return salesCategoryInfo;
            }
            else
                return null;
        }


        #endregion

        #region Delete 
        /// <summary>
        /// Marks rows as deleted instead of removing them. A null or empty condition leaves out the
        /// WHERE clause, so every row in the table is flagged.
        /// </summary>
        public static void Delete(string condition)
        {
            
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("UPDATE [SalesCategory]{0}", Environment.NewLine);
            strSql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                strSql.AppendFormat("WHERE {0}", condition);
            string strCon = strSql.ToString();


            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                SqlHelper.ExecuteNonQuery(conn, System.Data.CommandType.Text, strCon);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        #endregion

        #endregion

		#region private method
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// Chef's becomes Chef''s. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

		#region private member
		#endregion

        #region from interface
        public SalesCategoryInfo Get(int salesCategoryId)
        {
            // An ID of 5 gives "[SalesCategoryID] = '5'"; SQL Server converts the quoted text to
            // match the column. The result is null when no non-deleted row has that ID.
            string condition = String.Format("[SalesCategoryID] = '{0}'", salesCategoryId);
            return GetSalesCategoryInfo(condition);
        }

        public List<SalesCategoryInfo> GetAllSalesCategories()
        {
            // Passing null drops the extra condition, so this returns every category whose
            // FlagBeDeleted is '0'.
            return GetSalesCategoryInfos(null);
        }



        #endregion

	}
}
