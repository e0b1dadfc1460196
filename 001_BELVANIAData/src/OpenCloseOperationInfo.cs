using System;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;

namespace BELVANIA.Data
{
	using Data;
	
	
	/// <summary>
	/// Provides an Info Class to hold the values of a OpenCloseOperation Record.
	/// </summary>
	[ Serializable() ]
	public class OpenCloseOperationInfo
	{
		protected int _openCloseOperationID;
		protected DateTime _openDateTime;
		protected decimal _openCashBalance;
		protected int _openUserID;
		protected DateTime _closeDateTime;
		protected decimal _closeCashBalance;
		protected int _closeUserID;
		protected bool _flagOpening;
		protected decimal _totalSalesCash;
		protected decimal _totalOverCash;
		/// <summary>
		/// These start as empty strings so that a NULL explanation or terminal column still leaves
		/// a non-null string. The full constructor can still store null here.
		/// </summary>
		protected string _cashOverExplanation = string.Empty;
		protected string _terminalNumber = string.Empty;

		///<summary>
		///	Constructor For OpenCloseOperationInfo
		///</summary>
		public OpenCloseOperationInfo()
		{
		}

		/// <summary>
		/// Constructor For OpenCloseOperationInfo
		/// </summary>
		/// <param name="openDateTime">Required value for the OpenDateTime property.</param>
		/// <param name="openCashBalance">Required value for the OpenCashBalance property.</param>
		/// <param name="openUserID">Required value for the OpenUserID property.</param>
		/// <param name="closeDateTime">Required value for the CloseDateTime property.</param>
		/// <param name="closeCashBalance">Required value for the CloseCashBalance property.</param>
		/// <param name="closeUserID">Required value for the CloseUserID property.</param>
		/// <param name="flagOpening">Required value for the FlagOpening property.</param>
		/// <param name="totalSalesCash">Required value for the TotalSalesCash property.</param>
		/// <param name="totalOverCash">Required value for the TotalOverCash property.</param>
		/// <param name="cashOverExplanation">Required value for the CashOverExplanation property.</param>
		/// <param name="terminalNumber">Required value for the TerminalNumber property.</param>
		public OpenCloseOperationInfo( DateTime openDateTime, decimal openCashBalance, int openUserID, DateTime closeDateTime, decimal closeCashBalance, int closeUserID, bool flagOpening, decimal totalSalesCash, decimal totalOverCash, string cashOverExplanation, string terminalNumber )
		{
			// OpenCloseOperationID is not set by this constructor and stays 0 until it is assigned
			// through the property.
			this._openDateTime = openDateTime;
			this._openCashBalance = openCashBalance;
			this._openUserID = openUserID;
			this._closeDateTime = closeDateTime;
			this._closeCashBalance = closeCashBalance;
			this._closeUserID = closeUserID;
			this._flagOpening = flagOpening;
			this._totalSalesCash = totalSalesCash;
			this._totalOverCash = totalOverCash;
			this._cashOverExplanation = cashOverExplanation;
			this._terminalNumber = terminalNumber;
		}
		

		/// <summary>
		/// SqlDataReader constructor to initalize the class with the found record in the database.
		/// </summary>
		/// <param name="reader">SqlDataReader object with the recordset to be loaded in the OpenCloseOperationInfo object.</param>
		internal OpenCloseOperationInfo( SqlDataReader reader )
		{
			// Only the reader's current row is loaded. Moving to the next row is left to the
			// caller.
			LoadFromReader( reader );
		}
		
		/// <summary>
		/// This function takes an SqlDataReader and initalizes the calss with the calue of the first record.
		/// </summary>
		protected void LoadFromReader( SqlDataReader reader )
		{
			// A null or closed reader leaves every field as it is and raises no error, so a record
			// built from it keeps its defaults.
			if ( reader != null && !reader.IsClosed )
			{
			
				// Columns are read by ordinal, so the query's select list must keep exactly this
				// order of twelve columns. The reader must already be on a row through Read(), or
				// these getters throw. The typed getters do no conversion, so a column of another
				// SQL type throws InvalidCastException. A NULL column skips its assignment and the
				// field keeps its prior value.
				if ( !reader. IsDBNull( 0 ) ) _openCloseOperationID =  reader.GetInt32( 0 );
				if ( !reader. IsDBNull( 1 ) ) _openDateTime = (DateTime)reader.GetDateTime( 1 );
				if ( !reader. IsDBNull( 2 ) ) _openCashBalance = (decimal)reader.GetDecimal( 2 );
				if ( !reader. IsDBNull( 3 ) ) _openUserID =  reader.GetInt32( 3 );
				if ( !reader. IsDBNull( 4 ) ) _closeDateTime = (DateTime)reader.GetDateTime( 4 );
				if ( !reader. IsDBNull( 5 ) ) _closeCashBalance = (decimal)reader.GetDecimal( 5 );
				if ( !reader. IsDBNull( 6 ) ) _closeUserID =  reader.GetInt32( 6 );
				if ( !reader. IsDBNull( 7 ) ) _flagOpening = (bool)reader.GetBoolean( 7 );
				if ( !reader. IsDBNull( 8 ) ) _totalSalesCash = (decimal)reader.GetDecimal( 8 );
				if ( !reader. IsDBNull( 9 ) ) _totalOverCash = (decimal)reader.GetDecimal( 9 );
				if ( !reader. IsDBNull( 10 ) ) _cashOverExplanation = reader.GetString( 10 );
				if ( !reader. IsDBNull( 11 ) ) _terminalNumber = reader.GetString( 11 );
			}
		}

		public int OpenCloseOperationID 
		{ 
			get { return _openCloseOperationID; }
			set { _openCloseOperationID = value; }
		}

		public DateTime OpenDateTime 
		{ 
			get { return _openDateTime; }
			set { _openDateTime = value; }
		}

		public decimal OpenCashBalance 
		{ 
			get { return _openCashBalance; }
			set { _openCashBalance = value; }
		}

		public int OpenUserID 
		{ 
			get { return _openUserID; }
			set { _openUserID = value; }
		}

		public DateTime CloseDateTime 
		{ 
			get { return _closeDateTime; }
			set { _closeDateTime = value; }
		}

		public decimal CloseCashBalance 
		{ 
			get { return _closeCashBalance; }
			set { _closeCashBalance = value; }
		}

		public int CloseUserID 
		{ 
			get { return _closeUserID; }
			set { _closeUserID = value; }
		}

		public bool FlagOpening 
		{ 
			get { return _flagOpening; }
			set { _flagOpening = value; }
		}

		public decimal TotalSalesCash 
		{ 
			get { return _totalSalesCash; }
			set { _totalSalesCash = value; }
		}

		public decimal TotalOverCash 
		{ 
			get { return _totalOverCash; }
			set { _totalOverCash = value; }
		}

		public string CashOverExplanation 
		{ 
			get { return _cashOverExplanation; }
			set { _cashOverExplanation = value; }
		}

		public string TerminalNumber 
		{ 
			get { return _terminalNumber; }
			set { _terminalNumber = value; }
		}
	}
}
