/*
 * Maps rows of the dbo.UserRoleDetail table, each pairing a user ID with a role ID and a deletion
 * flag, to objects, and runs reads, existence checks, updates, inserts, deletes and a permission
 * lookup against that table. The static readers build SQL text by appending the caller's condition
 * after WHERE, take a connection from ConnectionPool, run the text through SqlHelper, build one
 * object per row with the private reader constructor, and hand the connection back with
 * ConnectionPool.Close. Overloads without a connection get one from the pool and delegate to the
 * overload that takes a SqlConnection. That overload closes the connection itself, so a connection
 * passed in can't be reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
/// <summary>
/// One instance holds one (UserID, RoleID) link; that pair is the key Update matches on, and
/// FlagBeDeleted is the only stored column Update changes from the fields.
/// </summary>
[Serializable]
	public class UserRoleDetailDAO
	{
        protected Int32 _userID = 0;
        protected Int32 _roleID = 0;
        /// <summary>
        /// Rows with this flag set are skipped by CheckPermission's role subquery; the default
        /// false makes a new link live.
        /// </summary>
        protected Boolean _flagBeDeleted = false;


        public Int32 UserID
        {
		    get{return _userID;}
		    set{_userID= value;}
        }

        public Int32 RoleID
        {
		    get{return _roleID;}
		    set{_roleID= value;}
        }

        public Boolean FlagBeDeleted
        {
		    get{return _flagBeDeleted;}
		    set{_flagBeDeleted= value;}
        }
        public UserRoleDetailDAO()
        {
        }
        public UserRoleDetailDAO(Int32 userID, Int32 roleID, Boolean flagBeDeleted)
        {
            _userID = userID;
            _roleID = roleID;
            _flagBeDeleted = flagBeDeleted;
        }

        /// <summary>
        /// Used only by the query methods, after reader.Read() has placed the reader on a row.
        /// </summary>
        private UserRoleDetailDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        private void LoadFromReader(SqlDataReader reader)
        {
            // Columns are read by position, so this relies on each SELECT listing UserID, RoleID,
            // FlagBeDeleted in that order; a NULL column leaves its field at the default, e.g. a
            // NULL RoleID keeps 0.
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _userID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _roleID = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _flagBeDeleted = reader.GetBoolean(2);
            }
        }

        /// <summary>
        /// Returns every matching row, or an empty list when no connection is available or the
        /// query fails; failures are logged with the SQL text instead of being thrown.
        /// </summary>
        public static List<UserRoleDetailDAO> GetUserRoleDetailDAOs(string condition)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strbSql.AppendFormat("FROM [dbo].[UserRoleDetail]{0}", Environment.NewLine);
            // The condition is inserted as it is after WHERE, so it must be a complete SQL
            // predicate; null or empty adds no WHERE and selects the whole table.
            if (!string.IsNullOrEmpty(condition)) strbSql.AppendFormat("WHERE {0}", condition);
            string strSql = strbSql.ToString();

            List<UserRoleDetailDAO> list = new List<UserRoleDetailDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, strSql);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            list.Add(new UserRoleDetailDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                // Reached whether or not the query threw, because the catch above swallows the
                // exception.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }

        public static List<UserRoleDetailDAO> GetUserRoleDetailDAOs(string condition, int count)
        {
            StringBuilder strbSql = new StringBuilder();
            // With count 0 this reads TOP 0 and returns an empty list; a negative count makes the
            // server reject the statement, which is logged and also gives an empty list. Without
            // an ORDER BY in the condition, the server decides which rows TOP keeps.
            strbSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            strbSql.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strbSql.AppendFormat("FROM [dbo].[UserRoleDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) strbSql.AppendFormat("WHERE {0}", condition);
            string strSql = strbSql.ToString();

            List<UserRoleDetailDAO> list = new List<UserRoleDetailDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, strSql);
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            list.Add(new UserRoleDetailDAO(reader));
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return list;
        }

        /// <summary>
        /// Keeps only the first row read, and returns null when nothing matches, no connection is
        /// available or the query fails.
        /// </summary>
        public static UserRoleDetailDAO GetUserRoleDetailDAO(string condition)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strbSql.AppendFormat("FROM [dbo].[UserRoleDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) strbSql.AppendFormat("WHERE {0}", condition);
            string strSql = strbSql.ToString();

            UserRoleDetailDAO ret = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, strSql);
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            ret = new UserRoleDetailDAO(reader);
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return ret;
        }

        /// <summary>
        /// RoleName is matched against SecPermission.PermissionGroup: the query gathers the names
        /// of live permissions of app POS in that group that are Allowed through any live role the
        /// user holds in UserRoleDetail.
        /// </summary>
        public static bool CheckPermission(string RoleName,int UserID)
        {
            SqlServer sqlSvr = new SqlServer();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                sqlSvr.Connection = sqlConn;
                sqlSvr.CmdText = "select PermissionName from dbo.SecPermission where FlagBeDeleted=0 And AppName='POS' AND PermissionGroup=@PermissionGroup  AND PermissionID in(select distinct PermissionID from dbo.RolePermissionDetail where FlagBeDeleted=0 AND Allowed=1 And RoleID in(select RoleID from dbo.UserRoleDetail where FlagBeDeleted=0 And UserID=@UserID))";
                // Values go in as command parameters here, unlike the string-built SQL of the
                // other methods.
                sqlSvr.Param("@PermissionGroup", RoleName, 50);
                sqlSvr.Param("@UserID", UserID);
                string _roles = sqlSvr.GetValue();
                ConnectionPool.ConnectionPool.Close(sqlConn);
                // True when GetValue returns a non-empty string; a missing connection gives false
                // without running the query.
                if ( _roles.Length > 0)
                return true;
                else return false;

            }
            else return false;
        }

        /// <summary>
        /// Only whether any row comes back matters, so the select list is a constant; an empty
        /// condition gives true if the table has any row at all. The given connection is closed
        /// before returning.
        /// </summary>
        public static Boolean IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            strbSql.AppendFormat("FROM [dbo].[UserRoleDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) strbSql.AppendFormat("WHERE {0}", condition);
            string strSql = strbSql.ToString();

            bool ret = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, strSql);
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            ret = true;
                        }
                        reader.Close();
                    }
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + strSql, ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return ret;
        }

        public static Boolean IsExist(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            // The pooled connection may be null, in which case the overload returns false without
            // querying.
            return IsExist(condition, sqlConn);
        }

        /// <summary>
        /// Gets a pooled connection and passes it to the overload, which closes it.
        /// </summary>
        public Boolean Update()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return this.Update(sqlConn);
        }

        /// <summary>
        /// Finds the row by UserID and RoleID, writes FlagBeDeleted and resets FlagSyncToServer to
        /// false; returns true when at least one row was affected. There is no catch here, so
        /// command errors reach the caller.
        /// </summary>
        public Boolean Update(SqlConnection sqlConn)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("UPDATE [dbo].[UserRoleDetail] SET{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            // A Boolean formats as 'True' or 'False', which SQL Server converts to bit 1 or 0.
            strbSql.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", _flagBeDeleted, Environment.NewLine);
            strbSql.AppendFormat("WHERE{0}", Environment.NewLine);
            // The AND comes after the line break, so e.g. UserID 7 and RoleID 3 give [UserID] =
            // '7', then ' AND' on the next line followed by [RoleID] = '3'; the server converts
            // the quoted integers.
            strbSql.AppendFormat("\t\t[UserID] = '{0}'{1} AND", _userID, Environment.NewLine);
            strbSql.AppendFormat("\t\t[RoleID] = '{0}'{1}", _roleID, Environment.NewLine);
            string strSql = strbSql.ToString();

            if (sqlConn != null)
            {
                int retVal = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (retVal > 0)
                    return true;
            }
            return false;
        }

        public UserRoleDetailDAO Insert()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return this.Insert(sqlConn);
        }

        /// <summary>
        /// Writes the three fields as a new row and returns this same instance once the command has
        /// run, or null when the connection is null; the ExecuteScalar result is discarded.
        /// </summary>
        public UserRoleDetailDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("INSERT INTO [dbo].[UserRoleDetail] ({0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[UserID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            strbSql.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            strbSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            // Integer IDs are written as quoted literals such as N'7', which the server converts
            // to the column type.
            strbSql.AppendFormat("\t\tN'{0}',{1}", _userID, Environment.NewLine);
            strbSql.AppendFormat("\t\tN'{0}',{1}", _roleID, Environment.NewLine);
            strbSql.AppendFormat("\t\t'{0}' {1}", _flagBeDeleted, Environment.NewLine);
            strbSql.AppendFormat("){0}", Environment.NewLine);
            string strSql = strbSql.ToString();

            if (sqlConn != null)
            {

                SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                    return this;
            }
            else
                return null;
        }

        public static void Delete(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, sqlConn);
        }

        /// <summary>
        /// A null or empty condition leaves out WHERE and deletes every row in the table; the
        /// connection is closed afterwards.
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder strbSql = new StringBuilder();
            strbSql.AppendFormat("DELETE FROM [UserRoleDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) strbSql.AppendFormat("WHERE {0}", condition);
            string strSql = strbSql.ToString();

            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, strSql); 
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
	}
}
