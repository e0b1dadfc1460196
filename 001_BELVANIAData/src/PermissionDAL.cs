/*
 * Reads and edits rows of the Permission table in SQL Server. Each call takes a connection from
 * ConnectionPool.Get and hands it back with ConnectionPool.Close. Get and GetAll build
 * PermissionInfo objects from a SqlDataReader and only return rows whose FlagBeDeleted is '0'.
 * Update rewrites Description, Location and Password of a live row and resets FlagSyncToServer to
 * '0'. Results and parameter arrays are held in instance fields that each call overwrites.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable()]
    public class PermissionDAL
    {
        string spName = string.Empty;
        SqlParameter[] storedParams = null;
        /// <summary>
        /// Get resets this to null before it queries, so a miss returns null rather than an earlier
        /// row.
        /// </summary>
        PermissionInfo permission = null;
        /// <summary>
        /// GetAll clears and refills this one list and returns it. A list a caller kept from an
        /// earlier GetAll is emptied and refilled by the next call.
        /// </summary>
        List<PermissionInfo> permissionList = new List<PermissionInfo>();
        /// <summary>
        /// 获取单个权限
        /// </summary>
        /// <param name="permissionId">权限ID</param>
        /// <returns>单个权限</returns>
        public PermissionInfo Get(string permissionId)
        {
            // upper on both sides makes the ID match ignore case, so 'p01' finds 'P01'. Rows
            // flagged deleted with anything other than '0' are excluded.
            string cmdText = "SELECT [PermissionID]" + Environment.NewLine +
                "      ,[Description]" + Environment.NewLine +
                "      ,[Location]" + Environment.NewLine +
                "      ,[Password]" + Environment.NewLine +
                "      ,[FlagBeDeleted]" + Environment.NewLine +
                "  FROM [Permission]" + Environment.NewLine +
                "  WHERE upper([PermissionID]) = upper(@PermissionID) AND [FlagBeDeleted] = '0'";
            // Resetting here means a missing row, a null connection or a failed query all return
            // null instead of the previous result.
            permission = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            // ConnectionPool.Get may return null. The whole lookup is then skipped and null is
            // returned.
            if (conn != null)
            {
                storedParams = new SqlParameter[]{
                    new SqlParameter("@PermissionID", SqlDbType.NVarChar)
                    };
                storedParams[0].Value = permissionId;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, storedParams);
                    // Only the first matching row is read, and any further matches are ignored.
                    if (dr.Read())
                    {
                        permission = new PermissionInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    // The error is logged with the SQL text and swallowed, so the caller only sees
                    // a null result.
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                // This runs after both a successful read and a logged failure, so the connection
                // goes back to the pool either way.
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return permission;
        }
        /// <summary>
        /// 获取所有权限
        /// </summary>
        /// <returns>所有权限</returns>
        public List<PermissionInfo> GetAll()
        {
            // There is no ORDER BY, so the list comes back in whatever order SQL Server returns.
            string cmdText = "SELECT [PermissionID]" + Environment.NewLine +
                "      ,[Description]" + Environment.NewLine +
                "      ,[Location]" + Environment.NewLine +
                "      ,[Password]" + Environment.NewLine +
                "      ,[FlagBeDeleted]" + Environment.NewLine +
                "  FROM [Permission] WHERE  [FlagBeDeleted] = '0'";
            // The list is cleared before the connection check, so a null connection yields an
            // empty list rather than stale rows.
            permissionList.Clear();
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, null);
                    while (dr.Read())
                    {
                        permissionList.Add(new PermissionInfo(dr));
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return permissionList;
        }
        /// <summary>
        /// 修改一个权限
        /// </summary>
        /// <param name="permissionInfo">权限实体</param>
        public void Update(PermissionInfo permissionInfo)
        {
            // The ID is matched exactly, without upper. A soft-deleted row is left unchanged.
            // Every matched update sets FlagSyncToServer to '0'.
            string cmdText = "UPDATE [Permission]" + Environment.NewLine +
                "   SET [Description] = @Description,[FlagSyncToServer] = '0'" + Environment.NewLine +
                "      ,[Location] = @Location" + Environment.NewLine +
                "      ,[Password] = @Password" + Environment.NewLine +
                " WHERE [PermissionID] = @PermissionID AND [FlagBeDeleted] = '0'";
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                storedParams = new SqlParameter[]{
                    new SqlParameter("@Description", SqlDbType.NVarChar),
                    new SqlParameter("@Location", SqlDbType.NVarChar),
                    new SqlParameter("@Password", SqlDbType.NVarChar),
                    new SqlParameter("@PermissionID", SqlDbType.NVarChar)
                    };
                // The value indexes must follow the parameter order above: Description, Location,
                // Password, then Id.
                storedParams[0].Value = permissionInfo.Description;
                storedParams[1].Value = permissionInfo.Location;
                storedParams[2].Value = permissionInfo.Password;
                storedParams[3].Value = permissionInfo.Id;
                // There is no try/catch around this call, so a SQL error reaches the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmdText, storedParams);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
    }
}
