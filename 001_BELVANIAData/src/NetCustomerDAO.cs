/*
 * Maps rows of the [dbo].[NetCustomer] table to objects and writes them back by building SQL text
 * with StringBuilder and running it through SqlHelper on a connection taken from ConnectionPool.
 * The static readers append a caller-supplied condition as raw WHERE text and read each row by
 * column ordinal through the private reader constructor and LoadFromReader. On an error they log
 * it through Cache.WriteLog and return an empty list, null or false. The instance Update and
 * Insert and the static Delete write field values straight into the statement, with EscapeSql
 * doubling quotes in strings, and let exceptions reach the caller. Every method closes the
 * connection it used before returning, including one passed in by the caller.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{	
	[Serializable]
	public class NetCustomerDAO
	{	
		#region Private Properties
		/// <summary>
		/// Stays Guid.Empty unless set, and Insert writes whatever value is here, so a caller must
		/// assign an ID before inserting a new row.
		/// </summary>
		protected System.Guid _iD = System.Guid.Empty;
		/// <summary>
		/// String fields start as empty rather than null, so a column read as NULL keeps an empty
		/// string instead of null.
		/// </summary>
		protected string _firstName = string.Empty;
		protected string _lastName = string.Empty;
		protected string _phone = string.Empty;
		protected string _email = string.Empty;
		protected string _email2 = string.Empty;
		protected string _notes = string.Empty;
		protected string _address1 = string.Empty;
		protected string _address2 = string.Empty;
		/// <summary>
		/// Left at DateTime.MinValue unless set or loaded, which Update and Insert format as
		/// 0001-01-01 00:00:00.
		/// </summary>
		protected DateTime _createdDatetime;
		#endregion
		
		#region Public Properties
		public System.Guid ID 
		{
			get { return _iD; }
			set { _iD = value; }
		}
		public string FirstName 
		{
			get { return _firstName; }
			set { _firstName = value; }
		}
		public string LastName 
		{
			get { return _lastName; }
			set { _lastName = value; }
		}
		public string Phone 
		{
			get { return _phone; }
			set { _phone = value; }
		}
		public string Email 
		{
			get { return _email; }
			set { _email = value; }
		}
		public string Email2 
		{
			get { return _email2; }
			set { _email2 = value; }
		}
		public string Notes 
		{
			get { return _notes; }
			set { _notes = value; }
		}
		public string Address1 
		{
			get { return _address1; }
			set { _address1 = value; }
		}
		public string Address2 
		{
			get { return _address2; }
			set { _address2 = value; }
		}
		public DateTime CreatedDatetime 
		{
			get { return _createdDatetime; }
			set { _createdDatetime = value; }
		}
		#endregion
		
		#region Constructors
		public NetCustomerDAO()
		{
		}
		
		/// <summary>
		/// Copies every argument as given, so null strings stay null here instead of taking the
		/// empty defaults.
		/// </summary>
		public NetCustomerDAO(System.Guid iD, string firstName, string lastName, 
			string phone, string email, string email2, string notes, 
			string address1, string address2, DateTime createdDatetime)
		{
			_iD = iD;
			_firstName = firstName;
			_lastName = lastName;
			_phone = phone;
			_email = email;
			_email2 = email2;
			_notes = notes;
			_address1 = address1;
			_address2 = address2;
			_createdDatetime = createdDatetime;
		}
		
		/// <summary>
		/// Used only by the static readers, once per row, while the reader is positioned on that
		/// row.
		/// </summary>
		private NetCustomerDAO(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		#endregion
		
		#region Load From Reader
		/// <summary>
		/// Reads by ordinal, so the column order of every SELECT in this class must stay ID,
		/// FirstName, LastName, Phone, Email, Email2, Notes, Address1, Address2, CreatedDatetime;
		/// reordering one list without the others puts values in the wrong fields or throws on a
		/// type mismatch.
		/// </summary>
		private void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its default instead of throwing.
			if (reader != null && !reader.IsClosed)
			{
				// A NULL column is skipped, so the field keeps its initial value, e.g. an empty
				// string or Guid.Empty.
				if (!reader.IsDBNull(0)) _iD = reader.GetGuid(0);
				if (!reader.IsDBNull(1)) _firstName = reader.GetString(1);
				if (!reader.IsDBNull(2)) _lastName = reader.GetString(2);
				if (!reader.IsDBNull(3)) _phone = reader.GetString(3);
				if (!reader.IsDBNull(4)) _email = reader.GetString(4);
				if (!reader.IsDBNull(5)) _email2 = reader.GetString(5);
				if (!reader.IsDBNull(6)) _notes = reader.GetString(6);
				if (!reader.IsDBNull(7)) _address1 = reader.GetString(7);
				if (!reader.IsDBNull(8)) _address2 = reader.GetString(8);
				if (!reader.IsDBNull(9)) _createdDatetime = reader.GetDateTime(9);
			}
		}
		#endregion

		#region Escape
		/// <summary>
		/// Doubles each single quote so that the value stays inside the N'...' literal, e.g.
		/// O'Brien becomes O''Brien and is written as N'O''Brien'; null returns null, which
		/// AppendFormat writes as nothing, giving N''.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion
		
		#region GetNetCustomerDAOs
        public static List<NetCustomerDAO> GetNetCustomerDAOs(string condition)
        {
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
			strSql.AppendFormat("		[ID],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[FirstName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[LastName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Phone],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Notes],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address1],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[CreatedDatetime]{0}", System.Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[NetCustomer]{0}", System.Environment.NewLine);
			if (!string.IsNullOrEmpty(condition)) strSql.AppendFormat("WHERE {0}", condition);

			string mySql = strSql.ToString();	
			List<NetCustomerDAO> list = new List<NetCustomerDAO>();

			// A null connection skips the query, and the method returns an empty list.
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			if (sqlConn != null) 
			{
                try
                {
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, mySql);

					while (reader.Read())
				    {
						list.Add(new NetCustomerDAO(reader));
					}

					reader.Close();
				}
				catch (Exception others)
				{
					Cache.WriteLog(1, "Sql:" + mySql, others.Message);
				}
				
				// Runs after both success and a caught exception, so the pooled connection is
				// returned on either path.
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}

			return list;
		}
        #endregion
		
		#region GetNetCustomerDAOs
        /// <summary>
        /// Same as the one-argument overload except that TOP limits the result, e.g. count 5 emits
        /// "SELECT TOP 5"; the int is formatted straight into the text.
        /// </summary>
        public static List<NetCustomerDAO> GetNetCustomerDAOs(string condition, int count)
        {
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("SELECT TOP {0}{1}", count, System.Environment.NewLine);
			strSql.AppendFormat("		[ID],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[FirstName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[LastName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Phone],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Notes],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address1],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[CreatedDatetime]{0}", System.Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[NetCustomer]{0}", System.Environment.NewLine);
			if (!string.IsNullOrEmpty(condition)) strSql.AppendFormat("WHERE {0}", condition);

			string mySql = strSql.ToString();	
			List<NetCustomerDAO> list = new List<NetCustomerDAO>();

			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			if (sqlConn != null) 
			{
                try
                {
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, mySql);

					while (reader.Read())
				    {
						list.Add(new NetCustomerDAO(reader));
					}

					reader.Close();
				}
				catch (Exception others)
				{
					Cache.WriteLog(1, "Sql:" + mySql, others.Message);
				}
				
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}

			return list;
		}
        #endregion
		
		#region GetNetCustomerDAO
        /// <summary>
        /// Returns the first row the query yields, or null when there is no row, no connection, or
        /// a logged error.
        /// </summary>
        public static NetCustomerDAO GetNetCustomerDAO(string condition)
        {
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("SELECT {0}", System.Environment.NewLine);
			strSql.AppendFormat("		[ID],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[FirstName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[LastName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Phone],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Notes],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address1],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[CreatedDatetime]{0}", System.Environment.NewLine);
			strSql.AppendFormat("FROM [dbo].[NetCustomer]{0}", System.Environment.NewLine);
			if (!string.IsNullOrEmpty(condition)) strSql.AppendFormat("WHERE {0}", condition);     
			string mySql = strSql.ToString();			
			NetCustomerDAO netCustomerDAO = null;

			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

			if (sqlConn != null) 
			{
                try
                {
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, mySql);

					// Only the first row is read; any further matches are ignored.
					if (reader.Read())
					{
						netCustomerDAO = new NetCustomerDAO(reader);
					}

					reader.Close();
				}
				catch (Exception others)
				{
					Cache.WriteLog(1, "Sql:" + mySql, others.Message);
				}
				
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}

			return netCustomerDAO;
		}
        #endregion

        #region IsExist
        /// <summary>
        /// Selects a constant per row, so any matching row makes the result true; with no condition
        /// it is true whenever the table has a row, and errors are logged and give false.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat("SELECT 'X'{0}", System.Environment.NewLine);
            strSql.AppendFormat("FROM [dbo].[NetCustomer]{0}", System.Environment.NewLine);
            if (!string.IsNullOrEmpty(condition)) strSql.AppendFormat("WHERE {0}", condition);
            string mySql = strSql.ToString();
            bool ret = false;

            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, System.Data.CommandType.Text, mySql);

                    if (reader.Read())
                    {
                        ret = true;
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    Cache.WriteLog(1, "Sql:" + mySql, ex.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }

            return ret;
        }
        #endregion

        #region Update
        /// <summary>
        /// Takes a fresh pooled connection; if the pool returns null, the overload below returns
        /// false without running anything.
        /// </summary>
        public bool Update()
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			return Update(sqlConn);
		}
		
		/// <summary>
		/// Rewrites every column except ID from the current fields, matching the row by _iD, and
		/// closes the given connection afterwards, so the caller cannot reuse it.
		/// </summary>
		public bool Update(SqlConnection sqlConn)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("UPDATE [dbo].[NetCustomer] SET{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[FirstName] = N'{0}',{1}", EscapeSql(_firstName), System.Environment.NewLine);
			strSql.AppendFormat("		[LastName] = N'{0}',{1}", EscapeSql(_lastName), System.Environment.NewLine);
			strSql.AppendFormat("		[Phone] = N'{0}',{1}", EscapeSql(_phone), System.Environment.NewLine);
			strSql.AppendFormat("		[Email] = N'{0}',{1}", EscapeSql(_email), System.Environment.NewLine);
			strSql.AppendFormat("		[Email2] = N'{0}',{1}", EscapeSql(_email2), System.Environment.NewLine);
			strSql.AppendFormat("		[Notes] = N'{0}',{1}", EscapeSql(_notes), System.Environment.NewLine);
			strSql.AppendFormat("		[Address1] = N'{0}',{1}", EscapeSql(_address1), System.Environment.NewLine);
			strSql.AppendFormat("		[Address2] = N'{0}',{1}", EscapeSql(_address2), System.Environment.NewLine);
			// The fixed format drops fractional seconds, e.g. 14:05:09.750 is stored as 14:05:09.
			strSql.AppendFormat("		[CreatedDatetime] = '{0}'{1}", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss"), System.Environment.NewLine);
			strSql.AppendFormat("WHERE{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[ID] = '{0}'{1}", _iD, System.Environment.NewLine);
			string mySql = strSql.ToString();
			
			if (sqlConn != null) 
			{  
				int ret;
				// Unlike the readers, exceptions are not caught here; the finally only closes the
				// connection before the exception reaches the caller.
				try { ret = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, mySql); }
                finally { ConnectionPool.ConnectionPool.Close(sqlConn); }

                // True when at least one row was changed; zero means no row had this ID.
                if (ret != 0)
				    return true;
			}
		
			return false;
		}
        #endregion
		
        #region Insert
        /// <summary>
        /// Pairs with the overload below the same way Update() does; a null pooled connection
        /// yields a null result.
        /// </summary>
        public NetCustomerDAO Insert()
        {
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			return Insert(sqlConn);
        }
		
		public NetCustomerDAO Insert(SqlConnection sqlConn)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("INSERT INTO [dbo].[NetCustomer] ({0}", System.Environment.NewLine);
			strSql.AppendFormat("		[ID],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[FirstName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[LastName],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Phone],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Email2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Notes],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address1],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[Address2],{0}", System.Environment.NewLine);
			strSql.AppendFormat("		[CreatedDatetime]{0}", System.Environment.NewLine);
			strSql.AppendFormat(") VALUES ({0}", System.Environment.NewLine);
			// The Guid is written in its default hyphenated text form inside an N'...' literal for
			// the server to convert.
			strSql.AppendFormat("		N'{0}',{1}", _iD, System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_firstName), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_lastName), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_phone), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_email), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_email2), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_notes), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_address1), System.Environment.NewLine);
			strSql.AppendFormat("		N'{0}',{1}", EscapeSql(_address2), System.Environment.NewLine);
			strSql.AppendFormat("		'{0}' {1}", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss"), System.Environment.NewLine);
			strSql.AppendFormat("){0}", System.Environment.NewLine);
			string mySql = strSql.ToString();
			
			if (sqlConn != null) 
			{
				// The scalar result is discarded; success is judged only by the absence of an
				// exception.
				try { SqlHelper.ExecuteScalar(sqlConn, System.Data.CommandType.Text, mySql); }
				finally { ConnectionPool.ConnectionPool.Close(sqlConn); }
				// Returns this same instance, not a reloaded copy, so values set by the database
				// are not reflected.
				return this;
			}
		
			return null;
		}
        #endregion
		
        #region Delete
        /// <summary>
        /// Removes rows matching the raw condition; a null or empty condition adds no WHERE and
        /// deletes every row in the table.
        /// </summary>
        public static void Delete(string condition)
        {
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			Delete(condition, sqlConn);
        }
		
		public static void Delete(string condition, SqlConnection sqlConn)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.AppendFormat("DELETE FROM [NetCustomer]{0}", System.Environment.NewLine);
			if (!string.IsNullOrEmpty(condition)) strSql.AppendFormat("WHERE {0}", condition);
			string mySql = strSql.ToString();
			
			if (sqlConn != null) 
			{
				// Errors propagate to the caller, and the passed connection is closed either way.
				try { SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, mySql); }
				finally { ConnectionPool.ConnectionPool.Close(sqlConn); }
			}
		}
        #endregion
	}
}
