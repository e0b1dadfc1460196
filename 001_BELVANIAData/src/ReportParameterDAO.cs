/*
 * Maps rows of the dbo.ReportParameter table to objects and writes them back, one report parameter
 * per instance. The static readers build a SELECT over nine fixed columns and append the caller's
 * WHERE text. They run it on a connection taken from ConnectionPool and turn each row into an
 * instance through the private reader constructor and LoadFromReader. Update, Insert and Delete
 * build their own SQL text, with string fields passed through EscapeSql, and run it the same way.
 * Every method takes its own connection and gives it back with ConnectionPool.Close once the
 * statement has run, so no connection is kept between calls.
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
	///code gen for class BELVANIA.Data.ReportParameterDAO
	/// </summary>
	[Serializable]
	public class ReportParameterDAO
	{
        #region protected members

        /// <summary>
        /// Identity key of the row. The public constructors leave it at 0, and only LoadFromReader
        /// or Insert fill it in. Update uses it as its WHERE key, so it decides which row gets
        /// overwritten.
        /// </summary>
        protected int _reportParameterID;
        protected string _parameterName = string.Empty;
        protected string _parameterDesc = string.Empty;
        protected string _parameterType = string.Empty;
        protected string _sqlDbType = string.Empty;
        protected bool _flagDefaultValue = false;
        protected string _defaultValue = string.Empty;
        protected string _formatString = string.Empty;
        /// <summary>
        /// Key of the report this parameter belongs to. Update and Insert write it as a quoted
        /// number.
        /// </summary>
        protected int _reportID;
        #endregion

        /// <summary>
        /// Fields
        /// </summary>
        #region Properties
        public int ReportParameterID { 
			get { return _reportParameterID; } 
			set { _reportParameterID=value; } 
		}
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }
        public string ParameterDesc
        {
            get { return _parameterDesc; }
            set { _parameterDesc = value; }
        }
        public string ParameterType
        {
            get { return _parameterType; }
            set { _parameterType = value; }
        }
        public string SqlDbType
        {
            get { return _sqlDbType; }
            set { _sqlDbType = value; }
        }
        public bool FlagDefaultValue { 
			get { return _flagDefaultValue; } 
			set { _flagDefaultValue=value; } 
		}
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }
        public string FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }
        public int ReportID { 
			get { return _reportID; } 
			set { _reportID=value; } 
		}
        #endregion

        #region Ctors

        /// <summary>
        /// Leaves every string field at string.Empty, the flag false and both ids 0, which are the
        /// values a later Insert or Update would write.
        /// </summary>
        public ReportParameterDAO() { }

        /// <summary>
        /// Sets every column except ReportParameterID, which stays 0 until Insert stores the
        /// identity the database assigns. A null string passed here is written by Update and Insert
        /// as N'', because EscapeSql passes null through and AppendFormat formats a null argument
        /// as empty text.
        /// </summary>
        public ReportParameterDAO(string parameterName, string parameterDesc, string parameterType,string sqlDbType, bool flagDefaultValue, string defaultValue, string formatString, int reportID)
        {
            _parameterName = parameterName;
            _parameterDesc = parameterDesc;
            _parameterType = parameterType;
            _sqlDbType = sqlDbType;
            _flagDefaultValue = flagDefaultValue;
            _defaultValue = defaultValue;
            _formatString = formatString;
            _reportID = reportID;
        }

        /// <summary>
        /// Only for internal use
        /// </summary>
        private ReportParameterDAO(SqlDataReader reader)
        {
            // Reached only from the static readers, each of which has already called Read, so the
            // reader sits on the row to copy.
            LoadFromReader(reader);
        }

        #endregion

        #region intern & protected Methods

        /// <summary>
        /// Copies the current row into the fields by column position, not by name, so ordinals 0 to
        /// 8 must match the order of the SELECT lists in the readers below. A NULL column leaves
        /// the field at its prior value, which for a new instance is the initializer: string.Empty,
        /// false or 0. A null or closed reader leaves the object untouched.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null)
            {
                if (!reader.IsClosed)
                {
                    
                    // GetInt32, GetString and GetBoolean need the column to be int, a character
                    // type and bit respectively. A differing type throws, and the calling reader
                    // catches that, logs it and returns the rows gathered before it.
                    if (!reader.IsDBNull(0)) _reportParameterID = reader.GetInt32(0); //ReportParameterID - int32
                    if (!reader.IsDBNull(1)) _parameterName = reader.GetString(1); //ParameterName - string
                    if (!reader.IsDBNull(2)) _parameterDesc = reader.GetString(2); //ParameterDesc - string
                    if (!reader.IsDBNull(3))  _parameterType = reader.GetString(3); //ParameterType - string
                    if (!reader.IsDBNull(4)) _sqlDbType = reader.GetString(4); //SqlDbType - string
                    if (!reader.IsDBNull(5)) _flagDefaultValue = reader.GetBoolean(5); //FlagDefaultValue - bool
                    if (!reader.IsDBNull(6)) _defaultValue = reader.GetString(6); //DefaultValue - string
                    if (!reader.IsDBNull(7)) _formatString = reader.GetString(7); //FormatString - string
                    if (!reader.IsDBNull(8)) _reportID = reader.GetInt32(8); //ReportID - int32
                    
                }
            }
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside the N'...' literal it is placed in;
        /// for example it's becomes it''s. Null is passed through and is then formatted as empty
        /// text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion



        #region static public Methods for ReportParameterDAO

        /// <summary>
        /// Returns every row matching condition, or the whole table when condition is null or
        /// empty. condition is raw T-SQL placed after WHERE, so the caller writes the predicate and
        /// any quoting itself, for example "[ReportID] = 7". An empty list comes back when nothing
        /// matches, when no connection is available and when the query fails, since failures are
        /// only logged.
        /// </summary>
        public static List<ReportParameterDAO> GetReportParameterDAOs(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT {0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            // The last column carries no trailing comma. Adding a column means moving that comma
            // and reading the new ordinal in LoadFromReader.
            SqlString.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            List<ReportParameterDAO> ReportParameterDAOs = new List<ReportParameterDAO>();

            // A null connection skips the query entirely, and the empty list is returned.
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    // Each Read moves to the next row and the private constructor copies it. There
                    // is no ORDER BY, so rows arrive in whatever order the server returns them.
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    while (reader.Read())
                    {
                        ReportParameterDAOs.Add(new ReportParameterDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // Logs the SQL text prefixed with "Sql:" together with the error message. Rows
                    // added before the failure stay in the returned list.
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                // Runs after both the normal path and a caught error, so the connection goes back
                // to the pool either way.
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return ReportParameterDAOs;
        }

        /// <summary>
        /// Runs the same query as the overload above but limited by SELECT TOP count. For example,
        /// count 5 builds "SELECT TOP 5" and returns at most five rows. Without ORDER BY, the
        /// server chooses which rows make up those five.
        /// </summary>
        public static List<ReportParameterDAO> GetReportParameterDAOs(string condition, int count)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            List<ReportParameterDAO> ReportParameterDAOs = new List<ReportParameterDAO>();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    while (reader.Read())
                    {
                        ReportParameterDAOs.Add(new ReportParameterDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return ReportParameterDAOs;
        }
        /// <summary>
        /// Returns the first matching row, or null when none matches, no connection is available or
        /// the query fails. Further matches are ignored, so a condition that is not unique yields
        /// whichever row the server sends first.
        /// </summary>
        public static ReportParameterDAO GetReportParameterDAO(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT {0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            
            SqlString.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();
            ReportParameterDAO ReportParameterDAO = null;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlString);
                    if (reader.Read())
                    {
                        ReportParameterDAO = new ReportParameterDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(LogType.SQL, string.Concat("Sql:" + sqlString), ex.Message);
                }
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return ReportParameterDAO;
        }

        /// <summary>
        /// Reports whether at least one row matches condition. It selects a constant 'X' per row
        /// and checks only that a first row exists. With an empty condition it tells whether the
        /// table has any rows at all. A failed query or a missing connection gives false, the same
        /// as no match.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            SqlString.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();

            bool flag = false;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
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

        /// <summary>
        /// Writes every field except the key back to the row whose ReportParameterID equals
        /// _reportParameterID. It returns true when at least one row was changed, and false when no
        /// row has that id or no connection was obtained. Unlike the readers, this method does not
        /// catch errors from the statement, so they reach the caller.
        /// </summary>
        public bool Update()
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("UPDATE [dbo].[ReportParameter] SET{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterName] = N'{0}',{1}", EscapeSql(_parameterName), Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterDesc] = N'{0}',{1}", EscapeSql(_parameterDesc), Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterType] = N'{0}',{1}", EscapeSql(_parameterType), Environment.NewLine);
            SqlString.AppendFormat("\t\t[SqlDbType] = N'{0}',{1}", EscapeSql(_sqlDbType), Environment.NewLine);
            // A bool formats as True or False, and SQL Server converts those strings to bit 1 or 0
            // when assigning the column.
            SqlString.AppendFormat("\t\t[FlagDefaultValue] = N'{0}',{1}", _flagDefaultValue, Environment.NewLine);
            SqlString.AppendFormat("\t\t[DefaultValue] = N'{0}',{1}", EscapeSql(_defaultValue), Environment.NewLine);
            SqlString.AppendFormat("\t\t[FormatString] = N'{0}',{1}", EscapeSql(_formatString), Environment.NewLine);
            // The int is written inside quotes, and SQL Server converts text such as '42' back to
            // int for the column.
            SqlString.AppendFormat("\t\t[ReportID] = '{0}'{1}", _reportID, Environment.NewLine);
            SqlString.AppendFormat("WHERE{0}", Environment.NewLine);
            // This WHERE is the only filter, so exactly the row with this key is rewritten with
            // all of the instance's current field values.
            SqlString.AppendFormat("\t\t[ReportParameterID] = '{0}'{1}", _reportParameterID, Environment.NewLine);

            string sqlString = SqlString.ToString();


            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                int result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (result > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Inserts all fields except the key as a new row and, in the same batch, reads
        /// SCOPE_IDENTITY, the identity generated by that INSERT in this scope. The value is stored
        /// in ReportParameterID and the same instance is returned, so a later Update targets the
        /// new row. With no connection the row is not written and null is returned. Errors from the
        /// statement are not caught here.
        /// </summary>
        public ReportParameterDAO Insert()
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("INSERT INTO [dbo].[ReportParameter] ({0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            SqlString.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            SqlString.AppendFormat(") VALUES ({0}", Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_parameterName), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_parameterDesc), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_parameterType), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_sqlDbType), Environment.NewLine);
            // Uses the same True/False text conversion to bit as Update.
            SqlString.AppendFormat("\t\tN'{0}',{1}", _flagDefaultValue, Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_defaultValue), Environment.NewLine);
            SqlString.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_formatString), Environment.NewLine);
            SqlString.AppendFormat("\t\t'{0}'{1}", _reportID, Environment.NewLine);
            
            SqlString.AppendFormat("){0}", Environment.NewLine);
            // Runs after the INSERT in the same command. CAST turns SCOPE_IDENTITY's numeric
            // result into int, so the scalar returned is an Int32 and matches the cast below.
            SqlString.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sqlString = SqlString.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                int codeGenReturn = (Int32)SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);

                // Sets the key through the property so this object now mirrors the stored row.
                ReportParameterID = codeGenReturn;
                return this;
            }
            else
                return null;
        }
        /// <summary>
        /// Deletes the rows matching condition, which is raw T-SQL placed after WHERE. With a null
        /// or empty condition no WHERE is added and every row in ReportParameter is deleted. The
        /// method does not report how many rows were removed, and errors from the statement reach
        /// the caller.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder SqlString = new StringBuilder();
            SqlString.AppendFormat("DELETE FROM [ReportParameter]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                SqlString.AppendFormat("WHERE {0}", condition);

            string sqlString = SqlString.ToString();

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlString);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        #endregion
    }
}
