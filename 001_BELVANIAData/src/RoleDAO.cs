/*
 * Maps rows of the dbo.Role table to objects and writes them back, one role per instance. Readers
 * build a SELECT over seven fixed columns, append the caller's WHERE text and turn each row into
 * an instance through the private reader constructor and LoadFromReader. IsExist, Update, Insert
 * and Delete each come in two forms: one takes a connection from ConnectionPool and passes it to
 * the other, which runs the SQL and then gives that connection back with ConnectionPool.Close.
 * Setting FlagBeDeleted and calling Update also flags the role's RolePermissionDetail rows in the
 * same batch.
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
	///code gen for class BELVANIA.Data.RoleDAO
	/// </summary>
	[Serializable]
	public class RoleDAO
	{
        #region protected members

        protected int _roleID;
        protected string _roleName = string.Empty;
        protected string _description = string.Empty;
        protected bool _flagBuildIn = false;
        /// <summary>
        /// Default used when a role is created in code or when the column is NULL on load. Insert
        /// and Update write it as quoted text.
        /// </summary>
        protected decimal _DiscountLimit = 100;
        /// <summary>
        /// Works like _DiscountLimit, but for the PettyDiscountLimit column, with a default of 10.
        /// </summary>
        protected decimal _PettyDiscountLimit = 10;
        /// <summary>
        /// When true, Update also sets FlagBeDeleted on the role's rows in RolePermissionDetail.
        /// </summary>
        protected bool _flagBeDeleted = false;
        #endregion

        /// <summary>
        /// Fields
        /// </summary>
        #region Properties
        public int RoleID { 
			get { return _roleID; } 
			set { _roleID=value; } 
		}
        public string RoleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        /// <summary>The refund amount a role may give; 0 is no limit.</summary>
        public decimal RecallAmountLimit { get; set; }
        /// <summary>The products a role may refund, a separated list of ids.</summary>
        public string RecallProducts { get; set; }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        public bool FlagBuildIn { 
			get { return _flagBuildIn; } 
			set { _flagBuildIn=value; } 
		}
        public decimal DiscountLimit
        {
            get { return _DiscountLimit; }
            set { _DiscountLimit = value; }
        }
        public decimal PettyDiscountLimit
        {
            get { return _PettyDiscountLimit; }
            set { _PettyDiscountLimit = value; }
        }
        public bool FlagBeDeleted { 
			get { return _flagBeDeleted; } 
			set { _flagBeDeleted=value; } 
		}
        #endregion

        #region Ctors

        /// <summary>
        /// Leaves RoleID at 0, the strings empty, both flags false and the limits at 100 and 10.
        /// </summary>
        public RoleDAO() { }

        /// <summary>
        /// Sets only the name, the description and the two flags. The limits keep their defaults of
        /// 100 and 10, and RoleID stays 0 until Insert sets it.
        /// </summary>
        public RoleDAO(string roleName, string description, bool flagBuildIn, bool flagBeDeleted)
        {
            _roleName = roleName;
            _description = description;
            _flagBuildIn = flagBuildIn;
            _flagBeDeleted = flagBeDeleted;
        }

        /// <summary>
        /// Only for internal use
        /// </summary>
        private RoleDAO(SqlDataReader reader)
        {
            // Called only from the static readers after a successful Read.
            LoadFromReader(reader);
        }

        #endregion

        #region intern & protected Methods

        /// <summary>
        /// Copies the current row by column position, so ordinals 0 to 6 must follow the column
        /// order of the SELECT lists below. A NULL column leaves the field unchanged, which for a
        /// fresh instance means its initializer, such as 100 for DiscountLimit. A null or closed
        /// reader leaves the object untouched.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    
                    if (!reader.IsDBNull(0)) _roleID = reader.GetInt32(0); //RoleID - int32
                    if (!reader.IsDBNull(1)) _roleName = reader.GetString(1); //RoleName - string
                    if (!reader.IsDBNull(2)) _description = reader.GetString(2); //Description - string
                    if (!reader.IsDBNull(3)) _flagBuildIn = reader.GetBoolean(3); //FlagBuildIn - bool
                    // GetDouble requires a SQL float column. Its value is converted to decimal, so
                    // 12.5 in the column becomes 12.5m here.
                    if (!reader.IsDBNull(4)) _DiscountLimit = (decimal)reader.GetDouble(4);//[DiscountLimit]
                    if (!reader.IsDBNull(5)) _PettyDiscountLimit = (decimal)reader.GetDouble(5);//[PettyDiscountLimit]
                    if (!reader.IsDBNull(6)) _flagBeDeleted = reader.GetBoolean(6); //FlagBeDeleted - bool

                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the text stays inside the N'...' literal; for example it's
        /// becomes it''s. Null passes through and is then formatted as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion



        #region static public Methods for RoleDAO

        /// <summary>
        /// Returns every role matching condition, which is raw T-SQL placed after WHERE. When
        /// condition is empty it returns all roles, including those with FlagBeDeleted set. A
        /// missing connection and a failed query both give an empty list, and the error is only
        /// logged.
        /// </summary>
        public static List<RoleDAO> GetRoleDAOs(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT {0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBuildIn],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DiscountLimit],{0}", Environment.NewLine);

            SqlString.AppendFormat("\t\t[PettyDiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[Role]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            List<RoleDAO> RoleDAOs = new List<RoleDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    while (reader.Read())
                    {
                        RoleDAOs.Add(new RoleDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return RoleDAOs;
        }

        /// <summary>
        /// Works like GetRoleDAOs(condition), but the query starts with SELECT TOP count. For
        /// example, count 3 returns at most three roles, chosen by the server since there is no
        /// ORDER BY.
        /// </summary>
        public static List<RoleDAO> GetRoleDAOs(string condition, int count)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBuildIn],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DiscountLimit],{0}", Environment.NewLine);

            SqlString.AppendFormat("\t\t[PettyDiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[Role]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            List<RoleDAO> RoleDAOs = new List<RoleDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    while (reader.Read())
                    {
                        RoleDAOs.Add(new RoleDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return RoleDAOs;
        }
        /// <summary>
        /// Returns the first matching role, or null when none matches, no connection was available
        /// or the query failed. Further matches are ignored.
        /// </summary>
        public static RoleDAO GetRoleDAO(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT {0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBuildIn],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[PettyDiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[Role]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            RoleDAO RoleDAO = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    if (reader.Read())
                    {
                        RoleDAO = new RoleDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return RoleDAO;
        }
        #region [重载] public static bool IsExist(string condition, SqlConnection sqlConn)
        /// <summary>
        /// Takes ownership of sqlConn: after the check it is closed through ConnectionPool.Close,
        /// so the caller must not use it again. A null connection gives false without running
        /// anything. A failed query also gives false, and the error is only logged.
        /// </summary>
        public static bool IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            SqlString.AppendFormat("FROM [dbo].[Role]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();

            bool flag = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    if (reader.Read())
                    {
                        flag = true;
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return flag;
        }
        #endregion
        /// <summary>
        /// Gets a pooled connection and hands it to the overload above, which also closes it.
        /// </summary>
        public static bool IsExist(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, sqlConn);
        }
        #region [重载] public bool Update(SqlConnection sqlConn)
        /// <summary>
        /// Takes a pooled connection and passes it to Update(sqlConn), which returns it to the
        /// pool.
        /// </summary>
        public bool Update()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return Update(sqlConn);
        }
        /// <summary>
        /// Writes every field except RoleID to the row with this RoleID. Only when FlagBeDeleted is
        /// true, it also sets FlagBeDeleted on all RolePermissionDetail rows of the role in the
        /// same batch. The passed connection is closed afterwards. It returns true when the
        /// affected-row result is non-zero and false when it is zero or sqlConn is null. Errors
        /// from the statement reach the caller.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("UPDATE [dbo].[Role] SET{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleName] = N'{0}',{1}", EscapeSql(_roleName), Environment.NewLine);
            SqlString.AppendFormat("\t\t[Description] = N'{0}',{1}", EscapeSql(_description), Environment.NewLine);
            // Booleans format as True or False and decimals with their default text form, all
            // inside quotes, so SQL Server converts the text to each column's type.
            SqlString.AppendFormat("\t\t[FlagBuildIn] = N'{0}',{1}", _flagBuildIn, Environment.NewLine);
            SqlString.AppendFormat("\t\t[DiscountLimit] = N'{0}',{1}", _DiscountLimit, Environment.NewLine);
            SqlString.AppendFormat("\t\t[PettyDiscountLimit] = N'{0}',{1}", _PettyDiscountLimit, Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", _flagBeDeleted, Environment.NewLine);
            SqlString.AppendFormat("WHERE{0}", Environment.NewLine);
            // The semicolon ends the first statement so that the optional RolePermissionDetail
            // UPDATE can follow in the same command.
            SqlString.AppendFormat("\t\t[RoleID] = '{0}'{1};", _roleID, Environment.NewLine);
            // Only a true flag cascades. Setting it back to false updates the role row alone and
            // leaves its detail rows as they were.
            if (_flagBeDeleted)
            {
                SqlString.AppendFormat("UPDATE [dbo].[RolePermissionDetail] SET{0}", Environment.NewLine);
                SqlString.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", _flagBeDeleted, Environment.NewLine);
                SqlString.AppendFormat("WHERE{0}", Environment.NewLine);
                SqlString.AppendFormat("\t\t[RoleID] = '{0}'{1};", _roleID, Environment.NewLine);
            }
            
            string sqlString = SqlString.ToString();


            if (sqlConn != null)
            {
                int result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (result != 0)
                    return true;
            }
            return false;
        }
        #endregion

        #region [重载] public RoleDAO Insert(SqlConnection sqlConn)
        /// <summary>
        /// Takes a pooled connection and passes it to Insert(sqlConn), which closes it.
        /// </summary>
        public RoleDAO Insert()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return Insert(sqlConn);
        }

        /// <summary>
        /// Inserts all fields except RoleID and reads back SCOPE_IDENTITY in the same batch. The
        /// new id is stored in RoleID and this instance is returned. The passed connection is
        /// closed afterwards. With a null connection nothing is written and null is returned.
        /// </summary>
        public RoleDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("INSERT INTO [dbo].[Role] ({0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[RoleName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBuildIn],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[PettyDiscountLimit],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            SqlString.AppendFormat(") VALUES ({0}", Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_roleName), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_description), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", _flagBuildIn, Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", _DiscountLimit, Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", _PettyDiscountLimit, Environment.NewLine);
            SqlString.AppendFormat("\t\t'{0}' {1}", _flagBeDeleted, Environment.NewLine);
            SqlString.AppendFormat("){0}", Environment.NewLine);
            // CAST to int makes the scalar an Int32, matching the cast in the call below.
            SqlString.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sqlString = SqlString.ToString();

            if (sqlConn != null)
            {
                int codeGenReturn = (Int32)SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);

                // From here on, a call to Update targets the row just created.
                RoleID = codeGenReturn;
                return this;
            }
            else
                return null;
        }
        #endregion
        #region [重载] public static void Delete(string condition, SqlConnection sqlConn)
        /// <summary>
        /// Takes a pooled connection and passes it to Delete(condition, sqlConn), which closes it.
        /// </summary>
        public static void Delete(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, sqlConn);
        }
        /// <summary>
        /// Deletes the roles matching condition, or every row of Role when condition is null or
        /// empty. Unlike Update with FlagBeDeleted, this removes rows and does nothing to
        /// RolePermissionDetail. The passed connection is closed afterwards, and a null connection
        /// means nothing runs.
        /// </summary>
        public static void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("DELETE FROM [Role]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();

            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        #endregion
        #endregion
    }
}
