/*
 * Maps rows of the Company table to and from instances of this class, each holding one company's
 * ID, name, code and logo bytes. Every read builds a SELECT that always filters on FlagBeDeleted =
 * '0' and adds the caller's raw condition with AND. It takes a connection from ConnectionPool,
 * hands it back in a finally block, and turns each row into an object through the private reader
 * constructor. Writes send the current instance's fields as SQL parameters. Delete only sets
 * FlagBeDeleted to '1', so deleted rows drop out of every read but stay in the table. Read
 * failures are logged and return an empty list, null or false instead of throwing.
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
    /// Holds one company record and also carries the query methods. Those are instance methods, so
    /// callers create an instance, for example with the parameterless constructor, just to call
    /// them; the reads never use that instance's own fields.
    /// </summary>
    [Serializable]
    public class CompanyDAO
    {
        // Fields...
        protected int _companyID;
        /// <summary>
        /// Raw image bytes read from or written to the CompanyLogo column. Null means no logo:
        /// Update stores it as DBNull, while Insert stores an empty array.
        /// </summary>
        protected byte[] _companyLogo;
        public int CompanyID { get => _companyID; set => _companyID = value; }
        public string CompanyName { get => _companyName; set => _companyName = value; }
        /// <summary>
        /// Backed by _CompanyCode, which is declared further down and starts as an empty string;
        /// the constructor that takes values leaves it at that default.
        /// </summary>
        public string CompanyCode { get => _CompanyCode; set => _CompanyCode = value; }

        public byte[] CompanyLogo { get => _companyLogo; set => _companyLogo = value; }

        protected string _companyName = string.Empty;
        string _CompanyCode = string.Empty;

        public CompanyDAO()
        {
            
        }
        /// <summary>
        /// CompanyCode is not set here, so Update or Insert on an object built this way writes an
        /// empty code.
        /// </summary>
        public CompanyDAO(int companyID, string companyName,byte[] companyLogo)
        {
            _companyID = companyID;
            _companyName = companyName;
            _companyLogo = companyLogo;
        }


        #region private methods.

        // A private constructor for the DAO.
        // The constructor is private since we don't want it used outside this class.
        private CompanyDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        /// <summary>
        /// Reads columns by position, so their order must match the SELECT lists in the query
        /// methods: 0 CompanyID, 1 CompanyName, 2 CompanyCode, 3 CompanyLogo. A NULL column leaves
        /// its field at the default (0, empty string, or null for the logo). A null or closed
        /// reader leaves every field untouched.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if ((reader != null) && (!reader.IsClosed))
            {
                if (!reader.IsDBNull(0))  _companyID = reader.GetInt32(0);
                if (!reader.IsDBNull(1))  _companyName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _CompanyCode = reader.GetString(2);
                // The logo goes through the indexer and a cast rather than a typed getter, so
                // whenever the column is not NULL its value must be a byte array.
                if (!reader.IsDBNull(3)) _companyLogo = (byte[])reader[3];
            }
        }

        #endregion


        #region Public Methods
        /// <summary>
        /// Returns every non-deleted company that matches condition, which is raw SQL placed after
        /// AND. For example, "[CompanyCode] = 'A1'" yields WHERE [FlagBeDeleted] = '0' AND
        /// [CompanyCode] = 'A1', and a null or empty condition returns all non-deleted rows. The
        /// result is never null: it is empty when the pool gives no connection or the query throws.
        /// </summary>
        public List<CompanyDAO> GetCompanyDAOs(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyName],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyLogo]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Company]{0}",Environment.NewLine);

            // The condition goes in as SQL text, so the caller must already have quoted any values
            // inside it.
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            List<CompanyDAO> doList = new List<CompanyDAO>();
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (dr.Read())
                    {
                        doList.Add(new CompanyDAO(dr));
                    }
                    // Reached only when reading succeeds. If Read throws, control jumps to the
                    // catch, and the list keeps whatever rows were added before the failure.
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
            return doList;
        }
        /// <summary>
        /// Same as the single-argument overload, but caps the result with TOP count: with count 10
        /// the query starts SELECT TOP 10. No ORDER BY is emitted, so the server decides which rows
        /// fill the cap.
        /// </summary>
        public List<CompanyDAO> GetCompanyDAOs(string condition ,int count)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT TOP {0}{1}", count,Environment.NewLine);
            sql.AppendFormat("		[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyName],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyLogo]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Company]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            List<CompanyDAO> doList = new List<CompanyDAO>();
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    while (dr.Read())
                    {
                        doList.Add(new CompanyDAO(dr));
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
            return doList;
        }
        /// <summary>
        /// Returns the first matching non-deleted row, or null when nothing matches, no connection
        /// is available or the query fails; any further matches are ignored.
        /// </summary>
        public CompanyDAO GetCompanyDAO( string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyName],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyLogo]{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Company]{0}", Environment.NewLine);

            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string strSql = sql.ToString();
            CompanyDAO retVal = null;
            SqlConnection connection = ConnectionPool.Get();
            if (connection != null)
            {
                try
                {
                    SqlDataReader dr = SqlHelper.ExecuteReader(connection, System.Data.CommandType.Text, strSql);
                    if (dr.Read())
                    {
                        retVal = new CompanyDAO(dr);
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
        /// Runs SELECT 'X' with the same filter and returns true once a row comes back. A failure
        /// or a missing connection also yields false, so false does not tell "no match" apart from
        /// an error.
        /// </summary>
        public bool IsExist(string condition)
        {
            StringBuilder sql = new StringBuilder();

            sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Company]{0}", Environment.NewLine);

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
                    Cache.WriteLog(LogLevel.Error,"Sql:"+ strSql, ex.Message);
                }
                finally
                {
                    ConnectionPool.Close(connection);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Takes a fresh pooled connection and delegates; the overload below closes it, so the
        /// caller has nothing to clean up.
        /// </summary>
        public bool Update()
        {
            SqlConnection connection = ConnectionPool.Get();
            return Update(connection);
        }

        /// <summary>
        /// Writes name, code and logo to the row whose ID equals _companyID; the ID goes into the
        /// SQL text as a number, the other values as parameters. Returns true only if at least one
        /// row was affected, so a null connection or an ID with no row gives false. Unlike the
        /// reads, this method does not catch exceptions, and they reach the caller. The connection
        /// passed in is closed in every case, so it cannot be reused after this call.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            string strSql = "Update Company set CompanyCode = @CompanyCode,CompanyName = @CompanyName, CompanyLogo = @CompanyLogo where CompanyID =" + _companyID.ToString();
            
            SqlParameter imgPara = new SqlParameter("@CompanyLogo", System.Data.SqlDbType.Image);
            // A null logo becomes DBNull so the column is cleared, while a null name or code
            // becomes an empty string.
            imgPara.Value = (object)_companyLogo ?? DBNull.Value;
            SqlParameter codePara = new SqlParameter("@CompanyCode", System.Data.SqlDbType.NVarChar);
            codePara.Value = _CompanyCode ?? string.Empty;
            SqlParameter namePara = new SqlParameter("@CompanyName", System.Data.SqlDbType.NVarChar);
            namePara.Value = _companyName ?? string.Empty;
           

            if (sqlConn != null)
            {
                int rowCount;
                try
                {
                    rowCount = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, strSql, imgPara, codePara, namePara);
                }
                finally
                {
                    // The connection is closed before rowCount is checked, so the result is
                    // decided after the connection has been returned.
                    ConnectionPool.Close(sqlConn);
                }
                if (rowCount > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a fresh pooled connection and delegates; the overload below closes it.
        /// </summary>
        public CompanyDAO Insert()
        {
            SqlConnection connection = ConnectionPool.Get();
            return Insert(connection);
        }
        /// <summary>
        /// Inserts the current fields as a new row, including CompanyID, so the caller must set an
        /// unused ID first; FlagBeDeleted is left to the table's default. Returns this object on
        /// success and null when the connection is null. Exceptions reach the caller after the
        /// connection is closed.
        /// </summary>
        public CompanyDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("INSERT INTO [dbo].[Company] ({0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyName],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyCode],{0}", Environment.NewLine);
            sql.AppendFormat("		[CompanyLogo]{0}", Environment.NewLine);
            sql.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sql.AppendFormat("		@CompanyID,{0}", Environment.NewLine);
            sql.AppendFormat("		@CompanyName,{0}", Environment.NewLine);
            sql.AppendFormat("		@CompanyCode,{0}", Environment.NewLine);
            sql.AppendFormat("		@CompanyLogo {0}", Environment.NewLine);
            sql.AppendFormat("){0}", Environment.NewLine);
            string strSql = sql.ToString();

            SqlParameter idPara = new SqlParameter("@CompanyID", System.Data.SqlDbType.Int);
            idPara.Value = _companyID;
            SqlParameter namePara = new SqlParameter("@CompanyName", System.Data.SqlDbType.NVarChar);
            namePara.Value = _companyName ?? string.Empty;
            SqlParameter codePara = new SqlParameter("@CompanyCode", System.Data.SqlDbType.NVarChar);
            codePara.Value = _CompanyCode ?? string.Empty;
            SqlParameter imgPara = new SqlParameter("@CompanyLogo", System.Data.SqlDbType.Image);
            // On insert a null logo becomes a zero-length array rather than DBNull, unlike in
            // Update.
            imgPara.Value = _companyLogo ?? new byte[0];
           
            if (sqlConn != null)
            {
                try
                {
                    // The statement returns no result set, and the scalar value is discarded. The
                    // returned object reflects the fields as sent, not data read back from the
                    // table.
                    SqlHelper.ExecuteScalar(sqlConn, System.Data.CommandType.Text, strSql, idPara, namePara, codePara, imgPara);
                }
                finally
                {
                    ConnectionPool.Close(sqlConn);
                }
                return this;
            }
            else
                return null;
        }

        /// <summary>
        /// Soft-deletes through the overload below with a fresh pooled connection, which that
        /// overload closes.
        /// </summary>
        public void Delete(string condition)
        {
            SqlConnection connection = ConnectionPool.Get();
            Delete(condition ,connection);
        }

        /// <summary>
        /// Marks matching rows as deleted by setting FlagBeDeleted to '1'. Nothing is removed, but
        /// the read methods skip these rows from then on. With a null or empty condition no WHERE
        /// clause is added, so every row in the table is marked. The affected row count is not
        /// returned, exceptions reach the caller, and the connection is closed either way.
        /// </summary>
        public void Delete(string condition,SqlConnection sqlConn)
        {
           
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE [Company]{0}", Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}",Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE {0}", condition);

            string strSql = sql.ToString();

            if (sqlConn != null)
            {
                try
                {
                    int rowCount = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, strSql);
                }
                finally
                {
                    ConnectionPool.Close(sqlConn);
                }
            }
        }

        #endregion

    }

}
