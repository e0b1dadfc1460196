/*
 * Loads rows of the Report table into ReportInfo objects and updates the RoleID of one report.
 * Each read runs an eight-column SELECT whose column order matches the ordinals ReportInfo reads,
 * and each orders by PanelID then SortOrder. Each read also stores the new list in the reportList
 * field before returning it. Read failures are logged through Cache.WriteLog and yield whatever
 * rows were already read, and a missing connection yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using BELVANIA;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [System.Serializable]
    public class ReportDAL
    {
        private string spName = string.Empty;
        /// <summary>
        /// Replaced with a new list at the start of every read, so each call returns its own list
        /// and the field only keeps the latest result.
        /// </summary>
        List<ReportInfo> reportList = new List<ReportInfo>();


        #region public methods
        public List<ReportInfo> GetAllByRole()
        {
            StringBuilder sb = new StringBuilder();
            // Column positions 0 to 7 here must stay in step with LoadFromReader in ReportInfo,
            // which reads by ordinal.
            sb.AppendLine("SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]");
            sb.AppendLine(" FROM [Report] ");
            // No role condition is applied, since RoleID is only selected, so the rows and their
            // order are the same as in GetAll.
            sb.AppendLine(" Where [FlagBeDeleted]=0 ");
            sb.AppendLine(" ORDER BY [PanelID],[SortOrder]");
            reportList = new List<ReportInfo>();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sb.ToString(), null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Concatenating sb uses its text. The error is logged, and the list read so
                    // far is returned.
                    Cache.WriteLog(1, "Sql:" + sb, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return reportList;
        }

        public List<ReportInfo> GetAll()
        {
            string sql = "SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                         "  FROM [Report] Where FlagBeDeleted=0 " + Environment.NewLine +
                         " ORDER BY [PanelID],[SortOrder]";
            // A fresh list is assigned before the query, so an earlier caller's list is not
            // changed by this call.
            reportList = new List<ReportInfo>();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return reportList;

        }
        public void UpdateRoleID(int ReportID, string RoleID)
        {
            // RoleID has its quotes doubled and null becomes empty text, so a'b is written as
            // 'a''b'. ReportID is an int, so it needs no escaping.
            string sql = string.Format(" Update dbo.[Report] Set [RoleID]='{0}' Where ReportID='{1}'", (RoleID ?? string.Empty).Replace("'", "''"), ReportID);

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.Text, sql);
                }
                catch (Exception ex)
                {
                    // Update errors are logged and swallowed, so the caller gets no sign that the
                    // update failed.
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                // This method closes and disposes the connection itself, instead of passing it to
                // ConnectionPool.Close as the read methods do.
                if (connection.State != System.Data.ConnectionState.Closed)
                {
                    connection.Close();
                }
                connection.Dispose();
                connection = null;
            }
        }

        public List<ReportInfo> GetAllP()
        {
            // This query filters on Module only, with no FlagBeDeleted condition, so flagged rows
            // are included. GetAllH and GetAllI do the same for 'HR' and 'Inventory'.
            string sql = "SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                         "  FROM [Report] Where Module='Product'" + Environment.NewLine +
                         " ORDER BY [PanelID],[SortOrder]";
            reportList = new List<ReportInfo>();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return reportList;

        }
        public List<ReportInfo> GetAllH()
        {
            string sql = "SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                         "  FROM [Report] Where Module='HR'" + Environment.NewLine +
                         " ORDER BY [PanelID],[SortOrder]";
            reportList = new List<ReportInfo>();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return reportList;

        }
        public List<ReportInfo> GetAllI()
        {
            string sql = "SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                         "  FROM [Report] Where Module='Inventory'" + Environment.NewLine +
                         " ORDER BY [PanelID],[SortOrder]";
            reportList = new List<ReportInfo>();

            SqlConnection connection = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + sql, ex.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(connection);
            }

            return reportList;

        }
        #endregion
    }
}
