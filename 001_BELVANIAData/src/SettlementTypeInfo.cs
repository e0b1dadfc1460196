/*
 * Carries one settlement type row as a serializable data object. The reader constructor reads
 * columns by ordinal and only overwrites a field whose column is non-null, so the initializers act
 * as defaults. The seven boolean flags default to true and SortOrder defaults to 1, so a new or
 * partly loaded instance has every flag switched on. Properties are plain wrappers with no
 * validation.
 */
using System;

namespace BELVANIA.Data
{
	/// <summary>
	/// This object represents the properties and methods of a SettlementType.
	/// </summary>
	[Serializable]
	public class SettlementTypeInfo
	{
		protected int _settlementTypeID;
		protected string _settlementTypeName = string.Empty;
		protected int _accountID;
		protected bool _flagBeDeleted;

        protected byte[] _Img;

        protected bool _FlagPrintOnPaymentSummary = true;
        protected bool _FlagRoundChangAmount = true;
        protected bool _Enabled = true;
        protected bool _FlagOpenCashDraw = true;
        protected bool _FlagIncome = true;
        protected bool _FlagCalcPoints = true;
        protected bool _FlagSaleInfo = true;

        protected int _SortOrder = 1;

		/// <summary>
		/// Leaves ID and account at 0, the name empty, Img null and every flag true.
		/// </summary>
		public SettlementTypeInfo()
		{

		}

		/// <summary>
		/// Sets only name, account and delete flag; SettlementTypeID stays 0 until set or loaded
		/// from a reader.
		/// </summary>
		public SettlementTypeInfo(string settlementTypeName, int accountID, bool flagBeDeleted)
		{
			_settlementTypeName = settlementTypeName;
			_accountID = accountID;
			_flagBeDeleted = flagBeDeleted;
		}

		internal SettlementTypeInfo(System.Data.SqlClient.SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
		{
			// A null or closed reader leaves all defaults in place.
			if (reader != null && !reader.IsClosed)
			{
				// The select list must follow this order: the two flags at 2 and 3 come before the
				// account ID at 4.
				if(!reader.IsDBNull(0)) _settlementTypeID = reader.GetInt32(0);
				if(!reader.IsDBNull(1)) _settlementTypeName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _FlagPrintOnPaymentSummary = reader.GetBoolean(2);
                if (!reader.IsDBNull(3)) _FlagRoundChangAmount = reader.GetBoolean(3);
				if(!reader.IsDBNull(4)) _accountID = reader.GetInt32(4);
				if(!reader.IsDBNull(5)) _flagBeDeleted = reader.GetBoolean(5);
                if (!reader.IsDBNull(6)) _Enabled = reader.GetBoolean(6);
                if (!reader.IsDBNull(7)) _FlagOpenCashDraw = reader.GetBoolean(7);
                if (!reader.IsDBNull(8)) _FlagIncome = reader.GetBoolean(8);
                if (!reader.IsDBNull(9)) _FlagCalcPoints = reader.GetBoolean(9);
                if (!reader.IsDBNull(10)) _FlagSaleInfo = reader.GetBoolean(10);
                // The image is read through the indexer and cast, which throws
                // InvalidCastException if the column is not binary; a null column leaves _Img
                // null.
                if (!reader.IsDBNull(11)) _Img = (byte[])reader[11] ;
                if (!reader.IsDBNull(12)) _SortOrder = reader.GetInt32(12);
			}
		}

		#region Public properties

		public int SettlementTypeID
		{
			get {return _settlementTypeID;}
			set {_settlementTypeID = value;} 
		}

		public string SettlementTypeName
		{
			get {return _settlementTypeName;}
			set {_settlementTypeName = value;} 
		}


        /// <summary>
        /// The getter hands out the same array this object holds, so changing its elements changes
        /// this instance's image.
        /// </summary>
        public byte[] Img
        {
            get { return _Img; }
            set { _Img = value; }
        }


        public bool FlagIncome
        {
            get { return _FlagIncome; }
            set { _FlagIncome = value; }
        }



        public bool FlagSaleInfo
        {
            get { return _FlagSaleInfo; }
            set { _FlagSaleInfo = value; }
        }

        public bool FlagCalcPoints
        {
            get
            {
                return _FlagCalcPoints;
            }
            set
            {
                _FlagCalcPoints = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }

        public bool FlagOpenCashDraw
        {
            get { return _FlagOpenCashDraw; }
            set
            {
                _FlagOpenCashDraw = value;
            }
        }

		public bool FlagPrintOnPaymentSummary
		{
			get { return _FlagPrintOnPaymentSummary; }
			set { _FlagPrintOnPaymentSummary = value; }
		}

        public bool FlagRoundChangAmount
        {
			get { return _FlagRoundChangAmount; }
			set
			{
				_FlagRoundChangAmount = value;
			}
        }

		public int AccountID
		{
			get {return _accountID;}
			set {_accountID = value;} 
		}

        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

		public bool FlagBeDeleted
		{
			get {return _flagBeDeleted;}
			set {_flagBeDeleted = value;} 
		}
		#endregion
	}
}
