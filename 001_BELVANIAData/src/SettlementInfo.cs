/*
 * Holds one settlement row as a serializable data object. It can be built in three ways: empty
 * with a freshly generated Guid, from explicit values, or from the current row of a SqlDataReader.
 * The reader path reads columns by fixed ordinal and only overwrites a field when its column is
 * not null, so the field initializers (empty strings, false, zero) remain the values for null
 * columns. CustomerID and ENTUserID are filled only through their properties. The properties are
 * plain get/set wrappers with no validation.
 */
using System;

namespace BELVANIA.Data
{
	/// <summary>
	/// This object represents the properties and methods of a Settlement.
	/// </summary>
	[Serializable]
	public class SettlementInfo
	{
		protected Guid _settlementID;
		protected Guid _CustomerID;
		protected int _settlementTypeID;
		protected decimal _receivedAmount;
		protected string _salesOrderID = string.Empty;
		protected string _payid = string.Empty;
		protected string _paybarcode = string.Empty;
		protected int _userID;
		protected int _currencyID;
		protected decimal _exchangeRate;
		protected decimal _ChangeAmount;
		protected DateTime _settlementDateTime;
		protected bool _flagBeDeleted;
        protected string _terminalNumber = string.Empty;
        protected bool _flagBePartial=false;
        protected bool _flagRefund = false;

        protected int _GiftCardID = 0;

        protected int _ENTUserID = 0;
        protected bool _FlagBeDeposit = false;

		public SettlementInfo()
		{
			// Only this constructor assigns a new Guid; the value constructor leaves _settlementID
			// as Guid.Empty until SettlementID is set.
			_settlementID = Guid.NewGuid();
		}

		/// <summary>
		/// Copies each argument into its field without checks, so a null string argument replaces
		/// the empty-string default with null; CustomerID, GiftCardID, ENTUserID and FlagBeDeposit
		/// keep their initializer values.
		/// </summary>
		public SettlementInfo(int settlementTypeID, decimal receivedAmount, string salesOrderID, int userID, int currencyID, decimal exchangeRate, decimal ChangeAmount, DateTime settlementDateTime, bool flagBeDeleted,string terminalNumber,bool flagBePartial,bool flagRefund,string PayID,string PayBarCode)
		{
			_settlementTypeID = settlementTypeID;
			_receivedAmount = receivedAmount;
			_salesOrderID = salesOrderID;
			_userID = userID;
			_currencyID = currencyID;
			_exchangeRate = exchangeRate;
			_ChangeAmount = ChangeAmount;
			_settlementDateTime = settlementDateTime;
			_flagBeDeleted = flagBeDeleted;
            _terminalNumber = terminalNumber;
			_payid = PayID;
			_paybarcode = PayBarCode;
			_flagBePartial = flagBePartial;
			_flagRefund = flagRefund;
		}

		/// <summary>
		/// Internal, so only code in this assembly builds instances from a reader; the reader must
		/// already be positioned on a row by Read.
		/// </summary>
		internal SettlementInfo(System.Data.SqlClient.SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its default instead of throwing.
			if (reader != null && !reader.IsClosed)
			{
				// Ordinals are fixed, so the query's select list must match this order exactly; a
				// column whose type differs from the typed getter makes that call throw
				// InvalidCastException.
				if(!reader.IsDBNull(0)) _settlementID = reader.GetGuid(0);
				if(!reader.IsDBNull(1)) _settlementTypeID = reader.GetInt32(1);
				if(!reader.IsDBNull(2)) _receivedAmount = reader.GetDecimal(2);
				if(!reader.IsDBNull(3)) _salesOrderID = reader.GetString(3);
				if(!reader.IsDBNull(4)) _userID = reader.GetInt32(4);
				if(!reader.IsDBNull(5)) _currencyID = reader.GetInt32(5);
				if(!reader.IsDBNull(6)) _exchangeRate = reader.GetDecimal(6);
				if(!reader.IsDBNull(7)) _settlementDateTime = reader.GetDateTime(7);
				if(!reader.IsDBNull(8)) _flagBeDeleted = reader.GetBoolean(8);
				if(!reader.IsDBNull(9)) _ChangeAmount = reader.GetDecimal(9);
                if (!reader.IsDBNull(10)) _terminalNumber = reader.GetString(10);
                // The refund flag is column 11 and the partial flag is column 12, the reverse of
                // their order in the value constructor's parameters.
                if (!reader.IsDBNull(11)) _flagRefund = reader.GetBoolean(11);				
				if (!reader.IsDBNull(12)) _flagBePartial = reader.GetBoolean(12);
               
                // Gift card and deposit values come only from the reader or the property setters,
                // never from the value constructor.
                if (!reader.IsDBNull(13)) _GiftCardID = reader.GetInt32(13);
                if (!reader.IsDBNull(14)) _FlagBeDeposit = reader.GetBoolean(14);
				if (!reader.IsDBNull(15)) _payid = reader.GetString(15);
				if (!reader.IsDBNull(16)) _paybarcode = reader.GetString(16);
			}
		}

		#region Public properties

		public Guid SettlementID
		{
			get {return _settlementID;}
			set {_settlementID = value;} 
		}

        public Guid CustomerID
        {
            get { return _CustomerID; }
            set { _CustomerID = value; }
        }

		public int SettlementTypeID
		{
			get {return _settlementTypeID;}
			set {_settlementTypeID = value;} 
		}

		public decimal ReceivedAmount
		{
			get {return _receivedAmount;}
			set {_receivedAmount = value;} 
		}

		public string SalesOrderID
		{
			get {return _salesOrderID;}
			set {_salesOrderID = value;}
		}
		public string PayID
		{
			get { return _payid; }
			set { _payid = value; }
		}
		public string PayBarCode
		{
			get { return _paybarcode; }
			set { _paybarcode = value; }
		}
		public int UserID
		{
			get {return _userID;}
			set {_userID = value;} 
		}

		public int CurrencyID
		{
			get {return _currencyID;}
			set {_currencyID = value;} 
		}

		public decimal ExchangeRate
		{
			get {return _exchangeRate;}
			set {_exchangeRate = value;} 
		}

		public decimal ChangeAmount
		{
			get {return _ChangeAmount;}
			set {_ChangeAmount = value;} 
		}

		public DateTime SettlementDateTime
		{
			get {return _settlementDateTime;}
			set {_settlementDateTime = value;} 
		}

		public bool FlagBeDeleted
		{
			get {return _flagBeDeleted;}
			set {_flagBeDeleted = value;} 
		}

        public bool FlagBeDeposit
        {
            get { return _FlagBeDeposit; }
            set { _FlagBeDeposit = value; }
        }


        public string TerminalNumber
        {
            get { return _terminalNumber; }
            set { _terminalNumber = value; }
        }
        public bool FlagRefund
        {
            get { return _flagRefund; }
            set { _flagRefund = value; }
        }

        public bool FlagBePartial
        {
            get { return _flagBePartial; }
            set { _flagBePartial = value; }
        }


        public int GiftCardID
        {
            get { return _GiftCardID; }
            set { _GiftCardID = value; }
        }

        public int ENTUserID
        {
            get { return _ENTUserID; }
            set { _ENTUserID = value; }
        }
		#endregion
	}
}
