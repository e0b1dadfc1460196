/*
 * Reads report definitions from the Report table into ReportInfo objects, one query per method:
 * either every row not flagged deleted, or the rows of one Module (Sales, Product, HR or
 * Inventory). Each method gets a connection string from BELVANIA.Language.IsExistsDataBase and
 * runs its SQL through SqlHelper.ExecuteReader. It fills the instance's shared reportList and
 * closes the connection in a finally block. Every call clears and returns that same list object,
 * so a caller that keeps a result must copy it before calling any method on the same instance
 * again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

namespace BELVANIA.Data
{
    [Serializable()]
    public class ReportDAL
    {
        #region Class Variables
        private string spName=string.Empty;
        /// <summary>
        /// Returned by every query method and cleared at the start of each one. A result a caller
        /// still holds is therefore emptied and refilled by the next call.
        /// </summary>
        private List<ReportInfo> reportList = new List<ReportInfo>();
        #endregion

        public List<ReportInfo> GetAllByRole()
        {

            // Selects the columns that ReportInfo(reader) reads. Rows flagged deleted are left
            // out, and this query applies no role condition.
            StringBuilder SqlStr = new StringBuilder();
            SqlStr.AppendLine("SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]");
            SqlStr.AppendLine(" FROM [Report] ");
            SqlStr.AppendLine(" Where [FlagBeDeleted]=0 ");            
            SqlStr.AppendLine(" ORDER BY [PanelID],[SortOrder]");
            // Clearing before connecting means a failed query returns an empty or partial list,
            // never the previous call's rows.
            reportList.Clear();

            String cnStr = string.Empty;
            // Supplies the connection string through its out parameter. Nothing in this method
            // opens the connection itself.
            bool exists = BELVANIA.Language.IsExistsDataBase(out cnStr);
            SqlConnection conn = new SqlConnection(cnStr);
            if (conn != null)
            {
                try
                {
                    // A null parameter array sends the fixed SQL with no parameters.
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, SqlStr.ToString(), null);
                    while (reader.Read())
                    {
                        // Each row becomes one ReportInfo, in ORDER BY order: PanelID first, then
                        // SortOrder within a panel.
                        reportList.Add(new ReportInfo(reader));
                    }
                    // If reading fails partway, the catch below drops the exception and the list
                    // keeps the rows read so far. reader.Close is then skipped, and only the
                    // connection close in finally runs.
                    reader.Close();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Runs on success and failure alike, so the connection is closed even when the
                    // query throws.
                    conn.Close();
                }
            }
            return reportList;
        }
    
        public List<ReportInfo> GetAll()
        {
        
           // Filters on Module 'Sales' only. Unlike GetAllByRole there is no FlagBeDeleted
           // condition, so rows flagged deleted are included.
           string sql = @"SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]"+Environment.NewLine+
                            "  FROM [Report] Where Module='Sales'"+Environment.NewLine+
                            " ORDER BY [PanelID],[SortOrder]";

            // Same connect, read and close steps as GetAllByRole, with the same handling of
            // failures.
            reportList.Clear();
            String cnStr = string.Empty;
            bool exists = BELVANIA.Language.IsExistsDataBase(out cnStr);
            SqlConnection conn = new SqlConnection(cnStr);
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    // ignore exception
                }
                finally
                {
                    conn.Close();
                }
            }
            return reportList;
        }
        
        public List<ReportInfo> GetAllP()
        {

            // Same as GetAll, but for Module 'Product'.
            string sql = @"SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                           "  FROM [Report] Where Module='Product'" + Environment.NewLine +
                           " ORDER BY [PanelID],[SortOrder]";

            reportList.Clear();
            String cnStr = string.Empty;
            bool exists = BELVANIA.Language.IsExistsDataBase(out cnStr);
            SqlConnection conn = new SqlConnection(cnStr);
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    // ignore exception
                }
                finally
                {
                    conn.Close();
                }
            }
            return reportList;
        }

        public List<ReportInfo> GetAllH()
        {

            // Same as GetAll, but for Module 'HR'.
            string sql = @"SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                           "  FROM [Report] Where Module='HR'" + Environment.NewLine +
                           " ORDER BY [PanelID],[SortOrder]";

            reportList.Clear();
            String cnStr = string.Empty;
            bool exists = BELVANIA.Language.IsExistsDataBase(out cnStr);
            SqlConnection conn = new SqlConnection(cnStr);
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    // ignore exception
                }
                finally
                {
                    conn.Close();
                }
            }
            return reportList;
        }


        public List<ReportInfo> GetAllI()
        {

            // Same as GetAll, but for Module 'Inventory'.
            string sql = @"SELECT [ReportID],[ReportName],[Description],[ReportFileName],[SortOrder],[PanelID],[Module],[RoleID]" + Environment.NewLine +
                           "  FROM [Report] Where Module='Inventory'" + Environment.NewLine +
                           " ORDER BY [PanelID],[SortOrder]";

            reportList.Clear();
            String cnStr = string.Empty;
            bool exists = BELVANIA.Language.IsExistsDataBase(out cnStr);
            SqlConnection conn = new SqlConnection(cnStr);
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, sql, null);
                    while (reader.Read())
                    {
                        reportList.Add(new ReportInfo(reader));
                    }
                    reader.Close();
                }
                catch (Exception)
                {
                    // ignore exception
                }
                finally
                {
                    conn.Close();
                }
            }
            // Returns the shared list itself, so the next call on this instance clears what the
            // caller received.
            return reportList;
        }
    }
}
