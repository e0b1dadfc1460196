/*
 * Reads and writes the CostCentre table, passing rows to and from CostCentreInfo objects. Every
 * query follows one pattern: a SELECT filtered on FlagBeDeleted = '0' plus the caller's raw SQL
 * condition, a pooled connection released in finally, and errors logged so the caller gets an
 * empty list, null or false. Insert, Update and Delete each take their own pooled connection and
 * do not catch exceptions. Delete only flags rows. GetCostCentre and GetAllCostCentre build a
 * condition and call the general readers.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Data.SqlClient;

using static BELVANIA.Cache;

namespace BELVANIA.Data
{
    using BELVANIA.ConnectionPool;

    /// <summary>
    /// The two fields hold the result of the latest read on this instance. Each query first
    /// replaces them with a new list or null, so a list returned earlier is not changed by later
    /// calls. Calls on the same instance from several threads do share these fields.
    /// </summary>
    [Serializable]
    public class CostCentreDAL
    {
        CostCentreInfo costCentreInfo = null;
        List<CostCentreInfo> costCentreInfos = new List<CostCentreInfo>();

        /// <summary>
        /// Selects CostCentreID, CostCentreName, StoreID and FlagBeDeleted in that order, and that
        /// is the reader CostCentreInfo's constructor receives. A condition such as "[StoreID] = 3"
        /// is appended after AND. The returned list is empty when nothing matches, no connection is
        /// available or the query throws.
        /// </summary>
        public List<CostCentreInfo> GetCostCentreInfos(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreName],{0}", Environment.NewLine);
            sql.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[CostCentre]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            // Resetting the field here keeps rows from a previous call out of this result.
            costCentreInfos = new List<CostCentreInfo>();
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (dr.Read())
                    {
                        costCentreInfos.Add(new CostCentreInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogLevel.Error, "Sql:" + strSql, ex.Message);
                }
                finally
                {
                    ConnectionPool.Close(connection);
                }
            }
            return costCentreInfos;
        }

        /// <summary>
        /// Adds TOP count to the same query: with count 5 the statement starts SELECT TOP 5.
        /// Without an ORDER BY, the server decides which rows are chosen.
        /// </summary>
        public List<CostCentreInfo> GetCostCentreInfos(string condition, int count)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT TOP {0}{1}", count,Environment.NewLine);
            sql.AppendFormat("		[CostCentreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreName],{0}", Environment.NewLine);
            sql.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[CostCentre]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            costCentreInfos = new List<CostCentreInfo>();
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (dr.Read())
                    {
                        costCentreInfos.Add(new CostCentreInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogLevel.Error, "Sql:" + strSql, ex.Message);
                }
                finally
                {
                    ConnectionPool.Close(connection);
                }
            }
            return costCentreInfos;
        }

        /// <summary>
        /// Returns the first matching row or null. The field is cleared first, so an empty or
        /// failed query never returns the object from an earlier call.
        /// </summary>
        public CostCentreInfo GetCostCentreInfo(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreName],{0}", Environment.NewLine);
            sql.AppendFormat("		[StoreID],{0}", Environment.NewLine);
            sql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[CostCentre]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            costCentreInfo = null;
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (dr.Read())
                    {
                        costCentreInfo = new CostCentreInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogLevel.Error, "Sql:" + strSql, ex.Message);
                }
                finally
                {
                    ConnectionPool.Close(connection);
                }
            }
            return costCentreInfo;
        }
        /// <summary>
        /// True when at least one non-deleted row matches; an error or a missing connection also
        /// yields false.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[CostCentre]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            bool retVal = false;
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (dr.Read())
                    {
                        retVal = true;
                    }
                    dr.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogLevel.Error, "Sql:" + strSql, ex.Message);
                }
                finally
                {
                    ConnectionPool.Close(connection);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Updates the name and store of the row whose CostCentreID equals costCentreInfo.Id. The
        /// ID is written into the SQL as a quoted literal, so Id 12 becomes [CostCentreID] = '12'.
        /// Name and StoreID go in as parameters, with a null name sent as an empty string.
        /// costCentreInfo must not be null, and since nothing is returned, a missing row goes
        /// unnoticed.
        /// </summary>
        public void Update(CostCentreInfo costCentreInfo)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE [dbo].[CostCentre] SET{0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreName] = @CostCentreName,{0}", Environment.NewLine);
            sql.AppendFormat("		[StoreID] = @StoreID{0}", Environment.NewLine);
            sql.AppendFormat("WHERE{0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreID] = '{0}'{1}", costCentreInfo.Id, Environment.NewLine);
            string strSql = sql.ToString();
            SqlParameter namePara = new SqlParameter("@CostCentreName", costCentreInfo.Name ?? string.Empty);
            SqlParameter storePara = new SqlParameter("@StoreID", costCentreInfo.StoreID);
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSql, namePara, storePara); 
                // Reached only when the statement completes; the connection is released here
                // rather than in a finally block.
                ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Inserts name and store and lets the table assign the ID. The trailing SELECT
        /// CAST(SCOPE_IDENTITY() AS int) returns that ID in the same batch, and it is written back
        /// into the passed object, which is then returned; if the table assigns 42,
        /// costCentreInfo.Id becomes 42. Returns null without inserting when no connection is
        /// available.
        /// </summary>
        public CostCentreInfo Insert(CostCentreInfo costCentreInfo)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("INSERT INTO [dbo].[CostCentre] ({0}", Environment.NewLine);
            sql.AppendFormat("		[CostCentreName],{0}", Environment.NewLine);
            sql.AppendFormat("		[StoreID]{0}", Environment.NewLine);
            sql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sql.AppendFormat("		@CostCentreName,{0}", Environment.NewLine);
            sql.AppendFormat("		@StoreID{0}", Environment.NewLine);
            sql.AppendFormat("){0}", Environment.NewLine);
            sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int){0}", Environment.NewLine);
            string strSql = sql.ToString();
            SqlParameter namePara = new SqlParameter("@CostCentreName", costCentreInfo.Name ?? string.Empty);
            SqlParameter storePara = new SqlParameter("@StoreID", costCentreInfo.StoreID);

            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                // SCOPE_IDENTITY gives the identity created by the INSERT in this batch, and the
                // cast to int needs that scalar to be non-null.
                int id = (int)SqlHelper.ExecuteScalar(connection, System.Data.CommandType.Text, strSql, namePara, storePara);
                ConnectionPool.Close(connection);
                costCentreInfo.Id = id;
                return costCentreInfo;
            }
            else
                return null;
        }

        /// <summary>
        /// Soft-deletes by setting FlagBeDeleted to '1' on matching rows. With a null or empty
        /// condition there is no WHERE clause, so every cost centre is flagged.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("UPDATE [CostCentre]{0}", Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);

            string strSql = sql.ToString();

            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, strSql);
                ConnectionPool.Close(connection);
            }
        }

        /// <summary>
        /// Builds a quoted condition from the ID, so 7 becomes [CostCentreID] = '7'. Returns null
        /// if that cost centre is missing or flagged as deleted.
        /// </summary>
        public CostCentreInfo GetCostCentre(int costcentreId)
        {
            string condition = string.Format("[CostCentreID] = '{0}'", costcentreId);
            return GetCostCentreInfo(condition);
        }

        /// <summary>
        /// With a null condition the reader applies only the FlagBeDeleted = '0' filter, so every
        /// non-deleted cost centre is returned.
        /// </summary>
        public List<CostCentreInfo> GetAllCostCentre()
        {
            return GetCostCentreInfos(null);
        }



    }
}
