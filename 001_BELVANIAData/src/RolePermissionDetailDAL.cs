/*
 * Reads and writes RolePermissionDetail rows, which hold an Allowed bit per role and permission
 * pair, over a pooled SQL Server connection. Each method takes the connection from
 * ConnectionPool.Get and returns it with ConnectionPool.Close. Get finds the live row for a pair,
 * and InsertUpdate upserts by row ID in a single batch. DeleteByRole soft-deletes every row of a
 * role by setting FlagBeDeleted to '1', which Get then filters out. The update branch of
 * InsertUpdate and DeleteByRole both reset FlagSyncToServer to '0'.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable()]
    public class RolePermissionDetailDAL
    {
        string spName = string.Empty;
        SqlParameter[] sqlParams = null;
        /// <summary>
        /// Get resets this to null at its start, so a miss, a null connection or a caught error
        /// returns null.
        /// </summary>
        RolePermissionDetailInfo rolePermissionDetail = null;
        List<RolePermissionDetailInfo> rolePermissionDetailList = new List<RolePermissionDetailInfo>();
        /// <summary>
        /// 获取单个权限
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <param name="permissionId">权限ID</param>
        /// <returns>单个权限</returns>
        public RolePermissionDetailInfo Get(int roleId, int permissionId)
        {
            // The query filters on both keys and on FlagBeDeleted '0'. If several live rows share
            // the pair, only the first one read is returned.
            string cmdText = "SELECT [ID], [RoleID], [PermissionID], [Allowed], [FlagBeDeleted]" + Environment.NewLine +
                "FROM   [RolePermissionDetail]" + Environment.NewLine +
                "WHERE  [RoleID] = @RoleID AND [PermissionID] = @PermissionID AND [FlagBeDeleted] = '0'";
            rolePermissionDetail = null;
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                sqlParams = new SqlParameter[] {
                    new SqlParameter("@RoleID", SqlDbType.Int),
                    new SqlParameter("@PermissionID", SqlDbType.Int)
                    };
                sqlParams[0].Value = roleId;
                sqlParams[1].Value = permissionId;
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(conn, CommandType.Text, cmdText, sqlParams);
                    if (dr.Read())
                    {
                        rolePermissionDetail = new RolePermissionDetailInfo(dr);
                    }
                    dr.Close();
                }
                catch (Exception err)
                {
                    // The error is logged and swallowed. The connection is still closed and null
                    // is returned.
                    Cache.WriteLog(1, "Sql:" + cmdText, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }
            return rolePermissionDetail;
        }
        /// <summary>
        /// 插入或修改一个权限
        /// </summary>
        /// <param name="rolePermissionDetailInfo">权限实体</param>
        public void InsertUpdate(RolePermissionDetailInfo rolePermissionDetailInfo)
        {
            // If a row with @ID exists, whether deleted or not, it is updated in place and keeps
            // its FlagBeDeleted value. Otherwise a new row is inserted without @ID, so the new
            // row's ID does not come from the entity. For example, Id 12 with an existing row 12
            // updates that row, and Id 0 with no row 0 inserts a new one.
            string cmdText = "IF EXISTS(SELECT [ID] FROM [RolePermissionDetail] WHERE [ID] = @ID)" + Environment.NewLine +
              "  BEGIN" + Environment.NewLine +
              "\tUPDATE  [RolePermissionDetail] SET" + Environment.NewLine +
              "\t\t[RoleID] = @RoleID," + Environment.NewLine +
              "\t\t[PermissionID] = @PermissionID,[FlagSyncToServer] = '0'," + Environment.NewLine +
              "\t\t[Allowed] = @Allowed" + Environment.NewLine +
              "\tWHERE   [ID] = @ID" + Environment.NewLine +
              "  END" + Environment.NewLine +
              "ELSE" + Environment.NewLine +
              "  BEGIN" + Environment.NewLine +
              "\tINSERT INTO [RolePermissionDetail] " + Environment.NewLine +
              "               ([RoleID], [PermissionID], [Allowed])" + Environment.NewLine +
              "        VALUES (@RoleID, @PermissionID, @Allowed)" + Environment.NewLine +
              "  END";
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                // @ID is declared last but is used by both branches. The value assignments below
                // must follow this array order.
                sqlParams = new SqlParameter[] {
                    new SqlParameter("@RoleID", SqlDbType.Int),
                    new SqlParameter("@PermissionID", SqlDbType.Int),
                    new SqlParameter("@Allowed", SqlDbType.Bit),
                    new SqlParameter("@ID", SqlDbType.Int)
                    };
                sqlParams[0].Value = rolePermissionDetailInfo.RoleID;
                sqlParams[1].Value = rolePermissionDetailInfo.PermissionID;
                // The value is bound as SqlDbType.Bit, so Allowed is stored as 0 or 1.
                sqlParams[2].Value = rolePermissionDetailInfo.Allowed;
                sqlParams[3].Value = rolePermissionDetailInfo.Id;
                // This call is not wrapped in try/catch, so a SQL error reaches the caller.
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmdText, sqlParams);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
        /// <summary>
        /// 根据角色ID删除权限
        /// </summary>
        /// <param name="roleId">角色ID</param>
        public void DeleteByRole(int roleId)
        {
            // Rows are not deleted; they stay in the table with FlagBeDeleted '1', which Get
            // excludes. The update covers every row of the role, including ones already flagged,
            // and marks them with FlagSyncToServer '0'. A role with no rows changes nothing and
            // raises no error.
            string cmdText = "UPDATE [dbo].[RolePermissionDetail]" + Environment.NewLine +
                "SET [FlagBeDeleted] = '1',[FlagSyncToServer] = '0'" + Environment.NewLine +
                "WHERE [RoleID] = @RoleID";
            SqlConnection conn = ConnectionPool.ConnectionPool.Get();
            if (conn != null)
            {
                sqlParams = new SqlParameter[] {
                    new SqlParameter("RoleID", SqlDbType.Int)
                    };
                sqlParams[0].Value = roleId;
                SqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmdText, sqlParams);
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }
    }
}
