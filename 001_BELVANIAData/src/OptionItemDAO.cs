/*
 * Maps rows of the [dbo].[OptionItem] table to objects and back, one instance per row. The query
 * methods build SQL text that always filters out rows whose [FlagBeDeleted] is set, run it on a
 * connection from ConnectionPool, and turn each row into a new instance through the private reader
 * constructor. Update and Insert write the current instance's fields, and Delete marks rows as
 * deleted instead of removing them. Every method that runs SQL hands its connection back to
 * ConnectionPool.Close afterwards, including a connection passed in by the caller. Query errors
 * are written through BELVANIA.Cache.WriteLog and not rethrown, so callers get an empty list, a
 * partial list, null or false.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System;

using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    /// <summary>
    /// Each instance holds one OptionItem row; the same class also exposes the data-access methods,
    /// so callers often create an empty instance only to run a query.
    /// </summary>
    [System.Serializable]
    public class OptionItemDAO
    {

        #region "Field..."

        #region "Basic..."

        /// <summary>
        /// Identity value of the row; Insert fills it from SCOPE_IDENTITY, and Update uses it as
        /// the only key in its WHERE clause.
        /// </summary>
        protected int _optionItemID;
		public int OptionItemID
		{
		    get{  return _optionItemID; }
		    set{  _optionItemID=value; }
		}

		/// <summary>
		/// Starts as an empty string, so a row with a NULL name still gives a non-null value after
		/// loading.
		/// </summary>
		protected string _optionItemName=string.Empty; 
		public string OptionItemName
		{
		    get{  return _optionItemName; }
			set{  _optionItemName=value; }
		}

		protected decimal _unitPrice;
		public decimal UnitPrice
		{
		    get{  return _unitPrice; }
		    set{  _unitPrice=value; }
		}

		/// <summary>
		/// Price2 and Price3 start at 0 and stay 0 when the column is NULL, because LoadFromReader
		/// skips NULL columns.
		/// </summary>
		protected decimal _Price2=0;
		public decimal Price2
		{
		    get{  return _Price2; }
		    set{  _Price2=value; }
		}

		protected decimal _Price3=0;
		public decimal Price3
		{
		    get{  return _Price3; }
		    set{  _Price3=value; }
		}

		protected int _SortOrder=0;
		public int SortOrder
		{
		    get{  return _SortOrder; }
		    set{  _SortOrder=value; }
		}

		protected int _optionCategoryID;
		public int OptionCategoryID
		{
		    get{  return _optionCategoryID; }
		    set{  _optionCategoryID=value; }
		}

		/// <summary>
		/// Soft-delete marker; every query here adds [FlagBeDeleted] = '0', so an instance with
		/// this set is never returned by them.
		/// </summary>
		protected bool _flagBeDeleted;	
		public bool FlagBeDeleted
		{
		    get{  return _flagBeDeleted; }
		    set{  _flagBeDeleted=value; }
		}
				
		#endregion
		
		#region "Construction..."

		public OptionItemDAO()
		{
		}

		/// <summary>
		/// Sets every field except the ID, which stays 0 until Insert stores the identity produced
		/// by the database.
		/// </summary>
		public OptionItemDAO(string optionItemName, decimal unitPrice, int optionCategoryID, bool flagBeDeleted, int SortOrder,decimal Price2,decimal Price3)
		{
			_optionItemName	= optionItemName;
			_unitPrice = unitPrice;
			_optionCategoryID = optionCategoryID;
			_flagBeDeleted = flagBeDeleted;
            _SortOrder = SortOrder;
            _Price2 = Price2;
            _Price3 = Price3;
		}
		
		/// <summary>
		/// Used by the query methods for each row read; the reader must already be positioned on a
		/// row by Read().
		/// </summary>
		private OptionItemDAO(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		/// <summary>
		/// Reads by column position, so the order 0 to 7 must match the column order in every
		/// SELECT below: ID, name, unit price, category, flag, sort order, Price2, Price3. Changing
		/// one SELECT without this method would put values in the wrong fields or fail on the type
		/// read.
		/// </summary>
		private void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its default.
			if (reader != null && !reader.IsClosed)
			{
			 	if(!reader.IsDBNull(0)) _optionItemID=reader.GetInt32(0);
				if(!reader.IsDBNull(1))  _optionItemName=reader.GetString(1);
				 if(!reader.IsDBNull(2)) _unitPrice=reader.GetDecimal(2);
				if(!reader.IsDBNull(3)) _optionCategoryID=reader.GetInt32(3);
				if(!reader.IsDBNull(4)) _flagBeDeleted=reader.GetBoolean(4);
				if (!reader.IsDBNull(5)) _SortOrder = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _Price2 = reader.GetDecimal(6);
                if (!reader.IsDBNull(7)) _Price3 = reader.GetDecimal(7);

			}
		}

		#endregion

		#endregion
		
		#region "Method..."		
		#region "List<OptionItemDAO> GetOptionItemDAOs(string condition) - Get the list."

		/// <summary>
		/// Returns all non-deleted rows matching the optional condition, highest SortOrder first.
		/// The condition is appended as raw SQL after AND; for example "[OptionCategoryID] = 3"
		/// yields "WHERE [FlagBeDeleted] = '0' AND [OptionCategoryID] = 3 order by [SortOrder]
		/// desc".
		/// </summary>
		public List < BELVANIA.Data.OptionItemDAO > GetOptionItemDAOs(string condition)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("SELECT {0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
            // The last column has no trailing comma because FROM follows directly.
            sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			// A null or empty condition leaves only the deleted-flag filter, so all non-deleted
			// rows are read.
			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // The leading space keeps this clause apart from the WHERE text, which ends without a
            // line break.
            sb.AppendFormat(" order by [SortOrder] desc");

			string sql = sb.ToString();

			// Created before the query so an empty list comes back when no connection is available
			// or the query fails.
			List<OptionItemDAO> optionitemList = new List<OptionItemDAO>();

			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();

			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);

					while (reader.Read()) {
						optionitemList.Add(new OptionItemDAO(reader));
					}

					// Closed before the connection is handed back to the pool.
					reader.Close();
				}
				catch (Exception ex)
				{
                    // The error is logged with the full SQL text and not rethrown; rows read
                    // before the failure stay in the list.
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}

				ConnectionPool.ConnectionPool.Close(sqlConn);
			}

			return optionitemList;
		}

		/// <summary>
		/// Same filter as the first overload, but limited to the first Count rows in ascending
		/// SortOrder. Count is formatted straight into the text, so Count 5 gives "SELECT TOP 5".
		/// TerminalNumber and a caller label are passed to the pool when taking the connection.
		/// </summary>
		public List < BELVANIA.Data.OptionItemDAO > GetOptionItemDAOs(string condition , int Count, string TerminalNumber = null)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("SELECT TOP {0}{1}", Count, Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            // Ascending here, unlike the descending order of the overload without Count, so TOP
            // picks the lowest SortOrder values.
            sb.AppendFormat(" Order by [SortOrder]");

			string sql = sb.ToString();

			List<OptionItemDAO> optionitemList = new List<OptionItemDAO>();

			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber , "GetOptionItemDAOs");
			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);

					while (reader.Read()) {
						optionitemList.Add(new OptionItemDAO(reader));
					}

					reader.Close();
				}
				catch (Exception ex)
				{
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}

				ConnectionPool.ConnectionPool.Close(sqlConn);
			}			
			return optionitemList;
		}

		/// <summary>
		/// Same filter as the first overload, with the connection taken for TerminalNumber, and
		/// with no ORDER BY, so the row order is whatever the database returns.
		/// </summary>
		public List < BELVANIA.Data.OptionItemDAO > GetOptionItemDAOs(string condition , string TerminalNumber)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("SELECT {0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = sb.ToString();

			List<OptionItemDAO> optionitemList = new List<OptionItemDAO>();

			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber , "GetOptionItemDAOs");
			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);

					while (reader.Read()) {
						optionitemList.Add(new OptionItemDAO(reader));
					}

					reader.Close();
				}
				catch (Exception ex)
				{
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}

				ConnectionPool.ConnectionPool.Close(sqlConn);
			}			
			return optionitemList;
		}
		#endregion
		#region "OptionItemDAO GetOptionItemDAO(string condition) - Get this record"

		/// <summary>
		/// Returns the first non-deleted row matching the condition in ascending SortOrder, or null
		/// when none matches, no connection is available or the query fails.
		/// </summary>
		public OptionItemDAO GetOptionItemDAO(string condition)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("SELECT {0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            sb.AppendFormat(" Order by [SortOrder]");

			string sql = sb.ToString();

			OptionItemDAO reval = null;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
					
					// Only the first row is read; any further matches are ignored.
					if (reader.Read()) {
						reval = new OptionItemDAO(reader);
					}	
					
					reader.Close();					
				}
				catch (Exception ex)
				{
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return reval;
		}

		/// <summary>
		/// Same as the overload above, with the connection taken for TerminalNumber under a label
		/// naming this method.
		/// </summary>
		public OptionItemDAO GetOptionItemDAO(string condition, string TerminalNumber)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("SELECT {0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            sb.AppendFormat(" Order by [SortOrder]");

			string sql = sb.ToString();

			OptionItemDAO reval = null;
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber , "OptionItemDAO.GetOptionItemDAO");
			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
					
					// The reader is also checked for null before reading; it is closed only when a
					// row was found.
					if (reader != null &&  reader.Read()) {
						reval = new OptionItemDAO(reader);
						reader.Close();
					}	
				}
				catch (Exception ex)
				{
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return reval;
		}
		#endregion
		#region "bool IsExist(string condition, SqlConnection sqlConn) - Is Exist"				

		/// <summary>
		/// Returns true when at least one non-deleted row matches the condition. The connection
		/// passed in is closed here, so the caller must not use it again after this call.
		/// </summary>
		public bool IsExist(string condition, SqlConnection sqlConn)
		{
			StringBuilder sb = new StringBuilder();

			// A constant column is selected because only the presence of a row matters, not its
			// values.
			sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
			sb.AppendFormat("FROM [dbo].[OptionItem]{0}", Environment.NewLine);
			

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
			else 
				sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");

			string sql = sb.ToString();

			bool reval = false;
			
			if (sqlConn != null)
			{
				try
				{
					SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sql);
					
					if (reader.Read()) {
						reval = true;
					}	
					
					reader.Close();					
				}
				catch (Exception ex)
				{
                    BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
				}
				
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
			return reval;
		}

		#endregion		
		#region "bool IsExist(string condition) - Is Exist"

		/// <summary>
		/// Takes a pooled connection and leaves both the query and closing that connection to the
		/// overload above.
		/// </summary>
		public bool IsExist(string condition)
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			return IsExist(condition, sqlConn);
		}

		#endregion
		#region "bool Update() - Update current record"

		/// <summary>
		/// Writes this instance's fields to the row with the same OptionItemID, using a pooled
		/// connection that the overload below closes.
		/// </summary>
		public bool Update()
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			return Update(sqlConn);
		}

		public bool Update(string TerminalNumber)
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get(TerminalNumber , "OptionItem.Update");
			return Update(sqlConn);
		}

		/// <summary>
		/// Builds one UPDATE with every field as a literal and returns true when the row count is
		/// non-zero, so an ID with no matching row returns false. The connection is closed after
		/// the statement.
		/// </summary>
		public bool Update(SqlConnection sqlConn)
		{
			StringBuilder sb = new StringBuilder();

			// Each single quote is doubled so a name such as O'Brien stays inside the N'...'
			// literal; a null name is formatted as an empty string.
			string safeName = _optionItemName == null ? null : _optionItemName.Replace("'", "''");

			sb.AppendFormat("UPDATE [dbo].[OptionItem] SET{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName] = N'{0}',{1}", safeName,Environment.NewLine);
			// Invariant culture keeps a point as the decimal separator, so 12.5 is written as
			// "12.5" whatever the thread's culture is.
			sb.AppendFormat("\t\t[UnitPrice] = N'{0}',{1}", _unitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture), Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID] = N'{0}',{1}", _optionCategoryID, Environment.NewLine);
			// The bool is formatted as "True" or "False", a string that SQL Server converts to a
			// bit value.
			sb.AppendFormat("\t\t[FlagBeDeleted] = N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
			sb.AppendFormat("\t\t[SortOrder] = N'{0}',{1}", _SortOrder,Environment.NewLine);
			sb.AppendFormat("\t\t[Price2] = N'{0}',{1}", _Price2.ToString(System.Globalization.CultureInfo.InvariantCulture),Environment.NewLine);
			sb.AppendFormat("\t\t[Price3] = N'{0}'{1}", _Price3.ToString(System.Globalization.CultureInfo.InvariantCulture),Environment.NewLine);
			sb.AppendFormat("WHERE{0}", Environment.NewLine);
			// The row is chosen by ID alone, so this also updates a row already marked as deleted.
			sb.AppendFormat("\t\t[OptionItemID] = '{0}'{1}", _optionItemID ,Environment.NewLine);
			
			string sql = sb.ToString();
			
			if (sqlConn != null)
			{
				int reval = SqlHelper.ExecuteNonQuery(sqlConn , CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
				if(reval != 0) 
					return true;
			}

			return false;
		}

		#endregion
		#region "OptionItemDAO Insert() - Insert New record"

		/// <summary>
		/// Inserts this instance with a pooled connection and returns it with its new ID set.
		/// </summary>
		public OptionItemDAO Insert()
		{
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			return Insert(sqlConn); 
		}

		/// <summary>
		/// Sends the INSERT and the identity query as one batch so SCOPE_IDENTITY reads the
		/// identity produced by this insert. Returns this instance with OptionItemID set, or null
		/// when no connection is given; the connection is closed after the statement.
		/// </summary>
		public OptionItemDAO Insert(SqlConnection sqlConn)
		{
			StringBuilder sb = new StringBuilder();

			string safeName = _optionItemName == null ? null : _optionItemName.Replace("'", "''");

			sb.AppendFormat("INSERT INTO [dbo].[OptionItem] ({0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionItemName],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[UnitPrice],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[Price2],{0}", Environment.NewLine);
			sb.AppendFormat("\t\t[Price3]{0}", Environment.NewLine);
			sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
			// The quote-doubled name from above; the values that follow must keep the same order
			// as the column list.
			sb.AppendFormat("\t\tN'{0}',{1}", safeName, Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}',{1}", _unitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture), Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}',{1}", _optionCategoryID, Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}', {1}", _flagBeDeleted, Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}', {1}", _SortOrder, Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}', {1}", _Price2.ToString(System.Globalization.CultureInfo.InvariantCulture), Environment.NewLine);
			sb.AppendFormat("\t\tN'{0}' {1}", _Price3.ToString(System.Globalization.CultureInfo.InvariantCulture), Environment.NewLine);
			sb.AppendFormat("){0}", Environment.NewLine);
			// The cast makes the scalar an int so it can be unboxed to int below.
			sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)",Environment.NewLine);

			string sql = sb.ToString();

			if (sqlConn != null)
			{
				int reval = (int)SqlHelper.ExecuteScalar(sqlConn , CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
				this.OptionItemID = reval;
				return this;
			}

			return null;
		}
		#endregion		
		#region "void Delete(string condition) - Delete records"

		/// <summary>
		/// Marks matching rows as deleted with a pooled connection, which the overload below
		/// closes.
		/// </summary>
		public void Delete(string condition)
		{						
			SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
			this.Delete(condition , sqlConn);			 		
		}

		/// <summary>
		/// Soft delete: sets [FlagBeDeleted] to '1' instead of removing rows, so the query methods
		/// above stop returning them. With a null or empty condition there is no WHERE clause and
		/// every row in the table is marked.
		/// </summary>
		public void Delete(string condition , SqlConnection sqlConn)
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("UPDATE [OptionItem]{0}", Environment.NewLine);
			sb.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);

			if (!string.IsNullOrEmpty(condition))
				sb.AppendFormat("WHERE {0}", condition);
			
			string sql = sb.ToString();
			if (sqlConn != null)
			{
			
				// The affected row count is not returned, so callers cannot tell whether anything
				// matched.
				SqlHelper.ExecuteNonQuery(sqlConn , CommandType.Text, sql);
				ConnectionPool.ConnectionPool.Close(sqlConn);
			}
		}

		#endregion
		#endregion
			
	}
}
