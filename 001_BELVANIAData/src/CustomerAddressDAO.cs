/*
 * Maps rows of the dbo.CustomerAddress table to instances of this class and writes them back using
 * SQL text built by string formatting. Each read method builds the same sixteen-column SELECT,
 * keeps only rows whose FlagBeDeleted is '0', and appends the caller's predicate as given. It then
 * takes a connection from ConnectionPool and turns each row into an object through the private
 * reader constructor and LoadFromReader. Update and Insert turn the current field values into
 * literals, with Escape doubling quotes in text, while Delete only sets FlagBeDeleted to '1'.
 * Every method closes the connection it used, including one the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;



namespace BELVANIA.Data
{
	/// <summary>
	/// Holds one address row; the protected fields receive the values read by LoadFromReader and
	/// supply the values written by Update and Insert.
	/// </summary>
	[Serializable]
	public class CustomerAddressDAO
	{
		#region Field
		/// <summary>
		/// Guid.Empty marks an object with no key yet; Insert refuses to run while it stays so, and
		/// Update targets the row whose ID equals this value.
		/// </summary>
		protected System.Guid _iD = Guid.Empty;
		protected string _address1 = string.Empty;
		protected string _address2 = string.Empty;
		protected string _city = string.Empty;
		protected string _provinceState = string.Empty;
		protected string _postalCode = string.Empty;
		protected string _addresstype = string.Empty;
		protected string _notes = string.Empty;
		protected string _addressPhone = string.Empty;
		protected bool _flagIsActive =  false;
		protected int _addedByUserId = 0;
		protected int _editedByUserId = 0;
		/// <summary>
		/// Left at DateTime's default when never set; Update and Insert still format it, which puts
		/// 0001-01-01 00:00:00 into the SQL text.
		/// </summary>
		protected DateTime  _createdDatetime;
		protected DateTime  _updatedDatetime;
		protected bool _flagSynchronize =  false;
		/// <summary>
		/// Soft-delete marker: every read method here returns only rows where this column is '0',
		/// and Delete sets it to '1' instead of removing the row.
		/// </summary>
		protected bool _flagBeDeleted =  false;
		#endregion
		
		#region Public property		
		public System.Guid ID
		{
			set{ _iD = value;}
			get{return _iD;}
		}
		public string Address1
		{
			set{ _address1 = value;}
			get{return _address1;}
		}
		public string Address2
		{
			set{ _address2 = value;}
			get{return _address2;}
		}
		public string City
		{
			set{ _city = value;}
			get{return _city;}
		}
		public string ProvinceState
		{
			set{ _provinceState = value;}
			get{return _provinceState;}
		}
		public string PostalCode
		{
			set{ _postalCode = value;}
			get{return _postalCode;}
		}
		public string Addresstype
		{
			set{ _addresstype = value;}
			get{return _addresstype;}
		}
		public string Notes
		{
			set{ _notes = value;}
			get{return _notes;}
		}
		public string AddressPhone
		{
			set{ _addressPhone = value;}
			get{return _addressPhone;}
		}
		public bool FlagIsActive
		{
			set{ _flagIsActive = value;}
			get{return _flagIsActive;}
		}
		public int AddedByUserId
		{
			set{ _addedByUserId = value;}
			get{return _addedByUserId;}
		}
		public int EditedByUserId
		{
			set{ _editedByUserId = value;}
			get{return _editedByUserId;}
		}
		public DateTime  CreatedDatetime
		{
			set{ _createdDatetime = value;}
			get{return _createdDatetime;}
		}
		public DateTime  UpdatedDatetime
		{
			set{ _updatedDatetime = value;}
			get{return _updatedDatetime;}
		}
		public bool FlagSynchronize
		{
			set{ _flagSynchronize = value;}
			get{return _flagSynchronize;}
		}
		public bool FlagBeDeleted
		{
			set{ _flagBeDeleted = value;}
			get{return _flagBeDeleted;}
		}
		#endregion
		
		#region Contruction
		/// <summary>
		/// Leaves every field at its initializer, so strings are empty, flags false, user ids zero
		/// and ID Guid.Empty until set.
		/// </summary>
		public CustomerAddressDAO()
		{}
		
		/// <summary>
		/// Copies the arguments as given; a null string is kept and later written by Update or
		/// Insert as an empty literal, since Escape returns null and AppendFormat renders null as
		/// nothing.
		/// </summary>
		public CustomerAddressDAO(System.Guid iD, string address1, string address2, string city, string provinceState, string postalCode, string addresstype, string notes, string addressPhone, bool flagIsActive, int addedByUserId, int editedByUserId, DateTime  createdDatetime, DateTime  updatedDatetime, bool flagSynchronize, bool flagBeDeleted)
		{
			_iD = iD;
			_address1 = address1;
			_address2 = address2;
			_city = city;
			_provinceState = provinceState;
			_postalCode = postalCode;
			_addresstype = addresstype;
			_notes = notes;
			_addressPhone = addressPhone;
			_flagIsActive = flagIsActive;
			_addedByUserId = addedByUserId;
			_editedByUserId = editedByUserId;
			_createdDatetime = createdDatetime;
			_updatedDatetime = updatedDatetime;
			_flagSynchronize = flagSynchronize;
			_flagBeDeleted = flagBeDeleted;
		}
			
		/// <summary>
		/// Used only by the read methods for the row the reader is positioned on, so Read must
		/// already have returned true.
		/// </summary>
		private CustomerAddressDAO(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		/// <summary>
		/// Relies on the column order of the SELECT built in the read methods, from ordinal 0 for
		/// ID to ordinal 15 for FlagBeDeleted, so adding or reordering a selected column means
		/// changing these indexes too. A NULL column leaves the field at its initializer; for
		/// example, a NULL City stays string.Empty. A null or closed reader leaves every field
		/// untouched.
		/// </summary>
		private void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0)) _iD = reader.GetGuid(0);
				if (!reader.IsDBNull(1)) _address1 = reader.GetString(1);
				if (!reader.IsDBNull(2)) _address2 = reader.GetString(2);
				if (!reader.IsDBNull(3)) _city = reader.GetString(3);
				if (!reader.IsDBNull(4)) _provinceState = reader.GetString(4);
				if (!reader.IsDBNull(5)) _postalCode = reader.GetString(5);
				if (!reader.IsDBNull(6)) _addresstype = reader.GetString(6);
				if (!reader.IsDBNull(7)) _notes = reader.GetString(7);
				if (!reader.IsDBNull(8)) _addressPhone = reader.GetString(8);
				if (!reader.IsDBNull(9)) _flagIsActive = reader.GetBoolean(9);
				if (!reader.IsDBNull(10)) _addedByUserId = reader.GetInt32(10);
				if (!reader.IsDBNull(11)) _editedByUserId = reader.GetInt32(11);
				if (!reader.IsDBNull(12)) _createdDatetime = reader.GetDateTime(12);
				if (!reader.IsDBNull(13)) _updatedDatetime = reader.GetDateTime(13);
				if (!reader.IsDBNull(14)) _flagSynchronize = reader.GetBoolean(14);
				if (!reader.IsDBNull(15)) _flagBeDeleted = reader.GetBoolean(15);
			}
		}

		/// <summary>
		/// Doubles each single quote so a value stays inside its N'...' literal, e.g. O'Brien
		/// becomes O''Brien; null passes through as null.
		/// </summary>
		private static string Escape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion

		#region 与事物有关的方法
        
		/// <summary>
		/// Returns every non-deleted row matching condition, which is raw SQL predicate text
		/// appended after AND; e.g. "[City] = N'Toronto'" gives WHERE [FlagBeDeleted] = '0' AND
		/// [City] = N'Toronto'. A predicate containing OR needs its own parentheses, because AND
		/// binds tighter and the deleted-row filter would otherwise cover only its first part.
		/// </summary>
		public List<CustomerAddressDAO> GetCustomerAddressDAOs(string  condition ) 
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			List<CustomerAddressDAO> result = new List<CustomerAddressDAO>();
			// Uses the console terminal's connection; if the pool returns null, no query runs and
			// an empty list comes back.
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);					
					// Each row becomes a new object through the reader constructor, and the list
					// keeps the order the server returned.
					while (reader.Read())
					{
						result.Add(new CustomerAddressDAO(reader));							
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					// Errors are logged with the SQL text and not rethrown, so the caller gets
					// whatever rows were added before the error, possibly none, and cannot tell a
					// failure from an empty result.
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				// Reached both after success and after a caught exception, so the connection is
				// handed back in either case.
				ConnectionPool.ConnectionPool.Close( sqlConn);
			}
			return result;
		}
		
		/// <summary>
		/// Same as the one-argument overload but limited to count rows with TOP. With no ORDER BY,
		/// SQL Server chooses which rows come back; count 0 yields an empty list, and a negative
		/// count is rejected by the server and logged like any other error.
		/// </summary>
		public List<CustomerAddressDAO> GetCustomerAddressDAOs(string condition, int count)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			List<CustomerAddressDAO> result = new List<CustomerAddressDAO>();
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "Customer");
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);					
					while (reader.Read())
					{
						result.Add(new CustomerAddressDAO(reader));							
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close( sqlConn);
			}
			return result;
		}
	
	
		/// <summary>
		/// Returns the first matching non-deleted row on TerminalNumber's connection, or null when
		/// nothing matches, no connection is available or the query fails. Further matching rows
		/// are ignored, so the condition should single out one row, for example by ID.
		/// </summary>
		public CustomerAddressDAO GetCustomerAddressDAO(string condition, string TerminalNumber)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			CustomerAddressDAO result = null;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerAddressDAO.GetCustomerAddressDAO");
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);					
					// Only the first row is read; with no ORDER BY, which of several matches comes
					// first is not fixed.
					if (reader.Read())
					{
						result = new CustomerAddressDAO(reader);
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close( sqlConn);
			}
			return result;
		}
        
		/// <summary>
		/// Identical to GetCustomerAddressDAO(condition, TerminalNumber) except that the connection
		/// comes from GetForBackGround.
		/// </summary>
		public CustomerAddressDAO GetCustomerAddressDAOByBack(string condition, string TerminalNumber)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			CustomerAddressDAO result = null;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.GetForBackGround(TerminalNumber, "CustomerAddressDAO.GetCustomerAddressDAO");
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);					
					if (reader.Read())
					{
						result = new CustomerAddressDAO(reader);
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close( sqlConn);
			}
			return result;
		}
        
		/// <summary>
		/// Single-row lookup on the console terminal's connection; returns null on no match, no
		/// connection or a logged error.
		/// </summary>
		public CustomerAddressDAO GetCustomerAddressDAO(string condition)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT {0}", Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			CustomerAddressDAO result = null;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "Customer");
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);					
					if (reader.Read())
					{
						result = new CustomerAddressDAO(reader);
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close( sqlConn);
			}
			return result;
		}
		
		/// <summary>
		/// Checks whether any non-deleted row matches condition by selecting a constant and reading
		/// at most one row. The passed connection is closed here, so the caller must not use it
		/// afterwards. A null connection gives false without a query, and an error is logged and
		/// also reported as false.
		/// </summary>
		public bool IsExist(string condition, SqlConnection sqlConn)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sbSql.AppendFormat("FROM [dbo].[CustomerAddress]{0}", Environment.NewLine);
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}",condition);
			else
				sbSql.AppendFormat("WHERE [FlagBeDeleted] = '0'");
			string sql = sbSql.ToString();
			bool result = false;
			if(sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
					if (reader.Read())
					{
						result = true;
					}
					reader.Close();
				}
				catch(Exception ex)
				{
					Cache.WriteLog(1,"Sql:" + sql, ex.Message);
				}
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return result;
		}
        
		/// <summary>
		/// Takes a console connection and passes it to the overload above, which closes it.
		/// </summary>
		public bool IsExist(string condition)
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "Customer");
			return IsExist(condition, sqlConn);
		}

		
		/// <summary>
		/// Writes through the console terminal's connection.
		/// </summary>
		public bool Update()
		{
			return Update(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
		}
        
		/// <summary>
		/// Rewrites every column of the row whose ID matches this object's ID from the current
		/// field values and returns true when at least one row changed. A missing row or a null
		/// connection gives false. Nothing here catches an error from ExecuteNonQuery, so it
		/// reaches the caller, unlike in the read methods.
		/// </summary>
		public bool Update(string TerminalNumber)
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerAddressDAO.Update");
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("UPDATE [dbo].[CustomerAddress] SET{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1] = N'{0}',{1}", Escape(_address1), Environment.NewLine);
			sbSql.AppendFormat("		[Address2] = N'{0}',{1}", Escape(_address2), Environment.NewLine);
			sbSql.AppendFormat("		[City] = N'{0}',{1}", Escape(_city), Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState] = N'{0}',{1}", Escape(_provinceState), Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode] = N'{0}',{1}", Escape(_postalCode), Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype] = N'{0}',{1}", Escape(_addresstype), Environment.NewLine);
			sbSql.AppendFormat("		[Notes] = N'{0}',{1}", Escape(_notes), Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone] = N'{0}',{1}", Escape(_addressPhone), Environment.NewLine);
			// A bool formats as True or False, and SQL Server converts those strings to 1 and 0
			// for a bit column.
			sbSql.AppendFormat("		[FlagIsActive] = N'{0}',{1}", _flagIsActive, Environment.NewLine);
			// FlagSync and FlagSyncToServer have no field in this class; every update resets both
			// to false whatever their previous value.
			sbSql.AppendFormat("		[FlagSync] = N'{0}',{1}", false, Environment.NewLine);
			sbSql.AppendFormat("		[FlagSyncToServer]='{0}',{1} ", false, Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId] = N'{0}',{1}", _addedByUserId, Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId] = N'{0}',{1}", _editedByUserId, Environment.NewLine);
			// Dates go in as text with second precision, so any milliseconds in the field are
			// dropped; CreatedDatetime is rewritten as well as UpdatedDatetime.
			sbSql.AppendFormat("		[CreatedDatetime] = N'{0}',{1}", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime] = N'{0}',{1}", _updatedDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize] = N'{0}',{1}", _flagSynchronize, Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted] = '{0}'{1}", _flagBeDeleted, Environment.NewLine);
			sbSql.AppendFormat("WHERE{0}", Environment.NewLine);
			// The Guid formats in its standard hyphenated form, which SQL Server converts for the
			// comparison with the key column.
			sbSql.AppendFormat("		[ID] = '{0}'{1}", _iD, Environment.NewLine);

			string sql = sbSql.ToString();
			int result = -1;
			if(sqlConn != null)
			{
				result = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			// Holds the affected-row count; -1 remains when there was no connection, so that case
			// and a zero-row update both give false.
			return result > 0;
		}
		
		/// <summary>
		/// Inserts through the console terminal's connection.
		/// </summary>
		public bool Insert()
		{
			return Insert(ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
		}

		/// <summary>
		/// Adds a new row from the current fields and returns true when the insert affects a row.
		/// ID must be set first: with Guid.Empty the method returns false at once without taking a
		/// connection. Unlike Update it does not list FlagSync or FlagSyncToServer, so those
		/// columns get whatever the table supplies for omitted columns.
		/// </summary>
		public bool Insert(string TerminalNumber)
		{
			if(_iD == Guid.Empty)
				return false;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber, "CustomerAddressDAO.Update");
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("INSERT INTO [dbo].[CustomerAddress] ({0}", Environment.NewLine);
			sbSql.AppendFormat("		[ID],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address1],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Address2],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[City],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[ProvinceState],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[PostalCode],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Addresstype],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[Notes],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddressPhone],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagIsActive],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[AddedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[EditedByUserId],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[CreatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[UpdatedDatetime],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagSynchronize],{0}", Environment.NewLine);
			sbSql.AppendFormat("		[FlagBeDeleted]{0}", Environment.NewLine);
			// The VALUES list must stay in the same order as the column list above, because values
			// are matched to columns by position.
			sbSql.AppendFormat(") VALUES ({0}", Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _iD, Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_address1), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_address2), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_city), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_provinceState), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_postalCode), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_addresstype), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_notes), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", Escape(_addressPhone), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _flagIsActive, Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _addedByUserId, Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _editedByUserId, Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _createdDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _updatedDatetime.ToString("yyyy-MM-dd HH:mm:ss"), Environment.NewLine);
			sbSql.AppendFormat("		N'{0}',{1}", _flagSynchronize, Environment.NewLine);
			sbSql.AppendFormat("		'{0}' {1}", _flagBeDeleted, Environment.NewLine);
			sbSql.AppendFormat("){0}", Environment.NewLine);
			string sql = sbSql.ToString();
			int result = -1;
			if(sqlConn != null)
			{
				result = SqlHelper.ExecuteNonQuery(sqlConn, System.Data.CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return result > 0;
		}

		/// <summary>
		/// Soft-deletes through a console connection, which the overload below closes.
		/// </summary>
		public bool Delete(string condition)
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(ConnectionPool.ConnectionPool.ConsoleTerminalNumner, "CustomerDAO.Delete");
			return Delete(condition, sqlConn);
		}

		/// <summary>
		/// Marks matching rows deleted by setting FlagBeDeleted to '1' rather than removing them,
		/// so the read methods stop returning them. Unlike the reads, it adds no FlagBeDeleted
		/// filter, and with an empty condition no WHERE is written, so every row of the table is
		/// marked. The passed connection is closed here, and the method returns true when any row
		/// was updated.
		/// </summary>
		public bool Delete(string condition,SqlConnection sqlConn)
		{
			StringBuilder sbSql = new StringBuilder();
			sbSql.AppendFormat("UPDATE [CustomerAddress]{0}",Environment.NewLine);
			sbSql.AppendFormat("   SET [FlagBeDeleted] = '1'{0}",Environment.NewLine);
			
			if(!string.IsNullOrEmpty( condition))
				sbSql.AppendFormat("WHERE {0}",condition);
			string sql = sbSql.ToString();
			int result = -1;
			if(sqlConn != null)
			{
				result = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return result > 0;
		}
		#endregion
	}
}
