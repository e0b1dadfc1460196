/*
 * Maps rows of the dbo.Store table to StoreDAO objects and writes them back with SQL text built in
 * StringBuilders. Query methods select seventeen columns in a fixed order, read each row through
 * the private reader constructor, and return only rows whose FlagBeDeleted is 0. Callers pass raw
 * SQL fragments as conditions, which are appended after the deleted filter. Every method that runs
 * a command hands its connection to ConnectionPool.Close afterwards, including connections the
 * caller supplies, so a connection cannot be reused across calls. Update and Delete both clear
 * FlagSyncToServer, and Delete only flags rows rather than removing them.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
	/// <summary>
	/// 门店表
	/// </summary>
	[Serializable]
	public class StoreDAO
	{
		#region DaoAttributes
		/// <summary>
		/// Zero until it is loaded from a row or set from the identity returned by Insert; Update
		/// uses it as the row key, and Insert sends it only when it is positive.
		/// </summary>
		protected int _storeID;
		/// <summary>
		/// String fields start as empty strings rather than null; LoadFromReader skips DBNull
		/// columns, so such a column keeps this empty default.
		/// </summary>
		protected string _storeCode = string.Empty;
		protected string _storePassword = string.Empty;
		protected string _storeName = string.Empty;
		/// <summary>
		/// Stays DateTime.MinValue when the column is DBNull or the parameterless constructor is
		/// used, and Update and Insert write it back in that form.
		/// </summary>
		protected DateTime _openDate;
		protected string _address = string.Empty;
		protected string _address2 = string.Empty;
		protected string _city = string.Empty;
		protected string _country = string.Empty;
		protected string _provinceState = string.Empty;
		protected string _postalCode = string.Empty;
		protected int _companyID;
		protected int _defaultCurrencyID;
		protected bool _flagLocalStore;
		protected string _phone = string.Empty;
        /// <summary>
        /// Read from column 15 and written by Update and Insert, but the field-setting constructor
        /// does not take it.
        /// </summary>
        protected string _PayProductName = string.Empty;
        /// <summary>
        /// Soft-delete marker: every query here filters to rows where it is 0, and Delete sets it
        /// to 1 instead of removing rows.
        /// </summary>
        protected bool _flagBeDeleted;

        public int StoreID
        { get { return _storeID; } set { _storeID = value; } }
        public string StoreCode
        { get { return _storeCode; } set { _storeCode = value; } }
        public string StorePassword
        { get { return _storePassword; } set { _storePassword = value; } }
        public string StoreName
        { get { return _storeName; } set { _storeName = value; } }
        public string WifiName { get; set; }
        public string WifiPass { get; set; }
        public DateTime OpenDate
        { get { return _openDate; } set { _openDate = value; } }
        public string Address
        { get { return _address; } set { _address = value; } }
        public string Address2
        { get { return _address2; } set { _address2 = value; } }
        public string PayProductName
        { get { return _PayProductName; } set { _PayProductName = value; } }
        public string City
        { get { return _city; } set { _city = value; } }
        public string Country
        { get { return _country; } set { _country = value; } }
        public string ProvinceState
        { get { return _provinceState; } set { _provinceState = value; } }
        public string PostalCode
        { get { return _postalCode; } set { _postalCode = value; } }
        public int CompanyID
        { get { return _companyID; } set { _companyID = value; } }
        public int DefaultCurrencyID
        { get { return _defaultCurrencyID; } set { _defaultCurrencyID = value; } }
        public bool FlagLocalStore
        { get { return _flagLocalStore; } set { _flagLocalStore = value; } }
        public string Phone
        { get { return _phone; } set { _phone = value; } }
        public bool FlagBeDeleted
        { get { return _flagBeDeleted; } set { _flagBeDeleted = value; } }
        #endregion
        #region Construtor
        public StoreDAO()
		{
		}

		/// <summary>
		/// Sets every column field except StoreID, Address2 and PayProductName, which keep their
		/// defaults (0 and empty strings); a StoreID of 0 makes Insert let the database assign the
		/// identity.
		/// </summary>
		public StoreDAO(
				string storeCode, 
				string storePassword, 
				string storeName, 
				DateTime openDate, 
				string address, 
				string city, 
				string country, 
				string provinceState, 
				string postalCode, 
				int companyID, 
				int defaultCurrencyID, 
				bool flagLocalStore, 
				string phone, 
				bool flagBeDeleted)
		{
			this._storeCode = storeCode;
			this._storePassword = storePassword;
			this._storeName = storeName;
			this._openDate = openDate;
			this._address = address;
			this._city = city;
			this._country = country;
			this._provinceState = provinceState;
			this._postalCode = postalCode;
			this._companyID = companyID;
			this._defaultCurrencyID = defaultCurrencyID;
			this._flagLocalStore = flagLocalStore;
			this._phone = phone;
			this._flagBeDeleted = flagBeDeleted;
		}

		/// <summary>
		/// Called only by the query methods after reader.Read() has moved to a row, so each call
		/// copies the current row's values.
		/// </summary>
		private StoreDAO(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads columns by ordinal 0 to 16, so the order must match the SELECT lists in the query
		/// methods: StoreID first, StoreCode through Phone next, PayProductName at 15 and
		/// FlagBeDeleted at 16. A DBNull column leaves its field unchanged, and a null or closed
		/// reader leaves the whole object untouched.
		/// </summary>
		private void LoadFromReader(SqlDataReader reader)
		{
			if( reader != null && !reader.IsClosed )
			{
				if(!reader.IsDBNull(0)) _storeID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _storeCode = reader.GetString(1);
				if(!reader.IsDBNull(2)) _storePassword = reader.GetString(2);
				if(!reader.IsDBNull(3)) _storeName = reader.GetString(3);
				if(!reader.IsDBNull(4)) _openDate = reader.GetDateTime(4);
				if(!reader.IsDBNull(5)) _address = reader.GetString(5);
				if(!reader.IsDBNull(6)) _address2 = reader.GetString(6);
				if(!reader.IsDBNull(7)) _city = reader.GetString(7);
				if(!reader.IsDBNull(8)) _country = reader.GetString(8);
				if(!reader.IsDBNull(9)) _provinceState = reader.GetString(9);
				if(!reader.IsDBNull(10)) _postalCode = reader.GetString(10);
				if(!reader.IsDBNull(11)) _companyID = reader.GetInt32(11);
				if(!reader.IsDBNull(12)) _defaultCurrencyID = reader.GetInt32(12);
				if(!reader.IsDBNull(13)) _flagLocalStore = reader.GetBoolean(13);
				if(!reader.IsDBNull(14)) _phone = reader.GetString(14);
                if (!reader.IsDBNull(15)) _PayProductName = reader.GetString(15);
                if (!reader.IsDBNull(16)) _flagBeDeleted = reader.GetBoolean(16);
			}
		}
		#endregion
		#region Method
		/// <summary>
		/// Doubles single quotes so a value stays inside the N'...' literal it is formatted into,
		/// e.g. it's becomes it''s; null stays null, which AppendFormat renders as an empty
		/// literal.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		/// <summary>
		/// Returns every non-deleted store matching condition, a raw SQL predicate appended after
		/// AND. A condition shorter than three characters, such as "" or "a=", is dropped and all
		/// non-deleted stores are returned. Uses the default pooled connection. If the query
		/// throws, the error is logged with the SQL text and the rows read before the failure are
		/// returned; if no connection is available, an empty list is returned.
		/// </summary>
		public List<StoreDAO> GetStoreDAOs(string condition) 
		{
			StringBuilder sql = new StringBuilder();
			// The column order in this list must match the ordinals read in LoadFromReader.
			sql.AppendFormat("SELECT {0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StorePassword],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreName],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[OpenDate],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address2],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[City],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Country],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[ProvinceState],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[CompanyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[DefaultCurrencyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[FlagLocalStore],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Phone],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName],{0}", Environment.NewLine);
            // The last column has no comma; a column added to this list also needs its own ordinal
            // in LoadFromReader.
            sql.AppendFormat("\t\t[FlagBeDeleted] {0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Store]{0}", Environment.NewLine);
			// The length test treats a condition of fewer than three characters as absent, so no
			// such short fragment is appended after AND.
			if( string.IsNullOrEmpty(condition) || condition.Length < 3)
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' ");		
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);		
			string Sql = sql.ToString();
			List<StoreDAO> daoList = new List<StoreDAO>();
            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
			{
				try
				{
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, Sql);
					while(reader.Read())
					{
						daoList.Add(new StoreDAO(reader));
					}
					reader.Close();
				}
				catch(Exception err)
				{
					BELVANIA.Cache.WriteLog(1, "GetStoreDAOs.Sql:" + Sql, err.Message);
				}
                // Reached after success or after a caught exception, so the pooled connection is
                // released on both paths.
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return daoList;
		}
        /// <summary>
        /// Runs the same query as the single-argument overload. An empty TerminalNumber uses the
        /// default pool; any other value requests a connection keyed by it, tagged "GetStoreDAOs".
        /// </summary>
        public List<StoreDAO> GetStoreDAOs(string TerminalNumber, string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StorePassword],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreName],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[OpenDate],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Address],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Address2],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[City],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Country],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[ProvinceState],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[DefaultCurrencyID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagLocalStore],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Phone],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted] {0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Store]{0}", Environment.NewLine);
            if (string.IsNullOrEmpty(condition) || condition.Length < 3)
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' ");
            else
                sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            string Sql = sql.ToString();
            List<StoreDAO> daoList = new List<StoreDAO>();
            var conn = string.IsNullOrEmpty(TerminalNumber) ? ConnectionPool.ConnectionPool.Get() : ConnectionPool.ConnectionPool.Get(TerminalNumber, "GetStoreDAOs");
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, Sql);
                    while (reader.Read())
                    {
                        daoList.Add(new StoreDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "GetStoreDAOs.Sql:" + Sql, err.Message);
                }
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return daoList;
        }


        /// <summary>
        /// Limits the result with TOP count and, unlike the other overloads, appends any non-empty
        /// condition, however short. The count is formatted as a decimal integer directly into the
        /// SQL, e.g. count 5 gives SELECT TOP 5.
        /// </summary>
        public List<StoreDAO> GetStoreDAOs(string condition, int count) 
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT TOP {0}{1}", count,Environment.NewLine);
			sql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StorePassword],{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreName],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[OpenDate],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address2],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[City],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Country],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[ProvinceState],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[CompanyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[DefaultCurrencyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[FlagLocalStore],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Phone],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted] {0}", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Store]{0}", Environment.NewLine);
			if( !string.IsNullOrEmpty(condition) )
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);	
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");	
			string Sql = sql.ToString();
			List<StoreDAO> daoList = new List<StoreDAO>();
            var conn = BELVANIA.ConnectionPool.ConnectionPool.Get();
            if (conn != null)
			{
				try
				{
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, Sql);
					while(reader.Read())
					{
						daoList.Add(new StoreDAO(reader));
					}
					reader.Close();
				}
				catch(Exception err)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + Sql, err.Message);
				}
                BELVANIA.ConnectionPool.ConnectionPool.Close(conn);
            }
            return daoList;
		}
        /// <summary>
        /// Returns the first non-deleted store matching condition, or null when no row matches, no
        /// connection is obtained or the query throws. TerminalNumber selects the connection in
        /// three ways: empty uses the default pool; fewer than five characters, such as "T01", is a
        /// pool key tagged "GetStoreDAO"; five or more characters is taken as a full connection
        /// string and opened directly.
        /// </summary>
        public StoreDAO GetStoreDAO(string TerminalNumber, string condition)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT {0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StorePassword],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[StoreName],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[OpenDate],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Address],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Address2],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[City],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Country],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[ProvinceState],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[CompanyID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[DefaultCurrencyID],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagLocalStore],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[Phone],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName],{0} ", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted]{0} ", Environment.NewLine);
            sql.AppendFormat("FROM [dbo].[Store]{0} ", Environment.NewLine);
            if (string.IsNullOrEmpty(condition))
                sql.AppendFormat("WHERE [FlagBeDeleted]=0 {0}", Environment.NewLine);
            else
                sql.AppendFormat("WHERE [FlagBeDeleted]=0 AND {0} {1}", condition, Environment.NewLine);
            string Sql = sql.ToString();
            StoreDAO dao = null;
            SqlConnection conn = null;
            if (string.IsNullOrEmpty(TerminalNumber))
            {
                conn = ConnectionPool.ConnectionPool.Get();
            }else if (TerminalNumber.Length < 5)
            {
                conn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "GetStoreDAO");
            }else
            {
                try
                {
                    // A connection opened directly here is later passed to ConnectionPool.Close,
                    // just like the pooled ones.
                    conn = new SqlConnection();
                    conn.ConnectionString = TerminalNumber;
                    conn.Open();
                    // If Open returns without reaching the Open state, the state is logged and the
                    // connection is dropped, so the query below is skipped.
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        BELVANIA.Cache.WriteLog(1, "GetStoreDAO.ConnectionState:" + conn.State.ToString(), TerminalNumber);
                        conn = null;
                    }
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "GetStoreDAO.Conn:" + TerminalNumber, err.Message);
                }
            }
            if (conn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.Text, Sql);
                    // Only the first row is read. Because no ORDER BY is given, when several
                    // stores match, which one is returned depends on the order SQL Server
                    // produces.
                    if (reader.Read())
                    {
                        dao = new StoreDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception err)
                {
                    BELVANIA.Cache.WriteLog(1, "GetStoreDAO.Sql:" + Sql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(conn);
            }else
            {
                // Logged whenever no connection was obtained, including when a direct connection
                // did not reach the Open state.
                BELVANIA.Cache.WriteLog(1, "GetStoreDAO", "CONN=NULL");
            }
            return dao;
        }
        /// <summary>
        /// Returns true when at least one non-deleted row matches condition; selecting the constant
        /// 'X' avoids reading any column. A non-null supplied connection is closed through the pool
        /// afterwards, so callers cannot use it again. A null connection returns false without
        /// running SQL, and a query error is logged and reported as false.
        /// </summary>
        public bool IsExist(string condition,System.Data.SqlClient.SqlConnection sqlConn)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sql.AppendFormat("FROM [dbo].[Store]{0}", Environment.NewLine);
			if( !string.IsNullOrEmpty(condition) )
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);		
			else
				sql.AppendFormat("WHERE [FlagBeDeleted] = '0'");		
			string Sql = sql.ToString();
			bool exist = false;
			if( sqlConn != null )
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn,CommandType.Text,Sql);
					if(reader.Read())
					{
						exist = true;
					}
					reader.Close();
				}
				catch(Exception err)
				{
					BELVANIA.Cache.WriteLog(1, "Sql:" + Sql, err.Message);
				}
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return exist;
		}
		/// <summary>
		/// Takes a connection from the default pool; the two-argument overload releases it.
		/// </summary>
		public bool IsExist(string condition)
		{
			var sqlConn = ConnectionPool.ConnectionPool.Get();
			return IsExist(condition , sqlConn);
		}
		/// <summary>
		/// Saves all fields to the row with this StoreID, using a default pooled connection that
		/// the overload below closes.
		/// </summary>
		public bool Update()
		{
			var sqlConn = ConnectionPool.ConnectionPool.Get();
			return Update(sqlConn);
		}
		/// <summary>
		/// Overwrites every column of the row whose StoreID equals _storeID and clears
		/// FlagSyncToServer. Booleans are formatted as 'True' or 'False', which SQL Server converts
		/// to bit, and integers are quoted and converted implicitly. Returns true when at least one
		/// row changed; a null connection, or a StoreID that matches no row, returns false. The
		/// connection is closed after the command runs.
		/// </summary>
		public bool Update(System.Data.SqlClient.SqlConnection sqlConn)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [dbo].[Store] SET{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[StoreCode] = N'{0}',{1}",SqlText(_storeCode), Environment.NewLine);	
			sql.AppendFormat("\t\t[StorePassword] = N'{0}',{1}",SqlText(_storePassword), Environment.NewLine);	
			sql.AppendFormat("\t\t[StoreName] = N'{0}',{1}",SqlText(_storeName), Environment.NewLine);	
			// OpenDate is written with the 'yyyy-MM-dd HH:mm:ss' pattern on a 24-hour clock, e.g.
			// 2:05 pm gives 14:05:00; fractional seconds are dropped.
			sql.AppendFormat("\t\t[OpenDate] = N'{0}',{1}",_openDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);	
			sql.AppendFormat("\t\t[Address] = N'{0}',{1}",SqlText(_address), Environment.NewLine);	
			sql.AppendFormat("\t\t[Address2] = N'{0}',{1}",SqlText(_address2), Environment.NewLine);	
			sql.AppendFormat("\t\t[City] =N'{0}',{1}",SqlText(_city), Environment.NewLine);	
			sql.AppendFormat("\t\t[Country] = N'{0}',{1}",SqlText(_country), Environment.NewLine);	
			sql.AppendFormat("\t\t[ProvinceState] = N'{0}',{1}",SqlText(_provinceState), Environment.NewLine);	
			sql.AppendFormat("\t\t[PostalCode] = N'{0}',{1}",SqlText(_postalCode), Environment.NewLine);	
			sql.AppendFormat("\t\t[CompanyID] = N'{0}',{1}",_companyID, Environment.NewLine);	
			sql.AppendFormat("\t\t[DefaultCurrencyID] = N'{0}',{1}",_defaultCurrencyID, Environment.NewLine);	
			sql.AppendFormat("\t\t[FlagLocalStore] = N'{0}',{1}",_flagLocalStore, Environment.NewLine);	
			sql.AppendFormat("\t\t[Phone] = N'{0}',{1}",SqlText(_phone), Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName] = N'{0}',{1}", SqlText(_PayProductName), Environment.NewLine);
            // Every update marks the row as not yet synced; false formats as 'False', which is
            // stored as bit 0.
            sql.AppendFormat("\t\t[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted] = N'{0}' {1}",_flagBeDeleted, Environment.NewLine);
			sql.AppendFormat("WHERE{0}", Environment.NewLine);
			sql.AppendFormat("\t\t[StoreID] = '{0}'{1}",_storeID, Environment.NewLine);	
			string Sql = sql.ToString();
			if( sqlConn != null )
			{
				int affectedRows = SqlHelper.ExecuteNonQuery(sqlConn,CommandType.Text,Sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlConn);
                if (affectedRows != 0)
                    return true;
            }
            return false;
		}

		/// <summary>
		/// Inserts using a default pooled connection, which Insert(SqlConnection) closes.
		/// </summary>
		public StoreDAO Insert()
		{
			var sqlConn = ConnectionPool.ConnectionPool.Get();
			return Insert(sqlConn);
		}
		/// <summary>
		/// Inserts on a pooled connection keyed by TerminalNumber and tagged "Store".
		/// </summary>
		public StoreDAO Insert(string TerminalNumber)
		{
			var sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "Store");
			return Insert(sqlConn);
		}
		/// <summary>
		/// Inserts this object as a new Store row and returns it with StoreID set from
		/// SCOPE_IDENTITY, or returns null when sqlConn is null. The connection is closed after the
		/// command. If the scalar result is not an int, as when SCOPE_IDENTITY yields NULL, StoreID
		/// keeps its previous value and this object is still returned.
		/// </summary>
		public StoreDAO Insert(System.Data.SqlClient.SqlConnection sqlConn)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("INSERT INTO [dbo].[Store] ({0}", Environment.NewLine);
			// A positive _storeID is sent as an explicit key; at 0 or below the column is omitted
			// so the database supplies the identity. The same test guards the matching value
			// below, which keeps the column and value lists aligned.
			if( _storeID > 0 )			{
				sql.AppendFormat("\t\t[StoreID],{0}", Environment.NewLine);
			}
			sql.AppendFormat("\t\t[StoreCode],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[StorePassword],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[StoreName],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[OpenDate],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Address2],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[City],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Country],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[ProvinceState],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[PostalCode],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[CompanyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[DefaultCurrencyID],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[FlagLocalStore],{0}", Environment.NewLine);	
			sql.AppendFormat("\t\t[Phone],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[PayProductName],{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagBeDeleted] {0}", Environment.NewLine);
			sql.AppendFormat(") VALUES ({0}", Environment.NewLine);
			if( _storeID > 0 )
			{
				sql.AppendFormat("\t\tN'{0}',{1}",_storeID, Environment.NewLine);
			}
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_storeCode), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_storePassword), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_storeName), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",_openDate.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_address), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_address2), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_city), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_country), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_provinceState), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_postalCode), Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",_companyID, Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",_defaultCurrencyID, Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",_flagLocalStore, Environment.NewLine);	
			sql.AppendFormat("\t\tN'{0}',{1}",SqlText(_phone), Environment.NewLine);
            sql.AppendFormat("\t\tN'{0}',{1}", SqlText(_PayProductName), Environment.NewLine);
            sql.AppendFormat("\t\tN'{0}' {1}",_flagBeDeleted, Environment.NewLine);
			sql.AppendFormat("){0}",Environment.NewLine);
			// Runs in the same batch as the INSERT, so SCOPE_IDENTITY returns the identity
			// produced by that statement; the cast makes ExecuteScalar return an int.
			sql.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
			string Sql = sql.ToString();
			if( sqlConn != null )
			{
				object p_newID = SqlHelper.ExecuteScalar(sqlConn,CommandType.Text, Sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlConn);
                if (p_newID is int)
                    StoreID = (int)p_newID;
                return this;
            }
            return null;			
}
    
		/// <summary>
		/// Soft-deletes matching rows using a default pooled connection, which the two-argument
		/// overload closes.
		/// </summary>
		public void Delete(string condition)
		{
			var sqlConn = ConnectionPool.ConnectionPool.Get();
			Delete(condition, sqlConn);
		}
		/// <summary>
		/// Marks rows as deleted and not synced instead of removing them, so the query methods stop
		/// returning them. Nothing runs when sqlConn is null, and the affected row count is
		/// discarded.
		/// </summary>
		public void Delete(string condition, System.Data.SqlClient.SqlConnection sqlConn)
		{
			StringBuilder sql = new StringBuilder();
			sql.AppendFormat("UPDATE [Store]{0}", Environment.NewLine);
            sql.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            sql.AppendFormat("\t\t[FlagSyncToServer]='{0}'{1} ", false, Environment.NewLine);
            // The condition is raw SQL placed after WHERE, e.g. "[StoreID] = 7"; a null or empty
            // condition adds no WHERE clause, so every row in Store is marked.
            if ( !string.IsNullOrEmpty(condition) )
				sql.AppendFormat("WHERE {0}" , condition);
			string Sql = sql.ToString();
			if( sqlConn != null )
			{
				SqlHelper.ExecuteNonQuery(sqlConn,CommandType.Text,Sql);
                BELVANIA.ConnectionPool.ConnectionPool.Close(sqlConn);
            }
		}
		#endregion
	}
}
