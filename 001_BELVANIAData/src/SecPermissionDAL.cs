/*
 * Queries the SecPermission table by permission name, by group and application, or by application
 * alone, and lists the permission groups of an application. Each method takes a connection from
 * ConnectionPool.Get and returns it with ConnectionPool.Close. Text comparisons apply upper to
 * both sides so case is ignored, and rows whose FlagBeDeleted is not '0' are excluded. The three
 * entity lookups read SecPermissionInfo objects from a SqlDataReader and log and swallow SQL
 * errors through Cache.WriteLog. GetGroupNameList instead goes through the SqlServer helper and
 * returns plain strings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable()]
    public class SecPermissionDAL
    {
        string spName = string.Empty;
        SqlParameter[] sqlParams = null;
        /// <summary>
        /// GetByName resets this to null before querying, so a miss returns null.
        /// </summary>
        SecPermissionInfo secPermission = null;
        /// <summary>
        /// GetByGroup and GetByApp both clear and refill this single list and return it. A list
        /// held from either method changes on the next call to either one.
        /// </summary>
        List<SecPermissionInfo> secPermissionList = new List<SecPermissionInfo>();
        /// <summary>
        /// 获取单个权限
        /// </summary>
        /// <param name="name">权限名称</param>
        /// <returns>单个权限</returns>
        public SecPermissionInfo GetByName(string name)
        {
            // This uses the same column list as GetByGroup and GetByApp, so all three build
            // SecPermissionInfo from identically shaped rows.
            string cmdText = "SELECT [PermissionID],[PermissionName],[Description],[PermissionGroup],[AppName],[PermissionType],[FlagBeDeleted]" + Environment.NewLine +
                "  FROM [SecPermission]" + Environment.NewLine +
                " WHERE upper([PermissionName]) = upper(@PermissionName) " + Environment.NewLine +
                " AND [FlagBeDeleted] = '0'";
            secPermission = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                sqlParams = new SqlParameter[] {
                    new SqlParameter("@PermissionName", SqlDbType.NVarChar)
                    };
                sqlParams[0].Value = name;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, sqlParams);
                    // If several live rows share the name, only the first one read is used.
                    if (dr.Read())
                    {
                        secPermission = new SecPermissionInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    // On error the message is logged with the SQL text and null is returned.
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return secPermission;
        }
        /// <summary>
        /// 根据组名称获取权限
        /// </summary>
        /// <param name="groupName">组名称</param>
        /// <param name="appName">应用程序名称</param>
        /// <returns>多个权限</returns>
        public List<SecPermissionInfo> GetByGroup(string groupName, string appName)
        {
            // Both the group and the application must match, ignoring case. There is no ORDER BY,
            // so row order is left to the server.
            string cmdText = "SELECT [PermissionID],[PermissionName],[Description],[PermissionGroup],[AppName],[PermissionType],[FlagBeDeleted]" + Environment.NewLine +
                "  FROM [SecPermission]" + Environment.NewLine +
                " WHERE upper([PermissionGroup]) = upper(@PermissionGroup) AND upper([AppName]) = upper(@AppName) AND [FlagBeDeleted] = '0'";
            // The list is cleared first, so a null connection or a caught error returns an empty
            // list rather than earlier results.
            secPermissionList.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                sqlParams = new SqlParameter[] {
                    new SqlParameter("@PermissionGroup", SqlDbType.NVarChar),
                    new SqlParameter("@AppName", SqlDbType.NVarChar)
                    };
                sqlParams[0].Value = groupName;
                sqlParams[1].Value = appName;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, sqlParams);
                    while (dr.Read())
                    {
                        secPermissionList.Add(new SecPermissionInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return secPermissionList;
        }
        /// <summary>
        /// 根据应用程序名称获取权限
        /// </summary>
        /// <param name="appName">应用程序名称</param>
        /// <returns>多个权限</returns>
        public List<SecPermissionInfo> GetByApp(string appName)
        {
            // Results are sorted by PermissionName, which GetByGroup does not do.
            string cmdText = "SELECT [PermissionID],[PermissionName],[Description],[PermissionGroup],[AppName],[PermissionType],[FlagBeDeleted]" + Environment.NewLine +
                "  FROM [SecPermission]" + Environment.NewLine +
                " WHERE upper([AppName]) = upper(@AppName) AND [FlagBeDeleted] = '0' ORDER BY [PermissionName]";
            secPermissionList.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                sqlParams = new SqlParameter[] {
                    new SqlParameter("@AppName", SqlDbType.NVarChar)
                    };
                sqlParams[0].Value = appName;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, sqlParams);
                    while (dr.Read())
                    {
                        secPermissionList.Add(new SecPermissionInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return secPermissionList;
        }
        /// <summary>
        /// 根据应用程序名称获取权限组名称列表
        /// </summary>
        /// <param name="appName">应用程序名称</param>
        public List<string> GetGroupNameList(string appName)
        {
            // Rows are grouped by PermissionGroup and ordered by column 2, the smallest
            // PermissionID in each group. Groups therefore come out in order of their lowest
            // permission ID. For example, group A with IDs 5 and 9 and group B with ID 3 yield B,
            // then A.
            string cmdText = "SELECT distinct [PermissionGroup],min([PermissionID])" + Environment.NewLine +
                "  FROM [SecPermission]" + Environment.NewLine +
                " WHERE upper([AppName]) = upper(@AppName)  AND [FlagBeDeleted] = '0'" + Environment.NewLine +
                " Group by [PermissionGroup] Order by 2";
            // A new list is built on every call, so this result is not shared with later calls the
            // way the other lookups' lists are.
            List<string> Ar = new List<string>();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                SqlServer cpdd = new SqlServer();
                cpdd.Connection = conn;
                cpdd.CmdText = cmdText;
                cpdd.Param("@AppName", appName, SqlServer.DbType.NVarChar);
                // This method has no try/catch of its own around GetRows.
                System.Data.DataRow[] drs = cpdd.GetRows();
                foreach (System.Data.DataRow dr in drs)
                {
                    // string.Format turns a DBNull group into an empty string. After Trim, empty
                    // and all-space names are skipped, and the remaining names lose their
                    // surrounding spaces.
                    string s = string.Format("{0}",dr[0]).Trim();
                    if (s.Length > 0) Ar.Add(s);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return Ar;
        }
    }
}
