/*
 * Maps rows of the dbo.ReportParameter table to objects and back, using SQL text built with
 * StringBuilder. The static readers build a SELECT of nine columns in a fixed order and may add a
 * caller-supplied WHERE predicate. Each row then becomes an object through the private reader
 * constructor, which depends on that column order. Update and Insert write the current field
 * values back, and Insert also fills ReportParameterID from the new identity. Every method takes
 * its connection string from the out parameter of BELVANIA.Language.IsExistsDataBase and creates
 * its own SqlConnection for a single statement.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    [Serializable]
    public class ReportParameterDAO
    {
        #region Properties

        /// <summary>
        /// Primary key. It stays 0 on objects built with either public constructor until Insert
        /// stores the identity value that the database returns.
        /// </summary>
        protected int _reportParameterID;
        public int ReportParameterID
        {
            get { return _reportParameterID; }
            set { _reportParameterID = value; }
        }

        /// <summary>
        /// String fields start as string.Empty. LoadFromReader keeps that default when a column is
        /// NULL, so a NULL read from the table comes back as empty text and Update later writes it
        /// as N''.
        /// </summary>
        protected string _parameterName=string.Empty;
        public string ParameterName
        {
            get { return _parameterName; }
            set { _parameterName = value; }
        }

        protected string _parameterDesc =string.Empty;
        public string ParameterDesc
        {
            get { return _parameterDesc; }
            set { _parameterDesc = value; }
        }

        protected string _parameterType=string.Empty;
        public string ParameterType
        {
            get { return _parameterType; }
            set { _parameterType = value; }
        }

        protected string _sqlDbType=string.Empty;
        public string SqlDbType
        {
            get { return _sqlDbType; }
            set { _sqlDbType = value; }
        }

        /// <summary>
        /// Stored in the table as a bit. Update and Insert write it as the text True or False,
        /// which SQL Server converts to 1 or 0.
        /// </summary>
        protected bool _flagDefaultValue;
        public bool FlagDefaultValue
        {
            get { return _flagDefaultValue; }
            set { _flagDefaultValue = value; }
        }

        protected string _defaultValue=string.Empty;
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        protected string _formatString=string.Empty;
        public string FormatString
        {
            get { return _formatString; }
            set { _formatString = value; }
        }

        protected int _reportID;
        public int ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its default: ID 0, empty strings and a false flag. Set the
        /// properties, then call Insert.
        /// </summary>
        public ReportParameterDAO()
        {

        }

        /// <summary>
        /// Sets every column except ReportParameterID, which Insert fills in afterwards. A null
        /// argument is kept as null and is later written as empty text, because EscapeSqlText
        /// passes null through and AppendFormat prints null as nothing.
        /// </summary>
        public ReportParameterDAO(string parameterName,
            string parameterDesc,
            string parameterType,
            string sqlDbType,
            bool flagDefaultValue,
            string defaultValue,
            string formatString,
            int reportID)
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
        /// Called only by the static getters, once per row, after reader.Read() has returned true.
        /// </summary>
        private ReportParameterDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Reads by ordinal, so columns 0 to 8 must keep the order of the getters' SELECT lists:
        /// ID, name, description, type, SqlDbType, flag, default, format, report ID. A null or
        /// closed reader leaves the object unchanged, and a NULL column keeps the field's current
        /// value.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                    _reportParameterID = reader.GetInt32(0);

                if (!reader.IsDBNull(1))
                    _parameterName = reader.GetString(1);

                if (!reader.IsDBNull(2))
                    _parameterDesc = reader.GetString(2);

                if (!reader.IsDBNull(3))
                    _parameterType = reader.GetString(3);

                if (!reader.IsDBNull(4))
                    _sqlDbType = reader.GetString(4);

                if (!reader.IsDBNull(5))
                    _flagDefaultValue = reader.GetBoolean(5);

                if (!reader.IsDBNull(6))
                    _defaultValue = reader.GetString(6);

                if (!reader.IsDBNull(7))
                    _formatString = reader.GetString(7);

                if (!reader.IsDBNull(8))
                    _reportID = reader.GetInt32(8);
            }
        }

        #endregion

        #region static functions

        /// <summary>
        /// Returns every row matching condition, ordered by ReportParameterID. condition is raw
        /// T-SQL placed after WHERE, for example ReportID = 5, and null or empty selects the whole
        /// table. If any exception occurs during the read, it stops and the rows gathered so far
        /// are returned.
        /// </summary>
        public static List<ReportParameterDAO> GetReportParameterDAOs(string condition)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);

            // No newline follows the predicate, so the ORDER BY text below begins with a space to
            // keep it apart from the condition.
            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            sbSql.Append(" Order by  ReportParameterID ");

            string sqlCommand = sbSql.ToString();

            List<ReportParameterDAO> reportParameterList = new List<ReportParameterDAO>();
            string connectionString = null;

            bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

            SqlConnection cnn = new SqlConnection(connectionString);
            if (cnn != null)
            {

                try
                {
                    // The reader is closed before the connection, and the finally block closes the
                    // connection even when the read throws.
                    SqlDataReader reader = SqlHelper.ExecuteReader(cnn, CommandType.Text, sqlCommand);
                    while (reader.Read())
                    {
                        reportParameterList.Add(new ReportParameterDAO(reader));
                    }

                    reader.Close();

                }
                catch (System.Exception)
                {
                }
                finally
                {
                    cnn.Close();
                }
            }

            return reportParameterList;
        }

        /// <summary>
        /// Runs the same query capped with SELECT TOP, so a count of 0 returns no rows. A negative
        /// count makes the statement fail, and the catch turns that into an empty list. Unlike the
        /// overload above, no ORDER BY is appended.
        /// </summary>
        public static List<ReportParameterDAO> GetReportParameterDAOs(string condition, int count)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sqlCommand = sbSql.ToString();

            List<ReportParameterDAO> reportParameterList = new List<ReportParameterDAO>();
            string connectionString = null;
            bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

            SqlConnection cnn = new SqlConnection(connectionString);
            if (cnn != null)
            {

                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(cnn, CommandType.Text, sqlCommand);
                    while (reader.Read())
                    {
                        reportParameterList.Add(new ReportParameterDAO(reader));
                    }

                    reader.Close();

                }
                catch (System.Exception)
                {
                }
                finally
                {
                    cnn.Close();
                }
            }

            return reportParameterList;
        }

        /// <summary>
        /// Returns an object for the first row the server delivers, or null when no row matches or
        /// the query throws. Any further matching rows are ignored, and no ORDER BY is added, so a
        /// condition that can match several rows gives no fixed choice among them.
        /// </summary>
        public static ReportParameterDAO GetReportParameterDAO(string condition)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportParameterID],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sqlCommand = sbSql.ToString();

            ReportParameterDAO reportParameter = null;
            string connectionString = null;
            bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

            SqlConnection cnn = new SqlConnection(connectionString);
            if (cnn != null)
            {

                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(cnn, CommandType.Text, sqlCommand);
                    if (reader.Read())
                    {
                        reportParameter = new ReportParameterDAO(reader);
                    }
                    reader.Close();

                }
                catch (Exception)
                {
                }
                finally
                {
                    cnn.Close();
                }
            }

            return reportParameter;
        }

        /// <summary>
        /// Selects the constant 'X' for each matching row and returns true as soon as one row is
        /// read. A null or empty condition asks whether the table holds any row at all. Unlike the
        /// getters, this method rethrows exceptions to the caller.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sbSql.AppendFormat("FROM [dbo].[ReportParameter]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sbSql.AppendFormat("WHERE {0}", condition);

            string sqlCommand = sbSql.ToString();

            bool exists = false;
            string connectionString = null;
            bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

            SqlConnection cnn = new SqlConnection(connectionString);
            if (cnn != null)
            {

                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(cnn, CommandType.Text, sqlCommand);
                    if (reader.Read())
                    {
                        exists = true;
                    }
                    reader.Close();

                }
                catch (Exception)
                {
                    throw;
                }
            }

            return exists;
        }

        #endregion

        #region persistent control routines

        /// <summary>
        /// Doubles each single quote so the value can sit inside an N'...' literal; for example,
        /// it's becomes it''s, and null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes all fields to the row whose key equals ReportParameterID. Returns true when at
        /// least one row was affected and false when no row has that ID, for example when the
        /// object was never inserted or loaded.
        /// </summary>
        public bool Update()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("UPDATE [dbo].[ReportParameter] SET{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterName] = N'{0}',{1}", EscapeSqlText(_parameterName), Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterDesc] = N'{0}',{1}", EscapeSqlText(_parameterDesc), Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterType] = N'{0}',{1}", EscapeSqlText(_parameterType), Environment.NewLine);
            sbSql.AppendFormat("\t\t[SqlDbType] = N'{0}',{1}", EscapeSqlText(_sqlDbType), Environment.NewLine);
            sbSql.AppendFormat("\t\t[FlagDefaultValue] = N'{0}',{1}", _flagDefaultValue, Environment.NewLine);
            sbSql.AppendFormat("\t\t[DefaultValue] = N'{0}',{1}", EscapeSqlText(_defaultValue), Environment.NewLine);
            sbSql.AppendFormat("\t\t[FormatString] = N'{0}',{1}", EscapeSqlText(_formatString), Environment.NewLine);
            // Numbers are written quoted, for example '12', and SQL Server converts them to int
            // for both the assignment and the key comparison.
            sbSql.AppendFormat("\t\t[ReportID] = '{0}'{1}", _reportID, Environment.NewLine);
            sbSql.AppendFormat("WHERE{0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ReportParameterID] = '{0}'{1}", _reportParameterID, Environment.NewLine);

            string sqlCommand = sbSql.ToString();
            string connectionString = null;
            bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

            SqlConnection cnn = new SqlConnection(connectionString);
            if (cnn != null)
            {
                int result = SqlHelper.ExecuteNonQuery(cnn, CommandType.Text, sqlCommand);
                if (result > 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts the fields as a new row and, in the same batch, selects SCOPE_IDENTITY() cast to
        /// int, which is the identity generated by this INSERT. That value becomes
        /// ReportParameterID, and the same object is returned so the call can be chained.
        /// </summary>
        public ReportParameterDAO Insert()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendFormat("INSERT INTO [dbo].[ReportParameter] ({0}", Environment.NewLine);
            sbSql.AppendFormat("\t\t[ParameterName],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[ParameterDesc],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[ParameterType],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[SqlDbType],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[FlagDefaultValue],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[DefaultValue],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[FormatString],{0}", Environment.NewLine);
	sbSql.AppendFormat("\t\t[ReportID]{0}", Environment.NewLine);
	sbSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_parameterName), Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_parameterDesc), Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_parameterType), Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_sqlDbType), Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", _flagDefaultValue, Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_defaultValue), Environment.NewLine);
	sbSql.AppendFormat("\t\tN'{0}',{1}", EscapeSqlText(_formatString), Environment.NewLine);
	sbSql.AppendFormat("\t\t'{0}'{1}", _reportID, Environment.NewLine);
	sbSql.AppendFormat("){0}", Environment.NewLine);
	sbSql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

	string sqlCommand = sbSql.ToString();
	string connectionString = null;
	bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

	SqlConnection cnn = new SqlConnection(connectionString);
	if (cnn != null)
	{
		// The batch yields a single scalar, the new key, which is unboxed directly to int.
		int iid = (int)SqlHelper.ExecuteScalar(cnn, CommandType.Text, sqlCommand);
		ReportParameterID = iid;
		return this;
	}
	else
		return null;
    }

    /// <summary>
    /// Deletes the rows matching condition, given as raw T-SQL after WHERE. With a null or empty
    /// condition, every row of ReportParameter is removed. Nothing is returned, so callers cannot
    /// see how many rows were deleted.
    /// </summary>
    public static void Delete(string condition)
    {
        StringBuilder sbSql = new StringBuilder();

        sbSql.AppendFormat("DELETE FROM [ReportParameter]{0}", Environment.NewLine);
		
	    if (!string.IsNullOrEmpty(condition))
		    sbSql.AppendFormat("WHERE {0}", condition);
		
	    string sqlCommand = sbSql.ToString();
string connectionString = null;
	bool isExists = BELVANIA.Language.IsExistsDataBase(out connectionString);

	SqlConnection cnn = new SqlConnection(connectionString);
	if (cnn != null)
	{
		SqlHelper.ExecuteNonQuery(cnn, CommandType.Text, sqlCommand);
	}
    }

    #endregion

    }
}
